/* cxxrt.c - stand-in for the C++ runtime's operator new / operator delete.
 *
 * Not the real runtime: a small allocator for the C# program, which keeps
 * pointers in 4-byte fields.  Every block therefore comes from one region
 * mapped at a fixed address below 2^31.  Blocks are rounded up to
 * power-of-two size classes; freed blocks go on a per-class free list and
 * are reused, otherwise space is taken from the region's unused tail.
 */
#define _GNU_SOURCE
#include <stdint.h>
#include <string.h>
#include <pthread.h>
#include <sys/mman.h>

#ifndef MAP_FIXED_NOREPLACE
#define MAP_FIXED_NOREPLACE 0x100000
#endif

#define REGION_BASE ((void *)0x10000000)
#define REGION_SIZE ((size_t)256 << 20)
#define HEADER 16            /* keeps user blocks 16-byte aligned */
#define MIN_SHIFT 5          /* smallest block: 32 bytes incl. header */
#define MAX_SHIFT 28         /* largest block: the whole region */

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static char *region;         /* NULL until mapped; (char *)-1 if mapping failed */
static size_t used;          /* bytes handed out from the region's start */
static void *free_list[MAX_SHIFT + 1];

void *cxx_new(uint32_t size)
{
    size_t need = (size_t)size + HEADER;
    unsigned shift = MIN_SHIFT;
    char *blk = NULL;

    while (shift <= MAX_SHIFT && ((size_t)1 << shift) < need)
        shift++;
    if (shift > MAX_SHIFT)
        return NULL;

    pthread_mutex_lock(&lock);
    if (!region) {
        void *p = mmap(REGION_BASE, REGION_SIZE, PROT_READ | PROT_WRITE,
                       MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0);
        if (p == MAP_FAILED) {
            region = (char *)-1;
        } else if (p != REGION_BASE) {  /* old kernel ignored the flag */
            munmap(p, REGION_SIZE);
            region = (char *)-1;
        } else {
            region = p;
        }
    }
    if (region != (char *)-1) {
        if (free_list[shift]) {
            blk = free_list[shift];
            free_list[shift] = *(void **)(blk + HEADER);
        } else if (REGION_SIZE - used >= ((size_t)1 << shift)) {
            blk = region + used;
            used += (size_t)1 << shift;
        }
    }
    pthread_mutex_unlock(&lock);

    if (!blk)
        return NULL;
    *(uint32_t *)blk = shift;
    memset(blk + HEADER, 0, ((size_t)1 << shift) - HEADER);
    return blk + HEADER;
}

void cxx_delete(void *p)
{
    char *blk;
    unsigned shift;

    if (!p)
        return;
    blk = (char *)p - HEADER;
    shift = *(uint32_t *)blk;
    pthread_mutex_lock(&lock);
    *(void **)p = free_list[shift];
    free_list[shift] = blk;
    pthread_mutex_unlock(&lock);
}
