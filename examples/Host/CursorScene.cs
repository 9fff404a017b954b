using System;
using UnityEngine;
using WinAPI;

/// <summary>
/// The colour under the pointer of the X display that DISPLAY names, read through GDI.
/// </summary>
static class CursorScene
{
    public static void Run(Inputs inputs)
    {
        if (!GDI.GetCursorPos(out POINT pt))
        {
            Console.Error.WriteLine("no pointer: DISPLAY must name an X display");
            return;
        }
        Color32 colour = GDI.GetColorFromCursor();
        Console.WriteLine($"pointer at ({pt.X}, {pt.Y}): colour {colour}, #{colour.r:X2}{colour.g:X2}{colour.b:X2}");
    }
}
