/*
 * Tears down, copies, builds and reorders elements of native containers through raw 32-bit
 * offsets, and wraps COM BSTR, VARIANT and interface-pointer handles. Vectors are read as three
 * 4-byte pointers (first, last, end of capacity) with an allocator at offset 12. The element
 * destroyers walk [first, last) at the element size, destroy each element's string or inner
 * vector, free the buffer with delete and zero the three pointers. Tree helpers return node link
 * slots and flag bytes, and the erase routines free a subtree until they reach a node whose nil
 * byte is set. The BSTR helpers share a 12-byte block holding a wide string, a cached narrow copy
 * and a reference count: copies raise the count, and ReleaseBstrData frees the block when the
 * count reaches zero.
 */
using System.Runtime.InteropServices;

internal partial class Module1 {
    /// <summary>
    /// Vector layout: first at offset 0, last at 4, end of capacity at 8, allocator at 12. Each
    /// 4-byte string element is destroyed with DestroyString before the buffer is freed. All three pointers
    /// are zeroed so the vector is empty and reusable. Calling this on an empty vector only zeroes
    /// the pointers.
    /// </summary>
    internal static unsafe void DestroyPtrVector(std.ElementPair* vector) {
        if (*(int*)vector != 0) {
            OrphanAllIterators((std._Container_base0*)vector);
            ATL.NativeString* current;
            // The end is read once before the loop. The loop stops only when current equals end
            // exactly, so last minus first must be a multiple of 4.
            nint end = *(int*)((nint)vector + 4);
            current = (ATL.NativeString*)(*(int*)vector);
            if ((nint)current != end) {
                do {
                    DestroyString(current);
                    current = (ATL.NativeString*)((nint)current + 4);
                } while ((nint)current != end);
            }
            delete((void*)(*(int*)vector));
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }

    /// <summary>
    /// Same teardown as DestroyPtrVector for 24-byte elements. Only the string at offset 0 of each
    /// element goes to DestroyString. The ints at 4 and 8 and the double at 16 are left as they
    /// are, and the three pointers are zeroed even when the vector held no buffer.
    /// </summary>
    internal static unsafe void DestroyFloorInfoVector(std.SplitFloorVector* vector) {
        if (*(int*)vector != 0) {
            OrphanAllIterators((std._Container_base0*)vector);
            CSplitFloorInfo* current;
            nint end = *(int*)((nint)vector + 4);
            current = (CSplitFloorInfo*)(*(int*)vector);
            if ((nint)current != end) {
                do {
                    DestroyString((ATL.NativeString*)current);
                    // The 24-byte stride must match the element size, because the loop ends only
                    // on exact equality with end.
                    current = (CSplitFloorInfo*)((nint)current + 24);
                } while ((nint)current != end);
            }
            delete((void*)(*(int*)vector));
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }

    /// <summary>
    /// The tree keeps its head node pointer at offset 4. The slot returned is head + 4, which is
    /// the head's parent link in the node layout of left at 0, parent at 4 and right at 8.
    /// </summary>
    internal static unsafe std.StringListTreeNodes._Node** GetHeadLinkSlot(std.StringListTree* tree) {
        return (std.StringListTreeNodes._Node**)((nint)(*(int*)((nint)tree + 4)) + 4);
    }
    /// <summary>
    /// Frees the single block whose pointer sits at offset 4 of the tree. No other node is walked
    /// here.
    /// </summary>
    internal static unsafe void FreeNodeHead(std.StringListTreeHead* tree) {
        delete((void*)(*(int*)((nint)tree + 4)));
    }
    /// <summary>
    /// Same as FreeNodeHead for the plain-set A tree head: one delete of the block at offset 4.
    /// </summary>
    internal static unsafe void ReleaseNodeBuffer(std.PlainSetATreeHead* tree) {
        delete((void*)(*(int*)((nint)tree + 4)));
    }
    /// <summary>
    /// Same head-plus-4 lookup as GetHeadLinkSlot, for plain-set B trees.
    /// </summary>
    internal static unsafe std.PlainSetBTreeNodes._Node** GetNodeHeadLink(std.PlainSetBTree* tree) {
        return (std.PlainSetBTreeNodes._Node**)((nint)(*(int*)((nint)tree + 4)) + 4);
    }
    internal static unsafe void ReleaseLinkBuffer(std.PlainSetBTreeHead* tree) {
        delete((void*)(*(int*)((nint)tree + 4)));
    }
    /// <summary>
    /// Plain-set B nodes keep the color byte at offset 16 and the nil byte at 17, right after the
    /// three 4-byte links. ErasePlainSetBSubtree stops on a nonzero nil byte.
    /// </summary>
    internal static unsafe sbyte* GetPlainSetBNodeColorFlag(std.PlainSetBTreeNodes._Node* _Pnode) {
        return (sbyte*)((nint)_Pnode + 16);
    }
    internal static unsafe sbyte* GetPlainSetBNodeNilFlag(std.PlainSetBTreeNodes._Node* _Pnode) {
        return (sbyte*)((nint)_Pnode + 17);
    }
    /// <summary>
    /// The left link is the node's first field, so the node address itself is the slot.
    /// </summary>
    internal static unsafe std.PlainSetBTreeNodes._Node** GetPlainSetBLeftSlot(std.PlainSetBTreeNodes._Node* _Pnode) {
        return (std.PlainSetBTreeNodes._Node**)(_Pnode);
    }
    internal static unsafe std.PlainSetBTreeNodes._Node** GetPlainSetBParentSlot(std.PlainSetBTreeNodes._Node* _Pnode) {
        return (std.PlainSetBTreeNodes._Node**)((nint)_Pnode + 4);
    }
    internal static unsafe std.PlainSetBTreeNodes._Node** GetPlainSetBRightSlot(std.PlainSetBTreeNodes._Node* _Pnode) {
        return (std.PlainSetBTreeNodes._Node**)((nint)_Pnode + 8);
    }
    internal static unsafe void FreeTreeNode(std.PlainSetBNodeAllocator* allocator, std.PlainSetBTreeNodes._Node* _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    internal static unsafe void ReleaseNodeMap(std.IntDoubleTreeHead* tree) {
        delete((void*)(*(int*)((nint)tree + 4)));
    }
    internal static unsafe void DestroyEachCloudNodeVector(std.EachCloudNodeVector* vector) {
        if (*(int*)vector != 0) {
            OrphanAllIterators((std._Container_base0*)vector);
            CEachCloudNode* current;
            nint end = *(int*)((nint)vector + 4);
            current = (CEachCloudNode*)(*(int*)vector);
            if ((nint)current != end) {
                do {
                    DestroyString((ATL.NativeString*)((nint)current + 4));
                    current = (CEachCloudNode*)((nint)current + 12);
                } while ((nint)current != end);
            }
            delete((void*)(*(int*)vector));
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }
    /// <summary>
    /// Releases a string block with one delete. The strings inside are not destroyed here, so
    /// callers destroy them first, as DestroyPtrVector does before its delete.
    /// </summary>
    internal static unsafe void FreeStringBlock(std.NativeRefA* allocator, ATL.NativeString* _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Two string iterators differ when the pointers in their first 4 bytes differ. Nothing else in
    /// the iterator is compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDifferentStringIterator(std.StringIterator* left, std.StringIterator* _Right) {
        return *(int*)left != *(int*)_Right;
    }
    /// <summary>
    /// Destroys the string at offset 0 of each 24-byte element in [_First, _Last) without freeing
    /// memory. An empty range does nothing, and the range length must be a multiple of 24.
    /// </summary>
    internal static unsafe void DestroyFloorInfoRange(std.SplitFloorVector* vector, CSplitFloorInfo* _First, CSplitFloorInfo* _Last) {
        CSplitFloorInfo* current = _First;
        if (_First != _Last) {
            do {
                DestroyString((ATL.NativeString*)current);
                current = (CSplitFloorInfo*)((nint)current + 24);
            } while (current != _Last);
        }
    }
    /// <summary>
    /// Gives the capacity to allocate when at least _Count elements are needed: the current
    /// capacity times 1.5, or _Count if that is larger. Example: capacity 10 gives half 5 and grown
    /// 15, so _Count 12 returns 15 and _Count 20 returns 20. Capacity 0 gives grown 0, so _Count is
    /// returned.
    /// </summary>
    internal static unsafe uint GetGrowCapacity(std.SplitFloorVector* vector, uint _Count) {
        uint grown;
        // Capacity in elements is the end of capacity at offset 8 minus first, divided by 24.
        uint capacity = (uint) ((*(int*)((nint)vector + 8) - *(int*)vector) / 24);
        uint half = capacity >> 1;
        // When capacity plus half would exceed 178956970, grown becomes 0 and the result falls
        // back to _Count.
        if (178956970U - half < capacity) {
            grown = 0;
        } else {
            grown = half + capacity;
        }
        uint result = grown;
        if (grown < _Count) {
            result = _Count;
        }
        return result;
    }
    internal static unsafe void FreeFloorInfoBlock(std.NativeRefG* allocator, CSplitFloorInfo* _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    internal static unsafe void FreeJudgBaseBlock(std.NativeRefH* allocator, CJudgBase** _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// String-list nodes hold left at 0, parent at 4, right at 8 and the value from 12, with the
    /// color byte at 32 and the nil byte at 33.
    /// </summary>
    internal static unsafe sbyte* GetStringListNodeNilFlag(std.StringListTreeNodes._Node* _Pnode) {
        return (sbyte*)((nint)_Pnode + 33);
    }
    internal static unsafe std.StringListTreeNodes._Node** GetStringListLeftSlot(std.StringListTreeNodes._Node* _Pnode) {
        return (std.StringListTreeNodes._Node**)(_Pnode);
    }
    internal static unsafe std.StringListTreeNodes._Node** GetStringListParentSlot(std.StringListTreeNodes._Node* _Pnode) {
        return (std.StringListTreeNodes._Node**)((nint)_Pnode + 4);
    }
    internal static unsafe std.StringListTreeNodes._Node** GetStringListRightSlot(std.StringListTreeNodes._Node* _Pnode) {
        return (std.StringListTreeNodes._Node**)((nint)_Pnode + 8);
    }
    /// <summary>
    /// The stored value starts right after the three 4-byte links.
    /// </summary>
    internal static unsafe std.StringListEntry* GetNodeValueRef(std.StringListTreeNodes._Node* _Pnode) {
        return (std.StringListEntry*)((nint)_Pnode + 12);
    }
    internal static unsafe void FreeStringListNode(std.StringListNodeAllocator* allocator, std.StringListTreeNodes._Node* _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    internal static unsafe std.PlainSetATreeNodes._Node** GetPlainSetALeftSlot(std.PlainSetATreeNodes._Node* _Pnode) {
        return (std.PlainSetATreeNodes._Node**)(_Pnode);
    }
    internal static unsafe void FreePlainSetANode(std.PlainSetANodeAllocator* allocator, std.PlainSetATreeNodes._Node* _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    internal static unsafe void FreeCloudNodeBlock(std.NativeRefI* allocator, CCloudNode** _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    internal static unsafe void FreeUintBlock(std.NativeRefK* allocator, uint* _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    internal static unsafe void FreeIntDoubleNode(std.IntDoubleNodeAllocator* allocator, std.IntDoubleTreeNodes._Node* _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    internal static unsafe void FreeJudgMngBlock(std.NativeRefJ* allocator, CJudgMng** _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Destroys the string at offset 4 of each 12-byte element in [_First, _Last). No memory is
    /// freed, and the range length must be a multiple of 12.
    /// </summary>
    internal static unsafe void DestroyEachCloudNodeRange(std.EachCloudNodeVector* vector, CEachCloudNode* _First, CEachCloudNode* _Last) {
        CEachCloudNode* current = _First;
        if (_First != _Last) {
            do {
                DestroyString((ATL.NativeString*)((nint)current + 4));
                current = (CEachCloudNode*)((nint)current + 12);
            } while (current != _Last);
        }
    }
    /// <summary>
    /// Releases the whole element block with one delete, after its strings have been destroyed as
    /// DestroyEachCloudNodeVector does.
    /// </summary>
    internal static unsafe void FreeEachCloudNodeBlock(std.NativeRefL* allocator, CEachCloudNode* _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    internal static unsafe sbyte* GetStringListNodeColorFlag(std.StringListTreeNodes._Node* _Pnode) {
        return (sbyte*)((nint)_Pnode + 32);
    }
    internal static unsafe sbyte* GetPlainSetANodeColorFlag(std.PlainSetATreeNodes._Node* _Pnode) {
        return (sbyte*)((nint)_Pnode + 16);
    }
    internal static unsafe sbyte* GetPlainSetANodeNilFlag(std.PlainSetATreeNodes._Node* _Pnode) {
        return (sbyte*)((nint)_Pnode + 17);
    }
    internal static unsafe std.PlainSetATreeNodes._Node** GetPlainSetAParentSlot(std.PlainSetATreeNodes._Node* _Pnode) {
        return (std.PlainSetATreeNodes._Node**)((nint)_Pnode + 4);
    }
    internal static unsafe std.PlainSetATreeNodes._Node** GetPlainSetARightSlot(std.PlainSetATreeNodes._Node* _Pnode) {
        return (std.PlainSetATreeNodes._Node**)((nint)_Pnode + 8);
    }
    /// <summary>
    /// Same head-plus-4 lookup as GetHeadLinkSlot, for int/double trees.
    /// </summary>
    internal static unsafe std.IntDoubleTreeNodes._Node** GetIntDoubleRootSlot(std.IntDoubleTree* tree) {
        return (std.IntDoubleTreeNodes._Node**)((nint)(*(int*)((nint)tree + 4)) + 4);
    }
    /// <summary>
    /// Int/double nodes put the color byte at 32 and the nil byte at 33, after the links at 0, 4
    /// and 8 and the value that starts at 12.
    /// </summary>
    internal static unsafe sbyte* GetIntDoubleNodeColorFlag(std.IntDoubleTreeNodes._Node* _Pnode) {
        return (sbyte*)((nint)_Pnode + 32);
    }
    internal static unsafe sbyte* GetIntDoubleNodeNilFlag(std.IntDoubleTreeNodes._Node* _Pnode) {
        return (sbyte*)((nint)_Pnode + 33);
    }
    internal static unsafe std.IntDoubleTreeNodes._Node** GetIntDoubleLeftSlot(std.IntDoubleTreeNodes._Node* _Pnode) {
        return (std.IntDoubleTreeNodes._Node**)(_Pnode);
    }
    internal static unsafe std.IntDoubleTreeNodes._Node** GetIntDoubleParentSlot(std.IntDoubleTreeNodes._Node* _Pnode) {
        return (std.IntDoubleTreeNodes._Node**)((nint)_Pnode + 4);
    }
    internal static unsafe std.IntDoubleTreeNodes._Node** GetIntDoubleRightSlot(std.IntDoubleTreeNodes._Node* _Pnode) {
        return (std.IntDoubleTreeNodes._Node**)((nint)_Pnode + 8);
    }
    /// <summary>
    /// Frees every node of the subtree at _Rootnode. Recursion handles each right child at offset
    /// 8, iteration follows left links at offset 0, and each node is deleted once its left link has
    /// been read. A node whose nil byte at offset 17 is nonzero ends that branch and is not freed,
    /// so recursion depth grows only with the right steps along a path.
    /// </summary>
    internal static unsafe void ErasePlainSetASubtree(std.PlainSetATree* tree, std.PlainSetATreeNodes._Node* _Rootnode) {
        std.PlainSetATreeNodes._Node* node = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 17) == 0) {
            do {
                ErasePlainSetASubtree(tree, (std.PlainSetATreeNodes._Node*)(*(int*)((nint)node + 8)));
                // The left link must be read before delete, because the node's memory cannot be
                // read afterwards.
                node = (std.PlainSetATreeNodes._Node*)(*(int*)node);
                delete((void*)_Rootnode);
                _Rootnode = node;
            } while (*(sbyte*)((nint)node + 17) == 0);
        }
    }
    internal static unsafe std.PlainSetATreeNodes._Node** GetPlainSetARootSlot(std.PlainSetATree* tree) {
        return (std.PlainSetATreeNodes._Node**)((nint)(*(int*)((nint)tree + 4)) + 4);
    }
    /// <summary>
    /// Same scheme as ErasePlainSetASubtree, with the stop byte at offset 17.
    /// </summary>
    internal static unsafe void ErasePlainSetBSubtree(std.PlainSetBTree* tree, std.PlainSetBTreeNodes._Node* _Rootnode) {
        std.PlainSetBTreeNodes._Node* node = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 17) == 0) {
            do {
                ErasePlainSetBSubtree(tree, (std.PlainSetBTreeNodes._Node*)(*(int*)((nint)node + 8)));
                node = (std.PlainSetBTreeNodes._Node*)(*(int*)node);
                delete((void*)_Rootnode);
                _Rootnode = node;
            } while (*(sbyte*)((nint)node + 17) == 0);
        }
    }
    /// <summary>
    /// Same right-recursive, left-iterative erase as ErasePlainSetASubtree, with the stop byte at
    /// offset 33 for int/double nodes.
    /// </summary>
    internal static unsafe void EraseIntDoubleSubtree(std.IntDoubleTree* tree, std.IntDoubleTreeNodes._Node* _Rootnode) {
        std.IntDoubleTreeNodes._Node* node = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 33) == 0) {
            do {
                EraseIntDoubleSubtree(tree, (std.IntDoubleTreeNodes._Node*)(*(int*)((nint)node + 8)));
                node = (std.IntDoubleTreeNodes._Node*)(*(int*)node);
                delete((void*)_Rootnode);
                _Rootnode = node;
            } while (*(sbyte*)((nint)node + 33) == 0);
        }
    }
    /// <summary>
    /// Forwards to InsertSplitFloorAt, which fills result. Returning the same result pointer lets
    /// callers use the call as a value.
    /// </summary>
    internal static unsafe std.SplitFloorIterator* InsertFloorInfoAt(std.SplitFloorVector* vector, std.SplitFloorIterator* result, std.PointerIterator _Where, CSplitFloorInfo* _Val) {
        InsertSplitFloorAt(vector, result, _Where, _Val);
        return result;
    }
    /// <summary>
    /// Copies into memory that is already allocated. A null destination skips construction. If CopyConstructString
    /// throws, the finally runs the placement form of delete, which frees nothing.
    /// </summary>
    internal static unsafe void CopyStringAt(std.NativeRefA* _Alval, ATL.NativeString* _Pdest, ATL.NativeString* _Src) {
        ATL.NativeString* place = _Pdest;
        bool constructed = false;
        try {
            if (_Pdest != null) {
                CopyConstructString(_Pdest, _Src);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)place, (void*)_Pdest);
            }
        }
    }
    /// <summary>
    /// Behaves like CopyStringAt. Target and place both hold _Pdest, so the cleanup in the finally
    /// gets the same arguments.
    /// </summary>
    internal static unsafe void CopyStringAtChecked(std.NativeRefA* _Alval, ATL.NativeString* _Pdest, ATL.NativeString* _Src) {
        ATL.NativeString* place;
        void* target = (void*)_Pdest;
        place = _Pdest;
        bool constructed = false;
        try {
            if (_Pdest != null) {
                CopyConstructString(_Pdest, _Src);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)place, target);
            }
        }
    }
    /// <summary>
    /// Returns its argument unchanged, so this is a pass-through wherever an entry must be mapped
    /// to itself.
    /// </summary>
    internal static unsafe std.StringListEntry* IdentityStringListEntry(std.StringListEntry* _Val) {
        return _Val;
    }
    /// <summary>
    /// Copy-constructs [_First, _Last) into raw storage at _Ptr with the allocator at offset 12 of
    /// the vector. It returns whatever ConstructStringCopies returns for the end of the written
    /// range.
    /// </summary>
    internal static unsafe ATL.NativeString* UninitCopyString(std.ElementPair* vector, ATL.NativeString* _First, ATL.NativeString* _Last, ATL.NativeString* _Ptr) {
        std._Nonscalar_ptr_iterator_tag tag = new std._Nonscalar_ptr_iterator_tag();
        return ConstructStringCopies(_First, _Last, _Ptr, (std.NativeRefA*)((nint)vector + 12), 0, tag);
    }
    /// <summary>
    /// Same as UninitCopyString for 24-byte floor records, using the allocator at offset 12 of the
    /// vector.
    /// </summary>
    internal static unsafe CSplitFloorInfo* UninitCopyFloorInfo(std.SplitFloorVector* vector, CSplitFloorInfo* _First, CSplitFloorInfo* _Last, CSplitFloorInfo* _Ptr) {
        std._Nonscalar_ptr_iterator_tag tag = new std._Nonscalar_ptr_iterator_tag();
        return ConstructSplitFloorCopies(_First, _Last, _Ptr, (std.NativeRefG*)((nint)vector + 12), 0, tag);
    }
    /// <summary>
    /// Moves a run of 4-byte pointers with memmove, so the source and destination may overlap.
    /// Returns the end of the destination. Example: three pointers give byteCount 12 and return
    /// _Ptr + 12, and an empty range copies nothing and returns _Ptr.
    /// </summary>
    internal static unsafe CJudgBase** MoveCopyJudgBase(std.JudgBaseVector* vector, CJudgBase** _First, CJudgBase** _Last, CJudgBase** _Ptr) {
        // Shifting by 2 counts whole 4-byte elements, and multiplying by 4 turns that count back
        // into bytes.
        uint byteCount = (uint) (int) (((nint) _Last - (nint) _First >> 2) * 4);
        return (CJudgBase**) ((nint) memmove((void*) _Ptr, (void*) _First, byteCount) + (int) byteCount);
    }
    /// <summary>
    /// Same memmove-based move as MoveCopyJudgBase, for CCloudNode pointers.
    /// </summary>
    internal static unsafe CCloudNode** MoveCopyCloudNode(std.CloudNodeVector* vector, CCloudNode** _First, CCloudNode** _Last, CCloudNode** _Ptr) {
        uint byteCount = (uint) (int) (((nint) _Last - (nint) _First >> 2) * 4);
        return (CCloudNode**) ((nint) memmove((void*) _Ptr, (void*) _First, byteCount) + (int) byteCount);
    }
    /// <summary>
    /// Same memmove-based move as MoveCopyJudgBase, for CJudgMng pointers.
    /// </summary>
    internal static unsafe CJudgMng** MoveCopyJudgMng(std.JudgMngVector* vector, CJudgMng** _First, CJudgMng** _Last, CJudgMng** _Ptr) {
        uint byteCount = (uint) (int) (((nint) _Last - (nint) _First >> 2) * 4);
        return (CJudgMng**) ((nint) memmove((void*) _Ptr, (void*) _First, byteCount) + (int) byteCount);
    }
    /// <summary>
    /// Same memmove-based move as MoveCopyJudgBase, for 4-byte unsigned values.
    /// </summary>
    internal static unsafe uint* MoveCopyUint(std.UintVector* vector, uint* _First, uint* _Last, uint* _Ptr) {
        uint byteCount = (uint) (int) (((nint) _Last - (nint) _First >> 2) * 4);
        return (uint*) ((nint) memmove((void*) _Ptr, (void*) _First, byteCount) + (int) byteCount);
    }
    /// <summary>
    /// Same as UninitCopyString for 12-byte elements, using the allocator at offset 12 of the
    /// vector.
    /// </summary>
    internal static unsafe CEachCloudNode* UninitCopyEachCloud(std.EachCloudNodeVector* vector, CEachCloudNode* _First, CEachCloudNode* _Last, CEachCloudNode* _Ptr) {
        std._Nonscalar_ptr_iterator_tag tag = new std._Nonscalar_ptr_iterator_tag();
        return ConstructEachCloudCopies(_First, _Last, _Ptr, (std.NativeRefL*)((nint)vector + 12), 0, tag);
    }
    /// <summary>
    /// Linear search for the first 24-byte element equal to _Val. Returns _Last when nothing
    /// matches, and _First unchanged for an empty range.
    /// </summary>
    internal static unsafe CSplitFloorInfo* FindFloorInfoMatch(CSplitFloorInfo* _First, CSplitFloorInfo* _Last, CSplitFloorInfo* _Val) {
        if (_First != _Last) {
            // Equal means: CompareString reports the strings match, the ints at offsets 4 and 8 are equal,
            // and the doubles at offset 16 differ by less than 0.001. So 3.0005 matches 3.0, but
            // 3.002 does not.
            while (CompareString((ATL.NativeString*) _First, GetStringChars((ATL.StringKeyFinder*) _Val)) != 0 || *(int*) ((nint) _First + 4) != *(int*) ((nint) _Val + 4) || *(int*) ((nint) _First + 8) != *(int*) ((nint) _Val + 8) || !(System.Math.Abs(*(double*) ((nint) _First + 16) - *(double*) ((nint) _Val + 16)) < 0.001)) {
                _First = (CSplitFloorInfo*) ((nint) _First + 24);
                if (_First == _Last) {
                    break;
                }
            }
        }
        return _First;
    }
    /// <summary>
    /// Assigns each element of [_First, _Last) onto an already constructed element at _Dest. The
    /// string goes through AssignString, and the ints at 4 and 8 and the double at 16 are plain
    /// stores. Returns the end of the written range; for example, two elements return _Dest + 48.
    /// </summary>
    internal static unsafe CSplitFloorInfo* CopyFloorInfoRange(CSplitFloorInfo* _First, CSplitFloorInfo* _Last, CSplitFloorInfo* _Dest, std._Nonscalar_ptr_iterator_tag tag) {
        if (_First != _Last) {
            // Source runs 8 bytes ahead of the element start, so the fields are read at source -
            // 8, source - 4, source and source + 8. The loop ends when source - 8 reaches _Last.
            CSplitFloorInfo* source = (CSplitFloorInfo*) ((nint) _First + 8);
            do {
                AssignString((ATL.NativeString*) _Dest, (ATL.NativeString*) ((nint) source - 8));
                *(int*) ((nint) _Dest + 4) = *(int*) ((nint) source - 4);
                *(int*) ((nint) _Dest + 8) = *(int*) source;
                *(double*) ((nint) _Dest + 16) = *(double*) ((nint) source + 8);
                _Dest = (CSplitFloorInfo*) ((nint) _Dest + 24);
                source = (CSplitFloorInfo*) ((nint) source + 24);
            } while ((nint) source - 8 != (nint) _Last);
        }
        return _Dest;
    }
    /// <summary>
    /// Writes *_Src into the slot only when _Pdest is non-null. A null destination leaves nothing
    /// written and still counts as constructed.
    /// </summary>
    internal static unsafe void ConstructInt(std.NativeRefN* _Alval, int* _Pdest, int* _Src) {
        int* place = _Pdest;
        bool constructed = false;
        try {
            if (_Pdest != null) {
                *_Pdest = *_Src;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)place, (void*)_Pdest);
            }
        }
    }
    /// <summary>
    /// The source's string at offset 0 and the vector at offset 4 are passed separately to ConstructStringListPair.
    /// </summary>
    internal static unsafe void ConstructStringListEntry(std.NativeRefM* _Alval, std.StringListEntry* _Pdest, std.StringListEntrySource* _Src) {
        std.StringListEntry* place = _Pdest;
        bool constructed = false;
        try {
            if (_Pdest != null) {
                ConstructStringListPair((std.StringListEntryBase*)_Pdest, (ATL.NativeString*) _Src, (std.ElementPair*)((nint)_Src + 4));
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)place, (void*)_Pdest);
            }
        }
    }
    /// <summary>
    /// Copies the int's bits into the uint slot unchanged, so -1 arrives as 4294967295.
    /// </summary>
    internal static unsafe void ConstructUintFromInt(std.NativeRefK* _Alval, uint* _Pdest, int* _Src) {
        uint* place = _Pdest;
        bool constructed = false;
        try {
            if (_Pdest != null) {
                *(int*) _Pdest = *_Src;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)place, (void*)_Pdest);
            }
        }
    }
    /// <summary>
    /// Copies the int at offset 0 and the double at offset 8. Bytes 4 to 7 of the destination are
    /// not written.
    /// </summary>
    internal static unsafe void ConstructIntDoubleEntry(std.NativeRefO* _Alval, std.IntDoubleEntry* _Pdest, std.IntDoubleEntrySource* _Src) {
        std.IntDoubleEntry* place = _Pdest;
        bool constructed = false;
        try {
            if (_Pdest != null) {
                *(int*) _Pdest = *(int*) _Src;
                *(double*) ((nint) _Pdest + 8) = *(double*) ((nint) _Src + 8);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)place, (void*)_Pdest);
            }
        }
    }
    /// <summary>
    /// Destroys only the string at offset 0 of one floor record. The storage itself stays
    /// allocated.
    /// </summary>
    internal static unsafe void DestroyFloorInfoAt(std.NativeRefG* _Alval, CSplitFloorInfo* _Pdest) {
        DestroyString((ATL.NativeString*) _Pdest);
    }
    /// <summary>
    /// Destroys only the string at offset 4 of one 12-byte element.
    /// </summary>
    internal static unsafe void DestroyEachCloudAt(std.NativeRefL* _Alval, CEachCloudNode* _Pdest) {
        DestroyString((ATL.NativeString*) ((nint) _Pdest + 4));
    }
    /// <summary>
    /// Iterator-based overload of UninitCopyString. It calls the ConstructStringCopies overload
    /// that takes no extra 0 argument.
    /// </summary>
    internal static unsafe ATL.NativeString* UninitCopyStringIter(std.ElementPair* vector, std.StringIterator _First, std.StringIterator _Last, ATL.NativeString* _Ptr) {
        std._Nonscalar_ptr_iterator_tag tag = new std._Nonscalar_ptr_iterator_tag();
        return ConstructStringCopies(_First, _Last, _Ptr, (std.NativeRefA*)((nint)vector + 12), tag);
    }
    /// <summary>
    /// Iterator-based overload of UninitCopyFloorInfo, with the same allocator at offset 12.
    /// </summary>
    internal static unsafe CSplitFloorInfo* UninitCopyFloorIter(std.SplitFloorVector* vector, std.SplitFloorIterator _First, std.SplitFloorIterator _Last, CSplitFloorInfo* _Ptr) {
        std._Nonscalar_ptr_iterator_tag tag = new std._Nonscalar_ptr_iterator_tag();
        return ConstructSplitFloorCopies(_First, _Last, _Ptr, (std.NativeRefG*)((nint)vector + 12), tag);
    }
    /// <summary>
    /// Rotates [_First, _Last) so the element at _Mid comes first, then returns the new position of
    /// the old first element: _First plus (_Last - _Mid). Example: five records with _Mid at index
    /// 2 return _First + 72, which is index 3. When _Mid equals _First or _Last, nothing moves and
    /// _First is returned.
    /// </summary>
    internal static unsafe CSplitFloorInfo* RotateFloorInfo(CSplitFloorInfo* _First, CSplitFloorInfo* _Mid, CSplitFloorInfo* _Last) {
        if (_First != _Mid && _Mid != _Last) {
            RotateFloorInfoBlocks(_First, _Mid, _Last, null, null);
            _First = (CSplitFloorInfo*) ((nint) (((nint) _Last - (nint) _Mid) / 24 * 24) + (nint) _First);
        }
        return _First;
    }
    /// <summary>
    /// Rotates left by shift = (_Mid - _First) / 24 elements using chains of swaps. The positions
    /// split into gcd(count, shift) cycles, and each cycle is walked by stepping shift elements
    /// forward and wrapping past _Last.
    /// </summary>
    internal static unsafe void RotateFloorInfoBlocks(CSplitFloorInfo* _First, CSplitFloorInfo* _Mid, CSplitFloorInfo* _Last, int* distanceTag, CSplitFloorInfo* valueTag) {
        int divisor;
        CSplitFloorInfo* start;
        CSplitFloorInfo* next;
        int shift = (int) (((nint) _Mid - (nint) _First) / 24);
        uint shiftBytes;
        int remainder;
        int tail;
        CSplitFloorInfo* hole;
        int modulo;
        int count = (int) (((nint) _Last - (nint) _First) / 24);
        divisor = count;
        remainder = shift;
        // Euclid's algorithm leaves gcd(count, shift) in divisor. Example: count 6 and shift 4
        // give 6 % 4 = 2, then 4 % 2 = 0, so divisor is 2.
        if (shift != 0) {
            do {
                modulo = divisor % remainder;
                divisor = remainder;
                remainder = modulo;
            } while (modulo != 0);
        }
        // A gcd equal to count means shift is 0 or count, so the rotation would change nothing. A
        // count of 0 also returns here.
        if (divisor >= count || 0 >= divisor) {
            return;
        }
        shiftBytes = (uint) (shift * 24);
        // Cycles start at indexes divisor down to 1. Index divisor stands for residue 0, so each
        // residue modulo the gcd gets exactly one cycle.
        start = (CSplitFloorInfo*) ((nint) (divisor * 24) + (nint) _First);
        do {
            hole = start;
            // Start plus shift lands exactly on _Last only when it equals count, and that case
            // wraps to _First.
            if ((int) shiftBytes + (nint) start == (nint) _Last) {
                next = _First;
            } else {
                next = (CSplitFloorInfo*) ((int) shiftBytes + (nint) start);
            }
            // Each swap moves the hole shift elements ahead. Tail is how many elements remain from
            // next to _Last, and when shift is not below tail the step wraps to _First + (shift -
            // tail). Example: count 6, shift 2 and start 2 swap positions 2 and 4, then 4 and 0,
            // then stop back at 2.
            do {
                SwapSplitFloorInfo(hole, next);
                hole = next;
                tail = (int) (((nint) _Last - (nint) next) / 24);
                if (shift < tail) {
                    next = (CSplitFloorInfo*) ((int) shiftBytes + (nint) next);
                } else {
                    next = (CSplitFloorInfo*) (((shift - tail) * 24) + (nint) _First);
                }
            } while ((nint) next != (nint) start);
            divisor = divisor - 1;
            start = (CSplitFloorInfo*) ((nint) start - 24);
        } while (divisor > 0);
    }
    /// <summary>
    /// Frees the buffer without destroying any element, then zeroes first, last and end of
    /// capacity, even when no buffer was held.
    /// </summary>
    internal static unsafe void ClearPlainVector(std.PlainVector* vector) {
        if (*(int*)vector != 0) {
            OrphanAllIterators((std._Container_base0*)vector);
            delete((void*)(*(int*)vector));
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }
    /// <summary>
    /// Same buffer release and pointer zeroing as ClearPlainVector.
    /// </summary>
    internal static unsafe void ClearColumnBlock(std.ColumnBlock* vector) {
        if (*(int*)vector != 0) {
            OrphanAllIterators((std._Container_base0*)vector);
            delete((void*)(*(int*)vector));
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }
    /// <summary>
    /// Forwards to ClearItemVector, so the items are destroyed and the pointers are zeroed.
    /// </summary>
    internal static unsafe void DestroyItemVector(std.ItemVector* vector) {
        ClearItemVector(vector);
    }
    /// <summary>
    /// Iterators differ when the pointers in their first 4 bytes differ. The same rule holds for
    /// the three comparisons that follow.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDifferentColumnNameIterator(std.ColumnNameIterator* left, std.ColumnNameIterator* _Right) {
        return *(int*)left != *(int*)_Right;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDifferentItemPosition(std.ItemPosition* left, std.ItemPosition* _Right) {
        return *(int*)left != *(int*)_Right;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDifferentAnyIterator(std.AnyIterator* left, std.AnyIterator* _Right) {
        return *(int*)left != *(int*)_Right;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDifferentDoubleCursor(std.DoubleCursor* left, std.DoubleCursor* _Right) {
        return *(int*)left != *(int*)_Right;
    }
    /// <summary>
    /// Writes the first pointer (offset 0) into result and returns result. GetIntEnd does the same
    /// with the last pointer at offset 4, so the pair spans [first, last).
    /// </summary>
    internal static unsafe std.IntIterator* GetIntBegin(std.IntVector* vector, std.IntIterator* result) {
        *(int*)result = *(int*)vector;
        return result;
    }
    internal static unsafe std.IntIterator* GetIntEnd(std.IntVector* vector, std.IntIterator* result) {
        *(int*)result = *(int*)((nint)vector + 4);
        return result;
    }
    /// <summary>
    /// Move-assigns _Right into target. Size is at offset 16, capacity at 20, and a capacity below
    /// 16 means the characters sit inline at offset 0. Assigning a buffer to itself does nothing.
    /// </summary>
    internal static unsafe std.StringBuffer* AssignStringBuffer(std.StringBuffer* target, std.StringBuffer* _Right) {
        if (target != _Right) {
            // A capacity of 16 or more means offset 0 holds a heap pointer. That pointer is freed
            // before target is reset to empty with capacity 15, size 0 and a first byte of 0.
            if (16 <= (uint)(*(int*)((nint)target + 20))) {
                delete((void*)(*(int*)target));
            }
            *(int*)((nint)target + 20) = 15;
            *(int*)((nint)target + 16) = 0;
            *(sbyte*)target = 0;
            // Inline text is copied with its terminator, so a size of 5 moves 6 bytes. Heap text
            // is taken by pointer, and _Right's pointer is zeroed so one buffer has one owner.
            // _Right is then reset to the empty inline state.
            if ((uint)(*(int*)((nint)_Right + 20)) < 16) {
                memmove((void*)target, (void*)_Right, (uint)(*(int*)((nint)_Right + 16) + 1));
            } else {
                *(int*)target = *(int*)_Right;
                *(int*)_Right = 0;
            }
            *(int*)((nint)target + 16) = *(int*)((nint)_Right + 16);
            *(int*)((nint)target + 20) = *(int*)((nint)_Right + 20);
            *(int*)((nint)_Right + 20) = 15;
            *(int*)((nint)_Right + 16) = 0;
            *(sbyte*)_Right = 0;
        }
        return target;
    }
    /// <summary>
    /// Same as ClearColumnBlock: releases the buffer without visiting elements and zeroes the three
    /// pointers.
    /// </summary>
    internal static unsafe void FreeColumnBlockBuffer(std.ColumnBlock* vector) {
        if (*(int*)vector != 0) {
            OrphanAllIterators((std._Container_base0*)vector);
            delete((void*)(*(int*)vector));
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }
    /// <summary>
    /// Same teardown for 16-byte items, each destroyed by DestroyAnyVector.
    /// </summary>
    internal static unsafe void ClearItemVector(std.ItemVector* vector) {
        if (*(int*)vector != 0) {
            OrphanAllIterators((std._Container_base0*)vector);
            std.ItemNode* current;
            nint end = *(int*)((nint)vector + 4);
            current = (std.ItemNode*)(*(int*)vector);
            if ((nint)current != end) {
                do {
                    DestroyAnyVector(current);
                    current = (std.ItemNode*)((nint)current + 16);
                } while ((nint)current != end);
            }
            delete((void*)(*(int*)vector));
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }
    /// <summary>
    /// Frees the buffer of each 16-byte IntVector in [_First, _Last) and zeroes the words at
    /// offsets 0, 4 and 8. The fourth word of each element is left as is.
    /// </summary>
    internal static unsafe void ClearIntVectorRange(std.IntVectorAllocator* allocator, std.IntVector* _First, std.IntVector* _Last) {
        std.IntVector* current = _First;
        if (_First != _Last) {
            do {
                if (*(int*)current != 0) {
                    OrphanAllIterators((std._Container_base0*)current);
                    delete((void*)(*(int*)current));
                }
                *(int*)current = 0;
                *(int*)((nint)current + 8 - 4) = 0;
                *(int*)((nint)current + 8) = 0;
                current = (std.IntVector*)((nint)current + 16);
            } while ((nint)current != (nint)_Last);
        }
    }
    /// <summary>
    /// Destroys each 16-byte item in [_First, _Last) with DestroyAnyVector. No memory is freed, and
    /// the range length must be a multiple of 16.
    /// </summary>
    internal static unsafe void DestroyItemNodeRange(std.ItemVector* vector, std.ItemNode* _First, std.ItemNode* _Last) {
        std.ItemNode* current = _First;
        if (_First != _Last) {
            do {
                DestroyAnyVector(current);
                current = (std.ItemNode*)((nint)current + 16);
            } while ((nint)current != (nint)_Last);
        }
    }
    internal static unsafe void FreeItemNodeBlock(std.NativeRefQ* allocator, std.ItemNode* _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    internal static unsafe void DestroyItemNode(std.ItemNode* item) {
        DestroyAnyVector(item);
    }
    internal static unsafe void ClearIntVector(std.IntVector* vector) {
        if (*(int*)vector != 0) {
            OrphanAllIterators((std._Container_base0*)vector);
            delete((void*)(*(int*)vector));
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }
    internal static unsafe void FreeAnyBlock(std.NativeRefR* allocator, boost.any* _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    internal static unsafe void FreeIntBlock(std.NativeRefN* allocator, int* _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Assigns strFilePath into the string at offset 4 of the helper. SetMdbName does the same at
    /// offset 8.
    /// </summary>
    internal static unsafe void SetFilePath(MDB.CMDBHelper* helper, ATL.NativeString* strFilePath) {
        AssignString((ATL.NativeString*)((nint)helper + 4), strFilePath);
    }
    internal static unsafe void SetMdbName(MDB.CMDBHelper* helper, ATL.NativeString* strMDBName) {
        AssignString((ATL.NativeString*)((nint)helper + 8), strMDBName);
    }
    internal static unsafe _CatalogPtr* InitComPtrNull(_CatalogPtr* pointer, int @null) {
        *(int*)pointer = 0;
        if (@null != 0) {
            _com_issue_error(-2147467261);
        }
        return pointer;
    }
    /// <summary>
    /// Returns the raw catalog interface pointer. An empty wrapper raises a COM error instead of
    /// handing back null.
    /// </summary>
    internal static unsafe ADOCG._Catalog* GetCatalogOrThrow(_CatalogPtr* pointer) {
        uint catalog = (uint) *(int*)pointer;
        if (catalog == 0) {
            _com_issue_error(-2147467261);
        }
        return (ADOCG._Catalog*)catalog;
    }
    /// <summary>
    /// Same null check as GetCatalogOrThrow, for the connection wrapper.
    /// </summary>
    internal static unsafe ADODB._Connection* GetConnectionOrThrow(_ConnectionPtr* pointer) {
        uint connection = (uint) *(int*)pointer;
        if (connection == 0) {
            _com_issue_error(-2147467261);
        }
        return (ADODB._Connection*)connection;
    }
    /// <summary>
    /// Initializes the VARIANT with VariantInit and returns the same pointer for chaining.
    /// </summary>
    internal static unsafe _variant_t* InitVariant(_variant_t* variant) {
        VariantInit((tagVARIANT*)variant);
        return variant;
    }
    /// <summary>
    /// The narrow form is converted once by ConvertBSTRToString and cached at offset 4. Later calls reuse that
    /// copy. A null string gives null.
    /// </summary>
    internal static unsafe sbyte* GetBstrCached(_bstr_t* bstr) {
        _bstr_t.Data_t* data;
        sbyte* result;
        uint raw = (uint) *(int*)bstr;
        if (raw != 0) {
            data = (_bstr_t.Data_t*) raw;
            if (*(int*) ((nint) data + 4) == 0) {
                *(int*) ((nint) data + 4) = (int) ConvertBSTRToString(*(int*) data);
            }
            result = (sbyte*) *(int*) ((nint) data + 4);
        } else {
            result = null;
        }
        return result;
    }
    /// <summary>
    /// VariantClear releases what the VARIANT owns and leaves it empty.
    /// </summary>
    internal static unsafe void ClearVariant(_variant_t* variant) {
        VariantClear((tagVARIANT*)variant);
    }
    /// <summary>
    /// Makes bstr share s's data block and adds one to the reference count at offset 8 of that
    /// block. An empty s leaves bstr empty, and no count changes.
    /// </summary>
    internal static unsafe _bstr_t* CopyBstr(_bstr_t* bstr, _bstr_t* s) {
        int data = *(int*) s;
        *(int*) bstr = data;
        if (data != 0) {
            InterlockedIncrement(data + 8);
        }
        return bstr;
    }
    /// <summary>
    /// Reads the HRESULT at offset 4 of the error. Values from -2147220992 up to 65023 above it map
    /// to their distance from -2147220992; anything else gives 0. Example: -2147220991 gives 1.
    /// </summary>
    internal static unsafe ushort GetErrorHResultCode(_com_error* error) {
        int hresult = *(int*) ((nint) error + 4);
        int code;
        if ((uint) (hresult + 2147220992) <= 65023) {
            code = hresult + 2147220992;
        } else {
            code = 0;
        }
        return (ushort) code;
    }
    /// <summary>
    /// Builds a block with reference count 1 and no narrow cache. If ConvertStringToBSTR throws, the finally frees
    /// the block. If the allocation returned null, the null is stored and then a COM error is
    /// raised.
    /// </summary>
    internal static unsafe _bstr_t* CreateBstrFromChars(_bstr_t* bstr, sbyte* s) {
        // The 12-byte block holds the wide string at 0, the narrow cache at 4 and the reference
        // count at 8.
        _bstr_t.Data_t* allocated = (_bstr_t.Data_t*) @new(12U);
        bool completed = false;
        _bstr_t.Data_t* data;
        try {
            if (allocated != null) {
                *(int*) ((nint) allocated + 4) = 0;
                *(int*) ((nint) allocated + 8) = 1;
                *(int*) allocated = (int) ConvertStringToBSTR(s);
                data = allocated;
            } else {
                data = null;
            }
            completed = true;
        } finally {
            if (!completed) {
                delete((void*)allocated);
            }
        }

        *(int*) bstr = (int) data;
        if (data == null) {
            _com_issue_error(-2147024882);
        }
        return bstr;
    }
    /// <summary>
    /// Drops one reference and returns the new count. At zero it frees the wide string with
    /// SysFreeString, then the cached narrow copy, then the block. Example: a count of 2 returns 1
    /// and frees nothing.
    /// </summary>
    internal static unsafe uint ReleaseBstrData(_bstr_t.Data_t* data) {
        uint references = (uint) InterlockedDecrement((int*) ((nint) data + 8));
        if (references == 0 && data != null) {
            uint wideString = (uint) *(int*) data;
            if (wideString != 0) {
                SysFreeString(wideString);
            }
            uint narrowString = (uint) *(int*) ((nint) data + 4);
            if (narrowString != 0) {
                DeleteNarrowString(narrowString);
            }
            delete((void*)data);
        }
        return references;
    }
    /// <summary>
    /// Releases this handle's reference and zeroes the handle, so a second call finds 0 and does
    /// nothing.
    /// </summary>
    internal static unsafe void ReleaseBstr(_bstr_t* bstr) {
        uint data = (uint) *(int*) bstr;
        if (data != 0) {
            ReleaseBstrData((_bstr_t.Data_t*) data);
            *(int*) bstr = 0;
        }
    }
    /// <summary>
    /// Hands the map to FreeStatisticsTree, read as a holder of a head link.
    /// </summary>
    internal static unsafe void DestroyStatisticsMap(std.StatisticsMap* vector) {
        FreeStatisticsTree((std.HeadLinkHolder*)vector);
    }
    /// <summary>
    /// Destroys the string at offset 4 of the entry and nothing else.
    /// </summary>
    internal static unsafe void DestroyEntryNode(std.EntryNode* entry) {
        DestroyString((ATL.NativeString*)((nint)entry + 4));
    }
    /// <summary>
    /// Treats the statistics data as an item and destroys it with DestroyAnyVector.
    /// </summary>
    internal static unsafe void DestroyStasticsData(StasticsData* data) {
        DestroyAnyVector((std.ItemNode*)data);
    }
    /// <summary>
    /// Passes the int at offset 4 of the algorithm to DeleteStatisticsMap.
    /// </summary>
    internal static unsafe void ReleaseReportAlgorithm(CNewReportStaAlgorithm* algorithm) {
        DeleteStatisticsMap(*(int*)((nint)algorithm + 4));
    }
    /// <summary>
    /// Appends an 8-byte element. If _Val points into this vector's own storage, its index is taken
    /// before growing, because GrowEcItemVector may move the buffer. The copy then reads from the same index in
    /// the new buffer. For example, _Val at first + 16 gives index 2, read from new first + 16.
    /// </summary>
    internal static unsafe void InsertPointerAt(std.ConditionHolder* holder, std.EcItem* _Val) {
        uint last = (uint) *(int*) ((nint) holder + 4);
        int inside;
        // _Val counts as inside when first <= _Val < last. The end of capacity plays no part in
        // this test.
        if ((nuint) (nint) _Val < last && (uint) *(int*) holder <= (nuint) (nint) _Val) {
            inside = 1;
        } else {
            inside = 0;
        }
        if (inside != 0) {
            uint index = (uint) (int) ((nint) _Val - *(int*) holder >> 3);
            // Growth by one element happens only when last has reached the end of capacity at
            // offset 8.
            if (last == (uint) *(int*) ((nint) holder + 8)) {
                GrowEcItemVector(holder, 1U);
            }
            // The destination is read again from offset 4 after a possible growth, because the
            // buffer may have moved. Last then advances by one 8-byte element.
            ConstructEcItem((std.NativeRefS*)((nint)holder + 12), *(int*)((nint)holder + 4), (int) (index * 8U) + *(int*) holder);
            *(int*) ((nint) holder + 4) = *(int*) ((nint) holder + 4) + 8;
        } else {
            if (last == (uint) *(int*) ((nint) holder + 8)) {
                GrowEcItemVector(holder, 1U);
            }
            ConstructEcItem((std.NativeRefS*)((nint)holder + 12), *(int*)((nint)holder + 4), _Val);
            *(int*) ((nint) holder + 4) = *(int*) ((nint) holder + 4) + 8;
        }
    }
    /// <summary>
    /// The elements are destroyed by DestroyEcItemElements before the buffer is released.
    /// </summary>
    internal static unsafe void ClearPointerVector(std.ConditionHolder* holder) {
        if (*(int*) holder != 0) {
            OrphanAllIterators((std._Container_base0*)holder);
            std._Nonscalar_ptr_iterator_tag tag = new std._Nonscalar_ptr_iterator_tag();
            // The range [first, last) and the allocator at offset 12 go to DestroyEcItemElements.
            DestroyEcItemElements(*(int*) holder, *(int*) ((nint) holder + 4), (std.NativeRefS*)((nint)holder + 12), tag);
            delete((void*)(*(int*) holder));
        }
        *(int*) holder = 0;
        *(int*) ((nint) holder + 4) = 0;
        *(int*) ((nint) holder + 8) = 0;
    }
    /// <summary>
    /// Forwards to ClearConditionVector, which does all the teardown.
    /// </summary>
    internal static unsafe void DestroyConditionVector(std.ConditionVector* vector) {
        ClearConditionVector(vector);
    }
}
