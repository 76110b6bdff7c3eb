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

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe override bool CreateParameters(CStringArray* strParamerArray)
    {
        // Adds one string column per parameter name to m_ParameterTable, as CreateFloorData does
        // for the floor table.
        for (int i = 0; i < strParamerArray->GetCount(); i++)
        {
            NativeString* str = &strParamerArray->GetData()[i];
            m_ParameterTable.Columns.Add(TypeTranser.ToString(str), TypeGetter.GetStringType());
        }
        return true;
    }

    /// <summary>
    /// Adds one column per 8-byte ColumnName (name at +0, id at +4). The header carries no types,
    /// so the columns start as strings and AddRowData sets their types from the first row. The
    /// list is the caller's copy and is cleared at the end, as the base hook does.
    /// </summary>
    public unsafe override void BeginTableHeader(NativeColumnItem* vecColumnItem)
    {
        for (nint p = *(int*)vecColumnItem; p != *(int*)((nint)vecColumnItem + 4); p += 8)
        {
            m_ListTable.Columns.Add(TypeTranser.ToString((NativeString*)p), TypeGetter.GetStringType());
        }
        base.BeginTableHeader(vecColumnItem);
    }

    /// <summary>
    /// Adds one row. vecColumnItem holds each column's COLUMN_TYPE code and rowData the values, a
    /// boost::any per column. While the table has no rows the columns take the types that
    /// TypeGetter.GetValueType gives the codes. A value that is not of its code's native type
    /// throws, as any_cast does.
    /// </summary>
    public unsafe override void AddRowData(ItemNode* rowData, DataValueVector* vecColumnItem)
    {
        int* codes = (int*)*(int*)vecColumnItem;
        int count = (int)((*(int*)((nint)vecColumnItem + 4) - (nint)codes) >> 2);
        boost.any* values = (boost.any*)*(int*)rowData;
        if (m_ListTable.Rows.Count == 0)
        {
            for (int i = 0; i < count; i++)
            {
                m_ListTable.Columns[i].DataType = TypeGetter.GetValueType(codes[i]);
            }
        }
        object[] row = new object[count];
        for (int i = 0; i < count; i++)
        {
            boost.any* value = &values[i];
            switch ((COLUMN_TYPE)codes[i])
            {
                case COLUMN_TYPE.ColumnType_Long:
                    row[i] = TypeTranser.ToLong(*boost.any.Cast<int>(value));
                    break;
                case COLUMN_TYPE.ColumnType_Short:
                    row[i] = TypeTranser.ToShort(*boost.any.Cast<short>(value));
                    break;
                case COLUMN_TYPE.ColumnType_Double:
                    row[i] = TypeTranser.ToDouble(*boost.any.Cast<double>(value));
                    break;
                case COLUMN_TYPE.ColumnType_String:
                case COLUMN_TYPE.ColumnType_WString:
                    row[i] = TypeTranser.ToString(boost.any.CastString(value));
                    break;
                case COLUMN_TYPE.ColumnType_Char:
                    row[i] = TypeTranser.ToChar(*boost.any.Cast<byte>(value));
                    break;
                case COLUMN_TYPE.ColumnType_Int:
                    row[i] = TypeTranser.ToInt(*boost.any.Cast<int>(value));
                    break;
                case COLUMN_TYPE.ColumnType_ULong:
                    row[i] = TypeTranser.ToUInt(*boost.any.Cast<uint>(value));
                    break;
                case COLUMN_TYPE.ColumnType_Float:
                    row[i] = TypeTranser.ToFloat(*boost.any.Cast<float>(value));
                    break;
                default:
                    row[i] = DBNull.Value;
                    break;
            }
        }
        m_ListTable.Rows.Add(row);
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
