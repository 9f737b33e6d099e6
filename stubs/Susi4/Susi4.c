/*
 * Stand-in for Susi4.dll, the vision box board's GPIO and hardware-monitor library, which
 * CVMonitor's CCVIO uses for the reset/trigger button (pin 9) and the status and error LEDs
 * (pins 10, 11). There is no board here: the library keeps pin levels, pin directions and board
 * values as lines "gpio <id> <level>", "dir <id> <direction>" and "value <id> <value>". With the
 * environment variable SUSI4_STATE naming a file they are kept in that file, read before each call
 * and written after each change, so a button can be pressed and the LEDs seen from outside;
 * otherwise they live in memory. A pin not yet set reads 1 (pulled up, LEDs off); a board value
 * not in the file is unsupported, as on a board without that sensor.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define SUSI_STATUS_SUCCESS				0x00000000u
#define SUSI_STATUS_NOT_INITIALIZED		0xFFFFFFFFu
#define SUSI_STATUS_INITIALIZED			0xFFFFFFFEu
#define SUSI_STATUS_INVALID_PARAMETER	0xFFFFFEFFu
#define SUSI_STATUS_UNSUPPORTED			0xFFFFFCFFu

#define MAX_ENTRIES	256

typedef struct
{
	char kind[8];
	long id;
	long value;
} Entry;

static Entry g_entries[MAX_ENTRIES];
static int g_count;
static int g_initialized;
static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;

static void Load(void)
{
	const char *path = getenv("SUSI4_STATE");
	FILE *f;
	Entry e;

	if (!path || !*path || !(f = fopen(path, "r")))
		return;
	g_count = 0;
	while (g_count < MAX_ENTRIES && fscanf(f, "%7s %li %li", e.kind, &e.id, &e.value) == 3)
		g_entries[g_count++] = e;
	fclose(f);
}

/* Written to a new file that then replaces the old one, so a reader never sees half a file. */
static void Save(void)
{
	const char *path = getenv("SUSI4_STATE");
	char temp[4096];
	FILE *f;
	int i;

	if (!path || !*path)
		return;
	snprintf(temp, sizeof(temp), "%s.new", path);
	if (!(f = fopen(temp, "w")))
		return;
	for (i = 0; i < g_count; i++)
		fprintf(f, "%s %ld %ld\n", g_entries[i].kind, g_entries[i].id, g_entries[i].value);
	fclose(f);
	rename(temp, path);
}

static Entry *Find(const char *kind, long id)
{
	int i;

	for (i = 0; i < g_count; i++)
		if (g_entries[i].id == id && strcmp(g_entries[i].kind, kind) == 0)
			return &g_entries[i];
	return NULL;
}

static void Set(const char *kind, long id, long mask, long value)
{
	Entry *e;

	pthread_mutex_lock(&g_lock);
	Load();
	e = Find(kind, id);
	if (!e && g_count < MAX_ENTRIES)
	{
		e = &g_entries[g_count++];
		strcpy(e->kind, kind);
		e->id = id;
		e->value = 1;
	}
	if (e)
		e->value = (e->value & ~mask) | (value & mask);
	Save();
	pthread_mutex_unlock(&g_lock);
}

uint32_t SusiLibInitialize(void)
{
	if (g_initialized)
		return SUSI_STATUS_INITIALIZED;
	g_initialized = 1;
	return SUSI_STATUS_SUCCESS;
}

uint32_t SusiLibUninitialize(void)
{
	if (!g_initialized)
		return SUSI_STATUS_NOT_INITIALIZED;
	g_initialized = 0;
	return SUSI_STATUS_SUCCESS;
}

uint32_t SusiGPIOSetDirection(int id, int bitMask, int direction)
{
	if (!g_initialized)
		return SUSI_STATUS_NOT_INITIALIZED;
	Set("dir", id, bitMask, direction);
	return SUSI_STATUS_SUCCESS;
}

uint32_t SusiGPIOSetLevel(int id, int bitMask, int level)
{
	if (!g_initialized)
		return SUSI_STATUS_NOT_INITIALIZED;
	Set("gpio", id, bitMask, level);
	return SUSI_STATUS_SUCCESS;
}

uint32_t SusiGPIOGetLevel(int id, int bitMask, int *level)
{
	Entry *e;

	if (!g_initialized)
		return SUSI_STATUS_NOT_INITIALIZED;
	if (!level)
		return SUSI_STATUS_INVALID_PARAMETER;
	pthread_mutex_lock(&g_lock);
	Load();
	e = Find("gpio", id);
	*level = (int)((e ? e->value : 1) & bitMask);
	pthread_mutex_unlock(&g_lock);
	return SUSI_STATUS_SUCCESS;
}

uint32_t SusiBoardGetValue(int id, int *value)
{
	Entry *e;

	if (!g_initialized)
		return SUSI_STATUS_NOT_INITIALIZED;
	if (!value)
		return SUSI_STATUS_INVALID_PARAMETER;
	pthread_mutex_lock(&g_lock);
	Load();
	e = Find("value", id);
	if (e)
		*value = (int)e->value;
	pthread_mutex_unlock(&g_lock);
	return e ? SUSI_STATUS_SUCCESS : SUSI_STATUS_UNSUPPORTED;
}
