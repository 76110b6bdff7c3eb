// Stands in for boost::any as the native half used it (the values of a report row). An any is a
// 4-byte word holding the address of its holder, zero when empty. A holder is a heap block: the
// value's type id at +0, the value's size at +4 and the value at +8. A NativeString value is
// shared on copy and destroyed with the holder. any_cast of another type throws, as boost does.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using ATL;

namespace boost
{
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct any
    {
        static readonly List<Type> typeIds = new List<Type>();

        static int TypeId(Type type)
        {
            lock (typeIds)
            {
                if (!typeIds.Contains(type))
                {
                    typeIds.Add(type);
                }
                return typeIds.IndexOf(type) + 1;
            }
        }

        static unsafe byte* NewHolder(Type type, int size, any* dest)
        {
            byte* holder = (byte*)Module1.@new((uint)(8 + size));
            *(int*)holder = TypeId(type);
            *(int*)(holder + 4) = size;
            *(int*)dest = (int)holder;
            return holder + 8;
        }

        internal static unsafe void Set<T>(any* dest, T value) where T : unmanaged
        {
            *(T*)NewHolder(typeof(T), sizeof(T), dest) = value;
        }

        internal static unsafe void SetString(any* dest, string text)
        {
            Module1.SetNativeString((NativeString*)NewHolder(typeof(NativeString), 4, dest), text);
        }

        /// <summary>
        /// Copy constructor: dest gets a clone of src's holder.
        /// </summary>
        internal static unsafe void Copy(any* dest, any* src)
        {
            byte* holder = (byte*)*(int*)src;
            *(int*)dest = 0;
            if (holder != null)
            {
                byte* value = NewHolder(typeIds[*(int*)holder - 1], *(int*)(holder + 4), dest);
                Module1.memmove(value, holder + 8, (uint)*(int*)(holder + 4));
                if (*(int*)holder == TypeId(typeof(NativeString)))
                {
                    Module1.CopyConstructString((NativeString*)value, (NativeString*)(holder + 8));
                }
            }
        }

        /// <summary>
        /// Destructor: frees the holder and its value.
        /// </summary>
        internal static unsafe void Destroy(any* a)
        {
            byte* holder = (byte*)*(int*)a;
            if (holder != null)
            {
                if (*(int*)holder == TypeId(typeof(NativeString)))
                {
                    Module1.DestroyString((NativeString*)(holder + 8));
                }
                Module1.delete(holder);
                *(int*)a = 0;
            }
        }

        internal static unsafe T* Cast<T>(any* a) where T : unmanaged
        {
            return (T*)Value(a, typeof(T));
        }

        internal static unsafe NativeString* CastString(any* a)
        {
            return (NativeString*)Value(a, typeof(NativeString));
        }

        static unsafe byte* Value(any* a, Type type)
        {
            byte* holder = (byte*)*(int*)a;
            if (holder == null || *(int*)holder != TypeId(type))
            {
                throw new InvalidCastException("bad_any_cast: the any does not hold a " + type.Name);
            }
            return holder + 8;
        }
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct bad_any_cast
    {
    }

    namespace detail
    {
        [NativeCppClass]
        [MiscellaneousBits(64)]
        [DebugInfoInPDB]
        internal struct TypeInfoHolder
        {
        }
    }
}

/// <summary>
/// The C++ run-time type description.
/// </summary>
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct type_info
{
}
