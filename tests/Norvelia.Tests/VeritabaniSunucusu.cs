using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Timer = System.Windows.Forms.Timer;

// The program keeps its session in static fields and its forms on one UI: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Norvelia.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServer) on a free port with a fresh data folder,
    /// loads sql/*.sql and the commercial system's schema, and points the program's settings and
    /// the company's link to the commercial system at it.
    /// </summary>
    public class VeritabaniSunucusu : IDisposable
    {
        public const string Sirket = "DEMO";
        public const string TicariVeritabani = "LOGO";
        public static readonly string Kok = KokBul();

        private readonly Process sunucu;
        private readonly string veriKlasoru;
        private bool girildi;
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
            Calistir(Baglanti("NORVELIA"), "UPDATE TICARISISTEM SET SUNUCU='127.0.0.1," + Port + "'");
        }

        public string Baglanti(string veritabani)
        {
            return "Data Source=127.0.0.1," + Port + ";Initial Catalog=" + veritabani + ";User Id=sa;Password=norvelia;Pooling=false";
        }

        /// <summary>
        /// Logs in once as the first-start user through frmGiris, as the program starts: the login
        /// fills the session and runs the database update; the update's boxes are answered
        /// and the start menu that opens is closed. again: log in once more (a setting changed).
        /// </summary>
        public void Giris(bool again = false)
        {
            if (girildi && !again)
                return;
            // The update reads mesajlar.ini and parametreler.ini from beside the executable, which
            // here is the test host.
            string exeKlasoru = Path.GetDirectoryName(Application.ExecutablePath);
            foreach (string ini in new[] { "mesajlar.ini", "parametreler.ini" })
                File.Copy(Path.Combine(Kok, "src", ini), Path.Combine(exeKlasoru, ini), true);
            frmGiris frm = GirisEkrani("admin", "1234");
            GirisTikla(frm);
            if (frm.DialogResult != DialogResult.OK)
                throw new InvalidOperationException("login refused");
            girildi = true;
        }

        /// <summary>The login screen as Program.Main opens it, with a user and password typed.</summary>
        public static frmGiris GirisEkrani(string kullanici, string sifre)
        {
            frmGiris frm = new frmGiris();
            // Showing it lists the companies and pops no box.
            Assert.Empty(KutulariKapatarak(frm.Show));
            ((ComboBox)frm.Controls["cmbSirket"]).SelectedItem = Sirket;
            frm.Controls["txtKullaniciAdi"].Text = kullanici;
            frm.Controls["txtSifre"].Text = sifre;
            return frm;
        }

        /// <summary>"Giriş" clicked; returns the titles of the screens and boxes that opened meanwhile.</summary>
        public static List<string> GirisTikla(frmGiris frm)
        {
            return KutulariKapatarak(() => typeof(frmGiris).GetMethod("btnGiris_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(frm, new object[] { frm, EventArgs.Empty }));
        }

        // Runs a step while the boxes and screens that open meanwhile (refusal, the update's
        // notices, the start menu) are answered OK or closed from a timer; returns their titles.
        // Forms other tests left open are not touched.
        public static List<string> KutulariKapatarak(Action islem)
        {
            List<string> kutular = new List<string>();
            List<Form> onceden = Application.OpenForms.Cast<Form>().ToList();
            using (Timer zamanlayici = new Timer { Interval = 100 })
            {
                zamanlayici.Tick += delegate
                {
                    foreach (Form acik in Application.OpenForms.Cast<Form>().ToList())
                        if (!onceden.Contains(acik) && acik.Visible && acik.DialogResult == DialogResult.None)
                        {
                            kutular.Add(acik.Text);
                            if (acik.Modal)
                                acik.DialogResult = DialogResult.OK;
                            else
                                acik.Close();
                        }
                };
                zamanlayici.Start();
                islem();
            }
            return kutular;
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
