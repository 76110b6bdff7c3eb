/*
 * Declares native-layout structs in namespace std that managed code uses only through pointers.
 * NativeColumnItem is the one with behavior: its copy and destroy forward to Module1.
 * CDataTableProvider reads it as a begin pointer at offset 0 and an end pointer at offset 4 over
 * 8-byte entries. Every NativeRef struct's CopyAssign has an empty body, so copy-assigning through
 * it leaves the destination's bytes unchanged.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
using std;
using ATL;

namespace std
{
    /// <summary>
    /// No explicit size; copy-assign is a no-op.
    /// </summary>
    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct NativeRefA
    {
        [SpecialName]
        unsafe public static void CopyAssign(NativeRefA* this_ptr, NativeRefA* rhs)
        {
        }
    };

    /// <summary>
    /// Same shape as NativeRefA: an empty copy-assign.
    /// </summary>
    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct NativeRefB
    {
        [SpecialName]
        unsafe public static void CopyAssign(NativeRefB* this_ptr, NativeRefB* rhs)
        {
        }
    };

    /// <summary>
    /// Copy-assign leaves the destination unchanged.
    /// </summary>
    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct NativeRefC
    {
        [SpecialName]
        unsafe public static void CopyAssign(NativeRefC* this_ptr, NativeRefC* rhs)
        {
        }
    };

    /// <summary>
    /// Empty copy-assign; nothing is copied.
    /// </summary>
    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct NativeRefD
    {
        [SpecialName]
        unsafe public static void CopyAssign(NativeRefD* this_ptr, NativeRefD* rhs)
        {
        }
    };

    /// <summary>
    /// A 16-byte native column list. Copying goes through CopyColumnItem, and destroying clears the column
    /// names through ClearColumnNames.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    public struct NativeColumnItem
    {
        /// <summary>
        /// Deep copy done by the native routine, not a byte copy.
        /// </summary>
        [SpecialName]
        public unsafe static void CopyAssign(NativeColumnItem* this_ptr, NativeColumnItem* rhs)
        {
            Module1.CopyColumnItem(this_ptr, rhs);
        }

        /// <summary>
        /// Clears the names and leaves any freeing to the native routine.
        /// </summary>
        [SpecialName]
        public unsafe static void Destroy(NativeColumnItem* this_ptr)
        {
            Module1.ClearColumnNames(this_ptr);
        }
    }

    /// <summary>
    /// Another no-op copy-assign wrapper.
    /// </summary>
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct NativeRefE
    {
        [SpecialName]
        unsafe public static void CopyAssign(NativeRefE* this_ptr, NativeRefE* rhs)
        {
        }
    };

    /// <summary>
    /// Copy-assign has no body.
    /// </summary>
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    [NativeCppClass]
    internal struct NativeRefF
    {
        [SpecialName]
        unsafe public static void CopyAssign(NativeRefF* this_ptr, NativeRefF* rhs)
        {
        }
    };


    /// <summary>
    /// Copy-assign does nothing.
    /// </summary>
    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct NativeRefG
    {
        [SpecialName]
        unsafe public static void CopyAssign(NativeRefG* this_ptr, NativeRefG* rhs)
        {
        }
    };

    /// <summary>
    /// Empty copy-assign, like the other NativeRef structs.
    /// </summary>
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    [NativeCppClass]
    internal struct NativeRefH
    {
        [SpecialName]
        unsafe public static void CopyAssign(NativeRefH* this_ptr, NativeRefH* rhs)
        {
        }
    };

    /// <summary>
    /// Copy-assign leaves both arguments untouched.
    /// </summary>
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    internal struct NativeRefI
    {
        [SpecialName]
        unsafe public static void CopyAssign(NativeRefI* this_ptr, NativeRefI* rhs)
        {
        }
    };

    /// <summary>
    /// No-op copy-assign.
    /// </summary>
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    internal struct NativeRefJ
    {
        [SpecialName]
        unsafe public static void CopyAssign(NativeRefJ* this_ptr, NativeRefJ* rhs)
        {
        }
    };

    /// <summary>
    /// Copy-assign is empty.
    /// </summary>
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    internal struct NativeRefK
    {
        [SpecialName]
        unsafe public static void CopyAssign(NativeRefK* this_ptr, NativeRefK* rhs)
        {
        }
    };

    /// <summary>
    /// Nothing happens on copy-assign.
    /// </summary>
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct NativeRefL
    {
        [SpecialName]
        unsafe public static void CopyAssign(NativeRefL* this_ptr, NativeRefL* rhs)
        {
        }
    };

    /// <summary>
    /// Empty copy-assign wrapper.
    /// </summary>
    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct NativeRefM
    {
        [SpecialName]
        unsafe public static void CopyAssign(NativeRefM* this_ptr, NativeRefM* rhs)
        {
        }
    };

    /// <summary>
    /// Copy-assign does not read rhs.
    /// </summary>
    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct NativeRefN
    {
        [SpecialName]
        unsafe public static void CopyAssign(NativeRefN* this_ptr, NativeRefN* rhs)
        {
        }
    };

    /// <summary>
    /// Copy-assign does not write this_ptr.
    /// </summary>
    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct NativeRefO
    {
        [SpecialName]
        unsafe public static void CopyAssign(NativeRefO* this_ptr, NativeRefO* rhs)
        {
        }
    };

    /// <summary>
    /// No-op copy-assign.
    /// </summary>
    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct NativeRefP
    {
        [SpecialName]
        unsafe public static void CopyAssign(NativeRefP* this_ptr, NativeRefP* rhs)
        {
        }
    };

    /// <summary>
    /// Copy-assign has an empty body.
    /// </summary>
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    [NativeCppClass]
    internal struct NativeRefQ
    {
        [SpecialName]
        unsafe public static void CopyAssign(NativeRefQ* this_ptr, NativeRefQ* rhs)
        {
        }
    };

    /// <summary>
    /// Copy-assign does nothing.
    /// </summary>
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    internal struct NativeRefR
    {
        [SpecialName]
        unsafe public static void CopyAssign(NativeRefR* this_ptr, NativeRefR* rhs)
        {
        }
    };

    /// <summary>
    /// Empty copy-assign.
    /// </summary>
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    [NativeCppClass]
    internal struct NativeRefS
    {
        [SpecialName]
        unsafe public static void CopyAssign(NativeRefS* this_ptr, NativeRefS* rhs)
        {
        }
    };

    /// <summary>
    /// No-op copy-assign.
    /// </summary>
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct NativeRefT
    {
        [SpecialName]
        unsafe public static void CopyAssign(NativeRefT* this_ptr, NativeRefT* rhs)
        {
        }
    };

    /// <summary>
    /// Copy-assign leaves the destination as it was.
    /// </summary>
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    [NativeCppClass]
    internal struct NativeRefU
    {
        [SpecialName]
        unsafe public static void CopyAssign(NativeRefU* this_ptr, NativeRefU* rhs)
        {
        }
    };

    /// <summary>
    /// Empty copy-assign.
    /// </summary>
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    internal struct NativeRefV
    {
        [SpecialName]
        unsafe public static void CopyAssign(NativeRefV* this_ptr, NativeRefV* rhs)
        {
        }
    };

    /// <summary>
    /// Last of the NativeRef structs; its copy-assign is also empty.
    /// </summary>
    [DebugInfoInPDB]
    [NativeCppClass]
    [MiscellaneousBits(64)]
    internal struct NativeRefW
    {
        [SpecialName]
        unsafe public static void CopyAssign(NativeRefW* this_ptr, NativeRefW* rhs)
        {
        }
    };
}
