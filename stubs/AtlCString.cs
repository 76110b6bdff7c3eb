// Stands in for ATL's CString (CStringT over char) as the native half used it. A NativeString word
// holds the address of its characters; an 8-byte header before them keeps the length (-8) and a
// reference count (-4). Copies share the block and count up, destruction counts down and frees
// the block at zero. A zero word is the empty string. Text crosses in Encoding.Default, the
// encoding that new string(sbyte*) reads.
using System.Text;
using System.Threading;
using ATL;

internal partial class Module1
{
    static unsafe sbyte* emptyChars;

    /// <summary>
    /// Constructs dest (raw memory) from managed text.
    /// </summary>
    internal static unsafe void SetNativeString(NativeString* dest, string text)
    {
        byte[] bytes = Encoding.Default.GetBytes(text ?? "");
        *(int*)dest = 0;
        if (bytes.Length != 0)
        {
            int* header = (int*)@new((uint)(bytes.Length + 9));
            header[0] = bytes.Length;
            header[1] = 1;
            System.Runtime.InteropServices.Marshal.Copy(bytes, 0, (System.IntPtr)(header + 2), bytes.Length);
            *(int*)dest = (int)(header + 2);
        }
    }

    /// <summary>
    /// Copy constructor: dest shares src's characters.
    /// </summary>
    internal static unsafe void CopyConstructString(NativeString* dest, NativeString* src)
    {
        int chars = *(int*)src;
        *(int*)dest = chars;
        if (chars != 0)
        {
            Interlocked.Increment(ref ((int*)chars)[-1]);
        }
    }

    /// <summary>
    /// Destructor: the last holder frees the block.
    /// </summary>
    internal static unsafe void DestroyString(NativeString* str)
    {
        int chars = *(int*)str;
        if (chars != 0 && Interlocked.Decrement(ref ((int*)chars)[-1]) == 0)
        {
            delete((void*)(chars - 8));
        }
    }

    /// <summary>
    /// Assignment: takes src's characters and lets go of the old ones.
    /// </summary>
    internal static unsafe void AssignString(NativeString* dest, NativeString* src)
    {
        NativeString old = *dest;
        CopyConstructString(dest, src);
        DestroyString(&old);
    }

    /// <summary>
    /// GetString: the zero-terminated characters, never null.
    /// </summary>
    internal static unsafe sbyte* GetStringChars(StringKeyFinder* str)
    {
        int chars = *(int*)str;
        if (chars != 0)
        {
            return (sbyte*)chars;
        }
        if (emptyChars == null)
        {
            emptyChars = (sbyte*)@new(1u);
        }
        return emptyChars;
    }

    /// <summary>
    /// IsEmpty.
    /// </summary>
    internal static unsafe bool IsStringEmpty(StringKeyFinder* str)
    {
        return *(int*)str == 0 || ((int*)*(int*)str)[-2] == 0;
    }

    /// <summary>
    /// Compare: below, at or above zero as strcmp orders the bytes.
    /// </summary>
    internal static unsafe int CompareString(NativeString* str, sbyte* psz)
    {
        byte* left = (byte*)GetStringChars((StringKeyFinder*)str);
        byte* right = (byte*)psz;
        while (*left != 0 && *left == *right)
        {
            left++;
            right++;
        }
        return *left - *right;
    }
}
