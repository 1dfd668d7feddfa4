/* Stand-in for the BASS audio library (bass.dll, libbass.so) on Linux/Mono,
 * for sTabPlay's BASS class: no sound is made and no network is touched, but
 * the channels keep real state.
 *
 * A file stream lasts as long as its audio would play: a WAV file's length
 * comes from its RIFF header (data chunk size over byte rate), any other
 * file plays at 16,000 bytes a second. A URL stream plays until freed. A
 * channel is playing from BASS_ChannelPlay until its length has elapsed, then
 * stopped. BASS_Pause stops every channel's clock (they report paused) until
 * BASS_Start. Levels are read from the file at the play position: the peaks
 * of 16-bit PCM WAV samples, else the spread of the bytes; never 0 while
 * playing. Positions are in bytes of audio elapsed. */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>

enum { BASS_ACTIVE_STOPPED = 0, BASS_ACTIVE_PLAYING = 1, BASS_ACTIVE_PAUSED = 3 };
#define BASS_UNICODE 0x80000000u
#define OTHER_RATE 16000 /* bytes a second of a file that is not a WAV */

typedef struct chan {
    uint32_t handle;
    int playing;          /* started and not stopped or ended */
    int64_t length;       /* bytes of audio; -1 for a URL stream (endless) */
    int64_t rate;         /* bytes of audio a second */
    double played;        /* seconds played before `since` */
    double since;         /* when the clock last started */
    FILE *file;           /* the audio data, from data_start on, or */
    const unsigned char *mem; /* the caller's memory (BASS_StreamCreateFile mem) */
    int64_t data_start;
    int pcm16, channels;  /* 16-bit PCM WAV: levels from the samples */
    struct chan *next;
} chan;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static chan *channels;
static uint32_t last_handle;
static int initialized, output_paused;

static double now(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return t.tv_sec + t.tv_nsec / 1e9;
}

static chan *find(uint32_t h)
{
    for (chan *c = channels; c; c = c->next)
        if (c->handle == h)
            return c;
    return NULL;
}

static int running(const chan *c)
{
    return c->playing && !output_paused;
}

/* Seconds played so far; stops a channel whose length has elapsed. */
static double elapsed(chan *c)
{
    double t = c->played + (running(c) ? now() - c->since : 0);
    if (c->length >= 0 && t * c->rate >= c->length) {
        t = (double)c->length / c->rate;
        c->played = t;
        c->playing = 0;
    }
    return t;
}

/* Folds the running clock into `played`, before a change of state. */
static void settle(chan *c)
{
    c->played = elapsed(c);
    c->since = now();
}

static int64_t position(chan *c)
{
    int64_t p = (int64_t)(elapsed(c) * c->rate);
    return c->length >= 0 && p > c->length ? c->length : p;
}

static uint32_t le32(const unsigned char *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }
static unsigned le16(const unsigned char *p) { return p[0] | p[1] << 8; }

/* n bytes of the stream's data from byte `at` (relative to data_start). */
static size_t read_at(chan *c, int64_t at, unsigned char *buf, size_t n)
{
    if (c->mem) {
        memcpy(buf, c->mem + c->data_start + at, n);
        return n;
    }
    if (!c->file || fseeko(c->file, c->data_start + at, SEEK_SET))
        return 0;
    return fread(buf, 1, n, c->file);
}

/* Reads a RIFF/WAVE header from the start of the stream (size bytes long);
 * sets length, rate, data_start and the PCM fields if it is one. */
static void read_wav_header(chan *c, int64_t size)
{
    unsigned char h[12], ck[24];
    int64_t at = 12, rate = 0;
    if (size < 44 || read_at(c, 0, h, 12) != 12 || memcmp(h, "RIFF", 4) || memcmp(h + 8, "WAVE", 4))
        return;
    while (at + 8 <= size && read_at(c, at, ck, 8) == 8) {
        int64_t len = le32(ck + 4);
        if (!memcmp(ck, "fmt ", 4) && len >= 16 && at + 24 <= size && read_at(c, at + 8, ck + 8, 16) == 16) {
            unsigned tag = le16(ck + 8), bits = le16(ck + 22);
            c->channels = le16(ck + 10);
            rate = le32(ck + 16);
            c->pcm16 = (tag == 1 || tag == 0xFFFE) && bits == 16 && c->channels > 0;
        } else if (!memcmp(ck, "data", 4)) {
            if (rate <= 0)
                break;
            c->data_start += at + 8;
            c->length = len < size - at - 8 ? len : size - at - 8;
            c->rate = rate;
            return;
        }
        at += 8 + len + (len & 1);
    }
    c->pcm16 = 0;
}

static chan *new_channel(void)
{
    chan *c = calloc(1, sizeof *c);
    if (!c)
        return NULL;
    c->handle = ++last_handle ? last_handle : ++last_handle;
    c->rate = OTHER_RATE;
    c->next = channels;
    channels = c;
    return c;
}

static void free_channel(chan *c)
{
    for (chan **pp = &channels; *pp; pp = &(*pp)->next)
        if (*pp == c) {
            *pp = c->next;
            break;
        }
    if (c->file)
        fclose(c->file);
    free(c);
}

/* A UTF-16 string (BASS_UNICODE) as UTF-8, in a new buffer. */
static char *utf8(const uint16_t *s)
{
    size_t n = 0, o = 0;
    while (s[n])
        n++;
    char *out = malloc(n * 3 + 1);
    for (size_t i = 0; out && i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80)
            out[o++] = c;
        else if (c < 0x800)
            out[o++] = 0xC0 | c >> 6, out[o++] = 0x80 | (c & 0x3F);
        else if (c < 0x10000)
            out[o++] = 0xE0 | c >> 12, out[o++] = 0x80 | (c >> 6 & 0x3F), out[o++] = 0x80 | (c & 0x3F);
        else
            out[o++] = 0xF0 | c >> 18, out[o++] = 0x80 | (c >> 12 & 0x3F),
            out[o++] = 0x80 | (c >> 6 & 0x3F), out[o++] = 0x80 | (c & 0x3F);
    }
    if (out)
        out[o] = 0;
    return out;
}

/* --- the BASS functions (BOOL is a 4-byte int) --- */

int BASS_Init(int device, uint32_t freq, uint32_t flags, void *win, uint32_t guid)
{
    (void)device; (void)freq; (void)flags; (void)win; (void)guid;
    pthread_mutex_lock(&lock);
    if (!initialized)
        output_paused = 0;
    initialized = 1;
    pthread_mutex_unlock(&lock);
    return 1;
}

/* Frees every channel too. */
int BASS_Free(void)
{
    pthread_mutex_lock(&lock);
    while (channels)
        free_channel(channels);
    initialized = 0;
    pthread_mutex_unlock(&lock);
    return 1;
}

/* A stream of a readable file (or of `length` bytes of memory when mem);
 * 0 if it cannot be read or BASS_Init has not been called. */
uint32_t BASS_StreamCreateFile(int mem, const void *file, uint32_t offset, uint32_t length, uint32_t flags)
{
    uint32_t h = 0;
    int64_t size;
    struct stat st;
    FILE *f = NULL;
    char *name = NULL;

    if (!file)
        return 0;
    if (!mem) {
        name = (flags & BASS_UNICODE) ? utf8(file) : strdup(file);
        f = name ? fopen(name, "rb") : NULL;
        free(name);
        if (!f || fstat(fileno(f), &st) || !S_ISREG(st.st_mode) || offset > st.st_size) {
            if (f)
                fclose(f);
            return 0;
        }
        size = st.st_size - offset;
        if (length && length < size)
            size = length;
    } else if (!length)
        return 0;
    else
        size = length;

    pthread_mutex_lock(&lock);
    chan *c = initialized ? new_channel() : NULL;
    if (c) {
        c->file = f;
        c->mem = mem ? (const unsigned char *)file : NULL;
        c->data_start = offset;
        c->length = size;
        read_wav_header(c, size);
        h = c->handle;
        f = NULL;
    }
    pthread_mutex_unlock(&lock);
    if (f)
        fclose(f);
    return h;
}

/* An internet stream: it is not fetched, it just plays until freed. */
uint32_t BASS_StreamCreateURL(const void *url, int offset, int flags, void *proc, int user)
{
    (void)offset; (void)proc; (void)user;
    uint32_t h = 0;
    char *u = url ? ((flags & BASS_UNICODE) ? utf8(url) : strdup(url)) : NULL;
    int ok = u && strstr(u, "://") && strstr(u, "://") != u;
    free(u);
    pthread_mutex_lock(&lock);
    chan *c = ok && initialized ? new_channel() : NULL;
    if (c) {
        c->length = -1;
        h = c->handle;
    }
    pthread_mutex_unlock(&lock);
    return h;
}

/* Starts (or resumes) a channel; from the start when restart is set or it
 * has ended. While the output is paused (BASS_Pause) it waits, paused. */
int BASS_ChannelPlay(uint32_t handle, int restart)
{
    pthread_mutex_lock(&lock);
    chan *c = find(handle);
    if (c) {
        settle(c);
        if (restart || (c->length >= 0 && position(c) >= c->length))
            c->played = 0;
        c->playing = 1;
    }
    pthread_mutex_unlock(&lock);
    return c != NULL;
}

/* Stops a channel where it is; BASS_ChannelPlay resumes it. */
int BASS_ChannelStop(uint32_t handle)
{
    pthread_mutex_lock(&lock);
    chan *c = find(handle);
    if (c) {
        settle(c);
        c->playing = 0;
    }
    pthread_mutex_unlock(&lock);
    return c != NULL;
}

int BASS_StreamFree(uint32_t handle)
{
    pthread_mutex_lock(&lock);
    chan *c = find(handle);
    if (c)
        free_channel(c);
    pthread_mutex_unlock(&lock);
    return c != NULL;
}

int BASS_ChannelIsActive(uint32_t handle)
{
    int state = BASS_ACTIVE_STOPPED;
    pthread_mutex_lock(&lock);
    chan *c = find(handle);
    if (c) {
        elapsed(c);
        if (c->playing)
            state = output_paused ? BASS_ACTIVE_PAUSED : BASS_ACTIVE_PLAYING;
    }
    pthread_mutex_unlock(&lock);
    return state;
}

/* Pauses the output: every channel's clock stops. The C# declares long. */
long long BASS_Pause(void)
{
    pthread_mutex_lock(&lock);
    int ok = initialized;
    if (ok && !output_paused) {
        for (chan *c = channels; c; c = c->next)
            settle(c);
        output_paused = 1;
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

/* Resumes the output paused by BASS_Pause. */
long long BASS_Start(void)
{
    pthread_mutex_lock(&lock);
    int ok = initialized;
    if (ok && output_paused) {
        output_paused = 0;
        for (chan *c = channels; c; c = c->next)
            c->since = now();
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

/* Peak of one side, 0..32768, over the 20 ms of data at the position. */
static unsigned level_of(chan *c, int64_t pos, int side)
{
    unsigned char buf[4096];
    int64_t want = c->rate / 50, peak = 0, sum = 0;
    if (c->length < 0) { /* a URL stream has no data here: a slow swell */
        int64_t ms = (int64_t)(elapsed(c) * 1000) + side * 300;
        return 4000 + (unsigned)(ms % 2000 < 1000 ? ms % 1000 : 1000 - ms % 1000) * 24;
    }
    if (want > (int64_t)sizeof buf)
        want = sizeof buf;
    if (c->pcm16)
        pos -= pos % (2 * c->channels); /* whole sample frames */
    if (pos + want > c->length)
        want = c->length - pos;
    size_t n = want > 0 ? read_at(c, pos, buf, want) : 0;
    if (c->pcm16) {
        size_t frame = 2 * c->channels;
        int ch = c->channels > 1 ? side : 0;
        for (size_t i = 0; i + frame <= n; i += frame) {
            int v = (int16_t)le16(buf + i + 2 * ch);
            if ((v < 0 ? -v : v) > peak)
                peak = v < 0 ? -v : v;
        }
        return peak > 0 ? (unsigned)peak : 1;
    }
    for (size_t i = 0; i < n; i++)
        sum += buf[i];
    int64_t mean = n ? sum / (int64_t)n : 0;
    sum = 0;
    for (size_t i = 0; i < n; i++) /* how far the bytes stray from their mean */
        sum += buf[i] > mean ? buf[i] - mean : mean - buf[i];
    peak = n ? sum * 256 / (int64_t)n : 0;
    return peak > 32768 ? 32768 : peak > 0 ? (unsigned)peak : 1;
}

/* Left level in the low word, right in the high word; 0 when not playing,
 * 0xFFFFFFFF for an unknown handle. */
uint32_t BASS_ChannelGetLevel(uint32_t handle)
{
    uint32_t level = 0xFFFFFFFFu;
    pthread_mutex_lock(&lock);
    chan *c = find(handle);
    if (c) {
        int64_t pos = position(c);
        level = running(c) ? level_of(c, pos, 0) | level_of(c, pos, 1) << 16 : 0;
    }
    pthread_mutex_unlock(&lock);
    return level;
}

/* The C# passes the handle as IntPtr and no mode: bytes elapsed, or -1. */
int64_t BASS_ChannelGetPosition(uintptr_t handle)
{
    int64_t pos = -1;
    pthread_mutex_lock(&lock);
    chan *c = find((uint32_t)handle);
    if (c)
        pos = position(c);
    pthread_mutex_unlock(&lock);
    return pos;
}

/* Moves to byte pos; fails past the end or for a URL stream. */
int BASS_ChannelSetPosition(uintptr_t handle, int64_t pos)
{
    int ok = 0;
    pthread_mutex_lock(&lock);
    chan *c = find((uint32_t)handle);
    if (c && c->length >= 0 && pos >= 0 && pos <= c->length) {
        c->played = (double)pos / c->rate;
        c->since = now();
        ok = 1;
    }
    pthread_mutex_unlock(&lock);
    return ok;
}
