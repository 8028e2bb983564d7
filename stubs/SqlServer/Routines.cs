// Functions, procedures and triggers for the SQL Server stand-in. Their text is kept in a table
// __routines of each database. A scalar function's body runs when a statement calls it (the call
// becomes __call('name', args)); a trigger FOR / AFTER INSERT runs after an INSERT into its table
// with the new rows in a temporary table "inserted". Procedures are kept; EXEC of one does nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

sealed class Fn { public List<(string key, string type)> Params = new(); public string Ret; public List<Node> Body; }

sealed partial class Session
{
    object ret;
    HashSet<string> funcCache;
    int funcVer;
    static readonly Dictionary<string, Fn> parsed = new();

    void Routine(Raw r)
    {
        var t = r.t;
        cur = string.Join(" ", t.Take(5).Select(x => x.s));
        bool alter = t[0].Is("ALTER");
        string kind = t[1].U == "PROC" ? "PROCEDURE" : t[1].U;
        int k = 2;
        var (db, name) = ObjName(t, ref k);
        string schema = SchemaOf(db), tbl = null;
        if (kind == "TRIGGER" && k < t.Count && t[k].Is("ON")) { k++; tbl = ObjName(t, ref k).name; }
        X($"CREATE TABLE IF NOT EXISTS {schema}.__routines(name TEXT COLLATE NOCASE PRIMARY KEY, type TEXT, tbl TEXT COLLATE NOCASE, def TEXT)");
        bool exists;
        using (var c = Cn.CreateCommand())
        {
            c.CommandText = $"SELECT COUNT(*) FROM {schema}.__routines WHERE name=@n";
            c.Parameters.AddWithValue("@n", name);
            exists = Convert.ToInt64(c.ExecuteScalar()) > 0;
        }
        if (!alter && exists) throw new SqlErr(2714, $"There is already an object named '{name}' in the database.");
        if (alter && !exists) throw new SqlErr(208, $"Invalid object name '{name}'.");
        string def = alter ? "CREATE" + r.text.Substring(5) : r.text;
        Compile(kind, def, schema, tbl);
        using (var c = Cn.CreateCommand())
        {
            c.CommandText = $"INSERT OR REPLACE INTO {schema}.__routines(name,type,tbl,def) VALUES (@n,@t,@b,@d)";
            c.Parameters.AddWithValue("@n", name); c.Parameters.AddWithValue("@t", kind);
            c.Parameters.AddWithValue("@b", (object)tbl ?? DBNull.Value); c.Parameters.AddWithValue("@d", def);
            c.ExecuteNonQuery();
        }
        Interlocked.Increment(ref RoutineVersion);
        Done();
    }

    /// As SQL Server compiles a routine when it is created: each statement of the body is
    /// prepared, and a column that its table does not have refuses the routine (a missing table
    /// does not: its name is resolved when the routine runs).
    void Compile(string kind, string def, string schema, string tbl)
    {
        List<Node> body;
        var t = Sql.Lex(def);
        if (kind == "FUNCTION") body = ParseFn(def).Body;
        else { int a = t.FindIndex(x => x.Is("AS")); if (a < 0) return; body = Sql.Parse(def.Substring(t[a + 1].pos)); }
        if (kind == "TRIGGER" && tbl != null)
        {
            X("DROP TABLE IF EXISTS temp.inserted"); X("DROP TABLE IF EXISTS temp.deleted");
            X($"CREATE TEMP TABLE inserted AS SELECT * FROM {schema}.{Sql.Q(tbl)} WHERE 0");
            X($"CREATE TEMP TABLE deleted AS SELECT * FROM {schema}.{Sql.Q(tbl)} WHERE 0");
        }
        try { foreach (var n in body) Check(n); }
        finally { X("DROP TABLE IF EXISTS temp.inserted"); X("DROP TABLE IF EXISTS temp.deleted"); }
    }
    void Check(Node n)
    {
        switch (n)
        {
            case Blk b: foreach (var c in b.body) Check(c); return;
            case IfN f: Check(f.then); if (f.els != null) Check(f.els); return;
            case WhileN w: Check(w.body); return;
            case Stmt s when s.t.Count > 1 && s.t[0].k == K.W && s.t[0].U is "SELECT" or "UPDATE" or "DELETE" or "INSERT":
                {
                    var t = s.t;
                    if (t[0].Is("SELECT"))
                    {
                        int k = 1;
                        while (k < t.Count && (t[k].Is("DISTINCT") || t[k].Is("TOP") || t[k].k == K.N)) k++;
                        if (k + 1 < t.Count && t[k].k == K.V && t[k + 1].IsP("=")) t = StripAssign(t, k, ListEndAt(t, k), new List<string>());
                    }
                    try
                    {
                        using var c = Cn.CreateCommand();
                        c.CommandText = new Rewriter(this).Run(t);
                        c.Prepare();
                    }
                    catch (SqliteException e) when (Map(e).Item1 == 207) { throw new SqlErr(207, Map(e).Item2); }
                    catch (SqliteException) { }
                    return;
                }
        }
    }

    public bool IsUserFunction(string name)
    {
        if (funcCache == null || funcVer != RoutineVersion)
        {
            funcVer = RoutineVersion;
            funcCache = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using var c = Cn.CreateCommand();
            c.CommandText = "SELECT name FROM main.__routines WHERE type='FUNCTION'";
            using var rd = c.ExecuteReader();
            while (rd.Read()) funcCache.Add(rd.GetString(0));
        }
        return funcCache.Contains(name);
    }

    static Fn ParseFn(string def)
    {
        lock (parsed)
            if (parsed.TryGetValue(def, out var f)) return f;
        var fn = new Fn();
        var t = Sql.Lex(def);
        int k = 2;
        ObjName(t, ref k);
        if (k < t.Count && t[k].IsP("("))
        {
            int e = Sql.Match(t, k);
            foreach (var item in Sql.Split(t, k + 1, e))
            {
                int j = 1;
                if (item[j].Is("AS")) j++;
                fn.Params.Add((Sql.VarKey(item[0].s), Rewriter.TypeAt(item, ref j)));
            }
            k = e + 1;
        }
        if (k < t.Count && t[k].Is("RETURNS")) { k++; fn.Ret = Rewriter.TypeAt(t, ref k); }
        while (k < t.Count && !t[k].Is("AS")) k++;
        fn.Body = k + 1 < t.Count ? Sql.Parse(def.Substring(t[k + 1].pos)) : new List<Node>();
        lock (parsed) parsed[def] = fn;
        return fn;
    }

    string RoutineDef(string name, string type, string schema = "main")
    {
        using var c = Cn.CreateCommand();
        c.CommandText = $"SELECT def FROM {schema}.__routines WHERE name=@n AND type='{type}'";
        c.Parameters.AddWithValue("@n", name);
        return c.ExecuteScalar() as string;
    }

    /// Runs nodes in a scope of their own (a function body or a trigger); errors go to the caller.
    object RunScope(List<Node> body, Dictionary<string, object> vars, Dictionary<string, string> types)
    {
        var (sv, st, so, sr, nc) = (Vars, VarTypes, Out, ret, NoCount);
        bool s1 = stop, s2 = brk, s3 = cont;
        Vars = vars; VarTypes = types; Out = new List<Result>(); ret = null; stop = brk = cont = false;
        depth++;
        if (depth > 32) throw new SqlErr(217, "Maximum stored procedure, function, trigger, or view nesting level exceeded (limit 32).");
        try
        {
            foreach (var n in body) { if (stop) break; Exec(n); }
            return ret;
        }
        finally
        {
            depth--;
            (Vars, VarTypes, Out, ret, NoCount) = (sv, st, so, sr, nc);
            (stop, brk, cont) = (s1, s2, s3);
        }
    }

    public object CallFunction(string name, object[] args)
    {
        var def = RoutineDef(name, "FUNCTION") ?? throw new SqlErr(4121, $"Cannot find either column \"dbo\" or the user-defined function or aggregate \"dbo.{name}\", or the name is ambiguous.");
        var fn = ParseFn(def);
        var vars = new Dictionary<string, object>();
        var types = new Dictionary<string, string>();
        for (int i = 0; i < fn.Params.Count; i++)
        {
            var (key, type) = fn.Params[i];
            // A missing argument becomes null here, whereas SQL Server refuses a call that
            // supplies fewer arguments than the function declares.
            vars[key] = V.Conv(type, i < args.Length ? args[i] : null);
            types[key] = type;
        }
        var r = RunScope(fn.Body, vars, types);
        return r == null || fn.Ret == null ? r : V.Conv(fn.Ret, r);
    }

    /// The INSERT triggers of a table.
    List<string> Triggers(string schema, string table)
    {
        var r = new List<string>();
        using var c = Cn.CreateCommand();
        c.CommandText = $"SELECT def FROM {schema}.__routines WHERE type='TRIGGER' AND tbl=@t";
        c.Parameters.AddWithValue("@t", table);
        using var rd = c.ExecuteReader();
        while (rd.Read())
        {
            var t = Sql.Lex(rd.GetString(0));
            int a = t.FindIndex(x => x.Is("AS"));
            // Only triggers that name INSERT before AS are returned, so UPDATE and DELETE triggers
            // are stored but never fired from this list, unlike SQL Server, which runs them after
            // those statements.
            if (t.Take(a < 0 ? t.Count : a).Any(x => x.Is("INSERT"))) r.Add(rd.GetString(0));
        }
        return r;
    }

    void FireTrigger(string def, string schema, string table, long before)
    {
        var t = Sql.Lex(def);
        int a = t.FindIndex(x => x.Is("AS"));
        var body = Sql.Parse(def.Substring(t[a + 1].pos));
        X("DROP TABLE IF EXISTS temp.inserted");
        X("DROP TABLE IF EXISTS temp.deleted");
        X($"CREATE TEMP TABLE inserted AS SELECT * FROM {schema}.{Sql.Q(table)} WHERE rowid>{before}");
        X($"CREATE TEMP TABLE deleted AS SELECT * FROM {schema}.{Sql.Q(table)} WHERE 0");
        try { RunScope(body, new Dictionary<string, object>(), new Dictionary<string, string>()); }
        finally { X("DROP TABLE IF EXISTS temp.inserted"); X("DROP TABLE IF EXISTS temp.deleted"); }
    }

    void ExecProc(List<T> t)
    {
        int k = 1;
        if (k + 1 < t.Count && t[k].k == K.V && t[k + 1].IsP("=")) k += 2;
        if (t[k].IsP("("))
        {
            var sql = V.Text(Eval(t.GetRange(k + 1, Sql.Match(t, k) - k - 1)));
            Nested(sql, null);
            return;
        }
        var (db, name) = ObjName(t, ref k);
        var args = new List<(string name, object v)>();
        foreach (var item in Sql.Split(t, k, t.Count))
        {
            if (item.Count == 0) continue;
            if (item.Count > 2 && item[0].k == K.V && item[1].IsP("=")) args.Add((Sql.VarKey(item[0].s), Eval(item.Skip(2).Where(x => !x.Is("OUTPUT")).ToList())));
            else args.Add((null, Eval(item.Where(x => !x.Is("OUTPUT")).ToList())));
        }
        switch (name.ToLowerInvariant())
        {
            case "sp_rename":
                Rename(V.Text(args[0].v), V.Text(args[1].v), args.Count > 2 ? V.Text(args[2].v)?.ToUpperInvariant() : null);
                Done();
                return;
            case "sp_executesql":
                {
                    var prms = new Dictionary<string, object>();
                    foreach (var (n, v) in args.Skip(2)) if (n != null) prms[n] = v;
                    Nested(V.Text(args[0].v), prms);
                    return;
                }
        }
        // An existing procedure is only looked up: its body is not run, and OUTPUT arguments keep
        // their values. SQL Server executes the procedure and writes back its output parameters.
        if (RoutineDef(name, "PROCEDURE", SchemaOf(db)) == null) throw new SqlErr(2812, $"Could not find stored procedure '{name}'.");
        Done();
    }

    void Nested(string sql, Dictionary<string, object> prms)
    {
        var (sv, st) = (Vars, VarTypes);
        Vars = prms ?? new Dictionary<string, object>(); VarTypes = new Dictionary<string, string>();
        try { foreach (var n in Sql.Parse(sql)) { if (stop) break; Exec(n); } }
        finally { (Vars, VarTypes) = (sv, st); stop = false; }
    }
}
