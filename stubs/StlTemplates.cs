// Stands in for the MSVC STL template code that the native half compiled in: vector growth,
// uninitialized range copies, element construct/destroy, vector copy/assign/insert, tree and
// stream-buffer accessors. Every vector is 16 bytes (first +0, last +4, end of capacity +8,
// allocator +12) and every pointer is a 32-bit word; all blocks come from @new and go to delete.
using System;

internal unsafe partial class Module1
{
    // The element types the template instantiations hold: 4- and 8-byte plain words, or
    // classes copied and destroyed through their own helpers.
    private enum ElementKind : byte { W4, D8, Str, Any, Entry, Ec, Col, Cloud, Item, Block, Floor, Lou, Cond, NodeSet, Res }

    private static int ElementSize(ElementKind k) => k switch
    {
        ElementKind.W4 or ElementKind.Str or ElementKind.Any => 4,
        ElementKind.D8 or ElementKind.Entry or ElementKind.Ec or ElementKind.Col => 8,
        ElementKind.Cloud => 12,
        ElementKind.Item or ElementKind.Block => 16,
        ElementKind.Floor or ElementKind.Lou => 24,
        ElementKind.Cond => 32,
        ElementKind.NodeSet => 36,
        _ => 208,
    };

    private static byte* AsPointer(int word) => (byte*)(uint)word;
    private static int AsWord(void* p) => (int)(nint)p;
    private static byte* IteratorTarget<T>(T iterator) where T : unmanaged => AsPointer(*(int*)&iterator);

    /// <summary>Copy-constructs one element of kind k at d from s.</summary>
    private static void ConstructElement(ElementKind k, byte* d, byte* s)
    {
        switch (k)
        {
            case ElementKind.W4: *(int*)d = *(int*)s; break;
            case ElementKind.D8: *(double*)d = *(double*)s; break;
            case ElementKind.Str: CopyStringAt(null, (ATL.NativeString*)d, (ATL.NativeString*)s); break;
            case ElementKind.Any: boost.any.Copy((boost.any*)d, (boost.any*)s); break;
            case ElementKind.Entry: ConstructEntryAt(null, (std.EntryNode*)d, (std.EntryNode*)s); break;
            case ElementKind.Ec: ConstructEcItem(null, AsWord(d), AsWord(s)); break;
            case ElementKind.Col: CopyConstructString((ATL.NativeString*)d, (ATL.NativeString*)s); *(int*)(d + 4) = *(int*)(s + 4); break;
            case ElementKind.Cloud: ConstructCloudNode((CEachCloudNode*)d, (CEachCloudNode*)s); break;
            case ElementKind.Item: ConstructItemNodeAt(null, (std.ItemNode*)d, (std.ItemNode*)s); break;
            case ElementKind.Block: VecCopy(d, s, ElementKind.D8); break;
            case ElementKind.Floor: ConstructSplitFloorInfo((CSplitFloorInfo*)d, (CSplitFloorInfo*)s); break;
            case ElementKind.Lou: ConstructLouCeng((CLouCeng*)d, (CLouCeng*)s); break;
            case ElementKind.Cond: ConstructCondition((ReportNodeSet.NodeSetConditon*)d, (ReportNodeSet.NodeSetConditon*)s); break;
            case ElementKind.NodeSet: ConstructNodeSet((ReportNodeSet*)d, (ReportNodeSet*)s); break;
            default: ConstructResultAt(null, (CGJResultEx*)d, (CGJResultEx*)s); break;
        }
    }

    /// <summary>Destroys one element of kind k; plain words need nothing.</summary>
    private static void DestroyElement(ElementKind k, byte* d)
    {
        switch (k)
        {
            case ElementKind.Str: DestroyString((ATL.NativeString*)d); break;
            case ElementKind.Any: boost.any.Destroy((boost.any*)d); break;
            case ElementKind.Entry: DestroyEntryAt(null, (std.EntryNode*)d); break;
            case ElementKind.Ec: DestroyEcItemElements(AsWord(d), AsWord(d + 8), null, default); break;
            case ElementKind.Col: DestroyColumnName(null, (ColumnName*)d); break;
            case ElementKind.Cloud: DestroyEachCloudAt(null, (CEachCloudNode*)d); break;
            case ElementKind.Item: DestroyAnyVector((std.ItemNode*)d); break;
            case ElementKind.Block: ClearColumnBlock((std.ColumnBlock*)d); break;
            case ElementKind.Floor: DestroyFloorInfoAt(null, (CSplitFloorInfo*)d); break;
            case ElementKind.Lou: DestroyLouCeng((CLouCeng*)d); break;
            case ElementKind.Cond: DestroyCondition((ReportNodeSet.NodeSetConditon*)d); break;
            case ElementKind.NodeSet: DestroyNodeSetElements((ReportNodeSet*)d, (ReportNodeSet*)(d + 36), null, default); break;
            case ElementKind.Res: DestroyResultAt(null, (CGJResultEx*)d); break;
        }
    }

    private static void DestroyRange(byte* f, byte* l, ElementKind k)
    {
        if (k > ElementKind.D8)
            for (int sz = ElementSize(k); f != l; f += sz) DestroyElement(k, f);
    }

    /// <summary>
    /// The shared uninitialized copy: constructs copies of [f, l) at d and returns the end of the
    /// copies. Plain words go through memmove. If one copy throws, those already made are
    /// destroyed before the exception goes on.
    /// </summary>
    private static byte* UninitializedCopy(byte* f, byte* l, byte* d, ElementKind k)
    {
        if (k <= ElementKind.D8)
        {
            uint n = (uint)(l - f);
            if (n != 0) memmove(d, f, n);
            return d + n;
        }
        byte* d0 = d;
        int sz = ElementSize(k);
        try
        {
            for (; f != l; f += sz, d += sz) ConstructElement(k, d, f);
        }
        catch
        {
            DestroyRange(d0, d, k);
            throw;
        }
        return d;
    }

    /// <summary>
    /// The shared growth routine. Makes room for extra more elements and constructs the cnt
    /// elements at src into the vector at index at (cnt 0: growth only, which does nothing while
    /// the capacity suffices). A new block gets the existing capacity rule: 1.5 times the capacity,
    /// at least the needed count (see GetGrowCapacity / GetItemGrowCapacity). The old elements are copied into it
    /// around the new ones, then destroyed and their block freed; src may point into the vector.
    /// </summary>
    private static void Rebuild(void* v, uint extra, uint at, byte* src, uint cnt, ElementKind k)
    {
        int* w = (int*)v;
        uint sz = (uint)ElementSize(k), size = (uint)(w[1] - w[0]) / sz, cap = (uint)(w[2] - w[0]) / sz, max = uint.MaxValue / sz;
        if (max - size < extra) throw new InvalidOperationException("vector<T> too long");
        uint need = size + extra, nc = cap;
        if (need > cap)
        {
            nc = max - cap / 2 < cap ? 0 : cap + cap / 2;
            if (nc < need) nc = need;
        }
        else if (cnt == 0) return;
        byte* f = AsPointer(w[0]), l = AsPointer(w[1]), mid = f + at * sz, b = (byte*)@new(nc * sz), e = b;
        try
        {
            e = UninitializedCopy(f, mid, b, k);
            e = UninitializedCopy(src, src + cnt * sz, e, k);
            e = UninitializedCopy(mid, l, e, k);
        }
        catch
        {
            DestroyRange(b, e, k);
            delete(b);
            throw;
        }
        if (f != null)
        {
            DestroyRange(f, l, k);
            delete(f);
        }
        w[0] = AsWord(b);
        w[1] = AsWord(e);
        w[2] = AsWord(b + nc * sz);
    }

    /// <summary>vector::insert of the cnt elements at src before where; returns the first inserted.</summary>
    private static int Insert(void* v, byte* where, byte* src, uint cnt, ElementKind k)
    {
        uint at = (uint)(where - AsPointer(*(int*)v)) / (uint)ElementSize(k);
        if (cnt != 0) Rebuild(v, cnt, at, src, cnt, k);
        return *(int*)v + (int)at * ElementSize(k);
    }

    /// <summary>Vector copy constructor: d gets its own block holding copies of s's elements.</summary>
    private static void VecCopy(void* d, void* s, ElementKind k)
    {
        int* dw = (int*)d, sw = (int*)s;
        uint bytes = (uint)(sw[1] - sw[0]);
        dw[0] = dw[1] = dw[2] = 0;
        if (bytes == 0) return;
        byte* b = (byte*)@new(bytes);
        try
        {
            UninitializedCopy(AsPointer(sw[0]), AsPointer(sw[1]), b, k);
        }
        catch
        {
            delete(b);
            throw;
        }
        dw[0] = AsWord(b);
        dw[1] = dw[2] = AsWord(b + bytes);
    }

    /// <summary>Vector destructor: destroys the elements, frees the block, zeroes the words.</summary>
    private static void VecFree(void* v, ElementKind k)
    {
        int* w = (int*)v;
        if (w[0] != 0)
        {
            DestroyRange(AsPointer(w[0]), AsPointer(w[1]), k);
            delete(AsPointer(w[0]));
        }
        w[0] = w[1] = w[2] = 0;
    }

    /// <summary>Vector assignment: the copy is made first, so a throw leaves d as it was.</summary>
    private static void VecAssign(void* d, void* s, ElementKind k)
    {
        if (d == s) return;
        int* t = stackalloc int[3];
        VecCopy(t, s, k);
        VecFree(d, k);
        ((int*)d)[0] = t[0];
        ((int*)d)[1] = t[1];
        ((int*)d)[2] = t[2];
    }

    // Debug-iterator bookkeeping: the release STL keeps no iterator proxies, so there is nothing
    // to orphan (OrphanAllIterators) or to swap between two containers (SwapIteratorProxies).
    internal static void OrphanAllIterators(std._Container_base0* container) { }
    internal static void SwapIteratorProxies(std._Container_base0* left, std._Container_base0* right) { }

    // ItemNode = vector<boost::any>: copy-construct and destroy
    internal static void CopyAnyVector(std.ItemNode* dest, std.ItemNode* src) => VecCopy(dest, src, ElementKind.Any);
    internal static void DestroyAnyVector(std.ItemNode* node) => VecFree(node, ElementKind.Any);

    /// <summary>
    /// NativeColumnItem (vector of 8-byte ColumnName) copy. As with NativeString.CopyAssign,
    /// this_ptr is raw storage: its old words are overwritten, not released.
    /// </summary>
    internal static void CopyColumnItem(std.NativeColumnItem* dest, std.NativeColumnItem* src) => VecCopy(dest, src, ElementKind.Col);

    // vector growth, all called as (vector, 1u) when the vector is full
    internal static void GrowDataValueVector(std.DataValueVector* v, uint n) => Rebuild(v, n, 0, null, 0, ElementKind.W4);
    internal static void GrowItemVector(std.ItemVector* v, uint n) => Rebuild(v, n, 0, null, 0, ElementKind.Item);
    internal static void GrowStringVector(std.ElementPair* v, uint n) => Rebuild(v, n, 0, null, 0, ElementKind.Str);
    internal static void GrowSplitFloorVector(std.SplitFloorVector* v, uint n) => Rebuild(v, n, 0, null, 0, ElementKind.Floor);
    internal static void GrowJudgBaseVector(std.JudgBaseVector* v, uint n) => Rebuild(v, n, 0, null, 0, ElementKind.W4);
    internal static void GrowCloudNodeVector(std.CloudNodeVector* v, uint n) => Rebuild(v, n, 0, null, 0, ElementKind.W4);
    internal static void GrowJudgMngVector(std.JudgMngVector* v, uint n) => Rebuild(v, n, 0, null, 0, ElementKind.W4);
    internal static void GrowUintVector(std.UintVector* v, uint n) => Rebuild(v, n, 0, null, 0, ElementKind.W4);
    internal static void GrowEcItemVector(std.ConditionHolder* v, uint n) => Rebuild(v, n, 0, null, 0, ElementKind.Ec);
    internal static void GrowNodeSetVector(std.NodeSetVector* v, uint n) => Rebuild(v, n, 0, null, 0, ElementKind.NodeSet);
    internal static void GrowIntVector(std.IntVector* v, uint n) => Rebuild(v, n, 0, null, 0, ElementKind.W4);
    internal static void GrowEntryVector(std.EntryVector* v, uint n) => Rebuild(v, n, 0, null, 0, ElementKind.Entry);
    internal static void GrowLouCengVector(std.LouCengAccessor* v, uint n) => Rebuild(v, n, 0, null, 0, ElementKind.Lou);
    internal static void GrowNodePtrVector(std.NodePtrVector* v, uint n) => Rebuild(v, n, 0, null, 0, ElementKind.W4);
    internal static void GrowTeamTypeVector(std.TeamTypeVector* v, uint n) => Rebuild(v, n, 0, null, 0, ElementKind.W4);

    // vector assignment
    internal static void AssignStringVector(std.ElementPair* dest, std.ElementPair* src) => VecAssign(dest, src, ElementKind.Str);
    internal static void AssignConditionVector(std.ConditionVector* dest, std.ConditionVector* src) => VecAssign(dest, src, ElementKind.Cond);
    internal static void AssignEcItemVector(std.ConditionHolder* dest, std.ConditionHolder* src) => VecAssign(dest, src, ElementKind.Ec);

    // vector insert
    internal static void InsertSplitFloorAt(std.SplitFloorVector* v, std.SplitFloorIterator* result, std.PointerIterator where, CSplitFloorInfo* val) =>
        *(int*)result = Insert(v, IteratorTarget(where), (byte*)val, 1, ElementKind.Floor);
    internal static void InsertTeamTypeValue(std.TeamTypeVector* v, std.TeamTypeInsertIterator* result, std.TeamTypeIterator where, TeamType* value) =>
        *(int*)result = Insert(v, IteratorTarget(where), (byte*)value, 1, ElementKind.W4);
    internal static void InsertItemRange(std.ItemVector* v, std.ItemPosition where, std.ItemIterator f, std.ItemIterator l, std.forward_iterator_tag tag) =>
        Insert(v, IteratorTarget(where), IteratorTarget(f), (uint)(IteratorTarget(l) - IteratorTarget(f)) / 16, ElementKind.Item);
    // Appends the 208-byte results of [f, l) at the end.
    internal static void InsertRecordRange(std.RecordVector* v, std.ForwardCursor f, std.ForwardCursor l, std.input_iterator_tag tag) =>
        Insert(v, AsPointer(*(int*)((byte*)v + 4)), IteratorTarget(f), (uint)(IteratorTarget(l) - IteratorTarget(f)) / 208, ElementKind.Res);

    // uninitialized range copies
    internal static ATL.NativeString* ConstructStringCopies(ATL.NativeString* f, ATL.NativeString* l, ATL.NativeString* d, std.NativeRefA* al, int u, std._Nonscalar_ptr_iterator_tag t) => (ATL.NativeString*)UninitializedCopy((byte*)f, (byte*)l, (byte*)d, ElementKind.Str);
    internal static CSplitFloorInfo* ConstructSplitFloorCopies(CSplitFloorInfo* f, CSplitFloorInfo* l, CSplitFloorInfo* d, std.NativeRefG* al, int u, std._Nonscalar_ptr_iterator_tag t) => (CSplitFloorInfo*)UninitializedCopy((byte*)f, (byte*)l, (byte*)d, ElementKind.Floor);
    internal static CEachCloudNode* ConstructEachCloudCopies(CEachCloudNode* f, CEachCloudNode* l, CEachCloudNode* d, std.NativeRefL* al, int u, std._Nonscalar_ptr_iterator_tag t) => (CEachCloudNode*)UninitializedCopy((byte*)f, (byte*)l, (byte*)d, ElementKind.Cloud);
    internal static ATL.NativeString* ConstructStringCopies(std.StringIterator f, std.StringIterator l, ATL.NativeString* d, std.NativeRefA* al, std._Nonscalar_ptr_iterator_tag t) => (ATL.NativeString*)UninitializedCopy(IteratorTarget(f), IteratorTarget(l), (byte*)d, ElementKind.Str);
    internal static CSplitFloorInfo* ConstructSplitFloorCopies(std.SplitFloorIterator f, std.SplitFloorIterator l, CSplitFloorInfo* d, std.NativeRefG* al, std._Nonscalar_ptr_iterator_tag t) => (CSplitFloorInfo*)UninitializedCopy(IteratorTarget(f), IteratorTarget(l), (byte*)d, ElementKind.Floor);
    internal static std.EcItem* ConstructEcItemCopies(std.EcItem* f, std.EcItem* l, std.EcItem* d, std.NativeRefS* al, int u, std._Nonscalar_ptr_iterator_tag t) => (std.EcItem*)UninitializedCopy((byte*)f, (byte*)l, (byte*)d, ElementKind.Ec);
    internal static ReportNodeSet.NodeSetConditon* ConstructConditionCopies(ReportNodeSet.NodeSetConditon* f, ReportNodeSet.NodeSetConditon* l, ReportNodeSet.NodeSetConditon* d, std.NativeRefT* al, int u, std._Nonscalar_ptr_iterator_tag t) => (ReportNodeSet.NodeSetConditon*)UninitializedCopy((byte*)f, (byte*)l, (byte*)d, ElementKind.Cond);
    internal static boost.any* ConstructAnyCopies(boost.any* f, boost.any* l, boost.any* d, std.NativeRefR* al, int u, std._Nonscalar_ptr_iterator_tag t) => (boost.any*)UninitializedCopy((byte*)f, (byte*)l, (byte*)d, ElementKind.Any);
    internal static ReportNodeSet* ConstructNodeSetCopies(ReportNodeSet* f, ReportNodeSet* l, ReportNodeSet* d, std.NativeRefU* al, int u, std._Nonscalar_ptr_iterator_tag t) => (ReportNodeSet*)UninitializedCopy((byte*)f, (byte*)l, (byte*)d, ElementKind.NodeSet);
    internal static std.EntryNode* ConstructEntryCopies(std.EntryNode* f, std.EntryNode* l, std.EntryNode* d, std.NativeRefV* al, int u, std._Nonscalar_ptr_iterator_tag t) => (std.EntryNode*)UninitializedCopy((byte*)f, (byte*)l, (byte*)d, ElementKind.Entry);
    internal static std.ItemNode* ConstructItemNodeCopies(std.ItemNode* f, std.ItemNode* l, std.ItemNode* d, std.NativeRefQ* al, int u, std._Nonscalar_ptr_iterator_tag t) => (std.ItemNode*)UninitializedCopy((byte*)f, (byte*)l, (byte*)d, ElementKind.Item);
    internal static std.ItemNode* ConstructItemNodeCopies(std.ItemIterator f, std.ItemIterator l, std.ItemNode* d, std.NativeRefQ* al, std._Nonscalar_ptr_iterator_tag t) => (std.ItemNode*)UninitializedCopy(IteratorTarget(f), IteratorTarget(l), (byte*)d, ElementKind.Item);
    internal static ATL.NativeString* ConstructStringCopies(ATL.NativeString* f, ATL.NativeString* l, ATL.NativeString* d, std.NativeRefA* al, std._Nonscalar_ptr_iterator_tag t) => (ATL.NativeString*)UninitializedCopy((byte*)f, (byte*)l, (byte*)d, ElementKind.Str);
    internal static std.EcItem* ConstructEcItemCopies(std.EcIterator f, std.EcIterator l, std.EcItem* d, std.NativeRefS* al, std._Nonscalar_ptr_iterator_tag t) => (std.EcItem*)UninitializedCopy(IteratorTarget(f), IteratorTarget(l), (byte*)d, ElementKind.Ec);
    internal static ReportNodeSet.NodeSetConditon* ConstructConditionCopies(std.ConditionIterator f, std.ConditionIterator l, ReportNodeSet.NodeSetConditon* d, std.NativeRefT* al, std._Nonscalar_ptr_iterator_tag t) => (ReportNodeSet.NodeSetConditon*)UninitializedCopy(IteratorTarget(f), IteratorTarget(l), (byte*)d, ElementKind.Cond);
    internal static ReportNodeSet.NodeSetConditon* ConstructConditionCopies(ReportNodeSet.NodeSetConditon* f, ReportNodeSet.NodeSetConditon* l, ReportNodeSet.NodeSetConditon* d, std.NativeRefT* al, std._Nonscalar_ptr_iterator_tag t) => (ReportNodeSet.NodeSetConditon*)UninitializedCopy((byte*)f, (byte*)l, (byte*)d, ElementKind.Cond);
    internal static boost.any* ConstructAnyCopies(std.AnyIterator f, std.AnyIterator l, boost.any* d, std.NativeRefR* al, std._Nonscalar_ptr_iterator_tag t) => (boost.any*)UninitializedCopy(IteratorTarget(f), IteratorTarget(l), (byte*)d, ElementKind.Any);
    internal static std.EcItem* ConstructEcItemCopies(std.EcItem* f, std.EcItem* l, std.EcItem* d, std.NativeRefS* al, std._Nonscalar_ptr_iterator_tag t) => (std.EcItem*)UninitializedCopy((byte*)f, (byte*)l, (byte*)d, ElementKind.Ec);
    internal static ColumnName* ConstructColumnNameCopies(std.ColumnNameIterator f, std.ColumnNameIterator l, ColumnName* d, std.NativeRefF* al, std._Nonscalar_ptr_iterator_tag t) => (ColumnName*)UninitializedCopy(IteratorTarget(f), IteratorTarget(l), (byte*)d, ElementKind.Col);
    internal static TeamType* ConstructTeamTypeCopies(std.TeamTypeIterator f, std.TeamTypeIterator l, TeamType* d, std.TeamTypeAllocator* al, std._Nonscalar_ptr_iterator_tag t) => (TeamType*)UninitializedCopy(IteratorTarget(f), IteratorTarget(l), (byte*)d, ElementKind.W4);
    internal static DataType* ConstructDataTypeCopies(std.DataTypeIterator f, std.DataTypeIterator l, DataType* d, std.DataTypeAllocator* al, std._Nonscalar_ptr_iterator_tag t) => (DataType*)UninitializedCopy(IteratorTarget(f), IteratorTarget(l), (byte*)d, ElementKind.W4);
    internal static std.ColumnBlock* ConstructColumnBlockCopies(std.ColumnBlockIterator f, std.ColumnBlockIterator l, std.ColumnBlock* d, std.ColumnBlockAllocator* al, std._Nonscalar_ptr_iterator_tag t) => (std.ColumnBlock*)UninitializedCopy(IteratorTarget(f), IteratorTarget(l), (byte*)d, ElementKind.Block);
    internal static double* ConstructDoubleCopies(std.DoubleCursor f, std.DoubleCursor l, double* d, std.NativeRefP* al, std._Nonscalar_ptr_iterator_tag t) => (double*)UninitializedCopy(IteratorTarget(f), IteratorTarget(l), (byte*)d, ElementKind.D8);
    internal static CLouCeng* ConstructLouCengCopies(CLouCeng* f, CLouCeng* l, CLouCeng* d, std.NativeRefC* al, int u, std._Nonscalar_ptr_iterator_tag t) => (CLouCeng*)UninitializedCopy((byte*)f, (byte*)l, (byte*)d, ElementKind.Lou);

    // EcItem = pair of two strings. ConstructEcItem constructs one at dest (skipped when 0) from src; DestroyEcItemElements
    // destroys [f, l). Both are called with raw words and with EcItem pointers.
    internal static void ConstructEcItem(std.NativeRefS* al, int dest, int src)
    {
        if (dest == 0) return;
        CopyConstructString((ATL.NativeString*)AsPointer(dest), (ATL.NativeString*)AsPointer(src));
        CopyConstructString((ATL.NativeString*)AsPointer(dest + 4), (ATL.NativeString*)AsPointer(src + 4));
    }

    internal static void ConstructEcItem(std.NativeRefS* al, int dest, std.EcItem* src) => ConstructEcItem(al, dest, AsWord(src));

    internal static void DestroyEcItemElements(int f, int l, std.NativeRefS* al, std._Nonscalar_ptr_iterator_tag t)
    {
        for (; f != l; f += 8)
        {
            DestroyString((ATL.NativeString*)AsPointer(f + 4));
            DestroyString((ATL.NativeString*)AsPointer(f));
        }
    }

    internal static void DestroyEcItemElements(std.EcItem* f, std.EcItem* l, std.NativeRefS* al, std._Nonscalar_ptr_iterator_tag t) => DestroyEcItemElements(AsWord(f), AsWord(l), al, t);

    /// <summary>pair&lt;CString, vector&lt;CString&gt;&gt; built from its two parts.</summary>
    internal static void ConstructStringListPair(std.StringListEntryBase* dest, ATL.NativeString* key, std.ElementPair* list)
    {
        CopyConstructString((ATL.NativeString*)dest, key);
        VecCopy((byte*)dest + 4, list, ElementKind.Str);
    }

    /// <summary>iter_swap of two CSplitFloorInfo: the 24 bytes trade places, no count changes.</summary>
    internal static void SwapSplitFloorInfo(CSplitFloorInfo* a, CSplitFloorInfo* b)
    {
        for (int i = 0; i < 6; i++)
        {
            int t = ((int*)a)[i];
            ((int*)a)[i] = ((int*)b)[i];
            ((int*)b)[i] = t;
        }
    }

    // Red-black trees: the tree keeps its head node at +4 (map<CString,...>) or +20 (the result
    // multiset, after its 16-byte lessGjResultEx), the size in the next word. A node has left +0,
    // parent +4, right +8, then the value, a color byte (0 red, 1 black) and an is-nil byte.
    private static ref int Link(int node, int offset) => ref *(int*)(AsPointer(node) + offset);
    private static ref byte Flag(int node, int offset) => ref *(AsPointer(node) + offset);

    /// <summary>
    /// Frees the nodes under n, right side by recursion, left side by loop. The value: kind 0 plain,
    /// 1 pair&lt;CString, vector&lt;CString&gt;&gt; at +12, 2 statistics value at +12, 3 CGJResultEx at +16.
    /// </summary>
    private static void EraseNodes(int n, int nil, int kind)
    {
        while (Flag(n, nil) == 0)
        {
            EraseNodes(Link(n, 8), nil, kind);
            int left = Link(n, 0);
            if (kind == 1) DestroyPtrVector((std.ElementPair*)(AsPointer(n) + 16));
            if (kind == 2) DestroyAnyVector((std.ItemNode*)(AsPointer(n) + 16));
            if (kind == 1 || kind == 2) DestroyString((ATL.NativeString*)(AsPointer(n) + 12));
            if (kind == 3) DestroyResult((CGJResultEx*)(AsPointer(n) + 16));
            delete(AsPointer(n));
            n = left;
        }
    }

    /// <summary>Tree destructor: all nodes, then the head; the head word and the size are zeroed.</summary>
    private static void FreeTree(void* tree, int nil, int kind)
    {
        int head = *(int*)((byte*)tree + 4);
        if (head == 0) return;
        EraseNodes(Link(head, 4), nil, kind);
        delete(AsPointer(head));
        *(int*)((byte*)tree + 4) = 0;
        *(int*)((byte*)tree + 8) = 0;
    }

    internal static void FreeStringListTree(std.StringListTree* tree) => FreeTree(tree, 33, 1);     // map<CString, vector<CString>>
    internal static void FreeIntDoubleTree(std.IntDoubleTree* tree) => FreeTree(tree, 33, 0);     // map<int, double>
    internal static void FreeStatisticsTree(std.HeadLinkHolder* tree) => FreeTree(tree, 37, 2); // statistics map

    // The result multiset: CGJResultEx at +16, color +224, is-nil +225, head at tree +20.
    private const int ResColor = 224, ResNil = 225;

    /// <summary>Makes a red node holding a copy of value, its links at the head.</summary>
    internal static std.NodeList._Node* MakeResultNode(std.NodeTreeBase* tree, CGJResultEx* value)
    {
        int head = *(int*)((byte*)tree + 20), n = AsWord(@new(232u));
        Link(n, 0) = Link(n, 4) = Link(n, 8) = head;
        Flag(n, ResColor) = 0;
        Flag(n, ResNil) = 0;
        try
        {
            ConstructResult((CGJResultEx*)(AsPointer(n) + 16), value);
        }
        catch
        {
            delete(AsPointer(n));
            throw;
        }
        return (std.NodeList._Node*)AsPointer(n);
    }

    /// <summary>Rotates node w: side 8 lifts its right child (left rotation), side 0 its left.</summary>
    private static void Rotate(int head, int w, int side)
    {
        int other = 8 - side, p = Link(w, side);
        Link(w, side) = Link(p, other);
        if (Flag(Link(p, other), ResNil) == 0) Link(Link(p, other), 4) = w;
        Link(p, 4) = Link(w, 4);
        if (w == Link(head, 4)) Link(head, 4) = p;
        else if (w == Link(Link(w, 4), other)) Link(Link(w, 4), other) = p;
        else Link(Link(w, 4), side) = p;
        Link(p, other) = w;
        Link(w, 4) = p;
    }

    /// <summary>
    /// multiset insert of a node made by MakeResultNode: goes down by lessGjResultEx (leftish puts it before
    /// its equals, otherwise after), links it, rebalances, and returns its iterator in result.
    /// </summary>
    internal static std.NodeIterator* InsertResultNode(std.NodeTree* tree, std.NodeIterator* result, std.NodeList._Node* node, bool leftish)
    {
        lessGjResultEx* less = (lessGjResultEx*)tree;
        int head = *(int*)((byte*)tree + 20), nn = AsWord(node), where = head, x = Link(head, 4);
        CGJResultEx* val = (CGJResultEx*)(AsPointer(nn) + 16);
        bool left = true;
        while (Flag(x, ResNil) == 0)
        {
            where = x;
            CGJResultEx* key = (CGJResultEx*)(AsPointer(x) + 16);
            left = leftish ? !LessGjResultEx(less, key, val) : LessGjResultEx(less, val, key);
            x = Link(x, left ? 0 : 8);
        }
        ++*(int*)((byte*)tree + 24);
        Link(nn, 4) = where;
        if (where == head) Link(head, 4) = Link(head, 0) = Link(head, 8) = nn;
        else if (left)
        {
            Link(where, 0) = nn;
            if (where == Link(head, 0)) Link(head, 0) = nn;
        }
        else
        {
            Link(where, 8) = nn;
            if (where == Link(head, 8)) Link(head, 8) = nn;
        }
        for (int p = nn; Flag(Link(p, 4), ResColor) == 0;)
        {
            int parent = Link(p, 4), grand = Link(parent, 4);
            int side = parent == Link(grand, 0) ? 0 : 8, other = 8 - side, uncle = Link(grand, other);
            if (Flag(uncle, ResColor) == 0)
            {
                Flag(parent, ResColor) = Flag(uncle, ResColor) = 1;
                Flag(grand, ResColor) = 0;
                p = grand;
            }
            else
            {
                if (p == Link(parent, other))
                {
                    p = parent;
                    Rotate(head, p, other);
                }
                Flag(Link(p, 4), ResColor) = 1;
                Flag(Link(Link(p, 4), 4), ResColor) = 0;
                Rotate(head, Link(Link(p, 4), 4), side);
            }
        }
        Flag(Link(head, 4), ResColor) = 1;
        *(int*)result = nn;
        return result;
    }

    /// <summary>++iterator: the in-order successor; end (the head) stays where it is.</summary>
    internal static std.TreeIterator* IncrementTreeIterator(std.TreeIterator* it)
    {
        int n = *(int*)it, p;
        if (Flag(n, ResNil) != 0) return it;
        if (Flag(Link(n, 8), ResNil) == 0)
            for (n = Link(n, 8); Flag(Link(n, 0), ResNil) == 0;) n = Link(n, 0);
        else
        {
            while (Flag(p = Link(n, 4), ResNil) == 0 && n == Link(p, 8)) n = p;
            n = p;
        }
        *(int*)it = n;
        return it;
    }

    /// <summary>multiset assignment: erase all, take the comparator's kinds, insert right's values in order.</summary>
    internal static void AssignResultSet(std.NodeTree* self, std.NodeTree* right)
    {
        if (self == right) return;
        int head = *(int*)((byte*)self + 20), rhead = *(int*)((byte*)right + 20);
        EraseNodes(Link(head, 4), ResNil, 3);
        Link(head, 4) = Link(head, 0) = Link(head, 8) = head;
        *(int*)((byte*)self + 24) = 0;
        VecAssign(self, right, ElementKind.W4);
        int it = Link(rhead, 0), pos;
        for (; it != rhead; IncrementTreeIterator((std.TreeIterator*)&it))
            InsertResultNode(self, (std.NodeIterator*)&pos, MakeResultNode((std.NodeTreeBase*)self, (CGJResultEx*)(AsPointer(it) + 16)), false);
    }

    // basic_streambuf<char> (std.CharBuffer): vtable +0, lock +4, then the get and put areas,
    // reached through the indirect words _IGfirst +16, _IPfirst +20, _IGnext +32, _IPnext +36,
    // _IGcount +48, _IPcount +52.
    private static int* Area(std.CharBuffer* b, int offset) => (int*)AsPointer(*(int*)((byte*)b + offset));

    internal static sbyte* GetReadStart(std.CharBuffer* b) => (sbyte*)AsPointer(*Area(b, 16));                      // eback
    internal static sbyte* GetReadNext(std.CharBuffer* b) => (sbyte*)AsPointer(*Area(b, 32));                      // gptr
    internal static sbyte* GetReadEnd(std.CharBuffer* b) => (sbyte*)AsPointer(*Area(b, 32) + *Area(b, 48));       // egptr
    internal static sbyte* GetWriteNext(std.CharBuffer* b) => (sbyte*)AsPointer(*Area(b, 36));                      // pptr
    internal static sbyte* GetWriteEnd(std.CharBuffer* b) => (sbyte*)AsPointer(*Area(b, 36) + *Area(b, 52));       // epptr

    internal static void AdvanceReadNext(std.CharBuffer* b, int off)                                          // gbump
    {
        *Area(b, 48) -= off;
        *Area(b, 32) += off;
    }

    internal static void SetReadArea(std.CharBuffer* b, sbyte* first, sbyte* next, sbyte* last)          // setg
    {
        *Area(b, 16) = AsWord(first);
        *Area(b, 32) = AsWord(next);
        *Area(b, 48) = (int)(last - next);
    }

    internal static void SetWriteArea(std.CharBuffer* b, sbyte* first, sbyte* last)                       // setp
    {
        *Area(b, 20) = AsWord(first);
        *Area(b, 36) = AsWord(first);
        *Area(b, 52) = (int)(last - first);
    }

    /// <summary>basic_ios destructor: the stream buffer (+56) and tied stream (+60) are not owned, only dropped.</summary>
    internal static void DestroyIos(std.StreamImpl* s)
    {
        *(int*)((byte*)s + 56) = 0;
        *(int*)((byte*)s + 60) = 0;
    }

    /// <summary>
    /// ios_base destructor: frees the iword/pword nodes (+40) and the callback nodes (+44), each
    /// linked through its first word, and the locale block (+48). The callbacks are native code
    /// and are not called.
    /// </summary>
    internal static void DestroyIosBase(std.StreamBase* s)
    {
        for (int offset = 40; offset <= 44; offset += 4)
            for (int n = *(int*)((byte*)s + offset), next; n != 0; n = next)
            {
                next = *(int*)AsPointer(n);
                delete(AsPointer(n));
            }
        if (*(int*)((byte*)s + 48) != 0) delete(AsPointer(*(int*)((byte*)s + 48)));
        *(int*)((byte*)s + 40) = *(int*)((byte*)s + 44) = *(int*)((byte*)s + 48) = 0;
    }

    /// <summary>std::exception destructor (bad_cast): frees the message at +4 when the flag at +8 says it is owned.</summary>
    internal static void DestroyBadCast(std.bad_cast* e)
    {
        if (*((byte*)e + 8) != 0) delete(AsPointer(*(int*)((byte*)e + 4)));
        *(int*)((byte*)e + 4) = 0;
        *((byte*)e + 8) = 0;
    }
}
