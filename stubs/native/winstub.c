/*
 * Stand-in for the Windows spooler (winspool.drv), the colour label printer behind it and its RFID
 * encoder, user32 and gdi32, loaded by Mono in their place through dllmap entries in the programs'
 * config files. Each printer is a folder SPOOLER_ROOT/<name> (default /tmp/valrovo-spooler):
 *   driver      the driver name (the folder is a printer once this file exists)
 *   status      the 144-byte status block GetPrinterData("TORLAFEN") returns (absent: no answer)
 *   printhead   the 270-byte print-head block GetPrinterData("PRINTHEAD") returns
 *   rfid_tags   tags in the encoder's field, one "H<hex>" a line; rfid_power the antenna dB
 *   jobs/<id>   a job in the queue: the document name on the first line, then the data
 *   received.log  every job the printer took, in hex, one line a job
 * A RAW job is queued from StartDocPrinter until EndDocPrinter, when the printer takes it and
 * applies its command frames to the status block.
 */
#define _GNU_SOURCE
#include <dirent.h>
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

typedef struct { char dir[1024]; char job[1024]; unsigned char *data; size_t len; int id; } printer_t;
typedef struct { char *pDocName; char *pOutputFile; char *pDataType; } docinfo_t;

static const char *root(void)
{
    const char *r = getenv("SPOOLER_ROOT");
    return r ? r : "/tmp/valrovo-spooler";
}

static void path_of(char *out, const printer_t *p, const char *name)
{
    snprintf(out, 1024, "%s/%s", p->dir, name);
}

static long read_file(const char *path, unsigned char *buf, long size)
{
    FILE *f = fopen(path, "rb");
    if (!f) return -1;
    long n = (long)fread(buf, 1, size, f);
    fclose(f);
    return n;
}

static void write_file(const char *path, const void *buf, size_t len)
{
    FILE *f = fopen(path, "wb");
    if (!f) return;
    fwrite(buf, 1, len, f);
    fclose(f);
}

static void put16(unsigned char *s, int at, int v) { s[at] = (unsigned char)v; s[at + 1] = (unsigned char)(v >> 8); }

/* ---------- the RFID encoder: one command line in, its reply kept in rfid_reply ---------- */
static void rfid_command(printer_t *p, const char *cmd)
{
    char path[1024], reply[4096] = "", tags[4096] = "";
    unsigned char buf[64] = "";
    path_of(path, p, "rfid_tags");
    long n = read_file(path, (unsigned char *)tags, sizeof tags - 1);
    tags[n > 0 ? n : 0] = 0;
    if (strcmp(cmd, "VERSION") == 0)
        strcpy(reply, "VERSION 1.0 (stand-in encoder)");
    else if (strcmp(cmd, "READ") == 0)
        strcpy(reply, tags[0] ? tags : "NOTAG");
    else if (strncmp(cmd, "ATTRIBUTE RFPOWER", 17) == 0) {
        char power[1024];
        path_of(power, p, "rfid_power");
        if (cmd[17] == '=') write_file(power, cmd + 18, strlen(cmd + 18));
        n = read_file(power, buf, sizeof buf - 1);
        snprintf(reply, sizeof reply, "RFPOWER=%d", n > 0 ? atoi((char *)buf) : 30);
    } else if (strncmp(cmd, "WRITE HEX(", 10) == 0 && strstr(cmd, "= H")) {
        if (!tags[0])
            strcpy(reply, "NOTAG");
        else {
            char *rest = strchr(tags, '\n');
            snprintf(reply, sizeof reply, "%s\n%s", strstr(cmd, "= H") + 2, rest ? rest + 1 : "");
            write_file(path, reply, strlen(reply));
            strcpy(reply, "WROK");
        }
    } else
        snprintf(reply, sizeof reply, "ERROR unknown command %s", cmd);
    path_of(path, p, "rfid_reply");
    write_file(path, reply, strlen(reply));
}

/* ---------- the printer: applies the command frames of a job to its status block ---------- */
static void apply_job(printer_t *p)
{
    unsigned char s[144];
    char path[1024];
    path_of(path, p, "status");
    if (read_file(path, s, 144) != 144) return;
    const unsigned char *b = p->data;
    size_t i = 0, n = p->len;
    int printed = 0;
    while (i < n) {
        const unsigned char *f = b + i;
        size_t left = n - i;
        if (left >= 5 && f[0] == 0x1B && f[1] == 0x2A && f[2] == 0x6D) {
            switch (f[4]) {
            case 0x81: { /* 32-byte configuration template; 0xFF / 0x8000 / 0xFFFF change nothing */
                if (left < 32) return;
                unsigned char sum = 0;
                for (int k = 5; k < 31; k++) sum += f[k];
                if (sum == f[31]) {
                    static const int bytes[][2] = { {6, 88}, {8, 90}, {9, 91}, {22, 104}, {23, 128}, {26, 133}, {27, 135} };
                    static const int offsets[][2] = { {14, 96}, {16, 98}, {18, 100}, {20, 102}, {24, 126} };
                    for (int k = 0; k < 7; k++) if (f[bytes[k][0]] != 0xFF) s[bytes[k][1]] = f[bytes[k][0]];
                    for (int k = 0; k < 5; k++) {
                        int v = f[offsets[k][0]] | f[offsets[k][0] + 1] << 8;
                        if (v != 0x8000) put16(s, offsets[k][1], v);
                    }
                    int h = f[10] | f[11] << 8, w = f[12] | f[13] << 8;
                    if (h != 0xFFFF) put16(s, 92, h);
                    if (w != 0xFFFF) put16(s, 94, w);
                }
                i += 32;
                break;
            }
            case 0xA4: /* K multiplier: 32, value, ones' complement check */
                if (left < 8) return;
                if ((unsigned char)~(32 + f[6]) == f[7]) s[136] = f[6];
                i += 8;
                break;
            case 0x83: /* TOF, present and cut distances, high byte first */
                if (left < 11) return;
                put16(s, 82, f[5] << 8 | f[6]);
                put16(s, 84, f[7] << 8 | f[8]);
                put16(s, 86, f[9] << 8 | f[10]);
                i += 11;
                break;
            case 0x22: /* USB serial: eight ASCII digits, the status keeps the last four */
                if (left < 20) return;
                memcpy(s + 41, f + 10, 4);
                i += 20;
                break;
            case 0xFF: /* reset: idle, no error */
                s[46] = 'I';
                s[47] = 0;
                i += 5;
                break;
            case 0x84: /* feed: to the present position when presenting, else top of form */
                s[48] = s[107] == 1 ? (s[88] == 0 ? 1 : 2) : 0;
                i += 6;
                break;
            case 0xA2: /* move by a distance: off any stop position */
                s[48] = 0;
                i += 8;
                break;
            case 0x9F: /* move to the RFID encoder */
                s[48] = s[107] == 1 ? 3 : 0;
                i += 5;
                break;
            case 0x0F: /* purge */
                i += 7;
                break;
            case 0xA5: { /* a command line for the RFID encoder, ended by CR */
                const unsigned char *end = memchr(f + 5, '\r', left - 5);
                size_t len = end ? (size_t)(end - f - 5) : left - 5;
                char cmd[1024];
                snprintf(cmd, sizeof cmd, "%.*s", (int)len, f + 5);
                rfid_command(p, cmd);
                i += 5 + len + (end ? 1 : 0);
                break;
            }
            default:
                i = n;
            }
        } else if (left >= 20 && f[0] == 0xA5 && f[2] == 0x11) { /* done printing, change cartridges */
            if (f[5] == 0x03 && f[15] == 0x0B) s[46] = 'I';
            if (f[5] == 0x83) s[46] = f[15] == 0x00 ? 'B' : 'I';
            i += 20;
        } else if (left >= 10 && f[0] == 0xA5 && f[2] == 0x07) { /* print-head request */
            i += 10;
        } else { /* anything else is a label to print */
            printed = 1;
            i = n;
        }
    }
    if (printed) {
        uint32_t count = s[52] | s[53] << 8 | s[54] << 16 | (uint32_t)s[55] << 24;
        count++;
        memcpy(s + 52, &count, 4);
    }
    write_file(path, s, 144);
}

/* ---------- winspool ---------- */
int OpenPrinterA(const char *name, printer_t **handle, void *defaults)
{
    char drv[2048];
    snprintf(drv, sizeof drv, "%s/%s/driver", root(), name ? name : "");
    if (!name || access(drv, F_OK) != 0) { *handle = NULL; return 0; }
    printer_t *p = calloc(1, sizeof *p);
    snprintf(p->dir, sizeof p->dir, "%s/%s", root(), name);
    *handle = p;
    return 1;
}

int ClosePrinter(printer_t *p)
{
    if (!p) return 0;
    free(p->data);
    free(p);
    return 1;
}

int StartDocPrinterA(printer_t *p, int level, docinfo_t *di)
{
    char counter[1024], jobs[1024];
    unsigned char buf[32] = "";
    snprintf(counter, sizeof counter, "%s/.nextjob", root());
    long n = read_file(counter, buf, sizeof buf - 1);
    p->id = n > 0 ? atoi((char *)buf) + 1 : 1;
    snprintf((char *)buf, sizeof buf, "%d", p->id);
    write_file(counter, buf, strlen((char *)buf));
    path_of(jobs, p, "jobs");
    mkdir(jobs, 0777);
    snprintf(p->job, sizeof p->job, "%s/%d", jobs, p->id);
    FILE *f = fopen(p->job, "wb");
    if (!f) return 0;
    fprintf(f, "%s\n", di && di->pDocName ? di->pDocName : "");
    fclose(f);
    free(p->data);
    p->data = NULL;
    p->len = 0;
    return p->id;
}

int StartPagePrinter(printer_t *p) { return p != NULL; }
int EndPagePrinter(printer_t *p) { return p != NULL; }

int WritePrinter(printer_t *p, const void *buf, int count, int *written)
{
    p->data = realloc(p->data, p->len + count);
    memcpy(p->data + p->len, buf, count);
    p->len += count;
    FILE *f = fopen(p->job, "ab");
    if (f) { fwrite(buf, 1, count, f); fclose(f); }
    *written = count;
    return 1;
}

int EndDocPrinter(printer_t *p)
{
    char log[1024];
    path_of(log, p, "received.log");
    FILE *f = fopen(log, "a");
    if (f) {
        fprintf(f, "%d:", p->id);
        for (size_t k = 0; k < p->len; k++) fprintf(f, " %02X", p->data[k]);
        fprintf(f, "\n");
        fclose(f);
    }
    apply_job(p);
    unlink(p->job);
    return 1;
}

int SetPrinterData(printer_t *p, const char *name, int type, const void *data, int size)
{
    return p ? 0 : 6;
}

int GetPrinterData(printer_t *p, const char *name, int *type, unsigned char *data, int size, int *needed)
{
    char path[1024];
    const char *file = strcmp(name, "TORLAFEN") == 0 ? "status" : strcmp(name, "PRINTHEAD") == 0 ? "printhead" : strcmp(name, "RFID") == 0 ? "rfid_reply" : NULL;
    if (!p || !file) return 2;
    path_of(path, p, file);
    long n = read_file(path, data, size);
    if (n < 0) return strcmp(file, "rfid_reply") == 0 ? (*needed = 0, 0) : 2;
    if (strcmp(file, "rfid_reply") == 0) unlink(path);
    *needed = (int)n;
    return 0;
}

/* The driver folder ships beside this library: driver/3/ holds the .prn files and driver files. */
int GetPrinterDriverDirectoryA(const char *name, const char *env, int level, char *out, int size, int *needed)
{
    Dl_info info;
    char dir[1024];
    if (!dladdr((void *)GetPrinterDriverDirectoryA, &info)) return 0;
    snprintf(dir, sizeof dir, "%s", info.dli_fname);
    char *slash = strrchr(dir, '/');
    snprintf(slash ? slash : dir, sizeof dir - (slash ? slash - dir : 0), "/driver");
    *needed = (int)strlen(dir) + 1;
    if (*needed > size) return 0;
    strcpy(out, dir);
    return 1;
}
int GetPrinterDriverDirectory(const char *name, const char *env, int level, char *out, int size, int *needed)
    __attribute__((alias("GetPrinterDriverDirectoryA")));

/* ---------- user32 and gdi32: the window calls succeed; BitBlt copies the pixels ----------
 * An HDC from Mono's Graphics.GetHdc is libgdiplus's graphics object, whose second field (after
 * the backend enum) is its cairo context: the source context's surface is painted into the
 * destination context over the w x h rectangle (a source copy, whatever the rop). */
int ShowWindow(void *hwnd, int cmd) { return 1; }
int SetForegroundWindow(void *hwnd) { return 1; }
typedef struct { int backend; void *cairo; } gdip_graphics_t;
int BitBlt(void *dst, int x, int y, int w, int h, void *src, int sx, int sy, int rop)
{
    void *cairo = dlopen("libcairo.so.2", RTLD_NOW);
    if (!cairo || !dst || !src) return 0;
    void *(*target)(void *) = dlsym(cairo, "cairo_get_target");
    void (*flush)(void *) = dlsym(cairo, "cairo_surface_flush"), (*save)(void *) = dlsym(cairo, "cairo_save");
    void (*fill)(void *) = dlsym(cairo, "cairo_fill"), (*restore)(void *) = dlsym(cairo, "cairo_restore");
    void (*set_source)(void *, void *, double, double) = dlsym(cairo, "cairo_set_source_surface");
    void (*rectangle)(void *, double, double, double, double) = dlsym(cairo, "cairo_rectangle");
    void *to = ((gdip_graphics_t *)dst)->cairo, *from = target(((gdip_graphics_t *)src)->cairo);
    flush(from);
    save(to);
    set_source(to, from, x - sx, y - sy);
    rectangle(to, x, y, w, h);
    fill(to);
    restore(to);
    flush(target(to));
    dlclose(cairo);
    return 1;
}

/* ---------- SetupAPI, cfgmgr32, newdev and kernel32: the USB devices a user lists ----------
 * SPOOLER_ROOT/usb lists the plugged-in USB devices, one "vid pid serial" a line (hex, e.g.
 * "0f25 0022 0001"). The printer interface of each is
 * \\?\usb#vid_<vid>&pid_<pid>#<serial>#{28d78fad-5a12-11d1-ae5b-0000f803a8c2}; opened with CreateFile
 * it answers every command with its echo (third byte 0x0C) and a length-prefixed reply, the
 * print-head request with the printhead block of the printer whose status holds that serial.
 * SetupCopyOEMInf copies an INF to SPOOLER_ROOT/driverstore/oemN.inf; UpdateDriverForPlugAndPlay
 * DevicesA records the binding in SPOOLER_ROOT/driverstore/bound. */
#include <ctype.h>
#include <errno.h>
#include <strings.h>

typedef struct { int count; char vid[8][8], pid[8][8], serial[8][16]; } devset_t;
typedef struct { int cbSize; unsigned char guid[16]; int DevInst; void *Reserved; } devinfo_t;
typedef struct { int cbSize; unsigned char guid[16]; int Flags; intptr_t Reserved; } ifdata_t;
typedef struct { unsigned char reply[1024]; int len; char serial[16]; } device_t;
static device_t open_devices[8];

devset_t *SetupDiGetClassDevsA(const void *guid, void *enumerator, void *hwnd, int flags)
{
    char path[1024], line[256];
    devset_t *set = calloc(1, sizeof *set);
    snprintf(path, sizeof path, "%s/usb", root());
    FILE *f = fopen(path, "r");
    while (f && set->count < 8 && fgets(line, sizeof line, f))
        if (sscanf(line, "%7s %7s %15s", set->vid[set->count], set->pid[set->count], set->serial[set->count]) == 3)
            set->count++;
    if (f) fclose(f);
    return set;
}
devset_t *SetupDiGetClassDevs(const void *, void *, void *, int) __attribute__((alias("SetupDiGetClassDevsA")));

int SetupDiDestroyDeviceInfoList(devset_t *set) { free(set); return 1; }

int SetupDiEnumDeviceInfo(devset_t *set, int index, devinfo_t *info)
{
    if (!set || index >= set->count) { errno = 259; return 0; }
    info->DevInst = index + 1;
    return 1;
}

int SetupDiEnumDeviceInterfaces(devset_t *set, void *info, const void *guid, int index, ifdata_t *data)
{
    if (!set || index >= set->count) { errno = 259; return 0; }
    data->Reserved = index + 1;
    return 1;
}

static void interface_path(const devset_t *set, int i, char *out, size_t size)
{
    snprintf(out, size, "\\\\?\\usb#vid_%s&pid_%s#%s#{28d78fad-5a12-11d1-ae5b-0000f803a8c2}", set->vid[i], set->pid[i], set->serial[i]);
}

int SetupDiGetDeviceInterfaceDetailA(devset_t *set, ifdata_t *data, unsigned char *detail, int size, unsigned *required, devinfo_t *info)
{
    char path[256];
    int i = (int)data->Reserved - 1;
    if (!set || i < 0 || i >= set->count) { errno = 13; return 0; }
    interface_path(set, i, path, sizeof path);
    *required = 4 + (unsigned)strlen(path) + 1;
    if (size < (int)*required) { errno = 122; return 0; }
    strcpy((char *)detail + 4, path);
    if (info) info->DevInst = i + 1;
    return 1;
}
int SetupDiGetDeviceInterfaceDetail(devset_t *, ifdata_t *, unsigned char *, int, unsigned *, devinfo_t *) __attribute__((alias("SetupDiGetDeviceInterfaceDetailA")));

int SetupDiGetDeviceRegistryPropertyA(devset_t *set, devinfo_t *info, unsigned prop, unsigned *type, unsigned char *buf, unsigned size, unsigned *required)
{
    char ids[256];
    int i = info->DevInst - 1, n = 0;
    if (!set || i < 0 || i >= set->count || prop != 1) { errno = 13; return 0; }
    n = snprintf(ids, sizeof ids, "USB\\VID_%s&PID_%s", set->vid[i], set->pid[i]);
    memset(buf, 0, size);
    for (int k = 0; k < n && 2 * k + 1 < (int)size; k++) buf[2 * k] = (unsigned char)toupper(ids[k]);
    *type = 7;
    *required = 2 * (n + 2);
    return 1;
}
int SetupDiGetDeviceRegistryProperty(devset_t *, devinfo_t *, unsigned, unsigned *, unsigned char *, unsigned, unsigned *) __attribute__((alias("SetupDiGetDeviceRegistryPropertyA")));

int CM_Get_Parent(intptr_t *parent, int inst, int flags) { *parent = inst; return 0; }

int CM_Get_Device_IDA(intptr_t inst, char *buf, int len, int flags)
{
    snprintf(buf, len, "USB\\ROOT_HUB\\%d", (int)inst);
    return 0;
}
int CM_Get_Device_ID(intptr_t, char *, int, int) __attribute__((alias("CM_Get_Device_IDA")));

static void unix_path(char *out, size_t size, const char *in)
{
    snprintf(out, size, "%s", in);
    for (char *c = out; *c; c++) if (*c == '\\') *c = '/';
}

int SetupCopyOEMInf(const char *src, const char *media, int type, int style, char *dest, int destSize, int *required, char *component)
{
    char from[1024], store[1024], to[1100];
    unix_path(from, sizeof from, src);
    FILE *in = fopen(from, "rb");
    if (!in) { errno = 2; return 0; }
    snprintf(store, sizeof store, "%s/driverstore", root());
    mkdir(store, 0777);
    int n = 0;
    do snprintf(to, sizeof to, "%s/oem%d.inf", store, n++); while (access(to, F_OK) == 0);
    FILE *out = fopen(to, "wb");
    char buf[4096];
    size_t got;
    while ((got = fread(buf, 1, sizeof buf, in)) > 0) fwrite(buf, 1, got, out);
    fclose(in);
    fclose(out);
    if (style & 1) unlink(from);
    if (required) *required = (int)strlen(to) + 1;
    return 1;
}

int UpdateDriverForPlugAndPlayDevicesA(void *hwnd, const char *hwid, const char *inf, unsigned flags, int *reboot)
{
    char path[1024], ids[64], bound[1024];
    unix_path(path, sizeof path, inf);
    if (access(path, F_OK) != 0) { errno = 2; return 0; }
    devset_t *set = SetupDiGetClassDevsA(NULL, NULL, NULL, 0);
    int found = 0;
    for (int i = 0; i < set->count && !found; i++) {
        snprintf(ids, sizeof ids, "USB\\VID_%s&PID_%s", set->vid[i], set->pid[i]);
        found = strcasecmp(ids, hwid) == 0;
    }
    SetupDiDestroyDeviceInfoList(set);
    if (!found) { errno = (int)0xE000020B; return 0; } /* ERROR_NO_SUCH_DEVINST */
    snprintf(bound, sizeof bound, "%s/driverstore", root());
    mkdir(bound, 0777);
    strcat(bound, "/bound");
    FILE *f = fopen(bound, "a");
    if (f) { fprintf(f, "%s %s\n", hwid, path); fclose(f); }
    if (reboot) *reboot = 0;
    return 1;
}

/* kernel32: the USB printer's channel */
intptr_t CreateFileA(const char *name, unsigned access, unsigned share, int sec, unsigned disp, unsigned attrs, void *tmpl)
{
    char path[256];
    devset_t *set = SetupDiGetClassDevsA(NULL, NULL, NULL, 0);
    intptr_t handle = -1;
    for (int i = 0; i < set->count && handle < 0; i++) {
        interface_path(set, i, path, sizeof path);
        if (strcasecmp(path, name) == 0) {
            open_devices[i].len = 0;
            strcpy(open_devices[i].serial, set->serial[i]);
            handle = 0x7000 + i;
        }
    }
    free(set);
    if (handle < 0) errno = 2;
    return handle;
}
intptr_t CreateFile(const char *, unsigned, unsigned, int, unsigned, unsigned, void *) __attribute__((alias("CreateFileA")));

static device_t *device_of(intptr_t h) { return h >= 0x7000 && h < 0x7008 ? &open_devices[h - 0x7000] : NULL; }

/* The printhead block of the spooler printer whose status names this serial. */
static int printhead_for(const char *serial, unsigned char *out)
{
    DIR *d = opendir(root());
    struct dirent *e;
    int n = -1;
    while (d && n < 0 && (e = readdir(d))) {
        char path[1200];
        unsigned char s[144];
        snprintf(path, sizeof path, "%s/%s/status", root(), e->d_name);
        size_t len = strlen(serial);
        if (read_file(path, s, 144) == 144 && len >= 4 && memcmp(s + 41, serial + len - 4, 4) == 0) {
            snprintf(path, sizeof path, "%s/%s/printhead", root(), e->d_name);
            n = (int)read_file(path, out, 270);
        }
    }
    if (d) closedir(d);
    return n;
}

int WriteFile(intptr_t h, const unsigned char *buf, int n, unsigned *written, void *overlapped)
{
    device_t *dev = device_of(h);
    if (!dev || n > 512) { errno = 6; return 0; }
    memcpy(dev->reply, buf, n);
    dev->reply[2] = 0x0C;
    unsigned char head[270];
    int m = n == 10 && buf[5] == 0x8F ? printhead_for(dev->serial, head) : -1;
    if (m == 270) {
        memcpy(dev->reply + n, head, 270);
        dev->len = n + 270;
    } else {
        dev->reply[n] = 1;
        dev->reply[n + 1] = 0;
        dev->len = n + 2;
    }
    *written = (unsigned)n;
    return 1;
}

int ReadFile(intptr_t h, unsigned char *buf, int n, unsigned *read, void *overlapped)
{
    device_t *dev = device_of(h);
    if (!dev) { errno = 6; return 0; }
    int len = dev->len < n ? dev->len : n;
    memcpy(buf, dev->reply, len);
    dev->len = 0;
    *read = (unsigned)len;
    return 1;
}
