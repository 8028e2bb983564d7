// This is a stand-in for Microsoft SQL Server, not a SQL Server. It lets Norvelia's code, which
// talks to SQL Server through System.Data.SqlClient (under Mono), run where no SQL Server can be
// had: it listens on 127.0.0.1, speaks the server side of TDS 7.4 to that client, rewrites the
// T-SQL this program sends into SQLite's dialect and runs it on SQLite (Microsoft.Data.Sqlite),
// one SQLite file per database in a data folder. It does what this program's SQL needs and no
// more.
//
//   dotnet run --project stubs/SqlServer -- --port N --data DIR [file.sql ...]
//
// prints "listening on N" once it accepts connections (--port 0 picks a free port and prints it).
// The .sql files run first, in order, through the same T-SQL path: each may start with USE lines
// and hold many statements, with GO lines between batches; without USE they run in "master".
// Their errors go to stderr. STANDIN_LOG=1 also writes every batch the clients send to stderr.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServerStandIn;

static class Program
{
    static int Main(string[] args)
    {
        int port = -1;
        string dir = null;
        var files = new List<string>();
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i]);
            else if (args[i] == "--data" && i + 1 < args.Length) dir = args[++i];
            else files.Add(args[i]);
        }
        if (port < 0 || dir == null)
        {
            Console.Error.WriteLine("usage: SqlServer --port N --data DIR [file.sql ...]");
            return 2;
        }
        Directory.CreateDirectory(dir);
        Session.Dir = Path.GetFullPath(dir);
        int errors = 0;
        foreach (var f in files) errors += RunScript(f);
        if (errors > 0) Console.Error.WriteLine(errors + " error(s) in the .sql files");
        var l = new TcpListener(IPAddress.Loopback, port);
        l.Start();
        Console.WriteLine("listening on " + ((IPEndPoint)l.LocalEndpoint).Port);
        Console.Out.Flush();
        while (true)
        {
            var c = l.AcceptTcpClient();
            c.NoDelay = true;
            new Thread(() => new Tds(c).Run()) { IsBackground = true }.Start();
        }
    }

    /// Runs a .sql file batch by batch (GO lines split batches); errors go to stderr.
    static int RunScript(string file)
    {
        int errors = 0;
        lock (Session.Lock)
        {
            using var s = new Session("master");
            foreach (var batch in Regex.Split(File.ReadAllText(file), @"^\s*GO\s*;?\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                if (batch.Trim() == "") continue;
                foreach (var r in s.Batch(batch))
                    if (r.Err != null) { errors++; Console.Error.WriteLine($"{file}: error {r.ErrNo}: {r.Err} in: {r.Where}"); }
            }
        }
        return errors;
    }
}
