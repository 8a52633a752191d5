// Stand-in for SQL Server's execution engine: runs batches, stored procedures and their procedural
// T-SQL (variables, IF/ELSE, WHILE, RETURN, OUTPUT parameters, transactions) for one session,
// keeping the data in SQLite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServer
{
    public class Variable { public SqlType Type; public object Value; public bool Output; }

    /// <summary>What a statement sends back: a result set or a row count.</summary>
    public class ResultSet { public List<Column> Columns; public List<object[]> Rows; }
    public class RowCount { public byte Command; public long Count; public bool Counted; }

    public class Frame
    {
        public readonly Dictionary<string, Variable> Vars = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
        public string ProcName;
    }

    class ReturnSignal : Exception { public int Value; }

    public class Engine : ITranslationEnv, IDisposable
    {
        public readonly SqliteDb Db;
        public readonly string Database;
        readonly Dictionary<string, List<Column>> columnCache = new Dictionary<string, List<Column>>(StringComparer.OrdinalIgnoreCase);
        Frame frame;
        long lastRowCount;
        public int TranCount;
        bool nocount;
        SqlError caught;
        List<object> output;

        public const byte CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5, CmdOther = 0;

        /// <summary>
        /// Tables that the program writes beside another connection's open transaction: the
        /// updater's log, and the zone players' play history and audio errors. SQL Server locks rows
        /// and tables, so such a write goes through at once; SQLite locks a whole file, so each of
        /// these tables is created in a file of its own, attached to every session, and a
        /// transaction holding the main file does not hold them. (In WAL mode a commit that spans
        /// files is atomic in each file, not across them; the program writes none.) SQLite binds a
        /// view's tables to the view's own file, so a view may not name them.
        /// </summary>
        static readonly string[] OwnFileTables = { "updateLog", "song_history", "artist_history", "message_history", "audio_error_log" };

        static string OwnFile(string table) => OwnFileTables.FirstOrDefault(t => t.Equals(table, StringComparison.OrdinalIgnoreCase));

        public Engine(string file, string database)
        {
            Database = database;
            Db = new SqliteDb(file);
            // __objects: the tables, views and indexes of every file, with the file that holds them
            var objects = new StringBuilder("SELECT 'main' AS file, type, name, rowid AS object_id FROM main.sqlite_master");
            for (int i = 0; i < OwnFileTables.Length; i++)
            {
                string t = OwnFileTables[i];
                Db.Query($"ATTACH @f AS \"{t}\"", n => System.IO.Path.ChangeExtension(file, t + ".sqlite"), null);
                objects.Append($" UNION ALL SELECT '{t}', type, name, rowid + {(i + 1) * 100000} FROM \"{t}\".sqlite_master");
            }
            Db.Execute("PRAGMA journal_mode=WAL");
            Db.Execute("CREATE TEMP VIEW __objects AS " + objects);
            Db.Execute("CREATE TABLE IF NOT EXISTS __procs (name TEXT NOT NULL COLLATE NOCASE PRIMARY KEY, text TEXT NOT NULL)");
            Functions.Register(Db);
        }

        public void Dispose() => Db.Dispose();

        // ---------- ITranslationEnv ----------
        public List<Column> TableColumns(string table)
        {
            if (columnCache.TryGetValue(table, out var cols)) return cols;
            var list = new List<Column>();
            // read from the table's own file, else main: a transaction takes no snapshot of the other files
            foreach (var file in new[] { OwnFile(table), "main" })
                if (file != null && list.Count == 0)
                    Db.Query("SELECT name, type, pk FROM pragma_table_info(@t, @f)", n => n == "@t" ? table : file, row =>
                    {
                        var type = SqlType.Parse((string)row[1]);
                        if ((string)row[1] == "INTEGER" && (long)row[2] == 1) type = new SqlType(Kind.Int, 255);
                        list.Add(new Column((string)row[0], type));
                    });
            if (list.Count == 0) return null;
            columnCache[table] = list;
            return list;
        }

        public SqlType VariableType(string name)
        {
            if (frame.Vars.TryGetValue(name, out var v)) return v.Type;
            throw new SqlError(137, 15, $"Must declare the scalar variable \"@{name}\".");
        }

        public object SystemValue(string name)
        {
            switch (name)
            {
                case "ROWCOUNT": return lastRowCount;
                case "TRANCOUNT": case "@@TRANCOUNT": return (long)TranCount;
                // @@ERROR is always 0 in this stub, while SQL Server gives the number of the error
                // raised by the last statement, or 0 when that statement succeeded.
                case "ERROR": return 0L;
                // Fixed at 51 here, while SQL Server gives the session's own id.
                case "SPID": return 51L;
                case "VERSION": return "Microsoft SQL Server (SQLite stand-in)";
                case "SERVERNAME": return "localhost";
                case "DB_NAME": return Database;
                case "ERROR_MESSAGE": return caught?.Message;
                case "ERROR_NUMBER": return (long)(caught?.Number ?? 0);
                case "ERROR_SEVERITY": return (long)(caught?.Class ?? 0);
                // ERROR_STATE() and ERROR_LINE() give 1 here whatever the error was, while SQL
                // Server gives the error's real state and line.
                case "ERROR_STATE": return 1L;
                case "ERROR_LINE": return 1L;
                case "ERROR_PROCEDURE": return frame?.ProcName;
                default: return "dbo";
            }
        }

        // ---------- entry points ----------
        /// <summary>Runs a batch. <paramref name="vars"/> holds the parameters of sp_executesql.</summary>
        public List<object> ExecuteBatch(string sql, Frame vars, List<object> results)
        {
            output = results;
            frame = vars ?? new Frame();
            var stmts = new Parser(sql).ParseBatch();
            try { Run(stmts); }
            catch (ReturnSignal) { }
            return results;
        }

        /// <summary>Calls a stored procedure; returns its return status. Output arguments get their values in <paramref name="args"/>.</summary>
        public int CallProcedure(string name, Frame args, List<object> results)
        {
            output = results;
            var saved = frame;
            try { return Call(name, args); }
            finally { frame = saved; }
        }

        int Call(string name, Frame args)
        {
            string text = null;
            Db.Query("SELECT text FROM __procs WHERE name = @n", n => name, row => text = (string)row[0]);
            if (text == null) throw new SqlError(2812, 16, $"Could not find stored procedure '{name}'.");
            var cp = (CreateProcStmt)new Parser(text).ParseBatch()[0];
            var f = new Frame { ProcName = cp.Name };
            foreach (var a in args.Vars.Keys)
                if (!cp.Params.Any(p => p.Name.Equals(a, StringComparison.OrdinalIgnoreCase)))
                    throw new SqlError(8145, 16, $"@{a} is not a parameter for procedure {cp.Name}.");
            var outer = frame;
            foreach (var p in cp.Params)
            {
                var t = SqlType.Parse(p.Type);
                var v = new Variable { Type = t, Output = p.Output };
                if (args.Vars.TryGetValue(p.Name, out var given)) v.Value = Coerce(given.Value, t);
                else if (p.Default != null) { frame = outer ?? new Frame(); v.Value = Coerce(Eval(p.Default, out _), t); }
                else throw new SqlError(201, 16, $"Procedure or function '{cp.Name}' expects parameter '@{p.Name}', which was not supplied.");
                f.Vars[p.Name] = v;
            }
            frame = f;
            bool savedNocount = nocount;
            int status = 0;
            try { Run(new Parser(cp.Body).ParseBatch()); }
            catch (ReturnSignal r) { status = r.Value; }
            finally { nocount = savedNocount; }
            foreach (var p in cp.Params)
                if (args.Vars.TryGetValue(p.Name, out var given) && given.Output)
                    given.Value = f.Vars[p.Name].Value;
            return status;
        }

        // ---------- statements ----------
        void Run(List<Stmt> stmts) { foreach (var s in stmts) Run(s); }

        void Run(Stmt s)
        {
            switch (s)
            {
                case SelectStmt sel: Select(sel); break;
                case InsertStmt ins: { var sql = new Translator(this).Insert(ins, out var outCols); Dml(sql, outCols, CmdInsert); break; }
                case UpdateStmt upd: { var sql = new Translator(this).Update(upd, out var outCols); Dml(sql, outCols, CmdUpdate); break; }
                case DeleteStmt del: { var sql = new Translator(this).Delete(del, out var outCols); Dml(sql, outCols, CmdDelete); break; }
                case IfStmt iff:
                    if (Truth(iff.Cond)) Run(iff.Then); else if (iff.Else != null) Run(iff.Else);
                    break;
                case WhileStmt w:
                    for (int guard = 0; Truth(w.Cond); guard++)
                    {
                        // SQL Server puts no cap on a WHILE loop; this stub stops the batch with
                        // error 40000 after about a million passes.
                        if (guard > 1000000) throw new SqlError(40000, 16, "WHILE loop ran too long.");
                        Run(w.Body);
                    }
                    break;
                case BlockStmt b: Run(b.Body); break;
                case TryStmt tr:
                    try { Run(tr.Try.Body); }
                    catch (SqlError e) { caught = e; Run(tr.Catch.Body); caught = null; }
                    catch (SqliteException e) { caught = Errors.Map(e); Run(tr.Catch.Body); caught = null; }
                    break;
                case DeclareStmt d:
                    foreach (var (name, type, init) in d.Vars)
                    {
                        var t = SqlType.Parse(type);
                        if (t.Kind == Kind.Unknown) throw new SqlError(2715, 16, $"Column, parameter, or variable #1: Cannot find data type {type}.");
                        frame.Vars[name] = new Variable { Type = t };
                        if (init != null) frame.Vars[name].Value = Coerce(Eval(init, out _), t);
                    }
                    break;
                case SetVarStmt sv:
                    {
                        var t = VariableType(sv.Name);
                        Expr e = sv.Op == "=" ? sv.Value : new Binary { Op = sv.Op.Substring(0, 1), Left = new VarRef { Name = sv.Name }, Right = sv.Value };
                        frame.Vars[sv.Name].Value = Coerce(Eval(e, out _), t);
                        break;
                    }
                case SetOptionStmt so: if (so.Option == "NOCOUNT") nocount = so.On; break;
                case ReturnStmt r:
                    throw new ReturnSignal { Value = r.Value == null ? 0 : Convert.ToInt32(Coerce(Eval(r.Value, out _), new SqlType(Kind.Int)) ?? 0) };
                case ExecStmt ex: Exec(ex); break;
                case TranStmt tr: Transaction(tr.Action); break;
                case RaiseStmt rs:
                    {
                        if (rs.Args.Count == 0 && caught != null) throw caught;
                        var first = Eval(rs.Args[0], out var ft);
                        if (ft.IsNumeric && rs.Args.Count >= 2) throw new SqlError(Convert.ToInt32(first), 16, Convert.ToString(Eval(rs.Args[1], out _)));
                        byte cls = rs.Args.Count > 1 ? Convert.ToByte(Eval(rs.Args[1], out _)) : (byte)16;
                        throw new SqlError(50000, cls, Convert.ToString(first));
                    }
                case NoopStmt _: break;
                case CreateTableStmt ct:
                    if (TableColumns(ct.Name) != null) throw new SqlError(2714, 16, $"There is already an object named '{ct.Name}' in the database.");
                    Db.Execute(new Translator(this).CreateTable(ct, OwnFile(ct.Name)));
                    columnCache.Clear();
                    break;
                case AlterTableStmt at:
                    {
                        var tr = new Translator(this);
                        foreach (var c in at.AddColumns) Db.Execute($"ALTER TABLE \"{at.Name}\" ADD COLUMN {tr.ColumnSql(c)}");
                        foreach (var c in at.DropColumns) Db.Execute($"ALTER TABLE \"{at.Name}\" DROP COLUMN \"{c}\"");
                        // Only UNIQUE and PRIMARY KEY constraints get an index here. Any other
                        // constraint added this way, such as FOREIGN KEY or CHECK, is ignored
                        // without an error, while SQL Server enforces it.
                        if (at.AddConstraint is var ac && ac != null && (ac.Value.kind == "UNIQUE" || ac.Value.kind == "PRIMARY KEY"))
                            Db.Execute($"CREATE UNIQUE INDEX {FileOf(at.Name)}\"{ac.Value.name ?? "UQ_" + at.Name + "_" + string.Join("_", ac.Value.cols)}\" ON \"{at.Name}\" ({string.Join(", ", ac.Value.cols.Select(x => "\"" + x + "\""))})");
                        columnCache.Clear();
                        break;
                    }
                case CreateIndexStmt ci:
                    Db.Execute($"CREATE {(ci.Unique ? "UNIQUE " : "")}INDEX {FileOf(ci.Table)}\"{ci.Name}\" ON \"{ci.Table}\" ({string.Join(", ", ci.Columns.Select(x => "\"" + x + "\""))})");
                    break;
                case CreateViewStmt cv:
                    {
                        if (cv.Replace) Db.Execute($"DROP VIEW IF EXISTS \"{cv.Name}\"");
                        Db.Execute($"CREATE VIEW \"{cv.Name}\" AS {new Translator(this).Select(cv.Query, out _)}");
                        columnCache.Clear();
                        break;
                    }
                case CreateProcStmt cp:
                    {
                        bool exists = false;
                        Db.Query("SELECT 1 FROM __procs WHERE name = @n", n => cp.Name, row => exists = true);
                        if (exists && !cp.Alter && !cp.Replace) throw new SqlError(2714, 16, $"There is already an object named '{cp.Name}' in the database.");
                        if (!exists && cp.Alter) throw new SqlError(208, 16, $"Invalid object name '{cp.Name}'.");
                        new Parser(cp.Body).ParseBatch();       // reports syntax errors now, as SQL Server does
                        Db.Query("INSERT OR REPLACE INTO __procs (name, text) VALUES (@n, @t)", n => n == "@n" ? cp.Name : "CREATE PROCEDURE" + cp.Text.Substring(IndexOfProc(cp.Text)), null);
                        break;
                    }
                case DropStmt dr:
                    {
                        switch (dr.What)
                        {
                            case "TABLE": case "VIEW":
                                // For DROP VIEW, SQL Server names a view in this message; here it
                                // always says table.
                                if (!dr.IfExists && TableColumns(dr.Name) == null) throw new SqlError(3701, 11, $"Cannot drop the table '{dr.Name}', because it does not exist or you do not have permission.");
                                Db.Execute($"DROP {dr.What} IF EXISTS \"{dr.Name}\"");
                                columnCache.Clear();
                                break;
                            case "PROCEDURE":
                                // A procedure that does not exist is passed over silently here,
                                // with or without IF EXISTS, while SQL Server raises error 3701
                                // unless IF EXISTS is given.
                                Db.Query("DELETE FROM __procs WHERE name = @n", n => dr.Name, null);
                                break;
                            // A missing index is passed over silently even without IF EXISTS,
                            // while SQL Server raises error 3701.
                            case "INDEX": Db.Execute($"DROP INDEX IF EXISTS \"{dr.Name}\""); break;
                        }
                        break;
                    }
                default: throw new SqlError(40000, 16, "Unsupported statement.");
            }
        }

        /// <summary>"file". naming the file that holds <paramref name="table"/> (an index goes into its table's file), or "" when there is no such table.</summary>
        string FileOf(string table)
        {
            string f = null;
            Db.Query("SELECT file FROM __objects WHERE type = 'table' AND name = @t COLLATE NOCASE", n => table, row => f = (string)row[0]);
            return f == null ? "" : "\"" + f + "\".";
        }

        static int IndexOfProc(string text)
        {
            // text starts at CREATE/ALTER [OR ALTER] PROC[EDURE]; keep what follows the keyword
            var m = System.Text.RegularExpressions.Regex.Match(text, @"\bPROC(EDURE)?\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return m.Index + m.Length;
        }

        void Transaction(string action)
        {
            switch (action)
            {
                case "BEGIN": if (TranCount++ == 0) Db.Execute("BEGIN"); break;
                case "COMMIT":
                    if (TranCount == 0) throw new SqlError(3902, 16, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    if (--TranCount == 0) Db.Execute("COMMIT");
                    break;
                case "ROLLBACK":
                    if (TranCount == 0) throw new SqlError(3903, 16, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    TranCount = 0; Db.Execute("ROLLBACK");
                    break;
            }
        }

        public void BeginTransaction() => Transaction("BEGIN");
        public void CommitTransaction() => Transaction("COMMIT");
        public void RollbackTransaction() => Transaction("ROLLBACK");

        void Exec(ExecStmt ex)
        {
            if (ex.Dynamic != null)
            {
                var sql = Convert.ToString(Eval(ex.Dynamic, out _));
                var saved = frame;
                try { frame = new Frame(); Run(new Parser(sql).ParseBatch()); }
                catch (ReturnSignal) { }
                finally { frame = saved; }
                return;
            }
            var args = new Frame();
            string procText = null;
            Db.Query("SELECT text FROM __procs WHERE name = @n", n => ex.Proc, row => procText = (string)row[0]);
            if (procText == null) throw new SqlError(2812, 16, $"Could not find stored procedure '{ex.Proc}'.");
            var cp = (CreateProcStmt)new Parser(procText).ParseBatch()[0];
            for (int i = 0; i < ex.Args.Count; i++)
            {
                var (name, value, isOut) = ex.Args[i];
                if (name == null)
                {
                    if (i >= cp.Params.Count) throw new SqlError(8144, 16, $"Procedure or function {cp.Name} has too many arguments specified.");
                    name = cp.Params[i].Name;
                }
                if (value == null) continue;   // DEFAULT
                var val = Eval(value, out var t);
                args.Vars[name] = new Variable { Type = t, Value = val, Output = isOut };
            }
            var saved2 = frame;
            int status;
            try { status = Call(ex.Proc, args); }
            finally { frame = saved2; }
            for (int i = 0; i < ex.Args.Count; i++)
            {
                var (name, value, isOut) = ex.Args[i];
                if (isOut && value is VarRef vr)
                {
                    string pname = name ?? cp.Params[i].Name;
                    frame.Vars[vr.Name].Value = Coerce(args.Vars[pname].Value, frame.Vars[vr.Name].Type);
                }
            }
            if (ex.ReturnVar != null) frame.Vars[ex.ReturnVar].Value = status;
        }

        // ---------- queries ----------
        object Param(string name)
        {
            // "@v_name" -> variable "name"
            string vn = name.Substring(3);
            if (frame.Vars.TryGetValue(vn, out var v)) return Values.ToStorage(v.Value);
            throw new SqlError(137, 15, $"Must declare the scalar variable \"@{vn}\".");
        }

        /// <summary>Runs translated SQL and returns the typed rows.</summary>
        List<object[]> Rows(string sql, List<Column> cols)
        {
            var raw = new List<object[]>();
            try
            {
                var (names, decl) = Db.Query(sql, Param, row => raw.Add(row));
                for (int i = 0; i < cols.Count && i < decl.Length; i++)
                    if (cols[i].Type.Kind == Kind.Unknown)
                    {
                        var t = SqlType.Parse(decl[i]);
                        if (t.Kind == Kind.Unknown) t = FromValues(raw, i);
                        cols[i] = new Column(cols[i].Name, t);
                    }
            }
            catch (SqliteException e) { throw Errors.Map(e); }
            foreach (var row in raw)
                for (int i = 0; i < cols.Count; i++)
                    row[i] = cols[i].Type.Kind == Kind.Json ? row[i] as string ?? (row[i] == null ? null : Convert.ToString(row[i], CultureInfo.InvariantCulture)) : Values.FromStorage(row[i], cols[i].Type);
            return raw;
        }

        static SqlType FromValues(List<object[]> rows, int i)
        {
            var kind = Kind.Unknown;
            foreach (var r in rows)
            {
                switch (r[i])
                {
                    case long l: if (kind == Kind.Unknown || kind == Kind.Int) kind = l > int.MaxValue || l < int.MinValue ? Kind.BigInt : Kind.Int; break;
                    case double _: if (kind != Kind.NVarChar && kind != Kind.VarBinary) kind = Kind.Float; break;
                    case string _: kind = Kind.NVarChar; break;
                    case byte[] _: kind = Kind.VarBinary; break;
                }
            }
            return new SqlType(kind == Kind.Unknown ? Kind.NVarChar : kind);
        }

        void Select(SelectStmt s)
        {
            var tr = new Translator(this);
            if (s.Items.Count > 0 && s.Items.All(i => i.AssignVar != null))
            {
                var plain = new SelectStmt { Distinct = s.Distinct, Top = s.Top, From = s.From, Where = s.Where, GroupBy = s.GroupBy, Having = s.Having, OrderBy = s.OrderBy,
                    Items = s.Items.Select(i => new SelectItem { Expr = i.Expr, Alias = i.AssignVar }).ToList() };
                foreach (var i in s.Items) VariableType(i.AssignVar);
                var sql = tr.Select(plain, out var cols);
                var rows = Rows(sql, cols);
                foreach (var row in rows)
                    for (int i = 0; i < s.Items.Count; i++)
                    {
                        var v = frame.Vars[s.Items[i].AssignVar];
                        v.Value = Coerce(row[i], v.Type);
                    }
                lastRowCount = rows.Count;
                return;
            }
            if (s.Items.Any(i => i.AssignVar != null)) throw new SqlError(141, 15, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.");
            {
                var sql = tr.Select(s, out var cols);
                var rows = Rows(sql, cols);
                lastRowCount = rows.Count;
                if (s.ForJson)
                {
                    var json = Json.Build(cols, rows, s.WithoutArrayWrapper, s.IncludeNulls, s.JsonRoot);
                    cols = new List<Column> { new Column("JSON_F52E2B61-18A1-11d1-B105-00805F49916B", new SqlType(Kind.NVarChar)) };
                    rows = json == null ? new List<object[]>() : new List<object[]> { new object[] { json } };
                }
                output.Add(new ResultSet { Columns = cols, Rows = rows });
                output.Add(new RowCount { Command = CmdSelect, Count = rows.Count, Counted = !nocount });
            }
        }

        void Dml(string sql, List<Column> outCols, byte cmd)
        {
            if (outCols != null)
            {
                var rows = Rows(sql, outCols);
                lastRowCount = rows.Count;
                output.Add(new ResultSet { Columns = outCols, Rows = rows });
            }
            else
            {
                try { Db.Query(sql, Param, null); }
                catch (SqliteException e) { throw Errors.Map(e); }
                lastRowCount = Db.Changes;
            }
            output.Add(new RowCount { Command = cmd, Count = lastRowCount, Counted = !nocount });
        }

        object Eval(Expr e, out SqlType type)
        {
            var sql = "SELECT " + new Translator(this).Scalar(e, out type);
            var cols = new List<Column> { new Column("", type) };
            var rows = Rows(sql, cols);
            type = cols[0].Type;
            return rows.Count == 0 ? null : rows[0][0];
        }

        bool Truth(Expr cond)
        {
            var v = Eval(new CaseExpr { Whens = { (cond, new Lit { Value = 1L, Type = new SqlType(Kind.Int) }) }, Else = new Lit { Value = 0L, Type = new SqlType(Kind.Int) } }, out _);
            return Convert.ToInt64(v) == 1;
        }

        public static object Coerce(object value, SqlType t)
        {
            if (value == null || value is DBNull) return null;
            if (t.Kind == Kind.Unknown) return value;
            if (t.Kind == Kind.Json) return value.ToString();
            return Values.FromStorage(Values.ToStorage(value), t);
        }
    }

    /// <summary>SQLite errors as the SQL Server errors the client expects.</summary>
    public static class Errors
    {
        public static SqlError Map(SqliteException e)
        {
            string m = e.Message ?? "";
            string Tail(string prefix) => m.StartsWith(prefix) ? m.Substring(prefix.Length).Trim() : m;
            switch (e.Code)
            {
                case 1555: case 2067:
                    {
                        var cols = Tail("UNIQUE constraint failed:");
                        string table = cols.Split('.')[0];
                        // SQL Server names the real constraint and ends with "The duplicate key
                        // value is (...)". This stub builds the name from the table and leaves the
                        // key value out.
                        return e.Code == 1555
                            ? new SqlError(2627, 14, $"Violation of PRIMARY KEY constraint 'PK_{table}'. Cannot insert duplicate key in object 'dbo.{table}'.")
                            : new SqlError(2627, 14, $"Violation of UNIQUE KEY constraint 'UQ_{table}'. Cannot insert duplicate key in object 'dbo.{table}'.");
                    }
                case 1299:
                    {
                        var col = Tail("NOT NULL constraint failed:").Split('.');
                        // SQL Server names the table as database.dbo.table and says "UPDATE fails"
                        // when an UPDATE is refused. This one leaves out the database and always
                        // says INSERT.
                        return new SqlError(515, 16, $"Cannot insert the value NULL into column '{col.Last()}', table 'dbo.{col[0]}'; column does not allow nulls. INSERT fails.");
                    }
                case 5: case 6: case 261: case 262: case 517:
                    return new SqlError(1222, 16, "Lock request time out period exceeded.");
            }
            if (m.StartsWith("no such table:")) return new SqlError(208, 16, $"Invalid object name '{Tail("no such table:")}'.");
            if (m.StartsWith("no such column:")) return new SqlError(207, 16, $"Invalid column name '{Tail("no such column:")}'.");
            if (m.Contains("already exists")) return new SqlError(2714, 16, "There is already an object with that name in the database. (" + m + ")");
            return new SqlError(50000, 16, m);
        }
    }

    /// <summary>FOR JSON PATH output built from typed rows, the way SQL Server writes it.</summary>
    public static class Json
    {
        public static string Build(List<Column> cols, List<object[]> rows, bool withoutArray, bool includeNulls, string root)
        {
            if (rows.Count == 0) return null;
            var sb = new StringBuilder();
            if (root != null) sb.Append("{\"").Append(Escape(root)).Append("\":");
            if (!withoutArray) sb.Append('[');
            for (int r = 0; r < rows.Count; r++)
            {
                if (r > 0) sb.Append(',');
                sb.Append('{');
                bool first = true;
                for (int i = 0; i < cols.Count; i++)
                {
                    var v = rows[r][i];
                    if (v == null && !includeNulls) continue;
                    if (!first) sb.Append(',');
                    first = false;
                    sb.Append('"').Append(Escape(cols[i].Name)).Append("\":");
                    Value(sb, v, cols[i].Type);
                }
                sb.Append('}');
            }
            if (!withoutArray) sb.Append(']');
            if (root != null) sb.Append('}');
            return sb.ToString();
        }

        static void Value(StringBuilder sb, object v, SqlType t)
        {
            switch (v)
            {
                case null: sb.Append("null"); return;
                case bool b: sb.Append(b ? "true" : "false"); return;
                case DateTime d: sb.Append('"').Append(DateText(d)).Append('"'); return;
                case Guid g: sb.Append('"').Append(g.ToString("D").ToUpperInvariant()).Append('"'); return;
                case string s when t.Kind == Kind.Json: sb.Append(s); return;
                case string s: sb.Append('"').Append(Escape(s)).Append('"'); return;
                case double d: sb.Append(d.ToString("R", CultureInfo.InvariantCulture)); return;
                case float f: sb.Append(f.ToString("R", CultureInfo.InvariantCulture)); return;
                case byte[] bytes: sb.Append('"').Append(Convert.ToBase64String(bytes)).Append('"'); return;
                default: sb.Append(Convert.ToString(v, CultureInfo.InvariantCulture)); return;
            }
        }

        public static string DateText(DateTime d) => d.ToString(d.Millisecond == 0 ? "yyyy-MM-ddTHH:mm:ss" : "yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture);

        public static string Escape(string s)
        {
            var sb = new StringBuilder();
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '/': sb.Append("\\/"); break;
                    default: if (c < 0x20) sb.Append("\\u").Append(((int)c).ToString("x4")); else sb.Append(c); break;
                }
            }
            return sb.ToString();
        }
    }
}
