/*
 * Stand-in for the Windows IP Helper API (iphlpapi.dll), which is not to be had off Windows. Built as
 * libiphlpapi.so beside the program, where Mono finds it for [DllImport("iphlpapi.dll")]. It holds
 * only the four functions that PortTrafficFetcher calls, with their Windows signatures, structures
 * and return codes, and answers them from this machine's kernel: the tables from /proc/net/tcp and
 * /proc/net/udp, each socket's owning PID from the socket:[inode] links under /proc/<pid>/fd, and the
 * per-connection byte counts from sock_diag's tcp_info. Addresses and ports are in network order,
 * as Windows gives them. Only IPv4 and the owner-PID table classes are served.
 */
#include <ctype.h>
#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <arpa/inet.h>
#include <netinet/in.h>
#include <sys/socket.h>
#include <linux/inet_diag.h>
#include <linux/netlink.h>
#include <linux/rtnetlink.h>
#include <linux/sock_diag.h>
#include <linux/tcp.h>

typedef uint32_t DWORD;
typedef uint32_t ULONG;
typedef uint64_t ULONG64;
typedef int BOOL;
typedef unsigned char UCHAR;

#define NO_ERROR 0
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_NOT_FOUND 1168
#define WIN_AF_INET 2
#define TCP_TABLE_OWNER_PID_ALL 5
#define UDP_TABLE_OWNER_PID 1
#define TcpConnectionEstatsData 1

typedef struct { DWORD dwState, dwLocalAddr, dwLocalPort, dwRemoteAddr, dwRemotePort; } MIB_TCPROW;
typedef struct { DWORD dwState, dwLocalAddr, dwLocalPort, dwRemoteAddr, dwRemotePort, dwOwningPid; } MIB_TCPROW_OWNER_PID;
typedef struct { DWORD dwLocalAddr, dwLocalPort, dwOwningPid; } MIB_UDPROW_OWNER_PID;
typedef struct
{
    ULONG64 DataBytesOut;
    ULONG DataSegsOut;
    ULONG64 DataBytesIn;
    ULONG DataSegsIn, SegsOut, SegsIn, SoftErrors, SoftErrorReason, SndUna, SndNxt, SndMax;
    ULONG64 ThruBytesAcked;
    ULONG RcvNxt;
    ULONG64 ThruBytesReceived;
} TCP_ESTATS_DATA_ROD_v0;

/* Linux's TCP states (1 ESTABLISHED .. 11 CLOSING, 12 NEW_SYN_RECV) as MIB_TCP_STATE numbers. */
static const DWORD mib_state[] = { 0, 5, 3, 4, 6, 7, 11, 1, 8, 10, 2, 9, 4 };

typedef struct { unsigned long inode; DWORD pid; } owner;

static int by_inode(const void *a, const void *b)
{
    unsigned long x = ((const owner *)a)->inode, y = ((const owner *)b)->inode;
    return x < y ? -1 : x > y;
}

/* Every open socket's inode with the PID that holds it, sorted by inode. */
static owner *read_owners(size_t *count)
{
    size_t used = 0, size = 256;
    owner *owners = malloc(size * sizeof(owner));
    DIR *proc = opendir("/proc");
    struct dirent *p;
    while (proc && (p = readdir(proc)) != NULL)
    {
        if (!isdigit((unsigned char)p->d_name[0]))
            continue;
        char path[600], link[64];
        snprintf(path, sizeof path, "/proc/%s/fd", p->d_name);
        DIR *fds = opendir(path);
        struct dirent *f;
        while (fds && (f = readdir(fds)) != NULL)
        {
            snprintf(path, sizeof path, "/proc/%s/fd/%s", p->d_name, f->d_name);
            ssize_t n = readlink(path, link, sizeof link - 1);
            unsigned long inode;
            if (n <= 0)
                continue;
            link[n] = 0;
            if (sscanf(link, "socket:[%lu]", &inode) != 1)
                continue;
            if (used == size)
                owners = realloc(owners, (size *= 2) * sizeof(owner));
            owners[used].inode = inode;
            owners[used++].pid = (DWORD)atoi(p->d_name);
        }
        if (fds)
            closedir(fds);
    }
    if (proc)
        closedir(proc);
    qsort(owners, used, sizeof(owner), by_inode);
    *count = used;
    return owners;
}

/* Reads /proc/net/tcp or /proc/net/udp into rows of Windows's layout; returns the row count. */
static size_t read_table(const char *file, int tcp, void **rows)
{
    size_t count = 0, size = 64, owner_count;
    size_t row_size = tcp ? sizeof(MIB_TCPROW_OWNER_PID) : sizeof(MIB_UDPROW_OWNER_PID);
    owner *owners = read_owners(&owner_count);
    char line[512];
    FILE *f = fopen(file, "r");
    *rows = malloc(size * row_size);
    if (f && fgets(line, sizeof line, f))
    {
        while (fgets(line, sizeof line, f))
        {
            unsigned int local_addr, local_port, remote_addr, remote_port, state;
            owner key = { 0, 0 };
            if (sscanf(line, " %*u: %x:%x %x:%x %x %*x:%*x %*x:%*x %*x %*u %*u %lu",
                       &local_addr, &local_port, &remote_addr, &remote_port, &state, &key.inode) != 6)
                continue;
            owner *found = bsearch(&key, owners, owner_count, sizeof(owner), by_inode);
            DWORD pid = found ? found->pid : 0;
            if (count == size)
                *rows = realloc(*rows, (size *= 2) * row_size);
            if (tcp)
            {
                MIB_TCPROW_OWNER_PID row = { state < 13 ? mib_state[state] : 0, local_addr, htons(local_port),
                                             remote_addr, htons(remote_port), pid };
                ((MIB_TCPROW_OWNER_PID *)*rows)[count++] = row;
            }
            else
            {
                MIB_UDPROW_OWNER_PID row = { local_addr, htons(local_port), pid };
                ((MIB_UDPROW_OWNER_PID *)*rows)[count++] = row;
            }
        }
    }
    if (f)
        fclose(f);
    free(owners);
    return count;
}

/* Copies the table behind a DWORD count, or asks for the size it needs. bOrder is not served: the
 * rows come in the kernel's order. */
static ULONG copy_table(const char *file, int tcp, void *table, DWORD *size)
{
    void *rows;
    size_t count = read_table(file, tcp, &rows);
    size_t row_size = tcp ? sizeof(MIB_TCPROW_OWNER_PID) : sizeof(MIB_UDPROW_OWNER_PID);
    DWORD needed = (DWORD)(sizeof(DWORD) + count * row_size);
    ULONG result = ERROR_INSUFFICIENT_BUFFER;
    if (table != NULL && *size >= needed)
    {
        *(DWORD *)table = (DWORD)count;
        memcpy((char *)table + sizeof(DWORD), rows, count * row_size);
        result = NO_ERROR;
    }
    *size = needed;
    free(rows);
    return result;
}

ULONG GetExtendedTcpTable(void *pTcpTable, DWORD *pdwSize, BOOL bOrder, ULONG ulAf, int TableClass, ULONG Reserved)
{
    if (pdwSize == NULL || ulAf != WIN_AF_INET || TableClass != TCP_TABLE_OWNER_PID_ALL)
        return ERROR_INVALID_PARAMETER;
    return copy_table("/proc/net/tcp", 1, pTcpTable, pdwSize);
}

ULONG GetExtendedUdpTable(void *pUdpTable, DWORD *pdwSize, BOOL bOrder, ULONG ulAf, int TableClass, ULONG Reserved)
{
    if (pdwSize == NULL || ulAf != WIN_AF_INET || TableClass != UDP_TABLE_OWNER_PID)
        return ERROR_INVALID_PARAMETER;
    return copy_table("/proc/net/udp", 0, pUdpTable, pdwSize);
}

/* Asks sock_diag for the one TCP socket with the row's endpoints, and its tcp_info. */
static int query_tcp_info(const MIB_TCPROW *row, struct tcp_info *info)
{
    struct
    {
        struct nlmsghdr header;
        struct inet_diag_req_v2 request;
    } message;
    char reply[8192];
    int found = 0;
    int s = socket(AF_NETLINK, SOCK_DGRAM | SOCK_CLOEXEC, NETLINK_SOCK_DIAG);
    if (s < 0)
        return 0;
    memset(&message, 0, sizeof message);
    message.header.nlmsg_len = sizeof message;
    message.header.nlmsg_type = SOCK_DIAG_BY_FAMILY;
    message.header.nlmsg_flags = NLM_F_REQUEST;
    message.request.sdiag_family = AF_INET;
    message.request.sdiag_protocol = IPPROTO_TCP;
    message.request.idiag_ext = 1 << (INET_DIAG_INFO - 1);
    message.request.idiag_states = ~0u;
    message.request.id.idiag_sport = (uint16_t)row->dwLocalPort;
    message.request.id.idiag_dport = (uint16_t)row->dwRemotePort;
    message.request.id.idiag_src[0] = row->dwLocalAddr;
    message.request.id.idiag_dst[0] = row->dwRemoteAddr;
    message.request.id.idiag_cookie[0] = INET_DIAG_NOCOOKIE;
    message.request.id.idiag_cookie[1] = INET_DIAG_NOCOOKIE;
    memset(info, 0, sizeof *info);
    if (send(s, &message, sizeof message, 0) == sizeof message)
    {
        ssize_t n = recv(s, reply, sizeof reply, 0);
        struct nlmsghdr *h = (struct nlmsghdr *)reply;
        if (n > 0 && NLMSG_OK(h, (size_t)n) && h->nlmsg_type == SOCK_DIAG_BY_FAMILY)
        {
            struct inet_diag_msg *diag = NLMSG_DATA(h);
            int left = (int)(h->nlmsg_len - NLMSG_LENGTH(sizeof *diag));
            found = 1;
            for (struct rtattr *a = (struct rtattr *)(diag + 1); RTA_OK(a, left); a = RTA_NEXT(a, left))
            {
                if (a->rta_type == INET_DIAG_INFO)
                {
                    size_t length = RTA_PAYLOAD(a);
                    memcpy(info, RTA_DATA(a), length < sizeof *info ? length : sizeof *info);
                }
            }
        }
    }
    close(s);
    return found;
}

/* Linux keeps these counts for every connection, so enabling collection only checks that the
 * connection exists. */
ULONG SetPerTcpConnectionEStats(MIB_TCPROW *Row, int EstatsType, UCHAR *Rw, ULONG RwVersion, ULONG RwSize, ULONG Offset)
{
    struct tcp_info info;
    if (Row == NULL || EstatsType != TcpConnectionEstatsData || Rw == NULL || RwSize != 1)
        return ERROR_INVALID_PARAMETER;
    return query_tcp_info(Row, &info) ? NO_ERROR : ERROR_NOT_FOUND;
}

ULONG GetPerTcpConnectionEStats(MIB_TCPROW *Row, int EstatsType, UCHAR *Rw, ULONG RwVersion, ULONG RwSize,
                                UCHAR *Ros, ULONG RosVersion, ULONG RosSize, UCHAR *Rod, ULONG RodVersion, ULONG RodSize)
{
    struct tcp_info info;
    TCP_ESTATS_DATA_ROD_v0 data;
    if (Row == NULL || EstatsType != TcpConnectionEstatsData || (Rod != NULL && RodSize != sizeof data))
        return ERROR_INVALID_PARAMETER;
    if (!query_tcp_info(Row, &info))
        return ERROR_NOT_FOUND;
    if (Rw != NULL && RwSize == 1)
        *Rw = 1;
    if (Rod != NULL)
    {
        memset(&data, 0, sizeof data);
        data.DataBytesOut = data.ThruBytesAcked = info.tcpi_bytes_acked;
        data.DataBytesIn = data.ThruBytesReceived = info.tcpi_bytes_received;
        data.DataSegsOut = info.tcpi_data_segs_out;
        data.DataSegsIn = info.tcpi_data_segs_in;
        data.SegsOut = info.tcpi_segs_out;
        data.SegsIn = info.tcpi_segs_in;
        memcpy(Rod, &data, sizeof data);
    }
    return NO_ERROR;
}
