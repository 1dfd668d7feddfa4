/* Stand-in for Windows gdi32.dll on Linux/Mono: the memory device contexts
 * FrmLauncher.SetBitmap uses to hand a frame to UpdateLayeredWindow
 * (CreateCompatibleDC, SelectObject, DeleteObject, DeleteDC).
 *
 * A DC is an sl_dc (dc.h) that remembers the bitmap selected into it; the
 * user32 stand-in reads it from there. Under Mono an HBITMAP is a libgdiplus
 * GpBitmap* (Bitmap.GetHbitmap clones the image), so DeleteObject frees it
 * with GdipDisposeImage. Mono's own config maps gdi32.dll to libgdiplus,
 * which lacks these functions: SLauncher.exe.config maps it here instead. */
#include <dlfcn.h>
#include <pthread.h>
#include <stdlib.h>
#include "dc.h"

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static sl_dc *memory_dcs; /* live DCs made by CreateCompatibleDC */

static int live_memory_dc(sl_dc *d)
{
    for (sl_dc *p = memory_dcs; p; p = p->next)
        if (p == d)
            return 1;
    return 0;
}

static int selected_somewhere(void *bitmap)
{
    for (sl_dc *p = memory_dcs; p; p = p->next)
        if (p->bitmap == bitmap)
            return 1;
    return 0;
}

/* A memory DC "compatible" with hdc (the screen when hdc is NULL). */
void *CreateCompatibleDC(void *hdc)
{
    if (hdc && !sl_dc_get(hdc))
        return 0;
    sl_dc *d = calloc(1, sizeof *d);
    if (!d)
        return 0;
    d->bitmap = SL_STOCK_BITMAP;
    d->magic = SL_DC_MAGIC;
    d->kind = SL_DC_MEMORY;
    pthread_mutex_lock(&lock);
    d->next = memory_dcs;
    memory_dcs = d;
    pthread_mutex_unlock(&lock);
    return d;
}

/* Selects a bitmap into a memory DC and returns the one it replaces, or NULL
 * on failure: not a memory DC, no object, or a bitmap already selected into
 * another DC (a bitmap can be in one DC at a time, as on Windows). */
void *SelectObject(void *hdc, void *obj)
{
    void *old = 0;
    pthread_mutex_lock(&lock);
    sl_dc *d = hdc;
    if (live_memory_dc(d) && obj &&
        (obj == d->bitmap || obj == SL_STOCK_BITMAP || !selected_somewhere(obj))) {
        old = d->bitmap;
        d->bitmap = obj;
    }
    pthread_mutex_unlock(&lock);
    return old;
}

typedef int (*dispose_fn)(void *image);

static int dispose_image(void *image)
{
    static dispose_fn dispose;
    if (!dispose) {
        void *lib = dlopen("libgdiplus.so.0", RTLD_NOW | RTLD_GLOBAL);
        if (!lib)
            lib = dlopen("libgdiplus.so", RTLD_NOW | RTLD_GLOBAL);
        if (lib)
            dispose = (dispose_fn)dlsym(lib, "GdipDisposeImage");
        if (!dispose)
            return 0;
    }
    return dispose(image) == 0; /* Ok */
}

/* Frees a bitmap. Fails for NULL, for a DC, and for a bitmap still selected
 * into a DC; the stock bitmap is never freed. */
int DeleteObject(void *obj)
{
    int ok;
    if (!obj)
        return 0;
    if (obj == SL_STOCK_BITMAP)
        return 1;
    pthread_mutex_lock(&lock);
    ok = !live_memory_dc(obj) && !selected_somewhere(obj);
    pthread_mutex_unlock(&lock);
    return ok ? dispose_image(obj) : 0;
}

/* Frees a memory DC (not the bitmap selected into it). */
int DeleteDC(void *hdc)
{
    int found = 0;
    pthread_mutex_lock(&lock);
    for (sl_dc **pp = &memory_dcs; *pp; pp = &(*pp)->next)
        if (*pp == hdc) {
            *pp = (*pp)->next;
            found = 1;
            break;
        }
    pthread_mutex_unlock(&lock);
    if (!found)
        return 0;
    sl_dc *d = hdc;
    d->magic = 0;
    free(d);
    return 1;
}
