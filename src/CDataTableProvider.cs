using ATL;
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using std;

/// <summary>
/// Fills managed DataTables that the caller supplies by reference.
/// </summary>
internal class CDataTableProvider : IProvider, IDisposable
{
    DataTable m_ListTable;
    DataTable m_ParameterTable;
    DataTable m_LouCengTable;

    private void OnFinalRelease()
    {
    }

    private void OnFinalRelease2()
    {
    }

    ~CDataTableProvider()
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

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe override bool CreateFloorData(CStringArray* strParamerArray)
    {
        // Adds one string column per name. m_LouCengTable must be set first, and a duplicate name
        // throws DuplicateNameException.
        for (int i = 0; i < strParamerArray->GetCount(); i++)
        {
            NativeString* str = &strParamerArray->GetData()[i];
            m_LouCengTable.Columns.Add(TypeTranser.ToString(str), TypeGetter.GetStringType());
        }
        return true;
    }

    /// <summary>
    /// Keeps a reference and not a copy; the caller's table is changed directly.
    /// </summary>
    unsafe public void SetTableRef(DataTable ListTable)
    {
        m_ListTable = ListTable;
    }

    unsafe public void SetParametersTableRef(DataTable ListTable)
    {
        m_ParameterTable = ListTable;
    }

    unsafe public void SetLouCengTableRef(DataTable LouCengTable)
    {
        m_LouCengTable = LouCengTable;
    }

    public override void EndTable()
    {
    }

    public override void HandleComException()
    {
    }

    public override void BeforeExit()
    {
    }

    /// <summary>
    /// Extra parameters are ignored by this provider.
    /// </summary>
    public override unsafe void AddOtherParameters(NativeString* strParamsName, ConditionHolder* vParamsData)
    {
    }
}
