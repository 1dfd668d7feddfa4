/* Stand-in for Windows user32.dll on Linux/Mono: the window calls SLauncher
 * makes (GetDC, ReleaseDC, UpdateLayeredWindow, GetForegroundWindow,
 * GetDesktopWindow, GetShellWindow, GetWindowRect, DestroyIcon), done with
 * X11 on the display Mono's Windows Forms uses.
 *
 * Under Mono a control's Handle is an X11 window id: the "client" window,
 * whose parent is the control's "whole" window; a Form's whole window is its
 * top-level window. UpdateLayeredWindow stands in for the Windows compositor:
 * it gives that top-level window the position and size it is handed, so the
 * bar's area receives the mouse and Mono sees the new bounds, and when the
 * environment variable SLAUNCHER_FRAME names a file it saves the frame (the
 * bitmap selected into the source DC, a libgdiplus GpBitmap* under Mono)
 * there as PNG. The foreground window is the one with the X input focus;
 * there is no shell window. */
#include <X11/Xlib.h>
#include <dlfcn.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "dc.h"

typedef struct { int x, y; } POINT;
typedef struct { int cx, cy; } SIZE;
typedef struct { int left, top, right, bottom; } RECT;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Display *dpy; /* our own connection, opened on first use */

static Display *display(void)
{
    if (!dpy)
        dpy = XOpenDisplay(NULL);
    return dpy;
}

/* X errors on our connection (a stale window id, say) are caught here
 * instead of going to the process's handler; others are passed on. */
static int x_error;
static XErrorHandler previous_handler;

static int trap(Display *d, XErrorEvent *e)
{
    if (d == dpy) {
        x_error = e->error_code;
        return 0;
    }
    return previous_handler ? previous_handler(d, e) : 0;
}

static void trap_begin(void)
{
    XSync(dpy, False);
    x_error = 0;
    previous_handler = XSetErrorHandler(trap);
}

static int trap_end(void) /* the error seen, 0 if none */
{
    XSync(dpy, False);
    XSetErrorHandler(previous_handler);
    return x_error;
}

/* The window holding w: Mono's whole window for a handle (the client
 * window), or w itself when it sits directly on the root. 0 if w is gone. */
static Window outer_window(Window w)
{
    Window root = 0, parent = 0, *children = 0;
    unsigned int n = 0;
    if (!XQueryTree(dpy, w, &root, &parent, &children, &n))
        return 0;
    if (children)
        XFree(children);
    return (parent && parent != root) ? parent : w;
}

/* --- libgdiplus, already loaded by Mono's System.Drawing --- */

typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } CLSID;
static const CLSID png_encoder = /* {557CF406-1A04-11D3-9A73-0000F81EF32E} */
    { 0x557CF406, 0x1A04, 0x11D3, { 0x9A, 0x73, 0x00, 0x00, 0xF8, 0x1E, 0xF3, 0x2E } };

static struct {
    int (*save)(void *image, const uint16_t *file, const CLSID *enc, const void *params);
    int (*dispose)(void *image);
    int (*width)(void *image, unsigned int *w);
    int (*height)(void *image, unsigned int *h);
    int (*clone_area)(int x, int y, int w, int h, int format, void *src, void **dst);
} gp;

static int gdiplus(void)
{
    if (gp.save)
        return 1;
    void *lib = dlopen("libgdiplus.so.0", RTLD_NOW | RTLD_GLOBAL);
    if (!lib)
        lib = dlopen("libgdiplus.so", RTLD_NOW | RTLD_GLOBAL);
    if (!lib)
        return 0;
    *(void **)&gp.dispose = dlsym(lib, "GdipDisposeImage");
    *(void **)&gp.width = dlsym(lib, "GdipGetImageWidth");
    *(void **)&gp.height = dlsym(lib, "GdipGetImageHeight");
    *(void **)&gp.clone_area = dlsym(lib, "GdipCloneBitmapAreaI");
    *(void **)&gp.save = dlsym(lib, "GdipSaveImageToFile");
    return gp.save && gp.dispose && gp.width && gp.height && gp.clone_area;
}

/* UTF-8 to NUL-terminated UTF-16, as GDI+ wants file names. */
static uint16_t *utf16(const char *s)
{
    size_t n = strlen(s), o = 0;
    uint16_t *out = malloc((n + 1) * sizeof *out);
    const unsigned char *p = (const unsigned char *)s;
    if (!out)
        return 0;
    while (*p) {
        uint32_t c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more)
            c &= 0x3F >> more;
        while (more-- && (*p & 0xC0) == 0x80)
            c = (c << 6) | (*p++ & 0x3F);
        if (c >= 0x10000) {
            c -= 0x10000;
            out[o++] = 0xD800 | (c >> 10);
            out[o++] = 0xDC00 | (c & 0x3FF);
        } else
            out[o++] = (uint16_t)c;
    }
    out[o] = 0;
    return out;
}

/* Saves the part of bitmap at src of size size (the whole bitmap when they are
 * NULL) as PNG to path, through a temporary file renamed into place so that a
 * reader never sees half a frame. */
static void save_frame(void *bitmap, const POINT *src, const SIZE *size, const char *path)
{
    unsigned int bw = 0, bh = 0;
    void *image = bitmap, *clone = 0;
    if (!gdiplus() || gp.width(bitmap, &bw) || gp.height(bitmap, &bh))
        return;
    int x = src ? src->x : 0, y = src ? src->y : 0;
    int w = size ? size->cx : (int)bw, h = size ? size->cy : (int)bh;
    if (x || y || (unsigned)w != bw || (unsigned)h != bh) {
        if (gp.clone_area(x, y, w, h, 0x0026200A /* 32bpp ARGB */, bitmap, &clone))
            return;
        image = clone;
    }
    char *tmp = malloc(strlen(path) + 6);
    if (tmp) {
        sprintf(tmp, "%s.part", path);
        uint16_t *wtmp = utf16(tmp);
        if (wtmp && gp.save(image, wtmp, &png_encoder, NULL) == 0)
            rename(tmp, path);
        else
            remove(tmp);
        free(wtmp);
        free(tmp);
    }
    if (clone)
        gp.dispose(clone);
}

/* --- the user32 functions --- */

/* A DC for a window, or for the screen when hwnd is NULL. */
void *GetDC(void *hwnd)
{
    sl_dc *d = calloc(1, sizeof *d);
    if (!d)
        return 0;
    d->magic = SL_DC_MAGIC;
    d->kind = SL_DC_WINDOW;
    d->hwnd = (uintptr_t)hwnd;
    return d;
}

int ReleaseDC(void *hwnd, void *hdc)
{
    sl_dc *d = sl_dc_get(hdc);
    if (!d || d->kind != SL_DC_WINDOW || d->hwnd != (uintptr_t)hwnd)
        return 0;
    d->magic = 0;
    free(d);
    return 1;
}

int UpdateLayeredWindow(void *hwnd, void *hdcDst, POINT *pptDst, SIZE *psize,
                        void *hdcSrc, POINT *pptSrc, int crKey, void *pblend, int dwFlags)
{
    (void)hdcDst; (void)crKey; (void)pblend; (void)dwFlags;
    Window client = (Window)(uintptr_t)hwnd, top;
    XWindowAttributes ta, ca;
    int ok = 0;
    if (psize && (psize->cx <= 0 || psize->cy <= 0))
        return 0;

    pthread_mutex_lock(&lock);
    if (client && display()) {
        trap_begin();
        top = outer_window(client);
        if (top && XGetWindowAttributes(dpy, top, &ta) && XGetWindowAttributes(dpy, client, &ca)) {
            int w = psize ? psize->cx : ta.width, h = psize ? psize->cy : ta.height;
            if (pptDst)
                XMoveResizeWindow(dpy, top, pptDst->x, pptDst->y, w, h);
            else
                XResizeWindow(dpy, top, w, h);
            if (top != client) { /* keep the client's margins inside the top window */
                int cw = w - (ta.width - ca.width), ch = h - (ta.height - ca.height);
                XResizeWindow(dpy, client, cw > 0 ? cw : 1, ch > 0 ? ch : 1);
            }
        }
        ok = trap_end() == 0 && top;
    }
    pthread_mutex_unlock(&lock);

    sl_dc *src = sl_dc_get(hdcSrc);
    const char *path = getenv("SLAUNCHER_FRAME");
    if (ok && src && src->bitmap && src->bitmap != SL_STOCK_BITMAP && path && *path)
        save_frame(src->bitmap, pptSrc, psize, path);
    return ok;
}

/* The window that has the X input focus; 0 for None and PointerRoot. */
void *GetForegroundWindow(void)
{
    Window w = None;
    int revert;
    pthread_mutex_lock(&lock);
    if (display())
        XGetInputFocus(dpy, &w, &revert);
    pthread_mutex_unlock(&lock);
    return (void *)(uintptr_t)(w == PointerRoot ? None : w);
}

/* The X root window. */
void *GetDesktopWindow(void)
{
    Window root = 0;
    pthread_mutex_lock(&lock);
    if (display())
        root = DefaultRootWindow(dpy);
    pthread_mutex_unlock(&lock);
    return (void *)(uintptr_t)root;
}

/* There is no Windows shell (Explorer) here. */
void *GetShellWindow(void)
{
    return 0;
}

/* The screen rectangle of the window holding hwnd (see outer_window);
 * 0 and an empty rectangle if there is no such window. */
int GetWindowRect(void *hwnd, RECT *rc)
{
    Window w = (Window)(uintptr_t)hwnd, outer, child;
    XWindowAttributes a;
    int x = 0, y = 0, ok = 0;
    memset(rc, 0, sizeof *rc);
    pthread_mutex_lock(&lock);
    if (w && display()) {
        trap_begin();
        outer = outer_window(w);
        if (outer && XGetWindowAttributes(dpy, outer, &a) &&
            XTranslateCoordinates(dpy, outer, a.root, 0, 0, &x, &y, &child)) {
            rc->left = x;
            rc->top = y;
            rc->right = x + a.width;
            rc->bottom = y + a.height;
            ok = 1;
        }
        if (trap_end()) {
            memset(rc, 0, sizeof *rc);
            ok = 0;
        }
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

/* Under Mono an HICON (Bitmap.GetHicon) is a libgdiplus image. */
int DestroyIcon(void *icon)
{
    return icon && gdiplus() && gp.dispose(icon) == 0;
}
