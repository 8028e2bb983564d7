// The server side of TDS 7.4 for the SQL Server stand-in, as much as Mono's managed SqlClient
// uses: PRELOGIN (no encryption), LOGIN7, SQL batches, RPC sp_executesql, attention, and the
// reset-connection flag of pooled connections.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>
/// Serves TDS over one TCP connection. Run reads each whole message packet by packet, answers
/// PRELOGIN and LOGIN7, and hands SQL batches and sp_executesql calls to the session under the
/// shared Session.Lock. The replies are built as tokens in a W buffer, and Send splits them into
/// packets of the negotiated size.
/// </summary>
sealed class W
{
    public readonly MemoryStream M = new();
    public void B(int b) => M.WriteByte((byte)b);
    public void U16(int v) { B(v); B(v >> 8); }
    public void I32(long v) { for (int i = 0; i < 4; i++) B((int)(v >> (8 * i))); }
    public void I64(long v) { for (int i = 0; i < 8; i++) B((int)(v >> (8 * i))); }
    public void Bytes(byte[] b) => M.Write(b, 0, b.Length);
    public void BStr(string s) { s ??= ""; B(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsStr(string s) { s ??= ""; U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    /// A token with a two-byte length: fill writes its body.
    public void Tok(int type, Action<W> fill)
    {
        var w = new W();
        fill(w);
        B(type); U16((int)w.M.Length); Bytes(w.M.ToArray());
    }
}

sealed class Tds
{
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
    readonly TcpClient client;
    readonly NetworkStream ns;
    Session ses;
    int packet = 4096;

    public Tds(TcpClient c) { client = c; ns = c.GetStream(); }

    bool ReadFull(byte[] b, int n)
    {
        int o = 0;
        while (o < n) { int r = ns.Read(b, o, n - o); if (r <= 0) return false; o += r; }
        return true;
    }

    byte[] Read(out byte type, out byte status)
    {
        var ms = new MemoryStream();
        var h = new byte[8];
        type = status = 0;
        bool first = true;
        while (true)
        {
            if (!ReadFull(h, 8)) return null;
            int len = (h[2] << 8) | h[3];
            var body = new byte[Math.Max(0, len - 8)];
            if (!ReadFull(body, body.Length)) return null;
            if (first) { type = h[0]; status = h[1]; first = false; }
            ms.Write(body, 0, body.Length);
            if ((h[1] & 1) != 0) return ms.ToArray();
        }
    }

    void Send(byte type, byte[] data)
    {
        int max = packet - 8, off = 0;
        byte id = 1;
        var buf = new MemoryStream();
        do
        {
            int n = Math.Min(max, data.Length - off);
            bool last = off + n >= data.Length;
            buf.WriteByte(type); buf.WriteByte((byte)(last ? 1 : 0));
            buf.WriteByte((byte)((n + 8) >> 8)); buf.WriteByte((byte)(n + 8));
            buf.WriteByte(0); buf.WriteByte(0x33); buf.WriteByte(id++); buf.WriteByte(0);
            buf.Write(data, off, n);
            off += n;
        } while (off < data.Length);
        var all = buf.ToArray();
        ns.Write(all, 0, all.Length);
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                var d = Read(out byte type, out byte status);
                if (d == null) break;
                switch (type)
                {
                    case 0x12: Send(4, PreLogin()); break;
                    case 0x10: Send(4, Login(d)); break;
                    case 0x01:
                    case 0x03:
                        {
                            byte[] r;
                            // Every request from every connection runs under this one shared lock,
                            // so batches never run at the same time here, unlike SQL Server, which
                            // runs sessions concurrently.
                            lock (Session.Lock)
                            {
                                if ((status & 0x18) != 0) ses.Reset();
                                r = type == 1 ? Batch(d) : Rpc(d);
                            }
                            Send(4, r);
                            break;
                        }
                    case 0x06: { var w = new W(); Done(w, 0xFD, 0x20, 0, 0); Send(4, w.M.ToArray()); break; }
                    default: { var w = new W(); Done(w, 0xFD, 0, 0, 0); Send(4, w.M.ToArray()); break; }
                }
            }
        }
        catch (IOException) { }
        catch (SocketException) { }
        catch (ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine("connection error: " + e); }
        finally
        {
            lock (Session.Lock) ses?.Dispose();
            client.Close();
        }
    }

    static byte[] PreLogin()
    {
        // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS
        var opts = new (int tok, byte[] data)[] { (0, new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, new byte[0]), (4, new byte[] { 0 }) };
        var w = new W();
        int off = opts.Length * 5 + 1;
        foreach (var (tok, data) in opts) { w.B(tok); w.B(off >> 8); w.B(off); w.B(data.Length >> 8); w.B(data.Length); off += data.Length; }
        w.B(0xFF);
        foreach (var (_, data) in opts) w.Bytes(data);
        return w.M.ToArray();
    }

    byte[] Login(byte[] d)
    {
        int U16(int o) => d[o] | (d[o + 1] << 8);
        string Str(int o) { int ib = U16(o), cch = U16(o + 2); return cch == 0 ? "" : Encoding.Unicode.GetString(d, ib, cch * 2); }
        int size = BitConverter.ToInt32(d, 8);
        packet = size < 512 || size > 32767 ? 4096 : size;
        // Only the database name is read from LOGIN7. The user name and password are never
        // checked, so any login succeeds once the session opens, unlike SQL Server, which
        // authenticates the login.
        string db = Str(68);
        var w = new W();
        try { lock (Session.Lock) ses = new Session(db); }
        catch (Exception e)
        {
            var (no, msg) = Session.Map(e);
            Error(w, 0xAA, no, msg, 14);
            Done(w, 0xFD, 2, 0, 0);
            return w.M.ToArray();
        }
        EnvDb(w, ses.Db, "master");
        w.Tok(0xE3, x => { x.B(7); x.B(5); x.Bytes(Collation); x.B(0); });
        w.Tok(0xAD, x => { x.B(1); x.B(0x74); x.B(0); x.B(0); x.B(4); x.BStr("Microsoft SQL Server"); x.B(11); x.B(0); x.B(0x0C); x.B(0x38); });
        w.Tok(0xE3, x => { x.B(4); x.BStr(packet.ToString()); x.BStr("4096"); });
        Done(w, 0xFD, 0, 0, 0);
        return w.M.ToArray();
    }

    static void EnvDb(W w, string db, string old) => w.Tok(0xE3, x => { x.B(1); x.BStr(db); x.BStr(old); });
    static void Done(W w, int tok, int status, int cmd, long count) { w.B(tok); w.U16(status); w.U16(cmd); w.I64(count); }
    static void Error(W w, int tok, int no, string msg, int cls) =>
        w.Tok(tok, x => { x.I32(no); x.B(1); x.B(cls); x.UsStr(msg); x.BStr("STANDIN"); x.BStr(""); x.I32(1); });

    byte[] Batch(byte[] d)
    {
        int skip = d.Length >= 4 ? BitConverter.ToInt32(d, 0) : 0;
        if (skip < 4 || skip > d.Length) skip = 0;
        string text = Encoding.Unicode.GetString(d, skip, d.Length - skip);
        string old = ses.Db;
        List<Result> res;
        try { res = ses.Batch(text); }
        catch (Exception e) { var (no, msg) = Session.Map(e); res = new List<Result> { new Result { ErrNo = no, Err = msg } }; }
        var w = new W();
        Results(w, res, false, ref old);
        return w.M.ToArray();
    }

    void Results(W w, List<Result> res, bool inProc, ref string db)
    {
        if (res.Count == 0 && !inProc) { Done(w, 0xFD, 0, 0, 0); return; }
        for (int i = 0; i < res.Count; i++)
        {
            var r = res[i];
            if (r.NewDb != null) { EnvDb(w, r.NewDb, db); db = r.NewDb; }
            if (r.Info != null) Error(w, 0xAB, 0, r.Info, 0);
            if (r.Cols != null) Rows(w, r);
            if (r.Err != null) Error(w, 0xAA, r.ErrNo, r.Err, 16);
            int status = (inProc || i < res.Count - 1 ? 1 : 0) | (r.Err != null ? 2 : 0) | (r.Count >= 0 ? 0x10 : 0);
            Done(w, inProc ? 0xFF : 0xFD, status, r.Cmd, Math.Max(0, r.Count));
        }
    }

    // ---- RPC ----
    byte[] Rpc(byte[] d)
    {
        int p = BitConverter.ToInt32(d, 0);
        if (p < 4 || p > d.Length) p = 0;
        var w = new W();
        string old = ses.Db;
        try
        {
            int nameLen = d[p] | (d[p + 1] << 8);
            p += 2;
            string proc;
            if (nameLen == 0xFFFF) { int id = d[p] | (d[p + 1] << 8); p += 2; proc = id == 10 ? "sp_executesql" : "#" + id; }
            else { proc = Encoding.Unicode.GetString(d, p, nameLen * 2); p += nameLen * 2; }
            p += 2; // option flags
            var vals = new List<(string name, object v)>();
            while (p < d.Length && d[p] != 0x80 && d[p] != 0xFF && d[p] != 0xFE)
            {
                int nl = d[p++];
                string name = Encoding.Unicode.GetString(d, p, nl * 2);
                p += nl * 2;
                p++; // status
                vals.Add((name, Param(d, ref p)));
            }
            // Only sp_executesql runs. Any other procedure, even one created in this session,
            // fails with error 2812, unlike SQL Server, which runs stored procedures called by
            // RPC.
            if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) && !proc.Equals("dbo.sp_executesql", StringComparison.OrdinalIgnoreCase))
                throw new SqlErr(2812, $"Could not find stored procedure '{proc}'.");
            var prms = new Dictionary<string, object>();
            for (int i = 2; i < vals.Count; i++) prms[Sql.VarKey(vals[i].name)] = vals[i].v;
            // SET options changed inside sp_executesql end with the call, as in SQL Server.
            bool fmtOnly = ses.FmtOnly, browse = ses.Browse;
            var res = ses.Batch(V.Text(vals[0].v), prms);
            ses.FmtOnly = fmtOnly; ses.Browse = browse;
            Results(w, res, true, ref old);
            // No RETURNVALUE tokens are sent, so output parameters get no value back, unlike SQL
            // Server, which returns each one to the client.
            w.B(0x79); w.I32(0);
            Done(w, 0xFE, res.Any(r => r.Err != null) ? 2 : 0, 0xE0, 0);
        }
        catch (Exception e)
        {
            var (no, msg) = Session.Map(e);
            Error(w, 0xAA, no, msg, 16);
            Done(w, 0xFE, 2, 0xE0, 0);
        }
        return w.M.ToArray();
    }

    /// Reads one parameter's TYPE_INFO and value, as a value SQLite can bind.
    static object Param(byte[] d, ref int p)
    {
        byte ty = d[p++];
        int U16(int o) => d[o] | (d[o + 1] << 8);
        switch (ty)
        {
            case 0x26: case 0x6D: case 0x68: case 0x6F: case 0x6E: case 0x24:
                {
                    p++; // max length
                    int len = d[p++];
                    int o = p; p += len;
                    if (len == 0) return null;
                    return ty switch
                    {
                        0x26 => len switch { 1 => (long)d[o], 2 => (long)BitConverter.ToInt16(d, o), 4 => (long)BitConverter.ToInt32(d, o), _ => BitConverter.ToInt64(d, o) },
                        0x68 => d[o] != 0 ? 1L : 0L,
                        0x6D => len == 4 ? (double)BitConverter.ToSingle(d, o) : BitConverter.ToDouble(d, o),
                        0x6F => len == 4
                            ? V.Norm(V.Base.AddDays(BitConverter.ToUInt16(d, o)).AddMinutes(BitConverter.ToUInt16(d, o + 2)), true)
                            : V.Norm(V.Base.AddDays(BitConverter.ToInt32(d, o)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(d, o + 4) * 10 / 3.0))),
                        0x6E => len == 4 ? BitConverter.ToInt32(d, o) / 10000.0 : (((long)BitConverter.ToInt32(d, o) << 32) | BitConverter.ToUInt32(d, o + 4)) / 10000.0,
                        _ => new Guid(d.AsSpan(o, 16)).ToString().ToUpperInvariant()
                    };
                }
            // Decimal and numeric parameters, and money just above, become double, so digits
            // beyond double precision are lost, unlike SQL Server, which keeps the exact value.
            case 0x6A: case 0x6C:
                {
                    p++; p++; int scale = d[p++];
                    int len = d[p++];
                    int o = p; p += len;
                    if (len == 0) return null;
                    var mag = new BigInteger(d.AsSpan(o + 1, len - 1), isUnsigned: true);
                    var v = (decimal)mag / (decimal)BigInteger.Pow(10, scale);
                    return (double)(d[o] == 1 ? v : -v);
                }
            case 0xE7: case 0xA7: case 0xEF: case 0xAF: case 0xA5: case 0xAD:
                {
                    int max = U16(p); p += 2;
                    bool text = ty is 0xE7 or 0xA7 or 0xEF or 0xAF, wide = ty is 0xE7 or 0xEF;
                    if (text) p += 5;
                    byte[] b;
                    if (max == 0xFFFF)
                    {
                        long total = BitConverter.ToInt64(d, p); p += 8;
                        if (total == -1) return null;
                        var ms = new MemoryStream();
                        while (true) { int cl = BitConverter.ToInt32(d, p); p += 4; if (cl == 0) break; ms.Write(d, p, cl); p += cl; }
                        b = ms.ToArray();
                    }
                    else
                    {
                        int len = U16(p); p += 2;
                        if (len == 0xFFFF) return null;
                        b = d.AsSpan(p, len).ToArray(); p += len;
                    }
                    return !text ? b : wide ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
                }
            case 0x63: case 0x23: case 0x22:
                {
                    p += 4;
                    if (ty != 0x22) p += 5;
                    int len = BitConverter.ToInt32(d, p); p += 4;
                    if (len < 0) return null;
                    var b = d.AsSpan(p, len).ToArray(); p += len;
                    return ty == 0x63 ? Encoding.Unicode.GetString(b) : ty == 0x23 ? Encoding.Latin1.GetString(b) : b;
                }
            default: throw new SqlErr(8009, $"The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Type 0x{ty:X2} is not supported.");
        }
    }

    // ---- result sets ----
    static int DecLen(int prec) => prec <= 9 ? 5 : prec <= 19 ? 9 : prec <= 28 ? 13 : 17;

    static void Rows(W w, Result r)
    {
        var cols = r.Cols;
        w.B(0x81); w.U16(cols.Count);
        foreach (var c in cols)
        {
            w.I32(0);
            int fl = (c.Null ? 1 : 0) | (c.Ident ? 0x10 : 0) | (c.Expr || c.Ident ? 0 : 0x08); // updatability 2 (the client masks with 0x0B)
            w.U16(fl);
            switch (c.Ty)
            {
                case 0x6A: w.B(0x6A); w.B(DecLen(c.Prec)); w.B(c.Prec); w.B(c.Scale); break;
                case 0xE7: w.B(0xE7); w.U16(c.Size < 0 ? 0xFFFF : c.Size * 2); w.Bytes(Collation); break;
                case 0xA5: w.B(0xA5); w.U16(c.Size < 0 ? 0xFFFF : c.Size); break;
                default: w.B(c.Ty); w.B(c.Size); break;
            }
            w.BStr(c.Name);
        }
        if (r.Browse)
        {
            var tabs = cols.Where(c => c.Tab != null).Select(c => (c.Cat, c.Tab)).Distinct().ToList();
            w.Tok(0xA4, x =>
            {
                foreach (var (cat, tab) in tabs)
                {
                    if (cat == null) { x.B(1); x.UsStr(tab); }
                    else { x.B(3); x.UsStr(cat); x.UsStr("dbo"); x.UsStr(tab); }
                }
            });
            w.Tok(0xA5, x =>
            {
                for (int i = 0; i < cols.Count; i++)
                {
                    var c = cols[i];
                    x.B(i + 1);
                    if (c.Tab == null) { x.B(0); x.B(0x04); continue; }
                    x.B(tabs.IndexOf((c.Cat, c.Tab)) + 1);
                    bool diff = !c.Name.Equals(c.Base, StringComparison.Ordinal);
                    x.B((c.Key ? 0x08 : 0) | (diff ? 0x20 : 0));
                    if (diff) x.BStr(c.Base);
                }
            });
        }
        foreach (var row in r.Rows)
        {
            w.B(0xD1);
            for (int i = 0; i < cols.Count; i++) Value(w, cols[i], row[i]);
        }
    }

    /// One value of a ROW. The client reads a NOT NULL column of a fixed-size type (int, float,
    /// bit, datetime) in the fixed form, without the length byte.
    static void Value(W w, Col c, object v)
    {
        bool fix = !c.Null && c.Ty is 0x26 or 0x6D or 0x68 or 0x6F;
        void Len(int n) { if (!fix) w.B(n); }
        void Null() { if (fix) for (int i = 0; i < c.Size; i++) w.B(0); else w.B(0); }
        switch (c.Ty)
        {
            case 0x26:
                {
                    if (!V.TryNum(v, out var x)) { Null(); return; }
                    long l = (long)Math.Truncate(x);
                    Len(c.Size);
                    for (int i = 0; i < c.Size; i++) w.B((int)(l >> (8 * i)));
                    return;
                }
            case 0x68:
                if (!V.TryNum(v, out var bx)) { if (v is string bs && bool.TryParse(bs.Trim(), out var bb)) bx = bb ? 1 : 0; else { Null(); return; } }
                Len(1); w.B(bx != 0 ? 1 : 0);
                return;
            case 0x6D:
                if (!V.TryNum(v, out var f)) { Null(); return; }
                Len(c.Size);
                w.Bytes(c.Size == 4 ? BitConverter.GetBytes((float)f) : BitConverter.GetBytes(f));
                return;
            case 0x6F:
                {
                    var dt = V.AsDate(v);
                    if (dt == null) { Null(); return; }
                    var t = dt.Value;
                    int days = (t.Date - V.Base).Days;
                    Len(c.Size);
                    if (c.Size == 4)
                    {
                        int min = (int)Math.Round(t.TimeOfDay.TotalMinutes);
                        if (min >= 1440) { days++; min = 0; }
                        w.U16(days); w.U16(min);
                    }
                    else
                    {
                        long tk = (long)Math.Round(t.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond, MidpointRounding.AwayFromZero);
                        if (tk >= 25920000) { days++; tk = 0; }
                        w.I32(days); w.I32(tk);
                    }
                    return;
                }
            case 0x6A:
                {
                    if (!V.TryNum(v, out var x)) { w.B(0); return; }
                    decimal m;
                    try { m = Math.Round((decimal)x, c.Scale, MidpointRounding.AwayFromZero); } catch (OverflowException) { w.B(0); return; }
                    var big = BigInteger.Abs(new BigInteger(m * (decimal)Math.Pow(10, c.Scale)));
                    int len = DecLen(c.Prec);
                    var mag = big.ToByteArray(isUnsigned: true);
                    w.B(len); w.B(m < 0 ? 0 : 1);
                    for (int i = 0; i < len - 1; i++) w.B(i < mag.Length ? mag[i] : 0);
                    return;
                }
            case 0xA5:
                {
                    byte[] b = v as byte[] ?? (v == null ? null : Encoding.Unicode.GetBytes(V.Text(v)));
                    Var(w, c.Size < 0, b);
                    return;
                }
            default:
                {
                    string s = V.Text(v);
                    Var(w, c.Size < 0, s == null ? null : Encoding.Unicode.GetBytes(s));
                    return;
                }
        }
    }

    static void Var(W w, bool plp, byte[] b)
    {
        if (!plp) { if (b == null) w.U16(0xFFFF); else { w.U16(b.Length); w.Bytes(b); } return; }
        if (b == null) { w.I64(-1); return; }
        w.I64(b.Length);
        if (b.Length > 0) { w.I32(b.Length); w.Bytes(b); }
        w.I32(0);
    }
}
