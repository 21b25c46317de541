/*
 * Stand-in for user32.dll, the Windows window manager, which is a host not rebuilt here. Built as
 * libuser32.so beside the program, where Mono finds it for [DllImport("user32.dll")].
 * MyMessageBox and ColumnChooserForm drag their borderless windows by releasing the mouse capture
 * and sending WM_NCLBUTTONDOWN with HT_CAPTION; these two functions answer as Windows does when
 * there is nothing to move, so the window stays where it is.
 */
#include <stdint.h>

int ReleaseCapture(void)
{
    return 1;
}

intptr_t SendMessage(intptr_t hWnd, unsigned int Msg, int wParam, int lParam)
{
    return 0;
}
