/*
 * Raw-memory helpers for several native containers of 208-byte CGJResultEx records and related
 * items. Comparers order records by a chosen key. Vector routines grow, push back and release
 * arrays described by three 32-bit words at offsets 0, 4 and 8: first element, one past the last
 * element, and end of storage. Other routines serve a circular block queue and a binary node tree
 * whose nodes hold a record at offset 16. Records are torn down through DestroyResult and copied
 * through ConstructResult or AssignResult. Every release routine zeroes the three header words
 * afterwards, so a second call finds a null buffer and frees nothing.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

internal partial class Module1
{
    /// <summary>
    /// Strict less-than on the string at byte offset 100: true only when CompareString reports the
    /// first record's string as ordering before the second's; equal strings give false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareLessByOffset100(lessGjResultEx* comparer, CGJResultEx* gjResult1, CGJResultEx* gjResult2)
    {
        if (CompareString((ATL.NativeString*)((byte*)gjResult1 + 100), GetStringChars((ATL.StringKeyFinder*)((byte*)gjResult2 + 100))) < 0) return true;
        return false;
    }

    /// <summary>
    /// Same strict comparison as the offset-100 comparer, but on the string field at byte offset
    /// 132.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareLessByOffset132(lessGjResultEx* comparer, CGJResultEx* gjResult1, CGJResultEx* gjResult2)
    {
        if (CompareString((ATL.NativeString*)((byte*)gjResult1 + 132), GetStringChars((ATL.StringKeyFinder*)((byte*)gjResult2 + 132))) < 0) return true;
        return false;
    }

    /// <summary>
    /// Picks the sort key for two records from lessType. Each branch returns true only when the
    /// first record is strictly smaller, so equal keys give false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareLessByKind(lessGjResultEx* comparer, CGJResultEx* gjResult1, CGJResultEx* gjResult2, TeamType lessType)
    {
        // POI_DATA13, DATANAME_ID and FEN_BU_SHAI_XUAN break out, as does any kind not listed, and
        // fall through to false. For those keys every pair of records compares as equivalent.
        switch (lessType)
        {
            case TeamType.FILL_COLOR:
                // Unsigned comparison of the word at offset 0; GJ_LEVEL_NAME below reads the same
                // word.
                return *(uint*)gjResult1 < *(uint*)gjResult2;
            case TeamType.TEAM_COLOR:
                return *(uint*)((byte*)gjResult1 + 4) < *(uint*)((byte*)gjResult2 + 4);
            case TeamType.POI_ID:
                return CompareLessByOffset108(comparer, gjResult1, gjResult2);
            case TeamType.POI_TYPE:
                return *(uint*)((byte*)gjResult1 + 8) < *(uint*)((byte*)gjResult2 + 8);
            case TeamType.POI_SUBTYPE:
                // 0x14 is byte offset 20 of the record.
                return *(uint*)((byte*)gjResult1 + 0x14) < *(uint*)((byte*)gjResult2 + 0x14);
            case TeamType.POI_DATA01:
                // The double at 0x30 (offset 48) counts as smaller only when it trails by more
                // than dEpsGjResultEx. With an epsilon of 0.01, 2.000 against 2.005 gives -0.005,
                // which is not below -0.01, so the result is false and the two values are treated
                // as equal.
                return *(double*)((byte*)gjResult1 + 0x30) - *(double*)((byte*)gjResult2 + 0x30) < -dEpsGjResultEx;
            case TeamType.POI_DATA12:
                return CompareLessByOffset100(comparer, gjResult1, gjResult2);
            case TeamType.POI_DATA13:
                break;
            case TeamType.POI_HIERARCHYNODE:
                return LessByHierarchyNode(comparer, gjResult1, gjResult2);
            case TeamType.GJPACKAGE_TYPE:
                return CompareLessByOffset132(comparer, gjResult1, gjResult2);
            case TeamType.GJ_LEVEL_NAME:
                return *(uint*)gjResult1 < *(uint*)gjResult2;
            case TeamType.DATANAME_ID:
                break;
            case TeamType.FEN_BU_SHAI_XUAN:
                break;
            case TeamType.PHONG_NUM:
                return LessByPhongNum(comparer, gjResult1, gjResult2);
            case TeamType.BUILD_ITEM:
                return LessByBuildItem(comparer, gjResult1, gjResult2);
        }

        return false;
    }

    /// <summary>
    /// Zeroes the first, last and end-of-storage words without releasing anything. Any buffer the
    /// header still pointed to is simply forgotten.
    /// </summary>
    internal static unsafe std.RecordVector* ClearResultHeader(std.RecordVector* vector)
    {
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        return vector;
    }

    internal static unsafe void DestroyResultElements(std.RecordVector* vector)
    {
        ClearResults(vector);
    }

    /// <summary>
    /// Appends one 24-byte CLouCeng. GrowLouCengVector may move the buffer, so a value that lies
    /// inside the vector itself is located by index rather than by pointer.
    /// </summary>
    internal static unsafe void PushBackLouCeng(std.LouCengAccessor* vector, CLouCeng* value)
    {
        CLouCeng* first = *(CLouCeng**)vector;
        CLouCeng* last = *(CLouCeng**)((byte*)vector + 4);
        if (value < last && first <= value)
        {
            // Stores the byte distance as an element index before growth. For example, a value at
            // first+48 gives index 2, and after any reallocation the source is re-read as new
            // first + 48.
            long index = ((byte*)value - (byte*)first) / 24;
            // Grows only when last has reached end of storage. A request of 1 asks for room for at
            // least one more element.
            if (last == *(CLouCeng**)((byte*)vector + 8))
            {
                GrowLouCengVector(vector, 1u);
            }
            CLouCeng* source = (CLouCeng*)(*(byte**)vector + index * 24);
            CLouCeng* slot = *(CLouCeng**)((byte*)vector + 4);
            bool constructed = false;
            // If ConstructLouCeng throws, the finally block passes the slot to the two-argument
            // delete, and the last pointer below is never advanced.
            try
            {
                if (slot != null)
                {
                    ConstructLouCeng(slot, source);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)slot, (void*)slot);
                }
            }
            *(byte**)((byte*)vector + 4) += 24;
        }
        else
        {
            // This branch handles a value outside the vector's storage, so its pointer stays valid
            // across growth and is used directly.
            if (last == *(CLouCeng**)((byte*)vector + 8))
            {
                GrowLouCengVector(vector, 1u);
            }
            CLouCeng* slot = *(CLouCeng**)((byte*)vector + 4);
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    ConstructLouCeng(slot, value);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)slot, (void*)slot);
                }
            }
            *(byte**)((byte*)vector + 4) += 24;
        }
    }

    /// <summary>
    /// Releases the TeamType buffer after orphaning iterators. Elements get no per-element
    /// destruction here, unlike the record and column-block vectors.
    /// </summary>
    internal static unsafe void FreeTeamTypeBuffer(std.TeamTypeVector* vector)
    {
        if (*(void**)vector != null)
        {
            OrphanAllIterators((std._Container_base0*)vector);
            delete(*(void**)vector);
        }
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDifferentTeamTypeIterator(std.TeamTypeIterator* left, std.TeamTypeIterator* right)
    {
        // Iterators are equal when their first word, the element pointer, matches.
        return *(int*)left != *(int*)right;
    }

    /// <summary>
    /// Builds an iterator at the queue's front. Word 0 is the queue word at offset 0, word 4 is
    /// cleared, and word 8 takes the queue's start offset at +12.
    /// </summary>
    internal static unsafe std.BlockQueueIterator* MakeLeftBlockRange(std.BlockQueue* queue, std.BlockQueueIterator* result)
    {
        int offset = *(int*)((byte*)queue + 12);
        *(int*)((byte*)result + 4) = 0;
        *(int*)result = *(int*)queue;
        *(int*)((byte*)result + 8) = offset;
        return result;
    }

    internal static unsafe std.BlockQueueIterator* MakeRightBlockRange(std.BlockQueue* queue, std.BlockQueueIterator* result)
    {
        // The end position is start offset plus element count (offset +16). A queue starting at 3
        // and holding 5 elements yields position 8.
        int offset = *(int*)((byte*)queue + 16) + *(int*)((byte*)queue + 12);
        *(int*)((byte*)result + 4) = 0;
        *(int*)result = *(int*)queue;
        *(int*)((byte*)result + 8) = offset;
        return result;
    }

    /// <summary>
    /// Same release sequence as FreeTeamTypeBuffer. Node pointers are 4-byte values with no
    /// destruction of their own.
    /// </summary>
    internal static unsafe void FreeNodePtrBuffer(std.NodePtrVector* vector)
    {
        if (*(void**)vector != null)
        {
            OrphanAllIterators((std._Container_base0*)vector);
            delete(*(void**)vector);
        }
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
    }

    /// <summary>
    /// The begin iterator is the vector's first-element word.
    /// </summary>
    internal static unsafe std.NodePtrIterator* BeginNodePtr(std.NodePtrVector* vector, std.NodePtrIterator* result)
    {
        *(int*)result = *(int*)vector;
        return result;
    }

    /// <summary>
    /// The end iterator is the vector's last word, one past the final element.
    /// </summary>
    internal static unsafe std.NodePtrIterator* EndNodePtr(std.NodePtrVector* vector, std.NodePtrIterator* result)
    {
        *(int*)result = *(int*)((byte*)vector + 4);
        return result;
    }

    /// <summary>
    /// Appends one 4-byte node pointer, using the same in-vector aliasing guard as PushBackLouCeng.
    /// </summary>
    internal static unsafe void PushBackNodePtr(std.NodePtrVector* vector, QDDENODE** value)
    {
        QDDENODE** first = *(QDDENODE***)vector;
        QDDENODE** last = *(QDDENODE***)((byte*)vector + 4);
        if (value < last && first <= value)
        {
            // Shifting right by 2 divides the byte distance by the 4-byte element size. A value at
            // first+12 gives index 3.
            long index = ((byte*)value - (byte*)first) >> 2;
            if (last == *(QDDENODE***)((byte*)vector + 8))
            {
                GrowNodePtrVector(vector, 1u);
            }
            // Re-reads the source from the possibly reallocated buffer using the saved index.
            QDDENODE** source = (QDDENODE**)(*(byte**)vector + index * 4);
            QDDENODE** slot = *(QDDENODE***)((byte*)vector + 4);
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    *(int*)slot = *(int*)source;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)slot, (void*)slot);
                }
            }
            *(byte**)((byte*)vector + 4) += 4;
        }
        else
        {
            // This branch handles a value outside the vector, so growth cannot invalidate it.
            if (last == *(QDDENODE***)((byte*)vector + 8))
            {
                GrowNodePtrVector(vector, 1u);
            }
            QDDENODE** slot = *(QDDENODE***)((byte*)vector + 4);
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    *(int*)slot = *(int*)value;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)slot, (void*)slot);
                }
            }
            *(byte**)((byte*)vector + 4) += 4;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDifferentBlockCursor(std.BlockQueueCursor* left, std.BlockQueueCursor* right)
    {
        // Block cursors compare only their position word at offset 8; the container word at 0
        // plays no part.
        return *(int*)((byte*)left + 8) != *(int*)((byte*)right + 8);
    }

    /// <summary>
    /// Clears only the first word, the position pointer, giving a null cursor.
    /// </summary>
    internal static unsafe std.ForwardCursor* ResetForwardCursor(std.ForwardCursor* cursor)
    {
        *(int*)cursor = 0;
        return cursor;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDifferentHandleKey(std.HandleKey* left, std.HandleKey* right)
    {
        return *(int*)left != *(int*)right;
    }

    /// <summary>
    /// Same release sequence as the TeamType buffer, for DataType elements.
    /// </summary>
    internal static unsafe void FreeDataTypeBuffer(std.DataTypeVector* vector)
    {
        if (*(void**)vector != null)
        {
            OrphanAllIterators((std._Container_base0*)vector);
            delete(*(void**)vector);
        }
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
    }

    /// <summary>
    /// Each 16-byte ColumnBlock owns its own buffer, so the whole range is destroyed before the
    /// outer array is freed.
    /// </summary>
    internal static unsafe void FreeColumnBlocks(std.ColumnBlockVector* vector)
    {
        if (*(void**)vector != null)
        {
            OrphanAllIterators((std._Container_base0*)vector);
            DestroyColumnBlockRange(vector, *(std.ColumnBlock**)vector, *(std.ColumnBlock**)((byte*)vector + 4));
            delete(*(void**)vector);
        }
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsColumnBlocksEmpty(std.ColumnBlockVector* vector)
    {
        // The vector is empty when its first and last words match. That covers the all-zero state
        // left by a release.
        return *(int*)vector == *(int*)((byte*)vector + 4);
    }

    [SpecialName]
    internal static unsafe std.NodeRef* AssignNodeRef(std.NodeRef* self, std.NodeRef* right)
    {
        // Delegates to AssignResultSet, treating both references as node trees, and returns self
        // so assignments can chain.
        AssignResultSet((std.NodeTree*)self, (std.NodeTree*)right);
        return self;
    }

    /// <summary>
    /// Reads the node pointer stored at tree+20, the head node that tree traversal starts from.
    /// </summary>
    internal static unsafe std.TreeCursor* GetTreeRootCursor(std.NodeTree* tree, std.TreeCursor* result)
    {
        *(int*)result = *(int*)((byte*)tree + 20);
        return result;
    }

    internal static unsafe std.TreeCursor* ResetTreeCursor(std.TreeCursor* cursor)
    {
        *(int*)cursor = 0;
        return cursor;
    }

    internal static unsafe CGJResultEx* GetTreeCursorResult(std.TreeCursor* cursor)
    {
        // A tree node keeps its left, parent and right links in the first 12 bytes, with its
        // record starting at +16.
        return (CGJResultEx*)(*(byte**)cursor + 16);
    }

    /// <summary>
    /// Despite resetting nothing, this advances the cursor in place through IncrementTreeIterator
    /// and returns the same cursor.
    /// </summary>
    internal static unsafe std.TreeCursor* ResetTreeIterator(std.TreeCursor* cursor)
    {
        IncrementTreeIterator((std.TreeIterator*)cursor);
        return cursor;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDifferentTreeCursor(std.TreeCursor* left, std.TreeCursor* right)
    {
        // Tree cursors are equal when they point at the same node.
        return *(int*)left != *(int*)right;
    }

    internal static unsafe CGJResultEx* GetTreeIteratorResult(std.TreeIterator* iterator)
    {
        return (CGJResultEx*)(*(byte**)iterator + 16);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDifferentDataTypeIterator(std.DataTypeIterator* left, std.DataTypeIterator* right)
    {
        return *(int*)left != *(int*)right;
    }

    /// <summary>
    /// Destroys every record from first to last in 208-byte steps, then frees the buffer and zeroes
    /// the header. An empty or already released vector has a null first word and only gets its
    /// header zeroed.
    /// </summary>
    internal static unsafe void ClearResults(std.RecordVector* vector)
    {
        if (*(void**)vector != null)
        {
            OrphanAllIterators((std._Container_base0*)vector);
            byte* last = *(byte**)((byte*)vector + 4);
            byte* current = *(byte**)vector;
            while (current != last)
            {
                DestroyResult((CGJResultEx*)current);
                // 208 bytes is the record stride used wherever records sit in contiguous storage.
                current += 208;
            }
            delete(*(void**)vector);
        }
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
    }

    /// <summary>
    /// Same sequence as FreeTeamTypeBuffer.
    /// </summary>
    internal static unsafe void ReleaseTeamTypeBuffer(std.TeamTypeVector* vector)
    {
        if (*(void**)vector != null)
        {
            OrphanAllIterators((std._Container_base0*)vector);
            delete(*(void**)vector);
        }
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
    }

    /// <summary>
    /// Same sequence as FreeDataTypeBuffer.
    /// </summary>
    internal static unsafe void ReleaseDataTypeBuffer(std.DataTypeVector* vector)
    {
        if (*(void**)vector != null)
        {
            OrphanAllIterators((std._Container_base0*)vector);
            delete(*(void**)vector);
        }
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
    }

    /// <summary>
    /// Same sequence as FreeColumnBlocks: blocks are destroyed first, then the array is freed.
    /// </summary>
    internal static unsafe void ReleaseColumnBlocks(std.ColumnBlockVector* vector)
    {
        if (*(void**)vector != null)
        {
            OrphanAllIterators((std._Container_base0*)vector);
            DestroyColumnBlockRange(vector, *(std.ColumnBlock**)vector, *(std.ColumnBlock**)((byte*)vector + 4));
            delete(*(void**)vector);
        }
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
    }

    /// <summary>
    /// Node value address: 16 bytes past the node start, after the three link words.
    /// </summary>
    internal static unsafe CGJResultEx* GetNodeValue(std.NodeList._Node* node)
    {
        return (CGJResultEx*)((byte*)node + 16);
    }

    /// <summary>
    /// Frees only the buffer at offset 0 and zeroes the header; the records it points to are not
    /// destroyed here.
    /// </summary>
    internal static unsafe void FreeNodeList(std.NodeList* list)
    {
        if (*(void**)list != null)
        {
            OrphanAllIterators((std._Container_base0*)list);
            delete(*(void**)list);
        }
        *(int*)list = 0;
        *(int*)((byte*)list + 4) = 0;
        *(int*)((byte*)list + 8) = 0;
    }

    /// <summary>
    /// Destroys records in [first, last) without freeing storage or moving the vector's last
    /// pointer. The caller must keep the header consistent.
    /// </summary>
    internal static unsafe void DestroyResultRange(std.RecordVector* vector, CGJResultEx* first, CGJResultEx* last)
    {
        byte* current = (byte*)first;
        while (current != (byte*)last)
        {
            DestroyResult((CGJResultEx*)current);
            current += 208;
        }
    }

    /// <summary>
    /// The count is not consulted; the whole block goes back through a single delete.
    /// </summary>
    internal static unsafe void DeallocateResults(std.NativeRefB* allocator, CGJResultEx* pointer, uint count)
    {
        delete((void*)pointer);
    }

    internal static unsafe void DeallocateLouCengs(std.NativeRefC* allocator, CLouCeng* pointer, uint count)
    {
        delete((void*)pointer);
    }

    internal static unsafe void DeallocateTeamTypes(std.TeamTypeAllocator* allocator, TeamType* pointer, uint count)
    {
        delete((void*)pointer);
    }

    /// <summary>
    /// Builds a queue iterator for the position held in an existing cursor. A null queue leaves the
    /// container word at zero.
    /// </summary>
    internal static unsafe std.BlockQueueIterator* MakeBlockCursor(std.BlockQueue* queue, std.BlockQueueIterator* result, std.BlockQueueCursor* where)
    {
        int offset = *(int*)((byte*)where + 8);
        *(int*)result = 0;
        *(int*)((byte*)result + 4) = 0;
        if (queue != null)
        {
            *(int*)result = *(int*)queue;
        }
        *(int*)((byte*)result + 8) = offset;
        return result;
    }

    /// <summary>
    /// Removes the front element of the circular queue. When the queue is already empty, nothing
    /// changes.
    /// </summary>
    internal static unsafe void AdvanceBlockQueue(std.BlockQueue* queue)
    {
        uint size = *(uint*)((byte*)queue + 16);
        if (size != 0u)
        {
            *(uint*)((byte*)queue + 12) += 1u;
            uint offset = *(uint*)((byte*)queue + 12);
            // Wraps the start offset to 0 once it reaches four times the word at +8. With 2 in
            // that word and start offset 7, the increment gives 8, which wraps to 0.
            if ((*(uint*)((byte*)queue + 8) << 2) <= offset)
            {
                *(uint*)((byte*)queue + 12) = 0u;
            }
            uint remaining = size - 1u;
            *(uint*)((byte*)queue + 16) = remaining;
            // An emptied queue always restarts at offset 0, whatever the start offset had reached.
            if (remaining == 0u)
            {
                *(uint*)((byte*)queue + 12) = 0u;
            }
        }
    }

    /// <summary>
    /// Removes the back element: only the count shrinks, and the start offset is reset once the
    /// queue becomes empty.
    /// </summary>
    internal static unsafe void ShrinkBlockQueue(std.BlockQueue* queue)
    {
        uint size = *(uint*)((byte*)queue + 16);
        if (size != 0u)
        {
            uint remaining = size - 1u;
            *(uint*)((byte*)queue + 16) = remaining;
            if (remaining == 0u)
            {
                *(uint*)((byte*)queue + 12) = 0u;
            }
        }
    }

    /// <summary>
    /// The pointer array is freed in one delete; the nodes it points to are untouched.
    /// </summary>
    internal static unsafe void DeallocateNodePtrs(std.NodePtrAllocator* allocator, QDDENODE** pointer, uint count)
    {
        delete((void*)pointer);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDifferentDataTypeKey(std.DataTypeKey* left, std.DataTypeKey* right)
    {
        // Keys compare on their first word only.
        return *(int*)left != *(int*)right;
    }

    /// <summary>
    /// Releases the buffer of each 16-byte ColumnBlock in [first, last) and zeroes its three header
    /// words. The blocks themselves stay where they are for the caller to free.
    /// </summary>
    internal static unsafe void DestroyColumnBlockRange(std.ColumnBlockVector* vector, std.ColumnBlock* first, std.ColumnBlock* last)
    {
        byte* current = (byte*)first;
        while (current != (byte*)last)
        {
            if (*(void**)current != null)
            {
                OrphanAllIterators((std._Container_base0*)current);
                delete(*(void**)current);
            }
            *(int*)current = 0;
            *(int*)(current + 4) = 0;
            *(int*)(current + 8) = 0;
            current += 16;
        }
    }

    internal static unsafe std.NodeList._Node** GetTreeRootLink(std.NodeTree* tree)
    {
        // Address of the parent link (offset 4) of the head node at tree+20; the name calls this
        // slot the root link.
        return (std.NodeList._Node**)(*(byte**)((byte*)tree + 20) + 4);
    }

    internal static unsafe sbyte* GetNodeIsNilFlag(std.NodeList._Node* node)
    {
        // The nil flag is the byte at offset 225, just past the 208-byte record that runs from 16
        // to 224.
        return (sbyte*)((byte*)node + 225);
    }

    internal static unsafe std.NodeList._Node** GetNodeLeftLink(std.NodeList._Node* node)
    {
        return (std.NodeList._Node**)node;
    }

    internal static unsafe std.NodeList._Node** GetNodeParentLink(std.NodeList._Node* node)
    {
        return (std.NodeList._Node**)((byte*)node + 4);
    }

    internal static unsafe std.NodeList._Node** GetNodeRightLink(std.NodeList._Node* node)
    {
        return (std.NodeList._Node**)((byte*)node + 8);
    }

    internal static unsafe void DeallocateTreeNode(std.TreeNodeAllocator* allocator, std.NodeList._Node* pointer, uint count)
    {
        delete((void*)pointer);
    }

    internal static unsafe sbyte* GetNodeColorFlag(std.NodeList._Node* node)
    {
        // The colour flag is the byte at offset 224, right after the record.
        return (sbyte*)((byte*)node + 224);
    }

    /// <summary>
    /// Frees a subtree: recursion handles each right child, while a loop walks down the left links.
    /// Recursion depth therefore follows right links only.
    /// </summary>
    internal static unsafe void EraseTreeSubtree(std.NodeTree* tree, std.NodeList._Node* root)
    {
        std.NodeList._Node* node = root;
        // Stops at a node whose nil flag is set, so sentinel nodes are never freed here.
        while (*(sbyte*)((byte*)node + 225) == 0)
        {
            EraseTreeSubtree(tree, *(std.NodeList._Node**)((byte*)node + 8));
            // The left link must be read before root is freed, because delete releases the memory
            // that holds it.
            node = *(std.NodeList._Node**)node;
            DestroyResult((CGJResultEx*)((byte*)root + 16));
            delete((void*)root);
            root = node;
        }
    }

    internal static unsafe std.TeamTypeInsertIterator* InsertTeamType(std.TeamTypeVector* vector, std.TeamTypeInsertIterator* result, std.TeamTypeIterator where, TeamType* value)
    {
        // Passes the iterator by value to InsertTeamTypeValue, which fills result; result is
        // returned for chaining.
        InsertTeamTypeValue(vector, result, where, value);
        return result;
    }

    internal static unsafe void AppendResultRange(std.RecordVector* vector, std.ForwardCursor first, std.ForwardCursor last)
    {
        // The input_iterator_tag makes InsertRecordRange treat [first, last) as a single-pass
        // range.
        InsertRecordRange(vector, first, last, new std.input_iterator_tag());
    }

    internal static unsafe std.NodeIterator* EmplaceNodeIterator(std.NodeTree* tree, std.NodeIterator* result, CGJResultEx* value)
    {
        // MakeResultNode builds a node holding a copy of value, and InsertResultNode links it into
        // the tree and writes the position into result.
        InsertResultNode(tree, result, MakeResultNode((std.NodeTreeBase*)tree, value), false);
        return result;
    }

    internal static unsafe ColumnName* CopyColumnNameRange(std.NativeColumnItem* items, std.ColumnNameIterator first, std.ColumnNameIterator last, ColumnName* pointer)
    {
        // The allocator passed on sits at offset 12 of the container, after the three header
        // words; the sibling copy helpers below do the same.
        return ConstructColumnNameCopies(first, last, pointer, (std.NativeRefF*)((byte*)items + 12), new std._Nonscalar_ptr_iterator_tag());
    }

    internal static unsafe TeamType* CopyTeamTypeRange(std.TeamTypeVector* vector, std.TeamTypeIterator first, std.TeamTypeIterator last, TeamType* pointer)
    {
        return ConstructTeamTypeCopies(first, last, pointer, (std.TeamTypeAllocator*)((byte*)vector + 12), new std._Nonscalar_ptr_iterator_tag());
    }

    internal static unsafe DataType* CopyDataTypeRange(std.DataTypeVector* vector, std.DataTypeIterator first, std.DataTypeIterator last, DataType* pointer)
    {
        return ConstructDataTypeCopies(first, last, pointer, (std.DataTypeAllocator*)((byte*)vector + 12), new std._Nonscalar_ptr_iterator_tag());
    }

    internal static unsafe std.ColumnBlock* CopyColumnBlockRange(std.ColumnBlockVector* vector, std.ColumnBlockIterator first, std.ColumnBlockIterator last, std.ColumnBlock* pointer)
    {
        return ConstructColumnBlockCopies(first, last, pointer, (std.ColumnBlockAllocator*)((byte*)vector + 12), new std._Nonscalar_ptr_iterator_tag());
    }

    internal static unsafe double* CopyDoubleRange(std.ColumnBlock* block, std.DoubleCursor first, std.DoubleCursor last, double* pointer)
    {
        return ConstructDoubleCopies(first, last, pointer, (std.NativeRefP*)((byte*)block + 12), new std._Nonscalar_ptr_iterator_tag());
    }

    internal static unsafe CLouCeng* CopyLouCengRange(std.LouCengAccessor* vector, CLouCeng* first, CLouCeng* last, CLouCeng* pointer)
    {
        // The extra 0 argument is passed through unchanged to ConstructLouCengCopies.
        return ConstructLouCengCopies(first, last, pointer, (std.NativeRefC*)((byte*)vector + 12), 0, new std._Nonscalar_ptr_iterator_tag());
    }

    internal static unsafe QDDENODE** MoveNodePtrRange(std.NodePtrVector* vector, QDDENODE** first, QDDENODE** last, QDDENODE** pointer)
    {
        // Rounds the byte span down to whole 4-byte elements. A span of 12 bytes means 3 pointers
        // and 12 bytes copied.
        uint byteCount = (uint)((((byte*)last - (byte*)first) >> 2) * 4);
        // memmove copes with overlapping ranges and returns its destination. Adding byteCount
        // gives one past the last pointer written.
        return (QDDENODE**)((byte*)memmove((void*)pointer, (void*)first, byteCount) + byteCount);
    }

    internal static unsafe CGJResultEx* IdentityResult(CGJResultEx* value)
    {
        return value;
    }

    internal static unsafe void DestroyResultAt(std.NativeRefB* allocator, CGJResultEx* dest)
    {
        DestroyResult(dest);
    }

    /// <summary>
    /// Copy-constructs a record in place. A null dest skips construction, and a throw from
    /// ConstructResult sends dest to the two-argument delete.
    /// </summary>
    internal static unsafe void ConstructResultAt(std.NativeRefB* allocator, CGJResultEx* dest, CGJResultEx* source)
    {
        bool constructed = false;
        try
        {
            if (dest != null)
            {
                ConstructResult(dest, source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)dest, (void*)dest);
            }
        }
    }

    /// <summary>
    /// Assigns into destination records that already exist instead of constructing new ones,
    /// stepping both pointers by 208 bytes. Returns one past the last record written, or dest for
    /// an empty range.
    /// </summary>
    internal static unsafe CGJResultEx* CopyResultRange(CGJResultEx* first, CGJResultEx* last, CGJResultEx* dest, std._Nonscalar_ptr_iterator_tag tag)
    {
        byte* source = (byte*)first;
        byte* target = (byte*)dest;
        while (source != (byte*)last)
        {
            AssignResult((CGJResultEx*)target, (CGJResultEx*)source);
            target += 208;
            source += 208;
        }
        return (CGJResultEx*)target;
    }

    /// <summary>
    /// Same in-place copy construction as ConstructResultAt.
    /// </summary>
    internal static unsafe void CopyConstructResult(std.NativeRefB* allocator, CGJResultEx* dest, CGJResultEx* source)
    {
        bool constructed = false;
        try
        {
            if (dest != null)
            {
                ConstructResult(dest, source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)dest, (void*)dest);
            }
        }
    }

    /// <summary>
    /// The field layout is: 32-bit words at 0 to 32, doubles at 40 to 88, a word at 96, strings at
    /// 100 to 144, two pairs at 148 and 164, strings at 180 to 196, and a word at 200. Strings are
    /// assigned through AssignString rather than copied bitwise.
    /// </summary>
    internal static unsafe CGJResultEx* AssignResult(CGJResultEx* target, CGJResultEx* source)
    {
        byte* to = (byte*)target;
        byte* from = (byte*)source;
        // Offsets 0 to 32 in steps of 4 cover nine plain words.
        for (int offset = 0; offset <= 32; offset += 4)
        {
            *(int*)(to + offset) = *(int*)(from + offset);
        }
        // Offsets 40 to 88 in steps of 8 cover seven doubles, including the one at 48 that the
        // POI_DATA01 comparer reads.
        for (int offset = 40; offset <= 88; offset += 8)
        {
            *(double*)(to + offset) = *(double*)(from + offset);
        }
        *(int*)(to + 96) = *(int*)(from + 96);
        // Offsets 100 to 144 cover twelve string slots, including those at 100 and 132 used by the
        // string comparers.
        for (int offset = 100; offset <= 144; offset += 4)
        {
            AssignString((ATL.NativeString*)(to + offset), (ATL.NativeString*)(from + offset));
        }
        // Each pair occupies 16 bytes (148 to 163 and 164 to 179) and is assigned through
        // AssignStringVector.
        AssignStringVector((std.ElementPair*)(to + 148), (std.ElementPair*)(from + 148));
        AssignStringVector((std.ElementPair*)(to + 164), (std.ElementPair*)(from + 164));
        // Offsets 180 to 196 cover five more string slots.
        for (int offset = 180; offset <= 196; offset += 4)
        {
            AssignString((ATL.NativeString*)(to + offset), (ATL.NativeString*)(from + offset));
        }
        *(int*)(to + 200) = *(int*)(from + 200);
        return target;
    }

    /// <summary>
    /// Appends one TeamType with the same aliasing guard as the other push-back routines.
    /// </summary>
    internal static unsafe void InsertTeamTypeAt(std.TeamTypeVector* vector, TeamType* value)
    {
        TeamType* first = *(TeamType**)vector;
        TeamType* last = *(TeamType**)((byte*)vector + 4);
        if (value < last && first <= value)
        {
            // For example, a value at first+8 gives index 2, and after growth the source is
            // re-read at new first + 8.
            long index = ((byte*)value - (byte*)first) >> 2;
            if (last == *(TeamType**)((byte*)vector + 8))
            {
                GrowTeamTypeVector(vector, 1u);
            }
            TeamType* source = (TeamType*)(*(byte**)vector + index * 4);
            TeamType* slot = *(TeamType**)((byte*)vector + 4);
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    *(int*)slot = *(int*)source;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)slot, (void*)slot);
                }
            }
            *(byte**)((byte*)vector + 4) += 4;
        }
        else
        {
            // The value lies outside the vector, so its pointer stays valid when growth
            // reallocates.
            if (last == *(TeamType**)((byte*)vector + 8))
            {
                GrowTeamTypeVector(vector, 1u);
            }
            TeamType* slot = *(TeamType**)((byte*)vector + 4);
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    *(int*)slot = *(int*)value;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)slot, (void*)slot);
                }
            }
            *(byte**)((byte*)vector + 4) += 4;
        }
    }

    internal static unsafe uint GrowTeamTypeCapacity(std.TeamTypeVector* vector, uint count)
    {
        // Capacity in elements is the byte span up to end of storage divided by 4.
        uint capacity = (uint)((*(int*)((byte*)vector + 8) - *(int*)vector) >> 2);
        uint half = capacity >> 1;
        uint grown;
        // The guard keeps half + capacity from passing 1073741823. Past that limit, grown is 0 and
        // the request count alone decides the result.
        if (1073741823u - half < capacity)
        {
            grown = 0u;
        }
        else
        {
            grown = half + capacity;
        }
        uint result = grown;
        // Growth is by half again, raised to count when that is larger. Capacity 10 gives 15, but
        // a count of 20 gives 20.
        if (grown < count)
        {
            result = count;
        }
        return result;
    }
}
