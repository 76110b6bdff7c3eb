// Stands in for the OLE and COM-support calls the native half made: BSTR allocation, VARIANT
// init and clear, the _bstr_t text conversions and _com_issue_error, which throws the HRESULT as
// a COMException. A BSTR is a heap block: its byte length in the 4 bytes before the UTF-16 text.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.VisualC;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct _com_error
{
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct tagVARIANT
{
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct _variant_t
{
}

internal partial class Module1
{
    const ushort VT_EMPTY = 0, VT_BSTR = 8;

    internal static void _com_issue_error(int hresult)
    {
        throw new COMException("COM error 0x" + hresult.ToString("X8"), hresult);
    }

    internal static unsafe void VariantInit(tagVARIANT* variant)
    {
        *(ushort*)variant = VT_EMPTY;
    }

    /// <summary>
    /// Frees what the variant owns (a BSTR) and leaves it empty.
    /// </summary>
    internal static unsafe int VariantClear(tagVARIANT* variant)
    {
        if (*(ushort*)variant == VT_BSTR)
        {
            SysFreeString(*(uint*)((byte*)variant + 8));
        }
        *(ushort*)variant = VT_EMPTY;
        return 0;
    }

    internal static unsafe void SysFreeString(uint bstr)
    {
        if (bstr != 0)
        {
            delete((void*)(bstr - 4));
        }
    }

    /// <summary>
    /// ConvertStringToBSTR: a new BSTR holding the narrow text.
    /// </summary>
    internal static unsafe char* ConvertStringToBSTR(sbyte* text)
    {
        if (text == null)
        {
            return null;
        }
        string value = new string(text);
        int* block = (int*)@new((uint)(value.Length * 2 + 6));
        *block = value.Length * 2;
        char* chars = (char*)(block + 1);
        for (int i = 0; i < value.Length; i++)
        {
            chars[i] = value[i];
        }
        return chars;
    }

    /// <summary>
    /// ConvertBSTRToString: a new zero-terminated narrow copy, freed with DeleteNarrowString.
    /// </summary>
    internal static unsafe sbyte* ConvertBSTRToString(int bstr)
    {
        if (bstr == 0)
        {
            return null;
        }
        byte[] bytes = Encoding.Default.GetBytes(new string((char*)bstr, 0, ((int*)bstr)[-1] / 2));
        byte* narrow = (byte*)@new((uint)bytes.Length + 1u);
        Marshal.Copy(bytes, 0, (System.IntPtr)narrow, bytes.Length);
        return (sbyte*)narrow;
    }

    /// <summary>
    /// delete[] of a narrow copy made by ConvertBSTRToString.
    /// </summary>
    internal static unsafe void DeleteNarrowString(uint narrow)
    {
        delete((void*)narrow);
    }
}
