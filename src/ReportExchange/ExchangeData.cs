/*
 * Holds the state exchanged for a report: a native report pointer, ArrayLists for column IDs,
 * column types, table data and the report list, and strings for the current report, path and table
 * name. The getters return the list objects themselves, so anything a caller adds changes this
 * object. The strings start empty rather than null, and SetCurrentReport is the only setter.
 */
using System;
using System.Collections;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using std;

namespace ReportExchange
{
    public class ExchangeData : IDisposable
    {
        /// <summary>
        /// Set to null in the constructor; CMainReportObject.Init reads it through GetDataFace.
        /// </summary>
        unsafe private IActiveReports* m_pActiveReports;

        private ArrayList m_TableColumnNameID = new ArrayList();
        private ArrayList m_TableColumnType = new ArrayList();
        private ArrayList m_TableData = new ArrayList();

        string m_strCurrentReport = "";
        string m_strCurrentPath = "";
        string m_strTableName = "";

        private ArrayList m_vecReportList = new ArrayList();

        public unsafe ExchangeData()
        {
            m_pActiveReports = null;
        }

        ~ExchangeData()
        {
            Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches run the same empty release, so dispose and finalize behave alike.
            if (!disposing)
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

        unsafe public IActiveReports* GetDataFace()
        {
            return m_pActiveReports;
        }

        unsafe private void OnFinalRelease()
        {
        }

        /// <summary>
        /// Returns the stored list itself, not a copy.
        /// </summary>
        public ArrayList GetTableColumnID()
        {
            return m_TableColumnNameID;
        }

        public ArrayList GetTableColumnType()
        {
            return m_TableColumnType;
        }

        public ArrayList GetTableData()
        {
            return m_TableData;
        }

        public String GetCurrentReport()
        {
            return m_strCurrentReport;
        }

        public String GetCurrentPath()
        {
            return m_strCurrentPath;
        }

        public String GetTableName()
        {
            return m_strTableName;
        }

        /// <summary>
        /// The live list; callers fill and read it directly.
        /// </summary>
        public ArrayList ReportList()
        {
            return m_vecReportList;
        }

        public void SetCurrentReport(String str)
        {
            m_strCurrentReport = str;
        }
    }
}
