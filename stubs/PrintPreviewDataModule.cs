// Stands in for the host program's print-preview data module (IPrintPreviewDataModule), through
// which the host hands a report to the print preview. It is a native block, all its data native:
// the parameter names (CStringArray at +0), the column header (NativeColumnItem of 8-byte
// ColumnName at +20), each column's COLUMN_TYPE code (DataValueVector at +36) and the rows
// (ItemVector at +52, each row a vector of boost::any). Whoever creates it supplies the data; it
// pushes that data through an IProvider's hooks as the host's report engine does.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using ATL;
using std;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 68)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct IPrintPreviewDataModule
{
    const int Parameters = 0, Header = 20, Types = 36, Rows = 52;

    internal static unsafe IPrintPreviewDataModule* Create()
    {
        // The heap hands out zeroed blocks, so the three vectors start empty.
        IPrintPreviewDataModule* module = (IPrintPreviewDataModule*)Module1.@new(68u);
        Module1.ConstructStringArray((CStringArray*)((byte*)module + Parameters));
        return module;
    }

    internal static unsafe void Destroy(IPrintPreviewDataModule* module)
    {
        Module1.DestroyStringArray((CStringArray*)((byte*)module + Parameters));
        Module1.ClearColumnNames((NativeColumnItem*)((byte*)module + Header));
        Module1.DestroyValueVector((DataValueVector*)((byte*)module + Types));
        Module1.ClearItemVector((ItemVector*)((byte*)module + Rows));
        Module1.delete(module);
    }

    internal unsafe void AddParameter(string name)
    {
        fixed (IPrintPreviewDataModule* module = &this)
        {
            NativeString text = default;
            Module1.SetNativeString(&text, name);
            Module1.AppendArrayElement((CStringArray*)((byte*)module + Parameters), &text);
            Module1.DestroyString(&text);
        }
    }

    /// <summary>
    /// Appends a header entry (name, id = its index) and the column's type code.
    /// </summary>
    internal unsafe void AddColumn(string name, COLUMN_TYPE type)
    {
        fixed (IPrintPreviewDataModule* module = &this)
        {
            int* header = (int*)((byte*)module + Header);
            uint size = (uint)(header[1] - header[0]);
            byte* names = (byte*)Module1.@new(size + 8);
            if (size != 0)
            {
                Module1.memmove(names, (void*)header[0], size);
            }
            Module1.delete((void*)header[0]);
            Module1.SetNativeString((NativeString*)(names + size), name);
            *(int*)(names + size + 4) = (int)(size / 8);
            header[0] = (int)names;
            header[1] = header[2] = (int)(names + size + 8);
            int code = (int)type;
            Module1.AppendValue((DataValueVector*)((byte*)module + Types), (DataValueType*)&code);
        }
    }

    /// <summary>
    /// Appends a row, one value per column: string, int, short, double, float, byte or uint, each
    /// held in a boost::any as that native type.
    /// </summary>
    internal unsafe void AddRow(params object[] values)
    {
        fixed (IPrintPreviewDataModule* module = &this)
        {
            ItemNode* row = (ItemNode*)Module1.@new(16u);
            boost.any* items = (boost.any*)Module1.@new((uint)(values.Length * 4));
            ((int*)row)[0] = (int)items;
            for (int i = 0; i < values.Length; i++)
            {
                SetAny(&items[i], values[i]);
                ((int*)row)[1] = ((int*)row)[2] = (int)(items + i + 1);
            }
            Module1.AppendItemNode((ItemVector*)((byte*)module + Rows), row);
            Module1.DestroyItemNode(row);
            Module1.delete(row);
        }
    }

    static unsafe void SetAny(boost.any* dest, object value)
    {
        switch (value)
        {
            case string s: boost.any.SetString(dest, s); break;
            case int n: boost.any.Set(dest, n); break;
            case short n: boost.any.Set(dest, n); break;
            case double n: boost.any.Set(dest, n); break;
            case float n: boost.any.Set(dest, n); break;
            case byte n: boost.any.Set(dest, n); break;
            case uint n: boost.any.Set(dest, n); break;
            default: throw new ArgumentException("no native type for a value of " + value?.GetType());
        }
    }

    internal unsafe void PushParameters(IProvider provider)
    {
        fixed (IPrintPreviewDataModule* module = &this)
        {
            provider.CreateParameters((CStringArray*)((byte*)module + Parameters));
        }
    }

    /// <summary>
    /// The header goes by value, as the host passes it: BeginTableHeader gets a copy and clears it.
    /// Then each row with the type codes, then EndTable.
    /// </summary>
    internal unsafe void PushFields(IProvider provider)
    {
        fixed (IPrintPreviewDataModule* module = &this)
        {
            NativeColumnItem* header = (NativeColumnItem*)Module1.@new(16u);
            try
            {
                NativeColumnItem.CopyAssign(header, (NativeColumnItem*)((byte*)module + Header));
                provider.BeginTableHeader(header);
            }
            finally
            {
                NativeColumnItem.Destroy(header);
                Module1.delete(header);
            }
            int* rows = (int*)((byte*)module + Rows);
            for (int row = rows[0]; row != rows[1]; row += 16)
            {
                provider.AddRowData((ItemNode*)row, (DataValueVector*)((byte*)module + Types));
            }
            provider.EndTable();
        }
    }
}
