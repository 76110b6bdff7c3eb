/*
 * Checks how PrintpreviewControl.FetchRecord turns a host IPrintPreviewDataModule into a DataSet.
 * It adds a ParametersTable with one column per parameter and a ReportTable with one column per
 * AddColumn and one row per AddRow. The control gets only the raw module pointer as an IntPtr, so
 * each test creates the module natively and destroys it in finally. Long, Double and String
 * columns keep int, double and string types; Short and Float columns come back as text.
 */
using System;
using System.Data;
using System.Linq;
using ReportExchange;
using Xunit;

namespace ReportingBaseDLLNew.Tests
{
    public unsafe class PrintPreviewTests
    {
        /// <summary>
        /// Uses a new control for each call; passing ds lets a test fetch twice into the same
        /// DataSet.
        /// </summary>
        static DataSet Fetch(IPrintPreviewDataModule* module, DataSet ds = null)
        {
            PrintpreviewControl control = new PrintpreviewControl();
            control.SetDataModule(new IntPtr(module));
            ds = ds ?? new DataSet();
            control.FetchRecord(ds);
            return ds;
        }

        static string[] ColumnNames(DataTable table)
        {
            return table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
        }

        [Fact]
        public void FetchRecordFillsBothTablesFromTheHostModule()
        {
            IPrintPreviewDataModule* module = IPrintPreviewDataModule.Create();
            try
            {
                module->AddParameter("工程名称");
                module->AddParameter("楼层");
                module->AddColumn("构件", COLUMN_TYPE.ColumnType_String);
                module->AddColumn("数量", COLUMN_TYPE.ColumnType_Long);
                module->AddColumn("重量", COLUMN_TYPE.ColumnType_Double);
                module->AddRow("梁", 12, 3.5);
                module->AddRow("柱", 4, 1.25);

                DataSet ds = Fetch(module);

                Assert.Equal(new[] { "工程名称", "楼层" }, ColumnNames(ds.Tables["ParametersTable"]));
                DataTable report = ds.Tables["ReportTable"];
                Assert.Equal(new[] { "构件", "数量", "重量" }, ColumnNames(report));
                // ColumnType_Long gives an Int32 column, so the boxed 12 and 4 compare equal to
                // int literals.
                Assert.Equal(new[] { typeof(string), typeof(int), typeof(double) },
                    report.Columns.Cast<DataColumn>().Select(c => c.DataType).ToArray());
                Assert.Equal(2, report.Rows.Count);
                Assert.Equal(new object[] { "梁", 12, 3.5 }, report.Rows[0].ItemArray);
                Assert.Equal(new object[] { "柱", 4, 1.25 }, report.Rows[1].ItemArray);
            }
            finally
            {
                IPrintPreviewDataModule.Destroy(module);
            }
        }

        /// <summary>
        /// Both tables are created even when the module has nothing, with zero columns and zero
        /// rows.
        /// </summary>
        [Fact]
        public void EmptyModuleGivesEmptyTables()
        {
            IPrintPreviewDataModule* module = IPrintPreviewDataModule.Create();
            try
            {
                DataSet ds = Fetch(module);

                foreach (string name in new[] { "ParametersTable", "ReportTable" })
                {
                    Assert.Empty(ds.Tables[name].Columns);
                    Assert.Empty(ds.Tables[name].Rows);
                }
            }
            finally
            {
                IPrintPreviewDataModule.Destroy(module);
            }
        }

        /// <summary>
        /// The second fetch finds the table names already present. The count staying at 2 shows the
        /// failed fetch leaves no extra table behind.
        /// </summary>
        [Fact]
        public void FetchingTwiceIntoOneDataSetThrowsDuplicateName()
        {
            IPrintPreviewDataModule* module = IPrintPreviewDataModule.Create();
            try
            {
                module->AddParameter("工程名称");
                DataSet ds = Fetch(module);

                Assert.Throws<DuplicateNameException>(() => Fetch(module, ds));
                Assert.Equal(2, ds.Tables.Count);
            }
            finally
            {
                IPrintPreviewDataModule.Destroy(module);
            }
        }

        /// <summary>
        /// The short 7 and the float 2.5f come back as the strings "7" and "2.5".
        /// </summary>
        [Fact]
        public void ShortAndFloatValuesLandInStringColumns()
        {
            IPrintPreviewDataModule* module = IPrintPreviewDataModule.Create();
            try
            {
                module->AddColumn("根数", COLUMN_TYPE.ColumnType_Short);
                module->AddColumn("长度", COLUMN_TYPE.ColumnType_Float);
                module->AddRow((short)7, 2.5f);

                DataTable report = Fetch(module).Tables["ReportTable"];

                Assert.All(report.Columns.Cast<DataColumn>(), c => Assert.Equal(typeof(string), c.DataType));
                Assert.Equal(new object[] { "7", "2.5" }, report.Rows[0].ItemArray);
            }
            finally
            {
                IPrintPreviewDataModule.Destroy(module);
            }
        }
    }
}
