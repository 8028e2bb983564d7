// Values for the SQL Server stand-in: declared column types, dates in one text form, the
// conversions T-SQL does (CAST/CONVERT, implicit conversion on store) and the SQLite functions
// and collations that give SQLite T-SQL's behaviour.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

/// <summary>
/// Gives SQLite connections SQL Server's value rules. Register installs collations and functions on
/// each connection, and they call into this class: Store for implicit conversion when a value is
/// saved, Conv for CAST/CONVERT, Add for + and -, and Like for LIKE. Declared types are parsed into
/// ColDef and cached by their text. Dates travel as normalized text and are parsed back through a
/// shared cache. Failures throw SqlErr carrying a SQL Server error number.
/// </summary>
sealed class SqlErr : Exception
{
    public readonly int No;
    public readonly string Text;
    // The number travels in the message too, for errors raised inside SQLite functions.
    public SqlErr(int no, string msg) : base("[" + no + "] " + msg) { No = no; Text = msg; }
}

/// A declared column type as the catalog keeps it in SQLite's column type text:
/// BASE[ IDENTITY][(a1[,a2])], with -1 for MAX.
sealed class ColDef
{
    public string Name, Type = "NVARCHAR", Default;
    public int A1 = -2, A2 = -2, Pk;
    public bool Ident, NotNull;

    public string TypeText => Type + (Ident ? " IDENTITY" : "") + (A1 == -2 ? "" : A2 == -2 ? "(" + A1 + ")" : "(" + A1 + "," + A2 + ")");
    static readonly Regex RType = new(@"^\s*(\w+)((?:\s+\w+)*)\s*(?:\(\s*(-?\d+|MAX)\s*(?:,\s*(\d+)\s*)?\))?", RegexOptions.IgnoreCase);

    public static ColDef Parse(string name, string text)
    {
        var d = new ColDef { Name = name };
        var m = RType.Match(text ?? "");
        if (!m.Success) return d;
        d.Type = m.Groups[1].Value.ToUpperInvariant();
        var more = m.Groups[2].Value.ToUpperInvariant();
        d.Ident = more.Contains("IDENTITY");
        if (more.Contains("PRECISION")) d.Type = "FLOAT";
        if (more.Contains("VARYING")) d.Type = d.Type.StartsWith("N") ? "NVARCHAR" : "VARCHAR";
        if (m.Groups[3].Success) d.A1 = m.Groups[3].Value.Equals("MAX", StringComparison.OrdinalIgnoreCase) ? -1 : int.Parse(m.Groups[3].Value);
        if (m.Groups[4].Success) d.A2 = int.Parse(m.Groups[4].Value);
        if (d.Type == "INTEGER") d.Type = "INT";
        if (d.Type == "DEC") d.Type = "DECIMAL";
        return d;
    }

    public string Kind => Type switch
    {
        "INT" or "BIGINT" or "SMALLINT" or "TINYINT" => "int",
        "BIT" => "bit",
        "FLOAT" or "REAL" => "float",
        "DECIMAL" or "NUMERIC" or "MONEY" or "SMALLMONEY" => "dec",
        "DATETIME" or "SMALLDATETIME" or "DATE" or "DATETIME2" or "DATETIMEOFFSET" => "date",
        "VARBINARY" or "BINARY" or "IMAGE" or "TIMESTAMP" or "ROWVERSION" => "bin",
        _ => "text"
    };
    /// Length in characters of a text type: -1 = MAX.
    public int Len => Kind != "text" ? 0 : Type is "NTEXT" or "TEXT" or "XML" ? -1 : Type == "SYSNAME" ? 128 : Type == "UNIQUEIDENTIFIER" ? 36
        : A1 == -2 ? (Type is "NVARCHAR" or "VARCHAR" or "NCHAR" or "CHAR" ? 1 : 4000) : A1 > 4000 ? -1 : A1;
    public int Prec => Type switch { "MONEY" => 19, "SMALLMONEY" => 10, "DECIMAL" or "NUMERIC" => A1 > 0 ? Math.Min(A1, 38) : 18, _ => 0 };
    public int Scale => Type switch { "MONEY" or "SMALLMONEY" => 4, "DECIMAL" or "NUMERIC" => A2 >= 0 ? A2 : 0, _ => 0 };
    public bool Small => Type == "SMALLDATETIME";
    public bool Real => Type == "REAL" || (Type == "FLOAT" && A1 > 0 && A1 <= 24);
    public string SqlName => Type.ToLowerInvariant() == "integer" ? "int" : Type.ToLowerInvariant();
}

static class V
{
    public static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    public const string DF = "yyyy-MM-dd HH:mm:ss.fff";
    public static readonly DateTime Base = new DateTime(1900, 1, 1);
    public static bool Dmy; // SET DATEFORMAT dmy (whole server; the program never sets it)

    // ---- dates ----
    public static string Norm(DateTime d, bool small = false)
    {
        if (small) return d.Date.AddMinutes(Math.Round(d.TimeOfDay.TotalSeconds / 60 - 0.0000001, MidpointRounding.AwayFromZero)).ToString(DF, Inv);
        long t = (long)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond, MidpointRounding.AwayFromZero);
        return d.Date.AddMilliseconds(Math.Round(t * 10 / 3.0)).ToString(DF, Inv);
    }
    static readonly Regex RIso = new(@"^(\d{4})-(\d{1,2})-(\d{1,2})(?:(?:[ T]|\s+)(\d{1,2}):(\d{1,2})(?::(\d{1,2})(?:[.,](\d{1,7}))?)?)?\s*Z?$");
    static readonly Regex RCompact = new(@"^(\d{4})(\d{2})(\d{2})(?:\s+(\d{1,2}):(\d{1,2})(?::(\d{1,2})(?:[.,](\d{1,7}))?)?)?$");
    static readonly Regex RYmd = new(@"^(\d{4})[./](\d{1,2})[./](\d{1,2})(?:\s+(\d{1,2}):(\d{1,2})(?::(\d{1,2})(?:[.,](\d{1,7}))?)?)?$");
    static readonly Regex RMdy = new(@"^(\d{1,2})[./-](\d{1,2})[./-](\d{2,4})(?:\s+(\d{1,2}):(\d{1,2})(?::(\d{1,2})(?:[.,](\d{1,7}))?)?\s*([AaPp][Mm])?)?$");
    static readonly Regex RTime = new(@"^(\d{1,2}):(\d{1,2})(?::(\d{1,2})(?:[.,](\d{1,7}))?)?\s*([AaPp][Mm])?$");
    static readonly Dictionary<string, DateTime?> cache = new();

    /// Reads a date as SQL Server (us_english, mdy) would; style 103/104/105 and their
    /// two-digit forms read day first.
    public static DateTime? ParseDate(string s, int style = -1)
    {
        if (s == null) return null;
        bool dmy = style is 3 or 4 or 5 or 103 or 104 or 105 || (style < 0 && Dmy);
        string key = dmy ? "d" + s : s;
        lock (cache)
            if (cache.TryGetValue(key, out var c)) return c;
        var r = Parse0(s.Trim(), dmy);
        lock (cache) { if (cache.Count > 20000) cache.Clear(); cache[key] = r; }
        return r;
    }
    static DateTime? Parse0(string s, bool dmy)
    {
        if (s.Length == 0) return Base;
        Match m;
        int y, mo, d;
        if ((m = RIso.Match(s)).Success || (m = RCompact.Match(s)).Success || (m = RYmd.Match(s)).Success)
        { y = int.Parse(m.Groups[1].Value); mo = int.Parse(m.Groups[2].Value); d = int.Parse(m.Groups[3].Value); }
        else if ((m = RMdy.Match(s)).Success)
        {
            int a = int.Parse(m.Groups[1].Value), b = int.Parse(m.Groups[2].Value);
            y = int.Parse(m.Groups[3].Value);
            if (m.Groups[3].Value.Length == 2) y += y < 50 ? 2000 : 1900;
            if (dmy) { d = a; mo = b; } else { mo = a; d = b; }
            // Under mdy, SQL Server rejects a first field above 12, such as '13/01/2024', with a
            // conversion error. This stub swaps it and reads the value as day then month.
            if (mo > 12 && d <= 12) (mo, d) = (d, mo);
        }
        else if ((m = RTime.Match(s)).Success)
            return Time(Base, m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value, m.Groups[4].Value, m.Groups[5].Value);
        else if (DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out var dt)) return dt;
        else return null;
        if (mo < 1 || mo > 12 || d < 1 || d > DateTime.DaysInMonth(Math.Max(1, Math.Min(9999, y)), mo) || y < 1753 || y > 9999) return null;
        var day = new DateTime(y, mo, d);
        if (!m.Groups[4].Success) return day;
        return Time(day, m.Groups[4].Value, m.Groups[5].Value, m.Groups[6].Value, m.Groups[7].Value, m.Groups.Count > 8 ? m.Groups[8].Value : "");
    }
    static DateTime? Time(DateTime day, string h, string mi, string sec, string frac, string ampm)
    {
        int hh = int.Parse(h), mm = int.Parse(mi), ss = sec == "" ? 0 : int.Parse(sec);
        if (ampm != "") { bool pm = char.ToUpperInvariant(ampm[0]) == 'P'; if (hh == 12) hh = 0; if (pm) hh += 12; }
        if (hh > 23 || mm > 59 || ss > 59) return null;
        long ticks = frac == "" ? 0 : (long)(double.Parse("0." + frac, Inv) * TimeSpan.TicksPerSecond);
        return day.AddHours(hh).AddMinutes(mm).AddSeconds(ss).AddTicks(ticks);
    }
    public static DateTime? AsDate(object v)
    {
        if (v is string s) return ParseDate(s);
        if (v is long l) return Base.AddDays(l);
        if (v is double x) return Base.AddDays(x);
        return null;
    }
    static DateTime ReqDate(object v) => AsDate(v) ?? throw new SqlErr(241, "Conversion failed when converting date and/or time from character string.");
    static readonly Regex RNorm = new(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}$");
    public static bool IsNorm(object v) => v is string s && s.Length == 23 && RNorm.IsMatch(s);

    static readonly Dictionary<long, string> Styles = new()
    {
        [1] = "MM/dd/yy", [101] = "MM/dd/yyyy", [2] = "yy.MM.dd", [102] = "yyyy.MM.dd", [3] = "dd/MM/yy", [103] = "dd/MM/yyyy",
        [4] = "dd.MM.yy", [104] = "dd.MM.yyyy", [5] = "dd-MM-yy", [105] = "dd-MM-yyyy", [8] = "HH:mm:ss", [108] = "HH:mm:ss",
        [10] = "MM-dd-yy", [110] = "MM-dd-yyyy", [11] = "yy/MM/dd", [111] = "yyyy/MM/dd", [12] = "yyMMdd", [112] = "yyyyMMdd",
        [20] = "yyyy-MM-dd HH:mm:ss", [120] = "yyyy-MM-dd HH:mm:ss", [21] = DF, [121] = DF, [23] = "yyyy-MM-dd", [126] = "yyyy-MM-ddTHH:mm:ss.fff"
    };
    /// CONVERT(nvarchar, date, style); style 0 is "Jan  5 2024 12:00AM".
    public static string DateText(DateTime d, long style) => Styles.TryGetValue(style, out var f) ? d.ToString(f, Inv)
        : d.ToString("MMM", Inv) + " " + d.Day.ToString(Inv).PadLeft(2) + " " + d.Year + " " +
          (d.Hour % 12 == 0 ? 12 : d.Hour % 12).ToString(Inv).PadLeft(2) + ":" + d.ToString("mm", Inv) + (d.Hour < 12 ? "AM" : "PM");

    // ---- numbers and text ----
    public static string Num(double d) => d == Math.Floor(d) && Math.Abs(d) < 1e15 ? ((long)d).ToString(Inv) : d.ToString("R", Inv);
    public static string Text(object v) => v switch { null => null, DBNull => null, string s => s, double d => Num(d), long l => l.ToString(Inv), byte[] b => Encoding.Unicode.GetString(b), _ => Convert.ToString(v, Inv) };
    static readonly Regex RNum = new(@"^\s*[+-]?(\d+\.?\d*|\.\d+)([eE][+-]?\d+)?\s*$");
    public static bool TryNum(object v, out double d)
    {
        d = 0;
        switch (v)
        {
            case long l: d = l; return true;
            case double x: d = x; return true;
            case string s when RNum.IsMatch(s): return double.TryParse(s.Trim(), NumberStyles.Float, Inv, out d);
            default: return false;
        }
    }
    /// <summary>
    /// There is no range check per type. SQL Server raises an arithmetic overflow when a value does
    /// not fit tinyint, smallint or int, but here the long passes through unchanged.
    /// </summary>
    static object Int(object v, string type, bool strict)
    {
        switch (v)
        {
            case long: return v;
            case double d: return (long)Math.Truncate(d);
            case string s:
                s = s.Trim();
                if (s == "") return 0L;
                if (long.TryParse(s, NumberStyles.AllowLeadingSign, Inv, out var l)) return l;
                if (!strict && TryNum(s, out var x)) return (long)Math.Truncate(x);
                throw new SqlErr(245, $"Conversion failed when converting the nvarchar value '{s}' to data type {type.ToLowerInvariant()}.");
            default: return v;
        }
    }
    static object Flt(object v, bool real)
    {
        double d;
        if (v is long l) d = l;
        else if (v is double x) d = x;
        else if (v is string s) { if (s.Trim() == "") d = 0; else if (!TryNum(s, out d)) throw new SqlErr(8114, "Error converting data type nvarchar to float."); }
        else return v;
        return real ? (double)(float)d : d;
    }
    static object Dec(object v, ColDef t)
    {
        if (!TryNum(v, out var d)) { if (v is byte[]) return v; throw new SqlErr(8114, "Error converting data type nvarchar to numeric."); }
        // This only rounds to the scale and returns a double. Precision is never checked: SQL
        // Server raises error 8115 for 1234 into decimal(3,0), but here it is stored as is.
        try { return (double)Math.Round((decimal)d, t.Scale, MidpointRounding.AwayFromZero); }
        catch (OverflowException) { throw new SqlErr(8115, "Arithmetic overflow error converting float to data type numeric."); }
    }
    static object Bit(object v)
    {
        if (v is string s)
        {
            s = s.Trim();
            if (s.Equals("true", StringComparison.OrdinalIgnoreCase)) return 1L;
            if (s.Equals("false", StringComparison.OrdinalIgnoreCase) || s == "") return 0L;
            if (!TryNum(s, out var x)) throw new SqlErr(245, $"Conversion failed when converting the nvarchar value '{s}' to data type bit.");
            return x != 0 ? 1L : 0L;
        }
        return TryNum(v, out var d) ? (d != 0 ? 1L : 0L) : v;
    }

    /// The implicit conversion SQL Server does when a value is stored in a column.
    static readonly Dictionary<string, ColDef> types = new();
    static ColDef Type(string text)
    {
        lock (types)
        {
            if (!types.TryGetValue(text, out var d)) types[text] = d = ColDef.Parse("", text);
            return d;
        }
    }

    public static object Store(string typeText, object v)
    {
        if (v == null || v is DBNull) return null;
        var t = Type(typeText);
        switch (t.Kind)
        {
            case "int": return Int(v, t.Type, true);
            case "bit": return Bit(v);
            case "float": return Flt(v, t.Real);
            case "dec": return Dec(v, t);
            case "date": { var d = ReqDate(v); return t.Type == "DATE" ? Norm(d.Date) : Norm(d, t.Small); }
            case "text":
                // When the excess is only trailing spaces, SQL Server stores the value cut to the
                // column length. Here the whole string, spaces included, is kept.
                if (v is string s && t.Len > 0 && s.Length > t.Len && s.TrimEnd(' ').Length > t.Len)
                    throw new SqlErr(8152, "String or binary data would be truncated.");
                return v;
            default: return v;
        }
    }

    /// CAST(v AS type) / CONVERT(type, v, style).
    public static object Conv(string typeText, object v, long style = -1)
    {
        if (v == null || v is DBNull) return null;
        var t = Type(typeText);
        switch (t.Kind)
        {
            case "int": return Int(v, t.Type, true);
            case "bit": return Bit(v);
            case "float": return Flt(v, t.Real);
            case "dec": return Dec(v, t);
            case "date":
                {
                    DateTime d = v is string s ? (ParseDate(s, IsNorm(s) ? -1 : (int)style) ?? ReqDate(null)) : ReqDate(v);
                    return t.Type == "DATE" ? Norm(d.Date) : Norm(d, t.Small);
                }
            case "text":
                {
                    string s = style >= 0 && IsNorm(v) ? DateText(ParseDate((string)v).Value, style) : Text(v);
                    int len = t.A1 == -2 ? 30 : t.Len;
                    return len > 0 && s.Length > len ? s.Substring(0, len) : s;
                }
            default: return v is string bs ? Encoding.Unicode.GetBytes(bs) : v;
        }
    }

    public static long DateDiff(string part, DateTime a, DateTime b)
    {
        switch (Part(part))
        {
            case "year": return b.Year - a.Year;
            case "quarter": return (b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3;
            case "month": return (b.Year - a.Year) * 12 + b.Month - a.Month;
            case "week": return (long)Math.Floor((b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).TotalDays / 7);
            case "hour": return (long)(Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)) / TimeSpan.TicksPerHour;
            case "minute": return (Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute;
            case "second": return (Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond;
            case "millisecond": return (Trunc(b, TimeSpan.TicksPerMillisecond) - Trunc(a, TimeSpan.TicksPerMillisecond)) / TimeSpan.TicksPerMillisecond;
            default: return (b.Date - a.Date).Days;
        }
    }
    static long Trunc(DateTime d, long unit) => d.Ticks / unit * unit;
    static DateTime DateAdd(string part, long n, DateTime d) => Part(part) switch
    {
        "year" => d.AddYears((int)n), "quarter" => d.AddMonths((int)n * 3), "month" => d.AddMonths((int)n),
        "week" => d.AddDays(7 * n), "hour" => d.AddHours(n), "minute" => d.AddMinutes(n), "second" => d.AddSeconds(n),
        "millisecond" => d.AddMilliseconds(n), _ => d.AddDays(n)
    };
    static long DatePart(string part, DateTime d) => Part(part) switch
    {
        "year" => d.Year, "quarter" => (d.Month - 1) / 3 + 1, "month" => d.Month, "dayofyear" => d.DayOfYear,
        "week" => (d.DayOfYear + (int)new DateTime(d.Year, 1, 1).DayOfWeek - 1) / 7 + 1, "weekday" => (int)d.DayOfWeek + 1,
        "hour" => d.Hour, "minute" => d.Minute, "second" => d.Second, "millisecond" => d.Millisecond, _ => d.Day
    };
    static string Part(string p) => (p ?? "").ToLowerInvariant() switch
    {
        "year" or "yy" or "yyyy" => "year", "quarter" or "qq" or "q" => "quarter", "month" or "mm" or "m" => "month",
        "dayofyear" or "dy" or "y" => "dayofyear", "week" or "wk" or "ww" => "week", "weekday" or "dw" or "w" => "weekday",
        "hour" or "hh" => "hour", "minute" or "mi" or "n" => "minute", "second" or "ss" or "s" => "second",
        "millisecond" or "ms" => "millisecond", _ => "day"
    };

    // ---- LIKE with T-SQL patterns, without case ----
    static readonly Dictionary<string, Regex> likes = new();
    public static object Like(object pat, object val, object esc)
    {
        if (pat == null || pat is DBNull || val == null || val is DBNull) return null;
        string p = Text(pat), e = esc as string;
        string key = p + "\u0001" + e;
        Regex rx;
        lock (likes)
            if (!likes.TryGetValue(key, out rx))
            {
                var sb = new StringBuilder("^");
                for (int i = 0; i < p.Length; i++)
                {
                    char c = p[i];
                    if (e != null && e.Length > 0 && c == e[0] && i + 1 < p.Length) sb.Append(Regex.Escape(p[++i].ToString()));
                    else if (c == '%') sb.Append(".*");
                    else if (c == '_') sb.Append('.');
                    else if (c == '[' && p.IndexOf(']', i + 1) > i + 1)
                    {
                        int j = p.IndexOf(']', i + 1);
                        string cls = p.Substring(i + 1, j - i - 1);
                        bool neg = cls.StartsWith("^");
                        if (neg) cls = cls.Substring(1);
                        sb.Append('[').Append(neg ? "^" : "").Append(cls.Replace("\\", "\\\\").Replace("[", "\\[")).Append(']');
                        i = j;
                    }
                    else sb.Append(Regex.Escape(c.ToString()));
                }
                rx = new Regex(sb.Append('$').ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
                if (likes.Count > 5000) likes.Clear();
                likes[key] = rx;
            }
        return rx.IsMatch(Text(val)) ? 1L : 0L;
    }

    public static int CompareCI(string a, string b) => string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase);
    public static int CompareDates(string a, string b)
    {
        var x = ParseDate(a); var y = ParseDate(b);
        return x.HasValue && y.HasValue ? x.Value.CompareTo(y.Value) : string.CompareOrdinal(a, b);
    }

    static object N(object v) => v is DBNull ? null : v;
    static string S(object v) => Text(N(v));
    static long L(object v) => TryNum(N(v), out var d) ? (long)d : 0;

    /// `a + b` with T-SQL's rules: numbers add, text joins, a date and a number add days.
    public static object Add(object a, object b, bool minus)
    {
        a = N(a); b = N(b);
        if (a == null || b == null) return null;
        bool an = a is long || a is double, bn = b is long || b is double;
        if (!an && IsNorm(a) && bn) return Norm(ParseDate((string)a).Value.AddDays((minus ? -1 : 1) * Convert.ToDouble(b)));
        if (!an && !bn && !minus) return S(a) + S(b);
        if (an != bn && !minus && !TryNum(an ? b : a, out _)) return S(a) + S(b);
        // In SQL Server, datetime minus datetime gives a datetime. Here it gives a number of days
        // as a double.
        if (minus && IsNorm(a) && IsNorm(b)) return (ParseDate((string)a).Value - ParseDate((string)b).Value).TotalDays;
        if (!TryNum(a, out var x) || !TryNum(b, out var y)) throw new SqlErr(245, $"Conversion failed when converting the nvarchar value '{(an ? b : a)}' to data type int.");
        if (a is long la && b is long lb) return minus ? la - lb : la + lb;
        return minus ? x - y : x + y;
    }

    /// Registers T-SQL's functions and the collations on a connection.
    public static void Register(SqliteConnection cn, Func<Session> ses)
    {
        cn.CreateCollation("NOCASE", CompareCI);
        cn.CreateCollation("DT", CompareDates);
        cn.CreateFunction("getdate", () => Norm(DateTime.Now), false);
        cn.CreateFunction("getutcdate", () => Norm(DateTime.UtcNow), false);
        // SQL Server returns datetime2(7) with 100-nanosecond precision. Here the value is rounded
        // to datetime's 1/300-second steps.
        cn.CreateFunction("sysdatetime", () => Norm(DateTime.Now), false);
        cn.CreateFunction("newid", () => Guid.NewGuid().ToString().ToUpperInvariant(), false);
        cn.CreateFunction("db_name", () => ses().Db, false);
        cn.CreateFunction("year", (object a) => N(a) == null ? null : (object)(long)ReqDate(a).Year);
        cn.CreateFunction("month", (object a) => N(a) == null ? null : (object)(long)ReqDate(a).Month);
        cn.CreateFunction("day", (object a) => N(a) == null ? null : (object)(long)ReqDate(a).Day);
        cn.CreateFunction("datediff", (object p, object a, object b) => N(a) == null || N(b) == null ? null : (object)DateDiff(S(p), ReqDate(a), ReqDate(b)));
        cn.CreateFunction("dateadd", (object p, object n, object d) => N(n) == null || N(d) == null ? null : Norm(DateAdd(S(p), L(n), ReqDate(d))));
        cn.CreateFunction("datepart", (object p, object d) => N(d) == null ? null : (object)DatePart(S(p), ReqDate(d)));
        // SQL Server's ISNUMERIC also returns 1 for forms such as '$5'. Here only plain decimal or
        // exponent text counts.
        cn.CreateFunction("isnumeric", (object a) => TryNum(N(a), out _) ? 1L : 0L);
        cn.CreateFunction("isdate", (object a) => N(a) is string s && ParseDate(s).HasValue ? 1L : 0L);
        cn.CreateFunction("ceiling", (object a) => N(a) switch { null => null, long l => l, _ => (object)Math.Ceiling(Convert.ToDouble(a)) });
        cn.CreateFunction("floor", (object a) => N(a) switch { null => null, long l => l, _ => (object)Math.Floor(Convert.ToDouble(a)) });
        cn.CreateFunction("len", (object a) => N(a) == null ? null : (object)(long)S(a).TrimEnd(' ').Length);
        // Text always counts two bytes per character, as for nvarchar. SQL Server counts varchar
        // in single-byte collations at one byte per character.
        cn.CreateFunction("datalength", (object a) => N(a) == null ? null : (object)(long)(a is byte[] b ? b.Length : S(a).Length * 2));
        cn.CreateFunction("charindex", (object[] a) =>
        {
            if (N(a[0]) == null || N(a[1]) == null) return null;
            int st = a.Length > 2 ? Math.Max(0, (int)L(a[2]) - 1) : 0;
            string h = S(a[1]);
            return st > h.Length ? 0L : (object)(long)(h.IndexOf(S(a[0]), st, StringComparison.OrdinalIgnoreCase) + 1);
        });
        // SQL Server raises an error for a negative length in LEFT and RIGHT. Here the length is
        // clamped, so a negative one gives an empty string.
        cn.CreateFunction("__left", (object a, object n) => N(a) == null ? null : S(a).Substring(0, (int)Math.Clamp(L(n), 0, S(a).Length)));
        cn.CreateFunction("__right", (object a, object n) => { if (N(a) == null) return null; var s = S(a); int k = (int)Math.Clamp(L(n), 0, s.Length); return s.Substring(s.Length - k); });
        cn.CreateFunction("upper", (object a) => N(a) == null ? null : S(a).ToUpperInvariant().Replace('ı', 'I'));
        cn.CreateFunction("lower", (object a) => N(a) == null ? null : S(a).ToLowerInvariant().Replace('İ', 'i'));
        cn.CreateFunction("replace", (object a, object b, object c) => N(a) == null || N(b) == null || N(c) == null ? null
            : S(b) == "" ? S(a) : Regex.Replace(S(a), Regex.Escape(S(b)), S(c).Replace("$", "$$"), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant));
        // SQL Server's SPACE and REPLICATE return NULL for a negative count. Here they give an
        // empty string.
        cn.CreateFunction("space", (object n) => new string(' ', (int)Math.Max(0, L(n))));
        cn.CreateFunction("replicate", (object a, object n) => N(a) == null ? null : string.Concat(Enumerable.Repeat(S(a), (int)Math.Max(0, L(n)))));
        cn.CreateFunction("quotename", (object a) => N(a) == null ? null : "[" + S(a).Replace("]", "]]") + "]");
        // SQL Server's OBJECT_ID returns an int and OBJECT_NAME maps it back to a name. Here
        // object_id returns the name itself, or null when the object does not exist, and
        // object_name returns its argument unchanged.
        cn.CreateFunction("object_name", (object a) => N(a));
        cn.CreateFunction("object_id", (object a) => N(a) == null ? null : ses().ObjectExists(S(a)) ? S(a) : null, false);
        cn.CreateFunction("like", (object p, object v) => Like(p, v, null));
        cn.CreateFunction("like", (object p, object v, object e) => Like(p, v, N(e)));
        cn.CreateFunction("__add", (object a, object b) => Add(a, b, false));
        cn.CreateFunction("__sub", (object a, object b) => Add(a, b, true));
        cn.CreateFunction("__conv", (object[] a) => Conv(S(a[0]), N(a[1]), a.Length > 2 && N(a[2]) != null ? L(a[2]) : -1));
        cn.CreateFunction("__n", (object t, object v) => Store(S(t), N(v)));
        cn.CreateFunction("__tname", (object t) => ColDef.Parse("", S(t)).SqlName);
        cn.CreateFunction("__tlen", (object t) => { var d = ColDef.Parse("", S(t)); return d.Kind == "text" ? (object)(long)d.Len : d.Kind == "bin" ? (long)(d.A1 == -2 ? -1 : d.A1) : null; });
        cn.CreateFunction("__tprec", (object t) => { var d = ColDef.Parse("", S(t)); return d.Kind == "dec" ? (object)(long)d.Prec : d.Kind == "int" ? (d.Type == "BIGINT" ? 19L : d.Type == "INT" ? 10L : d.Type == "SMALLINT" ? 5L : 3L) : d.Kind == "float" ? (d.Real ? 24L : 53L) : null; });
        cn.CreateFunction("__tscale", (object t) => { var d = ColDef.Parse("", S(t)); return d.Kind == "dec" || d.Kind == "int" ? (object)(long)d.Scale : null; });
        cn.CreateFunction("__pkname", (object sql, object name) =>
        {
            var m = Regex.Match(S(sql) ?? "", "CONSTRAINT\\s+\"((?:[^\"]|\"\")+)\"\\s+PRIMARY\\s+KEY", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value.Replace("\"\"", "\"") : Regex.IsMatch(S(sql) ?? "", "PRIMARY\\s+KEY", RegexOptions.IgnoreCase) ? "PK__" + S(name) : null;
        });
        cn.CreateFunction("__call", (object[] a) => ses().CallFunction(S(a[0]), a.Skip(1).Select(N).ToArray()), false);
    }
}
