/*
 * Stands in for msvcr80.dll, the Microsoft C runtime whose exports Module1 of jalmeTix imports.
 * Only the C++ allocation operators, which have no libc name, are defined here (operator new as
 * "new", operator delete as "delete"); memset, memcpy and the other C functions of the import list
 * resolve to the C library this file is linked against.
 *
 * Module1 was written for a 32-bit process: it keeps the addresses it gets from new in 32-bit
 * ints. new therefore hands out memory below 2 GB (as the image library does for its pixels), so
 * those addresses survive the round trip through an int: small blocks come from low pages this
 * file maps itself (between 0x10000000 and 0x30000000, below the image library's range).
 */
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <unistd.h>

#ifndef MAP_FIXED_NOREPLACE
#define MAP_FIXED_NOREPLACE 0x100000
#endif

#define LOW_BASE   0x10000000UL
#define LOW_LIMIT  0x30000000UL
#define CHUNK      (1UL << 20)
#define HEADER     16

/* Free blocks are kept in lists by rounded size (16-byte steps up to 4 KB); larger blocks get
 * their own pages. */
#define SMALL_MAX  4096
#define CLASSES    (SMALL_MAX / HEADER)

static uintptr_t s_next = LOW_BASE;     /* next address to try for a new chunk */
static char *s_chunk = NULL;            /* current chunk for small blocks */
static size_t s_chunkLeft = 0;
static void *s_free[CLASSES + 1];
static pthread_mutex_t s_lock = PTHREAD_MUTEX_INITIALIZER;

/* Maps size bytes (whole pages) at the lowest free address of the range. */
static void *map_low(size_t size)
{
	uintptr_t addr = s_next;
	int wrapped = 0;
	void *p;

	for (;;) {
		if (addr + size > LOW_LIMIT) {
			if (wrapped)
				return NULL;
			wrapped = 1;
			addr = LOW_BASE;
		}
		p = mmap((void *)addr, size, PROT_READ | PROT_WRITE,
			 MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0);
		if (p != MAP_FAILED && (uintptr_t)p == addr) {
			s_next = addr + size;
			return p;
		}
		if (p != MAP_FAILED)
			munmap(p, size);
		addr += (size > CHUNK) ? size : CHUNK;
	}
}

void *new(unsigned int size)
{
	size_t total = ((size_t)size + HEADER + HEADER - 1) / HEADER * HEADER;
	char *p = NULL;

	pthread_mutex_lock(&s_lock);
	if (total <= SMALL_MAX) {
		size_t cls = total / HEADER;
		if (s_free[cls] != NULL) {
			p = s_free[cls];
			s_free[cls] = *(void **)(p + HEADER);
		} else {
			if (s_chunkLeft < total) {
				s_chunk = map_low(CHUNK);
				s_chunkLeft = (s_chunk != NULL) ? CHUNK : 0;
			}
			if (s_chunk != NULL) {
				p = s_chunk;
				s_chunk += total;
				s_chunkLeft -= total;
			}
		}
	} else {
		size_t page = (size_t)sysconf(_SC_PAGESIZE);
		total = (total + page - 1) / page * page;
		p = map_low(total);
	}
	pthread_mutex_unlock(&s_lock);
	if (p == NULL)
		return NULL;
	*(size_t *)p = total;
	return p + HEADER;
}

void delete(void *ptr)
{
	char *p;
	size_t total;

	if (ptr == NULL)
		return;
	p = (char *)ptr - HEADER;
	total = *(size_t *)p;
	if (total <= SMALL_MAX) {
		size_t cls = total / HEADER;
		pthread_mutex_lock(&s_lock);
		*(void **)(p + HEADER) = s_free[cls];
		s_free[cls] = p;
		pthread_mutex_unlock(&s_lock);
	} else {
		munmap(p, total);
	}
}
