using ATL;
using MDB;
using System.Text;
using ReportExchange;

internal partial class CDatabaseProvider
{
    /// <summary>
    /// The host hands the database's folder and file name as native strings; the helper keeps
    /// its own copies.
    /// </summary>
    public unsafe CDatabaseProvider(NativeString* strFilePath, NativeString* strMDBName)
    {
        InitObjects();
        Module1.SetFilePath(m_pDBHelper, strFilePath);
        Module1.SetMdbName(m_pDBHelper, strMDBName);
    }

    /// <summary>
    /// The database twin of CDataTableProvider.CreateFloorData: creates the parameter table with
    /// one text column per name. A table of that name already there raises a COM error.
    /// </summary>
    unsafe private void AddParameterTable(CStringArray* strParamerArray)
    {
        string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";
        string tableName;
        using (PrintpreviewControl preview = new PrintpreviewControl())
        {
            tableName = preview.ParamTableName();
        }
        StringBuilder sql = new StringBuilder("CREATE TABLE ").Append(Quote(tableName)).Append(" (");
        for (int i = 0; i < strParamerArray->GetCount(); i++)
        {
            NativeString* str = &strParamerArray->GetData()[i];
            sql.Append(i == 0 ? "" : ", ").Append(Quote(TypeTranser.ToString(str))).Append(" TEXT");
        }
        ADODB._Connection.Execute(Module1.GetConnectionOrThrow((_ConnectionPtr*)m_pDBHelper), sql.Append(")").ToString());
    }

    /// <summary>
    /// Closes and frees the helper once: releasing the connection closes it (dropping what is
    /// still pending), the strings are destroyed and the block deleted. Later calls find it null.
    /// </summary>
    unsafe private void EndRelease()
    {
        CMDBHelper* helper = m_pDBHelper;
        if (helper == null)
        {
            return;
        }
        m_pDBHelper = null;
        if (*(int*)helper != 0)
        {
            ADODB._Connection.Release(Module1.GetConnectionOrThrow((_ConnectionPtr*)helper));
        }
        if (*(int*)((nint)helper + 12) != 0)
        {
            ADOCG._Catalog.Release(Module1.GetCatalogOrThrow((_CatalogPtr*)((nint)helper + 12)));
        }
        Module1.DestroyString((NativeString*)((nint)helper + 4));
        Module1.DestroyString((NativeString*)((nint)helper + 8));
        Module1.delete(helper);
    }
}
