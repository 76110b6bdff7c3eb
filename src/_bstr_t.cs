using Microsoft.VisualC;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// A 4-byte handle to a shared, reference-counted native string.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct _bstr_t
{
    [SpecialName]
    public unsafe static void CopyAssign(_bstr_t* this_ptr, _bstr_t* rhs)
    {
        // Copies the handle and adds one to the count at offset 8 of the shared data. The previous
        // value in this_ptr is overwritten without being released.
        int data = *(int*)rhs;
        *(int*)this_ptr = data;
        if (data != 0)
        {
            Module1.InterlockedIncrement((int*)(data + 8));
        }
    }

    [SpecialName]
    public unsafe static void Release(_bstr_t* this_ptr)
    {
        // Hands the handle to ReleaseBstrData and then zeroes it, so a second Release does nothing.
        uint data = (uint)(*(int*)this_ptr);
        if (data != 0u)
        {
            Module1.ReleaseBstrData((_bstr_t.Data_t*)data);
            *(int*)this_ptr = 0;
        }
    }

    /// <summary>
    /// The shared block: wide text at +0, cached narrow copy at +4, reference count at +8.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct Data_t
    {
    }
};
