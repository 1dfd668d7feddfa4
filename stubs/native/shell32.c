/* Stand-in for Windows shell32.dll on Linux/Mono: ExtractIconEx, which the
 * launcher's IconTools calls to take icons out of .exe/.dll/.ico files.
 *
 * Linux files carry no Windows icon resources this stand-in could read, so it
 * answers "no icon": it extracts none (returns 0) and leaves the caller's
 * arrays as they are, so the code falls back to its own image. */

/* lpszFile arrives as UTF-8 (Mono's default string marshalling); the icon
 * arrays as pointers to the first element, or NULL. */
int ExtractIconEx(const char *lpszFile, int nIconIndex, void **phiconLarge,
                  void **phiconSmall, int nIcons)
{
    (void)lpszFile; (void)nIconIndex; (void)phiconLarge; (void)phiconSmall; (void)nIcons;
    return 0;
}

/* The names Windows exports it under, for declarations that spell them out
 * (the file name is not read, so its encoding does not matter). */
int ExtractIconExA(const char *, int, void **, void **, int) __attribute__((alias("ExtractIconEx")));
int ExtractIconExW(const char *, int, void **, void **, int) __attribute__((alias("ExtractIconEx")));
