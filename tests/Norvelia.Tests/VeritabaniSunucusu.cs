using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

// The program keeps its session in static fields and its forms on one UI: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Norvelia.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServer) on a free port with a fresh data folder,
    /// loads sql/*.sql and the commercial system's schema, and points the program's session
    /// fields at it as the login does.
    /// </summary>
    public class VeritabaniSunucusu : IDisposable
    {
        public const string Sirket = "DEMO";
        public const string TicariVeritabani = "LOGO";
        public static readonly string Kok = KokBul();

        private readonly Process sunucu;
        private readonly string veriKlasoru;
        private bool guncellendi;
        public int Port { get; }

        public VeritabaniSunucusu()
        {
            Port = BosPort();
            veriKlasoru = Path.Combine(Path.GetTempPath(), "norvelia-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(veriKlasoru);
            var dosyalar = Directory.GetFiles(Path.Combine(Kok, "sql"), "*.sql").OrderBy(f => f)
                .Concat(Directory.GetFiles(Path.Combine(Kok, "stubs"), "*.sql").OrderBy(f => f));
            string dll = Path.Combine(Kok, "stubs", "SqlServer", "bin", "Release", "net10.0", "SqlServer.dll");
            var bilgi = new ProcessStartInfo("dotnet", "\"" + dll + "\" --port " + Port + " --data \"" + veriKlasoru + "\" " +
                string.Join(" ", dosyalar.Select(f => "\"" + f + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            var hazir = new System.Threading.ManualResetEventSlim();
            sunucu = new Process { StartInfo = bilgi };
            sunucu.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.StartsWith("listening")) hazir.Set(); };
            sunucu.ErrorDataReceived += (s, e) => { };
            sunucu.Start();
            sunucu.BeginOutputReadLine();
            sunucu.BeginErrorReadLine();
            if (!hazir.Wait(TimeSpan.FromSeconds(60)))
            {
                Dispose();
                throw new InvalidOperationException("SQL Server stand-in did not start");
            }

            Properties.Settings.Default.VeritabaniSunucusu = "127.0.0.1," + Port;
            frmGiris.dbSirket = Sirket;
            frmGiris.connStringNorvelia = Baglanti("NORVELIA");
            frmGiris.connString = Baglanti(Sirket);
            frmGiris.ulasilacakBaglantiSorgusuLogo = Baglanti(TicariVeritabani);
            frmGiris.sirketDonemi = "LG_001_";
            frmGiris.calismaDonemi = "01_";
            frmGiris.firmNr = 1;
            frmGiris.ticariSistemTipi = "LOGO";
            Calistir(frmGiris.connStringNorvelia, "UPDATE TICARISISTEM SET SUNUCU='127.0.0.1," + Port + "'");
        }

        public string Baglanti(string veritabani)
        {
            return "Data Source=127.0.0.1," + Port + ";Initial Catalog=" + veritabani + ";User Id=sa;Password=norvelia;Pooling=false";
        }

        /// <summary>Runs the database update once, as the login does (J2).</summary>
        public void Guncelle()
        {
            if (guncellendi)
                return;
            // The update reads mesajlar.ini and parametreler.ini from beside the executable, which
            // here is the test host.
            string exeKlasoru = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            foreach (string ini in new[] { "mesajlar.ini", "parametreler.ini" })
                File.Copy(Path.Combine(Kok, "src", ini), Path.Combine(exeKlasoru, ini), true);
            // The update's own message boxes wait for a click: answer them as the user would.
            using (var bekci = new System.Windows.Forms.Timer { Interval = 100 })
            {
                bekci.Tick += delegate
                {
                    foreach (var kutu in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>()
                        .Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                        kutu.DialogResult = System.Windows.Forms.DialogResult.OK;
                };
                bekci.Start();
                new clsGuncelle().veritabaniGuncelle();
            }
            guncellendi = true;
        }

        public static int Calistir(string baglanti, string sql, params object[] degerler)
        {
            using (var conn = new SqlConnection(baglanti))
            {
                conn.Open();
                var komut = new SqlCommand(sql, conn);
                for (int i = 0; i < degerler.Length; i++)
                    komut.Parameters.AddWithValue("@p" + i, degerler[i]);
                return komut.ExecuteNonQuery();
            }
        }

        public static object Deger(string baglanti, string sql, params object[] degerler)
        {
            using (var conn = new SqlConnection(baglanti))
            {
                conn.Open();
                var komut = new SqlCommand(sql, conn);
                for (int i = 0; i < degerler.Length; i++)
                    komut.Parameters.AddWithValue("@p" + i, degerler[i]);
                return komut.ExecuteScalar();
            }
        }

        private static int BosPort()
        {
            var dinleyici = new TcpListener(IPAddress.Loopback, 0);
            dinleyici.Start();
            int port = ((IPEndPoint)dinleyici.LocalEndpoint).Port;
            dinleyici.Stop();
            return port;
        }

        private static string KokBul()
        {
            string klasor = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(klasor, "Norvelia.csproj")))
                klasor = Path.GetDirectoryName(klasor.TrimEnd(Path.DirectorySeparatorChar));
            return klasor;
        }

        public void Dispose()
        {
            try { sunucu.Kill(); } catch (InvalidOperationException) { }
            try { Directory.Delete(veriKlasoru, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("Veritabani")]
    public class VeritabaniKoleksiyonu : ICollectionFixture<VeritabaniSunucusu>
    {
    }
}
