/*
 * Keeps the ExchangeData passed to Init and takes the native report pointer from it. The three
 * accessors read strings straight from that ExchangeData, so they throw NullReferenceException
 * until Init has run. Dispose and the finalizer both set the pointer to null and make no call
 * through it.
 */
using Microsoft.VisualC;
using std;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace ReportExchange
{
    public unsafe class CMainReportObject : IDisposable
    {
        IActiveReports* m_pActiveReports;

        ExchangeData m_ExchangeData;

        public unsafe CMainReportObject()
        {
            m_pActiveReports = null;
        }

        /// <summary>
        /// The finalizer path. Like OnFinalRelease, it only drops the pointer.
        /// </summary>
        unsafe void OnFinalRelease2()
        {
            if (0 != (nint)m_pActiveReports)
            {
                m_pActiveReports = null;
            }
        }

        ~CMainReportObject()
        {
            Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                OnFinalRelease();
            }
            else
            {
                OnFinalRelease2();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        unsafe void OnFinalRelease()
        {
            if (0 != (nint)m_pActiveReports)
            {
                m_pActiveReports = null;
            }
        }

        unsafe public void Init(ExchangeData pData)
        {
            m_ExchangeData = pData;

            // The pointer is taken only while none is held. A second Init replaces m_ExchangeData
            // but keeps the first pointer.
            if (0 == (nint)m_pActiveReports)
            {
                m_pActiveReports = pData.GetDataFace();
            }
        }

        /// <summary>
        /// Returns whatever SetCurrentReport last stored on the ExchangeData, or an empty string if
        /// it was never called.
        /// </summary>
        public String CurrentReport()
        {
            return m_ExchangeData.GetCurrentReport();
        }

        public String TempPath()
        {
            return m_ExchangeData.GetCurrentPath();
        }

        public String TableName()
        {
            return m_ExchangeData.GetTableName();
        }
    }
}
