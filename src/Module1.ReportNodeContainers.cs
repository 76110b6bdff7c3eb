/*
 * Maintains several vector-like native containers whose header is three 32-bit words: the first
 * element at offset 0, one past the last element at 4, and the end of the reserved block at 8,
 * with an allocator reference at 12. The Clear routines orphan iterators, destroy each element at
 * its fixed stride, free the block and then zero all three words. A cleared container and one that
 * was never allocated therefore end in the same null state. The Append routines compare the last
 * and capacity words to decide on growth; when the value to append lies inside the vector's own
 * storage, they find it again by index after growth. The range helpers copy, move and rotate
 * elements by byte stride and leave allocation to their callers, while the remaining members read
 * tree-node and result-record fields at fixed offsets or compare them.
 */
using System;

internal unsafe partial class Module1
{
    /// <summary>
    /// Releases every 36-byte node set and the block, leaving null first, last and capacity words.
    /// A vector whose first word is already null skips straight to the zeroing.
    /// </summary>
    internal static void ClearNodeSetVector(std.NodeSetVector* vector)
    {
        if (*(int*)vector != 0)
        { // 非空容器
            // Iterators are orphaned first, while the block they refer into still exists.
            OrphanAllIterators((std._Container_base0*)vector);
            std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
            // 销毁节点内元素
            DestroyNodeSetElements((ReportNodeSet*)*(int*)vector, (ReportNodeSet*)*(int*)((nint)vector + 4), (std.NativeRefU*)((nint)vector + 12), tag);
            // 删除节点
            delete((void*)*(int*)vector);
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }

    /// <summary>
    /// Appends a copy of *_Val after the last 36-byte element, growing the block by at least one
    /// slot when it is full.
    /// </summary>
    internal static void AppendNodeSet(std.NodeSetVector* vector, ReportNodeSet* _Val)
    {
        uint _Size = (uint)*(int*)((nint)vector + 4);
        // Offset 4 holds the end-of-elements pointer, so this tests whether _Val lies within
        // [first, last), that is, whether the value is one of the vector's own elements.
        if ((nuint)(nint)_Val < _Size && (uint)*(int*)vector <= (nuint)(nint)_Val)
        { // 插入中是已存在的对象
            // The index is taken before any growth because GrowNodeSetVector may move the storage, which would
            // leave _Val pointing at freed memory. For example, _Val at first+72 gives index 2,
            // and the source is then found again at the new first+72.
            uint _Idx = (uint)(int)(((nint)_Val - *(int*)vector) / 36);

            // The vector is full when the last pointer has reached the end of the reserved block.
            if ((int)_Size == *(int*)((nint)vector + 8) /* _Capacity */)
                GrowNodeSetVector(vector, 1u);

            // Builds the new element in the slot at last, copying from the source found again by
            // its index in the possibly moved block.
            ConstructNodeSetAt(
                (std.NativeRefU*)((nint)vector + 12),
                (ReportNodeSet*)*(int*)((nint)vector + 4),
                (ReportNodeSet*)((int)(_Idx * 36u) + *(int*)vector)
            );

            *(int*)((nint)vector + 4) += 36;
        }
        else
        { // 插入中是新对象
            // Here _Val lies outside the vector, so it is read directly after any growth.
            if ((int)_Size == *(int*)((nint)vector + 8) /* _Capacity */)
                GrowNodeSetVector(vector, 1u);

            // Constructs the copy in the slot at last; the last word then advances by one 36-byte
            // element.
            ConstructNodeSet((ReportNodeSet*)*(int*)((nint)vector + 4), _Val);
            *(int*)((nint)vector + 4) += 36;
        }
    }

    /// <summary>
    /// Same push-back pattern for 4-byte ints, growing through GrowIntVector when the last word
    /// equals the capacity word.
    /// </summary>
    internal static void AppendInt(std.IntVector* vector, int* _Val)
    {
        int* _A;
        uint size = (uint)*(int*)((nint)vector + 4);
        if ((nuint)(nint)_Val < size && (uint)*(int*)vector <= (nuint)(nint)_Val)
        {
            // The byte distance shifted right by 2 gives the element index before any growth; _Val
            // at first+12 gives index 3.
            nint _Idx = (nint)_Val - *(int*)vector >> 2;
            if ((int)size == *(int*)((nint)vector + 8) /* _Capacity */)
                GrowIntVector(vector, 1u);

            // The source is recomputed from the index against the current first word, which growth
            // may have changed.
            int* ptr = (int*)(_Idx * 4 + *(int*)vector);
            // The new int is written into the slot at the last pointer.
            int* _Q = (int*)*(int*)((nint)vector + 4);

            _A = _Q;
            try
            {
                if (_Q != null)
                    *_Q = *ptr;
            }
            catch (Exception)
            {
                delete((void*)_A, (void*)_Q);
                throw;
            }

            *(int*)((nint)vector + 4) += 4;
        }
        else
        {
            // An outside value is read straight from _Val after any growth.
            if ((int)size == *(int*)((nint)vector + 8) /* _Capacity */)
                GrowIntVector(vector, 1u);

            void* _Obj = (void*)*(int*)((nint)vector + 4);
            int* _P;

            _P = (int*)_Obj;
            try
            {
                if (_Obj != null)
                    *(int*)_Obj = *_Val;
            }
            catch (Exception)
            {
                delete((void*)_P, _Obj);
                throw;
            }

            *(int*)((nint)vector + 4) += 4;
        }
    }

    /// <summary>
    /// Push-back for 8-byte EntryNode elements: the int at offset 0 is copied plainly and the
    /// string at offset 4 is copy-constructed through CopyConstructString.
    /// </summary>
    internal static void AppendEntry(std.EntryVector* vector, std.EntryNode* _Val)
    {
        uint size = (uint)*(int*)((nint)vector + 4);

        // Same aliasing test as the other Append routines, over 8-byte elements.
        if ((nuint)(nint)_Val < size && (uint)*(int*)vector <= (nuint)(nint)_Val)
        {
            // The index is taken with an 8-byte stride before GrowEntryVector can move the
            // storage; _Val at first+24 gives index 3.
            nint _Idx = (nint)_Val - *(int*)vector >> 3;

            if ((int)size == *(int*)((nint)vector + 8) /* _Capacity */)
                GrowEntryVector(vector, 1u);

            // The source element is found again at the same index in the current block.
            std.EntryNode* ptr = (std.EntryNode*)((_Idx * 8) + *(int*)vector);
            std.EntryNode* q = (std.EntryNode*)*(int*)((nint)vector + 4);

            std.EntryNode* _Q = q;
            try
            {
                if (q != null)
                {
                    *(int*)q = *(int*)ptr;
                    CopyConstructString((ATL.NativeString*)((nint)q + 4), (ATL.NativeString*)((nint)ptr + 4));
                }
            }
            catch (Exception)
            {
                delete((void*)_Q, (void*)q);
                throw;
            }

            *(int*)((nint)vector + 4) += 8;
        }
        else
        {
            // Outside values need no index because they are not part of the storage that growth
            // replaces.
            if ((int)size == *(int*)((nint)vector + 8) /* _Capacity */)
                GrowEntryVector(vector, 1u);

            std.EntryNode* obj = (std.EntryNode*)*(int*)((nint)vector + 4);
            std.EntryNode* _P = obj;

            try
            {
                if (obj != null)
                {
                    *(int*)obj = *(int*)_Val;
                    CopyConstructString((ATL.NativeString*)((nint)obj + 4), (ATL.NativeString*)((nint)_Val + 4));
                }
            }
            catch (Exception)
            {
                delete((void*)_P, (void*)obj);
                throw;
            }

            *(int*)((nint)vector + 4) += 8;
        }
    }

    /// <summary>
    /// Destroying the vector means clearing it: ClearEntryVector frees the strings and the block
    /// and zeroes the header.
    /// </summary>
    internal static void DestroyEntryVector(std.EntryVector* vector)
    {
        ClearEntryVector(vector);
    }

    /// <summary>
    /// This is push_back for 16-byte ItemNode values, built from the source through CopyAnyVector.
    /// </summary>
    internal static void AppendItemNode(std.ItemVector* vector, std.ItemNode* _Val)
    {
        uint size = (uint)*(int*)((nint)vector + 4);

        // ItemNode elements are 16 bytes, so an aliased value's index is its byte distance from
        // first shifted right by 4; first+48 gives index 3.
        if ((nuint)(nint)_Val < size && (uint)*(int*)vector <= (nuint)(nint)_Val)
        {
            nint _Idx = (nint)_Val - *(int*)vector >> 4;

            if ((int)size == *(int*)((nint)vector + 8) /* _Capacity */)
                GrowItemVector(vector, 1u);

            // The source is found again by index because GrowItemVector may have moved the block.
            std.ItemNode* ptr = (std.ItemNode*)(_Idx * 16 + *(int*)vector);
            std.ItemNode* q = (std.ItemNode*)*(int*)((nint)vector + 4);

            std.ItemNode* _Q = q;
            try
            {
                if (q != null)
                    CopyAnyVector(q, ptr);
            }
            catch (Exception)
            {
                delete((void*)_Q, (void*)q);
                throw;
            }

            *(int*)((nint)vector + 4) += 16;
        }
        else
        {
            // An outside value is copied straight from _Val through CopyAnyVector after any
            // growth.
            if ((int)size == *(int*)((nint)vector + 8) /* _Capacity */)
                GrowItemVector(vector, 1u);

            std.ItemNode* obj = (std.ItemNode*)*(int*)((nint)vector + 4);
            std.ItemNode* _P = obj;

            try
            {
                if (obj != null)
                    CopyAnyVector(obj, _Val);
            }
            catch (Exception)
            {
                delete((void*)_P, (void*)obj);
                throw;
            }

            *(int*)((nint)vector + 4) += 16;
        }
    }

    /// <summary>
    /// Delegates to ClearItemStringVector, which leaves the three header words zeroed.
    /// </summary>
    internal static void DestroyItemStringVector(std.ItemStringVector* vector)
    {
        ClearItemStringVector(vector);
    }

    /// <summary>
    /// Destroys the EcItem range through DestroyEcItemElements, then frees the block.
    /// </summary>
    internal static void ClearEcItemVector(std.ConditionHolder* vector)
    {
        // Only a non-null first word has elements and a block to release.
        if (*(int*)vector != 0)
        { // 非空容器
            OrphanAllIterators((std._Container_base0*)vector);
            std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
            // 销毁节点内元素
            DestroyEcItemElements((std.EcItem*)*(int*)vector, (std.EcItem*)*(int*)((nint)vector + 4), (std.NativeRefS*)((nint)vector + 12), tag);
            // 删除节点
            delete((void*)*(int*)vector);
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }

    /// <summary>
    /// Each 32-byte condition is destroyed through DestroyCondition before the block is freed.
    /// </summary>
    internal static void ClearConditionVector(std.ConditionVector* vector)
    {
        if (*(int*)vector != 0)
        { // 非空容器
            // Iterators are orphaned before the conditions they may refer to are destroyed.
            OrphanAllIterators((std._Container_base0*)vector);
            ReportNodeSet.NodeSetConditon* ptr = (ReportNodeSet.NodeSetConditon*)*(int*)vector;
            ReportNodeSet.NodeSetConditon* end = (ReportNodeSet.NodeSetConditon*)*(int*)((nint)vector + 4);
            // 销毁节点内元素
            if ((nint)ptr != (nint)end)
            {
                // The do-while body runs at least once, which the ptr != end test above makes
                // valid.
                do
                {
                    DestroyCondition(ptr);
                    ptr = (ReportNodeSet.NodeSetConditon*)((nint)ptr + 32);
                }
                while ((nint)ptr != (nint)end);
            }
            // 删除节点
            delete((void*)*(int*)vector);
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }

    /// <summary>
    /// Reads the head-node pointer stored at offset 4 of the holder and returns the address of that
    /// node's link at offset 4, the same slot GetStatisticsParentSlot returns for any node.
    /// </summary>
    internal static std.StatisticsTreeNodes._Node** GetStatisticsRootSlot(std.HeadLinkHolder* holder)
    {
        return (std.StatisticsTreeNodes._Node**)(*(int*)((nint)holder + 4) + 4);
    }

    /// <summary>
    /// Frees only the head node held at offset 4; the holder's own pointer word is not cleared.
    /// </summary>
    internal static void FreeTreeHeadNode(std.HeadHolder* holder)
    {
        delete((void*)*(int*)((nint)holder + 4));
    }

    /// <summary>
    /// Each 8-byte EntryNode owns a string at offset 4, which is destroyed through DestroyString;
    /// the int at offset 0 needs no teardown.
    /// </summary>
    internal static void ClearEntryVector(std.EntryVector* vector)
    {
        if (*(int*)vector != 0)
        { // 非空容器
            OrphanAllIterators((std._Container_base0*)vector);
            std.EntryNode* ptr = (std.EntryNode*)*(int*)vector;
            std.EntryNode* end = (std.EntryNode*)*(int*)((nint)vector + 4);
            // 销毁节点内元素
            if ((nint)ptr != (nint)end)
            {
                // The stride of 8 bytes steps from one entry to the next until the end pointer is
                // reached.
                do
                {
                    DestroyString((ATL.NativeString*)((nint)ptr + 4));
                    ptr = (std.EntryNode*)((nint)ptr + 8);
                }
                while ((nint)ptr != (nint)end);
            }
            // 删除节点
            delete((void*)*(int*)vector);
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }

    /// <summary>
    /// Clears a vector of 28-byte string buffers, resetting each buffer before the block itself is
    /// freed.
    /// </summary>
    internal static void ClearItemStringVector(std.ItemStringVector* vector)
    {
        if (*(int*)vector != 0)
        { // 非空容器
            OrphanAllIterators((std._Container_base0*)vector);
            std.StringBuffer* ptr = (std.StringBuffer*)*(int*)vector;
            std.StringBuffer* end = (std.StringBuffer*)*(int*)((nint)vector + 4);

            if ((nint)ptr != (nint)end)
            {
                // The word at offset 20 is treated as the buffer's capacity: at 16 or more, the
                // word at offset 0 is a heap pointer that is freed, and the buffer is then reset
                // to an empty inline state with capacity 15, length 0 and a zero first byte.
                do
                {
                    // 销毁节点内元素
                    if (16u <= (uint)*(int*)((nint)ptr + 20))
                        delete((void*)*(int*)ptr);
                    *(int*)((nint)ptr + 20) = 15;
                    *(int*)((nint)ptr + 16) = 0;
                    *(sbyte*)ptr = 0;

                    // Advances by the 28-byte element size until the end pointer is reached.
                    ptr = (std.StringBuffer*)((nint)ptr + 28);
                }
                while ((nint)ptr != (nint)end);
            }

            // 删除节点
            delete((void*)*(int*)vector);
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }

    /// <summary>
    /// Destroys the EcItem elements in [_First, _Last) with the allocator at offset 12, but neither
    /// frees the block nor changes the header words.
    /// </summary>
    internal static void DestroyEcItemRange(std.ConditionHolder* vector, std.EcItem* _First, std.EcItem* _Last)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        DestroyEcItemElements(_First, _Last, (std.NativeRefS*)((nint)vector + 12), tag);
    }

    /// <summary>
    /// The allocator and the count play no part; the block is released with delete.
    /// </summary>
    internal static void FreeEcItemBlock(std.NativeRefS* allocator, std.EcItem* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// As with the other Free helpers, only the pointer matters and the block is released with
    /// delete.
    /// </summary>
    internal static void FreeConditionBlock(std.NativeRefT* allocator, ReportNodeSet.NodeSetConditon* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Releases a node-set block with delete, ignoring the allocator and the count.
    /// </summary>
    internal static void FreeNodeSetBlock(std.NativeRefU* allocator, ReportNodeSet* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Tree nodes are read at fixed offsets: left link at 0, parent at 4, right at 8, value at 12,
    /// colour byte at 36 and this nil byte at 37.
    /// </summary>
    internal static sbyte* GetStatisticsNodeNilFlag(std.StatisticsTreeNodes._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 37);
    }

    /// <summary>
    /// The left link is the node's first word, so the node pointer itself is the slot.
    /// </summary>
    internal static std.StatisticsTreeNodes._Node** GetStatisticsLeftSlot(std.StatisticsTreeNodes._Node* _Pnode)
    {
        return (std.StatisticsTreeNodes._Node**)_Pnode;
    }

    internal static std.StatisticsTreeNodes._Node** GetStatisticsParentSlot(std.StatisticsTreeNodes._Node* _Pnode)
    {
        return (std.StatisticsTreeNodes._Node**)((nint)_Pnode + 4);
    }

    internal static std.StatisticsTreeNodes._Node** GetStatisticsRightSlot(std.StatisticsTreeNodes._Node* _Pnode)
    {
        return (std.StatisticsTreeNodes._Node**)((nint)_Pnode + 8);
    }

    /// <summary>
    /// The value starts right after the three 4-byte links and ends before the colour byte at 36.
    /// </summary>
    internal static std.TreeValue* GetStatisticsNodeValue(std.StatisticsTreeNodes._Node* _Pnode)
    {
        return (std.TreeValue*)((nint)_Pnode + 12);
    }

    /// <summary>
    /// Frees a tree node with delete; the allocator and the count are not consulted.
    /// </summary>
    internal static void FreeStatisticsNode(std.TreeAllocator* allocator, std.StatisticsTreeNodes._Node* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Destroys the string at offset 4 of each 8-byte entry in [_First, _Last); storage and the
    /// vector's words stay as they are.
    /// </summary>
    internal static void DestroyEntryRange(std.EntryVector* vector, std.EntryNode* _First, std.EntryNode* _Last)
    {
        std.EntryNode* ptr = _First;
        if ((nint)_First != (nint)_Last)
            do
            {
                DestroyString((ATL.NativeString*)((nint)ptr + 4));
                ptr = (std.EntryNode*)((nint)ptr + 8);
            }
            while ((nint)ptr != (nint)_Last);
    }

    /// <summary>
    /// Frees an entry block with delete, ignoring the allocator and the count.
    /// </summary>
    internal static void FreeEntryBlock(std.NativeRefV* allocator, std.EntryNode* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Returns the capacity to grow to, in 16-byte elements: the current capacity (end-of-block
    /// minus first, shifted right by 4) plus half of it, or _Count if that is larger. Capacity 10
    /// with _Count 1 gives 10 + 5 = 15, and capacity 0 gives 0, so _Count wins.
    /// </summary>
    internal static uint GetItemGrowCapacity(std.ItemVector* vector, uint _Count)
    {
        uint _Ret;
        uint _Size = (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 4);
        uint half = _Size >> 1;

        // Written as a subtraction so the check itself cannot overflow: if adding half would pass
        // 268435455 elements, _Ret becomes 0 and the result falls back to _Count.
        if (268435455u - half < _Size)
            _Ret = 0;
        else
            _Ret = half + _Size;

        uint result = _Ret;
        if (_Ret < _Count)
            result = _Count;

        return result;
    }

    /// <summary>
    /// The colour byte sits at offset 36, just before the nil byte at 37.
    /// </summary>
    internal static sbyte* GetStatisticsNodeColorFlag(std.StatisticsTreeNodes._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 36);
    }

    /// <summary>
    /// The default forward_iterator_tag value carries no data; it only selects the InsertItemRange
    /// overload.
    /// </summary>
    internal static void InsertItemNodeRange(std.ItemVector* vector, std.ItemPosition _Where, std.ItemIterator _First, std.ItemIterator _Last)
    {
        std.forward_iterator_tag _Iter_cat = default(std.forward_iterator_tag);
        InsertItemRange(vector, _Where, _First, _Last, _Iter_cat);
    }

    /// <summary>
    /// Copy-constructs an entry in raw storage at _Pdest: the int at 0 is copied directly and the
    /// string at 4 through CopyConstructString. A null _Pdest constructs nothing.
    /// </summary>
    internal static void ConstructEntryAt(std.NativeRefV* _Alval, std.EntryNode* _Pdest, std.EntryNode* _Src)
    {
        std.EntryNode* _P;
        _P = _Pdest;

        try
        {
            if (_Pdest != null)
            {
                *(int*)_Pdest = *(int*)_Src;
                CopyConstructString((ATL.NativeString*)((nint)_Pdest + 4), (ATL.NativeString*)((nint)_Src + 4));
            }
        }
        catch (Exception)
        {
            delete((void*)_P, (void*)_Pdest);
            throw;
        }
    }

    /// <summary>
    /// Copy-constructs an ItemNode at _Pdest from _Src through CopyAnyVector, doing nothing for a
    /// null destination.
    /// </summary>
    internal static void ConstructItemNodeAt(std.NativeRefQ* _Alval, std.ItemNode* _Pdest, std.ItemNode* _Src)
    {
        std.ItemNode* saved;
        saved = _Pdest;
        try
        {
            if (_Pdest != null)
                CopyAnyVector(_Pdest, _Src);
        }
        catch (Exception)
        {
            delete((void*)saved, (void*)_Pdest);
            throw;
        }
    }

    /// <summary>
    /// Returns _Val itself, so callers get the stored value without a copy.
    /// </summary>
    internal static std.TreeValue* IdentityStatisticsValue(std.TreeValue* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Assigns entries over already constructed ones starting at _Dest and returns one past the
    /// last destination written.
    /// </summary>
    internal static std.EntryNode* CopyEntryRange(std.EntryNode* _First, std.EntryNode* _Last, std.EntryNode* _Dest)
    {
        std.EntryNode* dest = _Dest;
        std.EntryNode* _Next = _First;
        if ((nint)_First != (nint)_Last)
        {
            // _Dest_1 is the fixed byte gap from each destination to its source, so dest + _Dest_1
            // is the element _Next points at. With _First at 4096 and _Dest at 8192, the gap is
            // -4096.
            int _Dest_1 = (int)((nint)_First - (nint)_Dest);
            do
            {
                *(int*)dest = *(int*)_Next;
                // The string is read through that gap, which names the same source element as
                // _Next.
                AssignString((ATL.NativeString*)((nint)dest + 4), (ATL.NativeString*)((nint)dest + _Dest_1 + 4));
                dest = (std.EntryNode*)((nint)dest + 8);
                _Next = (std.EntryNode*)((nint)_Next + 8);
            }
            while ((nint)_Next != (nint)_Last);
        }

        return dest;
    }

    /// <summary>
    /// Copy-constructs [_First, _Last) into raw storage at _Ptr using the allocator at offset 12
    /// and returns whatever ConstructEcItemCopies returns.
    /// </summary>
    internal static std.EcItem* UninitCopyEcItem(std.ConditionHolder* vector, std.EcItem* _First, std.EcItem* _Last, std.EcItem* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag _Ubound_tag = default(std._Nonscalar_ptr_iterator_tag);
        return ConstructEcItemCopies(_First, _Last, _Ptr, (std.NativeRefS*)((nint)vector + 12), 0, _Ubound_tag);
    }

    /// <summary>
    /// Same wrapper shape for 32-byte conditions, passing the allocator at offset 12.
    /// </summary>
    internal static ReportNodeSet.NodeSetConditon* UninitCopyCondition(std.ConditionVector* vector, ReportNodeSet.NodeSetConditon* _First, ReportNodeSet.NodeSetConditon* _Last, ReportNodeSet.NodeSetConditon* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag _Ubound_tag = default(std._Nonscalar_ptr_iterator_tag);
        return ConstructConditionCopies(_First, _Last, _Ptr, (std.NativeRefT*)((nint)vector + 12), 0, _Ubound_tag);
    }

    /// <summary>
    /// Copies boost::any values into raw storage, using the allocator at offset 12 of the ItemNode.
    /// </summary>
    internal static boost.any* UninitCopyAny(std.ItemNode* node, boost.any* _First, boost.any* _Last, boost.any* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag _Ubound_tag = default(std._Nonscalar_ptr_iterator_tag);
        return ConstructAnyCopies(_First, _Last, _Ptr, (std.NativeRefR*)((nint)node + 12), 0, _Ubound_tag);
    }

    /// <summary>
    /// Copy-constructs node sets at _Ptr through ConstructNodeSetCopies with the allocator at
    /// offset 12.
    /// </summary>
    internal static ReportNodeSet* UninitCopyNodeSet(std.NodeSetVector* vector, ReportNodeSet* _First, ReportNodeSet* _Last, ReportNodeSet* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag _Ubound_tag = default(std._Nonscalar_ptr_iterator_tag);
        return ConstructNodeSetCopies(_First, _Last, _Ptr, (std.NativeRefU*)((nint)vector + 12), 0, _Ubound_tag);
    }

    internal static int* MoveCopyInt(std.IntVector* vector, int* _First, int* _Last, int* _Ptr)
    {
        // The count is in bytes, rounded down to whole ints; 3 ints give 12 bytes and a result of
        // _Ptr + 12. memmove allows the source and destination ranges to overlap.
        uint _Count = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);

        // 使用memmove复制内存，并返回插入元素的下一个位置
        return (int*)((nint)memmove((void*)_Ptr, (void*)_First, _Count) + (int)_Count);
    }

    /// <summary>
    /// Copy-constructs entries at _Ptr with the allocator at offset 12 of the vector.
    /// </summary>
    internal static std.EntryNode* UninitCopyEntry(std.EntryVector* vector, std.EntryNode* _First, std.EntryNode* _Last, std.EntryNode* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag _Ubound_tag = default(std._Nonscalar_ptr_iterator_tag);
        return ConstructEntryCopies(_First, _Last, _Ptr, (std.NativeRefV*)((nint)vector + 12), 0, _Ubound_tag);
    }

    /// <summary>
    /// Copy-constructs ItemNodes at _Ptr with the allocator at offset 12 of the vector.
    /// </summary>
    internal static std.ItemNode* UninitCopyItemNode(std.ItemVector* vector, std.ItemNode* _First, std.ItemNode* _Last, std.ItemNode* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag _Ubound_tag = default(std._Nonscalar_ptr_iterator_tag);
        return ConstructItemNodeCopies(_First, _Last, _Ptr, (std.NativeRefQ*)((nint)vector + 12), 0, _Ubound_tag);
    }

    /// <summary>
    /// Assigns 36-byte node sets over existing ones, namely the string at 0, the condition vector
    /// at 4 and the string vector at 20, and returns the end of the destination.
    /// </summary>
    internal static ReportNodeSet* CopyNodeSetRange(ReportNodeSet* _First, ReportNodeSet* _Last, ReportNodeSet* _Dest, std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        while ((nint)_First != (nint)_Last)
        {
            AssignString((ATL.NativeString*)_Dest, (ATL.NativeString*)_First);
            AssignConditionVector((std.ConditionVector*)((nint)_Dest + 4), (std.ConditionVector*)((nint)_First + 4));
            AssignStringVector((std.ElementPair*)((nint)_Dest + 20), (std.ElementPair*)((nint)_First + 20));
            _Dest = (ReportNodeSet*)((nint)_Dest + 36);
            _First = (ReportNodeSet*)((nint)_First + 36);
        }
        return _Dest;
    }

    /// <summary>
    /// Moves each 16-byte ItemNode forward by taking over its three words and leaving the source
    /// with null words, so that destroying the source later does not touch the moved storage.
    /// </summary>
    internal static std.ItemNode* MoveItemNodeRange(std.ItemNode* _First, std.ItemNode* _Last, std.ItemNode* _Dest, std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        while ((nint)_First != (nint)_Last)
        {
            // A self-move is skipped, so the node is not destroyed and then read back.
            if ((nint)_Dest != (nint)_First)
            {
                // The destination is released through DestroyAnyVector before it takes over the source's
                // storage.
                DestroyAnyVector(_Dest);
                // Proxies are swapped before the words are copied, and the source words are nulled
                // only after the copy.
                SwapIteratorProxies((std._Container_base0*)_Dest, (std._Container_base0*)_First);

                *(int*)_Dest = *(int*)_First;
                *(int*)((nint)_Dest + 4) = *(int*)((nint)_First + 4);
                *(int*)((nint)_Dest + 8) = *(int*)((nint)_First + 8);

                *(int*)_First = 0;
                *(int*)((nint)_First + 4) = 0;
                *(int*)((nint)_First + 8) = 0;
            }
            _Dest = (std.ItemNode*)((nint)_Dest + 16);
            _First = (std.ItemNode*)((nint)_First + 16);
        }
        return _Dest;
    }

    /// <summary>
    /// Returns null whatever type_info is passed.
    /// </summary>
    internal static void* GetNullForTypeInfo(boost.detail.TypeInfoHolder* holder, type_info* info)
    {
        return null;
    }

    /// <summary>
    /// Two iterators differ when their first 32-bit words differ; nothing else is compared.
    /// </summary>
    internal static bool IsDifferentConditionIterator(std.ConditionIterator* iterator, std.ConditionIterator* _Right)
    {
        return *(int*)iterator != *(int*)_Right;
    }

    /// <summary>
    /// Builds a tree value in place at _Pdest from _Src through ConstructStatisticsValue; a null
    /// _Pdest constructs nothing.
    /// </summary>
    internal static void ConstructStatisticsValueAt(std.NativeRefW* _Alval, std.TreeValue* _Pdest, std.ValueSource* _Src)
    {
        std.TreeValue* _P;
        _P = _Pdest;

        try
        {
            if (_Pdest != null)
                ConstructStatisticsValue(_Pdest, _Src);
        }
        catch (Exception)
        {
            delete((void*)_P, (void*)_Pdest);
            throw;
        }
    }

    /// <summary>
    /// Receives the iterator range by value and forwards copies of both ends with the allocator at
    /// offset 12.
    /// </summary>
    internal static std.ItemNode* UninitCopyItemNodeIter(std.ItemVector* vector, std.ItemIterator _First, std.ItemIterator _Last, std.ItemNode* _Ptr)
    {
        std.ItemIterator _Last_2 = _Last;
        std.ItemIterator _First_1 = _First;
        std._Nonscalar_ptr_iterator_tag _Ubound_tag = default(std._Nonscalar_ptr_iterator_tag);

        return ConstructItemNodeCopies(_First_1, _Last_2, _Ptr, (std.NativeRefQ*)((nint)vector + 12), _Ubound_tag);
    }

    /// <summary>
    /// Rotates [_First, _Last) so _Mid becomes first and returns the new position of the old first
    /// element, which is _First plus the length of [_Mid, _Last). With 6 nodes and _Mid at index 2
    /// the result is index 4; if either half is empty, _First is returned untouched.
    /// </summary>
    internal static std.ItemNode* RotateItemNode(std.ItemNode* _First, std.ItemNode* _Mid, std.ItemNode* _Last)
    {
        if ((nint)_First != (nint)_Mid && (nint)_Mid != (nint)_Last)
        {
            RotateItemNodeCycles(_First, _Mid, _Last, null, null);
            _First = (std.ItemNode*)(((nint)_Last - (nint)_Mid >> 4) * 16 + (nint)_First);
        }
        return _First;
    }

    /// <summary>
    /// Destroys only the string at offset 4; the entry's storage remains.
    /// </summary>
    internal static void DestroyEntryAt(std.NativeRefV* _Alval, std.EntryNode* _Pdest)
    {
        DestroyString((ATL.NativeString*)((nint)_Pdest + 4));
    }

    /// <summary>
    /// Assigns 4-byte strings one by one over existing ones from _Dest on, returning the next
    /// destination.
    /// </summary>
    internal static ATL.NativeString* CopyStringRange(ATL.NativeString* _First, ATL.NativeString* _Last, ATL.NativeString* _Dest)
    {
        ATL.NativeString* _Next;
        ATL.NativeString* dest = _Dest;

        _Next = _First;
        if ((nint)_First != (nint)_Last)
        {
            do
            {
                AssignString(dest, _Next /* _Src */);
                dest = (ATL.NativeString*)((nint)dest + 4);
                _Next = (ATL.NativeString*)((nint)_Next + 4);
            }
            while ((nint)_Next != (nint)_Last);
        }
        return dest;
    }

    /// <summary>
    /// Constructs copies of [_First, _Last) in raw storage at _Ptr using the allocator at offset 12
    /// of _This.
    /// </summary>
    internal static ATL.NativeString* UninitMoveString(std.ElementPair* _This, ATL.NativeString* _First, ATL.NativeString* _Last, ATL.NativeString* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag _Ubound_tag = default(std._Nonscalar_ptr_iterator_tag);
        return ConstructStringCopies(_First, _Last, _Ptr, (std.NativeRefA*)((nint)_This + 12) /* _Myal */, _Ubound_tag);
    }

    /// <summary>
    /// Iterator-range form of the EcItem copy: both ends are copied locally and passed with the
    /// allocator at offset 12.
    /// </summary>
    internal static std.EcItem* UninitCopyEcItemIter(std.ConditionHolder* vector, std.EcIterator _First, std.EcIterator _Last, std.EcItem* _Ptr)
    {
        std.EcIterator _Last_2 = _Last;
        std.EcIterator _First_1 = _First;
        std._Nonscalar_ptr_iterator_tag _Ubound_tag = default(std._Nonscalar_ptr_iterator_tag);

        return ConstructEcItemCopies(_First_1, _Last_2, _Ptr, (std.NativeRefS*)((nint)vector + 12), _Ubound_tag);
    }

    /// <summary>
    /// Iterator-range form of the condition copy, passing the allocator at offset 12 of the vector.
    /// </summary>
    internal static ReportNodeSet.NodeSetConditon* UninitCopyConditionIter(std.ConditionVector* vector, std.ConditionIterator _First, std.ConditionIterator _Last, ReportNodeSet.NodeSetConditon* _Ptr)
    {
        std.ConditionIterator _Last_2 = _Last;
        std.ConditionIterator _First_1 = _First;
        std._Nonscalar_ptr_iterator_tag _Ubound_tag = default(std._Nonscalar_ptr_iterator_tag);

        return ConstructConditionCopies(_First_1, _Last_2, _Ptr, (std.NativeRefT*)((nint)vector + 12), _Ubound_tag);
    }

    /// <summary>
    /// Assigns 32-byte conditions over existing ones: the string vector at 0 comes from _Next, and
    /// the EcItem vector at 16 is read through the fixed gap _Dest_1, which reaches the same source
    /// element.
    /// </summary>
    internal static ReportNodeSet.NodeSetConditon* CopyConditionRange(ReportNodeSet.NodeSetConditon* _First, ReportNodeSet.NodeSetConditon* _Last, ReportNodeSet.NodeSetConditon* _Dest)
    {
        ReportNodeSet.NodeSetConditon* dest = _Dest;
        ReportNodeSet.NodeSetConditon* _Next = _First;

        if ((nint)_First != (nint)_Last)
        {
            int _Dest_1 = (int)((nint)_First - (nint)_Dest);
            do
            {
                AssignStringVector((std.ElementPair*)dest /* _Right */, (std.ElementPair*)_Next /* _Src */);
                AssignEcItemVector((std.ConditionHolder*)((nint)dest + 16), (std.ConditionHolder*)((nint)dest + _Dest_1 + 16));
                dest = (ReportNodeSet.NodeSetConditon*)((nint)dest + 32);
                _Next = (ReportNodeSet.NodeSetConditon*)((nint)_Next + 32);
            }
            while ((nint)_Next != (nint)_Last);
        }
        return dest;
    }

    /// <summary>
    /// Constructs condition copies in raw storage at _Ptr using the allocator at offset 12 of
    /// _This.
    /// </summary>
    internal static ReportNodeSet.NodeSetConditon* UninitMoveCondition(std.ConditionVector* _This, ReportNodeSet.NodeSetConditon* _First, ReportNodeSet.NodeSetConditon* _Last, ReportNodeSet.NodeSetConditon* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag _Ubound_tag = default(std._Nonscalar_ptr_iterator_tag);
        return ConstructConditionCopies(_First, _Last, _Ptr, (std.NativeRefT*)((nint)_This + 12) /* _Myal */, _Ubound_tag);
    }

    /// <summary>
    /// Copies a range of boost::any values given by iterators into raw storage, using the allocator
    /// at offset 12 of the node.
    /// </summary>
    internal static boost.any* UninitCopyAnyIter(std.ItemNode* node, std.AnyIterator _First, std.AnyIterator _Last, boost.any* _Ptr)
    {
        std.AnyIterator _Last_2 = _Last;
        std.AnyIterator _First_1 = _First;
        std._Nonscalar_ptr_iterator_tag _Ubound_tag = default(std._Nonscalar_ptr_iterator_tag);

        return ConstructAnyCopies(_First_1, _Last_2, _Ptr, (std.NativeRefR*)((nint)node + 12), _Ubound_tag);
    }

    /// <summary>
    /// Performs the same element-for-element assignment loop as CopyConditionRange.
    /// </summary>
    internal static ReportNodeSet.NodeSetConditon* CopyConditionRangeSecond(ReportNodeSet.NodeSetConditon* _First, ReportNodeSet.NodeSetConditon* _Last, ReportNodeSet.NodeSetConditon* _Dest)
    {
        ReportNodeSet.NodeSetConditon* dest = _Dest;
        ReportNodeSet.NodeSetConditon* _Next = _First;

        if ((nint)_First != (nint)_Last)
        {
            int _Dest_1 = (int)((nint)_First - (nint)_Dest);
            do
            {
                AssignStringVector((std.ElementPair*)dest /* _Right */, (std.ElementPair*)_Next /* _Src */);
                AssignEcItemVector((std.ConditionHolder*)((nint)dest + 16), (std.ConditionHolder*)((nint)dest + _Dest_1 + 16));
                dest = (ReportNodeSet.NodeSetConditon*)((nint)dest + 32);
                _Next = (ReportNodeSet.NodeSetConditon*)((nint)_Next + 32);
            }
            while ((nint)_Next != (nint)_Last);
        }
        return dest;
    }

    /// <summary>
    /// Forwards to ConstructNodeSetInPlace with the same three arguments.
    /// </summary>
    internal static void ConstructNodeSetAt(std.NativeRefU* _Alval, ReportNodeSet* _Pdest, ReportNodeSet* _Src)
    {
        ConstructNodeSetInPlace(_Alval, _Pdest, _Src);
    }

    /// <summary>
    /// Move-constructs an ItemNode at _Pdest from _Src through MoveConstructItemNode, doing nothing
    /// for a null destination.
    /// </summary>
    internal static void MoveConstructItemNodeAt(std.NativeRefQ* _Alval, std.ItemNode* _Pdest, std.ItemNode* _Src)
    {
        std.ItemNode* saved;
        saved = _Pdest;
        try
        {
            if (_Pdest != null)
                MoveConstructItemNode(_Pdest, _Src);
        }
        catch (Exception)
        {
            delete((void*)saved, (void*)_Pdest);
            throw;
        }
    }

    /// <summary>
    /// Move-constructs node from _Right. node is zeroed first so that the DestroyAnyVector call below works on
    /// an empty container rather than leftover memory.
    /// </summary>
    internal static std.ItemNode* MoveConstructItemNode(std.ItemNode* node, std.ItemNode* _Right)
    {
        *(int*)node = 0;
        *(int*)((nint)node + 4) = 0;
        *(int*)((nint)node + 8) = 0;
        if ((nint)node != (nint)_Right)
        {
            DestroyAnyVector(node);
            SwapIteratorProxies((std._Container_base0*)node, (std._Container_base0*)_Right);
            *(int*)node = *(int*)_Right;
            *(int*)((nint)node + 4) = *(int*)((nint)_Right + 4);
            *(int*)((nint)node + 8) = *(int*)((nint)_Right + 8);
            *(int*)_Right = 0;
            *(int*)((nint)_Right + 4) = 0;
            *(int*)((nint)_Right + 8) = 0;
        }
        return node;
    }

    /// <summary>
    /// Compares two EcIterators by their first 32-bit word only.
    /// </summary>
    internal static bool IsDifferentEcIterator(std.EcIterator* iterator, std.EcIterator* _Right)
    {
        return *(int*)iterator != *(int*)_Right;
    }

    /// <summary>
    /// Rotates left by _D elements using cycles: Euclid's loop leaves in _Count the greatest common
    /// divisor of total and _D, which is the number of cycles, and each cycle walks in steps of _D,
    /// wrapping past _Last and swapping as it goes.
    /// </summary>
    internal static void RotateItemNodeCycles(std.ItemNode* _First, std.ItemNode* _Mid, std.ItemNode* _Last, int* __unnamed003, std.ItemNode* __unnamed004)
    {
        // _D is the shift, the number of 16-byte nodes before _Mid.
        int _D = (int)((nint)_Mid - (nint)_First >> 4);
        int total = (int)((nint)_Last - (nint)_First >> 4);
        int _Count = total;
        int divisor = _D;

        if (_D != 0)
        {
            do
            {
                int _Rm = _Count % divisor;
                _Count = divisor;
                divisor = _Rm;
            }
            while (divisor != 0);
        }

        // When 0 < _D < total, the divisor is below total, so the cycles run; when _D is 0, _Count
        // stays at total and nothing is done.
        if (_Count < total && 0 < _Count)
        {
            uint _M = (uint)(_D * 16);
            // Cycles start at _First + gcd and step down by one node each round, ending at _First
            // + 1.
            std.ItemNode* start = (std.ItemNode*)(_Count * 16 + (nint)_First);
            do
            {
                std.ItemNode* _J = start;
                std.ItemNode* _I;
                // The first partner is start + _D, or _First when that lands exactly on _Last.
                if ((nint)start + (int)_M == (nint)_Last)
                    _I = _First;
                else
                    _I = (std.ItemNode*)((nint)start + (int)_M);

                std.ItemNode* next;
                do
                {
                    if ((nint)_J != (nint)_I)
                    {
                        // Only the three container words are swapped. SwapIteratorProxies is called on the pair
                        // first, and this order must be kept.
                        SwapIteratorProxies((std._Container_base0*)_J, (std._Container_base0*)_I);

                        int held = *(int*)_J;
                        *(int*)_J = *(int*)_I;
                        *(int*)_I = held;

                        int first = *(int*)((nint)_J + 4);
                        *(int*)((nint)_J + 4) = *(int*)((nint)_I + 4);
                        *(int*)((nint)_I + 4) = first;

                        int last = *(int*)((nint)_J + 8);
                        *(int*)((nint)_J + 8) = *(int*)((nint)_I + 8);
                        *(int*)((nint)_I + 8) = last;
                    }
                    _J = _I;
                    // The next partner lies _D further on, wrapped around. With 6 nodes and _D 2,
                    // the cycle from index 2 swaps 2 with 4 and then 4 with 0, stopping when the
                    // next index is 2 again; nodes 0, 2 and 4 then hold what was at 2, 4 and 0.
                    int remaining = (int)((nint)_Last - (nint)_I >> 4);
                    if (_D < remaining)
                        next = (std.ItemNode*)((int)_M + (nint)_I);
                    else
                        next = (std.ItemNode*)((_D - remaining) * 16 + (nint)_First);
                    _I = next;
                }
                while ((nint)next != (nint)start);
                // Moves on to the next cycle, one node lower.
                --_Count;
                start = (std.ItemNode*)((nint)start - 16);
            }
            while (_Count > 0);
        }
    }

    /// <summary>
    /// Assigns both strings of each 8-byte EcItem: the first from source, and the second through
    /// the gap _Dest_1, which reads the same source element.
    /// </summary>
    internal static std.EcItem* CopyEcItemRange(std.EcItem* _First, std.EcItem* _Last, std.EcItem* _Dest)
    {
        std.EcItem* dest;
        dest = _Dest;

        std.EcItem* source = _First;
        if ((nint)_First != (nint)_Last)
        {
            int _Dest_1 = (int)((nint)_First - (nint)_Dest);
            do
            {
                AssignString((ATL.NativeString*)dest, (ATL.NativeString*)source);
                AssignString((ATL.NativeString*)((nint)dest + 4), (ATL.NativeString*)((nint)dest + _Dest_1 + 4));
                dest = (std.EcItem*)((nint)dest + 8);
                source = (std.EcItem*)((nint)source + 8);
            }
            while ((nint)source != (nint)_Last);
        }
        return dest;
    }

    /// <summary>
    /// Constructs EcItem copies in raw storage at _Ptr through ConstructEcItemCopies with the
    /// allocator at offset 12.
    /// </summary>
    internal static std.EcItem* UninitMoveEcItem(std.ConditionHolder* vector, std.EcItem* _First, std.EcItem* _Last, std.EcItem* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag _Ubound_tag = default(std._Nonscalar_ptr_iterator_tag);
        return ConstructEcItemCopies(_First, _Last, _Ptr, (std.NativeRefS*)((nint)vector + 12), _Ubound_tag);
    }

    /// <summary>
    /// Performs the same assignment loop as CopyEcItemRange.
    /// </summary>
    internal static std.EcItem* CopyEcItemRangeSecond(std.EcItem* _First, std.EcItem* _Last, std.EcItem* _Dest)
    {
        std.EcItem* dest;
        dest = _Dest;

        std.EcItem* source = _First;
        if ((nint)source != (nint)_Last)
        {
            int _Dest_1 = (int)((nint)_First - (nint)_Dest);

            do
            {
                AssignString((ATL.NativeString*)dest, (ATL.NativeString*)source);
                AssignString((ATL.NativeString*)((nint)dest + 4), (ATL.NativeString*)((nint)dest + _Dest_1 + 4));
                dest = (std.EcItem*)((nint)dest + 8);
                source = (std.EcItem*)((nint)source + 8);
            }
            while ((nint)source != (nint)_Last);
        }
        return dest;
    }

    /// <summary>
    /// Delegates to ClearKpVector, which destroys the strings, frees the block and zeroes the
    /// header.
    /// </summary>
    internal static void DestroyKpVector(std.KpVector* vector)
    {
        ClearKpVector(vector);
    }

    /// <summary>
    /// Each 8-byte KpItem has a string at offset 0, destroyed through DestroyString before the
    /// block is freed and the header zeroed.
    /// </summary>
    internal static void ClearKpVector(std.KpVector* vector)
    {
        if (*(int*)vector != 0)
        { // 非空容器
            OrphanAllIterators((std._Container_base0*)vector);
            std.KpItem* ii = (std.KpItem*)*(int*)vector;
            std.KpItem* end = (std.KpItem*)*(int*)((nint)vector + 4);

            // 销毁节点内元素
            if ((nint)ii != (nint)end)
            {
                do
                {
                    DestroyString((ATL.NativeString*)ii);
                    ii = (std.KpItem*)((nint)ii + 8);
                }
                while ((nint)ii != (nint)end);
            }
            // 删除节点
            delete((void*)*(int*)vector);
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }

    /// <summary>
    /// Counts the 24-byte elements between the pointers at offsets 20 and 24; a gap of 72 bytes
    /// returns 3.
    /// </summary>
    internal static int GetLouCengCount(CGjResultExContainer* container)
    {
        return (*(int*)((nint)container + 24) - *(int*)((nint)container + 20)) / 24;
    }

    /// <summary>
    /// The node's string at 0 must first equal the finder's key at 0. A nonzero byte at offset 8 of
    /// the finder then requires the node's string at 20 to equal the key at 4.
    /// </summary>
    internal static bool MatchesSpecifyPoint(FindSpecifyPoint* finder, QDDENODE* pNode)
    {
        if (CompareString((ATL.NativeString*)pNode, GetStringChars((ATL.StringKeyFinder*)finder)) == 0)
        {
            if (*(byte*)((nint)finder + 8) != 0)
            {
                return CompareString((ATL.NativeString*)((nint)pNode + 20), GetStringChars((ATL.StringKeyFinder*)((nint)finder + 4))) == 0;
            }

            // With the flag clear, the node also matches when IsStringEmpty is true for the second key.
            // Otherwise the second key must equal the node's second string.
            FindSpecifyPoint* second = (FindSpecifyPoint*)((nint)finder + 4);
            if (IsStringEmpty((ATL.StringKeyFinder*)second))
            {
                return true;
            }
            if (CompareString((ATL.NativeString*)second, GetStringChars((ATL.StringKeyFinder*)((nint)pNode + 20))) == 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// This iterator has nothing to release, so the body is empty.
    /// </summary>
    internal static void DestroyBlockQueueIterator(std.BlockQueueIterator* iterator)
    {
    }

    /// <summary>
    /// This cursor has nothing to release, so the body is empty.
    /// </summary>
    internal static void DestroyBlockQueueCursor(std.BlockQueueCursor* cursor)
    {
    }

    /// <summary>
    /// Frees the block and zeroes the header without destroying elements one by one.
    /// </summary>
    internal static void ClearLessGjResultEx(lessGjResultEx* vector)
    {
        if (*(int*)vector != 0)
        { // 非空容器
            OrphanAllIterators((std._Container_base0*)vector);
            // 删除节点
            delete((void*)*(int*)vector);
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }

    /// <summary>
    /// Destroys the string at offset 4 of the handle; the handle's storage is left alone.
    /// </summary>
    internal static void DestroyLfHandleString(std.LfHandle* handle)
    {
        DestroyString((ATL.NativeString*)((nint)handle + 4));
    }

    /// <summary>
    /// Returns true only when the string at offset 108 of gjResult1 compares below that of
    /// gjResult2. Equal strings give false, so this is a strict less-than suitable for ordering.
    /// </summary>
    internal static bool CompareLessByOffset108(lessGjResultEx* comparer, CGJResultEx* gjResult1, CGJResultEx* gjResult2)
    {
        int less;

        if (CompareString((ATL.NativeString*)((nint)gjResult1 + 108) /* _Left */, GetStringChars((ATL.StringKeyFinder*)((nint)gjResult2 + 108)) /* _Right */) >= 0)
        {
            less = 0;
        }
        else
        {
            less = 1;
        }
        return less != 0;
    }
}
