/*
 * Fills a DataSet for print preview. SetDataModule stores a native data module pointer taken from
 * a boxed IntPtr. FetchRecord builds a "ParametersTable" and a "ReportTable", fills them through
 * FetchParameters and FetchFields, and adds both to the DataSet.
 */
using System;
using std;
using ATL;
using System.Data;

namespace ReportExchange
{
    public partial class PrintpreviewControl : IDisposable
    {
        unsafe private IPrintPreviewDataModule* m_pDataModule;

        public unsafe PrintpreviewControl()
        {
            m_pDataModule = null;
        }

        ~PrintpreviewControl()
        {
            Dispose(false);
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        unsafe protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Both paths run the same empty release.
            if (disposing)
            {
                OnFinalRelease();
            }
            else
            {
                OnFinalRelease();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        unsafe private void OnFinalRelease()
        {
        }

        /// <summary>
        /// The boxed value must be an IntPtr; anything else makes the cast in ToPtr throw
        /// InvalidCastException.
        /// </summary>
        unsafe public void SetDataModule(ValueType pIntPtr)
        {
            m_pDataModule = (IPrintPreviewDataModule*)(TypeTranser.ToPtr(pIntPtr));
        }

        public String ParamTableName()
        {
            return "ParametersTable";
        }

        /// <summary>
        /// Both tables are filled before either is added, so a throw while fetching leaves Data
        /// unchanged. Calling this twice on the same DataSet throws DuplicateNameException when
        /// ParametersTable is added again.
        /// </summary>
        public void FetchRecord(DataSet Data)
        {
            DataTable DataTableParameter = new DataTable("ParametersTable");
            FetchParameters(DataTableParameter);
            DataTable DataTableFields = new DataTable("ReportTable");
            FetchFields(DataTableFields);

            Data.Tables.Add(DataTableParameter);
            Data.Tables.Add(DataTableFields);
        }

        public String TableName()
        {
            return "ReportTable";
        }
    };
}
