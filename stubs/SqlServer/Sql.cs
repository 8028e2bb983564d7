// T-SQL text for the SQL Server stand-in: tokens, statements (with IF / WHILE / BEGIN..END),
// and the rewrite of one statement's tokens into SQLite's dialect.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn;

/// <summary>
/// Turns T-SQL text into tokens, splits the tokens into statements and IF / WHILE / BEGIN..END
/// nodes, and rewrites one statement's tokens into SQLite's dialect. Lex feeds Parse. A Rewriter
/// then passes each statement through Clean, Names, Funcs, Top and Fix, and Sql.Text prints the
/// result. Along the way the Rewriter asks the session about user functions, schemas, row count and
/// last identity, and it gathers the variable names it meets into Vars.
/// </summary>
enum K { W, Q, S, N, V, P }

/// A token: W word, Q quoted name ([x] or "x"), S string, N number, V @variable, P punctuation.
sealed class T
{
    public K k; public string s; public int pos; public bool gen;
    public T(K k, string s, int pos = -1) { this.k = k; this.s = s; this.pos = pos; gen = pos < 0; }
    public bool Is(string w) => k == K.W && string.Equals(s, w, StringComparison.OrdinalIgnoreCase);
    public bool IsP(string p) => k == K.P && s == p;
    public string U => s.ToUpperInvariant();
    public bool IsName => k == K.Q || (k == K.W && !Sql.Keywords.Contains(U));
    public override string ToString() => s;
}

abstract class Node { }
sealed class Stmt : Node { public List<T> t; }
sealed class IfN : Node { public List<T> cond; public Node then, els; }
sealed class WhileN : Node { public List<T> cond; public Node body; }
sealed class Blk : Node { public List<Node> body = new(); }
sealed class Raw : Node { public List<T> t; public string text; }

static class Sql
{
    public static readonly HashSet<string> Keywords = new(StringComparer.OrdinalIgnoreCase) {
        "SELECT","FROM","WHERE","AND","OR","NOT","WHEN","THEN","ELSE","END","AS","ON","IS","IN","LIKE","BETWEEN","CASE",
        "ORDER","GROUP","BY","HAVING","SET","VALUES","INTO","UNION","ALL","DISTINCT","TOP","JOIN","INNER","LEFT","RIGHT",
        "OUTER","CROSS","FULL","EXISTS","NULL","DESC","ASC","ESCAPE","INSERT","UPDATE","DELETE","CREATE","ALTER","DROP",
        "TABLE","WITH","USE","IF","BEGIN","DECLARE","EXEC","EXECUTE","PRINT","RETURN","WHILE","UNIQUE","PRIMARY","KEY",
        "DEFAULT","CONSTRAINT","EXCEPT","INTERSECT","LIMIT","PERCENT","OFFSET" };
    static readonly HashSet<string> Starters = new(StringComparer.OrdinalIgnoreCase) {
        "SELECT","INSERT","UPDATE","DELETE","CREATE","ALTER","DROP","USE","IF","ELSE","WHILE","BEGIN","END","DECLARE","SET",
        "EXEC","EXECUTE","PRINT","RETURN","TRUNCATE","GO","BREAK","CONTINUE","GRANT","DISABLE","ENABLE","COMMIT","ROLLBACK" };

    // ---- tokens ----
    static bool IdStart(char c) => char.IsLetter(c) || c == '_' || c == '#';
    static bool IdChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$';

    public static List<T> Lex(string q)
    {
        var r = new List<T>();
        int i = 0, n = q.Length;
        while (i < n)
        {
            char c = q[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < n && q[i + 1] == '-') { while (i < n && q[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < n && q[i + 1] == '*')
            {
                int d = 0;
                do
                {
                    if (q[i] == '/' && i + 1 < n && q[i + 1] == '*') { d++; i += 2; }
                    else if (q[i] == '*' && i + 1 < n && q[i + 1] == '/') { d--; i += 2; }
                    else i++;
                } while (d > 0 && i < n);
                continue;
            }
            int st = i;
            // The N prefix is dropped, so N'x' gives the same string token as 'x', whereas SQL
            // Server types the first as nvarchar and the second as varchar.
            if ((c == 'N' || c == 'n') && i + 1 < n && q[i + 1] == '\'') { i++; c = '\''; }
            if (c == '\'' || c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : c;
                var sb = new StringBuilder();
                i++;
                while (i < n)
                {
                    if (q[i] == close) { if (i + 1 < n && q[i + 1] == close) { sb.Append(close); i += 2; } else { i++; break; } }
                    else sb.Append(q[i++]);
                }
                r.Add(new T(c == '\'' ? K.S : K.Q, sb.ToString(), st));
                continue;
            }
            if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(q[i + 1])))
            {
                if (c == '0' && i + 1 < n && (q[i + 1] == 'x' || q[i + 1] == 'X'))
                {
                    i += 2;
                    while (i < n && Uri.IsHexDigit(q[i])) i++;
                    r.Add(new T(K.N, "X'" + q.Substring(st + 2, i - st - 2) + "'", st));
                    continue;
                }
                while (i < n && (char.IsDigit(q[i]) || q[i] == '.')) i++;
                if (i < n && (q[i] == 'e' || q[i] == 'E') && i + 1 < n && (char.IsDigit(q[i + 1]) || ((q[i + 1] == '+' || q[i + 1] == '-') && i + 2 < n && char.IsDigit(q[i + 2]))))
                { i += 2; while (i < n && char.IsDigit(q[i])) i++; }
                r.Add(new T(K.N, q.Substring(st, i - st), st));
                continue;
            }
            if (c == '@')
            {
                i++;
                while (i < n && (IdChar(q[i]) || q[i] == '@')) i++;
                r.Add(new T(K.V, q.Substring(st, i - st), st));
                continue;
            }
            if (IdStart(c))
            {
                while (i < n && IdChar(q[i])) i++;
                r.Add(new T(K.W, q.Substring(st, i - st), st));
                continue;
            }
            string two = i + 1 < n ? q.Substring(i, 2) : "";
            if (two is "<=" or ">=" or "<>" or "!=" or "!<" or "!>" or "||" or "+=" or "-=" or "*=" or "/=")
            { r.Add(new T(K.P, two, st)); i += 2; continue; }
            r.Add(new T(K.P, c.ToString(), st));
            i++;
        }
        return r;
    }

    // ---- statements ----
    public static List<Node> Parse(string src)
    {
        var p = new Parser { t = Lex(src), src = src };
        var r = new List<Node>();
        while (true) { p.Skip(); if (p.i >= p.t.Count) break; r.Add(p.One()); }
        return r;
    }

    sealed class Parser
    {
        public List<T> t; public string src; public int i;
        public void Skip() { while (i < t.Count && t[i].IsP(";")) i++; }
        T At(int k) => k < t.Count ? t[k] : new T(K.P, "");

        public Node One()
        {
            Skip();
            var f = t[i];
            if (f.Is("IF"))
            {
                i++;
                var n = new IfN { cond = Until(true) };
                Skip();
                n.then = i < t.Count ? One() : new Blk();
                int save = i;
                Skip();
                if (i < t.Count && t[i].Is("ELSE")) { i++; n.els = One(); } else i = save;
                return n;
            }
            if (f.Is("WHILE")) { i++; var n = new WhileN { cond = Until(true) }; n.body = One(); return n; }
            if (f.Is("BEGIN") && !(At(i + 1).Is("TRAN") || At(i + 1).Is("TRANSACTION") || At(i + 1).Is("DISTRIBUTED")))
            {
                i++;
                bool tr = At(i).Is("TRY");
                if (tr) i++;
                var b = new Blk();
                while (true)
                {
                    Skip();
                    if (i >= t.Count) break;
                    if (t[i].Is("END"))
                    {
                        i++;
                        // A CATCH block that follows END TRY is skipped whole and never becomes
                        // part of the tree, so it never runs here, unlike SQL Server, which runs
                        // it when the TRY block raises an error.
                        if (tr && At(i).Is("TRY")) { i++; Skip(); if (At(i).Is("BEGIN") && At(i + 1).Is("CATCH")) { while (i < t.Count && !(t[i].Is("END") && At(i + 1).Is("CATCH"))) i++; i += 2; } }
                        break;
                    }
                    b.body.Add(One());
                }
                return b;
            }
            if ((f.Is("CREATE") || f.Is("ALTER")) && (At(i + 1).Is("FUNCTION") || At(i + 1).Is("PROCEDURE") || At(i + 1).Is("PROC") || At(i + 1).Is("TRIGGER")))
            {
                var raw = new Raw { t = t.GetRange(i, t.Count - i), text = src.Substring(f.pos) };
                i = t.Count;
                return raw;
            }
            return new Stmt { t = Until(false) };
        }

        /// The tokens of one statement (or of an IF / WHILE condition) up to where the next starts.
        List<T> Until(bool cond)
        {
            var r = new List<T>();
            int depth = 0, cas = 0;
            string head = cond ? "" : t[i].U;
            bool seenSel = false, seenSet = false;
            while (i < t.Count)
            {
                var x = t[i];
                if (x.IsP("(")) depth++;
                else if (x.IsP(")")) depth = Math.Max(0, depth - 1);
                else if (depth == 0 && x.IsP(";")) break;
                else if (depth == 0 && x.k == K.W)
                {
                    string u = x.U;
                    if (u == "CASE") cas++;
                    else if (u == "END" && cas > 0) cas--;
                    else if (r.Count > 0 && Starters.Contains(u))
                    {
                        var prev = r[^1];
                        bool cont = u switch
                        {
                            "SELECT" => (head == "INSERT" && !seenSel) || prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT") || prev.Is("FOR") || prev.Is("AS"),
                            "SET" => head == "UPDATE" && !seenSet,
                            "ALTER" => At(i + 1).Is("COLUMN"),
                            "DROP" => head == "ALTER",
                            "IF" => prev.Is("TABLE") || prev.Is("VIEW") || prev.Is("INDEX") || prev.Is("PROCEDURE") || prev.Is("FUNCTION") || prev.Is("DROP"),
                            "INSERT" or "UPDATE" or "DELETE" => prev.Is("ON") || prev.Is("FOR") || prev.Is("AFTER") || prev.IsP(","),
                            "EXEC" or "EXECUTE" => head == "INSERT",
                            "ENABLE" or "DISABLE" => head == "ALTER",
                            _ => false
                        };
                        if (!cont) break;
                        if (u == "SELECT") seenSel = true;
                        if (u == "SET") seenSet = true;
                    }
                    if (u == "VALUES") seenSel = true;
                }
                r.Add(x);
                i++;
            }
            if (r.Count == 0 && i < t.Count && !cond) r.Add(t[i++]);
            return r;
        }
    }

    // ---- helpers on token lists ----
    public static int Match(List<T> a, int open)
    {
        int d = 0;
        for (int j = open; j < a.Count; j++)
        {
            if (a[j].IsP("(")) d++;
            else if (a[j].IsP(")") && --d == 0) return j;
        }
        return a.Count - 1;
    }
    /// Splits a range at top-level commas.
    public static List<List<T>> Split(List<T> a, int s, int e)
    {
        var r = new List<List<T>>(); var cur = new List<T>(); int d = 0;
        for (int j = s; j < e; j++)
        {
            if (a[j].IsP("(")) d++;
            else if (a[j].IsP(")")) d--;
            if (d == 0 && a[j].IsP(",")) { r.Add(cur); cur = new List<T>(); continue; }
            cur.Add(a[j]);
        }
        if (cur.Count > 0) r.Add(cur);
        return r;
    }
    public static string Q(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";
    public static string Lit(string s) => s == null ? "NULL" : "'" + s.Replace("'", "''") + "'";
    public static string VarKey(string v) => v.TrimStart('@').ToUpperInvariant();
    public static string Text(IEnumerable<T> a) => string.Join(" ", a.Select(Emit));
    public static string Emit(T x) => x.k switch
    {
        K.Q => Q(x.s),
        K.S => Lit(x.s),
        K.V => "@" + VarKey(x.s),
        K.W when !x.gen && SqliteOnly.Contains(x.s) => Q(x.s),
        _ => x.s
    };
    static readonly HashSet<string> SqliteOnly = new(StringComparer.OrdinalIgnoreCase) {
        "ABORT","ACTION","ANALYZE","ATTACH","AUTOINCREMENT","CONFLICT","DEFERRED","DETACH","EXCLUSIVE","FAIL","GLOB","IGNORE",
        "IMMEDIATE","INDEXED","INITIALLY","INSTEAD","NO","NOTHING","NOTNULL","PLAN","PRAGMA","QUERY","RAISE","REGEXP","REINDEX",
        "RENAME","SAVEPOINT","TEMP","TEMPORARY","VACUUM","VIRTUAL","WITHOUT","ISNULL" };
    public static T W(string s) => new T(K.W, s);
    public static T P(string s) => new T(K.P, s);
    public static T S(string s) => new T(K.S, s);
}

/// Rewrites one statement's tokens into SQLite's dialect for a session.
sealed class Rewriter
{
    readonly Session ses;
    public readonly List<string> Vars = new();
    public bool Qualify = true;
    public Rewriter(Session s) { ses = s; }

    static readonly HashSet<string> Hints = new(StringComparer.OrdinalIgnoreCase) {
        "NOLOCK","ROWLOCK","UPDLOCK","HOLDLOCK","READUNCOMMITTED","READCOMMITTED","READPAST","TABLOCK","TABLOCKX","XLOCK",
        "PAGLOCK","NOWAIT","INDEX","PAD_INDEX","STATISTICS_NORECOMPUTE","IGNORE_DUP_KEY","ALLOW_ROW_LOCKS","ALLOW_PAGE_LOCKS",
        "FILLFACTOR","DATA_COMPRESSION","SORT_IN_TEMPDB","ONLINE","DROP_EXISTING","OPTIMIZE_FOR_SEQUENTIAL_KEY","SERIALIZABLE","REPEATABLEREAD" };
    static readonly Dictionary<string, string> IsViews = new(StringComparer.OrdinalIgnoreCase) {
        ["TABLES"] = "__IS_TABLES", ["COLUMNS"] = "__IS_COLUMNS", ["ROUTINES"] = "__IS_ROUTINES", ["VIEWS"] = "__IS_VIEWS" };
    static readonly Dictionary<string, string> SysViews = new(StringComparer.OrdinalIgnoreCase) {
        ["PROCEDURES"] = "__SYS_PROCEDURES", ["KEY_CONSTRAINTS"] = "__SYS_KEY_CONSTRAINTS", ["OBJECTS"] = "__SYS_OBJECTS",
        ["SYSOBJECTS"] = "__SYS_OBJECTS", ["TRIGGERS"] = "__SYS_TRIGGERS", ["TABLES"] = "__SYS_TABLES" };
    public const string Mark = "\u0001";

    public string Run(List<T> input) => Sql.Text(Tokens(input));

    public List<T> Tokens(List<T> input)
    {
        var a = Clean(input);
        a = Names(a);
        a = Funcs(a);
        Top(a);
        a = Fix(a, 0, a.Count);
        foreach (var x in a) if (x.k == K.V && !Vars.Contains(Sql.VarKey(x.s))) Vars.Add(Sql.VarKey(x.s));
        return a;
    }

    /// Drops table hints, COLLATE, filegroups and CLUSTERED.
    public static List<T> Clean(List<T> a)
    {
        var r = new List<T>();
        for (int i = 0; i < a.Count; i++)
        {
            var x = a[i];
            if (x.Is("WITH") && i + 2 < a.Count && a[i + 1].IsP("(") && (a[i + 2].k == K.W && Hints.Contains(a[i + 2].s)))
            { i = Sql.Match(a, i + 1); continue; }
            if (x.IsP("(") && i + 2 < a.Count && a[i + 1].Is("NOLOCK") && a[i + 2].IsP(")")) { i += 2; continue; }
            // The COLLATE keyword and the collation name after it are dropped, so the named
            // collation has no effect here, unlike SQL Server.
            if (x.Is("COLLATE") && i + 1 < a.Count) { i++; continue; }
            if ((x.Is("ON") || x.Is("TEXTIMAGE_ON")) && i + 1 < a.Count && (a[i + 1].Is("PRIMARY") || (a[i + 1].k == K.Q && a[i + 1].s.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase))) && (i + 2 >= a.Count || !a[i + 2].Is("KEY")))
            { i++; continue; }
            if (x.Is("CLUSTERED") || x.Is("NONCLUSTERED")) continue;
            // SQL Server has no empty IN list (SQLite takes it as false).
            if (x.Is("IN") && i + 2 < a.Count && a[i + 1].IsP("(") && a[i + 2].IsP(")")) throw new SqlErr(102, "Incorrect syntax near ')'.");
            r.Add(x);
        }
        return r;
    }

    /// Multi-part names: db..t / db.dbo.t / dbo.t, INFORMATION_SCHEMA and sys views; and, in
    /// FROM / JOIN / INTO / UPDATE, one-part table names are kept to the current database.
    List<T> Names(List<T> a)
    {
        var r = new List<T>();
        bool expect = false;
        var fromAt = new Stack<int>();
        int depth = 0, from = -1;
        for (int i = 0; i < a.Count; i++)
        {
            var x = a[i];
            if (x.IsP("(")) { fromAt.Push(from); from = -1; depth++; r.Add(x); expect = false; continue; }
            if (x.IsP(")")) { from = fromAt.Count > 0 ? fromAt.Pop() : -1; depth--; r.Add(x); expect = false; continue; }
            if (x.k == K.W && !x.IsName)
            {
                string u = x.U;
                if (u is "FROM" or "JOIN" or "INTO" || (u == "UPDATE" && i == 0)) { expect = true; if (u == "FROM") from = depth; r.Add(x); continue; }
                if (u is "WHERE" or "GROUP" or "ORDER" or "HAVING" or "UNION" or "ON" or "SET" or "VALUES" or "SELECT" or "EXCEPT" or "INTERSECT") from = -1;
            }
            if (x.IsP(",") && from == depth) { expect = true; r.Add(x); continue; }
            if (x.IsName)
            {
                var parts = new List<string> { x.s };
                int j = i;
                while (j + 2 < a.Count && a[j + 1].IsP(".") && (a[j + 2].k == K.Q || a[j + 2].k == K.W || a[j + 2].IsP(".")))
                {
                    if (a[j + 2].IsP(".")) { parts.Add(""); j += 1; continue; }
                    parts.Add(a[j + 2].s); j += 2;
                }
                bool call = j + 1 < a.Count && a[j + 1].IsP("(");
                r.AddRange(Resolve(parts, x, call, expect && Qualify));
                i = j;
                expect = false;
                continue;
            }
            expect = false;
            r.Add(x);
        }
        return r;
    }

    List<T> Resolve(List<string> p, T orig, bool call, bool table)
    {
        string last = p[^1];
        static List<T> View(string v) => new List<T> { Sql.W("temp"), Sql.P("."), new T(K.Q, v) };
        static bool Eq(string a, string b) => a.Equals(b, StringComparison.OrdinalIgnoreCase);
        if (p.Count >= 2 && Eq(p[^2], "INFORMATION_SCHEMA") && IsViews.TryGetValue(last, out var v)) return View(v);
        if (p.Count >= 2 && Eq(p[^2], "sys") && SysViews.TryGetValue(last, out v)) return View(v);
        if (Eq(last, "sysobjects") && (p.Count == 1 || Eq(p[^2], "dbo"))) return View("__SYS_OBJECTS");
        if (p.Count >= 2 && Eq(p[0], "dbo")) p.RemoveAt(0);
        if (call)
        {
            if (ses.IsUserFunction(last)) return new List<T> { Sql.W("__call"), Sql.P("("), Sql.S(last), Sql.P(Mark) };
            return new List<T> { p.Count == 1 && orig.s == last ? orig : new T(K.Q, last) };
        }
        if (p.Count == 1 && table && (Eq(last, "inserted") || Eq(last, "deleted"))) return View(last.ToLowerInvariant());
        if (p.Count == 1)
            return table && !last.StartsWith("#") ? new List<T> { Sql.W("main"), Sql.P("."), new T(K.Q, last) } : new List<T> { orig.s == last ? orig : new T(K.Q, last) };
        var r = new List<T>();
        int k0 = 0;
        if (p.Count >= 3) { r.Add(Sql.W(ses.SchemaOf(p[0]))); k0 = 2; }
        for (int k = k0; k < p.Count; k++) { if (r.Count > 0) r.Add(Sql.P(".")); r.Add(new T(K.Q, p[k])); }
        return r;
    }

    /// Functions and system values that SQLite spells differently.
    List<T> Funcs(List<T> a)
    {
        var r = new List<T>();
        for (int i = 0; i < a.Count; i++)
        {
            var x = a[i];
            bool call = i + 1 < a.Count && a[i + 1].IsP("(");
            if (x.k == K.P && x.s == Mark) { i++; if (i + 1 < a.Count && !a[i + 1].IsP(")")) r.Add(Sql.P(",")); continue; } // __call('f', args
            if (x.k == K.W && call)
            {
                string u = x.U;
                if (u == "ISNULL") { r.Add(Sql.W("IFNULL")); continue; }
                if (u == "LEFT" || u == "RIGHT") { r.Add(Sql.W("__" + u.ToLowerInvariant())); continue; }
                if (u == "SUBSTRING") { r.Add(Sql.W("substr")); continue; }
                if (u == "LEN" || u == "CHARINDEX") { r.Add(Sql.W(u)); continue; }
                // Both functions give the session's last identity and ignore their argument,
                // unlike SQL Server, where IDENT_CURRENT gives the last identity of the named
                // table from any session.
                if (u is "SCOPE_IDENTITY" or "IDENT_CURRENT") { int e = Sql.Match(a, i + 1); r.Add(Ident()); i = e; continue; }
                if (u is "DATEDIFF" or "DATEADD" or "DATEPART" or "DATENAME" && i + 3 < a.Count && a[i + 2].k == K.W && a[i + 3].IsP(","))
                { r.Add(x); r.Add(a[i + 1]); r.Add(Sql.S(a[i + 2].s)); i += 2; continue; }
                if (u is "CONVERT" or "TRY_CONVERT")
                {
                    int j = i + 2;
                    string type = TypeAt(a, ref j);
                    r.Add(Sql.W("__conv")); r.Add(Sql.P("(")); r.Add(Sql.S(type));
                    i = j - 1; // next token is ',' and the rest follows as arguments
                    continue;
                }
                if (u is "CAST" or "TRY_CAST")
                {
                    int e = Sql.Match(a, i + 1), d = 0, asAt = -1;
                    for (int j = i + 2; j < e; j++)
                    {
                        if (a[j].IsP("(")) d++; else if (a[j].IsP(")")) d--;
                        else if (d == 0 && a[j].Is("AS")) asAt = j;
                    }
                    if (asAt > 0)
                    {
                        int j = asAt + 1;
                        string type = TypeAt(a, ref j);
                        var inner = Funcs(a.GetRange(i + 2, asAt - i - 2));
                        r.Add(Sql.W("__conv")); r.Add(Sql.P("(")); r.Add(Sql.S(type)); r.Add(Sql.P(","));
                        r.AddRange(inner); r.Add(Sql.P(")"));
                        i = e;
                        continue;
                    }
                }
            }
            // Here @@SPID is always 51 and @@VERSION and @@SERVERNAME are fixed text. Any @@ value
            // not listed, such as @@ERROR or @@TRANCOUNT, is always 0, unlike SQL Server, which
            // reports the real session state.
            if (x.k == K.V && x.s.StartsWith("@@"))
            {
                string u = x.U;
                r.Add(u switch
                {
                    "@@IDENTITY" => Ident(),
                    "@@ROWCOUNT" => new T(K.N, ses.RowCount.ToString()),
                    "@@VERSION" => Sql.S("Microsoft SQL Server 2012 (stand-in on SQLite)"),
                    "@@SERVERNAME" => Sql.S("STANDIN"),
                    "@@SPID" => new T(K.N, "51"),
                    "@@FETCH_STATUS" => new T(K.N, ses.FetchStatus.ToString()),
                    _ => new T(K.N, "0")
                });
                continue;
            }
            if (x.Is("CURRENT_TIMESTAMP")) { r.Add(Sql.W("getdate")); r.Add(Sql.P("(")); r.Add(Sql.P(")")); continue; }
            r.Add(x);
        }
        return r;
    }
    T Ident() => ses.LastIdent.HasValue ? new T(K.N, ses.LastIdent.Value.ToString()) : Sql.W("NULL");

    /// A type name at a[j] (with its arguments), j left after it.
    public static string TypeAt(List<T> a, ref int j)
    {
        var sb = new StringBuilder(a[j].s.ToUpperInvariant());
        j++;
        while (j < a.Count && a[j].k == K.W && (a[j].Is("VARYING") || a[j].Is("PRECISION"))) sb.Append(' ').Append(a[j++].U);
        if (j < a.Count && a[j].IsP("("))
        {
            int e = Sql.Match(a, j);
            sb.Append('(');
            for (int k = j + 1; k < e; k++) sb.Append(a[k].U == "MAX" ? "-1" : a[k].s);
            sb.Append(')');
            j = e + 1;
        }
        return sb.ToString();
    }

    /// TOP n → LIMIT n at the end of that SELECT.
    static void Top(List<T> a)
    {
        for (int i = a.Count - 1; i > 0; i--)
        {
            if (!a[i].Is("TOP") || !(a[i - 1].Is("SELECT") || a[i - 1].Is("DISTINCT") || a[i - 1].Is("ALL"))) continue;
            int k = i + 1;
            List<T> n;
            if (k < a.Count && a[k].IsP("(")) { int e = Sql.Match(a, k); n = a.GetRange(k, e - k + 1); k = e + 1; }
            else if (k < a.Count) { n = new List<T> { a[k] }; k++; }
            else continue;
            // With PERCENT the TOP is removed and no LIMIT is added, so every row comes back. WITH
            // TIES is also removed, so tied rows past the n-th are cut. SQL Server does neither.
            bool pct = k < a.Count && a[k].Is("PERCENT");
            if (pct) k++;
            if (k + 1 < a.Count && a[k].Is("WITH") && a[k + 1].Is("TIES")) k += 2;
            int d = 0, end = a.Count;
            for (int j = k; j < a.Count; j++)
            {
                if (a[j].IsP("(")) d++;
                else if (a[j].IsP(")")) { if (d == 0) { end = j; break; } d--; }
            }
            if (!pct) { a.Insert(end, Sql.W("LIMIT")); a.InsertRange(end + 1, n); }
            a.RemoveRange(i, k - i);
        }
    }

    static readonly HashSet<string> Delims = new(StringComparer.OrdinalIgnoreCase) {
        "SELECT","FROM","WHERE","AND","OR","NOT","WHEN","THEN","ELSE","END","AS","ON","IS","IN","LIKE","BETWEEN","CASE",
        "ORDER","GROUP","BY","HAVING","SET","VALUES","INTO","UNION","ALL","DISTINCT","TOP","JOIN","INNER","LEFT","RIGHT",
        "OUTER","CROSS","EXISTS","DESC","ASC","ESCAPE","LIMIT","RETURN","PRINT","IF","WHILE","UPDATE","DELETE","INSERT","EXCEPT","INTERSECT" };

    /// `+` and `-` chains become __add / __sub calls, which follow T-SQL's rules at run time.
    static List<T> Fix(List<T> a, int s, int e)
    {
        var outp = new List<T>(); var seg = new List<T>();
        for (int i = s; i < e; i++)
        {
            var x = a[i];
            if (x.IsP("("))
            {
                int j = Math.Min(Sql.Match(a, i), e - 1);
                seg.Add(x); seg.AddRange(Fix(a, i + 1, j)); if (a[j].IsP(")")) seg.Add(a[j]);
                i = j;
                continue;
            }
            if ((x.k == K.P && x.s is "," or ";" or "=" or "<" or ">" or "<=" or ">=" or "<>" or "!=" or "!<" or "!>") || (x.k == K.W && Delims.Contains(x.s)))
            { outp.AddRange(Chain(seg)); seg.Clear(); outp.Add(x); continue; }
            seg.Add(x);
        }
        outp.AddRange(Chain(seg));
        return outp;
    }
    static bool OperandEnd(T x) => x.k != K.P || x.s == ")";
    static List<T> Chain(List<T> seg)
    {
        var ops = new List<int>();
        int d = 0;
        for (int i = 0; i < seg.Count; i++)
        {
            if (seg[i].IsP("(")) d++; else if (seg[i].IsP(")")) d--;
            else if (d == 0 && (seg[i].IsP("+") || seg[i].IsP("-")) && i > 0 && OperandEnd(seg[i - 1])) ops.Add(i);
        }
        if (ops.Count == 0) return seg;
        if (ops.All(o => seg[o].s == "-") && seg.All(t => t.k != K.S && t.k != K.V && !t.Is("getdate"))) return seg;
        var acc = seg.GetRange(0, ops[0]);
        for (int k = 0; k < ops.Count; k++)
        {
            int st = ops[k] + 1, en = k + 1 < ops.Count ? ops[k + 1] : seg.Count;
            var n = new List<T> { Sql.W(seg[ops[k]].s == "+" ? "__add" : "__sub"), Sql.P("(") };
            n.AddRange(acc); n.Add(Sql.P(",")); n.AddRange(seg.GetRange(st, en - st)); n.Add(Sql.P(")"));
            acc = n;
        }
        return acc;
    }
}
