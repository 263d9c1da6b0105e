/* Stand-in for spf.dll / spf_x64.dll (the native SPF checker that 104 Spf calls; it can't be had).
 * CheckSpf(sender, ip, helo) and CheckSpfEx(..., useLocalCache) evaluate the v=spf1 record of the
 * sender's domain (of the HELO domain when the sender is empty) for the client IP: mechanisms
 * ip4, ip6, a, mx, include, exists, all with the + - ~ ? qualifiers and /cidr lengths, and the
 * redirect modifier. TXT, A, AAAA and MX records come over UDP from the resolver named by the
 * environment variable QUARITO_DNS_SERVER (address or address:port, [v6]:port), else from the
 * first nameserver in /etc/resolv.conf. Results are SpfResultEnum values. No cache is kept. */
#include <arpa/inet.h>
#include <netinet/in.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <unistd.h>

enum { PASS = 0, NONE = 1, SOFTFAIL = 2, FAIL = 3, TEMPERROR = 4, NEUTRAL = 5, PERMERROR = 6 };
enum { T_A = 1, T_MX = 15, T_TXT = 16, T_AAAA = 28 };

typedef struct { int family; unsigned char addr[16]; } ip_t;
typedef struct { const ip_t *ip; int lookups; } ctx_t;

static int resolver(struct sockaddr_storage *ss, socklen_t *len)
{
    char buf[256] = "", host[128];
    int port = 53;
    const char *env = getenv("QUARITO_DNS_SERVER");
    if (env && *env) snprintf(buf, sizeof buf, "%s", env);
    else {
        FILE *f = fopen("/etc/resolv.conf", "r");
        char line[256];
        while (f && fgets(line, sizeof line, f))
            if (sscanf(line, " nameserver %127s", host) == 1) { snprintf(buf, sizeof buf, "%s", host); break; }
        if (f) fclose(f);
    }
    char *p = buf, *colon;
    if (*p == '[') { p++; char *e = strchr(p, ']'); if (!e) return -1; *e = 0; if (e[1] == ':') port = atoi(e + 2); }
    else if ((colon = strchr(p, ':')) && !strchr(colon + 1, ':')) { *colon = 0; port = atoi(colon + 1); }
    memset(ss, 0, sizeof *ss);
    struct sockaddr_in *s4 = (struct sockaddr_in *)ss;
    struct sockaddr_in6 *s6 = (struct sockaddr_in6 *)ss;
    if (inet_pton(AF_INET, p, &s4->sin_addr) == 1) { s4->sin_family = AF_INET; s4->sin_port = htons(port); *len = sizeof *s4; return 0; }
    if (inet_pton(AF_INET6, p, &s6->sin6_addr) == 1) { s6->sin6_family = AF_INET6; s6->sin6_port = htons(port); *len = sizeof *s6; return 0; }
    return -1;
}

/* Sends one query; returns the answer length, or -1 when no usable answer came (temporary error). */
static int query(const char *name, int type, unsigned char *ans, int size)
{
    unsigned char q[300];
    int n = 12;
    static unsigned short id = 0x5a17;
    struct sockaddr_storage ss;
    socklen_t sl;
    if (strlen(name) > 253 || resolver(&ss, &sl) < 0) return -1;
    id++;
    memset(q, 0, 12);
    q[0] = id >> 8; q[1] = id & 0xff; q[2] = 1; q[5] = 1;
    for (const char *l = name; *l;) {
        const char *dot = strchr(l, '.');
        int len = dot ? (int)(dot - l) : (int)strlen(l);
        if (len == 0 || len > 63) return -1;
        q[n++] = len; memcpy(q + n, l, len); n += len;
        l += len + (dot ? 1 : 0);
    }
    q[n++] = 0; q[n++] = 0; q[n++] = type; q[n++] = 0; q[n++] = 1;
    int s = socket(ss.ss_family, SOCK_DGRAM, 0);
    if (s < 0) return -1;
    struct timeval tv = { 3, 0 };
    setsockopt(s, SOL_SOCKET, SO_RCVTIMEO, &tv, sizeof tv);
    int r = -1;
    for (int attempt = 0; attempt < 2 && r < 0; attempt++) {
        if (sendto(s, q, n, 0, (struct sockaddr *)&ss, sl) != n) break;
        int got;
        while ((got = recv(s, ans, size, 0)) >= 12)
            if (ans[0] == q[0] && ans[1] == q[1] && (ans[2] & 0x80)) { r = got; break; }
    }
    close(s);
    if (r >= 0 && (ans[3] & 0x0f) != 0 && (ans[3] & 0x0f) != 3) r = -1;
    return r;
}

static int skipname(const unsigned char *m, int len, int p)
{
    while (p < len) {
        if ((m[p] & 0xc0) == 0xc0) return p + 2;
        if (m[p] == 0) return p + 1;
        p += m[p] + 1;
    }
    return -1;
}

static int readname(const unsigned char *m, int len, int p, char *out, int size)
{
    int o = 0, jumps = 0;
    while (p < len && jumps < 32) {
        int l = m[p];
        if ((l & 0xc0) == 0xc0) { if (p + 1 >= len) return -1; p = ((l & 0x3f) << 8) | m[p + 1]; jumps++; continue; }
        if (l == 0) { out[o] = 0; return 0; }
        if (p + 1 + l > len || o + l + 2 > size) return -1;
        if (o) out[o++] = '.';
        memcpy(out + o, m + p + 1, l); o += l; p += l + 1;
    }
    return -1;
}

/* Calls each(rdata offset, rdata length) for every answer of the type; returns the count, -1 on error. */
typedef int (*each_t)(const unsigned char *m, int len, int p, int rdlen, void *arg);
static int answers(const char *name, int type, each_t each, void *arg)
{
    unsigned char m[4096];
    int len = query(name, type, m, sizeof m), count = 0;
    if (len < 0) return -1;
    int qd = m[4] << 8 | m[5], an = m[6] << 8 | m[7], p = 12;
    for (int i = 0; i < qd && p >= 0; i++) { p = skipname(m, len, p); if (p >= 0) p += 4; }
    for (int i = 0; i < an && p >= 0 && p + 10 <= len; i++) {
        p = skipname(m, len, p);
        if (p < 0 || p + 10 > len) break;
        int t = m[p] << 8 | m[p + 1], rdlen = m[p + 8] << 8 | m[p + 9];
        p += 10;
        if (p + rdlen > len) break;
        if (t == type) { count++; if (each && each(m, len, p, rdlen, arg)) return count; }
        p += rdlen;
    }
    return count;
}

typedef struct { char *buf; int size; int found; } txt_t;
static int on_txt(const unsigned char *m, int len, int p, int rdlen, void *arg)
{
    txt_t *t = arg;
    char rec[2048];
    int o = 0;
    for (int q = p; q < p + rdlen && o < (int)sizeof rec - 256; q += m[q] + 1) { memcpy(rec + o, m + q + 1, m[q]); o += m[q]; }
    rec[o] = 0;
    if (strncasecmp(rec, "v=spf1", 6) == 0 && (rec[6] == 0 || rec[6] == ' ')) { t->found++; snprintf(t->buf, t->size, "%s", rec); }
    return 0;
}

static int prefix_match(const unsigned char *a, const unsigned char *b, int bits)
{
    int bytes = bits / 8, rest = bits % 8;
    if (memcmp(a, b, bytes)) return 0;
    return rest == 0 || ((a[bytes] ^ b[bytes]) & (0xff << (8 - rest))) == 0;
}

typedef struct { const ip_t *ip; int cidr; int hit; } addr_t;
static int on_addr(const unsigned char *m, int len, int p, int rdlen, void *arg)
{
    addr_t *a = arg;
    if (rdlen == (a->ip->family == AF_INET ? 4 : 16) && prefix_match(m + p, a->ip->addr, a->cidr)) a->hit = 1;
    return a->hit;
}

/* 1 when one address of host is in the client's network, 0 when none, -1 on a DNS error. */
static int host_match(const char *host, const ip_t *ip, int cidr4, int cidr6)
{
    addr_t a = { ip, ip->family == AF_INET ? cidr4 : cidr6, 0 };
    if (answers(host, ip->family == AF_INET ? T_A : T_AAAA, on_addr, &a) < 0) return -1;
    return a.hit;
}

typedef struct { char hosts[10][256]; int n; } mx_t;
static int on_mx(const unsigned char *m, int len, int p, int rdlen, void *arg)
{
    mx_t *x = arg;
    if (x->n < 10 && readname(m, len, p + 2, x->hosts[x->n], 256) == 0) x->n++;
    return 0;
}

static int check_host(ctx_t *c, const char *domain);

/* 1 match, 0 no match, or -(result+1) for an error result. */
static int mechanism(ctx_t *c, const char *domain, char *term)
{
    int cidr4 = 32, cidr6 = 128;
    char *name = term, *arg = NULL, *slash;
    if ((slash = strstr(term, "//"))) { cidr6 = atoi(slash + 2); *slash = 0; }
    if ((slash = strchr(term, '/')) && strncasecmp(term, "ip", 2)) { cidr4 = atoi(slash + 1); *slash = 0; }
    if ((arg = strchr(term, ':'))) *arg++ = 0;
    const char *target = arg && *arg ? arg : domain;
    if (!strcasecmp(name, "all")) return 1;
    if (!strcasecmp(name, "ip4") || !strcasecmp(name, "ip6")) {
        int fam = name[2] == '4' ? AF_INET : AF_INET6, bits = fam == AF_INET ? 32 : 128;
        unsigned char net[16];
        if (!arg) return -(PERMERROR + 1);
        if ((slash = strchr(arg, '/'))) { bits = atoi(slash + 1); *slash = 0; }
        if (inet_pton(fam, arg, net) != 1) return -(PERMERROR + 1);
        return c->ip->family == fam && prefix_match(net, c->ip->addr, bits);
    }
    if (++c->lookups > 10) return -(PERMERROR + 1);
    if (!strcasecmp(name, "a")) {
        int r = host_match(target, c->ip, cidr4, cidr6);
        return r < 0 ? -(TEMPERROR + 1) : r;
    }
    if (!strcasecmp(name, "mx")) {
        mx_t x = { .n = 0 };
        if (answers(target, T_MX, on_mx, &x) < 0) return -(TEMPERROR + 1);
        for (int i = 0; i < x.n; i++) {
            int r = host_match(x.hosts[i], c->ip, cidr4, cidr6);
            if (r) return r < 0 ? -(TEMPERROR + 1) : 1;
        }
        return 0;
    }
    if (!strcasecmp(name, "exists")) {
        int r = answers(target, T_A, NULL, NULL);
        return r < 0 ? -(TEMPERROR + 1) : r > 0;
    }
    if (!strcasecmp(name, "include")) {
        if (!arg) return -(PERMERROR + 1);
        int r = check_host(c, arg);
        if (r == PASS) return 1;
        if (r == TEMPERROR) return -(TEMPERROR + 1);
        if (r == PERMERROR || r == NONE) return -(PERMERROR + 1);
        return 0;
    }
    if (!strcasecmp(name, "ptr")) return 0;
    return -(PERMERROR + 1);
}

static int check_host(ctx_t *c, const char *domain)
{
    char record[2048], redirect[256] = "";
    txt_t t = { record, sizeof record, 0 };
    if (answers(domain, T_TXT, on_txt, &t) < 0) return TEMPERROR;
    if (t.found == 0) return NONE;
    if (t.found > 1) return PERMERROR;
    for (char *save, *term = strtok_r(record + 6, " ", &save); term; term = strtok_r(NULL, " ", &save)) {
        if (!strncasecmp(term, "redirect=", 9)) { snprintf(redirect, sizeof redirect, "%s", term + 9); continue; }
        if (strchr(term, '=') && (!strchr(term, ':') || strchr(term, '=') < strchr(term, ':'))) continue; /* exp= and unknown modifiers */
        char q = '+';
        if (strchr("+-~?", *term)) q = *term++;
        int r = mechanism(c, domain, term);
        if (r < 0) return -r - 1;
        if (r) return q == '-' ? FAIL : q == '~' ? SOFTFAIL : q == '?' ? NEUTRAL : PASS;
    }
    if (*redirect) {
        if (++c->lookups > 10) return PERMERROR;
        int r = check_host(c, redirect);
        return r == NONE ? PERMERROR : r;
    }
    return NEUTRAL;
}

int CheckSpfEx(const char *sender, const char *ip, const char *helo, int useLocalCache)
{
    ip_t addr;
    memset(&addr, 0, sizeof addr);
    if (inet_pton(AF_INET, ip ? ip : "", addr.addr) == 1) addr.family = AF_INET;
    else if (inet_pton(AF_INET6, ip ? ip : "", addr.addr) == 1) addr.family = AF_INET6;
    else return PERMERROR;
    const char *at = sender ? strrchr(sender, '@') : NULL;
    const char *domain = at ? at + 1 : (sender && *sender ? sender : helo);
    if (!domain || !*domain) return NONE;
    ctx_t c = { &addr, 0 };
    return check_host(&c, domain);
}

int CheckSpf(const char *sender, const char *ip, const char *helo)
{
    return CheckSpfEx(sender, ip, helo, 0);
}
