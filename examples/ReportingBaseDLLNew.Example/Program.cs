/*
 * Drives the library from the host side, one feature after another. It passes an ExchangeData
 * holding the current report name to CMainReportObject and prints the name, temp path and table
 * name it reports back. It then builds a native print-preview data module with two parameters,
 * three typed columns and two rows, lets PrintpreviewControl copy it into a DataSet, and prints
 * every table. Last come the table names of the cloud-index and print-preview controls, the
 * steel-drawing faces, and ARSteelGraphInfo's parallel name and value lists. The data module is
 * the one block freed by hand, once its data has been fetched.
 */
using System;
using System.Data;
using ReportExchange;

// Does the host program's part: hands the library a report's state, a print-preview data module
// and steel drawing data, and prints what comes back.
static unsafe class Program
{
    static void Main()
    {
        var data = new ExchangeData();
        data.SetCurrentReport("钢筋汇总表");
        var report = new CMainReportObject();
        // Init receives the state set above, and the queries on the next line run only after it.
        report.Init(data);
        Console.WriteLine($"CurrentReport: {report.CurrentReport()}, TempPath: '{report.TempPath()}', TableName: '{report.TableName()}'");

        IPrintPreviewDataModule* module = IPrintPreviewDataModule.Create();
        module->AddParameter("工程名称");
        module->AddParameter("楼层");
        // Column types are COLUMN_TYPE codes, and each AddRow below passes one value per column in
        // the order the columns were added: text, count, weight.
        module->AddColumn("构件", COLUMN_TYPE.ColumnType_String);
        module->AddColumn("数量", COLUMN_TYPE.ColumnType_Long);
        module->AddColumn("重量", COLUMN_TYPE.ColumnType_Double);
        module->AddRow("梁", 12, 3.5);
        module->AddRow("柱", 4, 1.25);
        var preview = new PrintpreviewControl();
        // Only the module's address is handed over, and the fetch below reads through it, so the
        // module is destroyed only after FetchRecord.
        preview.SetDataModule(new IntPtr(module));
        var dataSet = new DataSet();
        // The loop below prints each table that FetchRecord added, with every column's type and
        // every row's values joined by commas.
        preview.FetchRecord(dataSet);
        foreach (DataTable table in dataSet.Tables)
        {
            Console.WriteLine(table.TableName + ":");
            foreach (DataColumn column in table.Columns)
            {
                Console.WriteLine($"  column {column.ColumnName} ({column.DataType})");
            }
            foreach (DataRow row in table.Rows)
            {
                Console.WriteLine("  row " + string.Join(", ", row.ItemArray));
            }
        }
        // Runs after the fetch has copied the module's data into dataSet, which is not touched
        // again.
        IPrintPreviewDataModule.Destroy(module);

        var cloud = new CloudIndexControl();
        Console.WriteLine($"Cloud index tables: {cloud.TableName()}, {cloud.ParamTableName()}; print preview: {preview.TableName()}, {preview.ParamTableName()}");

        using (var face = new CSteelPicLibFace())
        {
            Console.Write($"ToPoint(1.01) = {face.ToPoint(1.01f)}");
            // The first ToPoint above used the face's starting scale; the conversions printed next
            // use 72.
            face.SetInchToPoint(72);
            Console.WriteLine($"; at 72: ToPoint(1) = {face.ToPoint(1f)}, ToInch(144) = {face.ToInch(144)}");
        }
        using (new CSteelPicStringFormat())
        {
            Console.WriteLine("CSteelPicStringFormat created and disposed");
        }

        var graph = new ARSteelGraphInfo();
        graph.m_varList.Add("d");
        graph.m_valList.Add("25");
        graph.m_varList.Add("L");
        graph.m_valList.Add("3600");
        Console.WriteLine($"ARSteelGraphInfo: {graph.m_varList.Count} entries ({string.Join(", ", graph.m_varList)})");
        graph._Dispose();
        Console.WriteLine($"after _Dispose the lists are {(graph.m_varList == null ? "null" : "kept")}");
    }
}
