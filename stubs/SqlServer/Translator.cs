// Stand-in for SQL Server's query compiler: turns the parsed T-SQL into SQLite statements and works
// out the SQL Server type of every result column, so the stand-in answers with typed result sets.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServer
{
    public class Column { public string Name; public SqlType Type; public Column(string n, SqlType t) { Name = n; Type = t; } }

    /// <summary>What the translator asks of the engine: table columns and variable types.</summary>
    public interface ITranslationEnv
    {
        List<Column> TableColumns(string table);      // null when there is no such table
        SqlType VariableType(string name);             // throws when the variable is not declared
        object SystemValue(string name);               // @@ROWCOUNT, DB_NAME() ...
    }

    public class Translator
    {
        readonly ITranslationEnv env;
        public Translator(ITranslationEnv env) { this.env = env; }

        class Src
        {
            public string Alias, Table;       // Table null for derived tables and APPLY
            public List<Column> Cols;
            public SelectStmt Apply; public Scope ApplyScope;
            public bool Bare;                 // INSERTED/DELETED of an OUTPUT clause: columns emitted unqualified
        }
        class Scope
        {
            public readonly List<Src> Sources = new List<Src>();
            public Scope Parent;
            public List<(string name, SqlType type)> ItemAliases;
        }

        static string Q(string id) => "\"" + id.Replace("\"", "\"\"") + "\"";
        static string Str(string s) => "'" + s.Replace("'", "''") + "'";
        public static string VarParam(string name) => "@v_" + name.ToLowerInvariant();

        // ---------- sys / INFORMATION_SCHEMA views ----------
        const string UserTables = "m.type IN ('table','view') AND m.name NOT LIKE 'sqlite!_%' ESCAPE '!' AND m.name NOT LIKE '!_!_%' ESCAPE '!'";
        /// <summary>
        /// In these views TABLE_CATALOG is a fixed name, not the current database name as in SQL
        /// Server. DATA_TYPE is the declared type text, length included, whereas SQL Server gives
        /// only the bare type name.
        /// </summary>
        static readonly Dictionary<string, (string sql, string[] cols)> SystemViews = new Dictionary<string, (string, string[])>(StringComparer.OrdinalIgnoreCase)
        {
            ["information_schema.tables"] = ("SELECT 'BMS' AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, m.name AS TABLE_NAME, CASE m.type WHEN 'view' THEN 'VIEW' ELSE 'BASE TABLE' END AS TABLE_TYPE FROM __objects m WHERE " + UserTables,
                new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE" }),
            ["information_schema.columns"] = ("SELECT 'BMS' AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, m.name AS TABLE_NAME, c.name AS COLUMN_NAME, c.cid + 1 AS ORDINAL_POSITION, CASE c.\"notnull\" WHEN 1 THEN 'NO' ELSE 'YES' END AS IS_NULLABLE, c.type AS DATA_TYPE FROM __objects m JOIN pragma_table_info(m.name) c WHERE " + UserTables,
                new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "COLUMN_NAME", "ORDINAL_POSITION:int", "IS_NULLABLE", "DATA_TYPE" }),
            ["information_schema.routines"] = ("SELECT 'dbo' AS ROUTINE_SCHEMA, name AS ROUTINE_NAME, 'PROCEDURE' AS ROUTINE_TYPE FROM __procs",
                new[] { "ROUTINE_SCHEMA", "ROUTINE_NAME", "ROUTINE_TYPE" }),
            ["sys.objects"] = ("SELECT m.object_id, m.name AS name, 1 AS schema_id, CASE m.type WHEN 'view' THEN 'V' ELSE 'U' END AS type FROM __objects m WHERE " + UserTables + " UNION ALL SELECT rowid + 1000000, name, 1, 'P' FROM __procs",
                new[] { "object_id:int", "name", "schema_id:int", "type" }),
            ["sys.tables"] = ("SELECT m.object_id, m.name AS name, 1 AS schema_id, 'U' AS type FROM __objects m WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite!_%' ESCAPE '!' AND m.name NOT LIKE '!_!_%' ESCAPE '!'",
                new[] { "object_id:int", "name", "schema_id:int", "type" }),
            ["sys.procedures"] = ("SELECT rowid + 1000000 AS object_id, name AS name, 1 AS schema_id, 'P' AS type FROM __procs",
                new[] { "object_id:int", "name", "schema_id:int", "type" }),
            ["sys.schemas"] = ("SELECT 1 AS schema_id, 'dbo' AS name", new[] { "schema_id:int", "name" }),
        };

        // ---------- SELECT ----------
        public string Select(SelectStmt s, out List<Column> cols) => Select(s, null, out cols, false);

        string Select(SelectStmt s, Scope parent, out List<Column> cols, bool jsonRows)
        {
            var sb = new StringBuilder();
            var scope = new Scope { Parent = parent };
            cols = new List<Column>();
            sb.Append("SELECT ");
            if (s.Distinct) sb.Append("DISTINCT ");
            var fromSql = new StringBuilder();
            for (int i = 0; i < s.From.Count; i++)
            {
                if (i > 0) fromSql.Append(", ");
                AppendSource(s.From[i], scope, fromSql);
            }
            var items = new List<(string sql, Column col)>();
            foreach (var item in s.Items)
            {
                if (item.Expr is Star star)
                {
                    foreach (var src in scope.Sources.Where(x => star.Qualifier == null || Same(x.Alias ?? x.Table, star.Qualifier)))
                        foreach (var c in src.Cols)
                            items.Add((ColumnSql(src, c.Name, scope), new Column(c.Name, c.Type)));
                    continue;
                }
                var isb = new StringBuilder();
                var t = Expr(item.Expr, scope, isb);
                string name = item.Alias ?? (item.Expr is ColRef cr ? cr.Parts[cr.Parts.Length - 1] : "");
                items.Add((isb.ToString(), new Column(name, t)));
            }
            scope.ItemAliases = items.Select(x => (x.col.Name, x.col.Type)).ToList();
            if (jsonRows)
            {
                sb.Append(s.IncludeNulls ? "json_object(" : "json_patch('{}', json_object(");
                for (int i = 0; i < items.Count; i++)
                {
                    if (i > 0) sb.Append(", ");
                    sb.Append(Str(items[i].col.Name)).Append(", ").Append(JsonValueSql(items[i].sql, items[i].col.Type));
                }
                sb.Append(s.IncludeNulls ? ") AS j" : ")) AS j");
            }
            else
            {
                for (int i = 0; i < items.Count; i++)
                {
                    if (i > 0) sb.Append(", ");
                    sb.Append(items[i].sql).Append(" AS ").Append(Q(items[i].col.Name.Length > 0 ? items[i].col.Name : "c" + i));
                    cols.Add(items[i].col);
                }
            }
            if (fromSql.Length > 0) sb.Append(" FROM ").Append(fromSql);
            if (s.Where != null) { sb.Append(" WHERE "); Expr(s.Where, scope, sb); }
            if (s.GroupBy.Count > 0)
            {
                sb.Append(" GROUP BY ");
                for (int i = 0; i < s.GroupBy.Count; i++) { if (i > 0) sb.Append(", "); Expr(s.GroupBy[i], scope, sb); }
            }
            if (s.Having != null) { sb.Append(" HAVING "); Expr(s.Having, scope, sb); }
            foreach (var (op, q) in s.Unions)
            {
                sb.Append(' ').Append(op).Append(' ');
                sb.Append(Select(q, parent, out _, false));
            }
            if (s.OrderBy.Count > 0)
            {
                sb.Append(" ORDER BY ");
                for (int i = 0; i < s.OrderBy.Count; i++)
                {
                    if (i > 0) sb.Append(", ");
                    var (e, desc) = s.OrderBy[i];
                    if (s.Unions.Count > 0 && e is ColRef ucr) sb.Append(Q(ucr.Parts[ucr.Parts.Length - 1]));
                    else if (e is Lit ol && ol.Value is long pos) sb.Append(pos);
                    else OrderExpr(e, scope, sb);
                    if (desc) sb.Append(" DESC");
                }
            }
            if (s.Top != null) { sb.Append(" LIMIT "); Expr(s.Top, scope, sb); }
            return sb.ToString();
        }

        void OrderExpr(Expr e, Scope scope, StringBuilder sb)
        {
            // ORDER BY may name a select-list alias that no source column has
            if (e is ColRef cr && cr.Parts.Length == 1 && scope.ItemAliases != null
                && scope.ItemAliases.Any(a => Same(a.name, cr.Parts[0])) && FindColumn(scope, null, cr.Parts[0], false) == null)
            { sb.Append(Q(cr.Parts[0])); return; }
            Expr(e, scope, sb);
        }

        static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        void AppendSource(Source s, Scope scope, StringBuilder sb)
        {
            switch (s)
            {
                case TableSource t:
                    {
                        if (SystemViews.TryGetValue(t.Name, out var view))
                        {
                            string alias = t.Alias ?? t.Name.Substring(t.Name.IndexOf('.') + 1);
                            sb.Append('(').Append(view.sql).Append(") AS ").Append(Q(alias));
                            scope.Sources.Add(new Src { Alias = alias, Cols = view.cols.Select(c => c.EndsWith(":int") ? new Column(c.Substring(0, c.Length - 4), new SqlType(Kind.Int)) : new Column(c, new SqlType(Kind.NVarChar))).ToList() });
                            return;
                        }
                        var cols = env.TableColumns(t.Name);
                        if (cols == null) throw new SqlError(208, 16, $"Invalid object name '{t.Name}'.");
                        sb.Append(Q(t.Name));
                        if (t.Alias != null) sb.Append(" AS ").Append(Q(t.Alias));
                        scope.Sources.Add(new Src { Alias = t.Alias, Table = t.Name, Cols = cols });
                        return;
                    }
                case DerivedSource d:
                    {
                        var inner = Select(d.Query, scope.Parent, out var cols, false);
                        sb.Append('(').Append(inner).Append(") AS ").Append(Q(d.Alias ?? "derived"));
                        scope.Sources.Add(new Src { Alias = d.Alias ?? "derived", Cols = cols });
                        return;
                    }
                case JoinSource j:
                    {
                        AppendSource(j.Left, scope, sb);
                        if (j.Type.EndsWith("APPLY"))
                        {
                            // An APPLY of a TOP (1) query gives at most one row per outer row: each of its
                            // columns becomes a correlated scalar subquery where it is used.
                            var ds = j.Right as DerivedSource;
                            // This stub accepts APPLY only over a literal TOP (1) derived query
                            // and raises an error for anything else, unlike SQL Server, which
                            // applies any table expression.
                            if (ds == null || ds.Query.Top == null || !(ds.Query.Top is Lit tl && Convert.ToInt64(tl.Value) == 1))
                                throw new SqlError(40000, 16, "Only APPLY of a TOP (1) subquery is supported by this server.");
                            var applyScope = new Scope { Parent = scope.Parent };
                            applyScope.Sources.AddRange(scope.Sources);
                            var probe = Select(ds.Query, applyScope, out var cols, false);
                            scope.Sources.Add(new Src { Alias = ds.Alias, Cols = cols, Apply = ds.Query, ApplyScope = applyScope });
                            // CROSS APPLY always fails in this stub, and only after the probe
                            // query has been translated; SQL Server supports it.
                            if (j.Type == "CROSS APPLY") throw new SqlError(40000, 16, "CROSS APPLY is not supported by this server.");
                            return;
                        }
                        sb.Append(j.Type == "INNER" ? " JOIN " : j.Type == "CROSS" ? " CROSS JOIN " : " " + j.Type + " JOIN ");
                        AppendSource(j.Right, scope, sb);
                        if (j.On != null) { sb.Append(" ON "); Expr(j.On, scope, sb); }
                        return;
                    }
            }
        }

        string ColumnSql(Src src, string column, Scope scope)
        {
            if (src.Apply != null)
            {
                var item = src.Apply.Items.FirstOrDefault(i => Same(i.Alias ?? (i.Expr is ColRef c ? c.Parts[c.Parts.Length - 1] : null), column));
                if (item == null) throw new SqlError(207, 16, $"Invalid column name '{column}'.");
                var one = new SelectStmt { Top = src.Apply.Top, From = src.Apply.From, Where = src.Apply.Where, OrderBy = src.Apply.OrderBy, Items = { item } };
                return "(" + Select(one, src.ApplyScope, out _, false) + ")";
            }
            if (src.Bare) return Q(column);
            return Q(src.Alias ?? src.Table) + "." + Q(column);
        }

        (Src src, Column col)? FindColumn(Scope scope, string qualifier, string name, bool outer = true)
        {
            for (var sc = scope; sc != null; sc = outer ? sc.Parent : null)
            {
                foreach (var src in sc.Sources)
                {
                    if (qualifier != null && !Same(src.Alias ?? src.Table, qualifier) && !(src.Alias != null && Same(src.Table, qualifier))) continue;
                    var c = src.Cols.FirstOrDefault(x => Same(x.Name, name));
                    if (c != null) return (src, c);
                }
                if (!outer) break;
            }
            return null;
        }

        // ---------- expressions ----------
        static string Num(double d) => d.ToString("R", CultureInfo.InvariantCulture);

        SqlType Expr(Expr e, Scope scope, StringBuilder sb)
        {
            switch (e)
            {
                case Lit l:
                    switch (l.Value)
                    {
                        case null: sb.Append("NULL"); return SqlType.Unknown;
                        case long n: sb.Append(n.ToString(CultureInfo.InvariantCulture)); return l.Type;
                        case double d: sb.Append(Num(d)); return l.Type;
                        case byte[] b: sb.Append("X'").Append(BitConverter.ToString(b).Replace("-", "")).Append('\''); return l.Type;
                        default: sb.Append(Str(l.Value.ToString())); return l.Type;
                    }
                case VarRef v:
                    {
                        if (v.Name.StartsWith("@"))
                        {
                            string sys = v.Name.Substring(1).ToUpperInvariant();
                            if (sys == "IDENTITY") { sb.Append("last_insert_rowid()"); return new SqlType(Kind.Decimal, 38, 0); }
                            var val = env.SystemValue(sys);
                            if (val is string str) { sb.Append(Str(str)); return new SqlType(Kind.NVarChar); }
                            sb.Append(Convert.ToInt64(val)); return new SqlType(Kind.Int);
                        }
                        var t = env.VariableType(v.Name);
                        sb.Append(VarParam(v.Name));
                        return t;
                    }
                case ColRef c:
                    {
                        string name = c.Parts[c.Parts.Length - 1];
                        string qual = c.Parts.Length > 1 ? c.Parts[c.Parts.Length - 2] : null;
                        var found = FindColumn(scope, qual, name);
                        if (found == null)
                        {
                            if (qual == null && scope?.ItemAliases != null)
                            {
                                var ia = scope.ItemAliases.FirstOrDefault(a => Same(a.name, name));
                                if (ia.name != null) { sb.Append(Q(name)); return ia.type; }
                            }
                            if (qual != null && (scope == null || !AnySource(scope, qual))) throw new SqlError(4104, 16, $"The multi-part identifier \"{string.Join(".", c.Parts)}\" could not be bound.");
                            throw new SqlError(207, 16, $"Invalid column name '{name}'.");
                        }
                        sb.Append(ColumnSql(found.Value.src, found.Value.col.Name, scope));
                        return found.Value.col.Type;
                    }
                case Star _: sb.Append('*'); return SqlType.Unknown;
                case CastExpr ce:
                    {
                        var target = SqlType.Parse(ce.TypeName);
                        if (target.Kind == Kind.Unknown) throw new SqlError(243, 16, $"Type {ce.TypeName} is not a defined system type.");
                        sb.Append("tsql_cast(").Append(Str(ce.TypeName)).Append(", ");
                        Expr(ce.Value, scope, sb);
                        sb.Append(')');
                        return target;
                    }
                case Unary u:
                    {
                        if (u.Op == "NOT") { sb.Append("NOT ("); Expr(u.Value, scope, sb); sb.Append(')'); return new SqlType(Kind.Bit); }
                        sb.Append(u.Op).Append('(');
                        var t = Expr(u.Value, scope, sb);
                        sb.Append(')');
                        return t;
                    }
                case Binary b:
                    {
                        if (b.Op == "+")
                        {
                            var lsb = new StringBuilder(); var rsb = new StringBuilder();
                            var lt = Expr(b.Left, scope, lsb); var rt = Expr(b.Right, scope, rsb);
                            bool text = lt.IsText || rt.IsText || (lt.Kind == Kind.Guid && rt.IsText);
                            if (lt.Kind == Kind.DateTime && rt.IsNumeric) { sb.Append("tsql_dateadd('day', ").Append(rsb).Append(", ").Append(lsb).Append(')'); return lt; }
                            sb.Append('(').Append(lsb).Append(text ? " || " : " + ").Append(rsb).Append(')');
                            return text ? new SqlType(Kind.NVarChar) : Wider(lt, rt);
                        }
                        sb.Append('(');
                        var l = Expr(b.Left, scope, sb);
                        sb.Append(' ').Append(b.Op).Append(' ');
                        var r = Expr(b.Right, scope, sb);
                        sb.Append(')');
                        switch (b.Op)
                        {
                            case "-": case "*": case "/": case "%": case "&": case "|": case "^": return Wider(l, r);
                            default: return new SqlType(Kind.Bit);
                        }
                    }
                case CaseExpr ce:
                    {
                        sb.Append("CASE ");
                        if (ce.Operand != null) { Expr(ce.Operand, scope, sb); sb.Append(' '); }
                        SqlType t = SqlType.Unknown;
                        foreach (var (w, th) in ce.Whens)
                        {
                            sb.Append("WHEN "); Expr(w, scope, sb); sb.Append(" THEN ");
                            var tt = Expr(th, scope, sb); sb.Append(' ');
                            if (t.Kind == Kind.Unknown) t = tt;
                        }
                        if (ce.Else != null) { sb.Append("ELSE "); var et = Expr(ce.Else, scope, sb); sb.Append(' '); if (t.Kind == Kind.Unknown) t = et; }
                        sb.Append("END");
                        return t;
                    }
                case InExpr ie:
                    {
                        sb.Append('('); Expr(ie.Value, scope, sb);
                        sb.Append(ie.Not ? " NOT IN (" : " IN (");
                        if (ie.Query != null) sb.Append(Select(ie.Query, scope, out _, false));
                        else for (int i = 0; i < ie.List.Count; i++) { if (i > 0) sb.Append(", "); Expr(ie.List[i], scope, sb); }
                        sb.Append("))");
                        return new SqlType(Kind.Bit);
                    }
                case Between bt:
                    sb.Append('('); Expr(bt.Value, scope, sb); sb.Append(bt.Not ? " NOT BETWEEN " : " BETWEEN ");
                    Expr(bt.Low, scope, sb); sb.Append(" AND "); Expr(bt.High, scope, sb); sb.Append(')');
                    return new SqlType(Kind.Bit);
                case Like lk:
                    sb.Append('('); Expr(lk.Value, scope, sb); sb.Append(lk.Not ? " NOT LIKE " : " LIKE "); Expr(lk.Pattern, scope, sb); sb.Append(')');
                    return new SqlType(Kind.Bit);
                case IsNull isn:
                    sb.Append('('); Expr(isn.Value, scope, sb); sb.Append(isn.Not ? " IS NOT NULL)" : " IS NULL)");
                    return new SqlType(Kind.Bit);
                case Exists ex:
                    sb.Append("EXISTS (").Append(Select(ex.Query, scope, out _, false)).Append(')');
                    return new SqlType(Kind.Bit);
                case SubQuery sq:
                    {
                        if (sq.Query.ForJson) return JsonSubquery(sq.Query, scope, sb);
                        sb.Append('(').Append(Select(sq.Query, scope, out var cols, false)).Append(')');
                        return cols.Count > 0 ? cols[0].Type : SqlType.Unknown;
                    }
                case Call call: return Function(call, scope, sb);
            }
            throw new SqlError(40000, 16, "Unsupported expression.");
        }

        static bool AnySource(Scope scope, string qual)
        {
            for (var sc = scope; sc != null; sc = sc.Parent)
                if (sc.Sources.Any(s => Same(s.Alias ?? s.Table, qual) || Same(s.Table, qual))) return true;
            return false;
        }

        static SqlType Wider(SqlType a, SqlType b)
        {
            if (a.Kind == Kind.Unknown) return b;
            if (b.Kind == Kind.Unknown) return a;
            if (!a.IsNumeric || !b.IsNumeric) return a;
            int Rank(Kind k) => k == Kind.Float ? 6 : k == Kind.Real ? 5 : k == Kind.Decimal ? 4 : k == Kind.BigInt ? 3 : k == Kind.Bit ? 0 : 2;
            var w = Rank(a.Kind) >= Rank(b.Kind) ? a : b;
            return w.Kind == Kind.Bit || w.Kind == Kind.TinyInt || w.Kind == Kind.SmallInt ? new SqlType(Kind.Int) : w;
        }

        /// <summary>A FOR JSON PATH subquery: a JSON array text built by SQLite's JSON functions (NULL for no rows).</summary>
        SqlType JsonSubquery(SelectStmt q, Scope scope, StringBuilder sb)
        {
            var inner = Select(q, scope, out _, true);
            sb.Append(q.WithoutArrayWrapper
                ? "(SELECT group_concat(j, ',') FROM (" + inner + "))"
                : "(SELECT CASE WHEN count(*) = 0 THEN NULL ELSE json_group_array(json(j)) END FROM (" + inner + "))");
            return new SqlType(Kind.Json);
        }

        static string JsonValueSql(string sql, SqlType t)
        {
            switch (t.Kind)
            {
                case Kind.Bit: return $"CASE WHEN {sql} IS NULL THEN NULL WHEN {sql} THEN json('true') ELSE json('false') END";
                case Kind.DateTime: case Kind.Date: return $"tsql_jsondate({sql})";
                case Kind.Guid: return $"upper({sql})";
                case Kind.Json: return $"json({sql})";
                default: return sql;
            }
        }

        SqlType Function(Call c, Scope scope, StringBuilder sb)
        {
            SqlType Arg(int i) => Expr(c.Args[i], scope, sb);
            void Args(string fn)
            {
                sb.Append(fn).Append('(');
                if (c.Distinct) sb.Append("DISTINCT ");
                for (int i = 0; i < c.Args.Count; i++) { if (i > 0) sb.Append(", "); Arg(i); }
                sb.Append(')');
            }
            SqlType FirstType()
            {
                var tmp = new StringBuilder();
                return c.Args.Count > 0 ? Expr(c.Args[0], scope, tmp) : SqlType.Unknown;
            }
            switch (c.Name)
            {
                case "GETDATE": case "SYSDATETIME": sb.Append("tsql_now()"); return new SqlType(Kind.DateTime);
                case "GETUTCDATE": case "SYSUTCDATETIME": sb.Append("tsql_utcnow()"); return new SqlType(Kind.DateTime);
                case "NEWID": case "NEWSEQUENTIALID": sb.Append("tsql_newid()"); return new SqlType(Kind.Guid);
                case "ISNULL": case "COALESCE":
                    {
                        var t = FirstType();
                        Args(c.Name == "ISNULL" ? "ifnull" : "coalesce");
                        if (t.Kind == Kind.Unknown && c.Args.Count > 1) t = Expr(c.Args[1], scope, new StringBuilder());
                        return t;
                    }
                case "NULLIF": { var t = FirstType(); Args("nullif"); return t; }
                case "IIF":
                    sb.Append("CASE WHEN "); Arg(0); sb.Append(" THEN ");
                    var it = Arg(1); sb.Append(" ELSE "); Arg(2); sb.Append(" END");
                    return it;
                case "COUNT": Args("count"); return new SqlType(Kind.Int);
                case "COUNT_BIG": Args("count"); return new SqlType(Kind.BigInt);
                case "SUM": case "MIN": case "MAX":
                    {
                        var t = FirstType(); Args(c.Name.ToLowerInvariant());
                        return t.Kind == Kind.Bit || t.Kind == Kind.TinyInt || t.Kind == Kind.SmallInt ? new SqlType(Kind.Int) : t;
                    }
                case "AVG":
                    {
                        var t = FirstType(); Args("avg");
                        // The type is reported as the input type, but SQLite's avg gives a
                        // fractional result. SQL Server's AVG over integers gives a truncated
                        // integer, for example 2 rather than 2.5 for 2 and 3.
                        return t.Kind == Kind.Bit || t.Kind == Kind.TinyInt || t.Kind == Kind.SmallInt ? new SqlType(Kind.Int) : t;
                    }
                case "LEN": sb.Append("length(rtrim("); Arg(0); sb.Append("))"); return new SqlType(Kind.Int);
                // This stub always doubles the character count. SQL Server's DATALENGTH returns
                // the storage bytes of the value's own type, for example one byte per character
                // for varchar and 4 for an int.
                case "DATALENGTH": sb.Append("(length("); Arg(0); sb.Append(") * 2)"); return new SqlType(Kind.Int);
                case "UPPER": case "LOWER": case "LTRIM": case "RTRIM": case "TRIM": case "REPLACE":
                    Args(c.Name.ToLowerInvariant()); return new SqlType(Kind.NVarChar);
                case "ABS": case "ROUND": { var t = FirstType(); Args(c.Name.ToLowerInvariant()); return t; }
                // In this stub POWER always reports float. SQL Server's POWER returns the type of
                // its first argument, so an int base gives an int.
                case "FLOOR": case "CEILING": case "SIGN": case "SQRT": case "POWER":
                    { var t = FirstType(); Args("tsql_math_" + c.Name.ToLowerInvariant()); return c.Name == "SQRT" || c.Name == "POWER" ? new SqlType(Kind.Float) : t; }
                case "SUBSTRING": Args("substr"); return new SqlType(Kind.NVarChar);
                case "LEFT": sb.Append("substr("); Arg(0); sb.Append(", 1, "); Arg(1); sb.Append(')'); return new SqlType(Kind.NVarChar);
                case "RIGHT": sb.Append("substr("); Arg(0); sb.Append(", -("); Arg(1); sb.Append("))"); return new SqlType(Kind.NVarChar);
                // Any third (start position) argument is ignored here, unlike SQL Server's
                // CHARINDEX, which begins its search at that position.
                case "CHARINDEX": sb.Append("instr("); Arg(1); sb.Append(", "); Arg(0); sb.Append(')'); return new SqlType(Kind.Int);
                case "CONCAT":
                    sb.Append('(');
                    for (int i = 0; i < c.Args.Count; i++) { if (i > 0) sb.Append(" || "); sb.Append("ifnull("); Arg(i); sb.Append(", '')"); }
                    sb.Append(')');
                    return new SqlType(Kind.NVarChar);
                case "YEAR": case "MONTH": case "DAY":
                    sb.Append("tsql_datepart('").Append(c.Name.ToLowerInvariant()).Append("', "); Arg(0); sb.Append(')');
                    return new SqlType(Kind.Int);
                case "DATEADD":
                    sb.Append("tsql_dateadd('").Append(c.DatePart).Append("', "); Arg(0); sb.Append(", "); var dt = Arg(1); sb.Append(')');
                    return dt.Kind == Kind.Date ? dt : new SqlType(Kind.DateTime);
                case "DATEDIFF":
                    sb.Append("tsql_datediff('").Append(c.DatePart).Append("', "); Arg(0); sb.Append(", "); Arg(1); sb.Append(')');
                    return new SqlType(Kind.Int);
                case "DATEPART":
                    sb.Append("tsql_datepart('").Append(c.DatePart).Append("', "); Arg(0); sb.Append(')');
                    return new SqlType(Kind.Int);
                case "DATENAME":
                    sb.Append("tsql_datename('").Append(c.DatePart).Append("', "); Arg(0); sb.Append(')');
                    return new SqlType(Kind.NVarChar);
                case "JSON_QUERY":
                    if (c.Args.Count == 1) { Arg(0); return new SqlType(Kind.Json); }
                    sb.Append("json_extract("); Arg(0); sb.Append(", "); Arg(1); sb.Append(')');
                    return new SqlType(Kind.Json);
                // Here an object or array at the path comes back as JSON text, whereas SQL
                // Server's JSON_VALUE in lax mode gives NULL for a non-scalar.
                case "JSON_VALUE": sb.Append("json_extract("); Arg(0); sb.Append(", "); Arg(1); sb.Append(')'); return new SqlType(Kind.NVarChar);
                case "ISJSON": Args("json_valid"); return new SqlType(Kind.Int);
                case "ISNUMERIC": Args("tsql_isnumeric"); return new SqlType(Kind.Int);
                case "OBJECT_ID":
                    sb.Append("(SELECT 1 FROM __objects WHERE name = tsql_objname("); Arg(0);
                    sb.Append(") COLLATE NOCASE UNION ALL SELECT 1 FROM __procs WHERE name = tsql_objname("); Arg(0);
                    sb.Append(") COLLATE NOCASE LIMIT 1)");
                    return new SqlType(Kind.Int);
                // The table argument of IDENT_CURRENT is ignored here, and both names give the
                // connection's last inserted rowid. SQL Server's IDENT_CURRENT gives the last
                // identity of the named table across all sessions.
                case "SCOPE_IDENTITY": case "IDENT_CURRENT": sb.Append("last_insert_rowid()"); return new SqlType(Kind.Decimal, 38, 0);
                case "DB_NAME": case "SUSER_SNAME": case "SUSER_NAME": case "USER_NAME": case "SYSTEM_USER": case "ERROR_MESSAGE": case "HOST_NAME": case "APP_NAME": case "ERROR_PROCEDURE":
                    sb.Append(Str(Convert.ToString(env.SystemValue(c.Name)) ?? "")); return new SqlType(Kind.NVarChar);
                case "ERROR_NUMBER": case "ERROR_SEVERITY": case "ERROR_STATE": case "ERROR_LINE": case "@@TRANCOUNT":
                    sb.Append(Convert.ToInt64(env.SystemValue(c.Name))); return new SqlType(Kind.Int);
            }
            throw new SqlError(195, 15, $"'{c.Name}' is not a recognized built-in function name.");
        }

        /// <summary>An expression outside any FROM clause (SET, IF, RETURN, VALUES ...).</summary>
        public string Scalar(Expr e, out SqlType type)
        {
            var sb = new StringBuilder();
            type = Expr(e, new Scope(), sb);
            return sb.ToString();
        }

        static string ConvertTo(string sql, SqlType from, SqlType to)
        {
            if (from.Kind == to.Kind) return sql;
            switch (to.Kind)
            {
                case Kind.Guid: return $"tsql_cast('uniqueidentifier', {sql})";
                case Kind.DateTime: return $"tsql_cast('datetime', {sql})";
                case Kind.Date: return $"tsql_cast('date', {sql})";
                case Kind.Bit: return $"tsql_cast('bit', {sql})";
                default: return sql;
            }
        }

        string Returning(List<SelectItem> output, string table, List<Column> tableCols, out List<Column> cols)
        {
            cols = null;
            if (output == null) return "";
            var scope = new Scope();
            scope.Sources.Add(new Src { Alias = "inserted", Table = table, Cols = tableCols, Bare = true });
            scope.Sources.Add(new Src { Alias = "deleted", Table = table, Cols = tableCols, Bare = true });
            var sb = new StringBuilder(" RETURNING ");
            cols = new List<Column>();
            for (int i = 0; i < output.Count; i++)
            {
                if (i > 0) sb.Append(", ");
                var t = Expr(output[i].Expr, scope, sb);
                cols.Add(new Column(output[i].Alias ?? (output[i].Expr is ColRef cr ? cr.Parts[cr.Parts.Length - 1] : ""), t));
            }
            return sb.ToString();
        }

        List<Column> Table(string name)
        {
            var cols = env.TableColumns(name);
            if (cols == null) throw new SqlError(208, 16, $"Invalid object name '{name}'.");
            return cols;
        }

        // ---------- INSERT / UPDATE / DELETE ----------
        public string Insert(InsertStmt s, out List<Column> output)
        {
            var tableCols = Table(s.Table);
            var sb = new StringBuilder("INSERT INTO ").Append(Q(s.Table));
            if (s.DefaultValues) { sb.Append(" DEFAULT VALUES"); sb.Append(Returning(s.Output, s.Table, tableCols, out output)); return sb.ToString(); }
            var targets = new List<Column>();
            if (s.Columns != null)
                foreach (var name in s.Columns)
                    targets.Add(tableCols.FirstOrDefault(c => Same(c.Name, name)) ?? throw new SqlError(207, 16, $"Invalid column name '{name}'."));
            else
                targets.AddRange(tableCols.Where(c => !IsIdentity(c)));
            sb.Append(" (").Append(string.Join(", ", targets.Select(c => Q(c.Name)))).Append(')');
            if (s.Rows != null)
            {
                sb.Append(" VALUES ");
                for (int r = 0; r < s.Rows.Count; r++)
                {
                    var row = s.Rows[r];
                    // This stub uses message 110 (fewer columns than values) whenever the counts
                    // differ. SQL Server reports the case of more columns than values as message
                    // 109.
                    if (row.Count != targets.Count) throw new SqlError(110, 15, "There are fewer columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.");
                    if (r > 0) sb.Append(", ");
                    sb.Append('(');
                    for (int i = 0; i < row.Count; i++)
                    {
                        if (i > 0) sb.Append(", ");
                        var vsb = new StringBuilder();
                        var t = Expr(row[i], new Scope(), vsb);
                        sb.Append(ConvertTo(vsb.ToString(), t, targets[i].Type));
                    }
                    sb.Append(')');
                }
            }
            else
            {
                sb.Append(' ').Append(Select(s.Query, null, out var qcols, false));
                // This stub uses message 120 whenever the counts differ. SQL Server reports a
                // select list with more items than the insert list as message 121.
                if (qcols.Count != targets.Count) throw new SqlError(120, 15, "The select list for the INSERT statement contains fewer items than the insert list. The number of SELECT values must match the number of INSERT columns.");
            }
            sb.Append(Returning(s.Output, s.Table, tableCols, out output));
            return sb.ToString();
        }

        public static bool IsIdentity(Column c) => c.Name.Length > 0 && c.Type.Kind == Kind.Int && c.Type.Precision == 255;

        public string Update(UpdateStmt s, out List<Column> output)
        {
            string table = s.Target, alias = null;
            var scope = new Scope();
            var fromSql = new StringBuilder();
            Expr joinCond = null;
            if (s.From.Count > 0)
            {
                // UPDATE x SET ... FROM t AS x JOIN ... : the target leaves the FROM list, its join condition joins the WHERE
                var rest = new List<Source>();
                foreach (var src in s.From) rest.Add(RemoveTarget(src, s.Target, ref table, ref alias, ref joinCond));
                var tableCols0 = Table(table);
                scope.Sources.Add(new Src { Alias = alias, Table = table, Cols = tableCols0 });
                var others = rest.Where(x => x != null).ToList();
                for (int i = 0; i < others.Count; i++) { if (i > 0) fromSql.Append(", "); AppendSource(others[i], scope, fromSql); }
            }
            var tableCols = Table(table);
            if (scope.Sources.Count == 0) scope.Sources.Add(new Src { Table = table, Cols = tableCols });
            var sb = new StringBuilder("UPDATE ").Append(Q(table));
            if (alias != null) sb.Append(" AS ").Append(Q(alias));
            sb.Append(" SET ");
            for (int i = 0; i < s.Sets.Count; i++)
            {
                var (col, val) = s.Sets[i];
                var target = tableCols.FirstOrDefault(c => Same(c.Name, col)) ?? throw new SqlError(207, 16, $"Invalid column name '{col}'.");
                if (i > 0) sb.Append(", ");
                var vsb = new StringBuilder();
                var t = Expr(val, scope, vsb);
                sb.Append(Q(target.Name)).Append(" = ").Append(ConvertTo(vsb.ToString(), t, target.Type));
            }
            if (fromSql.Length > 0) sb.Append(" FROM ").Append(fromSql);
            var where = new StringBuilder();
            if (joinCond != null) { where.Append('('); Expr(joinCond, scope, where); where.Append(')'); }
            if (s.Where != null) { if (where.Length > 0) where.Append(" AND "); where.Append('('); Expr(s.Where, scope, where); where.Append(')'); }
            AppendWhereTop(sb, where.ToString(), s.Top, table, scope);
            sb.Append(Returning(s.Output, table, tableCols, out output));
            return sb.ToString();
        }

        Source RemoveTarget(Source src, string target, ref string table, ref string alias, ref Expr cond)
        {
            if (src is TableSource t && (Same(t.Alias, target) || t.Alias == null && Same(t.Name, target)))
            { table = t.Name; alias = t.Alias; return null; }
            if (src is JoinSource j && (j.Type == "INNER" || j.Type == "CROSS"))
            {
                var l = RemoveTarget(j.Left, target, ref table, ref alias, ref cond);
                if (l == null) { if (j.On != null) cond = cond == null ? j.On : new Binary { Op = "AND", Left = cond, Right = j.On }; return j.Right; }
                if (l != j.Left) return new JoinSource { Left = l, Right = j.Right, Type = j.Type, On = j.On };
            }
            return src;
        }

        void AppendWhereTop(StringBuilder sb, string where, Expr top, string table, Scope scope)
        {
            if (top != null)
            {
                sb.Append(" WHERE rowid IN (SELECT rowid FROM ").Append(Q(table));
                if (where.Length > 0) sb.Append(" WHERE ").Append(where);
                sb.Append(" LIMIT "); Expr(top, scope, sb); sb.Append(')');
            }
            else if (where.Length > 0) sb.Append(" WHERE ").Append(where);
        }

        public string Delete(DeleteStmt s, out List<Column> output)
        {
            var tableCols = Table(s.Table);
            var scope = new Scope();
            scope.Sources.Add(new Src { Table = s.Table, Cols = tableCols });
            var sb = new StringBuilder("DELETE FROM ").Append(Q(s.Table));
            var where = new StringBuilder();
            if (s.Where != null) Expr(s.Where, scope, where);
            AppendWhereTop(sb, where.ToString(), s.Top, s.Table, scope);
            sb.Append(Returning(s.Output, s.Table, tableCols, out output));
            return sb.ToString();
        }

        // ---------- DDL ----------
        /// <summary>
        /// A T-SQL table as a SQLite table. Columns keep their T-SQL type names (read back as the
        /// result types); text and uniqueidentifier columns compare without case, as SQL Server's
        /// default collation does; an IDENTITY column becomes SQLite's INTEGER PRIMARY KEY.
        /// </summary>
        public string CreateTable(CreateTableStmt s, string file = null)
        {
            var sb = new StringBuilder("CREATE TABLE ").Append(file == null ? "" : Q(file) + ".").Append(Q(s.Name)).Append(" (");
            var pk = s.Constraints.FirstOrDefault(c => c.kind == "PRIMARY KEY");
            var identity = s.Columns.FirstOrDefault(c => c.Identity);
            for (int i = 0; i < s.Columns.Count; i++)
            {
                if (i > 0) sb.Append(", ");
                sb.Append(ColumnSql(s.Columns[i], identity != null && pk.cols != null && !(pk.cols.Count == 1 && Same(pk.cols[0], identity.Name))));
            }
            foreach (var (kind, name, cols) in s.Constraints)
            {
                if (kind != "PRIMARY KEY" && kind != "UNIQUE") continue;
                if (kind == "PRIMARY KEY" && identity != null && cols.Count == 1 && Same(cols[0], identity.Name)) continue;
                sb.Append(", ");
                if (name != null) sb.Append("CONSTRAINT ").Append(Q(name)).Append(' ');
                sb.Append(kind == "PRIMARY KEY" && identity != null ? "UNIQUE" : kind).Append(" (").Append(string.Join(", ", cols.Select(Q))).Append(')');
            }
            sb.Append(')');
            return sb.ToString();
        }

        public string ColumnSql(ColumnDef c, bool identityNotKey = false)
        {
            var sb = new StringBuilder(Q(c.Name)).Append(' ');
            if (c.Identity) { sb.Append("INTEGER PRIMARY KEY AUTOINCREMENT"); return sb.ToString(); }
            var t = SqlType.Parse(c.Type);
            if (t.Kind == Kind.Unknown) throw new SqlError(2715, 16, $"Column, parameter, or variable #1: Cannot find data type {c.Type}.");
            sb.Append(System.Text.RegularExpressions.Regex.Replace(c.Type, @"\(\s*max\s*\)", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase));
            // SQLite's NOCASE folds only ASCII letters. SQL Server's case-insensitive default
            // collation also treats accented and other non-ASCII letters as equal across case.
            if (t.Kind == Kind.NVarChar || t.Kind == Kind.Guid) sb.Append(" COLLATE NOCASE");
            if (c.NotNull || c.PrimaryKey) sb.Append(" NOT NULL");
            if (c.PrimaryKey) sb.Append(" PRIMARY KEY");
            if (c.Unique) sb.Append(" UNIQUE");
            if (c.Default != null)
            {
                var dsb = new StringBuilder();
                var dt = Expr(c.Default, new Scope(), dsb);
                sb.Append(" DEFAULT (").Append(ConvertTo(dsb.ToString(), dt, t)).Append(')');
            }
            return sb.ToString();
        }
    }
}
