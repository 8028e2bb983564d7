/*
 * Exercises the error-reporting paths: a failing SQL insert opens the modal error screen, whose
 * send button mails the SQL through the PostaSmsSunucusu fixture, and an unreachable mail or SMS
 * endpoint is written to KAYITLAR instead. HataEkranindaGonder drives the modal screen from a
 * timer while the failing call blocks. The other tests compare fixture recordings and log counts
 * taken before and after each call, and restore changed settings in finally blocks.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Norvelia.Tests
{
    [Collection("Veritabani")]
    public class HataBildirimiTests : IClassFixture<PostaSmsSunucusu>
    {
        private readonly VeritabaniSunucusu db;
        private readonly PostaSmsSunucusu posta;

        /// <summary>
        /// The posta fixture lives for the whole class, so its recordings pile up across tests;
        /// tests read Last() or compare lengths rather than absolute counts.
        /// </summary>
        public HataBildirimiTests(VeritabaniSunucusu db, PostaSmsSunucusu posta)
        {
            this.db = db;
            this.posta = posta;
        }

        // Waits for frmException (modal), reads the SQL it shows and presses its send button.
        private static string HataEkranindaGonder(Action hataVerenIslem)
        {
            string ekrandakiSql = null;
            // A WinForms timer ticks on this thread through the modal screen's message loop, so
            // the handler runs while hataVerenIslem is still blocked inside ShowDialog.
            var zamanlayici = new Timer { Interval = 100 };
            zamanlayici.Tick += (s, e) =>
            {
                Form frm = Application.OpenForms.OfType<frmException>().FirstOrDefault();
                if (frm == null)
                    return;
                // Stopped first so a later tick cannot read or click a second time while the click
                // is handled.
                zamanlayici.Stop();
                ekrandakiSql = frm.Controls.Find("txtHataDetay", true)[0].Text;
                ((Button)frm.Controls.Find("btnNorveliaeGonder", true)[0]).PerformClick();
            };
            zamanlayici.Start();
            hataVerenIslem();
            zamanlayici.Dispose();
            return ekrandakiSql;
        }

        private static void StokharBedenHareketiKaydet(string detayTablosu)
        {
            // The detail table name is prefixed to _BEDEN_HAREKETLERI, e.g. HBYOKDETAY gives
            // INSERT INTO HBYOKDETAY_BEDEN_HAREKETLERI, a statement the tests expect to fail.
            clsFaturaTek.STOKHAR_BEDEN_HAREKETLERI_kaydet("HB", "1", "HB-STOK", 1, "", "", "", "", "FATURAMASTER2", detayTablosu,
                "FATURA", "NORMAL", "SATIS", 1, 0, "CIKIS", "ADET", "", "01", "");
        }

        private static int KayitSayisi(string modul)
        {
            // Log rows are counted per module so tests can check for exactly one new row against a
            // count taken before.
            return (int)VeritabaniSunucusu.Deger(frmGiris.connString, "SELECT COUNT(*) FROM KAYITLAR WHERE MODUL=@p0", modul);
        }

        [Fact]
        public void EksikTablodakiSqlHatasi_HataEkranindaGorunur_GonderIleDestegeEpostalanir()
        {
            string sql = HataEkranindaGonder(() => StokharBedenHareketiKaydet("HBYOKDETAY"));

            Assert.StartsWith("INSERT INTO HBYOKDETAY_BEDEN_HAREKETLERI (EVRAKSERI", sql);
            Assert.Empty(Application.OpenForms.OfType<frmException>());
            string eposta = posta.Kayitlar("mail").Last();
            Assert.Contains("RCPT TO:<destek@vendor.example>", eposta);
            Assert.Contains("Subject: Hata kodu iletisi - Şirket : DEMO", eposta);
            // The body carries the shown SQL on its own line after "Sql : ", so screen and mail
            // must agree.
            Assert.Contains("\nSql : " + sql + "\n", eposta);
        }

        [Fact]
        public void EpostaSunucusunaUlasilamazsa_HataEkraniKapanir_GonderilemedigiKayitlaraYazilir()
        {
            db.Giris();
            string port = Properties.Settings.Default.EpostaPortu;
            // Pointed at a port with nothing expected to listen, so sending fails; the old value
            // is restored in finally.
            Properties.Settings.Default.EpostaPortu = PostaSmsSunucusu.BosPort().ToString();
            try
            {
                int once = KayitSayisi("clsDiger.mail");
                int postadakiler = posta.Kayitlar("mail").Length;
                HataEkranindaGonder(() => StokharBedenHareketiKaydet("HBYOKDETAY2"));

                Assert.Empty(Application.OpenForms.OfType<frmException>());
                Assert.Equal(once + 1, KayitSayisi("clsDiger.mail"));
                Assert.Equal(postadakiler, posta.Kayitlar("mail").Length);
            }
            finally
            {
                Properties.Settings.Default.EpostaPortu = port;
            }
        }

        // After a shipment is saved the customer gets the SMS text with its title, document and
        // date; a customer without a valid mobile number gets none.
        [Fact]
        public void IrsaliyeSmsi_GecerliGsmliMusteriyeGider_GecersizGsmeGitmez()
        {
            db.Giris();
            // The company's SMS account (the row the update makes), read at login.
            VeritabaniSunucusu.Calistir(frmGiris.connString, "UPDATE SMSPARAMETRELERI SET KULLANICIADI='hbkullanici', SIFRE='ş&=1', GONDERENINADI='NORVELIA'");
            // Logged in again with true so the updated account is the one read.
            db.Giris(true);
            VeritabaniSunucusu.Calistir(frmGiris.connString, "UPDATE PARAMETRELERIMIZ SET IRSALIYESMS='1', FATURAMESAJSMS=@p0",
                "Sayın @unvan, @evrakSeri-@evrakSira irsaliyeniz @tarih tarihinde çıktı.");
            // The GSM holds spaces and a dash; the expected request has gsm=5321112233, with
            // separators and the leading zero dropped.
            VeritabaniSunucusu.Calistir(frmGiris.connString, "INSERT INTO MUSTERI (MUSTERIKODU, UNVAN, GSM) VALUES ('HB-SMS1', 'ÇAĞ A.Ş.', '0532 111-22 33')");
            VeritabaniSunucusu.Calistir(frmGiris.connString, "INSERT INTO MUSTERI (MUSTERIKODU, UNVAN, GSM) VALUES ('HB-SMS2', 'GSMSİZ', '0212 111 22 33')");
            try
            {
                frmSiparisSevk.irsaliyeEmailSMSGonder("HB-SMS1", "HB", "7");
                int gonderilen = posta.Kayitlar("sms").Length;
                frmSiparisSevk.irsaliyeEmailSMSGonder("HB-SMS2", "HB", "8");

                // Placeholders filled from the call: @unvan gives ÇAĞ A.Ş., @evrakSeri-@evrakSira
                // with HB and 7 gives HB-7, and @tarih gives today as dd-MM-yyyy.
                Assert.Equal("POST /sms\nkullaniciAdi=hbkullanici\nsifre=ş&=1\ngonderen=NORVELIA\ngsm=5321112233\n" +
                    "mesaj=Sayın ÇAĞ A.Ş., HB-7 irsaliyeniz " + DateTime.Today.ToString("dd-MM-yyyy") + " tarihinde çıktı.\n", posta.Kayitlar("sms").Last());
                Assert.Equal(gonderilen, posta.Kayitlar("sms").Length);
            }
            finally
            {
                // Other tests' shipments send no SMS.
                VeritabaniSunucusu.Calistir(frmGiris.connString, "UPDATE PARAMETRELERIMIZ SET IRSALIYESMS=NULL");
            }
        }

        [Fact]
        public void SmsSaglayicisinaUlasilamazsa_HataAtilmaz_KayitlaraYazilir()
        {
            db.Giris();
            string adres = Properties.Settings.Default.SmsAdresi;
            // An unused port makes the request fail; the call must not throw and should add one
            // KAYITLAR row.
            Properties.Settings.Default.SmsAdresi = "http://127.0.0.1:" + PostaSmsSunucusu.BosPort() + "/sms";
            try
            {
                int once = KayitSayisi("jetSMS.smsGonder");
                jetSMS.smsGonder("hbkullanici", "sifre", "NORVELIA", "5321112244", "HB");
                Assert.Equal(once + 1, KayitSayisi("jetSMS.smsGonder"));
            }
            finally
            {
                Properties.Settings.Default.SmsAdresi = adres;
            }
        }
    }
}
