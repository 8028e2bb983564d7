/*
 * Starts the PostaSms process on two free loopback ports, writing into a new temp folder, and
 * waits until it prints a line starting with "listening". It then points the program's mail
 * server, mail port and SMS address settings at that process. Kayitlar reads back the files
 * written for one kind, and Dispose kills the process and removes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Norvelia.Tests
{
    /// <summary>
    /// Starts the mail server and SMS provider stand-in (stubs/PostaSms) on free ports with a fresh
    /// folder and points the program's settings at it. Each mail and SMS it takes is a file there.
    /// </summary>
    public class PostaSmsSunucusu : IDisposable
    {
        private readonly Process sunucu;
        public string Klasor { get; }
        public int SmtpPortu { get; }
        public int HttpPortu { get; }

        public PostaSmsSunucusu()
        {
            SmtpPortu = BosPort();
            HttpPortu = BosPort();
            Klasor = Path.Combine(Path.GetTempPath(), "norvelia-posta-" + Guid.NewGuid().ToString("N"));
            string dll = Path.Combine(VeritabaniSunucusu.Kok, "stubs", "PostaSms", "bin", "Release", "net10.0", "PostaSms.dll");
            sunucu = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" --smtp " + SmtpPortu + " --http " + HttpPortu + " --out \"" + Klasor + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            string satir;
            // The condition does all the reading, so the loop body is empty; ReadLine returns null
            // once the process closes its output.
            while ((satir = sunucu.StandardOutput.ReadLine()) != null && !satir.StartsWith("listening"))
            {
            }
            // A null line means output ended before any "listening" line appeared.
            if (satir == null)
                throw new InvalidOperationException("Mail/SMS stand-in did not start");

            Properties.Settings.Default.EpostaSunucusu = "127.0.0.1";
            Properties.Settings.Default.EpostaPortu = SmtpPortu.ToString();
            Properties.Settings.Default.SmsAdresi = "http://127.0.0.1:" + HttpPortu + "/sms";
        }

        /// <summary>The recorded mails ("mail") or SMS ("sms"), oldest first.</summary>
        public string[] Kayitlar(string tur)
        {
            // Files are sorted by the number after "kind-", parsed as an integer: mail-2 comes
            // before mail-10, unlike plain string order. A name whose remainder is not a number
            // throws FormatException.
            return Directory.GetFiles(Klasor, tur + "-*.txt")
                .OrderBy(f => int.Parse(Path.GetFileNameWithoutExtension(f).Substring(tur.Length + 1)))
                .Select(File.ReadAllText).ToArray();
        }

        public static int BosPort()
        {
            // Port 0 lets the system pick a free loopback port, which is read back and released.
            var dinleyici = new TcpListener(IPAddress.Loopback, 0);
            dinleyici.Start();
            int port = ((IPEndPoint)dinleyici.LocalEndpoint).Port;
            dinleyici.Stop();
            return port;
        }

        public void Dispose()
        {
            try { sunucu.Kill(); } catch (InvalidOperationException) { }
            // DirectoryNotFoundException derives from IOException, so a folder the process never
            // created is also ignored.
            try { Directory.Delete(Klasor, true); } catch (IOException) { }
        }
    }
}
