// Stands in for the MSVC CRT that the native half linked: the heap (operator new and delete),
// memmove, and the module exit-list state that Module1.AtExit.cs keeps. Every pointer in this code is
// kept in a 32-bit word, so every block comes from one region mapped below 4 GB with libc mmap,
// and a small first-fit allocator hands it out and takes it back.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
    const uint HeapSize = 64u << 20;
    static readonly object heapLock = new object();
    static uint heapBase, heapTop;
    static readonly SortedDictionary<uint, uint> freeBlocks = new SortedDictionary<uint, uint>();
    static readonly Dictionary<uint, uint> usedBlocks = new Dictionary<uint, uint>();

    [DllImport("libc", SetLastError = true)]
    static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

    [DllImport("libc", SetLastError = true)]
    static extern int munmap(IntPtr addr, UIntPtr length);

    /// <summary>
    /// Maps the region at the first low hint the kernel grants. A hint is only a wish, so an
    /// address at or above 4 GB is given back and the next hint is tried.
    /// </summary>
    static void MapHeap()
    {
        const int PROT_READ_WRITE = 3, MAP_PRIVATE_ANONYMOUS = 0x22, MAP_NORESERVE = 0x4000;
        for (long hint = 0x10000000; hint + HeapSize <= 0x100000000L; hint += 0x10000000)
        {
            IntPtr p = mmap(new IntPtr(hint), new UIntPtr(HeapSize), PROT_READ_WRITE, MAP_PRIVATE_ANONYMOUS | MAP_NORESERVE, -1, IntPtr.Zero);
            if (p == new IntPtr(-1))
            {
                continue;
            }
            if ((ulong)p.ToInt64() + HeapSize <= 0x100000000UL)
            {
                heapBase = heapTop = (uint)p.ToInt64();
                return;
            }
            munmap(p, new UIntPtr(HeapSize));
        }
        throw new OutOfMemoryException("no address range below 4 GB could be mapped");
    }

    /// <summary>
    /// operator new: 8-byte aligned, zero-filled, freed blocks reused first-fit. Throws
    /// OutOfMemoryException when the region is full, as new throws bad_alloc.
    /// </summary>
    internal static unsafe void* @new(uint size)
    {
        uint need = Math.Max(8u, (size + 7u) & ~7u);
        lock (heapLock)
        {
            if (heapBase == 0)
            {
                MapHeap();
            }
            uint address = 0;
            foreach (KeyValuePair<uint, uint> block in freeBlocks)
            {
                if (block.Value >= need)
                {
                    address = block.Key;
                    break;
                }
            }
            if (address != 0)
            {
                uint length = freeBlocks[address];
                freeBlocks.Remove(address);
                if (length > need)
                {
                    freeBlocks.Add(address + need, length - need);
                }
            }
            else
            {
                if (heapTop + need - heapBase > HeapSize)
                {
                    throw new OutOfMemoryException();
                }
                address = heapTop;
                heapTop += need;
            }
            usedBlocks.Add(address, need);
            for (uint i = 0; i < need; i++)
            {
                ((byte*)address)[i] = 0;
            }
            return (void*)address;
        }
    }

    /// <summary>
    /// operator delete: null is ignored; the block goes back to the free list, joined with its
    /// free neighbours.
    /// </summary>
    internal static unsafe void delete(void* p)
    {
        if (p == null)
        {
            return;
        }
        lock (heapLock)
        {
            uint address = (uint)(nuint)p;
            if (!usedBlocks.TryGetValue(address, out uint length))
            {
                throw new InvalidOperationException($"delete of a block the heap did not give out: 0x{address:X}");
            }
            usedBlocks.Remove(address);
            if (freeBlocks.TryGetValue(address + length, out uint next))
            {
                freeBlocks.Remove(address + length);
                length += next;
            }
            foreach (KeyValuePair<uint, uint> block in freeBlocks)
            {
                if (block.Key + block.Value == address)
                {
                    address = block.Key;
                    length += block.Value;
                    break;
                }
            }
            freeBlocks[address] = length;
        }
    }

    /// <summary>
    /// Copies count bytes; the ranges may overlap. Returns dest.
    /// </summary>
    internal static unsafe void* memmove(void* dest, void* src, uint count)
    {
        Buffer.MemoryCopy(src, dest, count, count);
        return dest;
    }

    // The module and app-domain exit lists that _initatexit_m and _initatexit_app_domain set up:
    // encoded begin and end pointers and the slot count.
    internal static unsafe delegate*<void>* __onexitbegin_m;
    internal static unsafe delegate*<void>* __onexitend_m;
    internal static uint __exit_list_size;
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    internal static uint __exit_list_size_app_domain;

    static readonly object exitLock = new object();

    /// <summary>
    /// Takes the exit-list lock for _atexit_helper; true once it is held.
    /// </summary>
    internal static bool EnterExitListLock()
    {
        System.Threading.Monitor.Enter(exitLock);
        return true;
    }

    /// <summary>
    /// Releases the exit-list lock.
    /// </summary>
    internal static void LeaveExitListLock()
    {
        System.Threading.Monitor.Exit(exitLock);
    }

    /// <summary>
    /// Whether the module runs in the process's default application domain.
    /// </summary>
    internal static bool IsDefaultAppDomain()
    {
        return AppDomain.CurrentDomain.IsDefaultAppDomain();
    }
}
