/*
 * Replacement for eil.dll, the native image library of the vision library jalmeTix (the vendor's
 * library can't be had). It holds the functions jalmeTix calls, working on 8-bit grey and 24-bit
 * colour images (bytes B,G,R, rows packed): image create/child/copy/clear/resize, BMP import and
 * export, binarize and automatic threshold, histogram, flip, move (rotate/shift/zoom), filters and
 * morphology, arithmetic, colour filter/stretch/match, focus value, blob search, correlation
 * (pattern) models and search, edge search, line and arc fitting, defect search. The geometric
 * search reuses the correlation search. OCR and code reading are plain stand-ins that read nothing.
 *
 * The structures are the ones jalmeTix declares in EilTypes.cs; keep both in step. _EIL_IMG is the
 * 40-byte header Module1 reads by offset (width @4, height @8, pixels @16, 32-bit pointers), so
 * pixel buffers are placed below 2 GB, where a 32-bit int can hold their address.
 */
#define _GNU_SOURCE
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <math.h>
#include <sys/mman.h>
#include <pthread.h>
#include <unistd.h>

#ifndef MAP_FIXED_NOREPLACE
#define MAP_FIXED_NOREPLACE 0x100000
#endif

/* ---------------------------------------------------------------- errors and enums */

#define EIL_OK             0
#define EIL_ERR_PARAM     -1
#define EIL_ERR_FILE      -2
#define EIL_ERR_FORMAT    -3
#define EIL_ERR_MEMORY    -4
#define EIL_ERR_NOTREADY  -5
#define EIL_ERR_INITED    -2103

enum { EIL_POLARITY_DARK = 1, EIL_POLARITY_BRIGHT = 2, EIL_POLARITY_ALL = 3 };
enum { EIL_IMPFMT_BMP = 0, EIL_IMPFMT_TIF = 1, EIL_IMPFMT_JFIF = 2 };
enum { EIL_IMPMODE_GRAY = 0, EIL_IMPMODE_COLOR = 1 };
enum { EIL_ITPLALG_NEAREST = 0, EIL_ITPLALG_BILINEAR = 1 };
enum { EIL_FLIPMODE_HORIZONTAL = 1, EIL_FLIPMODE_VERTICAL = 2, EIL_FLIPMODE_BOTH = 3 };
enum {
	EIL_CNVMODE_SMOOTH = 1, EIL_CNVMODE_SHARPEN1, EIL_CNVMODE_SHARPEN2, EIL_CNVMODE_HORZEDGE,
	EIL_CNVMODE_VERTEDGE, EIL_CNVMODE_EDGE1, EIL_CNVMODE_EDGE2, EIL_CNVMODE_LAPLACE1, EIL_CNVMODE_LAPLACE2
};
enum {
	EIL_MORPHMODE_ERODE = 1, EIL_MORPHMODE_DILATE, EIL_MORPHMODE_OPEN, EIL_MORPHMODE_CLOSE,
	EIL_MORPHMODE_THIN, EIL_MORPHMODE_THICKEN
};
enum { EIL_THRESHOLD_OTSU = 0 };
enum { EIL_ARITH_ADD = 1, EIL_ARITH_SUB, EIL_ARITH_SUBABS, EIL_ARITH_AND, EIL_ARITH_OR };
enum {
	EIL_EDGESORT_UNKNOWN = 0, EIL_EDGESORT_NONE, EIL_EDGESORT_SCORE, EIL_EDGESORT_POSITION_POS,
	EIL_EDGESORT_POSITION_NEG, EIL_EDGESORT_LIGHT, EIL_EDGESORT_DARK
};
enum { EIL_BLOBSORT_LARGEST = 0, EIL_BLOBSORT_SMALLEST = 1 };
enum {
	DEF_SET_IMAGE_WIDTH = 1, DEF_SET_IMAGE_HEIGHT, DEF_SET_PARALLEL_PROC, DEF_SET_PIXEL_OFFSET,
	DEF_SET_PITCH_ALIGNMENT, DEF_SET_IMAGE_ALIGNMENT, DEF_SET_MAX_CONNECTIONS, DEF_SET_MAX_REGIONS
};

/* ---------------------------------------------------------------- structures */

typedef struct {
	int32_t type;		/* bytes per pixel: 1 grey, 3 colour (B,G,R) */
	int32_t width;
	int32_t height;
	int32_t pitch;		/* bytes per row */
	uint32_t pixels;	/* first pixel, below 2 GB */
	uint32_t pixels_high;	/* 0: a reader of a 64-bit pointer at offset 16 gets the same address */
	uint32_t buffer;	/* allocation owned by this image, 0 for a child */
	int32_t left, top;	/* place of a child in its parent */
	int32_t reserved;
} EIL_IMG;

typedef struct {
	int32_t size;
	int32_t thlow, thhigh;	/* grey range */
	int32_t inside;		/* 1: object pixels lie inside the range, 0: outside it */
	int32_t minarea, maxarea;
	int32_t fillholes;
	int32_t rejectonedge;
	int32_t maxresults;
	int32_t sort;		/* EIL_BLOBSORT_* */
} EIL_BLOB_PROPERTY;

typedef struct {
	int32_t numfound;	/* results written */
	int32_t numall;		/* blobs inside the area limits */
	double totalarea;	/* object pixels in the search area */
} EIL_BLOB_RESULT_HEADER;

typedef struct {
	double area, cx, cy, angle, majord, minord, perimeter, compactness, roughness, maxferet;
	int32_t minx, miny, maxx, maxy, holes, onedge;
} EIL_BLOB_RESULT_ITEM;

typedef struct {
	int32_t handle;
	int32_t width;
	int32_t height;
	int32_t reserved;
} EIL_PATMDL;

typedef struct {
	int32_t size;
	int32_t edgethreshold;	/* geometric models: edge strength for the model chain */
} EIL_PATMDL_PROPERTY;

typedef struct {
	int32_t size;
	int32_t accept;		/* 0..1000 */
	int32_t confusion;	/* 0..1000: a result at or above this ends the search */
	int32_t maxresults;
	int32_t angleenable;
	int32_t timeout;	/* ms, 0 = none */
	double anglestart, angleend, anglestep;	/* degrees, counterclockwise */
} EIL_PAT_PROPERTY;

typedef struct {
	int32_t numfound;
	int32_t timedout;
} EIL_PAT_RESULT_HEADER;

typedef struct {
	double x, y;		/* model centre in the search image */
	double angle;
	double scale;
	int32_t score;		/* 0..1000 */
	int32_t overlapped;
} EIL_PAT_RESULT_ITEM;

typedef struct {
	int32_t size;
	int32_t polarity;	/* EIL_POLARITY_* along the search direction */
	int32_t threshold;	/* minimum contrast, percent of full scale */
	int32_t width;		/* pixels averaged across the search line */
	int32_t maxresults;
	int32_t sort;		/* EIL_EDGESORT_* */
	int32_t contrasttarget, contrastvariation;
	int32_t strengthtarget, strengthvariation;
	int32_t weightcontrast;	/* 0..100, strength weight is the rest */
	int32_t accept;		/* minimum score 0..1000 */
} EIL_EDGE_PROPERTY;

typedef struct {
	int32_t numfound;
	int32_t reserved;
} EIL_EDGE_RESULT_HEADER;

typedef struct {
	double x, y;
	double distance;	/* from the start of the search line */
	int32_t found;
	int32_t contrast;	/* grey levels */
	int32_t strength;	/* steepest grey change per pixel */
	int32_t score;		/* 0..1000 */
	int32_t polarity;
	int32_t reserved;
} EIL_EDGE_RESULT_ITEM;

typedef struct {
	EIL_EDGE_PROPERTY edge;
	int32_t numlines;	/* search lines */
	int32_t minedges;	/* edges needed for a fit */
	double fitthreshold;	/* pixels: edges farther from the first fit are dropped; 0 keeps all */
} EIL_LINE_FITING_PROPERTY;

typedef struct {
	int32_t found;
	int32_t numedges;
	double x1, y1, x2, y2;	/* fitted line, spanning the edges used */
	double angle;		/* degrees, counterclockwise from the x axis */
	double fiterror;	/* rms distance of the edges used */
	double maxerror;
} EIL_LINE_RESULT_HEADER;

typedef EIL_LINE_FITING_PROPERTY EIL_ARC_FITING_PROPERTY;

typedef struct {
	int32_t found;
	int32_t numedges;
	double cx, cy, radius;
	double fiterror;
	double maxerror;
} EIL_ARC_RESULT_HEADER;

typedef struct {
	int32_t size;
	int32_t threshpos;	/* grey levels brighter than the template that count as defect */
	int32_t threshneg;	/* grey levels darker */
	int32_t minarea, maxarea;
	int32_t maxresults;
} EIL_DEFECT_PROPERTY;

typedef EIL_BLOB_RESULT_HEADER EIL_DEFECT_RESULT_HEADER;
typedef EIL_BLOB_RESULT_ITEM EIL_DEFECT_RESULT_ITEM;

typedef struct {
	int32_t c1, c2, c3;	/* R,G,B or H(0..359),S,V(0..255) */
	int32_t tol1, tol2, tol3;
} EIL_COLORRANGE;

typedef struct {
	int32_t size;
	int32_t colormode;	/* 0 RGB, 1 HSV */
} EIL_COLORMATCH_PROPERTY;

typedef struct {
	int32_t index;		/* 1-based range matched best, 0 none */
	int32_t score;		/* 0..1000 */
	int32_t value;		/* mean colour 0x00RRGGBB */
	int32_t reserved;
} EIL_COLORMATCH_RESULT;

typedef struct {
	int32_t lowr, lowg, lowb, highr, highg, highb;
} EIL_COLRANGE_RGBBOX;

typedef struct {
	int32_t size;
	int32_t mode;		/* EIL_ARITH_* */
} EIL_ARITH_PROPERTY;

typedef struct {
	int32_t size;
	int32_t reserved;
} EIL_OCR_PROPERTY, EIL_CR_PROPERTY;

typedef struct {
	int32_t numfound;
	int32_t reserved;
} EIL_OCR_RESULT_HEADER, EIL_CR_RESULT_HEADER;

/* ---------------------------------------------------------------- low memory */

#define LOW_BASE  0x30000000UL
#define LOW_LIMIT 0x7f000000UL
#define LOW_HEADER 16

static uintptr_t low_next = LOW_BASE;
static pthread_mutex_t low_lock = PTHREAD_MUTEX_INITIALIZER;

static void *low_alloc(size_t n)
{
	size_t page = (size_t)sysconf(_SC_PAGESIZE);
	size_t size = (n + LOW_HEADER + page - 1) / page * page;
	uintptr_t start, addr;
	int wrapped = 0;
	void *p = MAP_FAILED;

	pthread_mutex_lock(&low_lock);
	start = low_next;
	addr = start;
	for (;;) {
		if (addr + size > LOW_LIMIT) {
			if (wrapped)
				break;
			wrapped = 1;
			addr = LOW_BASE;
		}
		if (wrapped && addr >= start)
			break;
		p = mmap((void *)addr, size, PROT_READ | PROT_WRITE,
			 MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0);
		if (p != MAP_FAILED && (uintptr_t)p == addr)
			break;
		if (p != MAP_FAILED)
			munmap(p, size);
		p = MAP_FAILED;
		addr += size > (1UL << 20) ? size : (1UL << 20);
	}
	if (p != MAP_FAILED)
		low_next = addr + size;
	pthread_mutex_unlock(&low_lock);
	if (p == MAP_FAILED)
		return NULL;
	*(size_t *)p = size;
	return (char *)p + LOW_HEADER;
}

static void low_free(void *p)
{
	char *base;

	if (p == NULL)
		return;
	base = (char *)p - LOW_HEADER;
	munmap(base, *(size_t *)base);
}

#define PIX(im) ((uint8_t *)(uintptr_t)(im)->pixels)
#define ROW(im, y) (PIX(im) + (size_t)(y) * (im)->pitch)

/* ---------------------------------------------------------------- library */

static int g_inited;
static int g_values[16];

int EilInit(void)
{
	if (g_inited)
		return EIL_ERR_INITED;
	g_inited = 1;
	return EIL_OK;
}

int EilExit(void)
{
	g_inited = 0;
	return EIL_OK;
}

int EilSetValue(int id, int value)
{
	if (id < DEF_SET_IMAGE_WIDTH || id > DEF_SET_MAX_REGIONS)
		return EIL_ERR_PARAM;
	g_values[id] = value;
	return EIL_OK;
}

/* ---------------------------------------------------------------- images */

/* Opens a file named as the Windows programs name it: backslashes become slashes, as Mono does
 * with MONO_IOMAP=all for the managed side. */
static FILE *open_file(const char *path, const char *mode)
{
	char *p = strdup(path);
	FILE *f;

	for (char *c = p; *c; c++)
		if (*c == '\\')
			*c = '/';
	f = fopen(p, mode);
	free(p);
	return f;
}

static int img_ok(const EIL_IMG *im)
{
	return im != NULL && im->pixels != 0 && im->width > 0 && im->height > 0 &&
	       (im->type == 1 || im->type == 3);
}

static int img_alloc(EIL_IMG *im, int w, int h, int bp)
{
	void *p;

	if (im == NULL || w <= 0 || h <= 0 || (bp != 1 && bp != 3))
		return EIL_ERR_PARAM;
	p = low_alloc((size_t)w * h * bp);
	if (p == NULL)
		return EIL_ERR_MEMORY;
	memset(im, 0, sizeof(*im));
	im->type = bp;
	im->width = w;
	im->height = h;
	im->pitch = w * bp;
	im->pixels = (uint32_t)(uintptr_t)p;
	im->buffer = im->pixels;
	return EIL_OK;
}

int EilImgCreate(EIL_IMG *im, int w, int h)
{
	return img_alloc(im, w, h, 1);
}

int EilImgCreateEx(EIL_IMG *im, int w, int h, unsigned int bp)
{
	return img_alloc(im, w, h, (int)bp);
}

int EilImgDelete(EIL_IMG *im)
{
	if (im == NULL)
		return EIL_ERR_PARAM;
	if (im->buffer != 0)
		low_free((void *)(uintptr_t)im->buffer);
	memset(im, 0, sizeof(*im));
	return EIL_OK;
}

int EilImgChild(EIL_IMG *ims, EIL_IMG *imd, int l, int t, int w, int h)
{
	if (!img_ok(ims) || imd == NULL || w <= 0 || h <= 0 || l < 0 || t < 0 ||
	    l + w > ims->width || t + h > ims->height)
		return EIL_ERR_PARAM;
	memset(imd, 0, sizeof(*imd));
	imd->type = ims->type;
	imd->width = w;
	imd->height = h;
	imd->pitch = ims->pitch;
	imd->pixels = ims->pixels + (uint32_t)(t * ims->pitch + l * ims->type);
	imd->left = l + ims->left;
	imd->top = t + ims->top;
	return EIL_OK;
}

static inline int grey_of(const uint8_t *p)
{
	/* B,G,R */
	return (p[2] * 77 + p[1] * 150 + p[0] * 29 + 128) >> 8;
}

static inline int get_grey(const EIL_IMG *im, int x, int y)
{
	const uint8_t *p = ROW(im, y) + x * im->type;
	return im->type == 1 ? p[0] : grey_of(p);
}

/* A packed grey copy of an image (any type); the caller frees it. */
static uint8_t *grey_plane(const EIL_IMG *im)
{
	uint8_t *g = malloc((size_t)im->width * im->height);
	int x, y;

	if (g == NULL)
		return NULL;
	for (y = 0; y < im->height; y++) {
		const uint8_t *r = ROW(im, y);
		uint8_t *d = g + (size_t)y * im->width;
		if (im->type == 1)
			memcpy(d, r, im->width);
		else
			for (x = 0; x < im->width; x++)
				d[x] = (uint8_t)grey_of(r + 3 * x);
	}
	return g;
}

static void copy_pixel(const EIL_IMG *s, const uint8_t *sp, const EIL_IMG *d, uint8_t *dp)
{
	if (s->type == d->type) {
		dp[0] = sp[0];
		if (d->type == 3) {
			dp[1] = sp[1];
			dp[2] = sp[2];
		}
	} else if (d->type == 1) {
		dp[0] = (uint8_t)grey_of(sp);
	} else {
		dp[0] = dp[1] = dp[2] = sp[0];
	}
}

/* Copies ims into imd; an empty imd is created with the size and type of ims, and a grey/colour
 * difference is converted. Sizes that differ copy the part both share. */
int EilImgCopy(EIL_IMG *ims, EIL_IMG *imd)
{
	int x, y, w, h, rc;

	if (!img_ok(ims) || imd == NULL)
		return EIL_ERR_PARAM;
	if (imd->pixels == 0) {
		rc = img_alloc(imd, ims->width, ims->height, ims->type);
		if (rc != EIL_OK)
			return rc;
	}
	w = ims->width < imd->width ? ims->width : imd->width;
	h = ims->height < imd->height ? ims->height : imd->height;
	for (y = 0; y < h; y++) {
		const uint8_t *sr = ROW(ims, y);
		uint8_t *dr = ROW(imd, y);
		if (ims->type == imd->type)
			memmove(dr, sr, (size_t)w * ims->type);
		else
			for (x = 0; x < w; x++)
				copy_pixel(ims, sr + x * ims->type, imd, dr + x * imd->type);
	}
	return EIL_OK;
}

static void clear_pixels(EIL_IMG *im, const uint8_t *val, const EIL_IMG *mask)
{
	int x, y;

	for (y = 0; y < im->height; y++) {
		uint8_t *r = ROW(im, y);
		const uint8_t *m = mask ? ROW(mask, y) : NULL;
		for (x = 0; x < im->width; x++) {
			if (m && m[x * mask->type] == 0)
				continue;
			memcpy(r + x * im->type, val, im->type);
		}
	}
}

int EilImgClear(EIL_IMG *im, unsigned char c)
{
	uint8_t v[3] = { c, c, c };

	if (!img_ok(im))
		return EIL_ERR_PARAM;
	clear_pixels(im, v, NULL);
	return EIL_OK;
}

int EilImgClearEx(EIL_IMG *im, void *p)
{
	if (!img_ok(im) || p == NULL)
		return EIL_ERR_PARAM;
	clear_pixels(im, p, NULL);
	return EIL_OK;
}

static int same_size(const EIL_IMG *a, const EIL_IMG *b)
{
	return a->width == b->width && a->height == b->height;
}

int EilImgClearWithMask(EIL_IMG *im, unsigned char c, EIL_IMG *mask)
{
	uint8_t v[3] = { c, c, c };

	if (!img_ok(im) || !img_ok(mask) || !same_size(im, mask))
		return EIL_ERR_PARAM;
	clear_pixels(im, v, mask);
	return EIL_OK;
}

int EilImgClearExWithMask(EIL_IMG *im, void *p, EIL_IMG *mask)
{
	if (!img_ok(im) || p == NULL || !img_ok(mask) || !same_size(im, mask))
		return EIL_ERR_PARAM;
	clear_pixels(im, p, mask);
	return EIL_OK;
}

/* Sample channel c at (x,y) with bilinear interpolation; outside pixels are 0. */
static double sample(const EIL_IMG *im, double x, double y, int c)
{
	int x0 = (int)floor(x), y0 = (int)floor(y);
	double fx = x - x0, fy = y - y0, v = 0;
	int i, j;

	for (j = 0; j < 2; j++)
		for (i = 0; i < 2; i++) {
			int xx = x0 + i, yy = y0 + j;
			double wgt = (i ? fx : 1 - fx) * (j ? fy : 1 - fy);
			if (wgt == 0 || xx < 0 || yy < 0 || xx >= im->width || yy >= im->height)
				continue;
			v += wgt * ROW(im, yy)[xx * im->type + c];
		}
	return v;
}

static double sample_grey(const EIL_IMG *im, double x, double y)
{
	if (im->type == 1)
		return sample(im, x, y, 0);
	return (sample(im, x, y, 2) * 77 + sample(im, x, y, 1) * 150 + sample(im, x, y, 0) * 29) / 256.0;
}

int EilImgResize2(EIL_IMG *ims, EIL_IMG *imd, double sx, double sy, int alg)
{
	int x, y, c, rc;

	if (!img_ok(ims) || imd == NULL || sx <= 0 || sy <= 0)
		return EIL_ERR_PARAM;
	if (imd->pixels == 0) {
		rc = img_alloc(imd, (int)(ims->width * sx + 0.5), (int)(ims->height * sy + 0.5), ims->type);
		if (rc != EIL_OK)
			return rc;
	}
	for (y = 0; y < imd->height; y++) {
		uint8_t *dr = ROW(imd, y);
		for (x = 0; x < imd->width; x++) {
			double fx = (x + 0.5) / sx - 0.5, fy = (y + 0.5) / sy - 0.5;
			uint8_t px[3];
			if (alg == EIL_ITPLALG_NEAREST) {
				int ix = (int)floor(fx + 0.5), iy = (int)floor(fy + 0.5);
				if (ix < 0) ix = 0;
				if (iy < 0) iy = 0;
				if (ix >= ims->width) ix = ims->width - 1;
				if (iy >= ims->height) iy = ims->height - 1;
				memcpy(px, ROW(ims, iy) + ix * ims->type, ims->type);
			} else {
				if (fx < 0) fx = 0;
				if (fy < 0) fy = 0;
				if (fx > ims->width - 1) fx = ims->width - 1;
				if (fy > ims->height - 1) fy = ims->height - 1;
				for (c = 0; c < ims->type; c++)
					px[c] = (uint8_t)(sample(ims, fx, fy, c) + 0.5);
			}
			copy_pixel(ims, px, imd, dr + x * imd->type);
		}
	}
	return EIL_OK;
}

/* ---------------------------------------------------------------- BMP files */

static void put16(uint8_t *p, int v) { p[0] = v & 255; p[1] = (v >> 8) & 255; }
static void put32(uint8_t *p, uint32_t v) { put16(p, v & 0xffff); put16(p + 2, v >> 16); }
static int get16(const uint8_t *p) { return p[0] | p[1] << 8; }
static int32_t get32(const uint8_t *p) { return (int32_t)(p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24); }

int EilImgImport(EIL_IMG *im, const char *path, int mode)
{
	FILE *f;
	uint8_t hdr[54], pal[1024];
	int32_t off, w, h, bits, comp, ncol, stride, x, y, rc, bottomup;
	uint8_t *row;

	if (im == NULL || path == NULL)
		return EIL_ERR_PARAM;
	f = open_file(path, "rb");
	if (f == NULL)
		return EIL_ERR_FILE;
	if (fread(hdr, 1, 54, f) != 54 || hdr[0] != 'B' || hdr[1] != 'M') {
		fclose(f);
		return EIL_ERR_FORMAT;
	}
	off = get32(hdr + 10);
	w = get32(hdr + 18);
	h = get32(hdr + 22);
	bits = get16(hdr + 28);
	comp = get32(hdr + 30);
	ncol = get32(hdr + 46);
	bottomup = h > 0;
	if (h < 0)
		h = -h;
	if (w <= 0 || h <= 0 || (comp != 0 && comp != 3) ||
	    (bits != 1 && bits != 4 && bits != 8 && bits != 24 && bits != 32)) {
		fclose(f);
		return EIL_ERR_FORMAT;
	}
	memset(pal, 0, sizeof(pal));
	if (bits <= 8) {
		if (ncol <= 0 || ncol > (1 << bits))
			ncol = 1 << bits;
		fseek(f, 14 + get32(hdr + 14), SEEK_SET);
		if (fread(pal, 4, ncol, f) != (size_t)ncol) {
			fclose(f);
			return EIL_ERR_FORMAT;
		}
	}
	rc = img_alloc(im, w, h, mode == EIL_IMPMODE_COLOR ? 3 : 1);
	if (rc != EIL_OK) {
		fclose(f);
		return rc;
	}
	stride = ((w * bits + 31) / 32) * 4;
	row = malloc(stride);
	fseek(f, off, SEEK_SET);
	for (y = 0; y < h; y++) {
		uint8_t *d = ROW(im, bottomup ? h - 1 - y : y);
		if (fread(row, 1, stride, f) != (size_t)stride) {
			free(row);
			fclose(f);
			EilImgDelete(im);
			return EIL_ERR_FORMAT;
		}
		for (x = 0; x < w; x++) {
			uint8_t bgr[3];
			if (bits <= 8) {
				int idx = bits == 8 ? row[x] :
					  bits == 4 ? (row[x / 2] >> (x % 2 ? 0 : 4)) & 15 :
					  (row[x / 8] >> (7 - x % 8)) & 1;
				memcpy(bgr, pal + 4 * idx, 3);
			} else {
				memcpy(bgr, row + x * (bits / 8), 3);
			}
			if (im->type == 3)
				memcpy(d + 3 * x, bgr, 3);
			else
				d[x] = (uint8_t)grey_of(bgr);
		}
	}
	free(row);
	fclose(f);
	return EIL_OK;
}

int EilImgExport(EIL_IMG *im, const char *path, int fmt)
{
	FILE *f;
	uint8_t hdr[54], pal[1024];
	int stride, y, i, palsize;
	uint8_t *row;

	if (!img_ok(im) || path == NULL)
		return EIL_ERR_PARAM;
	if (fmt != EIL_IMPFMT_BMP)
		return EIL_ERR_FORMAT;
	stride = ((im->width * im->type * 8 + 31) / 32) * 4;
	palsize = im->type == 1 ? 1024 : 0;
	memset(hdr, 0, sizeof(hdr));
	hdr[0] = 'B';
	hdr[1] = 'M';
	put32(hdr + 2, 54 + palsize + stride * im->height);
	put32(hdr + 10, 54 + palsize);
	put32(hdr + 14, 40);
	put32(hdr + 18, im->width);
	put32(hdr + 22, im->height);
	put16(hdr + 26, 1);
	put16(hdr + 28, im->type * 8);
	put32(hdr + 34, stride * im->height);
	put32(hdr + 38, 2835);
	put32(hdr + 42, 2835);
	if (palsize)
		put32(hdr + 46, 256);
	f = open_file(path, "wb");
	if (f == NULL)
		return EIL_ERR_FILE;
	fwrite(hdr, 1, 54, f);
	if (palsize) {
		for (i = 0; i < 256; i++) {
			pal[4 * i] = pal[4 * i + 1] = pal[4 * i + 2] = (uint8_t)i;
			pal[4 * i + 3] = 0;
		}
		fwrite(pal, 1, palsize, f);
	}
	row = calloc(1, stride);
	for (y = im->height - 1; y >= 0; y--) {
		memcpy(row, ROW(im, y), (size_t)im->width * im->type);
		fwrite(row, 1, stride, f);
	}
	free(row);
	return fclose(f) == 0 ? EIL_OK : EIL_ERR_FILE;
}

/* ---------------------------------------------------------------- point operations */

static int in_range(int v, int low, int high)
{
	return v >= low && v <= high;
}

/* In-range pixels become 255 (EIL_POLARITY_BRIGHT or ALL) or 0 (EIL_POLARITY_DARK), the others
 * the opposite. */
static uint8_t binarize_value(int v, int low, int high, int pol)
{
	int in = in_range(v, low, high);
	if (pol == EIL_POLARITY_DARK)
		in = !in;
	return in ? 255 : 0;
}

int EilImgBinarize(EIL_IMG *ims, EIL_IMG *imd, int low, int high, int pol)
{
	int x, y;

	if (!img_ok(ims) || !img_ok(imd) || !same_size(ims, imd))
		return EIL_ERR_PARAM;
	for (y = 0; y < ims->height; y++)
		for (x = 0; x < ims->width; x++) {
			uint8_t v = binarize_value(get_grey(ims, x, y), low, high, pol);
			uint8_t *d = ROW(imd, y) + x * imd->type;
			memset(d, v, imd->type);
		}
	return EIL_OK;
}

int EilImgBinarizeWithMask(EIL_IMG *im, EIL_IMG *mask, int low, int high, int pol)
{
	int x, y;

	if (!img_ok(im) || !img_ok(mask) || !same_size(im, mask))
		return EIL_ERR_PARAM;
	for (y = 0; y < im->height; y++)
		for (x = 0; x < im->width; x++) {
			uint8_t *d;
			if (ROW(mask, y)[x * mask->type] == 0)
				continue;
			d = ROW(im, y) + x * im->type;
			memset(d, binarize_value(get_grey(im, x, y), low, high, pol), im->type);
		}
	return EIL_OK;
}

int EilImgHistogram(EIL_IMG *im, uint32_t *hd)
{
	int x, y;

	if (!img_ok(im) || hd == NULL)
		return EIL_ERR_PARAM;
	memset(hd, 0, 256 * sizeof(uint32_t));
	for (y = 0; y < im->height; y++)
		for (x = 0; x < im->width; x++)
			hd[get_grey(im, x, y)]++;
	return EIL_OK;
}

/* Otsu's threshold of the (masked) grey histogram. Dark polarity gives the range 0..t, bright
 * t+1..255, all the range that holds the larger class. */
static int auto_threshold(EIL_IMG *im, EIL_IMG *mask, int *low, int *high, int pol)
{
	uint32_t hist[256];
	double total = 0, sum = 0, sumb = 0, wb = 0, best = -1;
	int x, y, t, thr = 127;

	if (!img_ok(im) || low == NULL || high == NULL)
		return EIL_ERR_PARAM;
	if (mask && (!img_ok(mask) || !same_size(im, mask)))
		return EIL_ERR_PARAM;
	memset(hist, 0, sizeof(hist));
	for (y = 0; y < im->height; y++)
		for (x = 0; x < im->width; x++)
			if (!mask || ROW(mask, y)[x * mask->type])
				hist[get_grey(im, x, y)]++;
	for (t = 0; t < 256; t++) {
		total += hist[t];
		sum += (double)t * hist[t];
	}
	for (t = 0; t < 256; t++) {
		double wf, mb, mf, between;
		wb += hist[t];
		if (wb == 0)
			continue;
		wf = total - wb;
		if (wf == 0)
			break;
		sumb += (double)t * hist[t];
		mb = sumb / wb;
		mf = (sum - sumb) / wf;
		between = wb * wf * (mb - mf) * (mb - mf);
		if (between > best) {
			best = between;
			thr = t;
		}
	}
	if (pol == EIL_POLARITY_BRIGHT || (pol == EIL_POLARITY_ALL && wb < total / 2)) {
		*low = thr + 1;
		*high = 255;
	} else {
		*low = 0;
		*high = thr;
	}
	return EIL_OK;
}

int EilImgBinarizeThreshold(EIL_IMG *src, int *low, int *high, int method, int pol, double param)
{
	(void)method;
	(void)param;
	return auto_threshold(src, NULL, low, high, pol);
}

int EilImgBinarizeThresholdWithMask(EIL_IMG *src, EIL_IMG *mask, int *low, int *high, int method, int pol, double param)
{
	(void)method;
	(void)param;
	return auto_threshold(src, mask, low, high, pol);
}

static int mask_at(const EIL_IMG *mask, int x, int y)
{
	return mask == NULL || ROW(mask, y)[x * mask->type] != 0;
}

static int flip(EIL_IMG *ims, EIL_IMG *imd, EIL_IMG *mask, int mode)
{
	EIL_IMG tmp;
	int x, y, rc;

	if (!img_ok(ims) || !img_ok(imd) || !same_size(ims, imd) || ims->type != imd->type)
		return EIL_ERR_PARAM;
	memset(&tmp, 0, sizeof(tmp));
	rc = EilImgCopy(ims, &tmp);
	if (rc != EIL_OK)
		return rc;
	for (y = 0; y < ims->height; y++)
		for (x = 0; x < ims->width; x++) {
			int sx = (mode & EIL_FLIPMODE_HORIZONTAL) ? ims->width - 1 - x : x;
			int sy = (mode & EIL_FLIPMODE_VERTICAL) ? ims->height - 1 - y : y;
			if (mask_at(mask, x, y))
				memcpy(ROW(imd, y) + x * imd->type, ROW(&tmp, sy) + sx * tmp.type, tmp.type);
		}
	EilImgDelete(&tmp);
	return EIL_OK;
}

int EilImgFlip(EIL_IMG *ims, EIL_IMG *imd, int mode)
{
	return flip(ims, imd, NULL, mode);
}

int EilImgFlipWithMask(EIL_IMG *ims, EIL_IMG *imd, EIL_IMG *mask, int mode)
{
	return flip(ims, imd, mask, mode);
}

/* imd(x,y) = ims at the point that maps to it when ims is turned by angle (degrees,
 * counterclockwise on screen) and scaled about (xsc,ysc), then moved so (xsc,ysc) lands on
 * (xdc,ydc). Pixels from outside ims are 0. */
static int move(EIL_IMG *ims, EIL_IMG *imd, EIL_IMG *mask, double xsc, double ysc, double xdc,
		double ydc, double angle, double scale, int alg)
{
	EIL_IMG tmp;
	double a = angle * M_PI / 180.0, ca = cos(a), sa = sin(a);
	int x, y, c, rc;

	if (!img_ok(ims) || !img_ok(imd) || ims->type != imd->type || scale <= 0)
		return EIL_ERR_PARAM;
	memset(&tmp, 0, sizeof(tmp));
	rc = EilImgCopy(ims, &tmp);
	if (rc != EIL_OK)
		return rc;
	for (y = 0; y < imd->height; y++)
		for (x = 0; x < imd->width; x++) {
			double dx = (x - xdc) / scale, dy = (y - ydc) / scale;
			/* screen y grows downward: a counterclockwise turn on screen */
			double sx = xsc + dx * ca - dy * sa;
			double sy = ysc + dx * sa + dy * ca;
			uint8_t *d = ROW(imd, y) + x * imd->type;
			if (!mask_at(mask, x, y))
				continue;
			for (c = 0; c < tmp.type; c++) {
				if (alg == EIL_ITPLALG_NEAREST) {
					int ix = (int)floor(sx + 0.5), iy = (int)floor(sy + 0.5);
					d[c] = (ix < 0 || iy < 0 || ix >= tmp.width || iy >= tmp.height) ? 0 :
					       ROW(&tmp, iy)[ix * tmp.type + c];
				} else {
					d[c] = (uint8_t)(sample(&tmp, sx, sy, c) + 0.5);
				}
			}
		}
	EilImgDelete(&tmp);
	return EIL_OK;
}

int EilImgMove(EIL_IMG *ims, EIL_IMG *imd, double xsc, double ysc, double xdc, double ydc, double angle, int alg)
{
	return move(ims, imd, NULL, xsc, ysc, xdc, ydc, angle, 1.0, alg);
}

int EilImgMoveEx(EIL_IMG *ims, EIL_IMG *imd, double xsc, double ysc, double xdc, double ydc, double angle, double scale, int alg)
{
	return move(ims, imd, NULL, xsc, ysc, xdc, ydc, angle, scale, alg);
}

int EilImgMoveExWithMask(EIL_IMG *ims, EIL_IMG *imd, EIL_IMG *mask, double xsc, double ysc, double xdc, double ydc, double angle, double scale, int alg)
{
	return move(ims, imd, mask, xsc, ysc, xdc, ydc, angle, scale, alg);
}

static uint8_t clamp8(double v)
{
	return v < 0 ? 0 : v > 255 ? 255 : (uint8_t)(v + 0.5);
}

/* 3x3 filters, applied itr times to every channel; border pixels repeat the edge. */
static int conv(EIL_IMG *ims, EIL_IMG *imd, EIL_IMG *mask, int itr, int mode)
{
	static const int k_smooth[9] = { 1, 2, 1, 2, 4, 2, 1, 2, 1 };
	static const int k_sharp1[9] = { 0, -1, 0, -1, 5, -1, 0, -1, 0 };
	static const int k_sharp2[9] = { -1, -1, -1, -1, 9, -1, -1, -1, -1 };
	static const int k_horz[9] = { -1, -2, -1, 0, 0, 0, 1, 2, 1 };
	static const int k_vert[9] = { -1, 0, 1, -2, 0, 2, -1, 0, 1 };
	static const int k_lap1[9] = { 0, -1, 0, -1, 4, -1, 0, -1, 0 };
	static const int k_lap2[9] = { -1, -1, -1, -1, 8, -1, -1, -1, -1 };
	EIL_IMG tmp;
	int x, y, c, i, n, rc;

	if (!img_ok(ims) || !img_ok(imd) || !same_size(ims, imd) || ims->type != imd->type)
		return EIL_ERR_PARAM;
	if (mode < EIL_CNVMODE_SMOOTH || mode > EIL_CNVMODE_LAPLACE2)
		return EIL_ERR_PARAM;
	if (itr < 1)
		itr = 1;
	if (ims != imd) {
		rc = EilImgCopy(ims, imd);
		if (rc != EIL_OK)
			return rc;
	}
	memset(&tmp, 0, sizeof(tmp));
	for (n = 0; n < itr; n++) {
		rc = EilImgCopy(imd, &tmp);
		if (rc != EIL_OK)
			return rc;
		for (y = 0; y < imd->height; y++)
			for (x = 0; x < imd->width; x++) {
				if (!mask_at(mask, x, y))
					continue;
				for (c = 0; c < imd->type; c++) {
					double s1 = 0, s2 = 0, v;
					for (i = 0; i < 9; i++) {
						int xx = x + i % 3 - 1, yy = y + i / 3 - 1;
						int p;
						if (xx < 0) xx = 0;
						if (yy < 0) yy = 0;
						if (xx >= tmp.width) xx = tmp.width - 1;
						if (yy >= tmp.height) yy = tmp.height - 1;
						p = ROW(&tmp, yy)[xx * tmp.type + c];
						switch (mode) {
						case EIL_CNVMODE_SMOOTH: s1 += k_smooth[i] * p; break;
						case EIL_CNVMODE_SHARPEN1: s1 += k_sharp1[i] * p; break;
						case EIL_CNVMODE_SHARPEN2: s1 += k_sharp2[i] * p; break;
						case EIL_CNVMODE_HORZEDGE: s1 += k_horz[i] * p; break;
						case EIL_CNVMODE_VERTEDGE: s1 += k_vert[i] * p; break;
						case EIL_CNVMODE_LAPLACE1: s1 += k_lap1[i] * p; break;
						case EIL_CNVMODE_LAPLACE2: s1 += k_lap2[i] * p; break;
						default: s1 += k_horz[i] * p; s2 += k_vert[i] * p; break;
						}
					}
					switch (mode) {
					case EIL_CNVMODE_SMOOTH: v = s1 / 16; break;
					case EIL_CNVMODE_HORZEDGE:
					case EIL_CNVMODE_VERTEDGE: v = fabs(s1) / 4; break;
					case EIL_CNVMODE_EDGE1: v = (fabs(s1) + fabs(s2)) / 4; break;
					case EIL_CNVMODE_EDGE2: v = sqrt(s1 * s1 + s2 * s2) / 4; break;
					case EIL_CNVMODE_LAPLACE1:
					case EIL_CNVMODE_LAPLACE2: v = fabs(s1); break;
					default: v = s1; break;
					}
					ROW(imd, y)[x * imd->type + c] = clamp8(v);
				}
			}
	}
	EilImgDelete(&tmp);
	return EIL_OK;
}

int EilImgConv(EIL_IMG *ims, EIL_IMG *imd, int itr, int mode)
{
	return conv(ims, imd, NULL, itr, mode);
}

int EilImgConvWithMask(EIL_IMG *ims, EIL_IMG *imd, EIL_IMG *mask, int itr, int mode)
{
	return conv(ims, imd, mask, itr, mode);
}

/* One pass of 3x3 grey erosion (min) or dilation (max). */
static void minmax(EIL_IMG *src, EIL_IMG *dst, EIL_IMG *mask, int dilate)
{
	int x, y, c, i, j;

	for (y = 0; y < dst->height; y++)
		for (x = 0; x < dst->width; x++) {
			if (!mask_at(mask, x, y))
				continue;
			for (c = 0; c < dst->type; c++) {
				int v = dilate ? 0 : 255;
				for (j = -1; j <= 1; j++)
					for (i = -1; i <= 1; i++) {
						int xx = x + i, yy = y + j, p;
						if (xx < 0 || yy < 0 || xx >= src->width || yy >= src->height)
							continue;
						p = ROW(src, yy)[xx * src->type + c];
						if (dilate ? p > v : p < v)
							v = p;
					}
				ROW(dst, y)[x * dst->type + c] = (uint8_t)v;
			}
		}
}

/* One thinning pass (Zhang-Suen, both sub-iterations) on the bright (>=128) pixels; returns the
 * number of pixels removed. */
static int thin_pass(EIL_IMG *im, EIL_IMG *mask)
{
	int removed = 0, step, x, y;
	uint8_t *kill = calloc((size_t)im->width * im->height, 1);

	for (step = 0; step < 2; step++) {
		memset(kill, 0, (size_t)im->width * im->height);
		for (y = 1; y < im->height - 1; y++)
			for (x = 1; x < im->width - 1; x++) {
				int p[9], b = 0, a = 0, k;
				static const int dx[8] = { 0, 1, 1, 1, 0, -1, -1, -1 };
				static const int dy[8] = { -1, -1, 0, 1, 1, 1, 0, -1 };
				if (get_grey(im, x, y) < 128 || !mask_at(mask, x, y))
					continue;
				for (k = 0; k < 8; k++)
					p[k] = get_grey(im, x + dx[k], y + dy[k]) >= 128;
				p[8] = p[0];
				for (k = 0; k < 8; k++) {
					b += p[k];
					a += !p[k] && p[k + 1];
				}
				if (b < 2 || b > 6 || a != 1)
					continue;
				if (step == 0 ? (p[0] && p[2] && p[4]) || (p[2] && p[4] && p[6]) :
						(p[0] && p[2] && p[6]) || (p[0] && p[4] && p[6]))
					continue;
				kill[(size_t)y * im->width + x] = 1;
			}
		for (y = 0; y < im->height; y++)
			for (x = 0; x < im->width; x++)
				if (kill[(size_t)y * im->width + x]) {
					memset(ROW(im, y) + x * im->type, 0, im->type);
					removed++;
				}
	}
	free(kill);
	return removed;
}

static int morph(EIL_IMG *ims, EIL_IMG *imd, EIL_IMG *mask, int itr, int mode)
{
	EIL_IMG tmp;
	int n, rc;

	if (!img_ok(ims) || !img_ok(imd) || !same_size(ims, imd) || ims->type != imd->type)
		return EIL_ERR_PARAM;
	if (mode < EIL_MORPHMODE_ERODE || mode > EIL_MORPHMODE_THICKEN)
		return EIL_ERR_PARAM;
	if (itr < 1)
		itr = 1;
	if (ims != imd) {
		rc = EilImgCopy(ims, imd);
		if (rc != EIL_OK)
			return rc;
	}
	memset(&tmp, 0, sizeof(tmp));
	for (n = 0; n < itr; n++) {
		switch (mode) {
		case EIL_MORPHMODE_THIN:
			thin_pass(imd, mask);
			continue;
		case EIL_MORPHMODE_ERODE:
		case EIL_MORPHMODE_DILATE:
		case EIL_MORPHMODE_THICKEN:
			if ((rc = EilImgCopy(imd, &tmp)) != EIL_OK)
				return rc;
			minmax(&tmp, imd, mask, mode != EIL_MORPHMODE_ERODE);
			break;
		default:	/* open: erode then dilate; close: dilate then erode */
			if ((rc = EilImgCopy(imd, &tmp)) != EIL_OK)
				return rc;
			minmax(&tmp, imd, mask, mode == EIL_MORPHMODE_CLOSE);
			EilImgCopy(imd, &tmp);
			minmax(&tmp, imd, mask, mode == EIL_MORPHMODE_OPEN);
			break;
		}
	}
	EilImgDelete(&tmp);
	return EIL_OK;
}

int EilImgMorph(EIL_IMG *ims, EIL_IMG *imd, int itr, int mode)
{
	return morph(ims, imd, NULL, itr, mode);
}

int EilImgMorphWithMask(EIL_IMG *ims, EIL_IMG *imd, EIL_IMG *mask, int itr, int mode)
{
	return morph(ims, imd, mask, itr, mode);
}

static int arith(EIL_IMG *a, EIL_IMG *b, EIL_IMG *d, EIL_IMG *mask, EIL_ARITH_PROPERTY *prop)
{
	int x, y, c;

	if (!img_ok(a) || !img_ok(b) || !img_ok(d) || prop == NULL || !same_size(a, b) ||
	    !same_size(a, d) || a->type != b->type || a->type != d->type)
		return EIL_ERR_PARAM;
	for (y = 0; y < d->height; y++)
		for (x = 0; x < d->width; x++) {
			if (!mask_at(mask, x, y))
				continue;
			for (c = 0; c < d->type; c++) {
				int p = ROW(a, y)[x * a->type + c], q = ROW(b, y)[x * b->type + c], v;
				switch (prop->mode) {
				case EIL_ARITH_ADD: v = p + q; break;
				case EIL_ARITH_SUB: v = p - q; break;
				case EIL_ARITH_AND: v = p & q; break;
				case EIL_ARITH_OR: v = p | q; break;
				default: v = abs(p - q); break;
				}
				ROW(d, y)[x * d->type + c] = (uint8_t)(v < 0 ? 0 : v > 255 ? 255 : v);
			}
		}
	return EIL_OK;
}

int EilImgArith(EIL_IMG *a, EIL_IMG *b, EIL_IMG *d, EIL_ARITH_PROPERTY *prop)
{
	return arith(a, b, d, NULL, prop);
}

int EilImgArithWithMask(EIL_IMG *a, EIL_IMG *b, EIL_IMG *d, EIL_IMG *mask, EIL_ARITH_PROPERTY *prop)
{
	return arith(a, b, d, mask, prop);
}

/* Focus: mean squared Sobel gradient of the grey values. */
static int focus(EIL_IMG *im, EIL_IMG *mask, double *value)
{
	double sum = 0;
	long n = 0;
	int x, y;

	if (!img_ok(im) || value == NULL)
		return EIL_ERR_PARAM;
	for (y = 1; y < im->height - 1; y++)
		for (x = 1; x < im->width - 1; x++) {
			double gx, gy;
			if (!mask_at(mask, x, y))
				continue;
			gx = get_grey(im, x + 1, y - 1) + 2 * get_grey(im, x + 1, y) + get_grey(im, x + 1, y + 1) -
			     get_grey(im, x - 1, y - 1) - 2 * get_grey(im, x - 1, y) - get_grey(im, x - 1, y + 1);
			gy = get_grey(im, x - 1, y + 1) + 2 * get_grey(im, x, y + 1) + get_grey(im, x + 1, y + 1) -
			     get_grey(im, x - 1, y - 1) - 2 * get_grey(im, x, y - 1) - get_grey(im, x + 1, y - 1);
			sum += gx * gx + gy * gy;
			n++;
		}
	*value = n ? sum / n : 0;
	return EIL_OK;
}

int EilGetFocusValue(EIL_IMG *im, double *value, unsigned int options)
{
	(void)options;
	return focus(im, NULL, value);
}

int EilGetFocusValueWithMask(EIL_IMG *im, EIL_IMG *mask, double *value, unsigned int options)
{
	(void)options;
	return focus(im, mask, value);
}

/* ---------------------------------------------------------------- colour */

static void rgb_to_hsv(int r, int g, int b, int *h, int *s, int *v)
{
	int mx = r > g ? (r > b ? r : b) : (g > b ? g : b);
	int mn = r < g ? (r < b ? r : b) : (g < b ? g : b);
	double d = mx - mn, hh = 0;

	*v = mx;
	*s = mx ? (int)(255.0 * d / mx + 0.5) : 0;
	if (d > 0) {
		if (mx == r)
			hh = 60.0 * fmod((g - b) / d, 6.0);
		else if (mx == g)
			hh = 60.0 * ((b - r) / d + 2);
		else
			hh = 60.0 * ((r - g) / d + 4);
	}
	if (hh < 0)
		hh += 360;
	*h = (int)(hh + 0.5) % 360;
}

/* Distance of a colour from a range, as a fraction of its tolerance (<= 1 inside). */
static double color_distance(const EIL_COLORRANGE *cr, int mode, int r, int g, int b)
{
	int c1 = r, c2 = g, c3 = b;
	double d1, d2, d3, m;

	if (mode == 1) {
		rgb_to_hsv(r, g, b, &c1, &c2, &c3);
		d1 = abs(c1 - cr->c1);
		if (d1 > 180)
			d1 = 360 - d1;
	} else {
		d1 = abs(c1 - cr->c1);
	}
	d2 = abs(c2 - cr->c2);
	d3 = abs(c3 - cr->c3);
	d1 /= cr->tol1 > 0 ? cr->tol1 : 0.5;
	d2 /= cr->tol2 > 0 ? cr->tol2 : 0.5;
	d3 /= cr->tol3 > 0 ? cr->tol3 : 0.5;
	m = d1 > d2 ? d1 : d2;
	return m > d3 ? m : d3;
}

static int color_filter(EIL_IMG *ims, EIL_IMG *imd, EIL_IMG *mask, unsigned int out, int numcolor, EIL_COLORRANGE *ranges)
{
	int x, y, i;

	if (!img_ok(ims) || !img_ok(imd) || !same_size(ims, imd) || ims->type != 3 || imd->type != 3 ||
	    numcolor < 1 || ranges == NULL)
		return EIL_ERR_PARAM;
	for (y = 0; y < ims->height; y++)
		for (x = 0; x < ims->width; x++) {
			const uint8_t *s = ROW(ims, y) + 3 * x;
			uint8_t *d = ROW(imd, y) + 3 * x;
			int keep = 0;
			if (!mask_at(mask, x, y))
				continue;
			for (i = 0; i < numcolor && !keep; i++)
				keep = color_distance(&ranges[i], 0, s[2], s[1], s[0]) <= 1.0;
			if (keep) {
				memmove(d, s, 3);
			} else {
				d[0] = out & 255;
				d[1] = (out >> 8) & 255;
				d[2] = (out >> 16) & 255;
			}
		}
	return EIL_OK;
}

int EilImgColorFilter(EIL_IMG *ims, EIL_IMG *imd, unsigned int out, int numcolor, EIL_COLORRANGE *ranges)
{
	return color_filter(ims, imd, NULL, out, numcolor, ranges);
}

int EilImgColorFilterWithMask(EIL_IMG *ims, EIL_IMG *imd, EIL_IMG *mask, unsigned int out, int numcolor, EIL_COLORRANGE *ranges)
{
	return color_filter(ims, imd, mask, out, numcolor, ranges);
}

/* Stretches each channel's low..high to 0..255; with keepcolor 0 the result is grey. */
static int color_stretch(EIL_IMG *ims, EIL_IMG *imd, EIL_IMG *mask, EIL_COLRANGE_RGBBOX *box, int keep)
{
	int x, y, c;
	int lo[3], hi[3];

	if (!img_ok(ims) || !img_ok(imd) || !same_size(ims, imd) || ims->type != 3 || box == NULL)
		return EIL_ERR_PARAM;
	lo[0] = box->lowb; lo[1] = box->lowg; lo[2] = box->lowr;
	hi[0] = box->highb; hi[1] = box->highg; hi[2] = box->highr;
	for (y = 0; y < ims->height; y++)
		for (x = 0; x < ims->width; x++) {
			uint8_t v[3];
			if (!mask_at(mask, x, y))
				continue;
			for (c = 0; c < 3; c++) {
				int range = hi[c] - lo[c];
				double p = ROW(ims, y)[3 * x + c] - lo[c];
				v[c] = clamp8(range > 0 ? p * 255.0 / range : (p >= 0 ? 255 : 0));
			}
			if (imd->type == 3 && keep)
				memcpy(ROW(imd, y) + 3 * x, v, 3);
			else
				memset(ROW(imd, y) + x * imd->type, grey_of(v), imd->type);
		}
	return EIL_OK;
}

int EilImgColorRangeStretch(EIL_IMG *ims, EIL_IMG *imd, EIL_COLRANGE_RGBBOX *box, int keep)
{
	return color_stretch(ims, imd, NULL, box, keep);
}

int EilImgColorRangeStretchWithMask(EIL_IMG *ims, EIL_IMG *imd, EIL_IMG *mask, EIL_COLRANGE_RGBBOX *box, int keep)
{
	return color_stretch(ims, imd, mask, box, keep);
}

/* Mean colour of the (masked) area, matched against each range; the score falls from 1000 at the
 * range's centre to 0 at twice its tolerance. */
static int color_match(EIL_IMG *ims, EIL_IMG *mask, int numcolor, EIL_COLORRANGE *ranges,
		       EIL_COLORMATCH_PROPERTY *prop, EIL_COLORMATCH_RESULT *res)
{
	double sum[3] = { 0, 0, 0 };
	long n = 0;
	int x, y, i, r, g, b;

	if (!img_ok(ims) || ims->type != 3 || res == NULL || prop == NULL || numcolor < 0 ||
	    (numcolor > 0 && ranges == NULL))
		return EIL_ERR_PARAM;
	for (y = 0; y < ims->height; y++)
		for (x = 0; x < ims->width; x++) {
			const uint8_t *p = ROW(ims, y) + 3 * x;
			if (!mask_at(mask, x, y))
				continue;
			sum[0] += p[0];
			sum[1] += p[1];
			sum[2] += p[2];
			n++;
		}
	memset(res, 0, sizeof(*res));
	if (n == 0)
		return EIL_OK;
	b = (int)(sum[0] / n + 0.5);
	g = (int)(sum[1] / n + 0.5);
	r = (int)(sum[2] / n + 0.5);
	res->value = r << 16 | g << 8 | b;
	for (i = 0; i < numcolor; i++) {
		double d = color_distance(&ranges[i], prop->colormode, r, g, b);
		int score = d >= 2 ? 0 : (int)(1000 * (1 - d / 2) + 0.5);
		if (score > res->score) {
			res->score = score;
			res->index = i + 1;
		}
	}
	return EIL_OK;
}

int EilImgColorMatch(EIL_IMG *ims, int numcolor, EIL_COLORRANGE *ranges, EIL_COLORMATCH_PROPERTY *prop, EIL_COLORMATCH_RESULT *res)
{
	return color_match(ims, NULL, numcolor, ranges, prop, res);
}

int EilImgColorMatchWithMask(EIL_IMG *ims, EIL_IMG *mask, int numcolor, EIL_COLORRANGE *ranges, EIL_COLORMATCH_PROPERTY *prop, EIL_COLORMATCH_RESULT *res)
{
	if (!img_ok(mask) || !same_size(ims, mask))
		return EIL_ERR_PARAM;
	return color_match(ims, mask, numcolor, ranges, prop, res);
}

/* ---------------------------------------------------------------- blobs */

typedef struct {
	double n, sx, sy, sxx, syy, sxy;
	int minx, miny, maxx, maxy;
	long perim;
	int onedge;
} blob_acc;

static int cmp_area_desc(const void *a, const void *b)
{
	double d = ((const EIL_BLOB_RESULT_ITEM *)b)->area - ((const EIL_BLOB_RESULT_ITEM *)a)->area;
	return d > 0 ? 1 : d < 0 ? -1 : 0;
}

static int cmp_area_asc(const void *a, const void *b)
{
	return -cmp_area_desc(a, b);
}

static int find_root(int *parent, int i)
{
	while (parent[i] != i) {
		parent[i] = parent[parent[i]];
		i = parent[i];
	}
	return i;
}

/* Largest distance between two points of a set (convex hull, then all hull pairs). */
static double max_feret(int *xs, int *ys, int n)
{
	int i, j, k = 0, *hx, *hy, lower;
	double best = 0;

	if (n < 2)
		return n ? 1 : 0;
	/* points come sorted by y then x from the raster scan; sort by x then y for the chain */
	for (i = 1; i < n; i++)
		for (j = i; j > 0 && (xs[j - 1] > xs[j] || (xs[j - 1] == xs[j] && ys[j - 1] > ys[j])); j--) {
			int t = xs[j]; xs[j] = xs[j - 1]; xs[j - 1] = t;
			t = ys[j]; ys[j] = ys[j - 1]; ys[j - 1] = t;
		}
	hx = malloc(sizeof(int) * 2 * n);
	hy = malloc(sizeof(int) * 2 * n);
	for (i = 0; i < n; i++) {
		while (k >= 2 && (long)(hx[k - 1] - hx[k - 2]) * (ys[i] - hy[k - 2]) -
				 (long)(hy[k - 1] - hy[k - 2]) * (xs[i] - hx[k - 2]) <= 0)
			k--;
		hx[k] = xs[i]; hy[k] = ys[i]; k++;
	}
	lower = k + 1;
	for (i = n - 2; i >= 0; i--) {
		while (k >= lower && (long)(hx[k - 1] - hx[k - 2]) * (ys[i] - hy[k - 2]) -
				     (long)(hy[k - 1] - hy[k - 2]) * (xs[i] - hx[k - 2]) <= 0)
			k--;
		hx[k] = xs[i]; hy[k] = ys[i]; k++;
	}
	for (i = 0; i < k; i++)
		for (j = i + 1; j < k; j++) {
			double dx = hx[i] - hx[j], dy = hy[i] - hy[j], d = dx * dx + dy * dy;
			if (d > best)
				best = d;
		}
	free(hx);
	free(hy);
	return sqrt(best) + 1;
}

/* Labels 8-connected objects of obj (w x h, 1 = object) inside the mask (may be NULL) and fills
 * the results; shared by blob and defect search. */
static int label_blobs(uint8_t *obj, const uint8_t *mask, int w, int h, int minarea, int maxarea,
		       int fillholes, int rejectonedge, int sort, int maxresults,
		       EIL_BLOB_RESULT_HEADER *hdr, EIL_BLOB_RESULT_ITEM *items)
{
	int *lab, *parent, nlab = 0, x, y, i, cnt, nres = 0;
	blob_acc *acc;
	EIL_BLOB_RESULT_ITEM *all;
	double total = 0;

	lab = malloc(sizeof(int) * (size_t)w * h);
	parent = malloc(sizeof(int) * ((size_t)w * h / 2 + 2));
	if (lab == NULL || parent == NULL) {
		free(lab);
		free(parent);
		return EIL_ERR_MEMORY;
	}
	for (y = 0; y < h; y++)
		for (x = 0; x < w; x++) {
			size_t p = (size_t)y * w + x;
			int best = 0, k;
			static const int ndx[4] = { -1, -1, 0, 1 }, ndy[4] = { 0, -1, -1, -1 };
			lab[p] = 0;
			if (!obj[p])
				continue;
			total++;
			for (k = 0; k < 4; k++) {
				int xx = x + ndx[k], yy = y + ndy[k], l;
				if (xx < 0 || yy < 0 || xx >= w)
					continue;
				l = lab[(size_t)yy * w + xx];
				if (!l)
					continue;
				if (!best)
					best = l;
				else {
					int a = find_root(parent, best), b = find_root(parent, l);
					if (a != b)
						parent[a > b ? a : b] = a < b ? a : b;
				}
			}
			if (!best) {
				best = ++nlab;
				parent[best] = best;
			}
			lab[p] = best;
		}
	/* compact the roots: parent[i] becomes the blob number of label i */
	for (i = 1; i <= nlab; i++)
		parent[i] = find_root(parent, i);
	cnt = 0;
	for (i = 1; i <= nlab; i++)
		parent[i] = parent[i] == i ? -(++cnt) : parent[parent[i]];
	acc = calloc(cnt + 1, sizeof(blob_acc));
	for (i = 1; i <= cnt; i++) {
		acc[i].minx = w;
		acc[i].miny = h;
		acc[i].maxx = acc[i].maxy = -1;
	}
	for (y = 0; y < h; y++)
		for (x = 0; x < w; x++) {
			size_t p = (size_t)y * w + x;
			blob_acc *a;
			int k;
			if (!lab[p])
				continue;
			lab[p] = -parent[lab[p]];
			a = &acc[lab[p]];
			a->n++;
			a->sx += x;
			a->sy += y;
			a->sxx += (double)x * x;
			a->syy += (double)y * y;
			a->sxy += (double)x * y;
			if (x < a->minx) a->minx = x;
			if (y < a->miny) a->miny = y;
			if (x > a->maxx) a->maxx = x;
			if (y > a->maxy) a->maxy = y;
			for (k = 0; k < 4; k++) {
				static const int dx4[4] = { 1, -1, 0, 0 }, dy4[4] = { 0, 0, 1, -1 };
				int xx = x + dx4[k], yy = y + dy4[k];
				if (xx < 0 || yy < 0 || xx >= w || yy >= h) {
					a->perim++;
					a->onedge = 1;
				} else if (!obj[(size_t)yy * w + xx]) {
					a->perim++;
					if (mask && !mask[(size_t)yy * w + xx])
						a->onedge = 1;
				}
			}
		}
	all = calloc(cnt + 1, sizeof(EIL_BLOB_RESULT_ITEM));
	for (i = 1; i <= cnt; i++) {
		blob_acc *a = &acc[i];
		EIL_BLOB_RESULT_ITEM *r = &all[nres];
		int bw = a->maxx - a->minx + 3, bh = a->maxy - a->miny + 3, holes = 0, hole_area = 0;
		uint8_t *m;
		int *stack, sp, *hx, *hy, nb = 0;
		double mxx, myy, mxy, common, l1, l2, area;

		if (rejectonedge && a->onedge)
			continue;
		/* holes: background inside the bounding box not reached from its border */
		m = calloc((size_t)bw * bh, 1);
		for (y = a->miny; y <= a->maxy; y++)
			for (x = a->minx; x <= a->maxx; x++)
				if (lab[(size_t)y * w + x] == i)
					m[(size_t)(y - a->miny + 1) * bw + (x - a->minx + 1)] = 1;
		stack = malloc(sizeof(int) * (size_t)bw * bh);
		sp = 0;
		stack[sp++] = 0;
		m[0] = 2;
		while (sp) {
			int p = stack[--sp], px = p % bw, py = p / bw, k;
			static const int dx4[4] = { 1, -1, 0, 0 }, dy4[4] = { 0, 0, 1, -1 };
			for (k = 0; k < 4; k++) {
				int xx = px + dx4[k], yy = py + dy4[k];
				if (xx < 0 || yy < 0 || xx >= bw || yy >= bh || m[yy * bw + xx])
					continue;
				m[yy * bw + xx] = 2;
				stack[sp++] = yy * bw + xx;
			}
		}
		for (y = 0; y < bh; y++)
			for (x = 0; x < bw; x++) {
				int k;
				if (m[y * bw + x] != 0)
					continue;
				holes++;
				sp = 0;
				stack[sp++] = y * bw + x;
				m[y * bw + x] = 3;
				while (sp) {
					int p = stack[--sp], px = p % bw, py = p / bw;
					static const int dx4[4] = { 1, -1, 0, 0 }, dy4[4] = { 0, 0, 1, -1 };
					hole_area++;
					if (fillholes) {
						double fx = px - 1 + a->minx, fy = py - 1 + a->miny;
						a->sx += fx; a->sy += fy;
						a->sxx += fx * fx; a->syy += fy * fy; a->sxy += fx * fy;
					}
					for (k = 0; k < 4; k++) {
						int xx = px + dx4[k], yy = py + dy4[k];
						if (m[yy * bw + xx])
							continue;
						m[yy * bw + xx] = 3;
						stack[sp++] = yy * bw + xx;
					}
				}
			}
		area = a->n + (fillholes ? hole_area : 0);
		if (area < minarea || (maxarea > 0 && area > maxarea)) {
			free(m);
			free(stack);
			continue;
		}
		/* outline points for the Feret diameter */
		hx = malloc(sizeof(int) * (size_t)bw * bh);
		hy = malloc(sizeof(int) * (size_t)bw * bh);
		for (y = 1; y < bh - 1; y++)
			for (x = 1; x < bw - 1; x++)
				if (m[y * bw + x] == 1 && (m[y * bw + x - 1] == 2 || m[y * bw + x + 1] == 2 ||
							  m[(y - 1) * bw + x] == 2 || m[(y + 1) * bw + x] == 2)) {
					hx[nb] = x;
					hy[nb] = y;
					nb++;
				}
		r->maxferet = max_feret(hx, hy, nb);
		free(hx);
		free(hy);
		free(m);
		free(stack);

		r->area = area;
		if (fillholes)
			a->n = area;
		r->cx = a->sx / a->n;
		r->cy = a->sy / a->n;
		mxx = a->sxx / a->n - r->cx * r->cx + 1.0 / 12;
		myy = a->syy / a->n - r->cy * r->cy + 1.0 / 12;
		mxy = a->sxy / a->n - r->cx * r->cy;
		common = sqrt((mxx - myy) * (mxx - myy) + 4 * mxy * mxy);
		l1 = (mxx + myy + common) / 2;
		l2 = (mxx + myy - common) / 2;
		if (l2 < 0)
			l2 = 0;
		r->majord = 4 * sqrt(l1);
		r->minord = 4 * sqrt(l2);
		/* principal axis, counterclockwise on screen (y grows downward) */
		r->angle = -0.5 * atan2(2 * mxy, mxx - myy) * 180.0 / M_PI;
		if (r->angle < 0)
			r->angle += 180;
		r->perimeter = (double)a->perim;
		r->compactness = r->perimeter * r->perimeter / (4 * M_PI * area);
		/* roughness: outline length over the length of the equivalent ellipse's outline */
		{
			double ea = r->majord / 2, eb = r->minord / 2;
			double ep = M_PI * (3 * (ea + eb) - sqrt((3 * ea + eb) * (ea + 3 * eb)));
			r->roughness = ep > 0 ? r->perimeter / ep : 1;
		}
		r->minx = a->minx;
		r->miny = a->miny;
		r->maxx = a->maxx;
		r->maxy = a->maxy;
		r->holes = holes;
		r->onedge = a->onedge;
		nres++;
	}
	qsort(all, nres, sizeof(EIL_BLOB_RESULT_ITEM), sort == EIL_BLOBSORT_SMALLEST ? cmp_area_asc : cmp_area_desc);
	hdr->numall = nres;
	hdr->totalarea = total;
	hdr->numfound = nres < maxresults ? nres : maxresults;
	if (hdr->numfound > 0 && items)
		memcpy(items, all, sizeof(EIL_BLOB_RESULT_ITEM) * hdr->numfound);
	else if (!items)
		hdr->numfound = 0;
	free(all);
	free(acc);
	free(lab);
	free(parent);
	return EIL_OK;
}

static int blob_search(EIL_IMG *im, EIL_IMG *mask, EIL_BLOB_PROPERTY *prop, EIL_BLOB_RESULT_HEADER *hdr,
		       EIL_BLOB_RESULT_ITEM *items, EIL_IMG *imd)
{
	int w, h, x, y, rc;
	uint8_t *obj, *msk = NULL;

	if (!img_ok(im) || prop == NULL || hdr == NULL || prop->maxresults < 0)
		return EIL_ERR_PARAM;
	if (mask && (!img_ok(mask) || !same_size(im, mask)))
		return EIL_ERR_PARAM;
	w = im->width;
	h = im->height;
	obj = malloc((size_t)w * h);
	if (mask)
		msk = malloc((size_t)w * h);
	for (y = 0; y < h; y++)
		for (x = 0; x < w; x++) {
			size_t p = (size_t)y * w + x;
			int in = in_range(get_grey(im, x, y), prop->thlow, prop->thhigh);
			int m = mask_at(mask, x, y);
			obj[p] = m && (prop->inside ? in : !in);
			if (msk)
				msk[p] = (uint8_t)m;
			if (imd && img_ok(imd) && same_size(im, imd))
				memset(ROW(imd, y) + x * imd->type, obj[p] ? 255 : 0, imd->type);
		}
	memset(hdr, 0, sizeof(*hdr));
	rc = label_blobs(obj, msk, w, h, prop->minarea, prop->maxarea, prop->fillholes,
			 prop->rejectonedge, prop->sort, prop->maxresults, hdr, items);
	free(obj);
	free(msk);
	return rc;
}

int EilBlobSearch(EIL_IMG *im, EIL_BLOB_PROPERTY *prop, EIL_BLOB_RESULT_HEADER *hdr, EIL_BLOB_RESULT_ITEM *items)
{
	return blob_search(im, NULL, prop, hdr, items, NULL);
}

int EilBlobSearchWithMask(EIL_IMG *im, EIL_IMG *mask, EIL_BLOB_PROPERTY *prop, EIL_BLOB_RESULT_HEADER *hdr, EIL_BLOB_RESULT_ITEM *items)
{
	return blob_search(im, mask, prop, hdr, items, NULL);
}

int EilBlobSearchWithMaskEx(EIL_IMG *im, EIL_IMG *mask, EIL_BLOB_PROPERTY *prop, EIL_BLOB_RESULT_HEADER *hdr, EIL_BLOB_RESULT_ITEM *items, EIL_IMG *imd)
{
	return blob_search(im, mask, prop, hdr, items, imd);
}

/* Defect: pixels of ims brighter than imt by threshpos or darker by threshneg, grouped as blobs. */
static int defect_search(EIL_IMG *ims, EIL_IMG *imt, EIL_IMG *mask, EIL_DEFECT_PROPERTY *prop,
			 EIL_DEFECT_RESULT_HEADER *hdr, EIL_DEFECT_RESULT_ITEM *items)
{
	int w, h, x, y, rc;
	uint8_t *obj, *msk = NULL;

	if (!img_ok(ims) || !img_ok(imt) || !same_size(ims, imt) || prop == NULL || hdr == NULL)
		return EIL_ERR_PARAM;
	if (mask && (!img_ok(mask) || !same_size(ims, mask)))
		return EIL_ERR_PARAM;
	w = ims->width;
	h = ims->height;
	obj = malloc((size_t)w * h);
	if (mask)
		msk = malloc((size_t)w * h);
	for (y = 0; y < h; y++)
		for (x = 0; x < w; x++) {
			int d = get_grey(ims, x, y) - get_grey(imt, x, y);
			int m = mask_at(mask, x, y);
			obj[(size_t)y * w + x] = m && (d >= prop->threshpos || -d >= prop->threshneg);
			if (msk)
				msk[(size_t)y * w + x] = (uint8_t)m;
		}
	memset(hdr, 0, sizeof(*hdr));
	rc = label_blobs(obj, msk, w, h, prop->minarea, prop->maxarea, 0, 0, EIL_BLOBSORT_LARGEST,
			 prop->maxresults, hdr, items);
	free(obj);
	free(msk);
	return rc;
}

int EilDefectSearch(EIL_IMG *ims, EIL_IMG *imt, EIL_DEFECT_PROPERTY *prop, EIL_DEFECT_RESULT_HEADER *hdr, EIL_DEFECT_RESULT_ITEM *items)
{
	return defect_search(ims, imt, NULL, prop, hdr, items);
}

int EilDefectSearchWithMask(EIL_IMG *ims, EIL_IMG *imt, EIL_IMG *mask, EIL_DEFECT_PROPERTY *prop, EIL_DEFECT_RESULT_HEADER *hdr, EIL_DEFECT_RESULT_ITEM *items)
{
	return defect_search(ims, imt, mask, prop, hdr, items);
}

/* ---------------------------------------------------------------- pattern models */

typedef struct {
	int w, h;
	uint8_t *pix;		/* grey model */
	uint8_t *mask;		/* 1 = pixel counts */
	int used;
} pat_model;

#define MAX_MODELS 1024
static pat_model *g_models[MAX_MODELS + 1];
static pthread_mutex_t model_lock = PTHREAD_MUTEX_INITIALIZER;

static pat_model *model_get(int handle)
{
	if (handle < 1 || handle > MAX_MODELS)
		return NULL;
	return g_models[handle];
}

static int model_new(int w, int h, pat_model **out)
{
	int i;
	pat_model *m;

	m = calloc(1, sizeof(*m));
	if (m == NULL)
		return 0;
	m->w = w;
	m->h = h;
	m->pix = malloc((size_t)w * h);
	m->mask = malloc((size_t)w * h);
	memset(m->mask, 1, (size_t)w * h);
	pthread_mutex_lock(&model_lock);
	for (i = 1; i <= MAX_MODELS && g_models[i]; i++)
		;
	if (i <= MAX_MODELS)
		g_models[i] = m;
	pthread_mutex_unlock(&model_lock);
	if (i > MAX_MODELS) {
		free(m->pix);
		free(m->mask);
		free(m);
		return 0;
	}
	*out = m;
	return i;
}

static void model_free(int handle)
{
	pat_model *m = model_get(handle);

	if (m == NULL)
		return;
	pthread_mutex_lock(&model_lock);
	g_models[handle] = NULL;
	pthread_mutex_unlock(&model_lock);
	free(m->pix);
	free(m->mask);
	free(m);
}

int EilPatModelCreate(EIL_IMG *im, EIL_PATMDL *mdl, EIL_PATMDL_PROPERTY *prop)
{
	pat_model *m;
	int x, y, handle;

	(void)prop;
	if (!img_ok(im) || mdl == NULL || im->width < 4 || im->height < 4)
		return EIL_ERR_PARAM;
	if (mdl->handle)
		model_free(mdl->handle);
	handle = model_new(im->width, im->height, &m);
	if (!handle)
		return EIL_ERR_MEMORY;
	for (y = 0; y < im->height; y++)
		for (x = 0; x < im->width; x++)
			m->pix[(size_t)y * m->w + x] = (uint8_t)get_grey(im, x, y);
	mdl->handle = handle;
	mdl->width = m->w;
	mdl->height = m->h;
	return EIL_OK;
}

int EilPatModelDelete(EIL_PATMDL *mdl)
{
	if (mdl == NULL)
		return EIL_ERR_PARAM;
	model_free(mdl->handle);
	memset(mdl, 0, sizeof(*mdl));
	return EIL_OK;
}

/* Writes the model into im (created with the model's size when empty). */
int EilPatModelDraw(EIL_PATMDL *mdl, EIL_IMG *im)
{
	pat_model *m = mdl ? model_get(mdl->handle) : NULL;
	int x, y, rc;

	if (m == NULL || im == NULL)
		return EIL_ERR_PARAM;
	if (im->pixels == 0 && (rc = img_alloc(im, m->w, m->h, 1)) != EIL_OK)
		return rc;
	for (y = 0; y < m->h && y < im->height; y++)
		for (x = 0; x < m->w && x < im->width; x++)
			memset(ROW(im, y) + x * im->type, m->pix[(size_t)y * m->w + x], im->type);
	return EIL_OK;
}

/* Mask images: non-zero pixels count, zero pixels are "don't care". */
int EilPatModelSetMask(EIL_PATMDL *mdl, EIL_IMG *msk)
{
	pat_model *m = mdl ? model_get(mdl->handle) : NULL;
	int x, y;

	if (m == NULL || !img_ok(msk) || msk->width != m->w || msk->height != m->h)
		return EIL_ERR_PARAM;
	for (y = 0; y < m->h; y++)
		for (x = 0; x < m->w; x++)
			m->mask[(size_t)y * m->w + x] = ROW(msk, y)[x * msk->type] != 0;
	return EIL_OK;
}

int EilPatModelGetMask(EIL_PATMDL *mdl, EIL_IMG *msk)
{
	pat_model *m = mdl ? model_get(mdl->handle) : NULL;
	int x, y, rc;

	if (m == NULL || msk == NULL)
		return EIL_ERR_PARAM;
	if (msk->pixels == 0 && (rc = img_alloc(msk, m->w, m->h, 1)) != EIL_OK)
		return rc;
	if (msk->width != m->w || msk->height != m->h)
		return EIL_ERR_PARAM;
	for (y = 0; y < m->h; y++)
		for (x = 0; x < m->w; x++)
			memset(ROW(msk, y) + x * msk->type, m->mask[(size_t)y * m->w + x] ? 255 : 0, msk->type);
	return EIL_OK;
}

static const char MODEL_MAGIC[8] = { 'E', 'I', 'L', 'M', 'D', 'L', '1', 0 };

int EilPatModelSave(EIL_PATMDL *mdl, const char *path)
{
	pat_model *m = mdl ? model_get(mdl->handle) : NULL;
	FILE *f;
	int32_t wh[2];

	if (m == NULL || path == NULL)
		return EIL_ERR_PARAM;
	f = open_file(path, "wb");
	if (f == NULL)
		return EIL_ERR_FILE;
	wh[0] = m->w;
	wh[1] = m->h;
	fwrite(MODEL_MAGIC, 1, 8, f);
	fwrite(wh, sizeof(int32_t), 2, f);
	fwrite(m->pix, 1, (size_t)m->w * m->h, f);
	fwrite(m->mask, 1, (size_t)m->w * m->h, f);
	return fclose(f) == 0 ? EIL_OK : EIL_ERR_FILE;
}

int EilPatModelRestore(EIL_PATMDL *mdl, const char *path)
{
	FILE *f;
	char magic[8];
	int32_t wh[2];
	pat_model *m;
	int handle;

	if (mdl == NULL || path == NULL)
		return EIL_ERR_PARAM;
	f = open_file(path, "rb");
	if (f == NULL)
		return EIL_ERR_FILE;
	if (fread(magic, 1, 8, f) != 8 || memcmp(magic, MODEL_MAGIC, 8) != 0 ||
	    fread(wh, sizeof(int32_t), 2, f) != 2 || wh[0] < 1 || wh[1] < 1 || wh[0] > 65536 || wh[1] > 65536) {
		fclose(f);
		return EIL_ERR_FORMAT;
	}
	handle = model_new(wh[0], wh[1], &m);
	if (!handle) {
		fclose(f);
		return EIL_ERR_MEMORY;
	}
	if (fread(m->pix, 1, (size_t)m->w * m->h, f) != (size_t)m->w * m->h ||
	    fread(m->mask, 1, (size_t)m->w * m->h, f) != (size_t)m->w * m->h) {
		fclose(f);
		model_free(handle);
		return EIL_ERR_FORMAT;
	}
	fclose(f);
	if (mdl->handle)
		model_free(mdl->handle);
	mdl->handle = handle;
	mdl->width = m->w;
	mdl->height = m->h;
	return EIL_OK;
}

/* The united model is the base model; pixels where the other models differ from it by more than
 * a quarter of full scale become "don't care". */
int EilPatModelUnite(EIL_PATMDL *dst, EIL_PATMDL *base, EIL_PATMDL *others, int num)
{
	pat_model *b = base ? model_get(base->handle) : NULL, *m;
	int i, handle;
	size_t p, n;

	if (b == NULL || dst == NULL || (num > 0 && others == NULL))
		return EIL_ERR_PARAM;
	handle = model_new(b->w, b->h, &m);
	if (!handle)
		return EIL_ERR_MEMORY;
	n = (size_t)b->w * b->h;
	memcpy(m->pix, b->pix, n);
	memcpy(m->mask, b->mask, n);
	for (i = 0; i < num; i++) {
		pat_model *o = model_get(others[i].handle);
		if (o == NULL || o->w != b->w || o->h != b->h)
			continue;
		for (p = 0; p < n; p++)
			if (abs((int)o->pix[p] - (int)b->pix[p]) > 64 || !o->mask[p])
				m->mask[p] = 0;
	}
	if (dst->handle && dst->handle != base->handle)
		model_free(dst->handle);
	dst->handle = handle;
	dst->width = m->w;
	dst->height = m->h;
	return EIL_OK;
}

/* A template: grey values and a care mask, centred on (cx,cy). */
typedef struct {
	int w, h;
	double cx, cy;
	uint8_t *pix, *mask;
	double n, st, stt;
	double angle;
} tmpl;

static void tmpl_stats(tmpl *t)
{
	size_t p;

	t->n = t->st = t->stt = 0;
	for (p = 0; p < (size_t)t->w * t->h; p++)
		if (t->mask[p]) {
			t->n++;
			t->st += t->pix[p];
			t->stt += (double)t->pix[p] * t->pix[p];
		}
}

/* The model turned by angle degrees (counterclockwise on screen) and shrunk by 2^level. */
static void make_tmpl(const pat_model *m, double angle, int level, tmpl *t)
{
	double a = angle * M_PI / 180.0, ca = cos(a), sa = sin(a), f = (double)(1 << level);
	double mcx = (m->w - 1) / 2.0, mcy = (m->h - 1) / 2.0;
	double hw = (fabs(m->w * ca) + fabs(m->h * sa)) / 2 / f, hh = (fabs(m->w * sa) + fabs(m->h * ca)) / 2 / f;
	int x, y;

	t->w = (int)ceil(2 * hw);
	t->h = (int)ceil(2 * hh);
	if (t->w < 1) t->w = 1;
	if (t->h < 1) t->h = 1;
	t->cx = (t->w - 1) / 2.0;
	t->cy = (t->h - 1) / 2.0;
	t->angle = angle;
	t->pix = calloc((size_t)t->w * t->h, 1);
	t->mask = calloc((size_t)t->w * t->h, 1);
	for (y = 0; y < t->h; y++)
		for (x = 0; x < t->w; x++) {
			/* back to the model: average the f x f cell */
			double sum = 0;
			int cnt = 0, i, j, care = 1;
			for (j = 0; j < (1 << level); j++)
				for (i = 0; i < (1 << level); i++) {
					double dx = (x - t->cx) * f + (i - (f - 1) / 2.0);
					double dy = (y - t->cy) * f + (j - (f - 1) / 2.0);
					double sx = mcx + dx * ca - dy * sa, sy = mcy + dx * sa + dy * ca;
					int ix = (int)floor(sx + 0.5), iy = (int)floor(sy + 0.5);
					if (ix < 0 || iy < 0 || ix >= m->w || iy >= m->h || !m->mask[(size_t)iy * m->w + ix]) {
						care = 0;
						continue;
					}
					sum += m->pix[(size_t)iy * m->w + ix];
					cnt++;
				}
			if (care && cnt) {
				t->pix[(size_t)y * t->w + x] = (uint8_t)(sum / cnt + 0.5);
				t->mask[(size_t)y * t->w + x] = 1;
			}
		}
	tmpl_stats(t);
}

static void free_tmpl(tmpl *t)
{
	free(t->pix);
	free(t->mask);
}

/* Image pyramid level: each level halves the one below (2x2 mean). */
typedef struct {
	int w, h;
	uint8_t *pix;
	double *sum, *sum2;	/* integral images, (w+1)x(h+1) */
} plane;

static void plane_integrals(plane *p)
{
	int x, y;
	size_t W = p->w + 1;

	p->sum = calloc(W * (p->h + 1), sizeof(double));
	p->sum2 = calloc(W * (p->h + 1), sizeof(double));
	for (y = 0; y < p->h; y++) {
		double rs = 0, rs2 = 0;
		for (x = 0; x < p->w; x++) {
			double v = p->pix[(size_t)y * p->w + x];
			rs += v;
			rs2 += v * v;
			p->sum[(y + 1) * W + x + 1] = p->sum[y * W + x + 1] + rs;
			p->sum2[(y + 1) * W + x + 1] = p->sum2[y * W + x + 1] + rs2;
		}
	}
}

static void plane_half(const plane *s, plane *d)
{
	int x, y;

	d->w = s->w / 2;
	d->h = s->h / 2;
	d->pix = malloc((size_t)d->w * d->h + 1);
	for (y = 0; y < d->h; y++)
		for (x = 0; x < d->w; x++) {
			const uint8_t *a = s->pix + (size_t)2 * y * s->w + 2 * x;
			d->pix[(size_t)y * d->w + x] = (uint8_t)((a[0] + a[1] + a[s->w] + a[s->w + 1] + 2) / 4);
		}
	plane_integrals(d);
}

/* Normalised correlation (0..1000) of template t placed with its top-left at (x,y). */
static int ncc_at(const plane *p, const tmpl *t, int x, int y)
{
	double sit = 0, si = 0, sii = 0, num, den;
	int i, j, full = t->n == (double)t->w * t->h;

	if (x < 0 || y < 0 || x + t->w > p->w || y + t->h > p->h || t->n < 4)
		return -1;
	for (j = 0; j < t->h; j++) {
		const uint8_t *ir = p->pix + (size_t)(y + j) * p->w + x;
		const uint8_t *tr = t->pix + (size_t)j * t->w;
		const uint8_t *mr = t->mask + (size_t)j * t->w;
		if (full) {
			for (i = 0; i < t->w; i++)
				sit += (double)ir[i] * tr[i];
		} else {
			for (i = 0; i < t->w; i++)
				if (mr[i]) {
					sit += (double)ir[i] * tr[i];
					si += ir[i];
					sii += (double)ir[i] * ir[i];
				}
		}
	}
	if (full) {
		size_t W = p->w + 1;
		si = p->sum[(y + t->h) * W + x + t->w] - p->sum[y * W + x + t->w] - p->sum[(y + t->h) * W + x] + p->sum[y * W + x];
		sii = p->sum2[(y + t->h) * W + x + t->w] - p->sum2[y * W + x + t->w] - p->sum2[(y + t->h) * W + x] + p->sum2[y * W + x];
	}
	num = t->n * sit - si * t->st;
	den = (t->n * sii - si * si) * (t->n * t->stt - t->st * t->st);
	if (den <= 1e-9 || num <= 0)
		return 0;
	return (int)(1000.0 * num / sqrt(den));
}

typedef struct {
	double x, y;		/* template centre at level 0 */
	int ai;			/* angle index */
	int score;
} cand;

static int cmp_cand(const void *a, const void *b)
{
	return ((const cand *)b)->score - ((const cand *)a)->score;
}

static double now_ms(void)
{
	struct timespec ts;
	clock_gettime(CLOCK_MONOTONIC, &ts);
	return ts.tv_sec * 1000.0 + ts.tv_nsec / 1e6;
}

/* Correlation search of model m in srch (optionally masked: results whose centre falls on a zero
 * mask pixel are dropped). Coarse search over the whole image at the top pyramid level, then
 * refinement level by level; positions are interpolated to sub-pixel at the end. */
static int pat_search(EIL_IMG *srch, EIL_IMG *smask, pat_model *m, EIL_PAT_PROPERTY *prop,
		      EIL_PAT_RESULT_HEADER *hdr, EIL_PAT_RESULT_ITEM *items)
{
	plane lv[5];
	int levels, L, i, j, k, na, nc = 0, capc = 256, nres = 0;
	double astart = 0, astep = 1, t0 = now_ms();
	tmpl *tm;
	cand *cs;
	int minside = m->w < m->h ? m->w : m->h;
	int coarse_accept;

	memset(hdr, 0, sizeof(*hdr));
	if (m->w > srch->width || m->h > srch->height)
		return EIL_OK;
	/* angles */
	if (prop->angleenable && prop->angleend > prop->anglestart) {
		astep = prop->anglestep > 0 ? prop->anglestep : 1;
		astart = prop->anglestart;
		na = (int)floor((prop->angleend - prop->anglestart) / astep + 1e-9) + 1;
		if (na > 721)
			na = 721;
	} else {
		na = 1;
	}
	/* pyramid */
	levels = 0;
	while (levels < 3 && (minside >> (levels + 1)) >= 8 && (srch->width >> (levels + 1)) >= 16 &&
	       (srch->height >> (levels + 1)) >= 16)
		levels++;
	lv[0].w = srch->width;
	lv[0].h = srch->height;
	lv[0].pix = grey_plane(srch);
	plane_integrals(&lv[0]);
	for (L = 1; L <= levels; L++)
		plane_half(&lv[L - 1], &lv[L]);
	/* coarse search */
	tm = malloc(sizeof(tmpl) * na);
	cs = malloc(sizeof(cand) * capc);
	coarse_accept = prop->accept * 6 / 10;
	for (k = 0; k < na; k++) {
		plane *p = &lv[levels];
		int *sc, sw, sh, x, y;
		make_tmpl(m, astart + k * astep, levels, &tm[k]);
		sw = p->w - tm[k].w + 1;
		sh = p->h - tm[k].h + 1;
		if (sw <= 0 || sh <= 0)
			continue;
		sc = malloc(sizeof(int) * (size_t)sw * sh);
		for (y = 0; y < sh; y++)
			for (x = 0; x < sw; x++)
				sc[(size_t)y * sw + x] = ncc_at(p, &tm[k], x, y);
		for (y = 0; y < sh; y++)
			for (x = 0; x < sw; x++) {
				int v = sc[(size_t)y * sw + x], isMax = 1, dx, dy;
				if (v < coarse_accept)
					continue;
				for (dy = -1; dy <= 1 && isMax; dy++)
					for (dx = -1; dx <= 1; dx++) {
						int xx = x + dx, yy = y + dy;
						if ((dx || dy) && xx >= 0 && yy >= 0 && xx < sw && yy < sh &&
						    sc[(size_t)yy * sw + xx] > v) {
							isMax = 0;
							break;
						}
					}
				if (!isMax)
					continue;
				if (nc == capc) {
					capc *= 2;
					cs = realloc(cs, sizeof(cand) * capc);
				}
				cs[nc].x = (x + tm[k].cx) * (1 << levels) + ((1 << levels) - 1) / 2.0;
				cs[nc].y = (y + tm[k].cy) * (1 << levels) + ((1 << levels) - 1) / 2.0;
				cs[nc].ai = k;
				cs[nc].score = v;
				nc++;
			}
		free(sc);
		free_tmpl(&tm[k]);
	}
	qsort(cs, nc, sizeof(cand), cmp_cand);
	if (nc > 200)
		nc = 200;
	/* refine each candidate down the pyramid */
	for (L = levels - 1; L >= 0; L--) {
		int f = 1 << L;
		for (i = 0; i < nc; i++) {
			int best = -1, bx = 0, by = 0, ba = cs[i].ai, da, dx, dy;
			double bcx = 0, bcy = 0;
			for (da = (na > 1 ? -1 : 0); da <= (na > 1 ? 1 : 0); da++) {
				tmpl t;
				int a = cs[i].ai + da, x0, y0;
				if (a < 0 || a >= na)
					continue;
				make_tmpl(m, astart + a * astep, L, &t);
				x0 = (int)floor((cs[i].x - (f - 1) / 2.0) / f - t.cx + 0.5);
				y0 = (int)floor((cs[i].y - (f - 1) / 2.0) / f - t.cy + 0.5);
				for (dy = -2; dy <= 2; dy++)
					for (dx = -2; dx <= 2; dx++) {
						int v = ncc_at(&lv[L], &t, x0 + dx, y0 + dy);
						if (v > best) {
							best = v;
							bx = x0 + dx;
							by = y0 + dy;
							ba = a;
							bcx = t.cx;
							bcy = t.cy;
						}
					}
				if (L == 0 && best >= 0 && ba == a) {
					/* sub-pixel: parabola through the neighbours */
					int c0 = best, l = ncc_at(&lv[0], &t, bx - 1, by), r = ncc_at(&lv[0], &t, bx + 1, by);
					int u = ncc_at(&lv[0], &t, bx, by - 1), d = ncc_at(&lv[0], &t, bx, by + 1);
					double ox = 0, oy = 0;
					if (l >= 0 && r >= 0 && l + r - 2 * c0 < 0)
						ox = 0.5 * (l - r) / (double)(l + r - 2 * c0);
					if (u >= 0 && d >= 0 && u + d - 2 * c0 < 0)
						oy = 0.5 * (u - d) / (double)(u + d - 2 * c0);
					cs[i].x = bx + bcx + ox;
					cs[i].y = by + bcy + oy;
				}
				free_tmpl(&t);
			}
			if (best < 0) {
				cs[i].score = -1;
				continue;
			}
			cs[i].score = best;
			cs[i].ai = ba;
			if (L > 0) {
				cs[i].x = (bx + bcx) * f + (f - 1) / 2.0;
				cs[i].y = (by + bcy) * f + (f - 1) / 2.0;
			} else if (cs[i].x == 0 && cs[i].y == 0) {
				cs[i].x = bx + bcx;
				cs[i].y = by + bcy;
			}
		}
		if (prop->timeout > 0 && now_ms() - t0 > prop->timeout) {
			hdr->timedout = 1;
			break;
		}
	}
	if (levels == 0) {
		/* no pyramid: the coarse positions are already at full size, add the sub-pixel step */
		for (i = 0; i < nc; i++) {
			tmpl t;
			int bx, by, c0, l, r, u, d;
			make_tmpl(m, astart + cs[i].ai * astep, 0, &t);
			bx = (int)floor(cs[i].x - t.cx + 0.5);
			by = (int)floor(cs[i].y - t.cy + 0.5);
			c0 = ncc_at(&lv[0], &t, bx, by);
			l = ncc_at(&lv[0], &t, bx - 1, by);
			r = ncc_at(&lv[0], &t, bx + 1, by);
			u = ncc_at(&lv[0], &t, bx, by - 1);
			d = ncc_at(&lv[0], &t, bx, by + 1);
			if (l >= 0 && r >= 0 && l + r - 2 * c0 < 0)
				cs[i].x += 0.5 * (l - r) / (double)(l + r - 2 * c0);
			if (u >= 0 && d >= 0 && u + d - 2 * c0 < 0)
				cs[i].y += 0.5 * (u - d) / (double)(u + d - 2 * c0);
			free_tmpl(&t);
		}
	}
	qsort(cs, nc, sizeof(cand), cmp_cand);
	/* keep the best of overlapping candidates */
	for (i = 0; i < nc && nres < prop->maxresults; i++) {
		int dup = 0;
		if (cs[i].score < prop->accept)
			break;
		if (smask && !mask_at(smask, (int)(cs[i].x + 0.5), (int)(cs[i].y + 0.5)))
			continue;
		for (j = 0; j < nres && !dup; j++) {
			double dx = items[j].x - cs[i].x, dy = items[j].y - cs[i].y;
			dup = dx * dx + dy * dy < (minside / 2.0) * (minside / 2.0);
		}
		if (dup)
			continue;
		items[nres].x = cs[i].x;
		items[nres].y = cs[i].y;
		items[nres].angle = astart + cs[i].ai * astep;
		items[nres].scale = 1.0;
		items[nres].score = cs[i].score > 1000 ? 1000 : cs[i].score;
		items[nres].overlapped = 0;
		nres++;
		if (prop->confusion > 0 && cs[i].score >= prop->confusion && prop->maxresults == 1)
			break;
	}
	hdr->numfound = nres;
	for (L = 0; L <= levels; L++) {
		free(lv[L].pix);
		free(lv[L].sum);
		free(lv[L].sum2);
	}
	free(tm);
	free(cs);
	return EIL_OK;
}

int EilPatSearch(EIL_IMG *srch, EIL_PATMDL *mdl, EIL_PAT_PROPERTY *prop, EIL_PAT_RESULT_HEADER *hdr, EIL_PAT_RESULT_ITEM *items)
{
	pat_model *m = mdl ? model_get(mdl->handle) : NULL;

	if (!img_ok(srch) || m == NULL || prop == NULL || hdr == NULL || items == NULL || prop->maxresults < 1)
		return EIL_ERR_PARAM;
	return pat_search(srch, NULL, m, prop, hdr, items);
}

int EilPatSearchWithMask(EIL_IMG *srch, EIL_IMG *mask, EIL_PATMDL *mdl, EIL_PAT_PROPERTY *prop, EIL_PAT_RESULT_HEADER *hdr, EIL_PAT_RESULT_ITEM *items)
{
	pat_model *m = mdl ? model_get(mdl->handle) : NULL;

	if (!img_ok(srch) || !img_ok(mask) || !same_size(srch, mask) || m == NULL || prop == NULL ||
	    hdr == NULL || items == NULL || prop->maxresults < 1)
		return EIL_ERR_PARAM;
	return pat_search(srch, mask, m, prop, hdr, items);
}

/* Geometric models share the pattern models; their search is the correlation search. */
int EilGeomModelCreate(EIL_IMG *im, EIL_PATMDL *mdl, EIL_PATMDL_PROPERTY *prop)
{
	return EilPatModelCreate(im, mdl, prop);
}

int EilGeomModelDelete(EIL_PATMDL *mdl) { return EilPatModelDelete(mdl); }
int EilGeomModelDraw(EIL_PATMDL *mdl, EIL_IMG *im) { return EilPatModelDraw(mdl, im); }
int EilGeomModelSetMask(EIL_PATMDL *mdl, EIL_IMG *msk) { return EilPatModelSetMask(mdl, msk); }
int EilGeomModelGetMask(EIL_PATMDL *mdl, EIL_IMG *msk) { return EilPatModelGetMask(mdl, msk); }
int EilGeomModelSave(EIL_PATMDL *mdl, const char *path) { return EilPatModelSave(mdl, path); }
int EilGeomModelRestore(EIL_PATMDL *mdl, const char *path) { return EilPatModelRestore(mdl, path); }

int EilGeomModelUnite(EIL_PATMDL *dst, EIL_PATMDL *base, EIL_PATMDL *others, int num)
{
	return EilPatModelUnite(dst, base, others, num);
}

int EilGeomSearch(EIL_IMG *srch, EIL_PATMDL *mdl, EIL_PAT_PROPERTY *prop, EIL_PAT_RESULT_HEADER *hdr, EIL_PAT_RESULT_ITEM *items)
{
	return EilPatSearch(srch, mdl, prop, hdr, items);
}

int EilGeomSearchWithMask(EIL_IMG *srch, EIL_IMG *mask, EIL_PATMDL *mdl, EIL_PAT_PROPERTY *prop, EIL_PAT_RESULT_HEADER *hdr, EIL_PAT_RESULT_ITEM *items)
{
	return EilPatSearchWithMask(srch, mask, mdl, prop, hdr, items);
}

/* The model's edge pixels (Sobel magnitude above a quarter of the strongest) as x,y pairs. With
 * chain_xy NULL only the count is returned. */
int EilGeomModelGetChain(EIL_PATMDL *mdl, double *chain_xy, int *nchain)
{
	pat_model *m = mdl ? model_get(mdl->handle) : NULL;
	double *mag, mx = 0;
	int x, y, n = 0, cap;

	if (m == NULL || nchain == NULL)
		return EIL_ERR_PARAM;
	cap = chain_xy ? *nchain : 0;
	mag = calloc((size_t)m->w * m->h, sizeof(double));
	for (y = 1; y < m->h - 1; y++)
		for (x = 1; x < m->w - 1; x++) {
			const uint8_t *p = m->pix + (size_t)y * m->w + x;
			double gx = p[-m->w + 1] + 2 * p[1] + p[m->w + 1] - p[-m->w - 1] - 2 * p[-1] - p[m->w - 1];
			double gy = p[m->w - 1] + 2 * p[m->w] + p[m->w + 1] - p[-m->w - 1] - 2 * p[-m->w] - p[-m->w + 1];
			mag[(size_t)y * m->w + x] = sqrt(gx * gx + gy * gy);
			if (mag[(size_t)y * m->w + x] > mx)
				mx = mag[(size_t)y * m->w + x];
		}
	for (y = 1; y < m->h - 1; y++)
		for (x = 1; x < m->w - 1; x++)
			if (mx > 0 && mag[(size_t)y * m->w + x] >= mx / 4 && m->mask[(size_t)y * m->w + x]) {
				if (chain_xy && n < cap) {
					chain_xy[2 * n] = x;
					chain_xy[2 * n + 1] = y;
				}
				n++;
			}
	free(mag);
	*nchain = chain_xy && n > cap ? cap : n;
	return EIL_OK;
}

/* Rotation centre of a model image: its intensity centroid, in fixed point with decimal bits. */
int EilGeomModelGetRotationCenter(EIL_IMG *im, int bits, int *cx, int *cy, int *score)
{
	double s = 0, sx = 0, sy = 0;
	int x, y;

	if (!img_ok(im) || cx == NULL || cy == NULL)
		return EIL_ERR_PARAM;
	for (y = 0; y < im->height; y++)
		for (x = 0; x < im->width; x++) {
			double v = get_grey(im, x, y);
			s += v;
			sx += v * x;
			sy += v * y;
		}
	*cx = (int)((s > 0 ? sx / s : (im->width - 1) / 2.0) * (1 << bits));
	*cy = (int)((s > 0 ? sy / s : (im->height - 1) / 2.0) * (1 << bits));
	if (score)
		*score = s > 0 ? 1000 : 0;
	return EIL_OK;
}

/* ---------------------------------------------------------------- edges */

typedef struct {
	double pos;
	int contrast, strength, polarity;
} edge_cand;

/* Finds the edges along the line (x1,y1)-(x2,y2): the grey profile (averaged over prop->width
 * pixels across the line) is differentiated, and every run of same-sign change whose total
 * (contrast) reaches the threshold is an edge, placed at its steepest point. */
static int edge_profile(EIL_IMG *im, EIL_IMG *mask, double x1, double y1, double x2, double y2,
			EIL_EDGE_PROPERTY *prop, EIL_EDGE_RESULT_ITEM *out, int cap)
{
	double len = hypot(x2 - x1, y2 - y1), ux, uy, *prof, *d;
	int n, i, j, w, nf = 0, nc = 0, thr;
	edge_cand *ec;

	if (len < 2)
		return 0;
	ux = (x2 - x1) / len;
	uy = (y2 - y1) / len;
	n = (int)floor(len) + 1;
	w = prop->width < 1 ? 1 : prop->width;
	prof = calloc(n, sizeof(double));
	d = calloc(n, sizeof(double));
	for (i = 0; i < n; i++) {
		double s = 0;
		int cnt = 0;
		for (j = 0; j < w; j++) {
			double off = j - (w - 1) / 2.0;
			double sx = x1 + ux * i - uy * off, sy = y1 + uy * i + ux * off;
			if (sx < 0 || sy < 0 || sx > im->width - 1 || sy > im->height - 1)
				continue;
			if (mask && !mask_at(mask, (int)(sx + 0.5), (int)(sy + 0.5)))
				continue;
			s += sample_grey(im, sx, sy);
			cnt++;
		}
		prof[i] = cnt ? s / cnt : -1;
	}
	for (i = 1; i < n - 1; i++)
		if (prof[i - 1] >= 0 && prof[i + 1] >= 0)
			d[i] = (prof[i + 1] - prof[i - 1]) / 2;
	thr = (int)(prop->threshold * 255 / 100.0 + 0.5);
	if (thr < 1)
		thr = 1;
	ec = malloc(sizeof(edge_cand) * n);
	i = 1;
	while (i < n - 1) {
		int sgn = d[i] > 0.25 ? 1 : d[i] < -0.25 ? -1 : 0, start = i, peak = i;
		double best = fabs(d[i]), off = 0;
		if (!sgn) {
			i++;
			continue;
		}
		while (i < n - 1 && (sgn > 0 ? d[i] > 0.25 : d[i] < -0.25)) {
			if (fabs(d[i]) > best) {
				best = fabs(d[i]);
				peak = i;
			}
			i++;
		}
		{
			int contrast = (int)(fabs(prof[i < n ? i : n - 1] - prof[start - 1]) + 0.5);
			int pol = sgn > 0 ? EIL_POLARITY_BRIGHT : EIL_POLARITY_DARK;
			if (contrast < thr || (prop->polarity != EIL_POLARITY_ALL && prop->polarity != pol))
				continue;
			if (peak > 0 && peak < n - 1) {
				double a = fabs(d[peak - 1]), b = fabs(d[peak]), c = fabs(d[peak + 1]);
				if (a + c - 2 * b < 0)
					off = 0.5 * (a - c) / (a + c - 2 * b);
			}
			ec[nc].pos = peak + off;
			ec[nc].contrast = contrast;
			ec[nc].strength = (int)(best + 0.5);
			ec[nc].polarity = pol;
			nc++;
		}
	}
	for (i = 0; i < nc && nf < cap; i++) {
		EIL_EDGE_RESULT_ITEM *r = &out[nf];
		double sc, sc_c = 1, sc_s = 1, wc = prop->weightcontrast / 100.0;
		if (prop->contrasttarget > 0)
			sc_c = 1 - abs(ec[i].contrast - prop->contrasttarget) /
				   (double)(prop->contrastvariation > 0 ? 2 * prop->contrastvariation + 1 : 255);
		if (prop->strengthtarget > 0)
			sc_s = 1 - abs(ec[i].strength - prop->strengthtarget) /
				   (double)(prop->strengthvariation > 0 ? 2 * prop->strengthvariation + 1 : 255);
		if (prop->contrasttarget <= 0 && prop->strengthtarget <= 0) {
			/* without targets the score is the contrast against full scale */
			sc = ec[i].contrast / 255.0 * 4;
			if (sc > 1)
				sc = 1;
		} else {
			if (sc_c < 0) sc_c = 0;
			if (sc_s < 0) sc_s = 0;
			sc = wc * sc_c + (1 - wc) * sc_s;
		}
		r->score = (int)(sc * 1000 + 0.5);
		if (r->score < prop->accept)
			continue;
		r->x = x1 + ux * ec[i].pos;
		r->y = y1 + uy * ec[i].pos;
		r->distance = ec[i].pos;
		r->found = 1;
		r->contrast = ec[i].contrast;
		r->strength = ec[i].strength;
		r->polarity = ec[i].polarity;
		r->reserved = 0;
		nf++;
	}
	free(ec);
	free(prof);
	free(d);
	return nf;
}

static int cmp_edge_score(const void *a, const void *b)
{
	return ((const EIL_EDGE_RESULT_ITEM *)b)->score - ((const EIL_EDGE_RESULT_ITEM *)a)->score;
}

static int cmp_edge_pos(const void *a, const void *b)
{
	double d = ((const EIL_EDGE_RESULT_ITEM *)a)->distance - ((const EIL_EDGE_RESULT_ITEM *)b)->distance;
	return d > 0 ? 1 : d < 0 ? -1 : 0;
}

static int edge_search(EIL_IMG *im, EIL_IMG *mask, double x1, double y1, double x2, double y2,
		       EIL_EDGE_PROPERTY *prop, EIL_EDGE_RESULT_HEADER *hdr, EIL_EDGE_RESULT_ITEM *items)
{
	int n, cap, i, k;
	EIL_EDGE_RESULT_ITEM *all;

	if (!img_ok(im) || prop == NULL || hdr == NULL || items == NULL || prop->maxresults < 1)
		return EIL_ERR_PARAM;
	if (mask && (!img_ok(mask) || !same_size(im, mask)))
		return EIL_ERR_PARAM;
	cap = (int)hypot(x2 - x1, y2 - y1) + 2;
	all = calloc(cap, sizeof(EIL_EDGE_RESULT_ITEM));
	n = edge_profile(im, mask, x1, y1, x2, y2, prop, all, cap);
	switch (prop->sort) {
	case EIL_EDGESORT_SCORE:
		qsort(all, n, sizeof(*all), cmp_edge_score);
		break;
	case EIL_EDGESORT_POSITION_NEG:
		qsort(all, n, sizeof(*all), cmp_edge_pos);
		for (i = 0; i < n / 2; i++) {
			EIL_EDGE_RESULT_ITEM t = all[i];
			all[i] = all[n - 1 - i];
			all[n - 1 - i] = t;
		}
		break;
	case EIL_EDGESORT_LIGHT:
	case EIL_EDGESORT_DARK:
		/* the wanted polarity first, each part in position order */
		k = 0;
		for (i = 0; i < n; i++)
			if (all[i].polarity == (prop->sort == EIL_EDGESORT_LIGHT ? EIL_POLARITY_BRIGHT : EIL_POLARITY_DARK)) {
				EIL_EDGE_RESULT_ITEM t = all[i];
				memmove(all + k + 1, all + k, sizeof(*all) * (i - k));
				all[k++] = t;
			}
		break;
	default:
		break;		/* already in position order */
	}
	hdr->numfound = n < prop->maxresults ? n : prop->maxresults;
	hdr->reserved = 0;
	memcpy(items, all, sizeof(*all) * hdr->numfound);
	free(all);
	return EIL_OK;
}

int EilEdgeSearch(EIL_IMG *im, int x1, int y1, int x2, int y2, EIL_EDGE_PROPERTY *prop, EIL_EDGE_RESULT_HEADER *hdr, EIL_EDGE_RESULT_ITEM *items)
{
	return edge_search(im, NULL, x1, y1, x2, y2, prop, hdr, items);
}

int EilEdgeSearchWithMask(EIL_IMG *im, EIL_IMG *mask, int x1, int y1, int x2, int y2, EIL_EDGE_PROPERTY *prop, EIL_EDGE_RESULT_HEADER *hdr, EIL_EDGE_RESULT_ITEM *items)
{
	return edge_search(im, mask, x1, y1, x2, y2, prop, hdr, items);
}

int EilEdgeSearchWithMaskD(EIL_IMG *im, EIL_IMG *mask, double x1, double y1, double x2, double y2, EIL_EDGE_PROPERTY *prop, EIL_EDGE_RESULT_HEADER *hdr, EIL_EDGE_RESULT_ITEM *items)
{
	return edge_search(im, mask, x1, y1, x2, y2, prop, hdr, items);
}

/* First edge (by the property's sort) on each search line; lines with none have found = 0. */
static void search_lines(EIL_IMG *im, double x1, double y1, double x2, double y2, int nl,
			 double xinc, double yinc, double xc, double yc, double angleinc,
			 EIL_EDGE_PROPERTY *prop, EIL_EDGE_RESULT_ITEM *items)
{
	EIL_EDGE_PROPERTY p1 = *prop;
	EIL_EDGE_RESULT_HEADER h;
	int k;

	p1.maxresults = 1;
	for (k = 0; k < nl; k++) {
		double a = angleinc * k * M_PI / 180.0, ca = cos(a), sa = sin(a);
		double ax = x1 + xinc * k, ay = y1 + yinc * k, bx = x2 + xinc * k, by = y2 + yinc * k;
		if (angleinc != 0) {
			/* turn the first line about (xc,yc), counterclockwise on screen */
			ax = xc + (x1 - xc) * ca + (y1 - yc) * sa;
			ay = yc - (x1 - xc) * sa + (y1 - yc) * ca;
			bx = xc + (x2 - xc) * ca + (y2 - yc) * sa;
			by = yc - (x2 - xc) * sa + (y2 - yc) * ca;
		}
		memset(&items[k], 0, sizeof(items[k]));
		if (edge_search(im, NULL, ax, ay, bx, by, &p1, &h, &items[k]) != EIL_OK || h.numfound < 1)
			items[k].found = 0;
	}
}

static int fit_line(EIL_EDGE_RESULT_ITEM *e, int n, const uint8_t *use, double *px, double *py,
		    double *dx, double *dy)
{
	double sx = 0, sy = 0, sxx = 0, syy = 0, sxy = 0, cnt = 0, mxx, myy, mxy, a;
	int i;

	for (i = 0; i < n; i++)
		if (e[i].found && use[i]) {
			sx += e[i].x;
			sy += e[i].y;
			cnt++;
		}
	if (cnt < 2)
		return 0;
	*px = sx / cnt;
	*py = sy / cnt;
	for (i = 0; i < n; i++)
		if (e[i].found && use[i]) {
			double u = e[i].x - *px, v = e[i].y - *py;
			sxx += u * u;
			syy += v * v;
			sxy += u * v;
		}
	mxx = sxx / cnt;
	myy = syy / cnt;
	mxy = sxy / cnt;
	a = 0.5 * atan2(2 * mxy, mxx - myy);
	*dx = cos(a);
	*dy = sin(a);
	return 1;
}

int EilLineSearch(EIL_IMG *im, int x1, int y1, int x2, int y2, double xinc, double yinc,
		  EIL_LINE_FITING_PROPERTY *prop, EIL_LINE_RESULT_HEADER *hdr, EIL_EDGE_RESULT_ITEM *items)
{
	int nl, i, used = 0, pass;
	uint8_t *use;
	double px = 0, py = 0, dx = 1, dy = 0, tmin = 1e30, tmax = -1e30, se = 0, me = 0;

	if (!img_ok(im) || prop == NULL || hdr == NULL || items == NULL || prop->numlines < 1)
		return EIL_ERR_PARAM;
	nl = prop->numlines;
	memset(hdr, 0, sizeof(*hdr));
	search_lines(im, x1, y1, x2, y2, nl, xinc, yinc, 0, 0, 0, &prop->edge, items);
	use = malloc(nl);
	memset(use, 1, nl);
	for (pass = 0; pass < 2; pass++) {
		if (!fit_line(items, nl, use, &px, &py, &dx, &dy))
			break;
		if (pass == 1 || prop->fitthreshold <= 0)
			break;
		for (i = 0; i < nl; i++)
			if (items[i].found && fabs((items[i].x - px) * dy - (items[i].y - py) * dx) > prop->fitthreshold)
				use[i] = 0;
	}
	for (i = 0; i < nl; i++)
		if (items[i].found && use[i]) {
			double t = (items[i].x - px) * dx + (items[i].y - py) * dy;
			double e = fabs((items[i].x - px) * dy - (items[i].y - py) * dx);
			if (t < tmin) tmin = t;
			if (t > tmax) tmax = t;
			se += e * e;
			if (e > me) me = e;
			used++;
		} else {
			items[i].found = items[i].found && use[i];
		}
	free(use);
	hdr->numedges = used;
	if (used < (prop->minedges > 2 ? prop->minedges : 2))
		return EIL_OK;
	/* the line runs from the side of the first search line to the side of the last */
	if ((xinc * dx + yinc * dy) < 0) {
		double t = tmin;
		dx = -dx;
		dy = -dy;
		tmin = -tmax;
		tmax = -t;
	}
	hdr->found = 1;
	hdr->x1 = px + dx * tmin;
	hdr->y1 = py + dy * tmin;
	hdr->x2 = px + dx * tmax;
	hdr->y2 = py + dy * tmax;
	hdr->angle = atan2(-(hdr->y2 - hdr->y1), hdr->x2 - hdr->x1) * 180.0 / M_PI;
	hdr->fiterror = sqrt(se / used);
	hdr->maxerror = me;
	return EIL_OK;
}

/* Circle through the found edges (algebraic least squares, then the distant ones dropped). */
static int fit_circle(EIL_EDGE_RESULT_ITEM *e, int n, const uint8_t *use, double *cx, double *cy, double *r)
{
	double m[3][4] = { { 0 } };
	int i, j, k, cnt = 0;

	for (i = 0; i < n; i++)
		if (e[i].found && use[i]) {
			double x = e[i].x, y = e[i].y, z = x * x + y * y;
			double v[4] = { x, y, 1, -z };
			for (j = 0; j < 3; j++)
				for (k = 0; k < 4; k++)
					m[j][k] += v[j] * v[k];
			cnt++;
		}
	if (cnt < 3)
		return 0;
	/* solve [x y 1] [D E F]' = -(x^2+y^2) */
	for (i = 0; i < 3; i++) {
		int p = i;
		for (j = i + 1; j < 3; j++)
			if (fabs(m[j][i]) > fabs(m[p][i]))
				p = j;
		if (fabs(m[p][i]) < 1e-12)
			return 0;
		for (k = 0; k < 4; k++) {
			double t = m[i][k];
			m[i][k] = m[p][k];
			m[p][k] = t;
		}
		for (j = 0; j < 3; j++)
			if (j != i) {
				double f = m[j][i] / m[i][i];
				for (k = i; k < 4; k++)
					m[j][k] -= f * m[i][k];
			}
	}
	{
		double D = m[0][3] / m[0][0], E = m[1][3] / m[1][1], F = m[2][3] / m[2][2];
		*cx = -D / 2;
		*cy = -E / 2;
		*r = sqrt(*cx * *cx + *cy * *cy - F);
		return *r > 0;
	}
}

int EilArcSearch(EIL_IMG *im, int x1, int y1, int x2, int y2, double xc, double yc, double angleinc,
		 EIL_ARC_FITING_PROPERTY *prop, EIL_ARC_RESULT_HEADER *hdr, EIL_EDGE_RESULT_ITEM *items)
{
	int nl, i, used = 0, pass;
	uint8_t *use;
	double cx = 0, cy = 0, r = 0, se = 0, me = 0;

	if (!img_ok(im) || prop == NULL || hdr == NULL || items == NULL || prop->numlines < 1)
		return EIL_ERR_PARAM;
	nl = prop->numlines;
	memset(hdr, 0, sizeof(*hdr));
	search_lines(im, x1, y1, x2, y2, nl, 0, 0, xc, yc, angleinc, &prop->edge, items);
	use = malloc(nl);
	memset(use, 1, nl);
	for (pass = 0; pass < 2; pass++) {
		if (!fit_circle(items, nl, use, &cx, &cy, &r))
			break;
		if (pass == 1 || prop->fitthreshold <= 0)
			break;
		for (i = 0; i < nl; i++)
			if (items[i].found && fabs(hypot(items[i].x - cx, items[i].y - cy) - r) > prop->fitthreshold)
				use[i] = 0;
	}
	for (i = 0; i < nl; i++) {
		items[i].found = items[i].found && use[i];
		if (items[i].found) {
			double e = fabs(hypot(items[i].x - cx, items[i].y - cy) - r);
			se += e * e;
			if (e > me)
				me = e;
			used++;
		}
	}
	free(use);
	hdr->numedges = used;
	if (used < (prop->minedges > 3 ? prop->minedges : 3) || r <= 0)
		return EIL_OK;
	hdr->found = 1;
	hdr->cx = cx;
	hdr->cy = cy;
	hdr->radius = r;
	hdr->fiterror = sqrt(se / used);
	hdr->maxerror = me;
	return EIL_OK;
}

/* ---------------------------------------------------------------- OCR and code reading */

/* Plain stand-ins: no characters and no codes are read. */
int EilOcrRecog(EIL_IMG *img, EIL_OCR_PROPERTY *prop, EIL_OCR_RESULT_HEADER *hdr, void *items)
{
	(void)prop;
	(void)items;
	if (!img_ok(img) || hdr == NULL)
		return EIL_ERR_PARAM;
	memset(hdr, 0, sizeof(*hdr));
	return EIL_OK;
}

int EilCodeReaderDecode(EIL_IMG *img, EIL_CR_PROPERTY *prop, EIL_CR_RESULT_HEADER *hdr, void *items)
{
	(void)prop;
	(void)items;
	if (!img_ok(img) || hdr == NULL)
		return EIL_ERR_PARAM;
	memset(hdr, 0, sizeof(*hdr));
	return EIL_OK;
}
