using System.Runtime.InteropServices;

// Members of the program's own native classes (CLouCeng, CSplitFloorInfo, CEachCloudNode, the
// judges, ReportNodeSet and its conditions, CGJResultEx, lessGjResultEx, CNewReportStaAlgorithm).
internal unsafe partial class Module1
{
    /// <summary>Tolerance under which two result doubles count as equal (as FindFloorInfoMatch's 0.001).</summary>
    internal const double dEpsGjResultEx = 0.001;

    /// <summary>CLouCeng copy constructor: 24 bytes of plain fields with the floor name at +8.</summary>
    internal static void ConstructLouCeng(CLouCeng* dest, CLouCeng* src)
    {
        memmove(dest, src, 24u);
        CopyConstructString((ATL.NativeString*)((byte*)dest + 8), (ATL.NativeString*)((byte*)src + 8));
    }

    internal static void DestroyLouCeng(CLouCeng* floor) => DestroyString((ATL.NativeString*)((byte*)floor + 8));

    /// <summary>CSplitFloorInfo copy constructor: name at +0, ints at +4 and +8, double at +16.</summary>
    internal static void ConstructSplitFloorInfo(CSplitFloorInfo* dest, CSplitFloorInfo* src)
    {
        if (dest == null) return;
        memmove(dest, src, 24u);
        CopyConstructString((ATL.NativeString*)dest, (ATL.NativeString*)src);
    }

    internal static void ConstructSplitFloorInfoAt(std.NativeRefG* al, CSplitFloorInfo* dest, CSplitFloorInfo* src) => ConstructSplitFloorInfo(dest, src);

    /// <summary>CEachCloudNode copy constructor: 12 bytes with the name at +4.</summary>
    internal static void ConstructCloudNode(CEachCloudNode* dest, CEachCloudNode* src)
    {
        memmove(dest, src, 12u);
        CopyConstructString((ATL.NativeString*)((byte*)dest + 4), (ATL.NativeString*)((byte*)src + 4));
    }

    // A judge keeps its vtable at +0 and the values it accepts at +4. The ZhiJin and JieTou judges
    // share these bodies. MatchesFloorHeight: matches when a split-floor entry of that name is in the list.
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool MatchesFloorHeight(CJudg_FloorHeight* judge, ATL.NativeString* strInfo) =>
        FindFloorIndex((std.SplitFloorVector*)((byte*)judge + 4), strInfo) >= 0;

    // MatchesSteelType: matches when strInfo equals one of the judge's accepted names (a string vector at +4).
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool MatchesSteelType(CJudg_SteelType* judge, ATL.NativeString* strInfo)
    {
        std.ElementPair* names = (std.ElementPair*)((byte*)judge + 4);
        for (uint i = 0; i < GetSize(names); i++)
            if (EqualsString((ATL.NativeString*)AsPointer(*(int*)names + (int)i * 4), strInfo)) return true;
        return false;
    }

    /// <summary>NodeSetConditon copy constructor: string vector at +0, EcItem vector at +16.</summary>
    internal static void ConstructCondition(ReportNodeSet.NodeSetConditon* dest, ReportNodeSet.NodeSetConditon* src)
    {
        VecCopy(dest, src, ElementKind.Str);
        VecCopy((byte*)dest + 16, (byte*)src + 16, ElementKind.Ec);
    }

    /// <summary>NodeSetConditon destructor.</summary>
    internal static void DestroyCondition(ReportNodeSet.NodeSetConditon* c)
    {
        ClearPointerVector((std.ConditionHolder*)((byte*)c + 16));
        DestroyPtrVector((std.ElementPair*)c);
    }

    /// <summary>ReportNodeSet copy constructor: name +0, conditions +4, string vector +20.</summary>
    internal static void ConstructNodeSet(ReportNodeSet* dest, ReportNodeSet* src)
    {
        CopyConstructString((ATL.NativeString*)dest, (ATL.NativeString*)src);
        VecCopy((byte*)dest + 4, (byte*)src + 4, ElementKind.Cond);
        VecCopy((byte*)dest + 20, (byte*)src + 20, ElementKind.Str);
    }

    internal static void ConstructNodeSetInPlace(std.NativeRefU* al, ReportNodeSet* dest, ReportNodeSet* src)
    {
        if (dest != null) ConstructNodeSet(dest, src);
    }

    /// <summary>Destroys the ReportNodeSets in [f, l).</summary>
    internal static void DestroyNodeSetElements(ReportNodeSet* f, ReportNodeSet* l, std.NativeRefU* al, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (byte* p = (byte*)f; p != (byte*)l; p += 36)
        {
            DestroyPtrVector((std.ElementPair*)(p + 20));
            ClearConditionVector((std.ConditionVector*)(p + 4));
            DestroyString((ATL.NativeString*)p);
        }
    }

    // CGJResultEx (see AssignResult): plain fields, strings at 100..144 and 180..196, string
    // vectors at 148 and 164.
    private static int NextResultString(int offset) => offset == 144 ? 180 : offset + 4;

    /// <summary>CGJResultEx copy constructor.</summary>
    internal static void ConstructResult(CGJResultEx* dest, CGJResultEx* src)
    {
        byte* d = (byte*)dest, s = (byte*)src;
        memmove(d, s, 208u);
        for (int o = 100; o <= 196; o = NextResultString(o))
            CopyConstructString((ATL.NativeString*)(d + o), (ATL.NativeString*)(s + o));
        VecCopy(d + 148, s + 148, ElementKind.Str);
        VecCopy(d + 164, s + 164, ElementKind.Str);
    }

    /// <summary>CGJResultEx destructor.</summary>
    internal static void DestroyResult(CGJResultEx* result)
    {
        byte* r = (byte*)result;
        DestroyPtrVector((std.ElementPair*)(r + 164));
        DestroyPtrVector((std.ElementPair*)(r + 148));
        for (int o = 100; o <= 196; o = NextResultString(o))
            DestroyString((ATL.NativeString*)(r + o));
    }

    private static bool LessString(CGJResultEx* a, CGJResultEx* b, int offset) =>
        CompareString((ATL.NativeString*)((byte*)a + offset), GetStringChars((ATL.StringKeyFinder*)((byte*)b + offset))) < 0;

    // lessGjResultEx by POI_HIERARCHYNODE: the hierarchy path (string vector at +148) in
    // lexicographic order, a shorter prefix first.
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool LessByHierarchyNode(lessGjResultEx* comparer, CGJResultEx* a, CGJResultEx* b)
    {
        std.ElementPair* x = (std.ElementPair*)((byte*)a + 148), y = (std.ElementPair*)((byte*)b + 148);
        uint n = GetSize(x), m = GetSize(y);
        for (uint i = 0; i < n && i < m; i++)
        {
            ATL.NativeString* s = (ATL.NativeString*)AsPointer(*(int*)x + (int)i * 4), t = (ATL.NativeString*)AsPointer(*(int*)y + (int)i * 4);
            int r = CompareString(s, GetStringChars((ATL.StringKeyFinder*)t));
            if (r != 0) return r < 0;
        }
        return n < m;
    }

    // lessGjResultEx by PHONG_NUM: the text at +180. By BUILD_ITEM: the text at +184.
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool LessByPhongNum(lessGjResultEx* comparer, CGJResultEx* a, CGJResultEx* b) => LessString(a, b, 180);

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool LessByBuildItem(lessGjResultEx* comparer, CGJResultEx* a, CGJResultEx* b) => LessString(a, b, 184);

    /// <summary>
    /// lessGjResultEx::operator(): its TeamType vector (at +0) lists the kinds to order by, first
    /// kind first; the first kind that tells the two results apart decides.
    /// </summary>
    internal static bool LessGjResultEx(lessGjResultEx* comparer, CGJResultEx* a, CGJResultEx* b)
    {
        for (int* k = (int*)AsPointer(*(int*)comparer); k != (int*)AsPointer(*(int*)((byte*)comparer + 4)); k++)
        {
            if (CompareLessByKind(comparer, a, b, (TeamType)(*k))) return true;
            if (CompareLessByKind(comparer, b, a, (TeamType)(*k))) return false;
        }
        return false;
    }

    /// <summary>
    /// Releases CNewReportStaAlgorithm's statistics map (the word at +4): a map from a name to its
    /// StasticsData, freed with its nodes and then the map block itself.
    /// </summary>
    internal static void DeleteStatisticsMap(int statistics)
    {
        if (statistics == 0) return;
        FreeStatisticsTree((std.HeadLinkHolder*)AsPointer(statistics));
        delete(AsPointer(statistics));
    }

    /// <summary>
    /// Copy-constructs a statistics map value (24 bytes): the name at +0 and its StasticsData at +4
    /// (a vector of boost::any, then a count at +20).
    /// </summary>
    internal static void ConstructStatisticsValue(std.TreeValue* dest, std.ValueSource* src)
    {
        byte* d = (byte*)dest, s = (byte*)src;
        CopyConstructString((ATL.NativeString*)d, (ATL.NativeString*)s);
        CopyAnyVector((std.ItemNode*)(d + 4), (std.ItemNode*)(s + 4));
        *(int*)(d + 20) = *(int*)(s + 20);
    }
}
