// Stand-in for the Windows screen calls that WinAPI/GDI.cs imports from User32.dll and gdi32.dll
// (GetDC, ReleaseDC, GetCursorPos, GetPixel), done for real against this machine's X display (the
// one DISPLAY names). A DC is a connection to that display, and every DC is the whole screen's:
// its root window, in the coordinates the pointer is reported in. Assembly-CSharp.csproj builds it
// and copies it out under a name the runtime loads for each DllImport.
#include <stdint.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

#define CLR_INVALID 0xFFFFFFFFu

typedef struct { int32_t x, y; } POINT;

void *GetDC(void *hWnd)
{
	return XOpenDisplay(NULL);
}

int ReleaseDC(void *hWnd, void *hDC)
{
	if (hDC == NULL)
		return 0;
	XCloseDisplay(hDC);
	return 1;
}

int GetCursorPos(POINT *pt)
{
	Display *display = XOpenDisplay(NULL);
	if (display == NULL)
		return 0;
	Window root, child;
	int x, y, wx, wy;
	unsigned int mask;
	Bool same = XQueryPointer(display, DefaultRootWindow(display), &root, &child, &x, &y, &wx, &wy, &mask);
	XCloseDisplay(display);
	if (!same)
		return 0;
	pt->x = x;
	pt->y = y;
	return 1;
}

// The colour packed as 0x00BBGGRR, or CLR_INVALID for a point off the screen.
uint32_t GetPixel(void *hDC, int x, int y)
{
	Display *display = hDC;
	if (display == NULL)
		return CLR_INVALID;
	int screen = DefaultScreen(display);
	if (x < 0 || y < 0 || x >= DisplayWidth(display, screen) || y >= DisplayHeight(display, screen))
		return CLR_INVALID;
	XImage *image = XGetImage(display, RootWindow(display, screen), x, y, 1, 1, AllPlanes, ZPixmap);
	if (image == NULL)
		return CLR_INVALID;
	XColor colour;
	colour.pixel = XGetPixel(image, 0, 0);
	XDestroyImage(image);
	XQueryColor(display, DefaultColormap(display, screen), &colour);
	return (uint32_t)(colour.blue >> 8) << 16 | (uint32_t)(colour.green >> 8) << 8 | (colour.red >> 8);
}
