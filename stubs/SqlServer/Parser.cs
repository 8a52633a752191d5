// Stand-in for SQL Server's T-SQL parser: reads the statements the program, its schema scripts and
// DbUp send into a small syntax tree that the translator turns into SQLite statements.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServer
{
    public enum TK { Ident, QIdent, Var, Num, Str, Bin, Op, End }

    public class Token
    {
        public TK Kind; public string Text; public int Pos;
        public bool Is(string kw) => Kind == TK.Ident && string.Equals(Text, kw, StringComparison.OrdinalIgnoreCase);
        public bool IsOp(string op) => Kind == TK.Op && Text == op;
        public override string ToString() => Text;
    }

    // ---- syntax tree ----
    public abstract class Expr { }
    public class Lit : Expr { public object Value; public SqlType Type; }
    public class VarRef : Expr { public string Name; }             // without '@'; "@@rowcount" style kept as "@rowcount"
    public class ColRef : Expr { public string[] Parts; }
    public class Star : Expr { public string Qualifier; }
    public class Call : Expr { public string Name; public List<Expr> Args = new List<Expr>(); public bool Distinct; public string DatePart; }
    public class CastExpr : Expr { public Expr Value; public string TypeName; }
    public class Unary : Expr { public string Op; public Expr Value; }
    public class Binary : Expr { public string Op; public Expr Left, Right; }
    public class CaseExpr : Expr { public Expr Operand; public List<(Expr when, Expr then)> Whens = new List<(Expr, Expr)>(); public Expr Else; }
    public class InExpr : Expr { public Expr Value; public List<Expr> List; public SelectStmt Query; public bool Not; }
    public class Between : Expr { public Expr Value, Low, High; public bool Not; }
    public class Like : Expr { public Expr Value, Pattern; public bool Not; }
    public class IsNull : Expr { public Expr Value; public bool Not; }
    public class Exists : Expr { public SelectStmt Query; }
    public class SubQuery : Expr { public SelectStmt Query; }

    public abstract class Source { public string Alias; }
    public class TableSource : Source { public string Name; }
    public class DerivedSource : Source { public SelectStmt Query; }
    public class JoinSource : Source { public Source Left, Right; public string Type; public Expr On; }   // Type: INNER, LEFT, RIGHT, FULL, CROSS, CROSS APPLY, OUTER APPLY

    public class SelectItem { public Expr Expr; public string Alias; public string AssignVar; }

    public abstract class Stmt { }
    public class SelectStmt : Stmt
    {
        public bool Distinct; public Expr Top;
        public List<SelectItem> Items = new List<SelectItem>();
        public List<Source> From = new List<Source>();
        public Expr Where, Having; public List<Expr> GroupBy = new List<Expr>();
        public List<(Expr expr, bool desc)> OrderBy = new List<(Expr, bool)>();
        public bool ForJson, WithoutArrayWrapper, IncludeNulls; public string JsonRoot;
        public List<(string op, SelectStmt query)> Unions = new List<(string, SelectStmt)>();
    }
    public class InsertStmt : Stmt { public string Table; public List<string> Columns; public List<List<Expr>> Rows; public SelectStmt Query; public List<SelectItem> Output; public bool DefaultValues; }
    public class UpdateStmt : Stmt { public string Target; public Expr Top; public List<(string col, Expr value)> Sets = new List<(string, Expr)>(); public List<Source> From = new List<Source>(); public Expr Where; public List<SelectItem> Output; }
    public class DeleteStmt : Stmt { public string Table; public Expr Top; public Expr Where; public List<SelectItem> Output; }
    public class IfStmt : Stmt { public Expr Cond; public Stmt Then, Else; }
    public class WhileStmt : Stmt { public Expr Cond; public Stmt Body; }
    public class BlockStmt : Stmt { public List<Stmt> Body = new List<Stmt>(); }
    public class TryStmt : Stmt { public BlockStmt Try, Catch; }
    public class DeclareStmt : Stmt { public List<(string name, string type, Expr init)> Vars = new List<(string, string, Expr)>(); }
    public class SetVarStmt : Stmt { public string Name; public string Op; public Expr Value; }
    public class SetOptionStmt : Stmt { public string Option; public bool On; }
    public class ReturnStmt : Stmt { public Expr Value; }
    public class ExecStmt : Stmt { public string Proc; public string ReturnVar; public List<(string name, Expr value, bool output)> Args = new List<(string, Expr, bool)>(); public Expr Dynamic; }
    public class TranStmt : Stmt { public string Action; }     // BEGIN, COMMIT, ROLLBACK
    public class RaiseStmt : Stmt { public List<Expr> Args; }
    public class NoopStmt : Stmt { }
    public class ColumnDef { public string Name, Type; public bool NotNull, Identity, PrimaryKey, Unique; public Expr Default; }
    public class CreateTableStmt : Stmt { public string Name; public List<ColumnDef> Columns = new List<ColumnDef>(); public List<(string kind, string name, List<string> cols)> Constraints = new List<(string, string, List<string>)>(); }
    public class AlterTableStmt : Stmt { public string Name; public List<ColumnDef> AddColumns = new List<ColumnDef>(); public List<string> DropColumns = new List<string>(); public (string kind, string name, List<string> cols)? AddConstraint; }
    public class CreateIndexStmt : Stmt { public string Name, Table; public bool Unique; public List<string> Columns = new List<string>(); }
    public class CreateProcStmt : Stmt { public string Name; public bool Replace, Alter; public string Text; public List<ProcParam> Params = new List<ProcParam>(); public string Body; }
    public class ProcParam { public string Name, Type; public Expr Default; public bool Output; }
    public class DropStmt : Stmt { public string What, Name; public bool IfExists; }
    public class CreateViewStmt : Stmt { public string Name; public SelectStmt Query; public bool Replace; }

    public class Parser
    {
        readonly string text;
        readonly List<Token> toks;
        int p;

        public Parser(string sql) { text = sql; toks = Lex(sql); }

        static SqlError Syntax(Token t) => new SqlError(102, 15, t.Kind == TK.End ? "Incorrect syntax near the end of the batch." : $"Incorrect syntax near '{t.Text}'.");

        // ---------- lexer ----------
        static List<Token> Lex(string s)
        {
            var list = new List<Token>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                // An unclosed block comment silently runs to the end of the text here; SQL Server
                // rejects the batch with a missing end comment mark error.
                if (c == '/' && i + 1 < n && s[i + 1] == '*')
                {
                    int depth = 0;
                    do
                    {
                        if (i + 1 < n && s[i] == '/' && s[i + 1] == '*') { depth++; i += 2; }
                        else if (i + 1 < n && s[i] == '*' && s[i + 1] == '/') { depth--; i += 2; }
                        else i++;
                    } while (i < n && depth > 0);
                    continue;
                }
                int start = i;
                if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }
                if (c == '\'')
                {
                    var sb = new StringBuilder(); i++;
                    while (true)
                    {
                        if (i >= n) throw new SqlError(105, 15, "Unclosed quotation mark after the character string.");
                        if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    list.Add(new Token { Kind = TK.Str, Text = sb.ToString(), Pos = start });
                    continue;
                }
                // Double-quoted text is always an identifier here, whatever SET QUOTED_IDENTIFIER
                // says, and an unclosed bracket or quote takes the rest of the text, which SQL
                // Server rejects.
                if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    var sb = new StringBuilder(); i++;
                    while (i < n) { if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; continue; } break; } sb.Append(s[i++]); }
                    i++;
                    list.Add(new Token { Kind = TK.QIdent, Text = sb.ToString(), Pos = start });
                    continue;
                }
                if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
                {
                    i += 2; while (i < n && Uri.IsHexDigit(s[i])) i++;
                    list.Add(new Token { Kind = TK.Bin, Text = s.Substring(start + 2, i - start - 2), Pos = start });
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+')) { i += 2; while (i < n && char.IsDigit(s[i])) i++; }
                    list.Add(new Token { Kind = TK.Num, Text = s.Substring(start, i - start), Pos = start });
                    continue;
                }
                if (c == '@' || c == '#' || char.IsLetter(c) || c == '_')
                {
                    i++;
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$')) i++;
                    string w = s.Substring(start, i - start);
                    list.Add(new Token { Kind = c == '@' ? TK.Var : TK.Ident, Text = w, Pos = start });
                    continue;
                }
                // Only +=, -=, *= and /= lex as compound operators; SQL Server also accepts %=,
                // &=, |= and ^=, which fail to parse here.
                string[] ops = { "<>", "!=", "<=", ">=", "!<", "!>", "+=", "-=", "*=", "/=", "::" };
                string op = ops.FirstOrDefault(o => string.CompareOrdinal(s, i, o, 0, o.Length) == 0);
                if (op == null) op = c.ToString();
                i += op.Length;
                list.Add(new Token { Kind = TK.Op, Text = op, Pos = start });
            }
            list.Add(new Token { Kind = TK.End, Text = "", Pos = n });
            return list;
        }

        // ---------- helpers ----------
        Token Peek(int k = 0) => toks[Math.Min(p + k, toks.Count - 1)];
        Token Next() => toks[Math.Min(p++, toks.Count - 1)];
        bool Accept(string kw) { if (Peek().Is(kw)) { p++; return true; } return false; }
        bool AcceptOp(string op) { if (Peek().IsOp(op)) { p++; return true; } return false; }
        void Expect(string kw) { if (!Accept(kw)) throw Syntax(Peek()); }
        void ExpectOp(string op) { if (!AcceptOp(op)) throw Syntax(Peek()); }

        static readonly HashSet<string> Reserved = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "select","from","where","group","order","having","union","except","intersect","join","inner","left","right","full","outer","cross","on","as",
            "insert","update","delete","set","values","into","if","else","begin","end","declare","return","exec","execute","while","print","commit","rollback",
            "create","alter","drop","for","with","option","and","or","not","is","null","in","like","between","exists","case","when","then","output","go",
            "top","distinct","by","asc","desc","apply","raiserror","throw","truncate","default","collate","offset","fetch","use","save","break","continue"
        };

        bool IsName(Token t) => t.Kind == TK.QIdent || (t.Kind == TK.Ident && !Reserved.Contains(t.Text));

        string Name()
        {
            var t = Next();
            if (t.Kind == TK.QIdent || t.Kind == TK.Ident) return t.Text;
            throw Syntax(t);
        }

        /// <summary>A multi-part object name with its server, database and schema parts dropped ("dbo.x" gives "x").</summary>
        string ObjectName(out string schema)
        {
            var parts = new List<string> { Name() };
            while (Peek().IsOp(".")) { p++; parts.Add(Peek().IsOp(".") ? "" : Name()); }
            schema = parts.Count > 1 ? parts[parts.Count - 2] : null;
            return parts[parts.Count - 1];
        }
        string ObjectName() => ObjectName(out _);

        // ---------- statements ----------
        public List<Stmt> ParseBatch()
        {
            var list = new List<Stmt>();
            while (true)
            {
                while (AcceptOp(";")) { }
                if (Peek().Kind == TK.End) break;
                // GO is skipped as a separator here; SQL Server itself gives a syntax error for
                // GO, which only client tools split batches on.
                if (Peek().Is("go")) { p++; continue; }
                list.Add(Statement());
            }
            return list;
        }

        Stmt Statement()
        {
            while (AcceptOp(";")) { }
            var t = Peek();
            if (t.IsOp("(")) return SelectWithUnions();
            if (t.Kind != TK.Ident) throw Syntax(t);
            switch (t.Text.ToLowerInvariant())
            {
                case "select": return SelectWithUnions();
                case "insert": return Insert();
                case "update": return Update();
                case "delete": return Delete();
                case "if":
                    {
                        p++;
                        var s = new IfStmt { Cond = Expression() };
                        s.Then = Statement();
                        while (AcceptOp(";")) { }
                        if (Accept("else")) s.Else = Statement();
                        return s;
                    }
                case "while":
                    { p++; var w = new WhileStmt { Cond = Expression() }; w.Body = Statement(); return w; }
                case "begin":
                    {
                        p++;
                        if (Accept("tran") || Accept("transaction")) { if (IsName(Peek())) p++; return new TranStmt { Action = "BEGIN" }; }
                        if (Accept("try"))
                        {
                            var tr = new TryStmt { Try = BlockUntil("end") };
                            Expect("end"); Expect("try"); Expect("begin"); Expect("catch");
                            tr.Catch = BlockUntil("end"); Expect("end"); Expect("catch");
                            return tr;
                        }
                        var b = BlockUntil("end"); Expect("end");
                        return b;
                    }
                case "commit": case "rollback":
                    p++; if (Accept("tran") || Accept("transaction") || Accept("work")) { if (IsName(Peek())) p++; }
                    return new TranStmt { Action = t.Text.ToUpperInvariant() };
                // SAVE TRAN is dropped and ROLLBACK keeps no savepoint name, so a rollback to a
                // savepoint looks like a full one; SQL Server undoes only the later work.
                case "save": p++; Accept("tran"); Accept("transaction"); Name(); return new NoopStmt();
                case "declare": return Declare();
                case "set": return Set();
                case "return":
                    {
                        p++;
                        var r = new ReturnStmt();
                        var nt = Peek();
                        if (nt.Kind == TK.Num || nt.Kind == TK.Var || nt.Kind == TK.Str || nt.IsOp("(") || nt.IsOp("-") || nt.Is("null") || nt.Is("case") || nt.Kind == TK.Ident && !Reserved.Contains(nt.Text))
                            r.Value = Expression();
                        return r;
                    }
                case "exec": case "execute": return Exec();
                case "print": p++; Expression(); return new NoopStmt();
                case "raiserror":
                    {
                        p++; ExpectOp("("); var args = new List<Expr> { Expression() };
                        while (AcceptOp(",")) args.Add(Expression());
                        ExpectOp(")"); if (Accept("with")) Name();
                        return new RaiseStmt { Args = args };
                    }
                case "throw":
                    {
                        p++; var args = new List<Expr>();
                        if (Peek().Kind != TK.End && !Peek().IsOp(";") && !Peek().Is("end")) { args.Add(Expression()); ExpectOp(","); args.Add(Expression()); ExpectOp(","); args.Add(Expression()); }
                        return new RaiseStmt { Args = args };
                    }
                case "create": case "alter": return CreateOrAlter();
                case "drop": return Drop();
                // TRUNCATE TABLE becomes an unfiltered DELETE that carries nothing about
                // reseeding; SQL Server's TRUNCATE also resets the identity seed.
                case "truncate": p++; Expect("table"); return new DeleteStmt { Table = ObjectName() };
                case "use": p++; Name(); return new NoopStmt();
                case "with":
                    throw new SqlError(40000, 16, "Common table expressions are not supported by this server.");
                default:
                    throw Syntax(t);
            }
        }

        BlockStmt BlockUntil(string endKw)
        {
            var b = new BlockStmt();
            while (true)
            {
                while (AcceptOp(";")) { }
                if (Peek().Is(endKw) || Peek().Kind == TK.End) return b;
                b.Body.Add(Statement());
            }
        }

        Stmt Declare()
        {
            p++;
            var d = new DeclareStmt();
            do
            {
                var v = Next(); if (v.Kind != TK.Var) throw Syntax(v);
                Accept("as");
                string type = TypeName();
                Expr init = null;
                if (AcceptOp("=")) init = Expression();
                d.Vars.Add((v.Text.Substring(1), type, init));
            } while (AcceptOp(","));
            return d;
        }

        string TypeName()
        {
            var sb = new StringBuilder(ObjectName());
            if (Peek().IsOp("("))
            {
                p++; sb.Append('(');
                sb.Append(Next().Text);
                if (AcceptOp(",")) { sb.Append(','); sb.Append(Next().Text); }
                ExpectOp(")"); sb.Append(')');
            }
            return sb.ToString();
        }

        Stmt Set()
        {
            p++;
            if (Peek().Kind == TK.Var)
            {
                var v = Next();
                var op = Next();
                if (!(op.IsOp("=") || op.IsOp("+=") || op.IsOp("-=") || op.IsOp("*=") || op.IsOp("/="))) throw Syntax(op);
                return new SetVarStmt { Name = v.Text.Substring(1), Op = op.Text, Value = Expression() };
            }
            // SET NOCOUNT ON, SET XACT_ABORT ON, SET TRANSACTION ISOLATION LEVEL ..., SET ANSI_NULLS ON ...
            var sb = new StringBuilder();
            while (Peek().Kind == TK.Ident && !Peek().Is("on") && !Peek().Is("off"))
            {
                sb.Append(Next().Text.ToUpperInvariant()).Append(' ');
                if (sb.ToString().StartsWith("TRANSACTION ISOLATION LEVEL "))
                {
                    while (Peek().Kind == TK.Ident && !Reserved.Contains(Peek().Text) || Peek().Is("read")) p++;
                    return new SetOptionStmt { Option = "ISOLATION", On = true };
                }
            }
            while (AcceptOp(",")) sb.Append(Next().Text.ToUpperInvariant()).Append(' ');
            bool on = Accept("on"); if (!on) { if (!Accept("off")) Next(); }
            return new SetOptionStmt { Option = sb.ToString().Trim(), On = on };
        }

        Stmt Exec()
        {
            p++;
            var e = new ExecStmt();
            if (Peek().IsOp("("))
            {
                p++; e.Dynamic = Expression(); ExpectOp(")");
                return e;
            }
            if (Peek().Kind == TK.Var && Peek(1).IsOp("=")) { e.ReturnVar = Next().Text.Substring(1); p++; }
            if (Peek().Kind == TK.Var) { e.Dynamic = new VarRef { Name = Next().Text.Substring(1) }; return e; }
            e.Proc = ObjectName();
            // Arguments must start with a variable, number, string, binary, minus sign, NULL or
            // DEFAULT; SQL Server also takes a bare word as a string argument, as in EXEC p x.
            if (ArgStart())
            {
                do
                {
                    string name = null;
                    if (Peek().Kind == TK.Var && Peek(1).IsOp("=")) { name = Next().Text.Substring(1); p++; }
                    Expr val = Peek().Is("default") ? (Next() == null ? null : null) : Expression();
                    bool output = Accept("output") || Accept("out");
                    e.Args.Add((name, val, output));
                } while (AcceptOp(","));
            }
            return e;
        }

        bool ArgStart()
        {
            var t = Peek();
            if (t.Kind == TK.End || t.IsOp(";")) return false;
            if (t.Kind == TK.Var || t.Kind == TK.Num || t.Kind == TK.Str || t.Kind == TK.Bin || t.IsOp("-")) return true;
            if (t.Is("null") || t.Is("default")) return true;
            return false;
        }

        Stmt Drop()
        {
            p++;
            var d = new DropStmt { What = Next().Text.ToUpperInvariant() };
            if (d.What == "PROC") d.What = "PROCEDURE";
            if (Accept("if")) { Expect("exists"); d.IfExists = true; }
            d.Name = ObjectName();
            if (d.What == "INDEX" && Accept("on")) ObjectName();
            return d;
        }

        Stmt CreateOrAlter()
        {
            int start = Peek().Pos;
            bool alter = Next().Is("alter");
            bool replace = false;
            if (!alter && Accept("or")) { Expect("alter"); replace = true; }
            if (Accept("table"))
            {
                string name = ObjectName();
                if (alter) return AlterTable(name);
                var ct = new CreateTableStmt { Name = name };
                ExpectOp("(");
                do
                {
                    if (Peek().IsOp(")")) break;
                    if (Peek().Is("constraint") || Peek().Is("primary") || Peek().Is("unique") || Peek().Is("foreign") || Peek().Is("check") || Peek().Is("index"))
                        ct.Constraints.Add(TableConstraint());
                    else
                        ct.Columns.Add(ColumnDefinition(ct.Constraints));
                } while (AcceptOp(","));
                ExpectOp(")");
                SkipStorageOptions();
                return ct;
            }
            bool unique = Accept("unique");
            Accept("clustered"); Accept("nonclustered");
            if (Accept("index"))
            {
                var ci = new CreateIndexStmt { Unique = unique, Name = Name() };
                Expect("on"); ci.Table = ObjectName();
                ExpectOp("(");
                do { ci.Columns.Add(Name()); Accept("asc"); Accept("desc"); } while (AcceptOp(","));
                ExpectOp(")");
                if (Accept("include")) { ExpectOp("("); do Name(); while (AcceptOp(",")); ExpectOp(")"); }
                if (Accept("where")) Expression();
                SkipStorageOptions();
                return ci;
            }
            if (Accept("proc") || Accept("procedure"))
            {
                var cp = new CreateProcStmt { Name = ObjectName(), Alter = alter, Replace = replace, Text = text.Substring(start) };
                bool paren = AcceptOp("(");
                while (Peek().Kind == TK.Var)
                {
                    var pp = new ProcParam { Name = Next().Text.Substring(1) };
                    Accept("as");
                    pp.Type = TypeName();
                    if (AcceptOp("=")) pp.Default = Expression();
                    if (Accept("output") || Accept("out")) pp.Output = true;
                    Accept("readonly");
                    cp.Params.Add(pp);
                    if (!AcceptOp(",")) break;
                }
                if (paren) ExpectOp(")");
                if (Accept("with")) { do Name(); while (AcceptOp(",")); }
                Expect("as");
                // The body runs to the end of the text and all remaining tokens are consumed, even
                // after earlier statements; SQL Server rejects CREATE PROCEDURE unless it opens
                // the batch.
                cp.Body = text.Substring(Peek().Pos);
                p = toks.Count - 1;
                return cp;
            }
            if (Accept("view"))
            {
                var cv = new CreateViewStmt { Name = ObjectName(), Replace = replace || alter };
                Expect("as");
                cv.Query = SelectWithUnions();
                return cv;
            }
            if (Accept("schema")) { Name(); if (Accept("authorization")) Name(); return new NoopStmt(); }
            throw Syntax(Peek());
        }

        void SkipStorageOptions()
        {
            while (true)
            {
                if (Accept("on")) { Name(); if (AcceptOp("(")) { Name(); ExpectOp(")"); } continue; }
                if (Accept("textimage_on")) { Name(); continue; }
                if (Peek().Is("with") && Peek(1).IsOp("(")) { p += 2; int depth = 1; while (depth > 0 && Peek().Kind != TK.End) { var t = Next(); if (t.IsOp("(")) depth++; if (t.IsOp(")")) depth--; } continue; }
                return;
            }
        }

        Stmt AlterTable(string name)
        {
            var at = new AlterTableStmt { Name = name };
            if (Accept("add"))
            {
                do
                {
                    if (Peek().Is("constraint") || Peek().Is("primary") || Peek().Is("unique") || Peek().Is("foreign") || Peek().Is("check"))
                        at.AddConstraint = TableConstraint();
                    else
                    {
                        var cons = new List<(string, string, List<string>)>();
                        at.AddColumns.Add(ColumnDefinition(cons));
                    }
                } while (AcceptOp(","));
                return at;
            }
            if (Accept("drop"))
            {
                if (Accept("constraint")) { Name(); return new NoopStmt(); }
                Accept("column");
                do at.DropColumns.Add(Name()); while (AcceptOp(","));
                return at;
            }
            throw Syntax(Peek());
        }

        (string kind, string name, List<string> cols) TableConstraint()
        {
            string name = null;
            if (Accept("constraint")) name = Name();
            string kind;
            var cols = new List<string>();
            // CHECK and DEFAULT constraints keep only kind and name, and a foreign key keeps no
            // referenced table, so the tree holds nothing SQL Server would enforce for them.
            if (Accept("primary")) { Expect("key"); kind = "PRIMARY KEY"; }
            else if (Accept("unique")) kind = "UNIQUE";
            else if (Accept("foreign")) { Expect("key"); kind = "FOREIGN KEY"; }
            else if (Accept("check")) { ExpectOp("("); Expression(); ExpectOp(")"); return ("CHECK", name, cols); }
            else if (Accept("default")) { Expression(); Expect("for"); Name(); return ("DEFAULT", name, cols); }
            else throw Syntax(Peek());
            Accept("clustered"); Accept("nonclustered");
            ExpectOp("(");
            do { cols.Add(Name()); Accept("asc"); Accept("desc"); } while (AcceptOp(","));
            ExpectOp(")");
            if (kind == "FOREIGN KEY") { Expect("references"); ObjectName(); if (AcceptOp("(")) { do Name(); while (AcceptOp(",")); ExpectOp(")"); } SkipFkActions(); }
            SkipStorageOptions();
            return (kind, name, cols);
        }

        void SkipFkActions()
        {
            while (Peek().Is("on") && (Peek(1).Is("delete") || Peek(1).Is("update")))
            {
                p += 2;
                if (Accept("no")) Expect("action"); else if (Accept("set")) Next(); else Next();
            }
        }

        ColumnDef ColumnDefinition(List<(string kind, string name, List<string> cols)> constraints)
        {
            var c = new ColumnDef { Name = Name(), Type = TypeName() };
            while (true)
            {
                if (Accept("not")) { Expect("null"); c.NotNull = true; continue; }
                if (Accept("null")) continue;
                if (Accept("identity")) { c.Identity = true; if (AcceptOp("(")) { Next(); ExpectOp(","); Next(); ExpectOp(")"); } continue; }
                if (Accept("constraint")) { Name(); continue; }
                if (Accept("default")) { c.Default = Primary(); continue; }
                if (Accept("primary")) { Expect("key"); Accept("clustered"); Accept("nonclustered"); c.PrimaryKey = true; continue; }
                if (Accept("unique")) { Accept("clustered"); Accept("nonclustered"); c.Unique = true; continue; }
                if (Accept("collate")) { Name(); continue; }
                if (Accept("rowguidcol")) continue;
                if (Accept("references")) { ObjectName(); if (AcceptOp("(")) { Name(); ExpectOp(")"); } SkipFkActions(); continue; }
                if (Accept("foreign")) { Expect("key"); continue; }
                if (Accept("check")) { ExpectOp("("); Expression(); ExpectOp(")"); continue; }
                return c;
            }
        }

        Stmt Insert()
        {
            p++;
            Accept("into");
            var s = new InsertStmt { Table = ObjectName() };
            if (Peek().Is("with") && Peek(1).IsOp("(")) SkipHints();
            if (Peek().IsOp("(") && !Peek(1).Is("select"))
            {
                p++; s.Columns = new List<string>();
                do s.Columns.Add(Name()); while (AcceptOp(","));
                ExpectOp(")");
            }
            s.Output = OutputClause();
            if (Accept("values"))
            {
                s.Rows = new List<List<Expr>>();
                do
                {
                    ExpectOp("(");
                    var row = new List<Expr>();
                    do row.Add(Peek().Is("default") ? NextAsNull() : Expression()); while (AcceptOp(","));
                    ExpectOp(")");
                    s.Rows.Add(row);
                } while (AcceptOp(","));
            }
            else if (Accept("default")) { Expect("values"); s.DefaultValues = true; }
            else s.Query = SelectWithUnions();
            return s;
        }

        Expr NextAsNull() { p++; return new Lit { Value = null }; }

        List<SelectItem> OutputClause()
        {
            if (!Accept("output")) return null;
            var items = new List<SelectItem>();
            do items.Add(SelectItemParse()); while (AcceptOp(","));
            if (Accept("into")) throw new SqlError(40000, 16, "OUTPUT INTO is not supported by this server.");
            return items;
        }

        Stmt Update()
        {
            p++;
            var u = new UpdateStmt();
            if (Accept("top")) u.Top = TopValue();
            u.Target = ObjectName();
            if (Peek().Is("with") && Peek(1).IsOp("(")) SkipHints();
            Expect("set");
            do
            {
                var parts = new List<string> { Name() };
                while (AcceptOp(".")) parts.Add(Name());
                var op = Next();
                Expr val = Expression();
                if (op.Text.Length == 2) val = new Binary { Op = op.Text.Substring(0, 1), Left = new ColRef { Parts = parts.ToArray() }, Right = val };
                else if (!op.IsOp("=")) throw Syntax(op);
                u.Sets.Add((parts[parts.Count - 1], val));
            } while (AcceptOp(","));
            u.Output = OutputClause();
            if (Accept("from")) u.From = FromList();
            if (Accept("where")) u.Where = Expression();
            return u;
        }

        Stmt Delete()
        {
            p++;
            var d = new DeleteStmt();
            if (Accept("top")) d.Top = TopValue();
            Accept("from");
            d.Table = ObjectName();
            if (Peek().Is("with") && Peek(1).IsOp("(")) SkipHints();
            d.Output = OutputClause();
            if (Accept("where")) d.Where = Expression();
            return d;
        }

        Expr TopValue()
        {
            if (AcceptOp("(")) { var e = Expression(); ExpectOp(")"); return e; }
            var t = Next();
            if (t.Kind == TK.Num) return new Lit { Value = long.Parse(t.Text, CultureInfo.InvariantCulture), Type = new SqlType(Kind.BigInt) };
            if (t.Kind == TK.Var) return new VarRef { Name = t.Text.Substring(1) };
            throw Syntax(t);
        }

        void SkipHints()
        {
            p++; ExpectOp("(");
            int depth = 1;
            while (depth > 0 && Peek().Kind != TK.End) { var t = Next(); if (t.IsOp("(")) depth++; if (t.IsOp(")")) depth--; }
        }

        // ---------- SELECT ----------
        public SelectStmt SelectWithUnions()
        {
            var first = SelectCore();
            while (Peek().Is("union") || Peek().Is("except") || Peek().Is("intersect"))
            {
                string op = Next().Text.ToUpperInvariant();
                if (Accept("all")) op += " ALL";
                first.Unions.Add((op, SelectCore()));
            }
            if (Accept("order")) { Expect("by"); first.OrderBy = OrderList(); }
            if (Accept("offset"))
            {
                throw new SqlError(40000, 16, "OFFSET is not supported by this server.");
            }
            if (Accept("for"))
            {
                // Only FOR JSON PATH is read; FOR JSON AUTO and FOR XML, which SQL Server
                // supports, give a syntax error here.
                Expect("json"); Expect("path");
                first.ForJson = true;
                while (AcceptOp(","))
                {
                    if (Accept("without_array_wrapper")) first.WithoutArrayWrapper = true;
                    else if (Accept("include_null_values")) first.IncludeNulls = true;
                    else if (Accept("root")) { first.JsonRoot = "root"; if (AcceptOp("(")) { first.JsonRoot = Next().Text; ExpectOp(")"); } }
                    else throw Syntax(Peek());
                }
            }
            if (Accept("option")) SkipParens();
            return first;
        }

        void SkipParens()
        {
            ExpectOp("(");
            int depth = 1;
            while (depth > 0 && Peek().Kind != TK.End) { var t = Next(); if (t.IsOp("(")) depth++; if (t.IsOp(")")) depth--; }
        }

        SelectStmt SelectCore()
        {
            if (AcceptOp("(")) { var inner = SelectWithUnions(); ExpectOp(")"); return inner; }
            Expect("select");
            var s = new SelectStmt();
            if (Accept("distinct")) s.Distinct = true; else Accept("all");
            // PERCENT and WITH TIES are read but not kept, so TOP (10) PERCENT looks like TOP (10)
            // rows; SQL Server takes that share of the rows and adds ties.
            if (Accept("top")) { s.Top = TopValue(); Accept("percent"); if (Accept("with")) Expect("ties"); }
            do s.Items.Add(SelectItemParse()); while (AcceptOp(","));
            if (Accept("into")) throw new SqlError(40000, 16, "SELECT INTO is not supported by this server.");
            if (Accept("from")) s.From = FromList();
            if (Accept("where")) s.Where = Expression();
            if (Accept("group")) { Expect("by"); do s.GroupBy.Add(Expression()); while (AcceptOp(",")); }
            if (Accept("having")) s.Having = Expression();
            return s;
        }

        SelectItem SelectItemParse()
        {
            var t = Peek();
            if (t.IsOp("*")) { p++; return new SelectItem { Expr = new Star() }; }
            if ((t.Kind == TK.Ident || t.Kind == TK.QIdent) && Peek(1).IsOp(".") && Peek(2).IsOp("*")) { p += 3; return new SelectItem { Expr = new Star { Qualifier = t.Text } }; }
            if (t.Kind == TK.Var && Peek(1).IsOp("=")) { p += 2; return new SelectItem { AssignVar = t.Text.Substring(1), Expr = Expression() }; }
            if ((t.Kind == TK.QIdent || t.Kind == TK.Ident && !Reserved.Contains(t.Text) || t.Kind == TK.Str) && Peek(1).IsOp("=")) { p += 2; return new SelectItem { Alias = t.Text, Expr = Expression() }; }
            var item = new SelectItem { Expr = Expression() };
            if (Accept("as")) item.Alias = Next().Text;
            else if (IsName(Peek()) || Peek().Kind == TK.Str) item.Alias = Next().Text;
            return item;
        }

        List<(Expr, bool)> OrderList()
        {
            var list = new List<(Expr, bool)>();
            do
            {
                var e = Expression();
                bool desc = Accept("desc"); if (!desc) Accept("asc");
                list.Add((e, desc));
            } while (AcceptOp(","));
            return list;
        }

        List<Source> FromList()
        {
            var list = new List<Source>();
            do list.Add(JoinedSource()); while (AcceptOp(","));
            return list;
        }

        Source JoinedSource()
        {
            var left = PrimarySource();
            while (true)
            {
                string type = null;
                if (Accept("join")) type = "INNER";
                else if (Peek().Is("inner") && Peek(1).Is("join")) { p += 2; type = "INNER"; }
                else if (Peek().Is("left") || Peek().Is("right") || Peek().Is("full"))
                {
                    type = Next().Text.ToUpperInvariant(); Accept("outer"); Expect("join");
                }
                else if (Peek().Is("cross") && Peek(1).Is("join")) { p += 2; type = "CROSS"; }
                else if ((Peek().Is("cross") || Peek().Is("outer")) && Peek(1).Is("apply")) { type = Next().Text.ToUpperInvariant() + " APPLY"; p++; }
                if (type == null) return left;
                var right = PrimarySource();
                Expr on = null;
                if (type == "INNER" || type == "LEFT" || type == "RIGHT" || type == "FULL") { Expect("on"); on = Expression(); }
                left = new JoinSource { Left = left, Right = right, Type = type, On = on };
            }
        }

        Source PrimarySource()
        {
            Source s;
            if (Peek().IsOp("("))
            {
                if (Peek(1).Is("select") || Peek(1).IsOp("("))
                {
                    p++;
                    var q = SelectWithUnions(); ExpectOp(")");
                    s = new DerivedSource { Query = q };
                }
                else { p++; s = JoinedSource(); ExpectOp(")"); return s; }
            }
            else
            {
                // Schemas other than sys and INFORMATION_SCHEMA are dropped, so s1.x and s2.x name
                // the same table here; SQL Server keeps them apart.
                string name = ObjectName(out string schema);
                if (schema != null && (schema.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase) || schema.Equals("sys", StringComparison.OrdinalIgnoreCase)))
                    name = schema.ToLowerInvariant() + "." + name.ToLowerInvariant();
                s = new TableSource { Name = name };
            }
            if (Accept("as")) s.Alias = Name();
            else if (IsName(Peek()) && !Peek().Is("with")) s.Alias = Name();
            if (Peek().Is("with") && Peek(1).IsOp("(")) SkipHints();
            else if (Peek().IsOp("(") && (Peek(1).Is("nolock") || Peek(1).Is("readpast") || Peek(1).Is("nowait") || Peek(1).Is("updlock") || Peek(1).Is("rowlock") || Peek(1).Is("holdlock"))) SkipParens();
            return s;
        }

        // ---------- expressions ----------
        public Expr Expression() => Or();

        Expr Or()
        {
            var e = And();
            while (Accept("or")) e = new Binary { Op = "OR", Left = e, Right = And() };
            return e;
        }

        Expr And()
        {
            var e = Not();
            while (Accept("and")) e = new Binary { Op = "AND", Left = e, Right = Not() };
            return e;
        }

        Expr Not()
        {
            if (Accept("not")) return new Unary { Op = "NOT", Value = Not() };
            return Predicate();
        }

        Expr Predicate()
        {
            if (Accept("exists")) { ExpectOp("("); var q = SelectWithUnions(); ExpectOp(")"); return new Exists { Query = q }; }
            var e = Additive();
            while (true)
            {
                var t = Peek();
                if (t.Kind == TK.Op && (t.Text == "=" || t.Text == "<>" || t.Text == "!=" || t.Text == "<" || t.Text == ">" || t.Text == "<=" || t.Text == ">=" || t.Text == "!<" || t.Text == "!>"))
                {
                    p++;
                    string op = t.Text == "!=" ? "<>" : t.Text == "!<" ? ">=" : t.Text == "!>" ? "<=" : t.Text;
                    e = new Binary { Op = op, Left = e, Right = Additive() };
                    continue;
                }
                bool not = false;
                if (t.Is("not") && (Peek(1).Is("in") || Peek(1).Is("like") || Peek(1).Is("between"))) { p++; not = true; t = Peek(); }
                if (t.Is("is")) { p++; bool n = Accept("not"); Expect("null"); e = new IsNull { Value = e, Not = n }; continue; }
                if (t.Is("in"))
                {
                    p++; ExpectOp("(");
                    var ie = new InExpr { Value = e, Not = not };
                    if (Peek().Is("select")) ie.Query = SelectWithUnions();
                    else { ie.List = new List<Expr>(); do ie.List.Add(Expression()); while (AcceptOp(",")); }
                    ExpectOp(")");
                    e = ie; continue;
                }
                // The ESCAPE character is parsed and dropped; SQL Server uses it to match %, _ and
                // [ literally.
                if (t.Is("like")) { p++; var l = new Like { Value = e, Pattern = Additive(), Not = not }; if (Accept("escape")) Additive(); e = l; continue; }
                if (t.Is("between")) { p++; var lo = Additive(); Expect("and"); e = new Between { Value = e, Low = lo, High = Additive(), Not = not }; continue; }
                return e;
            }
        }

        Expr Additive()
        {
            var e = Multiplicative();
            while (Peek().IsOp("+") || Peek().IsOp("-") || Peek().IsOp("&") || Peek().IsOp("|") || Peek().IsOp("^"))
                e = new Binary { Op = Next().Text, Left = e, Right = Multiplicative() };
            return e;
        }

        Expr Multiplicative()
        {
            var e = UnaryExpr();
            while (Peek().IsOp("*") || Peek().IsOp("/") || Peek().IsOp("%"))
                e = new Binary { Op = Next().Text, Left = e, Right = UnaryExpr() };
            return e;
        }

        Expr UnaryExpr()
        {
            if (AcceptOp("-")) { var v = UnaryExpr(); if (v is Lit l && l.Value is long n) return new Lit { Value = -n, Type = l.Type }; if (v is Lit d && d.Value is double x) return new Lit { Value = -x, Type = d.Type }; return new Unary { Op = "-", Value = v }; }
            if (AcceptOp("+")) return UnaryExpr();
            if (AcceptOp("~")) return new Unary { Op = "~", Value = UnaryExpr() };
            var e = Primary();
            while (Peek().Is("collate")) { p++; Name(); }
            return e;
        }

        static readonly HashSet<string> DateParts = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "year","yy","yyyy","quarter","qq","q","month","mm","m","dayofyear","dy","y","day","dd","d","week","wk","ww","weekday","dw","hour","hh","minute","mi","n","second","ss","s","millisecond","ms" };

        Expr Primary()
        {
            var t = Next();
            switch (t.Kind)
            {
                case TK.Num:
                    if (t.Text.Contains(".") || t.Text.Contains("e") || t.Text.Contains("E"))
                    {
                        double dv = double.Parse(t.Text, CultureInfo.InvariantCulture);
                        // A decimal literal gets precision 38, its written scale and a double
                        // value: 1.50 gives decimal(38,2), where SQL Server types it numeric(3,2)
                        // and keeps every digit.
                        int scale = t.Text.Contains(".") && !t.Text.ToLowerInvariant().Contains("e") ? t.Text.Length - t.Text.IndexOf('.') - 1 : 0;
                        return new Lit { Value = dv, Type = t.Text.ToLowerInvariant().Contains("e") ? new SqlType(Kind.Float) : new SqlType(Kind.Decimal, 38, (byte)scale) };
                    }
                    // Integers above int range become bigint and those beyond long range throw an
                    // OverflowException; SQL Server types both as numeric.
                    long lv = long.Parse(t.Text, CultureInfo.InvariantCulture);
                    return new Lit { Value = lv, Type = new SqlType(lv > int.MaxValue ? Kind.BigInt : Kind.Int) };
                case TK.Str: return new Lit { Value = t.Text, Type = new SqlType(Kind.NVarChar) };
                case TK.Bin:
                    {
                        // An odd count of hex digits loses its last digit; SQL Server pads on the
                        // left, reading 0x123 as 0x0123.
                        var b = new byte[t.Text.Length / 2];
                        for (int i = 0; i < b.Length; i++) b[i] = byte.Parse(t.Text.Substring(i * 2, 2), NumberStyles.HexNumber);
                        return new Lit { Value = b, Type = new SqlType(Kind.VarBinary) };
                    }
                case TK.Var: return new VarRef { Name = t.Text.Substring(1) };
                case TK.Op:
                    if (t.Text == "(")
                    {
                        if (Peek().Is("select") || (Peek().IsOp("(") && Peek(1).Is("select")))
                        {
                            var q = SelectWithUnions(); ExpectOp(")");
                            return new SubQuery { Query = q };
                        }
                        var e = Expression(); ExpectOp(")");
                        return e;
                    }
                    if (t.Text == "*") return new Star();
                    throw Syntax(t);
                case TK.QIdent:
                case TK.Ident:
                    {
                        if (t.Kind == TK.Ident)
                        {
                            if (t.Is("null")) return new Lit { Value = null, Type = SqlType.Unknown };
                            if (t.Is("case")) return Case();
                            // TRY_CAST and TRY_CONVERT give the same node as CAST and CONVERT, so
                            // the tree cannot ask for NULL on a failed conversion as SQL Server
                            // does.
                            if (t.Is("cast") || t.Is("try_cast"))
                            {
                                ExpectOp("("); var v = Expression(); Expect("as"); var tn = TypeName(); ExpectOp(")");
                                return new CastExpr { Value = v, TypeName = tn };
                            }
                            if (t.Is("convert") || t.Is("try_convert"))
                            {
                                ExpectOp("("); var tn = TypeName(); ExpectOp(","); var v = Expression();
                                if (AcceptOp(",")) Expression();
                                ExpectOp(")");
                                return new CastExpr { Value = v, TypeName = tn };
                            }
                            if (t.Is("current_timestamp")) return new Call { Name = "GETDATE" };
                            if (t.Kind == TK.Ident && Reserved.Contains(t.Text) && !Peek().IsOp("(") && !t.Is("left") && !t.Is("right")) throw Syntax(t);
                        }
                        var parts = new List<string> { t.Text };
                        while (Peek().IsOp(".") && !Peek(1).IsOp("*")) { p++; parts.Add(Name()); }
                        if (Peek().IsOp("(") && t.Kind == TK.Ident)
                        {
                            p++;
                            var c = new Call { Name = parts[parts.Count - 1].ToUpperInvariant() };
                            if ((c.Name == "DATEADD" || c.Name == "DATEDIFF" || c.Name == "DATEPART" || c.Name == "DATENAME") && DateParts.Contains(Peek().Text))
                            { c.DatePart = Next().Text.ToLowerInvariant(); ExpectOp(","); }
                            if (!Peek().IsOp(")"))
                            {
                                if (Accept("distinct")) c.Distinct = true; else Accept("all");
                                do c.Args.Add(Expression()); while (AcceptOp(","));
                            }
                            ExpectOp(")");
                            if (Peek().Is("over")) throw new SqlError(40000, 16, "Window functions are not supported by this server.");
                            return c;
                        }
                        return new ColRef { Parts = parts.ToArray() };
                    }
                default:
                    throw Syntax(t);
            }
        }

        Expr Case()
        {
            var c = new CaseExpr();
            if (!Peek().Is("when")) c.Operand = Expression();
            while (Accept("when")) { var w = Expression(); Expect("then"); c.Whens.Add((w, Expression())); }
            if (Accept("else")) c.Else = Expression();
            Expect("end");
            return c;
        }
    }
}
