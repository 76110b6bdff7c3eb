/*
 * Unit tests for the report-exchange types and the native memory helpers under them. Several tests
 * read raw 32-bit layouts. A NativeString slot holds a text pointer whose share count sits at
 * index -1, and the shared block starts 8 bytes before the text. A _bstr_t slot points to a block
 * with its count at offset 8. Deleting an already freed block throws InvalidOperationException,
 * which is how the tests prove that the last release freed it. Library load counts are read from
 * the loader's handle block.
 */
using System;
using System.Data;
using System.Linq;
using ATL;
using ReportExchange;
using Xunit;

// Native blocks and the library handles are process-wide, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ReportingBaseDLLNew.Tests
{
    public unsafe class ReportExchangeTests
    {
        /// <summary>
        /// CurrentReport throws until Init supplies the data. GetTableColumnID returns the same
        /// list each time, so an added item is seen on the next call.
        /// </summary>
        [Fact]
        public void MainReportObjectReadsTheExchangedState()
        {
            var data = new ExchangeData();
            data.SetCurrentReport("钢筋汇总表");
            var report = new CMainReportObject();
            Assert.Throws<NullReferenceException>(() => report.CurrentReport());
            report.Init(data);
            Assert.Equal("钢筋汇总表", report.CurrentReport());
            Assert.Equal(data.GetCurrentPath(), report.TempPath());
            Assert.Equal(data.GetTableName(), report.TableName());
            data.GetTableColumnID().Add("构件");
            Assert.Single(data.GetTableColumnID());
        }

        /// <summary>
        /// Both controls must name their tables alike so that they address the same tables.
        /// </summary>
        [Fact]
        public void CloudIndexNamesMatchThePrintPreview()
        {
            var preview = new PrintpreviewControl();
            var cloud = new CloudIndexControl();
            Assert.Equal(preview.TableName(), cloud.TableName());
            Assert.Equal(preview.ParamTableName(), cloud.ParamTableName());
        }

        /// <summary>
        /// _Dispose sets the lists to null, so a later Add throws NullReferenceException.
        /// </summary>
        [Fact]
        public void SteelGraphInfoListsStayParallelUntilDisposed()
        {
            var info = new ARSteelGraphInfo();
            info.m_varList.Add("d");
            info.m_valList.Add("25");
            info.m_varPosList.Add(new VarPos { X = 1, Y = 2 });
            Assert.Equal(info.m_varList.Count, info.m_varPosList.Count);
            info._Dispose();
            Assert.Null(info.m_varList);
            Assert.Throws<NullReferenceException>(() => info.m_graphList.Add(null));
        }

        /// <summary>
        /// Codes 0, 2, 4 and 8 give int, double, byte and uint; the other codes up to 9, and
        /// unknown ones such as 42, give string.
        /// </summary>
        [Fact]
        public void ColumnTypeCodesMapToColumnTypes()
        {
            Type[] expected = { typeof(int), typeof(string), typeof(double), typeof(string), typeof(byte),
                typeof(string), typeof(string), typeof(string), typeof(uint), typeof(string) };
            for (int code = 0; code < expected.Length; code++)
            {
                Assert.Equal(expected[code], TypeGetter.GetValueType(code));
            }
            Assert.Equal(typeof(string), TypeGetter.GetValueType(42));
        }

        /// <summary>
        /// Each ToX overload boxes a value or unboxes one, and unboxing needs the exact boxed type.
        /// A boxed float read as double, or a ToLong result read as float, throws
        /// InvalidCastException.
        /// </summary>
        [Fact]
        public void ConversionsUnboxOnlyTheExactType()
        {
            Assert.Equal(3.5, TypeTranser.ToDouble(TypeTranser.ToDouble(3.5)));
            Assert.Equal((byte)7, TypeTranser.ToChar(TypeTranser.ToChar((byte)7)));
            Assert.IsType<uint>(TypeTranser.ToInt(5u));
            Assert.Equal(1.25f, TypeTranser.ToFloat(TypeTranser.ToFloat(1.25f)));
            Assert.Throws<InvalidCastException>(() => TypeTranser.ToDouble(TypeTranser.ToFloat(1.25f)));
            Assert.Throws<InvalidCastException>(() => TypeTranser.ToFloat(TypeTranser.ToLong(3)));
        }

        /// <summary>
        /// The 8-byte block holds two string slots. CopyAssign shares the text pointer, destroying
        /// the first slot leaves the text readable through the second, and the last Destroy frees
        /// the shared block.
        /// </summary>
        [Fact]
        public void NativeStringCopiesShareTheTextUntilTheLastDestroy()
        {
            NativeString* strings = (NativeString*)Module1.@new(8u);
            Module1.SetNativeString(strings, "楼层 3F");
            NativeString.CopyAssign(strings + 1, strings);
            int chars = *(int*)strings;
            Assert.Equal(chars, *(int*)(strings + 1));
            NativeString.Destroy(strings);
            Assert.Equal("楼层 3F", TypeTranser.ToString(strings + 1));
            NativeString.Destroy(strings + 1);
            Assert.Throws<InvalidOperationException>(() => Module1.delete((void*)(chars - 8)));
            Module1.delete(strings);
        }

        /// <summary>
        /// The bytes end in a NUL, so they form a C string. CopyAssign raises the shared count from
        /// 1 to 2. Release zeroes its slot and lowers the count, and the last Release frees the
        /// block.
        /// </summary>
        [Fact]
        public void BstrCopiesCountTheSharedBlock()
        {
            _bstr_t* bstrs = (_bstr_t*)Module1.@new(8u);
            fixed (byte* text = System.Text.Encoding.Default.GetBytes("梁\0"))
            {
                Module1.CreateBstrFromChars(bstrs, (sbyte*)text);
            }
            int data = *(int*)bstrs;
            _bstr_t.CopyAssign(bstrs + 1, bstrs);
            Assert.Equal(2, *(int*)(data + 8));
            Assert.Equal("梁", new string(Module1.GetBstrCached(bstrs + 1)));
            _bstr_t.Release(bstrs + 1);
            Assert.Equal(0, *(int*)(bstrs + 1));
            Assert.Equal(1, *(int*)(data + 8));
            _bstr_t.Release(bstrs);
            Assert.Throws<InvalidOperationException>(() => Module1.delete((void*)data));
            Module1.delete(bstrs);
        }

        /// <summary>
        /// Builds a vector by hand: begin, end and capacity pointers over two 8-byte items, each
        /// starting with a copy of name, which raises name's count to 3. BeginTableHeader must
        /// destroy both copies and zero all three pointers.
        /// </summary>
        [Fact]
        public void BeginTableHeaderClearsTheCallersColumnList()
        {
            NativeString* name = (NativeString*)Module1.@new(4u);
            Module1.SetNativeString(name, "构件");
            var columns = (std.NativeColumnItem*)Module1.@new(16u);
            int* block = (int*)Module1.@new(16u);
            Module1.CopyConstructString((NativeString*)block, name);
            Module1.CopyConstructString((NativeString*)(block + 2), name);
            ((int*)columns)[0] = (int)block;
            ((int*)columns)[1] = ((int*)columns)[2] = (int)(block + 4);
            Assert.Equal(3, ((int*)*(int*)name)[-1]);
            new IProvider().BeginTableHeader(columns);
            Assert.Equal(0, ((int*)columns)[0] | ((int*)columns)[1] | ((int*)columns)[2]);
            Assert.Equal(1, ((int*)*(int*)name)[-1]);
            Module1.DestroyString(name);
            Module1.delete(name);
            Module1.delete(columns);
        }

        [Fact]
        public void FloorDataAddsOneStringColumnPerFloor()
        {
            // The block has room for the array plus one scratch string at floors + 1, which is
            // set, appended and destroyed again for each floor.
            CStringArray* floors = (CStringArray*)Module1.@new(24u);
            Module1.ConstructStringArray(floors);
            NativeString* name = (NativeString*)(floors + 1);
            foreach (string floor in new[] { "1F", "2F", "屋面" })
            {
                Module1.SetNativeString(name, floor);
                Module1.AppendArrayElement(floors, name);
                Module1.DestroyString(name);
            }
            var table = new DataTable("LouCeng");
            var provider = new CDataTableProvider();
            provider.SetLouCengTableRef(table);
            Assert.True(provider.CreateFloorData(floors));
            Assert.Equal(new[] { "1F", "2F", "屋面" }, new[] { table.Columns[0].ColumnName, table.Columns[1].ColumnName, table.Columns[2].ColumnName });
            Assert.All(table.Columns.Cast<DataColumn>(), c => Assert.Equal(typeof(string), c.DataType));
            // A second call finds the floor columns already in the table.
            Assert.Throws<DuplicateNameException>(() => provider.CreateFloorData(floors));
            Module1.DestroyStringArray(floors);
            Module1.delete(floors);
        }

        // How many holders keep the steel-picture library loaded: the count that the loader's
        // handle block keeps, less the load made here to read it.
        static int SteelPicLibraryLoads()
        {
            HINSTANCE__* library;
            fixed (byte* name = System.Text.Encoding.ASCII.GetBytes(SteelPicLibrary.FileName + "\0"))
            {
                library = Module1.LoadLibraryA((sbyte*)name);
            }
            // For example, with one library face alive the block reads 2 during this call, so 1 is
            // returned.
            int loads = *(int*)library - 1;
            Assert.Equal(1, Module1.FreeLibrary(library));
            return loads;
        }

        /// <summary>
        /// The first check also shows that no earlier test left the library loaded. After
        /// SetInchToPoint(72), 1 inch gives 72 points and 144 points give 2 inches.
        /// </summary>
        [Fact]
        public void SteelPicLibFaceLoadsConvertsAndFreesTheLibrary()
        {
            Assert.Equal(0, SteelPicLibraryLoads());
            var face = new CSteelPicLibFace();
            Assert.Equal(1, SteelPicLibraryLoads());
            Assert.Equal(97, face.ToPoint(1.01f));
            face.SetInchToPoint(72);
            Assert.Equal(72, face.ToPoint(1f));
            Assert.Equal(2f, face.ToInch(144));
            face.Dispose();
            Assert.Equal(0, SteelPicLibraryLoads());
        }

        [Fact]
        public void SteelPicStringFormatFreesTheLibraryOnDisposeAndFinalization()
        {
            var format = new CSteelPicStringFormat();
            Assert.Equal(1, SteelPicLibraryLoads());
            format.Dispose();
            Assert.Equal(0, SteelPicLibraryLoads());

            // Made on a thread that ends, so no stack slot keeps the object alive.
            var thread = new System.Threading.Thread(() => new CSteelPicStringFormat());
            thread.Start();
            thread.Join();
            Assert.Equal(1, SteelPicLibraryLoads());
            // The collection runs the unreachable object's finalizer, which must drop its load.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.Equal(0, SteelPicLibraryLoads());
        }
    }
}
