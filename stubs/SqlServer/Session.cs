// One client connection of the SQL Server stand-in: its current database (an SQLite file, the
// others attached under their names), its SET options and variables, and the running of T-SQL
// batches statement by statement.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

/// <summary>
/// Runs T-SQL batches for one client on top of SQLite. Each database is a file in Dir: the current
/// one is opened as main and the others are attached. When the session switches database or ends,
/// its connection goes back to a pool for that database, which keeps at most eight. Batch parses
/// the text, then Exec walks blocks, IF and WHILE, and Simple sends each statement by its first
/// word to a handler. The handler rewrites the statement for SQLite through Rewriter and appends
/// Result entries to Out. Query builds Col metadata from the base table's column definitions, or
/// guesses it from the returned values.
/// </summary>
sealed class Col
{
    public string Name = "", Cat, Tab, Base;
    public byte Ty; // TDS type: 0x26 INTN, 0x6D FLTN, 0x68 BITN, 0x6F DATETIMN, 0x6A DECIMALN, 0xE7 NVARCHAR, 0xA5 VARBINARY; 0 = not known yet
    public int Size; // bytes for fixed types, characters for NVARCHAR, -1 = MAX
    public byte Prec, Scale;
    public bool Null = true, Ident, Key, Expr;

    public static Col Of(ColDef d)
    {
        var c = new Col { Null = !(d.NotNull || d.Ident || d.Pk > 0), Ident = d.Ident, Key = d.Pk > 0 };
        switch (d.Kind)
        {
            case "int": c.Ty = 0x26; c.Size = d.Type switch { "BIGINT" => 8, "SMALLINT" => 2, "TINYINT" => 1, _ => 4 }; break;
            case "bit": c.Ty = 0x68; c.Size = 1; break;
            case "float": c.Ty = 0x6D; c.Size = d.Real ? 4 : 8; break;
            case "dec": c.Ty = 0x6A; c.Prec = (byte)d.Prec; c.Scale = (byte)d.Scale; break;
            case "date": c.Ty = 0x6F; c.Size = d.Small ? 4 : 8; break;
            case "bin": c.Ty = 0xA5; c.Size = d.A1 is -2 or -1 or > 8000 ? (d.Type == "BINARY" && d.A1 == -2 ? 1 : -1) : d.A1; break;
            default: c.Ty = 0xE7; c.Size = d.Len; break;
        }
        return c;
    }
}

sealed class Result
{
    public List<Col> Cols; public List<object[]> Rows;
    public long Count = -1; public byte Cmd;
    public int ErrNo; public string Err, NewDb, Info, Where;
    public bool Browse;
}

sealed partial class Session : IDisposable
{
    public static string Dir;
    public static readonly object Lock = new();
    public static int RoutineVersion;

    public string LoginDb, Db;
    public SqliteConnection Cn;
    public bool FmtOnly, Browse, NoCount;
    public Dictionary<string, object> Vars = new();
    Dictionary<string, string> VarTypes = new();
    public long? LastIdent;
    public long RowCount;
    public int FetchStatus = -1;
    HashSet<string> attached;
    public List<Result> Out = new();
    bool stop, brk, cont;
    int depth;

    public Session(string db) { LoginDb = Db = string.IsNullOrEmpty(db) ? "master" : db; Canon(Db); Open(); }
    public void Dispose() { Release(); }

    public static string Canon(string db)
    {
        // A name longer than 100 characters raises 911 here, though SQL Server accepts names up to
        // 128 characters. So does a name with any character other than a letter, digit,
        // underscore, hyphen, dollar, space or dot. Accepted names are folded to upper case.
        if (db.Length == 0 || db.Length > 100 || !db.All(c => char.IsLetterOrDigit(c) || c is '_' or '-' or '$' or ' ' or '.'))
            throw new SqlErr(911, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
        return db.ToUpperInvariant();
    }
    static bool Same(string a, string b) => Canon(a) == Canon(b);

    /// An open SQLite connection whose main database is one database, the others attached;
    /// kept in a pool by that database between sessions.
    sealed class Conn { public SqliteConnection Cn; public HashSet<string> Attached = new(); public Session Owner; }
    static readonly Dictionary<string, Stack<Conn>> pool = new();
    Conn conn;

    void Release()
    {
        if (conn == null) return;
        conn.Owner = null;
        try { X("DROP TABLE IF EXISTS temp.inserted"); X("DROP TABLE IF EXISTS temp.deleted"); } catch (Exception) { }
        if (!pool.TryGetValue(Canon(Db), out var st)) pool[Canon(Db)] = st = new Stack<Conn>();
        if (st.Count < 8) st.Push(conn); else conn.Cn.Dispose();
        conn = null; Cn = null;
    }

    public void Open()
    {
        Release();
        funcCache = null;
        if (pool.TryGetValue(Canon(Db), out var st) && st.Count > 0)
        {
            conn = st.Pop();
            conn.Owner = this; Cn = conn.Cn; attached = conn.Attached;
            return;
        }
        var c = new Conn { Owner = this };
        c.Cn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = Path.Combine(Dir, Canon(Db) + ".sqlite"), Pooling = false, DefaultTimeout = 60 }.ToString());
        c.Cn.Open();
        // A double-quoted name that is no column is an error, as a bracketed one is on SQL Server
        // (SQLite would otherwise read it as a string).
        SQLitePCL.raw.sqlite3_db_config(c.Cn.Handle, SQLitePCL.raw.SQLITE_DBCONFIG_DQS_DML, 0, out int _);
        SQLitePCL.raw.sqlite3_db_config(c.Cn.Handle, SQLitePCL.raw.SQLITE_DBCONFIG_DQS_DDL, 0, out int _);
        V.Register(c.Cn, () => c.Owner);
        conn = c; Cn = c.Cn; attached = c.Attached;
        X("PRAGMA synchronous=OFF");
        X("PRAGMA legacy_alter_table=ON");
        foreach (var f in Directory.GetFiles(Dir, "*.sqlite"))
        {
            var n = Path.GetFileNameWithoutExtension(f);
            if (n != Canon(Db)) Attach(n);
        }
        X("CREATE TABLE IF NOT EXISTS main.__routines(name TEXT COLLATE NOCASE PRIMARY KEY, type TEXT, tbl TEXT COLLATE NOCASE, def TEXT)");
        foreach (var v in Views) X("CREATE TEMP VIEW " + v);
    }

    const string UserTables = "substr(name,1,2)<>'__' AND substr(name,1,7)<>'sqlite_'";
    /// <summary>
    /// These views always report the schema as dbo and give object_id, id and the parent ids as
    /// object names in text, whereas SQL Server reports each object's real schema and integer
    /// object ids.
    /// </summary>
    static readonly string[] Views = {
        "__IS_TABLES AS SELECT db_name() AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name COLLATE NOCASE AS TABLE_NAME, CASE type WHEN 'view' THEN 'VIEW' ELSE 'BASE TABLE' END AS TABLE_TYPE FROM main.sqlite_master WHERE type IN ('table','view') AND " + UserTables,
        "__IS_COLUMNS AS SELECT db_name() AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, m.name COLLATE NOCASE AS TABLE_NAME, p.name COLLATE NOCASE AS COLUMN_NAME, p.cid+1 AS ORDINAL_POSITION, p.dflt_value AS COLUMN_DEFAULT, " +
        "CASE WHEN p.\"notnull\" OR p.pk>0 OR instr(upper(p.type),'IDENTITY')>0 THEN 'NO' ELSE 'YES' END AS IS_NULLABLE, __tname(p.type) AS DATA_TYPE, __tlen(p.type) AS CHARACTER_MAXIMUM_LENGTH, " +
        "__tprec(p.type) AS NUMERIC_PRECISION, __tscale(p.type) AS NUMERIC_SCALE FROM main.sqlite_master m JOIN pragma_table_info(m.name,'main') p WHERE m.type IN ('table','view') AND substr(m.name,1,2)<>'__' AND substr(m.name,1,7)<>'sqlite_'",
        "__IS_ROUTINES AS SELECT db_name() AS SPECIFIC_CATALOG, 'dbo' AS SPECIFIC_SCHEMA, name AS SPECIFIC_NAME, db_name() AS ROUTINE_CATALOG, 'dbo' AS ROUTINE_SCHEMA, name AS ROUTINE_NAME, type AS ROUTINE_TYPE, def AS ROUTINE_DEFINITION FROM main.__routines WHERE type IN ('FUNCTION','PROCEDURE')",
        "__IS_VIEWS AS SELECT db_name() AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name COLLATE NOCASE AS TABLE_NAME, sql AS VIEW_DEFINITION FROM main.sqlite_master WHERE type='view'",
        "__SYS_PROCEDURES AS SELECT name, name AS object_id, 'P' AS type, 'SQL_STORED_PROCEDURE' AS type_desc FROM main.__routines WHERE type='PROCEDURE'",
        "__SYS_TRIGGERS AS SELECT name, name AS object_id, tbl AS parent_id, 'TR' AS type, 0 AS is_disabled FROM main.__routines WHERE type='TRIGGER'",
        "__SYS_KEY_CONSTRAINTS AS SELECT __pkname(sql,name) COLLATE NOCASE AS name, name AS object_id, name AS parent_object_id, 'PK' AS type, 'PRIMARY_KEY_CONSTRAINT' AS type_desc FROM main.sqlite_master WHERE type='table' AND " + UserTables + " AND __pkname(sql,name) IS NOT NULL",
        "__SYS_TABLES AS SELECT name COLLATE NOCASE AS name, name AS object_id, 'U' AS type FROM main.sqlite_master WHERE type='table' AND " + UserTables,
        "__SYS_OBJECTS AS SELECT name COLLATE NOCASE AS name, name AS id, name AS object_id, CASE type WHEN 'view' THEN 'V' ELSE 'U' END AS type, CASE type WHEN 'view' THEN 'V' ELSE 'U' END AS xtype, NULL AS parent_obj FROM main.sqlite_master WHERE type IN ('table','view') AND " + UserTables +
        " UNION ALL SELECT name, name, name, CASE type WHEN 'FUNCTION' THEN 'FN' WHEN 'PROCEDURE' THEN 'P' ELSE 'TR' END, CASE type WHEN 'FUNCTION' THEN 'FN' WHEN 'PROCEDURE' THEN 'P' ELSE 'TR' END, tbl FROM main.__routines" };

    void Attach(string canon)
    {
        using var c = Cn.CreateCommand();
        c.CommandText = "ATTACH DATABASE @f AS " + Sql.Q(canon);
        c.Parameters.AddWithValue("@f", Path.Combine(Dir, canon + ".sqlite"));
        c.ExecuteNonQuery();
        X("PRAGMA " + Sql.Q(canon) + ".synchronous=OFF");
        attached.Add(canon);
    }
    /// The SQLite schema name for a database name: main for the current one.
    public string SchemaOf(string db)
    {
        if (db == "" || Same(db, Db)) return "main";
        var c = Canon(db);
        if (!attached.Contains(c)) Attach(c);
        return Sql.Q(c);
    }

    public void Reset()
    {
        FmtOnly = Browse = NoCount = false;
        Vars.Clear(); VarTypes.Clear(); LastIdent = null; RowCount = 0;
        if (Db != LoginDb) { Release(); Db = LoginDb; Open(); }
    }

    // ---- running ----
    public int X(string sql)
    {
        using var c = Cn.CreateCommand();
        c.CommandText = sql;
        return c.ExecuteNonQuery();
    }
    SqliteCommand Cmd(string sql, List<string> vars)
    {
        var c = Cn.CreateCommand();
        c.CommandText = sql;
        foreach (var v in vars)
        {
            if (!Vars.TryGetValue(v, out var val)) { c.Dispose(); throw new SqlErr(137, $"Must declare the scalar variable \"@{v}\"."); }
            c.Parameters.AddWithValue("@" + v, val ?? DBNull.Value);
        }
        return c;
    }
    object Scalar(List<T> toks, bool qualify = true)
    {
        var rw = new Rewriter(this) { Qualify = qualify };
        var sql = rw.Run(toks);
        using var c = Cmd(sql, rw.Vars);
        var r = c.ExecuteScalar();
        return r is DBNull ? null : r;
    }
    object Eval(List<T> expr) => Scalar(new List<T> { Sql.W("SELECT") }.Concat(expr).ToList());
    bool Cond(List<T> c)
    {
        var t = new List<T> { Sql.W("SELECT"), Sql.W("CASE"), Sql.W("WHEN"), Sql.P("(") };
        t.AddRange(c);
        t.AddRange(new[] { Sql.P(")"), Sql.W("THEN"), new T(K.N, "1"), Sql.W("ELSE"), new T(K.N, "0"), Sql.W("END") });
        return Convert.ToInt64(Scalar(t)) == 1;
    }
    long NonQuery(List<T> t)
    {
        var rw = new Rewriter(this);
        var sql = rw.Run(t);
        using var c = Cmd(sql, rw.Vars);
        return c.ExecuteNonQuery();
    }

    /// STANDIN_LOG=1 writes each batch, its time and its errors to stderr.
    static readonly bool Log = Environment.GetEnvironmentVariable("STANDIN_LOG") == "1";

    /// Runs a batch; prms are sp_executesql's parameter values by name (upper case, no @).
    public List<Result> Batch(string text, Dictionary<string, object> prms = null)
    {
        if (Log) Console.Error.WriteLine($"[{Db}] {text}" + (prms == null ? "" : " -- " + string.Join(", ", prms.Select(p => p.Key + "=" + (p.Value ?? "NULL")))));
        Out = new List<Result>();
        Vars = new Dictionary<string, object>(); VarTypes = new Dictionary<string, string>();
        if (prms != null) foreach (var kv in prms) Vars[kv.Key] = kv.Value;
        stop = brk = cont = false;
        List<Node> nodes;
        try { nodes = Sql.Parse(text); }
        catch (Exception e) { Error(e); return Out; }
        var sw = System.Diagnostics.Stopwatch.StartNew();
        foreach (var n in nodes) { if (stop) break; Exec(n); }
        if (Log) Console.Error.WriteLine($"  ({sw.ElapsedMilliseconds} ms)");
        return Out;
    }

    void Exec(Node n)
    {
        try
        {
            switch (n)
            {
                case Stmt s: Simple(s.t); break;
                case Blk b: foreach (var c in b.body) { if (stop || brk || cont) break; Exec(c); } break;
                case IfN f: if (Cond(f.cond)) Exec(f.then); else if (f.els != null) Exec(f.els); break;
                case WhileN w:
                    // A loop silently stops after a million rounds, where SQL Server sets no such
                    // limit.
                    for (int g = 0; g < 1000000 && !stop && Cond(w.cond); g++) { cont = false; Exec(w.body); if (brk) break; }
                    brk = cont = false;
                    break;
                case Raw r: Routine(r); break;
            }
        }
        catch (Exception e)
        {
            if (depth > 0) throw;
            Error(e);
        }
    }

    void Error(Exception e)
    {
        var (no, msg) = Map(e);
        if (Log) Console.Error.WriteLine($"  error {no}: {msg} in: {cur}");
        Out.Add(new Result { ErrNo = no, Err = msg, Where = cur });
    }
    static readonly Regex RErr = new(@"^\[(\d+)\] (.*)$", RegexOptions.Singleline);
    public static (int, string) Map(Exception e)
    {
        if (e is SqlErr se) return (se.No, se.Text);
        string m = e.Message, was;
        do { was = m; m = Regex.Replace(m, @"^SQLite Error \d+: '(.*)'\.?$", "$1", RegexOptions.Singleline); } while (m != was);
        var x = RErr.Match(m);
        if (x.Success) return (int.Parse(x.Groups[1].Value), x.Groups[2].Value);
        Match g;
        string Last(string n) => n.Trim('"').Split('.').Last().Trim('"');
        if ((g = Regex.Match(m, @"no such table: (.+)")).Success) return (208, $"Invalid object name '{Last(g.Groups[1].Value)}'.");
        if ((g = Regex.Match(m, @"no such column: ""?([^""]+?)""?(?: - should .*)?$|has no column named (.+)")).Success) return (207, $"Invalid column name '{Last(g.Groups[1].Success ? g.Groups[1].Value : g.Groups[2].Value)}'.");
        if ((g = Regex.Match(m, @"no such column: (.+)")).Success) return (207, $"Invalid column name '{Last(g.Groups[1].Value)}'.");
        if ((g = Regex.Match(m, @"(?:table|index|view) (.+) already exists")).Success) return (2714, $"There is already an object named '{Last(g.Groups[1].Value)}' in the database.");
        // Any UNIQUE failure is reported as a PRIMARY KEY violation named PK_ plus the table. SQL
        // Server names the actual constraint and uses 2601 for a duplicate in a unique index.
        if ((g = Regex.Match(m, @"UNIQUE constraint failed: ([^.,\s]+)")).Success) return (2627, $"Violation of PRIMARY KEY constraint 'PK_{g.Groups[1].Value}'. Cannot insert duplicate key in object 'dbo.{g.Groups[1].Value}'.");
        if ((g = Regex.Match(m, @"NOT NULL constraint failed: ([^.]+)\.(\S+)")).Success) return (515, $"Cannot insert the value NULL into column '{g.Groups[2].Value}', table '{g.Groups[1].Value}'; column does not allow nulls. INSERT fails.");
        if ((g = Regex.Match(m, @"duplicate column name: (\S+)")).Success) return (2705, $"Column names in each table must be unique. Column name '{g.Groups[1].Value}' is specified more than once.");
        if ((g = Regex.Match(m, "near \"(.*)\": syntax error")).Success) return (102, $"Incorrect syntax near '{g.Groups[1].Value}'.");
        if ((g = Regex.Match(m, @"no such function: (\S+)")).Success) return (195, $"'{g.Groups[1].Value}' is not a recognized built-in function name.");
        if (Regex.IsMatch(m, @"values for \d+ columns|has \d+ columns but \d+ values")) return (213, "Column name or number of supplied values does not match table definition.");
        return (50000, m);
    }

    void Done(long count = -1, byte cmd = 0) => Out.Add(new Result { Count = NoCount ? -1 : count, Cmd = cmd });

    string cur;

    void Simple(List<T> t)
    {
        cur = Sql.Text(t);
        if (cur.Length > 300) cur = cur.Substring(0, 300) + " ...";
        string h = t[0].k == K.W ? t[0].U : "";
        switch (h)
        {
            case "USE":
                {
                    string name = t[1].s;
                    Canon(name);
                    if (!Same(name, Db)) { Release(); Db = name; Open(); }
                    Out.Add(new Result { NewDb = name });
                    break;
                }
            case "SET": Set(t); break;
            case "DECLARE": Declare(t); break;
            case "SELECT": case "WITH": Select(t); break;
            case "INSERT": Insert(t); break;
            case "UPDATE": case "DELETE": case "TRUNCATE": Dml(t); break;
            case "CREATE": Create(t); break;
            case "ALTER": Alter(t); break;
            case "DROP": Drop(t); break;
            case "EXEC": case "EXECUTE": ExecProc(t); break;
            case "PRINT": Out.Add(new Result { Info = V.Text(Eval(t.Skip(1).ToList())) ?? "" }); break;
            case "RETURN": ret = t.Count > 1 ? Eval(t.Skip(1).ToList()) : null; stop = true; break;
            case "BREAK": brk = true; break;
            case "CONTINUE": cont = true; break;
            // Transaction, permission, cursor open and close, DBCC and CHECKPOINT statements only
            // report completion, so ROLLBACK undoes nothing here, unlike on SQL Server.
            case "BEGIN": case "COMMIT": case "ROLLBACK": case "SAVE": case "GO": case "GRANT": case "DENY": case "REVOKE":
            case "DISABLE": case "ENABLE": case "OPEN": case "CLOSE": case "DEALLOCATE": case "CHECKPOINT": case "DBCC":
                Done(); break;
            // FETCH always sets the fetch status to -1 and returns no row, whereas SQL Server
            // returns the next row with a status of 0.
            case "FETCH": FetchStatus = -1; Done(); break;
            default: throw new SqlErr(102, $"Incorrect syntax near '{t[0].s}'.");
        }
    }

    void Set(List<T> t)
    {
        if (t.Count >= 3 && t[1].k == K.V)
        {
            string key = Sql.VarKey(t[1].s);
            if (!Vars.ContainsKey(key)) throw new SqlErr(137, $"Must declare the scalar variable \"{t[1].s}\".");
            var expr = t.Skip(3).ToList();
            if (t[2].s.Length == 2 && t[2].s[1] == '=')
            {
                var e = new List<T> { t[1], Sql.P(t[2].s.Substring(0, 1)), Sql.P("(") };
                e.AddRange(expr); e.Add(Sql.P(")"));
                expr = e;
            }
            Assign(key, Eval(expr));
            return;
        }
        // Only FMTONLY, NO_BROWSETABLE, NOCOUNT and DATEFORMAT change anything here; SQL Server's
        // other SET options are accepted and ignored. DATEFORMAT records only whether the order
        // begins with the day.
        bool on = t[^1].Is("ON");
        switch (t.Count > 1 ? t[1].U : "")
        {
            case "FMTONLY": FmtOnly = on; break;
            case "NO_BROWSETABLE": Browse = on; break;
            case "NOCOUNT": NoCount = on; break;
            case "DATEFORMAT": V.Dmy = t.Count > 2 && t[2].s.StartsWith("d", StringComparison.OrdinalIgnoreCase); break;
        }
        Out.Add(new Result());
    }

    void Assign(string key, object v) => Vars[key] = VarTypes.TryGetValue(key, out var ty) && ty != null ? V.Conv(ty, v) : v;

    void Declare(List<T> t)
    {
        foreach (var item in Sql.Split(t, 1, t.Count))
        {
            if (item.Count == 0 || item[0].k != K.V) continue; // DECLARE c CURSOR ...
            string key = Sql.VarKey(item[0].s);
            int j = 1;
            if (j < item.Count && item[j].Is("AS")) j++;
            string type = null;
            if (j < item.Count && (item[j].k == K.W || item[j].k == K.Q) && !item[j].Is("CURSOR") && !item[j].Is("TABLE")) type = Rewriter.TypeAt(item, ref j);
            Vars[key] = null;
            VarTypes[key] = type;
            if (j < item.Count && item[j].IsP("=")) Assign(key, Eval(item.Skip(j + 1).ToList()));
        }
        Out.Add(new Result());
    }

    // ---- SELECT ----
    static readonly HashSet<string> ListEnd = new(StringComparer.OrdinalIgnoreCase) { "FROM", "WHERE", "GROUP", "ORDER", "HAVING", "UNION", "INTO", "EXCEPT", "INTERSECT" };

    void Select(List<T> t)
    {
        int k = 1;
        while (k < t.Count && (t[k].Is("DISTINCT") || t[k].Is("ALL"))) k++;
        if (k < t.Count && t[k].Is("TOP")) { k++; k = t[k].IsP("(") ? Sql.Match(t, k) + 1 : k + 1; if (k < t.Count && t[k].Is("PERCENT")) k++; }
        if (k + 1 < t.Count && t[k].k == K.V && !t[k].s.StartsWith("@@") && t[k + 1].IsP("=")) { AssignSelect(t, k); return; }
        var res = Query(t);
        if (FmtOnly) res.Rows.Clear();
        res.Count = NoCount ? -1 : res.Rows.Count;
        RowCount = res.Rows.Count;
        Out.Add(res);
    }

    void AssignSelect(List<T> t, int k)
    {
        int end = ListEndAt(t, k);
        var keys = new List<string>();
        var q = StripAssign(t, k, end, keys);
        var rw = new Rewriter(this);
        var sql = rw.Run(q);
        long n = 0;
        using (var c = Cmd(sql, rw.Vars))
        using (var rd = c.ExecuteReader())
            while (rd.Read())
            {
                n++;
                for (int i = 0; i < keys.Count; i++) Assign(keys[i], rd.IsDBNull(i) ? null : rd.GetValue(i));
            }
        RowCount = n;
        Out.Add(new Result());
    }

    /// SELECT @a = x, @b = y FROM ... as SELECT x, y FROM ..., the variables' names in keys.
    static List<T> StripAssign(List<T> t, int k, int end, List<string> keys)
    {
        var q = t.Take(k).ToList();
        foreach (var item in Sql.Split(t, k, end))
        {
            if (item.Count < 3 || item[0].k != K.V || !item[1].IsP("="))
                throw new SqlErr(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.");
            if (keys.Count > 0) q.Add(Sql.P(","));
            keys.Add(Sql.VarKey(item[0].s));
            q.AddRange(item.Skip(2));
        }
        q.AddRange(t.Skip(end));
        return q;
    }
    static int ListEndAt(List<T> t, int k)
    {
        int end = k, d = 0;
        for (; end < t.Count; end++)
        {
            if (t[end].IsP("(")) d++; else if (t[end].IsP(")")) d--;
            else if (d == 0 && t[end].k == K.W && ListEnd.Contains(t[end].s)) break;
        }
        return end;
    }

    static readonly Regex RExprName = new(@"[(""'@]|^[\d.\-+]+$");

    Result Query(List<T> t)
    {
        var rw = new Rewriter(this);
        var sql = rw.Run(t);
        using var c = Cmd(sql, rw.Vars);
        using var rd = c.ExecuteReader();
        var res = new Result { Cmd = 0xC1, Browse = Browse, Rows = new List<object[]>(), Cols = new List<Col>() };
        var st = rd.GetSchemaTable();
        var defs = new Dictionary<string, List<ColDef>>();
        for (int i = 0; i < rd.FieldCount; i++)
        {
            var row = st.Rows[i];
            string cat = row["BaseCatalogName"] as string, tab = row["BaseTableName"] as string, bc = row["BaseColumnName"] as string;
            ColDef d = null;
            if (cat != null && tab != null && bc != null && cat != "temp" && !tab.StartsWith("__") && !tab.StartsWith("sqlite_") && !tab.StartsWith("pragma_"))
            {
                string key = cat + "." + tab;
                if (!defs.TryGetValue(key, out var list)) defs[key] = list = Cols(cat == "main" ? "main" : Sql.Q(cat), tab);
                d = list.Find(x => x.Name.Equals(bc, StringComparison.OrdinalIgnoreCase));
            }
            string name = rd.GetName(i);
            Col col;
            if (d != null) col = Col.Of(d);
            else col = new Col { Expr = true };
            if (d != null) { col.Cat = cat == "main" ? null : cat; col.Tab = tab; col.Base = d.Name; }
            else if (RExprName.IsMatch(name)) name = "";
            col.Name = name;
            res.Cols.Add(col);
        }
        while (rd.Read())
        {
            var a = new object[rd.FieldCount];
            rd.GetValues(a);
            for (int i = 0; i < a.Length; i++) if (a[i] is DBNull) a[i] = null;
            res.Rows.Add(a);
        }
        // A column that is an expression gets a type guessed from the returned values, whereas SQL
        // Server types it from the query itself. An empty result gives INT, and text gives
        // nvarchar(4000), or MAX when a value is longer than 4000 characters.
        for (int i = 0; i < res.Cols.Count; i++) if (res.Cols[i].Ty == 0) Infer(res.Cols[i], i, res.Rows);
        return res;
    }

    static void Infer(Col c, int i, List<object[]> rows)
    {
        bool str = false, dbl = false, lng = false, big = false, blob = false, dates = true;
        int max = 0;
        foreach (var r in rows)
            switch (r[i])
            {
                case string s: str = true; max = Math.Max(max, s.Length); dates &= V.IsNorm(s); break;
                case double: dbl = true; break;
                case long l: lng = true; big |= l > int.MaxValue || l < int.MinValue; break;
                case byte[]: blob = true; break;
            }
        if (str && dates && !dbl && !lng && !blob) { c.Ty = 0x6F; c.Size = 8; }
        else if (str) { c.Ty = 0xE7; c.Size = max > 4000 ? -1 : 4000; }
        else if (blob) { c.Ty = 0xA5; c.Size = -1; }
        else if (dbl) { c.Ty = 0x6D; c.Size = 8; }
        else { c.Ty = 0x26; c.Size = big ? 8 : 4; }
    }

    // ---- INSERT / UPDATE / DELETE ----
    void Insert(List<T> t)
    {
        t = new List<T>(t);
        if (!t[1].Is("INTO")) t.Insert(1, Sql.W("INTO"));
        int k = 2;
        var (db, table) = ObjName(t, ref k);
        string schema = SchemaOf(db);
        var cols = Cols(schema, table);
        var ident = cols.Find(c => c.Ident);
        if (ident != null && k < t.Count && !t[k].IsP("(") && !t[k].Is("DEFAULT"))
        {
            var list = new List<T> { Sql.P("(") };
            foreach (var c in cols.Where(c => !c.Ident)) { if (list.Count > 1) list.Add(Sql.P(",")); list.Add(new T(K.Q, c.Name)); }
            list.Add(Sql.P(")"));
            t.InsertRange(k, list);
        }
        // the target columns, and the conversion on store for VALUES
        List<ColDef> target;
        if (k < t.Count && t[k].IsP("("))
        {
            int e = Sql.Match(t, k);
            target = Sql.Split(t, k + 1, e).Select(p => cols.Find(c => p.Count > 0 && c.Name.Equals(p[^1].s, StringComparison.OrdinalIgnoreCase))).ToList();
            k = e + 1;
        }
        else target = cols.Where(c => !c.Ident).ToList();
        if (k < t.Count && t[k].Is("VALUES"))
        {
            var r = t.Take(k + 1).ToList();
            int j = k + 1;
            while (j < t.Count && t[j].IsP("("))
            {
                int e = Sql.Match(t, j);
                var items = Sql.Split(t, j + 1, e);
                r.Add(Sql.P("("));
                for (int i = 0; i < items.Count; i++)
                {
                    if (i > 0) r.Add(Sql.P(","));
                    r.AddRange(Norm(i < target.Count ? target[i] : null, items[i]));
                }
                r.Add(Sql.P(")"));
                j = e + 1;
                if (j < t.Count && t[j].IsP(",")) { r.Add(t[j]); j++; }
            }
            r.AddRange(t.Skip(j));
            t = r;
        }
        if (FmtOnly) { Done(); return; }
        var trig = Triggers(schema, table);
        long before = trig.Count > 0 ? Convert.ToInt64(Scalar(new List<T>(Sql.Lex($"SELECT IFNULL(MAX(rowid),0) FROM {schema}.{Sql.Q(table)}")), false)) : 0;
        long n = NonQuery(t);
        if (ident != null && n > 0)
        {
            using var c = Cn.CreateCommand();
            c.CommandText = $"SELECT {Sql.Q(ident.Name)} FROM {schema}.{Sql.Q(table)} WHERE rowid=last_insert_rowid()";
            var v = c.ExecuteScalar();
            if (v is long l) LastIdent = l;
        }
        RowCount = n;
        if (n > 0) foreach (var tr in trig) FireTrigger(tr, schema, table, before);
        Done(n, 0xC3);
    }

    void Dml(List<T> t)
    {
        t = new List<T>(t);
        byte cmd = 0xC5;
        if (t[0].Is("TRUNCATE")) { t[0] = Sql.W("DELETE"); t[1] = Sql.W("FROM"); }
        if (t[0].Is("DELETE")) { cmd = 0xC4; if (!t[1].Is("FROM")) t.Insert(1, Sql.W("FROM")); }
        else t = SetNorm(t);
        if (FmtOnly) { Done(); return; }
        long n = NonQuery(t);
        RowCount = n;
        Done(n, cmd);
    }

    /// UPDATE t SET c = v: v gets the conversion on store of c's type.
    List<T> SetNorm(List<T> t)
    {
        int k = 1;
        var (db, table) = ObjName(t, ref k);
        if (k < t.Count && t[k].Is("AS")) k += 2;
        if (k >= t.Count || !t[k].Is("SET")) return t;
        var cols = Cols(SchemaOf(db), table);
        if (cols.Count == 0) return t;
        int end = k + 1, d = 0;
        for (; end < t.Count; end++)
        {
            if (t[end].IsP("(")) d++; else if (t[end].IsP(")")) d--;
            else if (d == 0 && (t[end].Is("FROM") || t[end].Is("WHERE"))) break;
        }
        var r = t.Take(k + 1).ToList();
        var items = Sql.Split(t, k + 1, end);
        for (int i = 0; i < items.Count; i++)
        {
            var it = items[i];
            if (i > 0) r.Add(Sql.P(","));
            int eq = it.FindIndex(x => x.IsP("="));
            if (eq < 1) { r.AddRange(it); continue; }
            r.AddRange(it.Take(eq + 1));
            r.AddRange(Norm(cols.Find(c => c.Name.Equals(it[eq - 1].s, StringComparison.OrdinalIgnoreCase)), it.Skip(eq + 1).ToList()));
        }
        r.AddRange(t.Skip(end));
        return r;
    }

    /// An object name at t[k] (db.schema.name, db..name, schema.name or name); k left after it.
    public static (string db, string name) ObjName(List<T> t, ref int k)
    {
        var parts = new List<string> { t[k].s };
        while (k + 2 < t.Count && t[k + 1].IsP("."))
        {
            if (t[k + 2].IsP(".")) { parts.Add(""); k++; continue; }
            parts.Add(t[k + 2].s); k += 2;
        }
        k++;
        // The schema part of the name is dropped, so dbo.t and x.t name the same table, unlike on
        // SQL Server.
        return (parts.Count >= 3 ? parts[^3] : "", parts[^1]);
    }

    public bool ObjectExists(string name)
    {
        var n = Regex.Replace(name, @"^(\[?\w+\]?\.)*", "").Trim('[', ']');
        using var c = Cn.CreateCommand();
        c.CommandText = "SELECT (SELECT COUNT(*) FROM main.sqlite_master WHERE name=@n COLLATE NOCASE)+(SELECT COUNT(*) FROM main.__routines WHERE name=@n)";
        c.Parameters.AddWithValue("@n", n);
        return Convert.ToInt64(c.ExecuteScalar()) > 0;
    }
}
