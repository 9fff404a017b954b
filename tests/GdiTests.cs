/*
 * Starts a private Xvfb server for each test instance, points DISPLAY at it, paints a known colour
 * under the pointer with raw Xlib calls, and checks that GDI.GetColorFromCursor reads that colour
 * back. With -displayfd 1, Xvfb picks a free display and prints its number on standard output once
 * it is ready, so the constructor's read also waits for the server.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using UnityEngine;
using WinAPI;
using Xunit;

/// <summary>
/// GDI on an X server of the test's own: Xvfb with a black root, on a display number it picks.
/// </summary>
public class GdiTests : IDisposable
{
    readonly Process xvfb = Process.Start(new ProcessStartInfo("Xvfb", "-displayfd 1 -br -screen 0 320x240x24 -nolisten tcp") { RedirectStandardOutput = true, RedirectStandardError = true });

    public GdiTests()
    {
        // setenv from libc changes the native environment, which Xlib reads when XOpenDisplay is
        // given null.
        setenv("DISPLAY", ":" + xvfb.StandardOutput.ReadLine(), 1);
    }

    public void Dispose()
    {
        xvfb.Kill();
        xvfb.WaitForExit();
    }

    [Fact]
    public void GetColorFromCursorReadsThePixelUnderThePointer()
    {
        IntPtr display = XOpenDisplay(null);
        IntPtr root = XDefaultRootWindow(display);
        // The window is 20 by 10 at (40, 30) with background 0x123456. The pointer at (45, 35)
        // falls inside it, while the root around it stays black.
        XMapWindow(display, XCreateSimpleWindow(display, root, 40, 30, 20, 10, 0, 0, 0x123456));
        XWarpPointer(display, IntPtr.Zero, root, 0, 0, 0, 0, 45, 35);
        // Waits until the server has handled the map and the warp, so the pixel is painted before
        // it is read.
        XSync(display, false);
        Assert.Equal(new Color32(0x12, 0x34, 0x56, 255), GDI.GetColorFromCursor());
        XCloseDisplay(display);
    }

    [DllImport("libc")]
    static extern int setenv(string name, string value, int overwrite);

    [DllImport("libX11.so.6")]
    static extern IntPtr XOpenDisplay(string name);

    [DllImport("libX11.so.6")]
    static extern IntPtr XDefaultRootWindow(IntPtr display);

    [DllImport("libX11.so.6")]
    static extern IntPtr XCreateSimpleWindow(IntPtr display, IntPtr parent, int x, int y, uint width, uint height, uint border, ulong borderPixel, ulong background);

    [DllImport("libX11.so.6")]
    static extern int XMapWindow(IntPtr display, IntPtr window);

    [DllImport("libX11.so.6")]
    static extern int XWarpPointer(IntPtr display, IntPtr from, IntPtr to, int fromX, int fromY, uint fromWidth, uint fromHeight, int x, int y);

    [DllImport("libX11.so.6")]
    static extern int XSync(IntPtr display, bool discard);

    [DllImport("libX11.so.6")]
    static extern int XCloseDisplay(IntPtr display);
}
