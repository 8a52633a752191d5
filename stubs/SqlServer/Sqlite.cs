// Stand-in for SQL Server's storage engine: a thin binding to the system's SQLite library
// (libsqlite3.so.0), which holds the tables of the SQL Server stand-in.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace SqlServer
{
    /// <summary>An error reported by SQLite, with its extended result code.</summary>
    public class SqliteException : Exception
    {
        public int Code { get; }
        public SqliteException(int code, string message) : base(message) { Code = code; }
    }

    /// <summary>One SQLite connection with the few calls the stand-in needs.</summary>
    public sealed class SqliteDb : IDisposable
    {
        const string Lib = "libsqlite3.so.0";
        const int SQLITE_ROW = 100, SQLITE_DONE = 101;
        const int SQLITE_INTEGER = 1, SQLITE_FLOAT = 2, SQLITE_TEXT = 3, SQLITE_BLOB = 4;
        const int SQLITE_UTF8 = 1;
        static readonly IntPtr SQLITE_TRANSIENT = new IntPtr(-1);

        [DllImport(Lib)] static extern int sqlite3_open_v2(byte[] filename, out IntPtr db, int flags, IntPtr vfs);
        [DllImport(Lib)] static extern int sqlite3_close_v2(IntPtr db);
        [DllImport(Lib)] static extern int sqlite3_extended_result_codes(IntPtr db, int onoff);
        [DllImport(Lib)] static extern int sqlite3_busy_timeout(IntPtr db, int ms);
        [DllImport(Lib)] static extern IntPtr sqlite3_errmsg(IntPtr db);
        [DllImport(Lib)] static extern int sqlite3_extended_errcode(IntPtr db);
        [DllImport(Lib)] static extern int sqlite3_prepare_v2(IntPtr db, byte[] sql, int nbytes, out IntPtr stmt, out IntPtr tail);
        [DllImport(Lib)] static extern int sqlite3_step(IntPtr stmt);
        [DllImport(Lib)] static extern int sqlite3_finalize(IntPtr stmt);
        [DllImport(Lib)] static extern int sqlite3_changes(IntPtr db);
        [DllImport(Lib)] static extern long sqlite3_last_insert_rowid(IntPtr db);
        [DllImport(Lib)] static extern int sqlite3_bind_parameter_count(IntPtr stmt);
        [DllImport(Lib)] static extern IntPtr sqlite3_bind_parameter_name(IntPtr stmt, int i);
        [DllImport(Lib)] static extern int sqlite3_bind_null(IntPtr stmt, int i);
        [DllImport(Lib)] static extern int sqlite3_bind_int64(IntPtr stmt, int i, long v);
        [DllImport(Lib)] static extern int sqlite3_bind_double(IntPtr stmt, int i, double v);
        [DllImport(Lib)] static extern int sqlite3_bind_text(IntPtr stmt, int i, byte[] v, int n, IntPtr destructor);
        [DllImport(Lib)] static extern int sqlite3_bind_blob(IntPtr stmt, int i, byte[] v, int n, IntPtr destructor);
        [DllImport(Lib)] static extern int sqlite3_column_count(IntPtr stmt);
        [DllImport(Lib)] static extern IntPtr sqlite3_column_name(IntPtr stmt, int i);
        [DllImport(Lib)] static extern IntPtr sqlite3_column_decltype(IntPtr stmt, int i);
        [DllImport(Lib)] static extern int sqlite3_column_type(IntPtr stmt, int i);
        [DllImport(Lib)] static extern long sqlite3_column_int64(IntPtr stmt, int i);
        [DllImport(Lib)] static extern double sqlite3_column_double(IntPtr stmt, int i);
        [DllImport(Lib)] static extern IntPtr sqlite3_column_text(IntPtr stmt, int i);
        [DllImport(Lib)] static extern IntPtr sqlite3_column_blob(IntPtr stmt, int i);
        [DllImport(Lib)] static extern int sqlite3_column_bytes(IntPtr stmt, int i);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void FuncCallback(IntPtr ctx, int argc, IntPtr argv);
        [DllImport(Lib)] static extern int sqlite3_create_function_v2(IntPtr db, byte[] name, int nArg, int eTextRep, IntPtr app, FuncCallback xFunc, IntPtr xStep, IntPtr xFinal, IntPtr xDestroy);
        [DllImport(Lib)] static extern int sqlite3_value_type(IntPtr v);
        [DllImport(Lib)] static extern long sqlite3_value_int64(IntPtr v);
        [DllImport(Lib)] static extern double sqlite3_value_double(IntPtr v);
        [DllImport(Lib)] static extern IntPtr sqlite3_value_text(IntPtr v);
        [DllImport(Lib)] static extern int sqlite3_value_bytes(IntPtr v);
        [DllImport(Lib)] static extern IntPtr sqlite3_value_blob(IntPtr v);
        [DllImport(Lib)] static extern void sqlite3_result_null(IntPtr ctx);
        [DllImport(Lib)] static extern void sqlite3_result_int64(IntPtr ctx, long v);
        [DllImport(Lib)] static extern void sqlite3_result_double(IntPtr ctx, double v);
        [DllImport(Lib)] static extern void sqlite3_result_text(IntPtr ctx, byte[] v, int n, IntPtr destructor);
        [DllImport(Lib)] static extern void sqlite3_result_blob(IntPtr ctx, byte[] v, int n, IntPtr destructor);
        [DllImport(Lib)] static extern void sqlite3_result_error(IntPtr ctx, byte[] msg, int n);

        IntPtr db;
        readonly List<FuncCallback> keepAlive = new List<FuncCallback>();

        public SqliteDb(string path)
        {
            // SQLITE_OPEN_READWRITE | SQLITE_OPEN_CREATE | SQLITE_OPEN_FULLMUTEX
            int rc = sqlite3_open_v2(Utf8(path), out db, 0x2 | 0x4 | 0x10000, IntPtr.Zero);
            if (rc != 0) throw new SqliteException(rc, "cannot open " + path);
            sqlite3_extended_result_codes(db, 1);
            // A statement waiting on a locked database file fails after 15 seconds; SQL Server by
            // default waits for a lock with no time limit.
            sqlite3_busy_timeout(db, 15000);
        }

        public void Dispose()
        {
            if (db != IntPtr.Zero) sqlite3_close_v2(db);
            db = IntPtr.Zero;
        }

        public int Changes => sqlite3_changes(db);
        public long LastInsertRowId => sqlite3_last_insert_rowid(db);

        static byte[] Utf8(string s)
        {
            var b = Encoding.UTF8.GetBytes(s);
            Array.Resize(ref b, b.Length + 1);
            return b;
        }

        static string FromUtf8(IntPtr p, int len = -1)
        {
            if (p == IntPtr.Zero) return null;
            if (len < 0) { len = 0; while (Marshal.ReadByte(p, len) != 0) len++; }
            var b = new byte[len];
            Marshal.Copy(p, b, 0, len);
            return Encoding.UTF8.GetString(b);
        }

        SqliteException Error() => new SqliteException(sqlite3_extended_errcode(db), FromUtf8(sqlite3_errmsg(db)));

        /// <summary>Registers a scalar function written in C#; arguments come as long, double, string, byte[] or null.</summary>
        public void CreateFunction(string name, int nArgs, Func<object[], object> body)
        {
            FuncCallback cb = (ctx, argc, argv) =>
            {
                var args = new object[argc];
                for (int i = 0; i < argc; i++) args[i] = ReadValue(Marshal.ReadIntPtr(argv, i * IntPtr.Size));
                try { SetResult(ctx, body(args)); }
                catch (Exception e) { var m = Encoding.UTF8.GetBytes(e.Message); sqlite3_result_error(ctx, m, m.Length); }
            };
            keepAlive.Add(cb);
            // SQLITE_UTF8, not deterministic (the functions read the clock or make ids)
            sqlite3_create_function_v2(db, Utf8(name), nArgs, SQLITE_UTF8, IntPtr.Zero, cb, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
        }

        static object ReadValue(IntPtr v)
        {
            switch (sqlite3_value_type(v))
            {
                case SQLITE_INTEGER: return sqlite3_value_int64(v);
                case SQLITE_FLOAT: return sqlite3_value_double(v);
                case SQLITE_TEXT: return FromUtf8(sqlite3_value_text(v), sqlite3_value_bytes(v));
                case SQLITE_BLOB:
                    int n = sqlite3_value_bytes(v); var b = new byte[n];
                    if (n > 0) Marshal.Copy(sqlite3_value_blob(v), b, 0, n);
                    return b;
                default: return null;
            }
        }

        static void SetResult(IntPtr ctx, object r)
        {
            switch (r)
            {
                case null: sqlite3_result_null(ctx); break;
                case long l: sqlite3_result_int64(ctx, l); break;
                case int i: sqlite3_result_int64(ctx, i); break;
                case bool b: sqlite3_result_int64(ctx, b ? 1 : 0); break;
                case double d: sqlite3_result_double(ctx, d); break;
                case byte[] bytes: sqlite3_result_blob(ctx, bytes, bytes.Length, SQLITE_TRANSIENT); break;
                default: var t = Encoding.UTF8.GetBytes(r.ToString()); sqlite3_result_text(ctx, t, t.Length, SQLITE_TRANSIENT); break;
            }
        }

        public void Execute(string sql) => Query(sql, null, null);

        /// <summary>
        /// Runs one statement. Named parameters (@name) take their values from <paramref name="parameters"/>;
        /// the rows, if any, go to <paramref name="onRow"/>. Returns the column names and declared types.
        /// </summary>
        public (string[] names, string[] declTypes) Query(string sql, Func<string, object> parameters, Action<object[]> onRow)
        {
            int rc = sqlite3_prepare_v2(db, Utf8(sql), -1, out IntPtr stmt, out IntPtr tail);
            if (rc != 0) throw Error();
            try
            {
                int np = sqlite3_bind_parameter_count(stmt);
                for (int i = 1; i <= np; i++)
                {
                    string name = FromUtf8(sqlite3_bind_parameter_name(stmt, i));
                    Bind(stmt, i, parameters?.Invoke(name));
                }
                int nc = sqlite3_column_count(stmt);
                var names = new string[nc];
                var types = new string[nc];
                for (int i = 0; i < nc; i++)
                {
                    names[i] = FromUtf8(sqlite3_column_name(stmt, i));
                    types[i] = FromUtf8(sqlite3_column_decltype(stmt, i));
                }
                while (true)
                {
                    rc = sqlite3_step(stmt);
                    if (rc == SQLITE_DONE) break;
                    if (rc != SQLITE_ROW) throw Error();
                    if (onRow == null) continue;
                    var row = new object[nc];
                    for (int i = 0; i < nc; i++)
                    {
                        switch (sqlite3_column_type(stmt, i))
                        {
                            case SQLITE_INTEGER: row[i] = sqlite3_column_int64(stmt, i); break;
                            case SQLITE_FLOAT: row[i] = sqlite3_column_double(stmt, i); break;
                            case SQLITE_TEXT: row[i] = FromUtf8(sqlite3_column_text(stmt, i), sqlite3_column_bytes(stmt, i)); break;
                            case SQLITE_BLOB:
                                int n = sqlite3_column_bytes(stmt, i); var b = new byte[n];
                                if (n > 0) Marshal.Copy(sqlite3_column_blob(stmt, i), b, 0, n);
                                row[i] = b; break;
                            default: row[i] = null; break;
                        }
                    }
                    onRow(row);
                }
                return (names, types);
            }
            finally { sqlite3_finalize(stmt); }
        }

        void Bind(IntPtr stmt, int i, object v)
        {
            switch (v)
            {
                case null: sqlite3_bind_null(stmt, i); break;
                case long l: sqlite3_bind_int64(stmt, i, l); break;
                case double d: sqlite3_bind_double(stmt, i, d); break;
                case byte[] b: sqlite3_bind_blob(stmt, i, b, b.Length, SQLITE_TRANSIENT); break;
                default: var t = Encoding.UTF8.GetBytes(v.ToString()); sqlite3_bind_text(stmt, i, t, t.Length, SQLITE_TRANSIENT); break;
            }
        }
    }
}
