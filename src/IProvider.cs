/*
 * Base class for the providers, with one virtual hook per step of filling a report table. The
 * defaults do nothing, except that BeginTableHeader clears the column names and both Create
 * methods return false.
 */
using ATL;
using MDB;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using std;

internal class IProvider
{
    /// <summary>
    /// CDataTableProvider reads the names first and then calls this, so the list is cleared after
    /// use.
    /// </summary>
    virtual public unsafe void BeginTableHeader(NativeColumnItem* vecColumnItem)
    {
        Module1.ClearColumnNames(vecColumnItem);
    }

    virtual public void EndTable()
    {
    }

    virtual public void HandleComException()
    {
    }

    virtual public void BeforeExit()
    {
    }

    virtual public unsafe void AddRowData(ItemNode* rowData, DataValueVector* vecColumnItem)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    virtual public unsafe bool CreateParameters(CStringArray* strParamerArray)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    virtual public unsafe bool CreateFloorData(CStringArray* strParamerArray)
    {
        return false;
    }

    virtual public unsafe void AddOtherParameters(NativeString* strParamsName, ConditionHolder* vParamsData)
    {
    }
}
