/*
 * Reads the screen colour under the mouse cursor on Windows through P/Invoke into user32 and
 * gdi32. It gets the cursor position, takes the whole-screen device context, reads one pixel and
 * then releases that context.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using UnityEngine;

namespace WinAPI
{
    public static class GDI
    {
        // 获取屏幕的DC Handle
        [DllImport("User32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        // 通过DC Handle获取对应屏幕上某点的颜色
        [DllImport("gdi32.dll")]
        public static extern UInt32 GetPixel(IntPtr hDC, int XPos, int YPos);

        // 释放DC
        [DllImport("User32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        // 获取鼠标位置
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool GetCursorPos(out POINT pt);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Color32 GetColorFromCursor()
        {
            GetCursorPos(out POINT pt);
            IntPtr screen_dc = GetDC(IntPtr.Zero);
            UInt32 rgb = GetPixel(screen_dc, pt.X, pt.Y);
            ReleaseDC(IntPtr.Zero, screen_dc);
            // GetPixel returns a COLORREF laid out as 0x00BBGGRR, so red is the low byte and blue
            // is bits 16–23. A failed read returns CLR_INVALID (0xFFFFFFFF), which comes out as
            // white. Alpha is fixed at 255.
            byte b = (byte)(rgb >> 16);
            byte g = (byte)(rgb >> 8);
            byte r = (byte)(rgb >> 0);
            byte a = 255;
            return new Color32(r, g, b, a);
        }
    }
}
