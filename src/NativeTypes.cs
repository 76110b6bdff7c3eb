/*
 * Gives each native class and interface that Module1 works on a managed name, so its helpers can
 * take typed pointers such as CGJResultEx* or CLouCeng* and reach fields by byte offset. A
 * declared Size has to equal the bytes the code copies or steps over: ConstructResult moves 208
 * bytes of a CGJResultEx and DestroyNodeSetElements advances 36 bytes per ReportNodeSet, so a
 * wrong size would misplace every later field or element. The two enums supply the ordering kinds
 * read by lessGjResultEx and the column type codes of the print-preview data module.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

// The program's own native classes and interfaces, reached through pointers only. Sizes follow
// the strides and offsets that the code uses (a CSplitFloorInfo is 24 bytes, a CGJResultEx 208).
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct CCloudNode
{
}

/// <summary>
/// ConstructCloudNode moves all 12 bytes at once and then copy-constructs the name at +4 over the
/// moved bytes, so each copy owns its own string.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 12)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct CEachCloudNode
{
}

/// <summary>
/// The strings run in 4-byte steps from 100 to 144; the vectors at 148 and 164 take 16 bytes each,
/// so the strings resume at 180 (148 + 16 + 16) and run to 196.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 208)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct CGJResultEx
{
}

[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct CGjResultExContainer
{
}

/// <summary>
/// A floor-height judge matches when FindFloorIndex returns 0 or more on the list at +4, so a
/// negative index means no entry of that name.
/// </summary>
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct CJudg_FloorHeight
{
}

[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct CJudg_JieTou
{
}

[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct CJudg_SteelType
{
}

[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct CJudg_ZhiJin
{
}

[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct CJudgBase
{
}

[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct CJudgMng
{
}

/// <summary>
/// ConstructLouCeng moves all 24 bytes and then copy-constructs the name at +8 so both copies own a
/// string; DestroyLouCeng destroys only that name.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct CLouCeng
{
}

[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct CNewReportStaAlgorithm
{
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct ColumnName
{
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct CParseNodeInfo
{
}

/// <summary>
/// The double at +16 fills the last 8 of the 24 bytes; ConstructSplitFloorInfo does nothing when
/// the destination is null.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct CSplitFloorInfo
{
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct DataType
{
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct DataValueType
{
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 12)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct FindSpecifyPoint
{
}

[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct IActiveReportControl
{
}

[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct IActiveReports
{
}

[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct ICloudIndexDataModule
{
}

[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct ICompTypeMngFactory
{
}

/// <summary>
/// One word holding the catalog's interface pointer, zero meaning none: OpenDatabase creates the
/// catalog only when the database file is missing and this word is still zero.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct _CatalogPtr
{
}

/// <summary>
/// One word holding the connection's interface pointer, zero meaning none: OpenDatabase creates an
/// instance only on zero, while the transaction helpers, CloseDatabase and EndRelease skip their
/// work on zero.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct _ConnectionPtr
{
}

/// <summary>
/// Its first two words bound the TeamType codes that LessGjResultEx walks; with no codes the loop
/// never runs and every pair compares as not less, so all results tie.
/// </summary>
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct lessGjResultEx
{
}

[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct QDDENODE
{
}

/// <summary>
/// 36 bytes = a 4-byte name + a 16-byte condition vector at +4 + a 16-byte string vector at +20;
/// DestroyNodeSetElements tears them down in reverse order, the +20 vector first and the name last.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 36)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct ReportNodeSet
{
    /// <summary>
    /// Two 16-byte vectors, strings at +0 and EcItems at +16, make up the 32 bytes;
    /// DestroyCondition clears the +16 vector before destroying the +0 one.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct NodeSetConditon
    {
    }
}

[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct StasticsData
{
}

/// <summary>
/// The kinds that CompareLessByKind orders results by.
/// </summary>
internal enum TeamType
{
    /// <summary>
    /// Values count up from 0 in this order (POI_HIERARCHYNODE is 8, PHONG_NUM 13, BUILD_ITEM 14),
    /// and LessGjResultEx casts stored ints back to this type, so inserting or reordering members
    /// changes what already stored codes mean.
    /// </summary>
    FILL_COLOR,
    TEAM_COLOR,
    POI_ID,
    POI_TYPE,
    POI_SUBTYPE,
    POI_DATA01,
    POI_DATA12,
    POI_DATA13,
    POI_HIERARCHYNODE,
    GJPACKAGE_TYPE,
    GJ_LEVEL_NAME,
    DATANAME_ID,
    FEN_BU_SHAI_XUAN,
    PHONG_NUM,
    BUILD_ITEM
}

/// <summary>
/// The native column type codes that a DataValueVector holds, one per column.
/// </summary>
internal enum COLUMN_TYPE
{
    /// <summary>
    /// Also numbered from 0, so ColumnType_Long is 0, ColumnType_Double 2 and ColumnType_String 3,
    /// the codes the example passes to AddColumn.
    /// </summary>
    ColumnType_Long,
    ColumnType_Short,
    ColumnType_Double,
    ColumnType_String,
    ColumnType_Char,
    ColumnType_Unknow,
    ColumnType_Int,
    ColumnType_Float,
    ColumnType_ULong,
    ColumnType_WString
}

namespace ATL
{
    /// <summary>
    /// The CString base that GetString (GetStringChars) reads the characters through.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct StringKeyFinder
    {
    }
}

namespace CrtImplementationDetails
{
    internal class Progress
    {
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        [MiscellaneousBits(64)]
        [DebugInfoInPDB]
        internal struct State
        {
        }
    }

    /// <summary>
    /// Names this module for GetCurrentModuleHandle.
    /// </summary>
    internal class ThisModule
    {
    }
}
