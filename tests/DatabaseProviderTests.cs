/*
 * Tests CDatabaseProvider against a real report.mdb inside a new temporary root for each test.
 * Each test builds native strings and string arrays with the Module1 allocators and hands them to
 * the provider. It then opens the file with SQLite to list the tables the provider left behind.
 * Folder is never created by the tests, so the provider has to make it. Read also shows that the
 * provider has let go of the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using ATL;
using Mono.Data.Sqlite;
using Xunit;

namespace ReportingBaseDLLNew.Tests
{
    public unsafe class DatabaseProviderTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own GUID-named root, and
        /// Dispose removes it with everything in it.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "mdb-" + Guid.NewGuid().ToString("N"));
        string Folder => Path.Combine(root, "报表");
        string DbFile => Path.Combine(Folder, "report.mdb");
        /// <summary>
        /// The Read output expected after creating the three parameters: the table name, a colon,
        /// then the columns in table_info order.
        /// </summary>
        const string FirstTable = "ParametersTable:工程名称,楼层,构件数";

        public DatabaseProviderTests() => Directory.CreateDirectory(root);

        public void Dispose() => Directory.Delete(root, true);

        /// <summary>
        /// Exposes Dispose(false), so a test can drive the finalizer path by hand after an ordinary
        /// Dispose.
        /// </summary>
        sealed class Finalizable : CDatabaseProvider
        {
            internal Finalizable(NativeString* folder, NativeString* name) : base(folder, name) { }
            internal void RunFinalizer() => Dispose(false);
        }

        /// <summary>
        /// Fills a 4-byte native block with text; release it only through Free, which destroys the
        /// text before deleting the block.
        /// </summary>
        static NativeString* Native(string text)
        {
            NativeString* str = (NativeString*)Module1.@new(4u);
            Module1.SetNativeString(str, text);
            return str;
        }

        static void Free(NativeString* str)
        {
            Module1.DestroyString(str);
            Module1.delete(str);
        }

        CDatabaseProvider NewProvider(bool finalizable = false)
        {
            // Both strings are freed as soon as the constructor returns or throws.
            NativeString* folder = Native(Folder), name = Native("report.mdb");
            try { return finalizable ? new Finalizable(folder, name) : new CDatabaseProvider(folder, name); }
            finally { Free(folder); Free(name); }
        }

        static bool Create(CDatabaseProvider provider, params string[] names)
        {
            // Each temporary string is freed right after it is appended, so the array has to keep
            // its own copy. The array itself is destroyed and deleted whether CreateParameters
            // returns or throws.
            CStringArray* array = (CStringArray*)Module1.@new(20u);
            Module1.ConstructStringArray(array);
            foreach (string name in names)
            {
                NativeString* str = Native(name);
                Module1.AppendArrayElement(array, str);
                Free(str);
            }
            try { return provider.CreateParameters(array); }
            finally { Module1.DestroyStringArray(array); Module1.delete(array); }
        }

        // Writes to the file (which fails while another connection holds it), then lists each
        // table as "name:column,column".
        string Read()
        {
            using (var connection = new SqliteConnection("Data Source=" + DbFile + ";FailIfMissing=True;Default Timeout=1"))
            {
                connection.Open();
                Run(connection, "CREATE TABLE probe (x); DROP TABLE probe");
                var tables = new List<string>();
                foreach (string table in Run(connection, "SELECT name FROM sqlite_master WHERE type = 'table' ORDER BY name"))
                {
                    tables.Add(table + ":" + string.Join(",", Run(connection, "PRAGMA table_info(\"" + table + "\")", 1)));
                }
                return string.Join(";", tables);
            }
        }

        /// <summary>
        /// Reads the given column of every row as a string; statements that return no rows give an
        /// empty list.
        /// </summary>
        static List<string> Run(SqliteConnection connection, string sql, int column = 0)
        {
            var values = new List<string>();
            using (var command = new SqliteCommand(sql, connection))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read()) values.Add(reader.GetString(column));
            }
            return values;
        }

        /// <summary>
        /// The table is ended and the provider disposed before the file is checked from outside.
        /// </summary>
        [Fact]
        public void CreateParametersMakesFolderFileAndTable()
        {
            using (CDatabaseProvider provider = NewProvider())
            {
                Assert.True(Create(provider, "工程名称", "楼层", "构件数"));
                provider.EndTable();
            }
            Assert.True(File.Exists(DbFile));
            Assert.Equal(FirstTable, Read());
        }

        /// <summary>
        /// The second create throws. After HandleComException and BeforeExit, and before Dispose,
        /// the file still has only the first table and can be written.
        /// </summary>
        [Fact]
        public void FailedCreateKeepsFirstTableAndClosesFile()
        {
            using (CDatabaseProvider provider = NewProvider())
            {
                Create(provider, "工程名称", "楼层", "构件数");
                provider.EndTable();
                Assert.Throws<COMException>(() => Create(provider, "甲", "乙"));
                provider.HandleComException();
                provider.BeforeExit();
                Assert.Equal(FirstTable, Read());
            }
        }

        /// <summary>
        /// The provider is disposed without HandleComException. Dispose must still release the file
        /// with the first table intact, and a second Dispose and a finalizer run must not throw.
        /// </summary>
        [Fact]
        public void DisposeReleasesHelperOnce()
        {
            var provider = (Finalizable)NewProvider(true);
            Create(provider, "工程名称", "楼层", "构件数");
            // Left open in the middle of a failed step, as when the host gives up.
            Assert.Throws<COMException>(() => Create(provider, "甲"));
            provider.Dispose();
            Assert.Equal(FirstTable, Read());
            provider.Dispose();
            provider.RunFinalizer();
        }
    }
}
