/*
 * Declares 32-bit layouts for the STL containers, iterators and allocators behind the native
 * classes, so that Module1's helpers can pass them as typed pointers and reach their words by byte
 * offset. A size is declared where enclosing code embeds, copies or steps over the type. For
 * example, a ReportNodeSet holds a name at +0 and two vectors at +4 and +20, which only works
 * while each vector stays 16 bytes. The nested _Node types name the node records of the tree and
 * list containers, which the code reaches only through pointers.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace std
{
    // Native containers, iterators and allocators of the program's STL instantiations. They are
    // only reached through pointers; a size is given where the code's offsets set one. Vectors
    // are 16 bytes: first at +0, last at +4, end of capacity at +8, allocator at +12.
    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct _Bool_struct
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct _Container_base0
    {
    }

    /// <summary>
    /// DestroyNodeSetElements takes this as a tag argument only; it holds no data, and that method
    /// destroys each element itself.
    /// </summary>
    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct _Nonscalar_ptr_iterator_tag
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct AnyIterator
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct bad_cast
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 20)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct BlockQueue
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct BlockQueueCursor
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct BlockQueueIterator
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct CharBuffer
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct CharStreamBuf
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct CloudNodeVector
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct ColumnBlock
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct ColumnBlockAllocator
    {
    }

    /// <summary>
    /// The 4-byte iterator and cursor types span one 32-bit word, the same width as the first and
    /// last words of a 16-byte vector.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct ColumnBlockIterator
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct ColumnBlockVector
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct ColumnNameIterator
    {
    }

    /// <summary>
    /// The view DestroyCondition takes of a condition's vector at +16: it is emptied with
    /// ClearPointerVector before the string vector at +0 is destroyed.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct ConditionHolder
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct ConditionIterator
    {
    }

    /// <summary>
    /// A ReportNodeSet's conditions at +4; ClearConditionVector empties it during
    /// DestroyNodeSetElements, after the string vector at +20 and before the name.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct ConditionVector
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct DataTypeAllocator
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct DataTypeIterator
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct DataTypeKey
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct DataTypeVector
    {
    }

    /// <summary>
    /// The existing COLUMN_TYPE note says this holds one column type code per column, so the
    /// example's three AddColumn calls give three codes.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct DataValueVector
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct DoubleCursor
    {
    }

    /// <summary>
    /// Eight-byte items of the vector a NodeSetConditon keeps at +16, which ConstructCondition
    /// copies and DestroyCondition clears first.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct EcItem
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct EcIterator
    {
    }

    /// <summary>
    /// The view taken of a string vector: GetSize gives its count, and element i is read at the
    /// word at +0 plus 4·i, so index 2 sits 8 bytes past first. This view is used for a steel-type
    /// judge's names at +4 and a result's hierarchy path at +148, and DestroyPtrVector destroys it.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct ElementPair
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct EntryNode
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct EntryVector
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct WordIterator
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct StringListMap
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct StringListEntrySource
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct IntDoubleMap
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct StringListTree
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct PlainSetATree
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct StringListEntry
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct PlainSetBTree
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct IntDoubleTree
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct forward_iterator_tag
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct ForwardCursor
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct IntDoubleEntry
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct EachCloudNodeVector
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct WordPosition
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct StringListTreeHead
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct PlainSetATreeHead
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct PlainSetBTreeHead
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct PlainSetBNodeAllocator
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct IntDoubleTreeHead
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct StringListNodeAllocator
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct PlainSetANodeAllocator
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct IntDoubleNodeAllocator
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct IntDoubleEntrySource
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct HandleKey
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct StringListEntryBase
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct HeadHolder
    {
    }

    /// <summary>
    /// The view of the statistics map block handed to FreeStatisticsTree; DeleteStatisticsMap frees
    /// the tree's nodes first and only then deletes the block, and a zero word skips both.
    /// </summary>
    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct HeadLinkHolder
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct PlainVector
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct IntVectorAllocator
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct IntIterator
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct input_iterator_tag
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct IntVector
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct ItemIterator
    {
    }

    /// <summary>
    /// The boost::any vector at +4 of a statistics value, copied by CopyAnyVector; its 16 bytes put
    /// the count that follows at +20.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct ItemNode
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct ItemPosition
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct ItemStringVector
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct ItemVector
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct StatisticsMap
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct JudgBaseVector
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct JudgMngVector
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct KpItem
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct KpVector
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct LfHandle
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct LouCengAccessor
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct NodeIterator
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct NodePtrAllocator
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct NodePtrIterator
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct NodePtrVector
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct NodeRef
    {
    }

    /// <summary>
    /// ReportNodeSet ranges, like the one DestroyNodeSetElements walks from f to l, advance 36
    /// bytes per set, so two sets span 72 bytes.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct NodeSetVector
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct NodeTree
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct NodeTreeBase
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct PointerIterator
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct RecordVector
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct SplitFloorIterator
    {
    }

    /// <summary>
    /// Holds the entries that a floor-height judge looks names up in through FindFloorIndex.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct SplitFloorVector
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct StreamBase
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct StreamImpl
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct StringBuffer
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct StringIterator
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct TeamTypeAllocator
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct TeamTypeInsertIterator
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct TeamTypeIterator
    {
    }

    /// <summary>
    /// A TeamType code is stored as a 4-byte int, which is why LessGjResultEx advances its int
    /// pointer one code at a time from the first word to the last.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct TeamTypeVector
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct TreeAllocator
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct TreeCursor
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct TreeIterator
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct TreeNodeAllocator
    {
    }

    /// <summary>
    /// Destination of ConstructStatisticsValue: a 24-byte value with the name at +0, the 16-byte
    /// any vector at +4 and the count at +20 (4 + 16 = 20, 20 + 4 = 24), reached by raw offsets
    /// since no size is declared.
    /// </summary>
    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct TreeValue
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct UintIterator
    {
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct UintVector
    {
    }

    /// <summary>
    /// Source of ConstructStatisticsValue, read at the same +0, +4 and +20 offsets as the value it
    /// is copied into.
    /// </summary>
    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct ValueSource
    {
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct StringListTreeNodes
    {
        [NativeCppClass]
        [MiscellaneousBits(64)]
        [DebugInfoInPDB]
        internal struct _Node
        {
        }
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct PlainSetATreeNodes
    {
        [NativeCppClass]
        [MiscellaneousBits(64)]
        [DebugInfoInPDB]
        internal struct _Node
        {
        }
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct PlainSetBTreeNodes
    {
        [NativeCppClass]
        [MiscellaneousBits(64)]
        [DebugInfoInPDB]
        internal struct _Node
        {
        }
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct IntDoubleTreeNodes
    {
        [NativeCppClass]
        [MiscellaneousBits(64)]
        [DebugInfoInPDB]
        internal struct _Node
        {
        }
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct StatisticsTreeNodes
    {
        [NativeCppClass]
        [MiscellaneousBits(64)]
        [DebugInfoInPDB]
        internal struct _Node
        {
        }
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct NodeList
    {
        [NativeCppClass]
        [MiscellaneousBits(64)]
        [DebugInfoInPDB]
        internal struct _Node
        {
        }
    }
}
