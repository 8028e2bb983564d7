using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Norvelia.Tests
{
    [Collection("Veritabani")]
    public class DepoTransferTests : IDisposable
    {
        private readonly CultureInfo eskiKultur = Thread.CurrentThread.CurrentCulture;
        // Answers message boxes with Yes and closes error screens that would block the test.
        private readonly KutuBekcisi kutular;
        private readonly string logo, sirket;

        public DepoTransferTests(VeritabaniSunucusu db)
        {
            // The program runs with Turkish number formats; its decimal separator is read at start.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            frmGiris.clsParseDegeri = ",";
            db.Giris();
            logo = frmGiris.ulasilacakBaglantiSorgusuLogo;
            sirket = frmGiris.connString;
            kutular = new KutuBekcisi { Cevap = DialogResult.Yes };
        }

        public void Dispose()
        {
            kutular.Dispose();
            Thread.CurrentThread.CurrentCulture = eskiKultur;
            frmGiris.clsParseDegeri = eskiKultur.NumberFormat.NumberDecimalSeparator;
        }

        private static T Alan<T>(object nesne, string ad)
        {
            return (T)nesne.GetType().GetField(ad, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(nesne);
        }

        private static void Cagir(object nesne, string ad, params object[] degerler)
        {
            nesne.GetType().GetMethod(ad, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(nesne, degerler.Length > 0 ? degerler : new object[] { null, EventArgs.Empty });
        }

        private static void Barkod(frmDAT frm, string barkod)
        {
            Alan<TextBox>(frm, "txtBarkod").Text = barkod;
            Cagir(frm, "txtBarkod_KeyDown", null, new KeyEventArgs(Keys.Return));
        }

        /// <summary>An item kod in the program's tables (barcode kod-BAR) and in the commercial system.</summary>
        private void StokEkle(string kod, double fiyat)
        {
            VeritabaniSunucusu.Calistir(logo, "INSERT INTO LG_001_ITEMS (CODE) VALUES (@p0)", kod);
            VeritabaniSunucusu.Calistir(sirket, "INSERT INTO STOK (STOKKODU, STOKADI, FIYAT, ALISKDV) VALUES (@p0, @p0, @p1, '18')", kod, fiyat);
            VeritabaniSunucusu.Calistir(sirket, "INSERT INTO BIRIMLER (STOKKODU, BIRIMKODU, BIRIMADI, SIRANO, PAY, PAYDA) VALUES (@p0, 'ADET', 'ADET', 1, 1, 1)", kod);
            VeritabaniSunucusu.Calistir(sirket, "INSERT INTO BARKODLAR (BARKOD, STOKKODU, BIRIMADI) VALUES (@p0, @p1, 'ADET')", kod + "-BAR", kod);
        }

        /// <summary>
        /// "Ambar" on the handheld menu opens the transfer screen (modal); islem works on it, with
        /// its own series (the slip number is series + number, kept apart from other tests'
        /// slips), outside the timer's tick so that boxes are answered, and the screen is closed
        /// unless islem closed it; returns whether islem closed it.
        /// </summary>
        private static bool TransferEkraninda(string seri, Action<frmDAT> islem)
        {
            Form menu = new frmSatisNoktasiIslemleri();
            menu.Show();
            Exception hata = null;
            bool kapandi = false, islemKapadi = false;
            using (Timer izle = new Timer { Interval = 100 })
            {
                izle.Tick += delegate
                {
                    frmDAT frm = Application.OpenForms.OfType<frmDAT>().FirstOrDefault(f => f.Visible);
                    if (frm == null)
                        return;
                    izle.Stop();
                    frm.BeginInvoke((Action)delegate
                    {
                        frm.FormClosed += delegate { kapandi = true; };
                        try
                        {
                            Alan<TextBox>(frm, "txtEvrakSeri").Text = seri;
                            islem(frm);
                        }
                        catch (Exception e)
                        {
                            hata = e;
                        }
                        islemKapadi = kapandi;
                        if (!kapandi)
                            frm.Close();
                    });
                };
                izle.Start();
                Cagir(menu, "btnAmbar_Click");
            }
            menu.Close();
            if (hata != null)
                throw new Exception("transfer screen", hata);
            return islemKapadi;
        }

        private static double Sayi(string baglanti, string sql, params object[] degerler)
        {
            return Convert.ToDouble(VeritabaniSunucusu.Deger(baglanti, sql, degerler) ?? 0);
        }

        // Pick the warehouses, read two items (the first with quantity 2), save: the program's
        // transfer header and lines, and in the commercial system a transfer slip (TRCODE 25) with
        // two stock lines a line, out of the source and into the target.
        [Fact]
        public void DepoTransferi_KaydedilirVeTicariSistemeAktarilir()
        {
            StokEkle("DAT1-0", 10);
            StokEkle("DAT1-1", 4);
            string sira = null;
            TransferEkraninda("DTA", frm =>
            {
                Assert.Equal(new object[] { "01", "02" }, Alan<ComboBox>(frm, "cmbHedefDepoKodu").Items.Cast<object>());
                Alan<ComboBox>(frm, "cmbDepoKodu").Text = "01";
                Alan<ComboBox>(frm, "cmbHedefDepoKodu").Text = "02";
                Alan<TextBox>(frm, "txtMiktar").Text = "2";
                Barkod(frm, "DAT1-0-BAR");
                Alan<TextBox>(frm, "txtMiktar").Text = "1";
                Barkod(frm, "DAT1-1-BAR");
                Cagir(frm, "btnKaydet_Click");
                sira = Alan<TextBox>(frm, "txtEvrakSira").Text;
            });
            Assert.Empty(kutular.Hatalar);
            Assert.Empty(kutular.Mesajlar);

            string evrak = " WHERE EVRAKSERI='DTA' AND EVRAKSIRA=@p0 AND EVRAKTIPI='DEPOTRANSFER'";
            Assert.Equal(2.0, Sayi(sirket, "SELECT MIKTAR FROM STOKHAR2" + evrak + " AND STOKKODU='DAT1-0' AND DEPOKODU='01' AND HEDEFDEPO='02'", sira));
            Assert.Equal(1.0, Sayi(sirket, "SELECT MIKTAR FROM STOKHAR2" + evrak + " AND STOKKODU='DAT1-1'", sira));
            // 2 x 10 + 1 x 4 = 24 + 18% VAT 4.32.
            Assert.Equal(28.32, Sayi(sirket, "SELECT GENELTOPLAM FROM IRSALIYEMASTER2" + evrak + " AND DEPOKODU='01' AND HEDEFDEPOKODU='02'", sira), 2);

            string fis = "SELECT LOGICALREF FROM LG_001_01_STFICHE WHERE FICHENO=@p0 AND TRCODE=25 AND SOURCEINDEX=1 AND DESTINDEX=2";
            int fisRef = Convert.ToInt32(VeritabaniSunucusu.Deger(logo, fis, "DTA" + sira));
            string satir = "SELECT SUM(AMOUNT) FROM LG_001_01_STLINE L, LG_001_ITEMS S WHERE L.STOCKREF=S.LOGICALREF AND L.STFICHEREF=@p0 AND L.TRCODE=25 AND S.CODE=@p1";
            Assert.Equal(2.0, Sayi(logo, satir + " AND L.IOCODE=3 AND L.SOURCEINDEX=1 AND L.DESTINDEX=2", fisRef, "DAT1-0"));
            Assert.Equal(2.0, Sayi(logo, satir + " AND L.IOCODE=2 AND L.SOURCEINDEX=2 AND L.DESTINDEX=1", fisRef, "DAT1-0"));
            Assert.Equal(2.0, Sayi(logo, "SELECT COUNT(*) FROM LG_001_01_STLINE L, LG_001_ITEMS S WHERE L.STOCKREF=S.LOGICALREF AND L.STFICHEREF=@p0 AND S.CODE='DAT1-1'", fisRef));
        }

        // A transfer whose total runs to eight digits keeps that total in its header.
        [Fact]
        public void SekizHaneliToplam_BasligaYazilir()
        {
            StokEkle("DAT3-0", 10000000);
            string sira = null;
            TransferEkraninda("DTC", frm =>
            {
                Alan<ComboBox>(frm, "cmbDepoKodu").Text = "01";
                Alan<ComboBox>(frm, "cmbHedefDepoKodu").Text = "02";
                Barkod(frm, "DAT3-0-BAR");
                sira = Alan<TextBox>(frm, "txtEvrakSira").Text;
            });
            Assert.Empty(kutular.Hatalar);
            // 10,000,000 + 18% VAT.
            Assert.Equal(11800000.0, Sayi(sirket, "SELECT GENELTOPLAM FROM IRSALIYEMASTER2 WHERE EVRAKSERI='DTC' AND EVRAKSIRA=@p0", sira), 0);
        }

        // A barcode no item has is refused with a message; closing the new transfer without saving
        // (and answering Yes) deletes what was read, so no rows are left.
        [Fact]
        public void BilinmeyenBarkodReddedilir_KaydedilmedenKapatilanTransferSilinir()
        {
            StokEkle("DAT2-0", 5);
            string sira = null;
            bool kapandi = TransferEkraninda("DTB", frm =>
            {
                sira = Alan<TextBox>(frm, "txtEvrakSira").Text;
                Barkod(frm, "DAT2-YOK");
                Assert.Single(kutular.Mesajlar);
                Barkod(frm, "DAT2-0-BAR");
                Assert.Equal(1.0, Sayi(sirket, "SELECT COUNT(*) FROM STOKHAR2 WHERE EVRAKSERI='DTB' AND EVRAKSIRA=@p0", sira));
                Cagir(frm, "btnKapat2_Click");
            });
            Assert.Empty(kutular.Hatalar);
            Assert.True(kapandi);
            foreach (string tablo in new[] { "IRSALIYEMASTER2", "STOKHAR2" })
                Assert.Equal(0.0, Sayi(sirket, "SELECT COUNT(*) FROM " + tablo + " WHERE EVRAKSERI='DTB' AND EVRAKSIRA=@p0", sira));
        }
    }
}
