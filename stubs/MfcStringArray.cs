// Stands in for MFC's CStringArray as the native half used it: a 20-byte object whose word 1 is
// the element block, word 2 the size, word 3 the capacity and word 4 the grow step (word 0 is
// the vtable slot, unused here). Elements are NativeString words.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using ATL;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 20)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct CStringArray
{
    public unsafe int GetCount()
    {
        fixed (CStringArray* array = &this)
        {
            return Module1.GetArraySize(array);
        }
    }

    public unsafe NativeString* GetData()
    {
        fixed (CStringArray* array = &this)
        {
            return (NativeString*)((int*)array)[1];
        }
    }
}

internal partial class Module1
{
    /// <summary>
    /// Constructor.
    /// </summary>
    internal static unsafe void ConstructStringArray(CStringArray* array)
    {
        for (int i = 0; i < 5; i++)
        {
            ((int*)array)[i] = 0;
        }
    }

    /// <summary>
    /// Destructor: destroys every element and frees the block.
    /// </summary>
    internal static unsafe void DestroyStringArray(CStringArray* array)
    {
        SetStringArraySize(array, 0, -1);
    }

    /// <summary>
    /// SetSize: new elements are empty strings, dropped ones are destroyed. A grow step below
    /// zero keeps the current one; growth past the capacity adds the step, or size/8 between 4
    /// and 1024 when no step is set.
    /// </summary>
    internal static unsafe void SetStringArraySize(CStringArray* array, int newSize, int growBy)
    {
        int* words = (int*)array;
        if (newSize < 0)
        {
            AfxThrowInvalidArgException();
        }
        if (growBy >= 0)
        {
            words[4] = growBy;
        }
        NativeString* data = (NativeString*)words[1];
        for (int i = newSize; i < words[2]; i++)
        {
            DestroyString(data + i);
        }
        if (newSize == 0)
        {
            delete(data);
            words[1] = words[3] = 0;
        }
        else if (newSize > words[3])
        {
            int step = words[4] > 0 ? words[4] : Math.Min(1024, Math.Max(4, words[2] / 8));
            int capacity = Math.Max(newSize, words[3] + step);
            NativeString* grown = (NativeString*)@new((uint)capacity * 4u);
            memmove(grown, data, (uint)words[2] * 4u);
            delete(data);
            words[1] = (int)grown;
            words[3] = capacity;
        }
        else
        {
            for (int i = words[2]; i < newSize; i++)
            {
                *(int*)(data + i) = 0;
            }
        }
        words[2] = newSize;
    }

    /// <summary>
    /// Append: copies every element of source to the end; returns the first new index.
    /// </summary>
    internal static unsafe int AppendStringArray(CStringArray* array, CStringArray* source)
    {
        if (array == source)
        {
            AfxThrowInvalidArgException();
        }
        int first = GetArraySize(array);
        int count = GetArraySize(source);
        SetStringArraySize(array, first + count, -1);
        for (int i = 0; i < count; i++)
        {
            AssignString(GetArrayElement(array, first + i), GetArrayElement(source, i));
        }
        return first;
    }

    /// <summary>
    /// SetAtGrow: grows the array to reach index, then assigns the element.
    /// </summary>
    internal static unsafe void SetStringArrayAtGrow(CStringArray* array, int index, NativeString* newElement)
    {
        if (index < 0)
        {
            AfxThrowInvalidArgException();
        }
        if (index >= GetArraySize(array))
        {
            SetStringArraySize(array, index + 1, -1);
        }
        AssignString(GetArrayElement(array, index), newElement);
    }

    internal static void AfxThrowInvalidArgException()
    {
        throw new ArgumentException("Invalid argument.");
    }
}
