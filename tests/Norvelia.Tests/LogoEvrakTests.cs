using System;
using System.Collections.Generic;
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
    public class LogoEvrakTests : IDisposable
    {
        private readonly CultureInfo eskiKultur = Thread.CurrentThread.CurrentCulture;
        private readonly KutuBekcisi bekci = new KutuBekcisi();
        private List<string> hatalar { get { return bekci.Hatalar; } }
        private List<string> mesajlar { get { return bekci.Mesajlar; } }
        private DialogResult mesajCevabi { set { bekci.Cevap = value; } }
        private readonly string logo, sirket;
        private string seri, sira;

        public LogoEvrakTests(VeritabaniSunucusu db)
        {
            // The program is written for Turkish number formats ("1,00", "#,##0.00").
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            db.Giris();
            logo = frmGiris.ulasilacakBaglantiSorgusuLogo;
            sirket = frmGiris.connString;
            mesajlar.Clear();
            hatalar.Clear();
        }

        public void Dispose()
        {
            bekci.Dispose();
            Thread.CurrentThread.CurrentCulture = eskiKultur;
        }

        internal static Control Alan(frmSiparisSevk frm, string ad)
        {
            return (Control)typeof(frmSiparisSevk).GetField(ad, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm);
        }

        internal static void Barkod(frmSiparisSevk frm, string barkod)
        {
            Alan(frm, "txtBarkod").Text = barkod;
            Cagir(frm, "txtBarkod_KeyDown", null, new KeyEventArgs(Keys.Return));
        }

        internal static void Cagir(frmSiparisSevk frm, string ad, params object[] degerler)
        {
            typeof(frmSiparisSevk).GetMethod(ad, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(frm, degerler.Length > 0 ? degerler : new object[] { null, EventArgs.Empty });
        }

        private static double Sayi(string baglanti, string sql, params object[] degerler)
        {
            return Convert.ToDouble(VeritabaniSunucusu.Deger(baglanti, sql, degerler) ?? 0);
        }

        /// <summary>
        /// Items kod-0 (10, 18% VAT, 10% discount) and kod-1 (5, 8% VAT) with barcodes kod-i-BAR,
        /// in the commercial system and the item tables: read once each they make 9 + 1.62 and
        /// 5 + 0.40, 16.02 with 2.02 VAT.
        /// </summary>
        internal static void KalemleriEkle(string logo, string sirket, string kod)
        {
            object[][] kalemler = { new object[] { 10, "18", 10 }, new object[] { 5, "8", 0 } };
            for (int i = 0; i < kalemler.Length; i++)
            {
                string stok = kod + "-" + i;
                VeritabaniSunucusu.Calistir(logo, "INSERT INTO LG_001_ITEMS (CODE) VALUES (@p0)", stok);
                VeritabaniSunucusu.Calistir(sirket, "INSERT INTO STOK (STOKKODU, STOKADI, FIYAT, SATISKDV, ISKONTO1, ISKONTO2, ISKONTO3, ISKONTO4) VALUES (@p0, @p0, @p1, @p2, @p3, 0, 0, 0)",
                    stok, kalemler[i][0], kalemler[i][1], kalemler[i][2]);
                VeritabaniSunucusu.Calistir(sirket, "INSERT INTO BIRIMLER (STOKKODU, BIRIMKODU, BIRIMADI, SIRANO, PAY, PAYDA) VALUES (@p0, 'ADET', 'ADET', 1, 1, 1)", stok);
                VeritabaniSunucusu.Calistir(sirket, "INSERT INTO BARKODLAR (BARKOD, STOKKODU, BIRIMADI) VALUES (@p0, @p1, 'ADET')", stok + "-BAR", stok);
            }
        }

        /// <summary>
        /// Customer kod-M (commercial system and MUSTERI) and the items of KalemleriEkle. Opens the
        /// screen with the static fields a menu button sets (gelenEvrakSeri empty: a new
        /// document), reads both barcodes and saves.
        /// </summary>
        private frmLogoEvrak EvrakGir(string kod, string evrakTipi, string normalIade, string alisSatis, string girisCikis, bool pos = false)
        {
            VeritabaniSunucusu.Calistir(logo, "INSERT INTO LG_001_CLCARD (CODE, DEFINITION_, ACTIVE) VALUES (@p0, @p0, 0)", kod + "-M");
            VeritabaniSunucusu.Calistir(sirket, "INSERT INTO MUSTERI (MUSTERIKODU, UNVAN) VALUES (@p0, @p0)", kod + "-M");
            KalemleriEkle(logo, sirket, kod);
            bool siparis = evrakTipi == "SIPARIS";
            frmLogoEvrak.gelenEvrakSeri = "";
            frmLogoEvrak.gelenEvrakSira = "";
            frmLogoEvrak.evrakTipimiz = evrakTipi;
            frmLogoEvrak.normalIade = normalIade;
            frmLogoEvrak.alisSatisTipi = alisSatis;
            frmLogoEvrak.girisCikisTipi = girisCikis;
            frmLogoEvrak.tabloCariHareketler = siparis ? "CARIHAREKETLER" : "CARIHAREKETLER2";
            frmLogoEvrak.gelenTabloMaster = siparis ? "SIPARISMASTER2" : "FATURAMASTER2";
            frmLogoEvrak.gelenTabloDetay = siparis ? "SIPARISDETAY2" : "STOKHAR2";
            frmLogoEvrak.gelenMusteriKodu = kod + "-M";
            frmLogoEvrak.gelenUnvan = kod + "-M";
            frmLogoEvrak.kdvDahilmi = 1;
            frmLogoEvrak.priceType = 2;
            frmLogoEvrak.gelenOdemePlani = "";
            frmLogoEvrak.gelenIskontoKodu = "";
            frmLogoEvrak frm = pos ? new frmLogoEvrakPOS() : new frmLogoEvrak();
            frm.Show();
            seri = Alan(frm, "txtEvrakSeri").Text;
            sira = Alan(frm, "txtEvrakSira").Text;
            Barkod(frm, kod + "-0-BAR");
            Barkod(frm, kod + "-1-BAR");
            Cagir(frm, "btnKaydet_Click");
            Assert.True(hatalar.Count == 0, string.Join("\n", hatalar));
            Assert.Empty(mesajlar);
            return frm;
        }

        private double Evrak(string sql)
        {
            return Sayi(sirket, sql + " WHERE EVRAKSERI=@p0 AND EVRAKSIRA=@p1", seri, sira);
        }

        // Order: the lines and header go to SIPARISDETAY2 / SIPARISMASTER2; no account
        // movement and nothing in the commercial system. With no order to check against, an
        // unknown barcode is still refused. Deleting the last line leaves the first in the
        // totals; deleting the document removes header and lines.
        [Fact]
        public void Siparis_SiparisTablolarinaYazilir_AktarilmazSilinir()
        {
            frmLogoEvrak frm = EvrakGir("LEV1", "SIPARIS", "NORMAL", "SATIS", "CIKIS");
            Assert.Equal(2.0, Evrak("SELECT COUNT(*) FROM SIPARISDETAY2"));
            Assert.Equal(16.02, Evrak("SELECT GENELTOPLAM FROM SIPARISMASTER2"), 2);
            Assert.Equal(2.02, Evrak("SELECT KDVTUTARI FROM SIPARISMASTER2"), 2);
            foreach (string tablo in new[] { "CARIHAREKETLER", "CARIHAREKETLER2" })
                Assert.Equal(0.0, Sayi(sirket, "SELECT COUNT(*) FROM " + tablo + " WHERE MUSTERIKODU='LEV1-M'"));
            Assert.Equal(0.0, Sayi(logo, "SELECT COUNT(*) FROM LG_001_01_INVOICE I, LG_001_CLCARD C WHERE I.CLIENTREF=C.LOGICALREF AND C.CODE='LEV1-M'"));
            Barkod(frm, "LEV1-YOK");
            Assert.Single(mesajlar);
            Assert.Equal(2.0, Evrak("SELECT COUNT(*) FROM SIPARISDETAY2"));

            Cagir(frm, "btnSatirSil_Click");
            Assert.Equal(10.62, Evrak("SELECT GENELTOPLAM FROM SIPARISMASTER2"), 2);
            mesajCevabi = DialogResult.Yes;
            Cagir(frm, "btnSil_Click");
            Assert.True(hatalar.Count == 0, string.Join("\n", hatalar));
            Assert.Equal(0.0, Evrak("SELECT COUNT(*) FROM SIPARISMASTER2"));
            Assert.Equal(0.0, Evrak("SELECT COUNT(*) FROM SIPARISDETAY2"));
        }

        // Sales invoice from either menu: invoice, waybill, lines and the customer's debit
        // are saved, the commercial system gets a wholesale sales invoice (TRCODE 8) with its
        // slip, stock lines and account line, the document is marked transferred; opened again
        // as frmEvraklarim opens it, the screen shows its two lines and total.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SatisFaturasi_KaydedilirAktarilir_YenidenAcilir(bool pos)
        {
            string kod = pos ? "LEV2P" : "LEV2";
            EvrakGir(kod, "FATURA", "NORMAL", "SATIS", "CIKIS", pos).Close();
            Assert.Equal(2.0, Evrak("SELECT COUNT(*) FROM STOKHAR2"));
            Assert.Equal(16.02, Evrak("SELECT GENELTOPLAM FROM FATURAMASTER2"), 2);
            Assert.Equal(16.02, Evrak("SELECT GENELTOPLAM FROM IRSALIYEMASTER2"), 2);
            Assert.Equal(1.0, Evrak("SELECT AKTARILDI FROM FATURAMASTER2"));
            Assert.Equal(16.02, Sayi(sirket, "SELECT BORC FROM CARIHAREKETLER2 WHERE EVRAKSERI=@p0 AND EVRAKSIRANO=@p1", seri, sira), 2);
            string fisNo = seri + sira;
            Assert.Equal(8.0, Sayi(logo, "SELECT TRCODE FROM LG_001_01_INVOICE WHERE FICHENO=@p0", fisNo));
            Assert.Equal(16.02, Sayi(logo, "SELECT NETTOTAL FROM LG_001_01_INVOICE WHERE FICHENO=@p0", fisNo), 2);
            Assert.Equal(4.0, Sayi(logo, "SELECT IOCODE FROM LG_001_01_STFICHE WHERE FICHENO=@p0", fisNo));
            Assert.Equal(2.0, Sayi(logo, "SELECT COUNT(*) FROM LG_001_01_STLINE L, LG_001_01_INVOICE I WHERE L.INVOICEREF=I.LOGICALREF AND I.FICHENO=@p0 AND L.LINETYPE=0", fisNo));
            Assert.Equal(16.02, Sayi(logo, "SELECT AMOUNT FROM LG_001_01_CLFLINE WHERE TRANNO=@p0", fisNo), 2);

            frmLogoEvrak.gelenEvrakSeri = seri;
            frmLogoEvrak.gelenEvrakSira = sira;
            frmLogoEvrak frm = new frmLogoEvrak();
            frm.Show();
            Assert.EndsWith("Kalem Adedi:2", frm.Text);
            Assert.Equal("16,02", Alan(frm, "txtGenelToplam").Text);
            frm.Close();
        }

        // Returns: a customer return (ALIS/GIRIS) credits the customer and goes on as a
        // wholesale sales return (TRCODE 3, goods in); a supplier return (SATIS/CIKIS) debits the
        // supplier and goes on as a purchase return (TRCODE 6, goods out).
        [Theory]
        [InlineData("ALIS", "GIRIS", "ALACAK", 3, 2, 1)]
        [InlineData("SATIS", "CIKIS", "BORC", 6, 1, 4)]
        public void Iade_KaydedilirUygunKodlarlaAktarilir(string alisSatis, string girisCikis, string cariKolon, int trcode, int grpcode, int iocode)
        {
            EvrakGir("LEV3" + alisSatis, "FATURA", "IADE", alisSatis, girisCikis).Close();
            string evrak = " WHERE EVRAKSERI=@p0 AND EVRAKSIRA=@p1 AND TIPI=@p2 AND NORMALIADE='IADE'";
            Assert.Equal(2.0, Sayi(sirket, "SELECT COUNT(*) FROM STOKHAR2" + evrak, seri, sira, alisSatis));
            Assert.Equal(16.02, Sayi(sirket, "SELECT GENELTOPLAM FROM FATURAMASTER2" + evrak, seri, sira, alisSatis), 2);
            Assert.Equal(16.02, Sayi(sirket, "SELECT " + cariKolon + " FROM CARIHAREKETLER2 WHERE EVRAKSERI=@p0 AND EVRAKSIRANO=@p1 AND NORMALIADE='IADE'", seri, sira), 2);
            string fisNo = seri + sira;
            Assert.Equal(trcode, Sayi(logo, "SELECT TRCODE FROM LG_001_01_INVOICE WHERE FICHENO=@p0", fisNo));
            Assert.Equal(grpcode, Sayi(logo, "SELECT GRPCODE FROM LG_001_01_INVOICE WHERE FICHENO=@p0", fisNo));
            Assert.Equal(16.02, Sayi(logo, "SELECT NETTOTAL FROM LG_001_01_INVOICE WHERE FICHENO=@p0", fisNo), 2);
            Assert.Equal(iocode, Sayi(logo, "SELECT IOCODE FROM LG_001_01_STFICHE WHERE FICHENO=@p0", fisNo));
            Assert.Equal(2.0 * iocode, Sayi(logo, "SELECT SUM(L.IOCODE) FROM LG_001_01_STLINE L, LG_001_01_INVOICE I WHERE L.INVOICEREF=I.LOGICALREF AND I.FICHENO=@p0 AND L.LINETYPE=0", fisNo));
        }

        // Each kind counts in a series of its own (the user's FISNO rows): a customer return and
        // then a sales invoice, both passed on, keep their own slips in the commercial system.
        [Fact]
        public void IadeSonraFatura_KendiSerileriyle_IkisiDeTicariSistemdeKalir()
        {
            EvrakGir("LEV4I", "FATURA", "IADE", "ALIS", "GIRIS").Close();
            string iadeSerisi = seri, iade = seri + sira;
            EvrakGir("LEV4F", "FATURA", "NORMAL", "SATIS", "CIKIS").Close();
            Assert.NotEqual(iadeSerisi, seri);
            Assert.Equal(3.0, Sayi(logo, "SELECT TRCODE FROM LG_001_01_INVOICE WHERE FICHENO=@p0", iade));
            Assert.Equal(8.0, Sayi(logo, "SELECT TRCODE FROM LG_001_01_INVOICE WHERE FICHENO=@p0", seri + sira));
        }
    }
}
