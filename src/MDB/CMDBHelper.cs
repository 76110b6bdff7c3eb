using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using ATL;

namespace MDB
{
    /// <summary>
    /// The MDB database helper, 16 bytes: the connection com-ptr (_ConnectionPtr) at +0, the database's folder
    /// (CString) at +4, its file name (CString) at +8 and the catalog com-ptr (_CatalogPtr) at +12.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct CMDBHelper
    {
    }
}

internal partial class Module1
{
    // Each open of the database holds one transaction: OpenDatabase opens it (making the folder and the
    // file when missing) and begins the transaction; CommitTransaction commits a pending one; RollbackTransaction rolls a
    // pending one back, so a failed step leaves nothing half-written; CloseDatabase, when open, commits what
    // is pending and closes.

    /// <summary>
    /// Constructor: null com-ptrs, empty strings.
    /// </summary>
    internal static unsafe MDB.CMDBHelper* ConstructMDBHelper(MDB.CMDBHelper* this0)
    {
        InitComPtrNull((_CatalogPtr*)this0, 0);
        SetNativeString((NativeString*)((nint)this0 + 4), "");
        SetNativeString((NativeString*)((nint)this0 + 8), "");
        InitComPtrNull((_CatalogPtr*)((nint)this0 + 12), 0);
        return this0;
    }

    internal static unsafe void OpenDatabase(MDB.CMDBHelper* this0)
    {
        _ConnectionPtr* connectionPtr = (_ConnectionPtr*)this0;
        if (*(int*)connectionPtr == 0)
        {
            *(int*)connectionPtr = (int)ADODB._Connection.CreateInstance();
        }
        ADODB._Connection* connection = GetConnectionOrThrow(connectionPtr);
        if (ADODB._Connection.GetState(connection) == 0)
        {
            NativeString* folder = (NativeString*)((nint)this0 + 4);
            if (!EnsureDirectoryExists(folder))
            {
                _com_issue_error(ADODB._Connection.E_FAIL);
            }
            string path = Path.Combine(TypeTranser.ToString(folder), TypeTranser.ToString((NativeString*)((nint)this0 + 8)));
            if (!File.Exists(path))
            {
                _CatalogPtr* catalogPtr = (_CatalogPtr*)((nint)this0 + 12);
                if (*(int*)catalogPtr == 0)
                {
                    *(int*)catalogPtr = (int)ADOCG._Catalog.CreateInstance();
                }
                ADOCG._Catalog.Create(GetCatalogOrThrow(catalogPtr), path);
            }
            ADODB._Connection.Open(connection, path);
        }
        if (ADODB._Connection.TransLevel(connection) == 0)
        {
            ADODB._Connection.BeginTrans(connection);
        }
    }

    internal static unsafe void CloseDatabase(MDB.CMDBHelper* this0)
    {
        if (*(int*)this0 != 0 && ADODB._Connection.GetState(GetConnectionOrThrow((_ConnectionPtr*)this0)) != 0)
        {
            CommitTransaction(this0);
            ADODB._Connection.Close(GetConnectionOrThrow((_ConnectionPtr*)this0));
        }
    }

    internal static unsafe void CommitTransaction(MDB.CMDBHelper* this0)
    {
        if (*(int*)this0 != 0 && ADODB._Connection.TransLevel(GetConnectionOrThrow((_ConnectionPtr*)this0)) > 0)
        {
            ADODB._Connection.CommitTrans(GetConnectionOrThrow((_ConnectionPtr*)this0));
        }
    }

    internal static unsafe void RollbackTransaction(MDB.CMDBHelper* this0)
    {
        if (*(int*)this0 != 0 && ADODB._Connection.TransLevel(GetConnectionOrThrow((_ConnectionPtr*)this0)) > 0)
        {
            ADODB._Connection.RollbackTrans(GetConnectionOrThrow((_ConnectionPtr*)this0));
        }
    }
}
