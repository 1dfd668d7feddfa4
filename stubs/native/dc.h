/* Shared by the Linux/Mono stand-ins for Windows user32.dll and gdi32.dll
 * (user32.c, gdi32.c): what a device-context handle (HDC) points to.
 *
 * An HDC is a pointer to an sl_dc. Its first field is the bitmap currently
 * selected into it (an HBITMAP; under Mono, Bitmap.GetHbitmap hands over a
 * libgdiplus GpBitmap*), so UpdateLayeredWindow in user32 can find the frame
 * that gdi32's SelectObject put into the source DC. */
#ifndef SL_DC_H
#define SL_DC_H

#include <stdint.h>

#define SL_DC_MAGIC 0x43445453u /* "STDC" */

enum { SL_DC_WINDOW = 1,  /* from GetDC (user32)              */
       SL_DC_MEMORY = 2   /* from CreateCompatibleDC (gdi32)  */ };

typedef struct sl_dc {
    void *bitmap;          /* selected HBITMAP: first field on purpose */
    uint32_t magic;        /* SL_DC_MAGIC while the handle is alive    */
    int kind;              /* SL_DC_WINDOW or SL_DC_MEMORY             */
    uintptr_t hwnd;        /* window of a GetDC DC, 0 for the screen   */
    struct sl_dc *next;    /* gdi32's list of live memory DCs          */
} sl_dc;

/* The 1x1 default bitmap a new memory DC holds, as on Windows, so that
 * SelectObject's first call returns a non-zero "old bitmap" that can be
 * selected back. Same value as Windows' stock DEFAULT_BITMAP handle. */
#define SL_STOCK_BITMAP ((void *)(uintptr_t)0x0185000Fu)

/* The sl_dc behind a handle, or NULL if it is not a live DC. */
static inline sl_dc *sl_dc_get(void *h)
{
    sl_dc *d = (sl_dc *)h;
    return (d && d->magic == SL_DC_MAGIC) ? d : 0;
}

#endif
