/* user32.c - stand-in for the user32/gdi32 calls used to read the screen DPI.
 *
 * Not a real display: always reports 96 DPI.
 */
#define LOGPIXELSX 88
#define LOGPIXELSY 90

void *GetDC(void *hwnd)
{
    (void)hwnd;
    return (void *)1;
}

int GetDeviceCaps(void *hdc, int index)
{
    (void)hdc;
    return (index == LOGPIXELSX || index == LOGPIXELSY) ? 96 : 0;
}

int ReleaseDC(void *hwnd, void *hdc)
{
    (void)hwnd;
    (void)hdc;
    return 1;
}
