/*
 * Provides raw-memory helpers over native containers whose pointers are stored as 4-byte integers.
 * Vectors are laid out as three words (first element, one past the last element, end of capacity),
 * strings use a small inline buffer, and stream buffers keep their state flags at fixed offsets.
 * Every Append helper follows the same order: it checks whether the value lives inside the vector,
 * grows the vector if it is full, copies into the slot at the last pointer, then advances that
 * pointer. The Clear helpers free only the array and then zero all three words, so calling them
 * twice is harmless. A few lookups search CLouCeng and split-floor records by comparing strings.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    internal static unsafe void DisposeBoolFlag(std._Bool_struct* flag) {
    }
    /// <summary>
    /// Frees the heap block only when capacity (word 5) is at least 16; smaller strings live in the
    /// inline 16-byte buffer and own no heap memory. Afterwards capacity is 15, size (word 4) is 0
    /// and the first byte is a terminator, so the string is again an empty inline string.
    /// </summary>
    internal static unsafe void ResetStringBuffer(std.StringBuffer* this0) {
        if (16u <= ((uint*)this0)[5]) {
            delete((void*)((int*)this0)[0]);
        }
        ((int*)this0)[5] = 15;// 0xF;
        ((int*)this0)[4] = 0;
        (*(sbyte*)this0) = 0;// 0x00;
    }
    /// <summary>
    /// Returns true only when p lies in the half-open range [data, data + size) of the string's
    /// current characters. Example: capacity 15, size 5, p = buffer + 3 gives true; p = buffer + 5
    /// is the terminator position and gives false; a null p gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPointerInBuffer(std.StringBuffer* this0, sbyte* p) {
        if (p != null) {
            sbyte* data;
            sbyte* start;
            uint num = (uint)((int*)this0)[5];
            // The same capacity test as ResetStringBuffer picks the data start: the stored heap
            // pointer when capacity is 16 or more, otherwise the string object itself.
            if (16u <= num) { start = (sbyte*)((int*)this0)[0]; } else { start = (sbyte*)this0; }
            if ((nuint)p >= (nuint)start) {
                data = 16u <= num ? (sbyte*)((int*)this0)[0] : (sbyte*)this0;
                if ((nuint)(data + ((int*)this0)[4]) > (nuint)p) { return true; }
            }
        }
        return false;
    }
    /// <summary>
    /// Works on the sub-object at offset 96. It destroys the ios part first and the ios_base part
    /// second, which is the reverse of construction order.
    /// </summary>
    internal static unsafe void ClearStreamState(std.StreamImpl* this0) {
        std.StreamImpl* stream = (std.StreamImpl*)(((sbyte*)this0) + 96);
        DestroyIos(stream);
        DestroyIosBase((std.StreamBase*)stream);
    }
    /// <summary>
    /// Steps the read position back one character and returns the put-back value, or -1 when
    /// nothing can be put back. That happens when there is no read area or when the read position
    /// is already at its start.
    /// </summary>
    internal static unsafe int UngetChar(std.CharStreamBuf* this0, int meta) {
        std.CharBuffer* buffer = (std.CharBuffer*)this0;
        if (GetReadNext(buffer) != null && (nuint)GetReadNext(buffer) > (nuint)GetReadStart(buffer)) {
            bool isEof = meta == -1;
            if (!isEof) {
                sbyte* previous = GetReadNext(buffer) - 1;
                // When a real character differs from the one already before the read position and
                // bit value 2 of the state word at offset 64 is set, the put-back is refused.
                // Example: the buffer holds "ab" with the read position after 'b' and meta is 'x'.
                // With that bit set the result is -1. With it clear, 'b' is overwritten by 'x' and
                // 'x' is returned.
                if ((sbyte)meta != *previous && (*(int*)((nint)this0 + 64) & 2) != 0) {
                    return -1;
                }
            }
            AdvanceReadNext(buffer, -1);
            if (!isEof) {
                *GetReadNext(buffer) = (sbyte)meta;
            }
            // A put-back of EOF (-1) only moves the position and reports 0, so that success is not
            // mistaken for the -1 failure value.
            return meta == -1 ? 0 : meta;
        }
        return -1;
    }
    /// <summary>
    /// Returns the next character without consuming it, or -1. The character is widened through
    /// byte, so a valid result is always 0..255 and never collides with -1.
    /// </summary>
    internal static unsafe int PeekChar(std.CharStreamBuf* this0) {
        std.CharBuffer* buffer = (std.CharBuffer*)this0;
        if (GetReadNext(buffer) == null) {
            return -1;
        }
        if ((nuint)GetReadNext(buffer) < (nuint)GetReadEnd(buffer)) {
            return (byte)(*GetReadNext(buffer));
        }
        int* seekHigh = (int*)((nint)this0 + 60);
        // If the read area is used up, it can be extended over data written since the last read.
        // This requires bit value 4 of the state word to be clear and a write area to exist. The
        // word at offset 60 holds the highest written position seen so far.
        if ((*(int*)((nint)this0 + 64) & 4) == 0 && GetWriteNext(buffer) != null) {
            if ((nuint)GetWriteNext(buffer) > (nuint)GetReadNext(buffer) || (uint)*seekHigh > (nuint)GetReadNext(buffer)) {
                // Raises that high-water mark to the current write position before the read end is
                // moved to it. Example: with read next and read end at 100, write next at 110 and
                // a mark of 104, the mark becomes 110 and the read end becomes 110.
                if ((uint)*seekHigh < (nuint)GetWriteNext(buffer)) {
                    *seekHigh = (int)GetWriteNext(buffer);
                }
                SetReadArea(buffer, GetReadStart(buffer), GetReadNext(buffer), (sbyte*)*seekHigh);
                return (byte)(*GetReadNext(buffer));
            }
        }
        return -1;
    }
    /// <summary>
    /// Empties both the read and write areas and resets the high-water mark to 0. When bit value 1
    /// of the state word is set, the buffer memory is freed first; that bit is cleared at the end.
    /// </summary>
    internal static unsafe void ReleaseCharBuffer(std.CharStreamBuf* this0) {
        std.CharBuffer* buffer = (std.CharBuffer*)this0;
        int* state = (int*)((nint)this0 + 64);
        if ((*state & 1) != 0) {
            if (GetWriteNext(buffer) != null) {
                GetWriteEnd(buffer);
            } else {
                GetReadEnd(buffer);
            }
            GetReadStart(buffer);
            // The buffer is released through its read start pointer, so this must run before
            // SetReadArea below sets the pointers to null.
            delete((void*)GetReadStart(buffer));
        }
        SetReadArea(buffer, null, null, null);
        SetWriteArea(buffer, null, null);
        *(int*)((nint)this0 + 60) = 0;
        *state = *state & -2;
    }
    internal static unsafe void ResetBadAnyCast(boost.bad_any_cast* this0) {
        DestroyBadCast((std.bad_cast*)this0);
    }
    internal static unsafe void DestroyColumnVector(std.NativeColumnItem* this0) {
        ClearColumnNames(this0);
    }
    /// <summary>
    /// Appends one 4-byte value to the vector and advances the last pointer by 4.
    /// </summary>
    internal static unsafe void AppendValue(std.DataValueVector* this0, DataValueType* _Val)
    {
        uint end = (uint)*(int*)((nint)this0 + 4);
        // True when first <= _Val < last, meaning the argument is an element of this same vector.
        bool inside = !((nuint)_Val >= end) && !((uint)*(int*)this0 > (nuint)_Val);
        if (inside) {
            // The element index is saved before growing because GrowDataValueVector may move the
            // storage and leave _Val pointing into freed memory. Example: _Val = first + 8 saves
            // index 2, and the source is later re-derived as newFirst + 8.
            nint index = ((nint)_Val - *(int*)this0) >> 2;
            if ((int)end == *(int*)((nint)this0 + 8)) {
                GrowDataValueVector(this0, 1u);
            }
            DataValueType* source = (DataValueType*)(index * 4 + *(int*)this0);
            DataValueType* slot = (DataValueType*)*(int*)((nint)this0 + 4);
            bool done = false;
            // The copy is wrapped so that a throw calls the two-pointer delete on the slot and
            // skips the pointer advance. In that case the size stays unchanged.
            try {
                if (slot != null) {
                    *(int*)slot = *(int*)source;
                }
                done = true;
            } finally { if (!done) { delete((void*)slot, (void*)slot); } }
            *(int*)((nint)this0 + 4) += 0x4;
        } else {
            if ((int)end == *(int*)((nint)this0 + 8)) {
                GrowDataValueVector(this0, 1u);
            }
            DataValueType* slot = (DataValueType*)*(int*)((nint)this0 + 4);
            bool done = false;
            try {
                if (slot != null) {
                    *(int*)slot = *(int*)_Val;
                }
                done = true;
            } finally { if (!done) { delete((void*)slot, (void*)slot); } }
            *(int*)((nint)this0 + 4) += 0x4;
        }
    }
    /// <summary>
    /// Frees the element array only when the first pointer is non-zero. It then zeroes first, last
    /// and capacity, leaving a valid empty vector that can be cleared again or reused.
    /// </summary>
    internal static unsafe void DestroyValueVector(std.DataValueVector* _Pdest)
    {
        if ((*(int*)_Pdest) != 0) {
            OrphanAllIterators((std._Container_base0*)_Pdest);
            delete((void*)*(int*)_Pdest);
        }
        *(int*)_Pdest = 0;
        *(int*)((nint)_Pdest + 4) = 0;
        *(int*)((nint)_Pdest + 8) = 0;
    }
    /// <summary>
    /// Follows the same steps as AppendValue, including saving the index for a self-referencing
    /// argument before any growth.
    /// </summary>
    internal static unsafe void AppendValueCopy(std.DataValueVector* this0, DataValueType* _Val)
    {
        uint end = (uint)*(int*)((nint)this0 + 4);
        bool inside = !((nuint)_Val >= end) && !((uint)*(int*)this0 > (nuint)_Val);
        if (inside) {
            nint index = ((nint)_Val - *(int*)this0) >> 2;
            if ((int)end == *(int*)((nint)this0 + 8)) {
                GrowDataValueVector(this0, 1u);
            }
            DataValueType* source = (DataValueType*)(index * 4 + *(int*)this0);
            DataValueType* slot = (DataValueType*)*(int*)((nint)this0 + 4);
            bool done = false;
            try {
                if (slot != null) {
                    *(int*)slot = *(int*)source;
                }
                done = true;
            } finally { if (!done) { delete((void*)slot, (void*)slot); } }
            *(int*)((nint)this0 + 4) += 0x4;
        } else {
            if ((int)end == *(int*)((nint)this0 + 8)) {
                GrowDataValueVector(this0, 1u);
            }
            void* slot = (void*)*(int*)((nint)this0 + 4);
            bool done = false;
            try {
                if (slot != null) {
                    *(int*)slot = *(int*)_Val;
                }
                done = true;
            } finally { if (!done) { delete(slot, slot); } }
            *(int*)((nint)this0 + 4) += 0x4;
        }
    }
    /// <summary>
    /// Each element is 8 bytes and begins with a string. The loop destroys every string from first
    /// up to last before the array itself is freed. Example: first 0x1000 and last 0x1018 destroy
    /// three strings.
    /// </summary>
    internal static unsafe void ClearColumnNames(std.NativeColumnItem* this0)
    {
        if (*(int*)this0 != 0) {
            OrphanAllIterators((std._Container_base0*)this0);
            ColumnName* _Right = (ColumnName*)*(int*)((nint)this0 + 4);
            ColumnName* _Ptr = (ColumnName*)*(int*)this0;
            while (_Ptr != _Right) {
                DestroyString((ATL.NativeString*)_Ptr);
                _Ptr = (ColumnName*)((nint)_Ptr + 8);
            }
            delete((void*)*(int*)this0);
        }
        *(int*)this0 = 0;
        *(int*)((nint)this0 + 4) = 0;
        *(int*)((nint)this0 + 8) = 0;
    }
    /// <summary>
    /// Frees the block and ignores both the allocator and the element count.
    /// </summary>
    internal static unsafe void FreeValueBuffer(std.NativeRefE* _Alval, DataValueType* _Ptr, uint __formal)
    {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Copy-constructs _Src into _Pdest only when _Pdest is non-null. If the copy throws, the
    /// two-pointer delete runs and the exception continues.
    /// </summary>
    internal static unsafe void ConstructStringAt(std.NativeRefA* _Alval, ATL.NativeString* _Pdest, ATL.NativeString* _Src)
    {
        bool done = false;
        try {
            if (_Pdest != null) {
                CopyConstructString(_Pdest, _Src);
            }
            done = true;
        } finally { if (!done) { delete((void*)_Pdest, (void*)_Pdest); } }
    }
    /// <summary>
    /// Moves the elements of [_First, _Last) to _Dest and returns one past the last moved element.
    /// memmove makes overlapping ranges work.
    /// </summary>
    internal static unsafe DataValueType* CopyValueRange(std.DataValueVector* this0, DataValueType* _First, DataValueType* _Last, DataValueType* _Dest)
    {
        uint _Count;
        // The byte count is the element count times 4. Example: _First 0x100 and _Last 0x10C give
        // 3 elements and 12 bytes, and the result is _Dest + 12.
        _Count = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        return (DataValueType*)((nint)memmove((void*)_Dest, (void*)_First, _Count) + (int)_Count);
    }
    internal static unsafe void SwapBytes(sbyte* _Left, sbyte* _Right)
    {
        sbyte _Tmp;
        _Tmp = *_Left;
        *_Left = *_Right;
        *_Right = _Tmp;
    }
    internal static unsafe void DestroyColumnName(std.NativeRefF* _Alval, ColumnName* _Pdest)
    {
        DestroyString((ATL.NativeString*)_Pdest);
    }
    /// <summary>
    /// Has an empty body, so the failure paths of the Append helpers release nothing here and only
    /// let the exception propagate.
    /// </summary>
    internal static unsafe void delete(void* pObject, void* end) {
    }
    internal static unsafe void FreeMemory(void* p)
    {
        delete(p);
    }
    /// <summary>
    /// The element count is kept at offset 8.
    /// </summary>
    internal static unsafe int GetArraySize(CStringArray* this0)
    {
        int retVal;
        retVal = *(int*)((nint)this0 + 8);
        return retVal;
    }
    /// <summary>
    /// Returns the address of element nIndex in the 4-byte slot array whose pointer is at offset 4.
    /// The index must satisfy 0 &lt;= nIndex &lt; count (offset 8).
    /// </summary>
    internal static unsafe ATL.NativeString* GetArrayElement(CStringArray* this0, int nIndex) {
        if (nIndex >= 0 && nIndex < ((int*)this0)[2]) { return (ATL.NativeString*)((nIndex * 4) + ((int*)this0)[1]); }
        // AfxThrowInvalidArgException throws, so the null return below is not reached for a bad
        // index.
        AfxThrowInvalidArgException();
        return null;
    }
    /// <summary>
    /// Stores the element at index equal to the current count and returns that index. Example: with
    /// 3 elements the new one is stored at index 3 and 3 is returned.
    /// </summary>
    internal static unsafe int AppendArrayElement(CStringArray* this0, ATL.NativeString* newElement)
    {
        int retVal;
        retVal = *(int*)((nint)this0 + 8);
        SetStringArrayAtGrow(this0, retVal, newElement);
        return retVal;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EnsureDirectoryExists(ATL.NativeString* strPath) {
        // An existing directory returns true without any call to CreateDirectoryA. Otherwise the
        // directory is created with default security. False is returned only when the path is not
        // a directory and creation fails; CreateDirectoryA creates just the last path component.
        if (PathIsDirectoryA(GetStringChars((ATL.StringKeyFinder*)strPath)) == 0
            && CreateDirectoryA(GetStringChars((ATL.StringKeyFinder*)strPath), 0) == 0) {
            return false;
        }
        return true;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualsCString(ATL.NativeString* str1, sbyte* psz2) => CompareString(str1, psz2) == 0;
    /// <summary>
    /// Indexes the 24-byte CLouCeng entries whose array pointer is at offset 20, with no bounds
    /// check. Example: ID 2 yields base + 48.
    /// </summary>
    internal static unsafe CLouCeng* GetLouCengById(CGjResultExContainer* this0, uint louCengID) => (CLouCeng*)((int)(louCengID * 0x18) + ((int*)this0)[5]);
    /// <summary>
    /// Compares strLouCeng with the string at offset 8 of each 24-byte entry, in order from the
    /// first entry. It returns the index of the first match.
    /// </summary>
    internal static unsafe uint FindLouCengIndexByName(CGjResultExContainer* this0, ATL.NativeString* strLouCeng) {
        uint result = 0;
        int* floors = (int*)((nint)this0 + 20);
        int index = 0;
        // The entry count is recomputed from the first and last words of the vector at offset 20
        // on every pass.
        while (result < (uint)((floors[1] - floors[0]) / 0x18)) {
            CLouCeng* floor = (CLouCeng*)(index + floors[0]);
            if (CompareString(strLouCeng, GetStringChars((ATL.StringKeyFinder*)((nint)floor + 8))) == 0) {
                return result;
            }
            result++;
            index += 0x18;
        }
        // 1000 is the not-found result, also for an empty vector.
        return 1000u;
    }
    internal static unsafe void DestroyCloudNodeName(CEachCloudNode* pNode) {
        DestroyString((ATL.NativeString*)((nint)pNode + 4));
    }
    internal static unsafe void InitJudgBase(CJudgBase* this0, CGjResultExContainer* gjResultExContainer) {
    }
    /// <summary>
    /// Stores the container pointer as a 4-byte value at offset 0x60.
    /// </summary>
    internal static unsafe void SetResultContainer(CJudgMng* this0, CGjResultExContainer* p) => *(int*)((nint)this0 + 0x60) = (int)p;
    internal static unsafe void ReleaseFactory(ICompTypeMngFactory* this0)
    {
    }
    internal static unsafe ICompTypeMngFactory* AsFactory(ICompTypeMngFactory* this0)
    {
        ICompTypeMngFactory* retVal;
        retVal = this0;
        return retVal;
    }
    /// <summary>
    /// Always returns d; s is not used.
    /// </summary>
    internal static unsafe ICompTypeMngFactory* SelectFactory(ICompTypeMngFactory* d, ICompTypeMngFactory* s)
    {
        ICompTypeMngFactory* result;
        result = d;
        return result;
    }
    internal static unsafe void DestroySplitFloorInfo(CSplitFloorInfo* this0)
    {
        DestroyString((ATL.NativeString*)this0);
    }
    /// <summary>
    /// Searches the 24-byte entries backwards from the last entry, comparing each entry's leading
    /// string with strInfo, so the last matching index is returned. Example: with three entries
    /// where 0 and 2 match, the result is 2. It returns -1 when the vector is empty or nothing
    /// matches.
    /// </summary>
    internal static unsafe int FindFloorIndex(std.SplitFloorVector* vecInfo, ATL.NativeString* strInfo)
    {
        int retVal;
        retVal = (((int*)vecInfo)[1] - ((int*)vecInfo)[0]) / 24 - 1;
        if (retVal >= 0) {
            int index;
            index = retVal * 24;
            // index tracks the byte offset of entry retVal and is decreased by 24 together with
            // retVal.
            while (CompareString((ATL.NativeString*)(*(int*)vecInfo + index), GetStringChars((ATL.StringKeyFinder*)strInfo)) != 0) {
                retVal = retVal - 1;
                index = index - 24;
                if (retVal < 0) { return -1; }
            }
        }
        return retVal;
    }
    /// <summary>
    /// Treats the object as CJudg_FloorHeight and returns MatchesFloorHeight's answer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MatchesZhiJin(CJudg_ZhiJin* this0, ATL.NativeString* strInfo)
    {
        return MatchesFloorHeight((CJudg_FloorHeight*)this0, strInfo);
    }
    /// <summary>
    /// Treats the object as CJudg_SteelType and returns MatchesSteelType's answer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MatchesJieTou(CJudg_JieTou* this0, ATL.NativeString* strInfo)
    {
        return MatchesSteelType((CJudg_SteelType*)this0, strInfo);
    }
    internal static unsafe void DestroyStringListMap(std.StringListMap* this0)
    {
        FreeStringListTree((std.StringListTree*)this0);
    }
    /// <summary>
    /// Sets the byte at offset 0 to 1 and the int at offset 4 to 0, then constructs the string
    /// array at offset 12. It returns this0 for chaining; DisposeParseNodeInfo destroys that same
    /// array.
    /// </summary>
    internal static unsafe CParseNodeInfo* InitParseNodeInfo(CParseNodeInfo* this0)
    {
        *(sbyte*)this0 = 1;
        *(int*)((nint)this0 + 4) = 0;
        ConstructStringArray((CStringArray*)((nint)this0 + 12));
        return this0;
    }
    internal static unsafe void DisposeParseNodeInfo(CParseNodeInfo* this0)
    {
        DestroyStringArray((CStringArray*)((nint)this0 + 12));
    }
    internal static unsafe void DestroyIntDoubleMap(std.IntDoubleMap* this0)
    {
        FreeIntDoubleTree((std.IntDoubleTree*)this0);
    }
    /// <summary>
    /// Replaces the contents of ary with a copy of this node's string array at offset 12.
    /// </summary>
    internal static unsafe void AssignParseNodes(CParseNodeInfo* this0, CStringArray* ary)
    {
        // Empties ary first; -1 is passed as the grow-by argument so that setting stays as it was.
        SetStringArraySize(ary, 0, -1);
        AppendStringArray(ary, (CStringArray*)((nint)this0 + 12));
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualsString(ATL.NativeString* str1, ATL.NativeString* str2)
    {
        return (CompareString(str1, GetStringChars((ATL.StringKeyFinder*)str2)) == 0 ? (byte)1 : (byte)0) != 0;
    }
    internal static unsafe void ClearStringVector(std.ElementPair* this0)
    {
        DestroyPtrVector(this0);
    }
    internal static unsafe std.StringIterator* GetBeginIterator(std.ElementPair* this0, std.StringIterator* result)
    {
        *(int*)result = *(int*)this0;
        return result;
    }
    internal static unsafe std.StringIterator* GetEndIterator(std.ElementPair* this0, std.StringIterator* result)
    {
        *(int*)result = *(int*)((nint)this0 + 4);
        return result;
    }
    /// <summary>
    /// Counts 4-byte elements as (last - first) / 4.
    /// </summary>
    internal static unsafe uint GetSize(std.ElementPair* this0)
    {
        return (uint)((*(int*)((nint)this0 + 4) - *(int*)this0) >> 2);
    }
    /// <summary>
    /// Appends a copy of _Val using the same steps as AppendValue, but the slot is filled by
    /// CopyConstructString, and each string occupies 4 bytes.
    /// </summary>
    internal static unsafe void AppendString(std.ElementPair* this0, ATL.NativeString* _Val)
    {
        uint end = (uint)*(int*)((nint)this0 + 4);
        bool inside = !((nuint)_Val >= end) && !((uint)*(int*)this0 > (nuint)_Val);
        if (inside) {
            nint index = ((nint)_Val - *(int*)this0) >> 2;
            if ((int)end == *(int*)((nint)this0 + 8)) {
                GrowStringVector(this0, 1u);
            }
            // The source is re-derived from the possibly moved array so that appending one of the
            // vector's own strings still copies valid data.
            ATL.NativeString* source = (ATL.NativeString*)(index * 4 + *(int*)this0);
            ATL.NativeString* slot = (ATL.NativeString*)*(int*)((nint)this0 + 4);
            bool done = false;
            try {
                if (slot != null) {
                    CopyConstructString(slot, source);
                }
                done = true;
            } finally { if (!done) { delete((void*)slot, (void*)slot); } }
            *(int*)((nint)this0 + 4) += 0x4;
        } else {
            if ((int)end == *(int*)((nint)this0 + 8)) {
                GrowStringVector(this0, 1u);
            }
            ATL.NativeString* slot = (ATL.NativeString*)*(int*)((nint)this0 + 4);
            bool done = false;
            try {
                if (slot != null) {
                    CopyConstructString(slot, _Val);
                }
                done = true;
            } finally { if (!done) { delete((void*)slot, (void*)slot); } }
            *(int*)((nint)this0 + 4) += 0x4;
        }
    }
    /// <summary>
    /// Compares the two stored addresses as unsigned values.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLessThanIterator(std.StringIterator* _Left, std.StringIterator* _Right)
    {
        return ((uint)*(int*)_Left < (uint)*(int*)_Right ? (byte)1 : (byte)0) != 0;
    }
    internal static unsafe std.ForwardCursor* GetFirstIterator(std.RecordVector* this0, std.ForwardCursor* result)
    {
        *(int*)result = *(int*)this0;
        return result;
    }
    internal static unsafe std.ForwardCursor* GetLastIterator(std.RecordVector* this0, std.ForwardCursor* result)
    {
        *(int*)result = *(int*)((nint)this0 + 4);
        return result;
    }
    /// <summary>
    /// Records are 208 bytes, the same step that AdvanceRecord adds.
    /// </summary>
    internal static unsafe uint GetRecordCount(std.RecordVector* this0)
    {
        return (uint)((*(int*)((nint)this0 + 4) - *(int*)this0) / 208);
    }
    /// <summary>
    /// Returns the entry at _Pos * 24 from the array start, with no bounds check.
    /// </summary>
    internal static unsafe CLouCeng* GetLouCengAt(std.LouCengAccessor* this0, uint _Pos)
    {
        return (CLouCeng*)((int)(_Pos * 24u) + *(int*)this0);
    }
    internal static unsafe std.SplitFloorVector* InitSplitFloorVector(std.SplitFloorVector* this0)
    {
        *(int*)this0 = 0;
        *(int*)((nint)this0 + 4) = 0;
        *(int*)((nint)this0 + 8) = 0;
        return this0;
    }
    internal static unsafe void ClearSplitFloorVector(std.SplitFloorVector* this0)
    {
        DestroyFloorInfoVector(this0);
    }
    internal static unsafe std.SplitFloorIterator* GetSplitFloorBegin(std.SplitFloorVector* this0, std.SplitFloorIterator* result)
    {
        *(int*)result = *(int*)this0;
        return result;
    }
    internal static unsafe std.SplitFloorIterator* GetSplitFloorEnd(std.SplitFloorVector* this0, std.SplitFloorIterator* result)
    {
        *(int*)result = *(int*)((nint)this0 + 4);
        return result;
    }
    /// <summary>
    /// Appends a 24-byte CSplitFloorInfo and advances the last pointer by 24.
    /// </summary>
    internal static unsafe void AppendSplitFloorInfo(std.SplitFloorVector* this0, CSplitFloorInfo* _Val)
    {
        uint end = (uint)*(int*)((nint)this0 + 4);
        bool inside = !((nuint)_Val >= end) && !((uint)*(int*)this0 > (nuint)_Val);
        if (inside) {
            // For an argument inside the vector, the element index is computed by dividing by 24
            // before growth can move the storage. Example: _Val = first + 48 gives index 2.
            uint index = (uint)(int)(((nint)_Val - *(int*)this0) / 24);
            if ((int)end == *(int*)((nint)this0 + 8)) {
                GrowSplitFloorVector(this0, 1u);
            }
            // Constructs into the slot from the re-derived source, passing the allocator stored at
            // offset 12.
            ConstructSplitFloorInfoAt((std.NativeRefG*)((nint)this0 + 12), (CSplitFloorInfo*)*(int*)((nint)this0 + 4), (CSplitFloorInfo*)((int)(index * 24u) + *(int*)this0));
            *(int*)((nint)this0 + 4) += 24;
        } else {
            if ((int)end == *(int*)((nint)this0 + 8)) {
                GrowSplitFloorVector(this0, 1u);
            }
            // For an outside argument, the new entry is constructed directly from _Val.
            ConstructSplitFloorInfo((CSplitFloorInfo*)*(int*)((nint)this0 + 4), _Val);
            *(int*)((nint)this0 + 4) += 24;
        }
    }
    /// <summary>
    /// Appends a copy of the pointer, not of the object it points to. ClearJudgBaseVector frees
    /// only the array and does not free the objects.
    /// </summary>
    internal static unsafe void AppendJudgBase(std.JudgBaseVector* this0, CJudgBase** _Val)
    {
        uint end = (uint)*(int*)((nint)this0 + 4);
        bool inside = !((nuint)_Val >= end) && !((uint)*(int*)this0 > (nuint)_Val);
        if (inside) {
            nint index = ((nint)_Val - *(int*)this0) >> 2;
            if ((int)end == *(int*)((nint)this0 + 8)) {
                GrowJudgBaseVector(this0, 1u);
            }
            CJudgBase** source = (CJudgBase**)(index * 4 + *(int*)this0);
            CJudgBase** slot = (CJudgBase**)*(int*)((nint)this0 + 4);
            bool done = false;
            try {
                if (slot != null) {
                    *(int*)slot = *(int*)source;
                }
                done = true;
            } finally { if (!done) { delete((void*)slot, (void*)slot); } }
            *(int*)((nint)this0 + 4) += 0x4;
        } else {
            if ((int)end == *(int*)((nint)this0 + 8)) {
                GrowJudgBaseVector(this0, 1u);
            }
            CJudgBase** slot = (CJudgBase**)*(int*)((nint)this0 + 4);
            bool done = false;
            try {
                if (slot != null) {
                    *(int*)slot = *(int*)_Val;
                }
                done = true;
            } finally { if (!done) { delete((void*)slot, (void*)slot); } }
            *(int*)((nint)this0 + 4) += 0x4;
        }
    }
    /// <summary>
    /// Frees only the pointer array, then zeroes all three words.
    /// </summary>
    internal static unsafe void ClearJudgBaseVector(std.JudgBaseVector* _Pdest)
    {
        if ((*(int*)_Pdest) != 0) {
            OrphanAllIterators((std._Container_base0*)_Pdest);
            delete((void*)*(int*)_Pdest);
        }
        *(int*)_Pdest = 0;
        *(int*)((nint)_Pdest + 4) = 0;
        *(int*)((nint)_Pdest + 8) = 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualPointer(std.PointerIterator* _Left, std.PointerIterator* _Right)
    {
        return (*(int*)_Left != *(int*)_Right ? (byte)1 : (byte)0) != 0;
    }
    internal static unsafe void ClearCloudNodeVector(std.CloudNodeVector* _Pdest)
    {
        if (*(int*)_Pdest != 0) {
            OrphanAllIterators((std._Container_base0*)_Pdest);
            delete((void*)*(int*)_Pdest);
        }
        *(int*)_Pdest = 0;
        *(int*)((nint)_Pdest + 4) = 0;
        *(int*)((nint)_Pdest + 8) = 0;
    }
    /// <summary>
    /// Copies the CCloudNode pointer value, with the same inside-vector index handling used by
    /// AppendJudgBase.
    /// </summary>
    internal static unsafe void AppendCloudNode(std.CloudNodeVector* this0, CCloudNode** _Val)
    {
        uint end = (uint)*(int*)((nint)this0 + 4);
        bool inside = !((nuint)_Val >= end) && !((uint)*(int*)this0 > (nuint)_Val);
        if (inside) {
            nint index = ((nint)_Val - *(int*)this0) >> 2;
            if ((int)end == *(int*)((nint)this0 + 8)) {
                GrowCloudNodeVector(this0, 1u);
            }
            CCloudNode** source = (CCloudNode**)(index * 4 + *(int*)this0);
            CCloudNode** slot = (CCloudNode**)*(int*)((nint)this0 + 4);
            bool done = false;
            try {
                if (slot != null) {
                    *(int*)slot = *(int*)source;
                }
                done = true;
            } finally { if (!done) { delete((void*)slot, (void*)slot); } }
            *(int*)((nint)this0 + 4) += 0x4;
        } else {
            if ((int)end == *(int*)((nint)this0 + 8)) {
                GrowCloudNodeVector(this0, 1u);
            }
            void* slot = (void*)*(int*)((nint)this0 + 4);
            bool done = false;
            try {
                if (slot != null) {
                    *(int*)slot = *(int*)_Val;
                }
                done = true;
            } finally { if (!done) { delete(slot, slot); } }
            *(int*)((nint)this0 + 4) += 0x4;
        }
    }
    /// <summary>
    /// The tree is empty when its element count at offset 8 is zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPlainSetBEmpty(std.PlainSetBTree* this0)
    {
        return (*(int*)((nint)this0 + 8) == 0 ? (byte)1 : (byte)0) != 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualWordIterator(std.WordIterator* _Left, std.WordIterator* _Right)
    {
        return (*(int*)_Left == *(int*)_Right ? (byte)1 : (byte)0) != 0;
    }
    /// <summary>
    /// Returns the address of the record the cursor points at.
    /// </summary>
    internal static unsafe CGJResultEx* GetGjResultEx(std.ForwardCursor* this0) => (CGJResultEx*)*(int*)this0;
    internal static unsafe CGJResultEx* GetGjResultExCopy(std.ForwardCursor* this0) => (CGJResultEx*)*(int*)this0;
    /// <summary>
    /// Moves the cursor forward by one 208-byte record and returns the same cursor.
    /// </summary>
    internal static unsafe std.ForwardCursor* AdvanceRecord(std.ForwardCursor* p)
    {
        std.ForwardCursor* retVal;
        *(int*)p = *(int*)p + 0xD0;
        retVal = p;
        return retVal;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLessThanHandleKey(std.HandleKey* _Left, std.HandleKey* _Right)
    {
        return ((uint)*(int*)_Left < (uint)*(int*)_Right ? (byte)1 : (byte)0) != 0;
    }
    internal static unsafe void ClearJudgMngVector(std.JudgMngVector* _Pdest) {
        if ((*(int*)_Pdest) != 0) {
            OrphanAllIterators((std._Container_base0*)_Pdest);
            delete((void*)*(int*)_Pdest);
        }
        *(int*)_Pdest = 0;
        *(int*)((nint)_Pdest + 4) = 0;
        *(int*)((nint)_Pdest + 8) = 0;
    }
    /// <summary>
    /// Appends a CJudgMng pointer value in the same way as AppendJudgBase.
    /// </summary>
    internal static unsafe void AppendJudgMng(std.JudgMngVector* this0, CJudgMng** _Val)
    {
        uint end = (uint)*(int*)((nint)this0 + 4);
        bool inside = !((nuint)_Val >= end) && !((uint)*(int*)this0 > (nuint)_Val);
        if (inside) {
            nint index = ((nint)_Val - *(int*)this0) >> 2;
            if ((int)end == *(int*)((nint)this0 + 8)) {
                GrowJudgMngVector(this0, 1u);
            }
            CJudgMng** source = (CJudgMng**)(index * 4 + *(int*)this0);
            CJudgMng** slot = (CJudgMng**)*(int*)((nint)this0 + 4);
            bool done = false;
            try {
                if (slot != null) {
                    *(int*)slot = *(int*)source;
                }
                done = true;
            } finally { if (!done) { delete((void*)slot, (void*)slot); } }
            *(int*)((nint)this0 + 4) += 0x4;
        } else {
            if ((int)end == *(int*)((nint)this0 + 8)) {
                GrowJudgMngVector(this0, 1u);
            }
            void* slot = (void*)*(int*)((nint)this0 + 4);
            bool done = false;
            try {
                if (slot != null) {
                    *(int*)slot = *(int*)_Val;
                }
                done = true;
            } finally { if (!done) { delete(slot, slot); } }
            *(int*)((nint)this0 + 4) += 0x4;
        }
    }
    /// <summary>
    /// Starts the vector with all three words zero, which ClearUintVector and IsUintVectorEmpty
    /// treat as empty.
    /// </summary>
    internal static unsafe std.UintVector* InitUintVector(std.UintVector* this0)
    {
        *(int*)this0 = 0;
        *(int*)((nint)this0 + 4) = 0;
        *(int*)((nint)this0 + 8) = 0;
        return this0;
    }
    /// <summary>
    /// Appends a 4-byte unsigned value. The index is saved first so that a value taken from this
    /// vector stays valid after growth.
    /// </summary>
    internal static unsafe void AppendUint(std.UintVector* this0, uint* _Val)
    {
        uint end = (uint)*(int*)((nint)this0 + 4);
        bool inside = !((nuint)_Val >= end) && !((uint)*(int*)this0 > (nuint)_Val);
        if (inside) {
            nint index = ((nint)_Val - *(int*)this0) >> 2;
            if ((int)end == *(int*)((nint)this0 + 8)) {
                GrowUintVector(this0, 1u);
            }
            uint* source = (uint*)(index * 4 + *(int*)this0);
            uint* slot = (uint*)*(int*)((nint)this0 + 4);
            bool done = false;
            try {
                if (slot != null) {
                    *(int*)slot = *(int*)source;
                }
                done = true;
            } finally { if (!done) { delete((void*)slot, (void*)slot); } }
            *(int*)((nint)this0 + 4) += 0x4;
        } else {
            if ((int)end == *(int*)((nint)this0 + 8)) {
                GrowUintVector(this0, 1u);
            }
            uint* slot = (uint*)*(int*)((nint)this0 + 4);
            bool done = false;
            try {
                if (slot != null) {
                    *(int*)slot = *(int*)_Val;
                }
                done = true;
            } finally { if (!done) { delete((void*)slot, (void*)slot); } }
            *(int*)((nint)this0 + 4) += 0x4;
        }
    }
    /// <summary>
    /// Frees the array when it exists and zeroes all three words.
    /// </summary>
    internal static unsafe void ClearUintVector(std.UintVector* this0) {
        if (*(int*)this0 != 0) {
            OrphanAllIterators((std._Container_base0*)this0);
            delete((void*)*(int*)this0);
        }
        *(int*)this0 = 0;
        *(int*)((nint)this0 + 4) = 0;
        *(int*)((nint)this0 + 8) = 0;
    }
    internal static unsafe std.UintIterator* GetUintBegin(std.UintVector* this0, std.UintIterator* result)
    {
        *(int*)result = *(int*)this0;
        return result;
    }
    internal static unsafe std.UintIterator* GetUintEnd(std.UintVector* this0, std.UintIterator* result)
    {
        *(int*)result = *(int*)((nint)this0 + 4);
        return result;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsUintVectorEmpty(std.UintVector* this0)
    {
        // The vector is empty when first equals last, which also holds right after InitUintVector.
        return (*(int*)this0 == *(int*)((nint)this0 + 4) ? (byte)1 : (byte)0) != 0;
    }
    /// <summary>
    /// Uses the same steps as AppendUint.
    /// </summary>
    internal static unsafe void AppendUintCopy(std.UintVector* this0, uint* _Val)
    {
        uint end = (uint)*(int*)((nint)this0 + 4);
        bool inside = !((nuint)_Val >= end) && !((uint)*(int*)this0 > (nuint)_Val);
        if (inside) {
            nint index = ((nint)_Val - *(int*)this0) >> 2;
            if ((int)end == *(int*)((nint)this0 + 8)) {
                GrowUintVector(this0, 1u);
            }
            uint* source = (uint*)(index * 4 + *(int*)this0);
            uint* slot = (uint*)*(int*)((nint)this0 + 4);
            bool done = false;
            try {
                if (slot != null) {
                    *(int*)slot = *(int*)source;
                }
                done = true;
            } finally { if (!done) { delete((void*)slot, (void*)slot); } }
            *(int*)((nint)this0 + 4) += 0x4;
        } else {
            if ((int)end == *(int*)((nint)this0 + 8)) {
                GrowUintVector(this0, 1u);
            }
            void* slot = (void*)*(int*)((nint)this0 + 4);
            bool done = false;
            try {
                if (slot != null) {
                    *(int*)slot = *(int*)_Val;
                }
                done = true;
            } finally { if (!done) { delete(slot, slot); } }
            *(int*)((nint)this0 + 4) += 0x4;
        }
    }
    /// <summary>
    /// Zeroes first, last and capacity, matching InitUintVector.
    /// </summary>
    internal static unsafe std.EachCloudNodeVector* InitEachCloudNodeVector(std.EachCloudNodeVector* this0)
    {
        *(int*)this0 = 0;
        *(int*)((nint)this0 + 4) = 0;
        *(int*)((nint)this0 + 8) = 0;
        return this0;
    }
    internal static unsafe void ClearEachCloudNodeVector(std.EachCloudNodeVector* this0)
    {
        DestroyEachCloudNodeVector(this0);
    }
    /// <summary>
    /// Two positions are equal when their first 4-byte words are equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualWordPosition(std.WordPosition* _Left, std.WordPosition* _Right)
    {
        return (*(int*)_Left == *(int*)_Right ? (byte)1 : (byte)0) != 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualWordPosition(std.WordPosition* _Left, std.WordPosition* _Right)
    {
        return (*(int*)_Left != *(int*)_Right ? (byte)1 : (byte)0) != 0;
    }
}
