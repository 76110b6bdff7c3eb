// Stands in for the steel-picture drawing library, a renderer that is not rebuilt here. The Win32
// loader stand-in finds it under SteelPicLibrary.FileName; its one export hands out the library's
// drawing object as an IDrawSteelPic, whose members nothing here calls.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct IDrawSteelPic
{
}

internal static class SteelPicDrawLibrary
{
    static unsafe IDrawSteelPic* drawObject;

    static unsafe IDrawSteelPic* GetDrawSteelPic()
    {
        if (drawObject == null)
        {
            drawObject = (IDrawSteelPic*)Module1.@new(4u);
        }
        return drawObject;
    }

    internal static unsafe IntPtr GetExport(string name)
    {
        return name == ReportExchange.SteelPicLibrary.InterfaceExport ? (IntPtr)(delegate*<IDrawSteelPic*>)&GetDrawSteelPic : IntPtr.Zero;
    }
}
