// DDL for the SQL Server stand-in. The catalog is SQLite's own schema: each column's declared
// T-SQL type is kept as its SQLite type text (NVARCHAR(50), INT IDENTITY, DECIMAL(18,2),
// NVARCHAR(-1) for MAX); keys and defaults are SQLite's. A trigger __ai_<table> fills an IDENTITY
// column. Values stored by INSERT ... VALUES and UPDATE ... SET are converted as SQL Server
// would (__n: dates to one text form, 'true' to 1, decimals rounded, too long text refused).
// Changes SQLite cannot make in place (ALTER COLUMN, DROP CONSTRAINT, ADD PRIMARY KEY ...)
// rebuild the table.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

sealed partial class Session
{
    public List<ColDef> Cols(string schema, string table)
    {
        var r = new List<ColDef>();
        using var c = Cn.CreateCommand();
        c.CommandText = $"PRAGMA {schema}.table_info({Sql.Q(table)})";
        using var rd = c.ExecuteReader();
        while (rd.Read())
        {
            var d = ColDef.Parse(rd.GetString(1), rd.IsDBNull(2) ? "" : rd.GetString(2));
            d.NotNull = rd.GetInt64(3) != 0;
            d.Default = rd.IsDBNull(4) ? null : rd.GetString(4);
            d.Pk = (int)rd.GetInt64(5);
            r.Add(d);
        }
        return r;
    }
    /// The table's name as created and its SQL, or null.
    (string name, string sql) Table(string schema, string name, string type = "table")
    {
        using var c = Cn.CreateCommand();
        c.CommandText = $"SELECT name, sql FROM {schema}.sqlite_master WHERE type='{type}' AND name=@n COLLATE NOCASE";
        c.Parameters.AddWithValue("@n", name);
        using var rd = c.ExecuteReader();
        return rd.Read() ? (rd.GetString(0), rd.IsDBNull(1) ? "" : rd.GetString(1)) : (null, null);
    }
    static string PkName(string sql)
    {
        var m = Regex.Match(sql ?? "", "CONSTRAINT\\s+\"((?:[^\"]|\"\")+)\"\\s+PRIMARY\\s+KEY", RegexOptions.IgnoreCase);
        return m.Success ? m.Groups[1].Value.Replace("\"\"", "\"") : null;
    }

    static string ColSql(ColDef c) =>
        Sql.Q(c.Name) + " " + c.TypeText + (c.Kind == "text" ? " COLLATE NOCASE" : c.Kind == "date" ? " COLLATE DT" : "") +
        ((c.NotNull || c.Pk > 0) && !c.Ident ? " NOT NULL" : "") + (c.Default != null ? " DEFAULT " + c.Default : "");

    static string CreateSql(string schema, string name, List<ColDef> cols, string pkName)
    {
        var pk = cols.Where(c => c.Pk > 0).OrderBy(c => c.Pk).ToList();
        return $"CREATE TABLE {schema}.{Sql.Q(name)} (" + string.Join(", ", cols.Select(ColSql)) +
               (pk.Count > 0 ? ", " + (pkName != null ? "CONSTRAINT " + Sql.Q(pkName) + " " : "") + "PRIMARY KEY (" + string.Join(", ", pk.Select(c => Sql.Q(c.Name))) + ")" : "") + ")";
    }

    static IEnumerable<ColDef> NormCols(List<ColDef> cols) => cols.Where(c => c.Kind is "int" or "bit" or "float" or "dec" or "date" || (c.Kind == "text" && c.Len > 0));
    static string NormSet(IEnumerable<ColDef> cols) => string.Join(",", cols.Select(c => $"{Sql.Q(c.Name)}=__n('{c.TypeText}',{Sql.Q(c.Name)})"));

    /// An IDENTITY column is filled by a trigger after the insert (SQLite fills only INTEGER
    /// PRIMARY KEY columns itself).
    void MakeTriggers(string schema, string table, List<ColDef> cols)
    {
        string q = Sql.Q(table);
        X($"DROP TRIGGER IF EXISTS {schema}.{Sql.Q("__ai_" + table)}");
        var id = cols.Find(c => c.Ident);
        // The new value is one more than the column's current maximum (1 for an empty table), so
        // deleting the highest row lets its value come back, and no seed or increment applies; SQL
        // Server keeps a separate identity counter that starts at the declared seed, steps by the
        // increment and does not reuse values after deletes.
        if (id != null)
            X($"CREATE TRIGGER {schema}.{Sql.Q("__ai_" + table)} AFTER INSERT ON {q} WHEN NEW.{Sql.Q(id.Name)} IS NULL BEGIN UPDATE {q} SET {Sql.Q(id.Name)}=(SELECT IFNULL(MAX({Sql.Q(id.Name)}),0)+1 FROM {q}) WHERE rowid=NEW.rowid; END");
    }

    /// Wraps a value stored into a column in the conversion SQL Server does on store.
    public static List<T> Norm(ColDef c, List<T> v)
    {
        if (c == null || !(c.Kind is "int" or "bit" or "float" or "dec" or "date" || (c.Kind == "text" && c.Len > 0))) return v;
        var r = new List<T> { Sql.W("__n"), Sql.P("("), Sql.S(c.TypeText), Sql.P(",") };
        r.AddRange(v); r.Add(Sql.P(")"));
        return r;
    }

    void Rebuild(string schema, string table, List<ColDef> cols, string pkName, IEnumerable<string> copy)
    {
        var idx = new List<string>();
        using (var c = Cn.CreateCommand())
        {
            c.CommandText = $"SELECT sql FROM {schema}.sqlite_master WHERE type='index' AND tbl_name=@t AND sql IS NOT NULL";
            c.Parameters.AddWithValue("@t", table);
            using var rd = c.ExecuteReader();
            while (rd.Read()) idx.Add(rd.GetString(0));
        }
        string tmp = Sql.Q("__rb_" + table), names = string.Join(",", copy.Select(Sql.Q));
        X("SAVEPOINT rb");
        try
        {
            X($"DROP TABLE IF EXISTS {schema}.{tmp}");
            X(CreateSql(schema, "__rb_" + table, cols, pkName));
            if (names != "") X($"INSERT INTO {schema}.{tmp} ({names}) SELECT {names} FROM {schema}.{Sql.Q(table)}");
            X($"DROP TABLE {schema}.{Sql.Q(table)}");
            X($"ALTER TABLE {schema}.{tmp} RENAME TO {Sql.Q(table)}");
            foreach (var s in idx) X(Regex.Replace(s, @"^CREATE\s+(UNIQUE\s+)?INDEX\s+", m => m.Value + schema + ".", RegexOptions.IgnoreCase));
            var norm = NormCols(cols).ToList();
            if (norm.Count > 0) X($"UPDATE {schema}.{Sql.Q(table)} SET {NormSet(norm)}");
            MakeTriggers(schema, table, cols);
            X("RELEASE rb");
        }
        catch { X("ROLLBACK TO rb"); X("RELEASE rb"); throw; }
    }

    // ---- parsing definitions ----
    static List<string> NameList(List<T> el, int j)
    {
        while (j < el.Count && !el[j].IsP("(")) j++;
        var r = new List<string>();
        if (j >= el.Count) return r;
        int e = Sql.Match(el, j);
        foreach (var part in Sql.Split(el, j + 1, e)) if (part.Count > 0) r.Add(part[0].s);
        return r;
    }
    static readonly HashSet<string> Attrs = new(StringComparer.OrdinalIgnoreCase) { "IDENTITY", "NOT", "NULL", "CONSTRAINT", "DEFAULT", "PRIMARY", "UNIQUE", "REFERENCES", "CHECK", "ROWGUIDCOL" };

    ColDef ColumnDef(List<T> el, out bool pk, out string pkName, out bool uniq)
    {
        pk = uniq = false; pkName = null;
        var d = new ColDef { Name = el[0].s };
        int j = 1;
        if (j < el.Count && (el[j].k == K.W || el[j].k == K.Q) && !(el[j].k == K.W && Attrs.Contains(el[j].s)))
        {
            var p = ColDef.Parse(d.Name, Rewriter.TypeAt(el, ref j));
            d.Type = p.Type; d.A1 = p.A1; d.A2 = p.A2; d.Ident = p.Ident;
        }
        string cname = null;
        while (j < el.Count)
        {
            var x = el[j];
            // The seed and increment in IDENTITY(seed, increment) are skipped unread here, while
            // SQL Server uses them for the first value and the step between values.
            if (x.Is("IDENTITY")) { d.Ident = true; j++; if (j < el.Count && el[j].IsP("(")) j = Sql.Match(el, j) + 1; }
            else if (x.Is("NOT") && j + 1 < el.Count && el[j + 1].Is("NULL")) { d.NotNull = true; j += 2; }
            else if (x.Is("CONSTRAINT") && j + 1 < el.Count) { cname = el[j + 1].s; j += 2; }
            else if (x.Is("DEFAULT"))
            {
                j++;
                int s = j;
                if (el[j].IsP("(")) j = Sql.Match(el, j) + 1;
                else { if (el[j].IsP("-") || el[j].IsP("+")) j++; j++; if (j < el.Count && el[j].IsP("(")) j = Sql.Match(el, j) + 1; }
                d.Default = DefaultSql(el.GetRange(s, Math.Min(j, el.Count) - s));
            }
            else if (x.Is("PRIMARY")) { pk = true; pkName = cname; j += 2; }
            else if (x.Is("UNIQUE")) { uniq = true; j++; }
            else if (x.IsP("(")) j = Sql.Match(el, j) + 1;
            else j++;
        }
        if (pk) d.NotNull = true;
        if (d.Default != null && d.Default.StartsWith("'") && d.Kind is "date" or "bit")
            try { d.Default = Sql.Lit(V.Text(V.Store(d.TypeText, d.Default.Substring(1, d.Default.Length - 2).Replace("''", "'")))); } catch (SqlErr) { }
        return d;
    }

    string DefaultSql(List<T> e)
    {
        while (e.Count > 2 && e[0].IsP("(") && Sql.Match(e, 0) == e.Count - 1) e = e.GetRange(1, e.Count - 2);
        if (e.Count == 1 && (e[0].k is K.N or K.S || e[0].Is("NULL"))) return Sql.Emit(e[0]);
        if (e.Count == 2 && (e[0].IsP("-") || e[0].IsP("+")) && e[1].k == K.N) return e[0].s + e[1].s;
        if (e.Count == 3 && e[0].Is("GETDATE") && e[1].IsP("(")) return "(getdate())";
        return "(" + new Rewriter(this) { Qualify = false }.Run(e) + ")";
    }
    static bool IsConst(string d) => d == null || !d.StartsWith("(");

    // ---- CREATE / ALTER / DROP ----
    void Create(List<T> t)
    {
        t = Rewriter.Clean(t);
        int k = 1;
        bool unique = t[k].Is("UNIQUE");
        if (unique) k++;
        switch (t[k].U)
        {
            case "TABLE": CreateTable(t); break;
            case "INDEX":
                {
                    string ix = t[k + 1].s;
                    k += 3; // INDEX ix ON
                    var (db, name) = ObjName(t, ref k);
                    string schema = SchemaOf(db), real = Table(schema, name).name ?? throw new SqlErr(1088, $"Cannot find the object \"{name}\" because it does not exist or you do not have permissions.");
                    int e = Sql.Match(t, k);
                    var cols = Sql.Split(t, k + 1, e).Select(p => Sql.Q(p[0].s) + (p.Count > 1 && p[1].Is("DESC") ? " DESC" : ""));
                    X($"CREATE {(unique ? "UNIQUE " : "")}INDEX {schema}.{Sql.Q(real + "." + ix)} ON {Sql.Q(real)} ({string.Join(",", cols)})");
                    Done();
                    break;
                }
            case "VIEW":
                {
                    k++;
                    var (db, name) = ObjName(t, ref k);
                    X($"CREATE VIEW {SchemaOf(db)}.{Sql.Q(name)} AS " + new Rewriter(this) { Qualify = false }.Run(t.Skip(k + 1).ToList()));
                    Done();
                    break;
                }
            case "DATABASE": SchemaOf(t[k + 1].s); Done(); break;
            default: throw new SqlErr(102, $"Incorrect syntax near '{t[k].s}'.");
        }
    }

    void CreateTable(List<T> t)
    {
        int k = 2;
        var (db, name) = ObjName(t, ref k);
        string schema = name.StartsWith("#") ? "temp" : SchemaOf(db);
        if (Table(schema, name).name != null) throw new SqlErr(2714, $"There is already an object named '{name}' in the database.");
        if (k >= t.Count || !t[k].IsP("(")) throw new SqlErr(102, $"Incorrect syntax near '{name}'.");
        int e = Sql.Match(t, k);
        var cols = new List<ColDef>();
        string pkName = null;
        List<string> pk = null;
        var uniques = new List<List<string>>();
        foreach (var el in Sql.Split(t, k + 1, e))
        {
            if (el.Count == 0) continue;
            int j = 0;
            string cname = null;
            if (el[0].Is("CONSTRAINT")) { cname = el[1].s; j = 2; }
            if (el[j].Is("PRIMARY")) { pk = NameList(el, j); pkName = cname; }
            else if (el[j].Is("UNIQUE")) uniques.Add(NameList(el, j));
            else if (el[j].Is("FOREIGN") || el[j].Is("CHECK") || el[j].Is("INDEX")) { }
            else
            {
                var d = ColumnDef(el, out bool cpk, out string pkn, out bool uq);
                cols.Add(d);
                if (cpk) { pk = new List<string> { d.Name }; pkName = pkn; }
                if (uq) uniques.Add(new List<string> { d.Name });
            }
        }
        if (pk != null)
            for (int i = 0; i < pk.Count; i++)
            {
                var c = cols.Find(x => x.Name.Equals(pk[i], StringComparison.OrdinalIgnoreCase)) ?? throw new SqlErr(1911, $"Column name '{pk[i]}' does not exist in the target table or view.");
                c.Pk = i + 1; c.NotNull = true;
            }
        X(CreateSql(schema, name, cols, pkName));
        int u = 0;
        foreach (var uq in uniques) X($"CREATE UNIQUE INDEX {schema}.{Sql.Q(name + ".UQ" + ++u)} ON {Sql.Q(name)} ({string.Join(",", uq.Select(Sql.Q))})");
        MakeTriggers(schema, name, cols);
        Done();
    }

    void Alter(List<T> t)
    {
        // ALTER DATABASE does nothing here, unlike SQL Server, which changes the options of the
        // named database.
        if (t[1].Is("DATABASE")) { Done(); return; }
        if (t[1].Is("VIEW"))
        {
            int vk = 2;
            var (vdb, vname) = ObjName(t, ref vk);
            X($"DROP VIEW IF EXISTS {SchemaOf(vdb)}.{Sql.Q(vname)}");
            var c = new List<T>(t) { [0] = Sql.W("CREATE") };
            Create(c);
            return;
        }
        if (!t[1].Is("TABLE")) throw new SqlErr(102, $"Incorrect syntax near '{t[1].s}'.");
        t = Rewriter.Clean(t);
        int k = 2;
        var (db, name) = ObjName(t, ref k);
        string schema = SchemaOf(db);
        var (real, sql) = Table(schema, name);
        if (real == null) throw new SqlErr(4902, $"Cannot find the object \"{name}\" because it does not exist or you do not have permissions.");
        var cols = Cols(schema, real);
        string pkName = PkName(sql);
        while (k < t.Count && (t[k].Is("WITH") || ((t[k].Is("CHECK") || t[k].Is("NOCHECK")) && k + 1 < t.Count && t[k + 1].Is("ADD")))) k++;
        ColDef Find(string n) => cols.Find(x => x.Name.Equals(n, StringComparison.OrdinalIgnoreCase));
        var old = cols.Select(c => c.Name).ToList();
        switch (k < t.Count ? t[k].U : "")
        {
            case "ADD":
                {
                    bool withValues = t.Any(x => x.Is("VALUES"));
                    var els = Sql.Split(t, k + 1, t.Count);
                    bool rebuild = false;
                    var added = new List<ColDef>();
                    foreach (var el0 in els)
                    {
                        var el = el0.Where(x => !(x.Is("WITH") || x.Is("VALUES"))).ToList();
                        if (el.Count == 0) continue;
                        int j = 0;
                        string cname = null;
                        if (el[0].Is("CONSTRAINT")) { cname = el[1].s; j = 2; }
                        if (el[j].Is("PRIMARY"))
                        {
                            if (cols.Any(c => c.Pk > 0)) throw new SqlErr(1779, $"Table '{real}' already has a primary key defined on it.");
                            var pk = NameList(el, j);
                            for (int i = 0; i < pk.Count; i++) { var c = Find(pk[i]) ?? throw new SqlErr(1911, $"Column name '{pk[i]}' does not exist in the target table or view."); c.Pk = i + 1; c.NotNull = true; }
                            pkName = cname;
                            rebuild = true;
                        }
                        else if (el[j].Is("DEFAULT"))
                        {
                            int f = el.FindIndex(x => x.Is("FOR"));
                            var c = Find(el[f + 1].s) ?? throw new SqlErr(1752, "Column does not exist.");
                            c.Default = DefaultSql(el.GetRange(j + 1, f - j - 1));
                            rebuild = true;
                        }
                        else if (el[j].Is("UNIQUE")) X($"CREATE UNIQUE INDEX {schema}.{Sql.Q(real + "." + (cname ?? "UQ" + Environment.TickCount))} ON {Sql.Q(real)} ({string.Join(",", NameList(el, j).Select(Sql.Q))})");
                        else if (el[j].Is("FOREIGN") || el[j].Is("CHECK")) { }
                        else
                        {
                            var d = ColumnDef(el, out bool cpk, out _, out _);
                            if (Find(d.Name) != null || added.Any(a => a.Name.Equals(d.Name, StringComparison.OrdinalIgnoreCase)))
                                throw new SqlErr(2705, $"Column names in each table must be unique. Column name '{d.Name}' in table '{real}' is specified more than once.");
                            if (cpk) { if (cols.Any(c => c.Pk > 0)) throw new SqlErr(1779, $"Table '{real}' already has a primary key defined on it."); d.Pk = 1; rebuild = true; }
                            if (!IsConst(d.Default) || (d.NotNull && (d.Default == null || d.Default == "NULL"))) rebuild = true;
                            added.Add(d);
                        }
                    }
                    if (rebuild || added.Any(d => d.Ident))
                    {
                        cols.AddRange(added);
                        Rebuild(schema, real, cols, pkName, old);
                        foreach (var d in added.Where(d => d.Ident)) X($"UPDATE {schema}.{Sql.Q(real)} SET {Sql.Q(d.Name)}=rowid");
                        if (!withValues) foreach (var d in added.Where(d => d.Default != null && !d.NotNull)) X($"UPDATE {schema}.{Sql.Q(real)} SET {Sql.Q(d.Name)}=NULL");
                    }
                    else if (added.Count > 0)
                    {
                        foreach (var d in added)
                        {
                            X($"ALTER TABLE {schema}.{Sql.Q(real)} ADD COLUMN {ColSql(d)}");
                            if (d.Default != null && !d.NotNull && !withValues) X($"UPDATE {schema}.{Sql.Q(real)} SET {Sql.Q(d.Name)}=NULL");
                        }
                    }
                    break;
                }
            case "ALTER":
                {
                    var el = t.Skip(k + 2).ToList();
                    var d = ColumnDef(el, out _, out _, out _);
                    var c = Find(d.Name) ?? throw new SqlErr(4924, $"ALTER TABLE ALTER COLUMN failed because column '{d.Name}' does not exist in table '{real}'.");
                    c.Type = d.Type; c.A1 = d.A1; c.A2 = d.A2; c.NotNull = d.NotNull || c.Pk > 0;
                    Rebuild(schema, real, cols, pkName, old);
                    break;
                }
            case "DROP":
                {
                    k++;
                    if (t[k].Is("COLUMN"))
                    {
                        foreach (var el in Sql.Split(t, k + 1, t.Count))
                        {
                            var c = Find(el[^1].s) ?? throw new SqlErr(4924, $"ALTER TABLE DROP COLUMN failed because column '{el[^1].s}' does not exist in table '{real}'.");
                            cols.Remove(c);
                        }
                        Rebuild(schema, real, cols, pkName, cols.Select(c => c.Name).ToList());
                    }
                    else
                    {
                        if (t[k].Is("CONSTRAINT")) k++;
                        if (t[k].Is("IF")) k += 2;
                        string cn = t[k].s;
                        bool isPk = cols.Any(c => c.Pk > 0) && (cn.Equals(pkName ?? "PK__" + real, StringComparison.OrdinalIgnoreCase) || (pkName == null && cn.StartsWith("PK", StringComparison.OrdinalIgnoreCase)));
                        // Only a primary key is ever dropped. Any other constraint name leaves the
                        // table unchanged without an error, including a name that does not exist.
                        // SQL Server drops the named default, unique or foreign key constraint,
                        // and it raises an error for a name that is not a constraint.
                        if (isPk)
                        {
                            foreach (var c in cols) c.Pk = 0;
                            Rebuild(schema, real, cols, null, old);
                        }
                    }
                    break;
                }
        }
        Done();
    }

    void Drop(List<T> t)
    {
        string what = t[1].U;
        int k = 2;
        bool ifx = k + 1 < t.Count && t[k].Is("IF") && t[k + 1].Is("EXISTS");
        if (ifx) k += 2;
        foreach (var part in Sql.Split(t, k, t.Count))
        {
            if (part.Count == 0) continue;
            int j = 0;
            var (db, name) = ObjName(part, ref j);
            string schema = SchemaOf(db);
            switch (what)
            {
                case "TABLE":
                case "VIEW":
                    {
                        var real = Table(name.StartsWith("#") ? "temp" : schema, name, what.ToLowerInvariant()).name;
                        if (real == null) { if (ifx) continue; throw new SqlErr(3701, $"Cannot drop the {what.ToLowerInvariant()} '{name}', because it does not exist or you do not have permission."); }
                        X($"DROP {what} {(name.StartsWith("#") ? "temp" : schema)}.{Sql.Q(real)}");
                        if (what == "TABLE") X($"DELETE FROM {schema}.__routines WHERE type='TRIGGER' AND tbl={Sql.Lit(real)}");
                        break;
                    }
                case "INDEX":
                    {
                        string ix;
                        var ps = new List<string>();
                        int onAt = part.FindIndex(x => x.Is("ON"));
                        if (onAt > 0) { int q = onAt + 1; var (d2, tn) = ObjName(part, ref q); schema = SchemaOf(d2); ix = tn + "." + part[0].s; }
                        else
                        {
                            for (int q = 0; q < part.Count; q++) if (!part[q].IsP(".")) ps.Add(part[q].s); else if (q + 1 < part.Count && part[q + 1].IsP(".")) ps.Add("");
                            ix = ps[^2] + "." + ps[^1];
                            schema = SchemaOf(ps.Count >= 4 ? ps[^4] : "");
                        }
                        var real = Table(schema, ix, "index").name;
                        if (real == null) { if (ifx) continue; throw new SqlErr(3701, $"Cannot drop the index '{ix}', because it does not exist or you do not have permission."); }
                        X($"DROP INDEX {schema}.{Sql.Q(real)}");
                        break;
                    }
                case "FUNCTION": case "PROCEDURE": case "PROC": case "TRIGGER":
                    {
                        X($"CREATE TABLE IF NOT EXISTS {schema}.__routines(name TEXT COLLATE NOCASE PRIMARY KEY, type TEXT, tbl TEXT COLLATE NOCASE, def TEXT)");
                        int n = X($"DELETE FROM {schema}.__routines WHERE name={Sql.Lit(name)}");
                        System.Threading.Interlocked.Increment(ref RoutineVersion);
                        if (n == 0 && !ifx) throw new SqlErr(3701, $"Cannot drop the {what.ToLowerInvariant()} '{name}', because it does not exist or you do not have permission.");
                        break;
                    }
                case "DATABASE": break;
                default: throw new SqlErr(102, $"Incorrect syntax near '{t[1].s}'.");
            }
        }
        Done();
    }

    void Rename(string from, string to, string kind)
    {
        var p = from.Split('.').Select(x => x.Trim('[', ']')).ToList();
        string schema = SchemaOf(p.Count >= 3 && kind != "COLUMN" || p.Count >= 4 ? p[0] : "");
        to = to.Trim('[', ']');
        if (kind == "COLUMN" || (kind == null && p.Count >= 2 && !p[0].Equals("dbo", StringComparison.OrdinalIgnoreCase)))
        {
            var real = Table(schema, p[^2]).name ?? throw new SqlErr(15248, $"Either the parameter @objname is ambiguous or the claimed @objtype ({kind}) is wrong.");
            X($"ALTER TABLE {schema}.{Sql.Q(real)} RENAME COLUMN {Sql.Q(p[^1])} TO {Sql.Q(to)}");
            MakeTriggers(schema, real, Cols(schema, real));
        }
        else
        {
            var real = Table(schema, p[^1]).name ?? throw new SqlErr(15248, "Either the parameter @objname is ambiguous or the claimed @objtype (OBJECT) is wrong.");
            X($"DROP TRIGGER IF EXISTS {schema}.{Sql.Q("__ai_" + real)}");
            X($"ALTER TABLE {schema}.{Sql.Q(real)} RENAME TO {Sql.Q(to)}");
            MakeTriggers(schema, to, Cols(schema, to));
        }
    }
}
