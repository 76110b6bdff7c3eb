// Stands in for the Win32 calls the native half made: directories, interlocked counts, pointer
// encoding and the DLL loader. LoadLibraryA knows the stand-in libraries in this folder by file
// name; a handle is a real heap block that counts its loads and is freed by the last FreeLibrary.
// FreeLibrary of a handle that is not loaded fails, as Win32 does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.VisualC;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct HINSTANCE__
{
}

internal partial class Module1
{
    static readonly nuint pointerCookie = (nuint)new Random().Next(1, int.MaxValue) << 3;
    static readonly Dictionary<string, Func<string, IntPtr>> libraryExports = new Dictionary<string, Func<string, IntPtr>>(StringComparer.OrdinalIgnoreCase)
    {
        [ReportExchange.SteelPicLibrary.FileName] = SteelPicDrawLibrary.GetExport,
    };
    // Loaded handle -> file name; the handle block holds the load count.
    static readonly Dictionary<nint, string> loadedLibraries = new Dictionary<nint, string>();

    internal static unsafe int PathIsDirectoryA(sbyte* path)
    {
        return Directory.Exists(new string(path)) ? 1 : 0;
    }

    /// <summary>
    /// Makes one folder; fails when it exists or its parent does not.
    /// </summary>
    internal static unsafe int CreateDirectoryA(sbyte* path, int securityAttributes)
    {
        string folder = Path.GetFullPath(new string(path));
        if (Directory.Exists(folder) || File.Exists(folder) || !Directory.Exists(Path.GetDirectoryName(folder)))
        {
            return 0;
        }
        Directory.CreateDirectory(folder);
        return 1;
    }

    internal static unsafe int InterlockedIncrement(int* addend)
    {
        return Interlocked.Increment(ref *addend);
    }

    internal static unsafe int InterlockedIncrement(int addend)
    {
        return InterlockedIncrement((int*)addend);
    }

    internal static unsafe int InterlockedDecrement(int* addend)
    {
        return Interlocked.Decrement(ref *addend);
    }

    internal static unsafe void* EncodePointer(void* pointer)
    {
        return (void*)((nuint)pointer ^ pointerCookie);
    }

    internal static unsafe void* DecodePointer(void* pointer)
    {
        return EncodePointer(pointer);
    }

    internal static unsafe HINSTANCE__* LoadLibraryA(sbyte* fileName)
    {
        string name = Path.GetFileName(new string(fileName));
        lock (loadedLibraries)
        {
            if (!libraryExports.ContainsKey(name))
            {
                return null;
            }
            foreach (KeyValuePair<nint, string> library in loadedLibraries)
            {
                if (library.Value.Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    ++*(int*)library.Key;
                    return (HINSTANCE__*)library.Key;
                }
            }
            int* handle = (int*)@new(4u);
            *handle = 1;
            loadedLibraries.Add((nint)handle, name);
            return (HINSTANCE__*)handle;
        }
    }

    internal static unsafe void* GetProcAddress(HINSTANCE__* module, sbyte* procName)
    {
        lock (loadedLibraries)
        {
            return loadedLibraries.TryGetValue((nint)module, out string name) ? (void*)libraryExports[name](new string(procName)) : null;
        }
    }

    internal static unsafe int FreeLibrary(HINSTANCE__* module)
    {
        lock (loadedLibraries)
        {
            if (!loadedLibraries.ContainsKey((nint)module))
            {
                return 0;
            }
            if (--*(int*)module == 0)
            {
                loadedLibraries.Remove((nint)module);
                delete(module);
            }
            return 1;
        }
    }
}
