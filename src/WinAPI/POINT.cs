/*
 * Two ints laid out in declaration order for native interop.
 */
using System.Runtime.InteropServices;

namespace WinAPI
{
    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public int X;

        public int Y;
    }
}
