/*
 * Lets managed code copy and destroy a 4-byte native string through pointers. Both operations pass
 * the raw pointers straight to Module1 routines, and the struct holds no managed fields of its
 * own.
 */
using std;
using Microsoft.VisualC;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ATL
{
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct NativeString
    {
        [SpecialName]
        public unsafe static void CopyAssign(NativeString* this_ptr, NativeString* rhs)
        {
            Module1.CopyConstructString(this_ptr, rhs);
        }

        [SpecialName]
        public unsafe static void Destroy(NativeString* this_ptr)
        {
            Module1.DestroyString(this_ptr);
        }
    };

}
