// Stands in for ADO as the native half used it (the ADODB connection and the ADOX catalog,
// imported as ADOCG), which cannot be had here. It hands the work on to SQLite through
// Mono.Data.Sqlite, so the database file is a real database. Only the members that
// MDB::CMDBHelper calls exist. An instance is a 4-byte native block from the CRT heap stand-in
// (so its address fits the 32-bit com-ptr word); a connection's block holds the 1-based number of
// its slot in a managed table, which keeps the SqliteConnection and the transaction depth.
// Failures raise COM errors as ADO's raise _com_error.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Mono.Data.Sqlite;

namespace ADODB
{
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct _Connection
    {
        internal const int E_FAIL = unchecked((int)0x80004005), DB_E_ERRORSINCOMMAND = unchecked((int)0x80040E14);

        sealed class Slot
        {
            internal SqliteConnection Connection;
            internal int Level;
        }

        static readonly List<Slot> slots = new List<Slot>();

        static unsafe Slot Get(_Connection* connection)
        {
            lock (slots)
            {
                return slots[*(int*)connection - 1];
            }
        }

        internal static unsafe _Connection* CreateInstance()
        {
            _Connection* connection = (_Connection*)Module1.@new(4u);
            lock (slots)
            {
                int index = slots.IndexOf(null);
                if (index < 0)
                {
                    index = slots.Count;
                    slots.Add(null);
                }
                slots[index] = new Slot();
                *(int*)connection = index + 1;
            }
            return connection;
        }

        /// <summary>
        /// Closes (what is pending is dropped, as when an ADO connection closes) and frees.
        /// </summary>
        internal static unsafe void Release(_Connection* connection)
        {
            Close(connection);
            lock (slots)
            {
                slots[*(int*)connection - 1] = null;
            }
            Module1.delete(connection);
        }

        /// <summary>
        /// Opens an existing database file. The connection holds the file alone until Close
        /// (SQLite's exclusive locking), as the program's export owns its database while it writes.
        /// </summary>
        internal static unsafe void Open(_Connection* connection, string path)
        {
            Slot slot = Get(connection);
            var builder = new SqliteConnectionStringBuilder { DataSource = path, FailIfMissing = true };
            slot.Connection = new SqliteConnection(builder.ToString());
            try
            {
                slot.Connection.Open();
            }
            catch (SqliteException)
            {
                Close(connection);
                Module1._com_issue_error(E_FAIL);
            }
            Execute(connection, "PRAGMA locking_mode = EXCLUSIVE");
        }

        internal static unsafe void Close(_Connection* connection)
        {
            Slot slot = Get(connection);
            slot.Connection?.Dispose();
            slot.Connection = null;
            slot.Level = 0;
        }

        /// <summary>
        /// adStateOpen (1) or adStateClosed (0).
        /// </summary>
        internal static unsafe int GetState(_Connection* connection)
        {
            SqliteConnection open = Get(connection).Connection;
            return open != null && open.State == ConnectionState.Open ? 1 : 0;
        }

        /// <summary>
        /// How many transactions are pending (ADO keeps this count inside the connection).
        /// </summary>
        internal static unsafe int TransLevel(_Connection* connection) => Get(connection).Level;

        internal static unsafe int BeginTrans(_Connection* connection)
        {
            Execute(connection, "BEGIN");
            return ++Get(connection).Level;
        }

        internal static unsafe void CommitTrans(_Connection* connection)
        {
            Execute(connection, "COMMIT");
            Get(connection).Level--;
        }

        internal static unsafe void RollbackTrans(_Connection* connection)
        {
            Execute(connection, "ROLLBACK");
            Get(connection).Level--;
        }

        /// <summary>
        /// Runs a command that gives no rows.
        /// </summary>
        internal static unsafe void Execute(_Connection* connection, string commandText)
        {
            SqliteConnection open = Get(connection).Connection;
            if (open == null)
            {
                Module1._com_issue_error(E_FAIL);
            }
            try
            {
                using (SqliteCommand command = new SqliteCommand(commandText, open))
                {
                    command.ExecuteNonQuery();
                }
            }
            catch (SqliteException)
            {
                Module1._com_issue_error(DB_E_ERRORSINCOMMAND);
            }
        }
    }
}

namespace ADOCG
{
    /// <summary>
    /// The catalog keeps no state of its own: Create makes the database file and keeps no
    /// connection to it.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct _Catalog
    {
        internal static unsafe _Catalog* CreateInstance() => (_Catalog*)Module1.@new(4u);

        internal static unsafe void Release(_Catalog* catalog) => Module1.delete(catalog);

        /// <summary>
        /// Makes a new, empty database file; an existing file is an error, as in ADOX.
        /// </summary>
        internal static unsafe void Create(_Catalog* catalog, string path)
        {
            if (File.Exists(path))
            {
                Module1._com_issue_error(ADODB._Connection.E_FAIL);
            }
            try
            {
                SqliteConnection.CreateFile(path);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Module1._com_issue_error(ADODB._Connection.E_FAIL);
            }
        }
    }
}
