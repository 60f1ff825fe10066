/* Stand-in for Windows' user32.dll, which Linux lacks: Mono loads this
   libuser32.so for LoginForm's DllImports. It holds only the entry points
   LoginForm calls, each returning at once; moving a window by its caption
   is the Windows window manager's work and is not rebuilt here. */
#include <stdint.h>

int ReleaseCapture(void)
{
    return 1;
}

intptr_t SendMessage(void *hwnd, int msg, intptr_t wp, intptr_t lp)
{
    return 0;
}
