/*
 * Drives a native database helper through the provider hooks. CreateParameters opens the database,
 * writes the parameter table and closes it; EndTable commits and closes; HandleComException rolls
 * back; BeforeExit only closes. Each of these passes m_pDBHelper to a Module1 routine, and
 * InitObjects creates that helper when it finds the pointer null. Disposal and finalization both
 * end in EndRelease.
 */
using ATL;
using MDB;
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using std;
using System.Security;
using System.Runtime.ExceptionServices;

internal partial class CDatabaseProvider : IProvider, IDisposable
{
    /// <summary>
    /// Native helper built by InitObjects; it stays null when the raw allocation returns null.
    /// </summary>
    unsafe CMDBHelper* m_pDBHelper;
    unsafe IActiveReportControl* m_pReportControl;
    unsafe CStringArray* m_pstrColumnNameArray;

    ~CDatabaseProvider()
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

    unsafe public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    private unsafe void OnFinalRelease()
    {
        EndRelease();
    }

    unsafe private void OnFinalRelease2()
    {
        EndRelease();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe override bool CreateParameters(CStringArray* strParamerArray)
    {
        // AddParameterTable runs between OpenDatabase and CloseDatabase. CloseDatabase is not reached if AddParameterTable
        // throws.
        Module1.OpenDatabase(m_pDBHelper);
        AddParameterTable(strParamerArray);
        Module1.CloseDatabase(m_pDBHelper);
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe override bool CreateFloorData(CStringArray* strParamerArray)
    {
        // Reports success without touching the database.
        return true;
    }

    public override unsafe void EndTable()
    {
        Module1.CommitTransaction(m_pDBHelper);
        // EndTable and BeforeExit both finish with CloseDatabase.
        Module1.CloseDatabase(m_pDBHelper);
    }

    public override unsafe void HandleComException()
    {
        Module1.RollbackTransaction(m_pDBHelper);
    }

    public override unsafe void BeforeExit()
    {
        Module1.CloseDatabase(m_pDBHelper);
    }

    unsafe private void InitObjects()
    {
        // Allocates only while the pointer is null, so repeated calls keep the first helper.
        if (0 == (nint)m_pDBHelper)
        {
            // Raw 16-byte block that ConstructMDBHelper builds the helper in.
            CMDBHelper* pMem = (CMDBHelper*)Module1.@new(16u);
            bool fFault = false;
            CMDBHelper* pRet;
            try
            {
                if (pMem != null)
                {
                    pRet = Module1.ConstructMDBHelper(pMem);
                    // The flag is set before construction completes, so a throw from ConstructMDBHelper leaves it
                    // false and the finally frees the raw block.
                    fFault = true;
                }
                else
                {
                    // A null block skips construction. fFault is still set, so the finally frees
                    // nothing and m_pDBHelper is left null.
                    pRet = null;
                    fFault = true;
                }
            }
            finally
            {
                if (fFault == false)
                {
                    Module1.delete((void*)pMem);
                }
            }
            m_pDBHelper = pRet;
        }
    }
}
