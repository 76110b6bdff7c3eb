using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using ATL;

namespace MDB
{
    /// <summary>
    /// The MDB database helper, 16 bytes: the connection com-ptr (ih) at +0, the database's folder
    /// (CString) at +4, its file name (CString) at +8 and the catalog com-ptr (ig) at +12.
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
    // Each open of the database holds one transaction: bjf opens it (making the folder and the
    // file when missing) and begins the transaction; bjn commits a pending one; bjo rolls a
    // pending one back, so a failed step leaves nothing half-written; bjg, when open, commits what
    // is pending and closes.

    /// <summary>
    /// Constructor: null com-ptrs, empty strings.
    /// </summary>
    internal static unsafe MDB.CMDBHelper* biz(MDB.CMDBHelper* this0)
    {
        InitComPtrNull((ig*)this0, 0);
        SetNativeString((NativeString*)((nint)this0 + 4), "");
        SetNativeString((NativeString*)((nint)this0 + 8), "");
        InitComPtrNull((ig*)((nint)this0 + 12), 0);
        return this0;
    }

    internal static unsafe void bjf(MDB.CMDBHelper* this0)
    {
        ih* connectionPtr = (ih*)this0;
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
                ig* catalogPtr = (ig*)((nint)this0 + 12);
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

    internal static unsafe void bjg(MDB.CMDBHelper* this0)
    {
        if (*(int*)this0 != 0 && ADODB._Connection.GetState(GetConnectionOrThrow((ih*)this0)) != 0)
        {
            bjn(this0);
            ADODB._Connection.Close(GetConnectionOrThrow((ih*)this0));
        }
    }

    internal static unsafe void bjn(MDB.CMDBHelper* this0)
    {
        if (*(int*)this0 != 0 && ADODB._Connection.TransLevel(GetConnectionOrThrow((ih*)this0)) > 0)
        {
            ADODB._Connection.CommitTrans(GetConnectionOrThrow((ih*)this0));
        }
    }

    internal static unsafe void bjo(MDB.CMDBHelper* this0)
    {
        if (*(int*)this0 != 0 && ADODB._Connection.TransLevel(GetConnectionOrThrow((ih*)this0)) > 0)
        {
            ADODB._Connection.RollbackTrans(GetConnectionOrThrow((ih*)this0));
        }
    }
}
