/* kernel32.c - stand-in for the few kernel32.dll functions the program uses.
 *
 * Not Windows: critical sections are recursive pthread mutexes, thread ids
 * are Linux thread ids, and priorities become nice values.
 */
#define _GNU_SOURCE
#include <stdint.h>
#include <stdlib.h>
#include <errno.h>
#include <time.h>
#include <unistd.h>
#include <pthread.h>
#include <sys/syscall.h>
#include <sys/resource.h>

/* cs points at a caller-owned 24-byte block; its first 8 bytes hold our mutex. */
void InitializeCriticalSection(void *cs)
{
    pthread_mutexattr_t attr;
    pthread_mutex_t *m = malloc(sizeof *m);

    if (m) {
        pthread_mutexattr_init(&attr);
        pthread_mutexattr_settype(&attr, PTHREAD_MUTEX_RECURSIVE);
        pthread_mutex_init(m, &attr);
        pthread_mutexattr_destroy(&attr);
    }
    *(pthread_mutex_t **)cs = m;
}

void EnterCriticalSection(void *cs)
{
    pthread_mutex_lock(*(pthread_mutex_t **)cs);
}

void LeaveCriticalSection(void *cs)
{
    pthread_mutex_unlock(*(pthread_mutex_t **)cs);
}

void DeleteCriticalSection(void *cs)
{
    pthread_mutex_t *m = *(pthread_mutex_t **)cs;

    if (m) {
        pthread_mutex_destroy(m);
        free(m);
    }
    *(pthread_mutex_t **)cs = NULL;
}

uint32_t GetCurrentThreadId(void)
{
    return (uint32_t)syscall(SYS_gettid);
}

/* thread is a Linux thread id; priority -2..2 maps to nice 10..-10. */
int SetThreadPriority(void *thread, int priority)
{
    id_t tid = (id_t)(uintptr_t)thread;

    return setpriority(PRIO_PROCESS, tid, -5 * priority) == 0;
}

void Sleep(uint32_t ms)
{
    struct timespec ts = { ms / 1000, (long)(ms % 1000) * 1000000L };

    while (nanosleep(&ts, &ts) == -1 && errno == EINTR)
        ;
}
