/* Stand-in for kernel32's GlobalMemoryStatus, which exists only on Windows. Mono's DllImport of
 * "kernel32" finds it as "libkernel32.so" beside 网站监控.exe; the 网站监控 build compiles it
 * with gcc where the OS is not Windows. It fills WebTools.MEMORY_INFO from sysinfo(). */
#include <stdint.h>
#include <sys/sysinfo.h>

typedef struct {
    uint32_t dwLength;
    uint32_t dwMemoryLoad;
    uint32_t dwTotalPhys;
    uint32_t dwAvailPhys;
    uint32_t dwTotalPageFile;
    uint32_t dwAvailPageFile;
    uint32_t dwTotalVirtual;
    uint32_t dwAvailVirtual;
} MEMORY_INFO;

/* Like Windows' GlobalMemoryStatus, amounts above 4 GiB read as 0xFFFFFFFF. */
static uint32_t cap(unsigned long long v)
{
    return v > 0xFFFFFFFFull ? 0xFFFFFFFFu : (uint32_t)v;
}

void GlobalMemoryStatus(MEMORY_INFO *m)
{
    struct sysinfo si;
    unsigned long long unit, total, avail, commit, commit_avail;

    sysinfo(&si);
    unit = si.mem_unit;
    total = si.totalram * unit;
    avail = (si.freeram + si.bufferram) * unit;
    /* The page file stands for RAM and swap together, as Windows' commit limit does; virtual
     * memory gets the same figures, what a process here can commit. */
    commit = total + si.totalswap * unit;
    commit_avail = avail + si.freeswap * unit;

    m->dwLength = sizeof(MEMORY_INFO);
    m->dwMemoryLoad = total ? (uint32_t)((total - avail) * 100 / total) : 0;
    m->dwTotalPhys = cap(total);
    m->dwAvailPhys = cap(avail);
    m->dwTotalPageFile = cap(commit);
    m->dwAvailPageFile = cap(commit_avail);
    m->dwTotalVirtual = cap(commit);
    m->dwAvailVirtual = cap(commit_avail);
}
