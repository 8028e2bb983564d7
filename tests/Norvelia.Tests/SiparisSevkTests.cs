/*
 * Runs the shipment screens end to end against a shared test database, using two connections: logo
 * for the commercial system's tables and sirket for the program's own. SiparisEkle seeds an order,
 * its customer and its items on both sides. SevkEkrani sets the screen's static inputs and opens
 * it. Barkod and Cagir drive private controls and handlers through reflection, and the tests then
 * check rows on both connections. Screens that open modally are worked from a Windows Forms timer
 * tick, and their exceptions are collected in hatalar. Messages shown along the way are counted in
 * mesajlar.
 */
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
    /// <summary>
    /// xUnit runs the tests of one collection one at a time, which matters here because the
    /// screens' static fields, the thread culture and the database are shared by every test; the
    /// VeritabaniSunucusu passed to the constructor is the collection's fixture.
    /// </summary>
    [Collection("Veritabani")]
    public class SiparisSevkTests : IDisposable
    {
        /// <summary>
        /// Captured when the instance is built, before the constructor replaces the culture, so
        /// that Dispose can put it back.
        /// </summary>
        private readonly CultureInfo eskiKultur = Thread.CurrentThread.CurrentCulture;
        /// <summary>
        /// The tests read bekci.Hatalar as the errors seen, read bekci.Mesajlar as the messages
        /// shown, and set bekci.Cevap as the answer to a question box; a new one is made for each
        /// test instance.
        /// </summary>
        private readonly KutuBekcisi bekci = new KutuBekcisi();
        private List<string> hatalar { get { return bekci.Hatalar; } }
        private List<string> mesajlar { get { return bekci.Mesajlar; } }
        /// <summary>
        /// Set-only, because a test only ever supplies the answer in advance (SatirVeEvrakSilinir
        /// sets Yes before deleting the document).
        /// </summary>
        private DialogResult mesajCevabi { set { bekci.Cevap = value; } }
        private readonly string logo, sirket;

        private readonly VeritabaniSunucusu db;

        /// <summary>
        /// xUnit builds a new instance for each test, so this setup and Dispose run around every
        /// test method.
        /// </summary>
        public SiparisSevkTests(VeritabaniSunucusu db)
        {
            this.db = db;
            // The program is written for Turkish number formats ("1,00", "#,##0.00").
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            db.Giris();
            // Read after db.Giris so the two connection strings hold the values that login leaves
            // in frmGiris.
            logo = frmGiris.ulasilacakBaglantiSorgusuLogo;
            sirket = frmGiris.connString;
            // Cleared after login so that each test counts only the messages and errors of its own
            // steps.
            mesajlar.Clear();
            hatalar.Clear();
        }

        public void Dispose()
        {
            bekci.Dispose();
            // Restores the culture captured at construction, so later tests in the process do not
            // run under tr-TR.
            Thread.CurrentThread.CurrentCulture = eskiKultur;
        }

        private static object Alan(object nesne, string ad)
        {
            // Finds only private instance fields, which is where the designer keeps controls such
            // as txtBarkod; a wrong name makes GetField return null and the call throw
            // NullReferenceException.
            return nesne.GetType().GetField(ad, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(nesne);
        }

        private static void Cagir(object nesne, string ad, params object[] degerler)
        {
            // With no arguments it passes (null, EventArgs.Empty), the (sender, e) pair that click
            // handlers expect. For example, Cagir(liste, "lvListe_Click") calls
            // lvListe_Click(null, EventArgs.Empty).
            nesne.GetType().GetMethod(ad, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(nesne, degerler.Length > 0 ? degerler : new object[] { null, EventArgs.Empty });
        }

        private static void Barkod(frmSiparisSevk frm, string barkod)
        {
            ((TextBox)Alan(frm, "txtBarkod")).Text = barkod;
            // Simulates a scan: the text is placed first, then the key handler runs as if Enter
            // were pressed, so the handler sees the barcode.
            Cagir(frm, "txtBarkod_KeyDown", null, new KeyEventArgs(Keys.Return));
        }

        /// <summary>
        /// An open order for customer kod-M (in the commercial system and the program's MUSTERI), with one line per item
        /// (item kod-i, barcode kod-i-BAR, price, VAT, first discount, amount), and the items in
        /// the program's tables. Returns the order lines' LOGICALREFs.
        /// </summary>
        private int[] SiparisEkle(string kod, params object[][] kalemler)
        {
            // Each kalem is { price, VAT rate as text, first discount, ordered amount }. For
            // example, { 10, "18", 10, 2 } is an item priced 10 with 18% VAT and 10% discount, of
            // which 2 are ordered. The customer gets the same kod-M code on both connections.
            VeritabaniSunucusu.Calistir(logo, "INSERT INTO LG_001_CLCARD (CODE, DEFINITION_, ACTIVE) VALUES (@p0, @p1, 0)", kod + "-M", kod + " MUSTERI");
            VeritabaniSunucusu.Calistir(sirket, "INSERT INTO MUSTERI (MUSTERIKODU, UNVAN) VALUES (@p0, @p1)", kod + "-M", kod + " MUSTERI");
            // From warehouse 1, the first-start user's (PLASIYERCIKISDEPO 01).
            VeritabaniSunucusu.Calistir(logo, "INSERT INTO LG_001_01_ORFICHE (CLIENTREF, FICHENO, NETTOTAL, SOURCEINDEX, STATUS, TRCODE) " +
                "SELECT LOGICALREF, @p0, 100, 1, 4, 1 FROM LG_001_CLCARD WHERE CODE=@p1", kod + "-SIP", kod + "-M");
            // Collects one order-line ref per kalem, in the same order as kalemler, so callers can
            // index them as satirRef[0], satirRef[1].
            var refler = new List<int>();
            for (int i = 0; i < kalemler.Length; i++)
            {
                // Item codes are kod-index, for example SSV1-0 and SSV1-1, and the barcodes are
                // those codes with -BAR added.
                string stok = kod + "-" + i;
                VeritabaniSunucusu.Calistir(logo, "INSERT INTO LG_001_ITEMS (CODE) VALUES (@p0)", stok);
                // The line is tied to the order header by FICHENO and to the item by CODE, and it
                // starts with SHIPPEDAMOUNT 0, so the tests' shipped checks start from zero.
                VeritabaniSunucusu.Calistir(logo, "INSERT INTO LG_001_01_ORFLINE (AMOUNT, SHIPPEDAMOUNT, LINETYPE, CLIENTREF, STOCKREF, ORDFICHEREF, DATE_, DUEDATE) " +
                    "SELECT @p0, 0, 0, F.CLIENTREF, S.LOGICALREF, F.LOGICALREF, '2024-05-02', '2024-05-03' FROM LG_001_01_ORFICHE F, LG_001_ITEMS S WHERE F.FICHENO=@p1 AND S.CODE=@p2",
                    kalemler[i][3], kod + "-SIP", stok);
                // The highest LOGICALREF right after the insert is taken as the ref of the line
                // just written.
                refler.Add(Convert.ToInt32(VeritabaniSunucusu.Deger(logo, "SELECT MAX(LOGICALREF) FROM LG_001_01_ORFLINE")));
                // Only the first discount comes from the kalem; ISKONTO2 to ISKONTO4 start at 0,
                // which is why IkinciIskonto sets ISKONTO2 afterwards.
                VeritabaniSunucusu.Calistir(sirket, "INSERT INTO STOK (STOKKODU, STOKADI, FIYAT, SATISKDV, ISKONTO1, ISKONTO2, ISKONTO3, ISKONTO4) VALUES (@p0, @p1, @p2, @p3, @p4, 0, 0, 0)",
                    stok, stok + " ADI", kalemler[i][0], kalemler[i][1], kalemler[i][2]);
                // A single unit, ADET, with factor 1/1, to which the barcode below refers.
                VeritabaniSunucusu.Calistir(sirket, "INSERT INTO BIRIMLER (STOKKODU, BIRIMKODU, BIRIMADI, SIRANO, PAY, PAYDA) VALUES (@p0, 'ADET', 'ADET', 1, 1, 1)", stok);
                VeritabaniSunucusu.Calistir(sirket, "INSERT INTO BARKODLAR (BARKOD, STOKKODU, BIRIMADI) VALUES (@p0, @p1, 'ADET')", stok + "-BAR", stok);
            }
            return refler.ToArray();
        }

        /// <summary>Opens the shipment screen as frmAcikSiparisListesi.btnSayim_Click does.</summary>
        private static frmSiparisSevk SevkEkrani(string kod)
        {
            // The fields are static, so they would keep whatever the last test set; each call
            // resets them. An empty series and number open a new document, while SiparisIkiSevkte
            // sets them to a saved document to reopen it.
            frmSiparisSevk.gelenEvrakSeri = "";
            frmSiparisSevk.gelenEvrakSira = "";
            frmSiparisSevk.evrakTipimiz = "FATURA";
            frmSiparisSevk.normalIade = "NORMAL";
            frmSiparisSevk.alisSatisTipi = "SATIS";
            frmSiparisSevk.girisCikisTipi = "CIKIS";
            frmSiparisSevk.tabloCariHareketler = "CARIHAREKETLER2";
            frmSiparisSevk.gelenTabloMaster = "FATURAMASTER2";
            frmSiparisSevk.gelenTabloDetay = "STOKHAR2";
            frmSiparisSevk.gelenMusteriKodu = kod + "-M";
            frmSiparisSevk.gelenPlasiyerKodu = "";
            frmSiparisSevk.secilenFisNumarasi = kod + "-SIP";
            frmSiparisSevk frm = new frmSiparisSevk();
            // Show raises the form's Load event, so the screen is ready to accept barcodes when
            // this returns.
            frm.Show();
            return frm;
        }

        private static double Sayi(string baglanti, string sql, params object[] degerler)
        {
            // A null result, such as no matching row, is read as 0.
            return Convert.ToDouble(VeritabaniSunucusu.Deger(baglanti, sql, degerler) ?? 0);
        }

        // Pick the order in the open-order list, read both items, save: the program's invoice,
        // waybill, lines and account movement, and the commercial system's invoice, slip, stock
        // lines and account line are written, the order lines are shipped and the document is
        // marked transferred.
        [Fact]
        public void AcikSiparisSevkEdilir_EvraklarVeTicariSistemYazilir()
        {
            // SSV1-0 is priced 10 with 18% VAT and a 10% discount, and 2 are ordered; SSV1-1 is
            // priced 5 with 8% VAT and no discount, and 1 is ordered.
            int[] satirRef = SiparisEkle("SSV1", new object[] { 10, "18", 10, 2 }, new object[] { 5, "8", 0, 1 });
            frmAcikSiparisListesi liste = new frmAcikSiparisListesi();
            liste.Show();
            ListView lvListe = (ListView)Alan(liste, "lvListe");
            // Single throws if the order is missing from the list or appears twice.
            ListViewItem siparis = lvListe.Items.Cast<ListViewItem>().Single(s => s.SubItems[2].Text == "SSV1-SIP");
            // The column shows 2, which matches the two order lines rather than their total amount
            // of 3.
            Assert.Equal("2", siparis.SubItems[3].Text);
            // The row is selected before the click handler runs, so the handler has a selection to
            // use.
            siparis.Selected = true;
            Cagir(liste, "lvListe_Click");

            string seri = null, sira = null;
            // btnSayim_Click does not return while the shipment screen is open, so the work inside
            // that screen is done from this timer, which ticks through the message loop every 100
            // ms.
            Timer surucu = new Timer { Interval = 100 };
            surucu.Tick += delegate
            {
                frmSiparisSevk sevk = Application.OpenForms.OfType<frmSiparisSevk>().FirstOrDefault();
                // The tick keeps polling until the shipment screen has opened.
                if (sevk == null)
                    return;
                // Stopped first so that no further tick starts while this one is still working,
                // since message boxes run the message loop too.
                surucu.Stop();
                try
                {
                    // Read before saving and kept in the outer variables for the database checks
                    // after the screen closes.
                    seri = ((TextBox)Alan(sevk, "txtEvrakSeri")).Text;
                    sira = ((TextBox)Alan(sevk, "txtEvrakSira")).Text;
                    // Two reads of SSV1-0 match its ordered amount of 2, and one read of SSV1-1
                    // matches its amount of 1.
                    Barkod(sevk, "SSV1-0-BAR");
                    Barkod(sevk, "SSV1-0-BAR");
                    Barkod(sevk, "SSV1-1-BAR");
                    Cagir(sevk, "btnKaydet_Click");
                }
                catch (Exception hata)
                {
                    // An exception thrown inside a tick would surface in the message loop rather
                    // than in the test, so it is recorded here and asserted below.
                    hatalar.Add(hata.ToString());
                }
                // Closed in every case so that btnSayim_Click returns and the test goes on.
                sevk.Close();
            };
            surucu.Start();
            Cagir(liste, "btnSayim_Click");
            surucu.Dispose();
            liste.Close();
            Assert.True(hatalar.Count == 0, string.Join("\n", hatalar));
            Assert.Empty(mesajlar);

            // 2 x 10 less 10% = 18 + 18% VAT 3.24; 1 x 5 + 8% VAT 0.40: 23 + 3.64 = 26.64.
            string evrak = " WHERE EVRAKSERI=@p0 AND EVRAKSIRA=@p1";
            Assert.Equal(2.0, Sayi(sirket, "SELECT MIKTAR FROM STOKHAR2" + evrak + " AND STOKKODU='SSV1-0'", seri, sira));
            Assert.Equal(1.0, Sayi(sirket, "SELECT MIKTAR FROM STOKHAR2" + evrak + " AND STOKKODU='SSV1-1'", seri, sira));
            // The invoice line keeps the ref of the order line it ships.
            Assert.Equal((double)satirRef[0], Sayi(sirket, "SELECT BAGLISIPARISID FROM STOKHAR2" + evrak + " AND STOKKODU='SSV1-0'", seri, sira));
            // The last argument compares to 2 decimal places.
            Assert.Equal(26.64, Sayi(sirket, "SELECT GENELTOPLAM FROM FATURAMASTER2" + evrak, seri, sira), 2);
            Assert.Equal(3.64, Sayi(sirket, "SELECT KDVTUTARI FROM FATURAMASTER2" + evrak, seri, sira), 2);
            Assert.Equal(26.64, Sayi(sirket, "SELECT GENELTOPLAM FROM IRSALIYEMASTER2" + evrak, seri, sira), 2);
            Assert.Equal(26.64, Sayi(sirket, "SELECT BORC FROM CARIHAREKETLER2 WHERE EVRAKSERI=@p0 AND EVRAKSIRANO=@p1", seri, sira), 2);
            // AKTARILDI of 1 is the mark that the document was transferred.
            Assert.Equal(1.0, Sayi(sirket, "SELECT AKTARILDI FROM FATURAMASTER2" + evrak, seri, sira));

            // On the commercial side the document number is the series and the number joined
            // together.
            string fisNo = seri + sira;
            Assert.Equal(8.0, Sayi(logo, "SELECT TRCODE FROM LG_001_01_INVOICE WHERE FICHENO=@p0", fisNo));
            Assert.Equal(26.64, Sayi(logo, "SELECT NETTOTAL FROM LG_001_01_INVOICE WHERE FICHENO=@p0", fisNo), 2);
            Assert.Equal(1.0, Sayi(logo, "SELECT COUNT(*) FROM LG_001_01_STFICHE WHERE FICHENO=@p0", fisNo));
            // Only LINETYPE 0 lines tied to the first order line are summed, and they total the
            // two reads of SSV1-0.
            Assert.Equal(2.0, Sayi(logo, "SELECT SUM(AMOUNT) FROM LG_001_01_STLINE L, LG_001_01_INVOICE I WHERE L.INVOICEREF=I.LOGICALREF AND I.FICHENO=@p0 AND L.LINETYPE=0 AND L.ORDTRANSREF=@p1", fisNo, satirRef[0]));
            Assert.Equal(26.64, Sayi(logo, "SELECT AMOUNT FROM LG_001_01_CLFLINE L, LG_001_CLCARD C WHERE L.CLIENTREF=C.LOGICALREF AND C.CODE='SSV1-M' AND L.TRANNO=@p0", fisNo), 2);
            // Each order line is shipped exactly as many times as it was read.
            Assert.Equal(2.0, Sayi(logo, "SELECT SHIPPEDAMOUNT FROM LG_001_01_ORFLINE WHERE LOGICALREF=@p0", satirRef[0]));
            Assert.Equal(1.0, Sayi(logo, "SELECT SHIPPEDAMOUNT FROM LG_001_01_ORFLINE WHERE LOGICALREF=@p0", satirRef[1]));
        }

        // In parts: an order line of 5 shipped as 3 and then 2 in two documents is shipped in
        // full and leaves the open-order list; passing the first document on again counts it once.
        [Fact]
        public void SiparisIkiSevkte_TamamiSevkEdilir_AcikListedenCikar()
        {
            // One item priced 10 with no VAT and no discount, and 5 ordered.
            int satirRef = SiparisEkle("SSV5", new object[] { 10, "0", 0, 5 })[0];
            string[] ilk = null;
            // Two separate documents, the first with 3 reads and the second with 2.
            foreach (int adet in new[] { 3, 2 })
            {
                frmSiparisSevk sevk = SevkEkrani("SSV5");
                for (int i = 0; i < adet; i++)
                    Barkod(sevk, "SSV5-0-BAR");
                Cagir(sevk, "btnKaydet_Click");
                // The ?? keeps only the first document's series and number.
                ilk = ilk ?? new[] { ((TextBox)Alan(sevk, "txtEvrakSeri")).Text, ((TextBox)Alan(sevk, "txtEvrakSira")).Text };
                sevk.Close();
            }
            Assert.True(hatalar.Count == 0 && mesajlar.Count == 0, string.Join("\n", hatalar.Concat(mesajlar)));
            // 3 + 2 = 5, which is the whole ordered amount.
            Assert.Equal(5.0, Sayi(logo, "SELECT SHIPPEDAMOUNT FROM LG_001_01_ORFLINE WHERE LOGICALREF=@p0", satirRef));
            frmAcikSiparisListesi liste = new frmAcikSiparisListesi();
            liste.Show();
            Assert.DoesNotContain(((ListView)Alan(liste, "lvListe")).Items.Cast<ListViewItem>(), s => s.SubItems[2].Text == "SSV5-SIP");
            liste.Close();

            // Set directly rather than through SevkEkrani, which would clear them and open a new
            // document.
            frmSiparisSevk.gelenEvrakSeri = ilk[0];
            frmSiparisSevk.gelenEvrakSira = ilk[1];
            frmSiparisSevk yeniden = new frmSiparisSevk();
            yeniden.Show();
            // Saves the first document again without new reads; SHIPPEDAMOUNT staying at 5 rather
            // than becoming 8 shows its 3 are not added twice.
            Cagir(yeniden, "btnKaydet_Click");
            yeniden.Close();
            Assert.Equal(5.0, Sayi(logo, "SELECT SHIPPEDAMOUNT FROM LG_001_01_ORFLINE WHERE LOGICALREF=@p0", satirRef));
        }

        // A barcode that no item has, and an item read beyond what the order has left, are refused
        // with a message and nothing is saved.
        [Fact]
        public void BilinmeyenBarkodVeFazlaMiktar_Reddedilir_KayitYapilmaz()
        {
            // Only 1 is ordered, so a second read of the item is over the amount.
            SiparisEkle("SSV2", new object[] { 10, "18", 0, 1 });
            frmSiparisSevk sevk = SevkEkrani("SSV2");
            // An unknown barcode gives exactly one message.
            Barkod(sevk, "SSV2-YOK");
            Assert.Single(mesajlar);
            Barkod(sevk, "SSV2-0-BAR");
            // The first read fits the order and the second is refused, so the message count rises
            // to 2.
            Barkod(sevk, "SSV2-0-BAR");
            Assert.Equal(2, mesajlar.Count);
            string seri = ((TextBox)Alan(sevk, "txtEvrakSeri")).Text, sira = ((TextBox)Alan(sevk, "txtEvrakSira")).Text;
            sevk.Close();
            Assert.True(hatalar.Count == 0, string.Join("\n", hatalar));
            // Without btnKaydet being called, the document has one line of 1 in STOKHAR2: the
            // accepted read is there, and the refused read adds nothing.
            Assert.Equal(1.0, Sayi(sirket, "SELECT SUM(MIKTAR) FROM STOKHAR2 WHERE EVRAKSERI=@p0 AND EVRAKSIRA=@p1", seri, sira));
        }

        // Deleting the line on screen removes it, re-opens its order line and leaves the other
        // line in the totals; deleting the document removes its header, waybill, lines and
        // account movement.
        [Fact]
        public void SatirVeEvrakSilinir()
        {
            // Two items priced 10 and 4, with no VAT or discount and 1 of each ordered, so the
            // document totals 14 before the deletion.
            int[] satirRef = SiparisEkle("SSV3", new object[] { 10, "0", 0, 1 }, new object[] { 4, "0", 0, 1 });
            frmSiparisSevk sevk = SevkEkrani("SSV3");
            Barkod(sevk, "SSV3-0-BAR");
            Barkod(sevk, "SSV3-1-BAR");
            Cagir(sevk, "btnKaydet_Click");
            string seri = ((TextBox)Alan(sevk, "txtEvrakSeri")).Text, sira = ((TextBox)Alan(sevk, "txtEvrakSira")).Text;
            string evrak = " WHERE EVRAKSERI=@p0 AND EVRAKSIRA=@p1";
            Assert.Equal(1.0, Sayi(logo, "SELECT SHIPPEDAMOUNT FROM LG_001_01_ORFLINE WHERE LOGICALREF=@p0", satirRef[1]));

            // As the checks show, the line removed is SSV3-1, the one read last.
            Cagir(sevk, "btnSatirSil_Click");
            Assert.Equal(0.0, Sayi(sirket, "SELECT COUNT(*) FROM STOKHAR2" + evrak + " AND STOKKODU='SSV3-1'", seri, sira));
            Assert.Equal(0.0, Sayi(logo, "SELECT SHIPPEDAMOUNT FROM LG_001_01_ORFLINE WHERE LOGICALREF=@p0", satirRef[1]));
            // Only the 10 of SSV3-0 is left in the total.
            Assert.Equal(10.0, Sayi(sirket, "SELECT GENELTOPLAM FROM FATURAMASTER2" + evrak, seri, sira), 2);

            // Answers Yes in advance to the question that btnSil_Click asks.
            mesajCevabi = DialogResult.Yes;
            Cagir(sevk, "btnSil_Click");
            Assert.True(hatalar.Count == 0, string.Join("\n", hatalar));
            foreach (string tablo in new[] { "FATURAMASTER2", "IRSALIYEMASTER2", "STOKHAR2" })
                Assert.Equal(0.0, Sayi(sirket, "SELECT COUNT(*) FROM " + tablo + evrak, seri, sira));
            // The account movement table names its number column EVRAKSIRANO, not EVRAKSIRA.
            Assert.Equal(0.0, Sayi(sirket, "SELECT COUNT(*) FROM CARIHAREKETLER2 WHERE EVRAKSERI=@p0 AND EVRAKSIRANO=@p1", seri, sira));
        }

        // A line deleted before its document is passed on leaves what other documents shipped of
        // its order line.
        [Fact]
        public void BaskaEvraktaSevkEdilen_SilinenSatirlaAzalmaz()
        {
            int satirRef = SiparisEkle("SSV7", new object[] { 10, "0", 0, 5 })[0];
            frmSiparisSevk sevk = SevkEkrani("SSV7");
            // The first document ships 3 of the 5 ordered and is saved.
            for (int i = 0; i < 3; i++)
                Barkod(sevk, "SSV7-0-BAR");
            Cagir(sevk, "btnKaydet_Click");
            sevk.Close();
            sevk = SevkEkrani("SSV7");
            // The second document reads one more and deletes it without saving.
            Barkod(sevk, "SSV7-0-BAR");
            Cagir(sevk, "btnSatirSil_Click");
            sevk.Close();
            Assert.True(hatalar.Count == 0, string.Join("\n", hatalar));
            // 3 remains: the first document's shipments are kept, and the deleted read neither
            // adds to the total nor takes from it.
            Assert.Equal(3.0, Sayi(logo, "SELECT SHIPPEDAMOUNT FROM LG_001_01_ORFLINE WHERE LOGICALREF=@p0", satirRef));
        }

        // Each line discount goes to the commercial system as a discount line of its own rate and
        // amount: 10 less 10% is 1, then 5% of 9 is 0.45.
        [Fact]
        public void IkinciIskonto_KendiOraniVeTutariylaAktarilir()
        {
            SiparisEkle("SSV6", new object[] { 10, "0", 10, 1 });
            // Set after SiparisEkle, which writes ISKONTO2 as 0.
            VeritabaniSunucusu.Calistir(sirket, "UPDATE STOK SET ISKONTO2=5 WHERE STOKKODU='SSV6-0'");
            frmSiparisSevk sevk = SevkEkrani("SSV6");
            Barkod(sevk, "SSV6-0-BAR");
            Cagir(sevk, "btnKaydet_Click");
            string fisNo = ((TextBox)Alan(sevk, "txtEvrakSeri")).Text + ((TextBox)Alan(sevk, "txtEvrakSira")).Text;
            sevk.Close();
            Assert.True(hatalar.Count == 0, string.Join("\n", hatalar));
            string indirimler = " FROM LG_001_01_STLINE L, LG_001_01_INVOICE I WHERE L.INVOICEREF=I.LOGICALREF AND I.FICHENO=@p0 AND L.LINETYPE=2";
            // The two discount lines' rates add up to 10 + 5 = 15.
            Assert.Equal(15.0, Sayi(logo, "SELECT SUM(DISCPER)" + indirimler, fisNo), 2);
            // Their amounts add up to 1 + 0.45 = 1.45.
            Assert.Equal(1.45, Sayi(logo, "SELECT SUM(TOTAL)" + indirimler, fisNo), 2);
        }

        // Reading an item again updates its line and keeps the line's (empty) project code; its
        // price goes to the price changes in the company currency, though the item has a row there
        // in the old currency code.
        [Fact]
        public void AyniStokYenidenOkununca_SatirGuncellenir_FiyatSirketDovizindeYazilir()
        {
            SiparisEkle("SSV8", new object[] { 10, "0", 0, 2 });
            // An earlier price change of 7 for the same item, customer and unit, stored under the
            // currency code YTL.
            VeritabaniSunucusu.Calistir(sirket, "INSERT INTO FIYATDEGISIKLIKLERI (TARIH, STOKKODU, MUSTERIKODU, BIRIMKODU, FIYAT, ALISSATISTIPI, NORMALIADE, DOVIZTIPI) " +
                "VALUES ('2024-05-01', 'SSV8-0', 'SSV8-M', 'ADET', 7, 'SATIS', 'NORMAL', 'YTL')");
            frmSiparisSevk sevk = SevkEkrani("SSV8");
            Barkod(sevk, "SSV8-0-BAR");
            // The second read changes the existing line; the check below expects a single line of
            // 2.
            Barkod(sevk, "SSV8-0-BAR");
            string seri = ((TextBox)Alan(sevk, "txtEvrakSeri")).Text, sira = ((TextBox)Alan(sevk, "txtEvrakSira")).Text;
            Cagir(sevk, "btnKaydet_Click");
            sevk.Close();
            Assert.True(hatalar.Count == 0, string.Join("\n", hatalar));
            Assert.Equal(2.0, Sayi(sirket, "SELECT MIKTAR FROM STOKHAR2 WHERE EVRAKSERI=@p0 AND EVRAKSIRA=@p1", seri, sira));
            // Compared with the empty string, so a NULL project code would fail this check.
            Assert.Equal("", VeritabaniSunucusu.Deger(sirket, "SELECT PROJEKODU FROM STOKHAR2 WHERE EVRAKSERI=@p0 AND EVRAKSIRA=@p1", seri, sira));
            // The price of 10 is written under TL, separately from the YTL row.
            Assert.Equal(10.0, Sayi(sirket, "SELECT FIYAT FROM FIYATDEGISIKLIKLERI WHERE STOKKODU='SSV8-0' AND DOVIZTIPI='TL'"));
        }

        // Passed on again after the commercial system gave the customer's code to a new card, the
        // document's earlier account line goes with its earlier invoice.
        [Fact]
        public void YenidenAktarilanEvrakin_EskiCariSatiriSilinir()
        {
            SiparisEkle("SSV9", new object[] { 10, "0", 0, 1 });
            frmSiparisSevk sevk = SevkEkrani("SSV9");
            Barkod(sevk, "SSV9-0-BAR");
            Cagir(sevk, "btnKaydet_Click");
            string fisNo = ((TextBox)Alan(sevk, "txtEvrakSeri")).Text + ((TextBox)Alan(sevk, "txtEvrakSira")).Text;
            // The card that was used is renamed and a new card takes the customer's code; the
            // second save below then passes the same document on again.
            VeritabaniSunucusu.Calistir(logo, "UPDATE LG_001_CLCARD SET CODE='SSV9-ESKI' WHERE CODE='SSV9-M'");
            VeritabaniSunucusu.Calistir(logo, "INSERT INTO LG_001_CLCARD (CODE, DEFINITION_, ACTIVE) VALUES ('SSV9-M', 'SSV9 MUSTERI', 0)");
            Cagir(sevk, "btnKaydet_Click");
            sevk.Close();
            Assert.True(hatalar.Count == 0, string.Join("\n", hatalar));
            // Only one account line remains for the document number after passing it on again.
            Assert.Equal(1.0, Sayi(logo, "SELECT COUNT(*) FROM LG_001_01_CLFLINE WHERE TRANNO=@p0", fisNo));
            // Nothing is left on the renamed card in PAYTRANS.
            Assert.Equal(0.0, Sayi(logo, "SELECT COUNT(*) FROM LG_001_01_PAYTRANS P, LG_001_CLCARD C WHERE P.CARDREF=C.LOGICALREF AND C.CODE='SSV9-ESKI'"));
        }

        // With parcel tracking on (setting KoliTakibi, read at login), deleting a shipped line
        // warns (Mono draws the box's text, so only the box is seen) and opens the parcel screen
        // of that document: its KOLI_DETAY lines only, the deleted quantity to confirm, handed
        // back as the user enters it.
        [Fact]
        public void KoliTakibiAcikken_SatirSilinince_EvraginKoliDetayiAcilir()
        {
            SiparisEkle("SSV4", new object[] { 10, "0", 0, 3 });
            // Login reads this setting, so Giris(true) follows to apply it; the finally block
            // turns it off and logs in again so that later tests run without parcel tracking.
            Properties.Settings.Default["KoliTakibi"] = true;
            db.Giris(true);
            try
            {
                frmSiparisSevk sevk = SevkEkrani("SSV4");
                Barkod(sevk, "SSV4-0-BAR");
                // Two reads, so 2 is the quantity the parcel screen should offer when the line is
                // deleted.
                Barkod(sevk, "SSV4-0-BAR");
                Cagir(sevk, "btnKaydet_Click");
                string seri = ((TextBox)Alan(sevk, "txtEvrakSeri")).Text, sira = ((TextBox)Alan(sevk, "txtEvrakSira")).Text;
                // The parcels of this document and of another, as the back office writes them.
                string ekle = "INSERT INTO KOLI_DETAY (EVRAKSERI, EVRAKSIRA, EVRAKTIPI, GIRISCIKISTIPI, NORMALIADE) VALUES (@p0, @p1, 'FATURA', 'CIKIS', 'NORMAL')";
                VeritabaniSunucusu.Calistir(sirket, ekle, seri, sira);
                // A second parcel row for another document, KD/1, which the parcel screen must not
                // list.
                VeritabaniSunucusu.Calistir(sirket, ekle, "KD", "1");

                // The starting values show whether the tick ever reached the parcel screen.
                int koliSatirlari = -1;
                string koliMiktari = null;
                Timer surucu = new Timer { Interval = 100 };
                surucu.Tick += delegate
                {
                    frmKoliDetay koli = Application.OpenForms.OfType<frmKoliDetay>().FirstOrDefault();
                    if (koli == null)
                        return;
                    surucu.Stop();
                    koliSatirlari = ((ListView)Alan(koli, "lvListe")).Items.Count;
                    TextBox txtMiktar = (TextBox)Alan(koli, "txtMiktar");
                    koliMiktari = txtMiktar.Text;
                    // Uses a comma as the decimal separator because the thread runs under tr-TR,
                    // so this is read as 1.5.
                    txtMiktar.Text = "1,5";
                    Cagir(koli, "btnTamam_Click");
                };
                surucu.Start();
                // The parcel screen opens inside this call, and the timer above works it.
                Cagir(sevk, "btnSatirSil_Click");
                surucu.Dispose();
                sevk.Close();
                Assert.True(hatalar.Count == 0, string.Join("\n", hatalar));
                // The confirmation, then the warning to change the parcel contents.
                Assert.Equal(2, mesajlar.Count);
                // Only this document's KOLI_DETAY row is listed, not the one for KD/1.
                Assert.Equal(1, koliSatirlari);
                Assert.Equal("2", koliMiktari);
                // The entered 1,5 comes back in the static field as 1.5f.
                Assert.Equal(1.5f, frmKoliDetay.secilenGuncellemeMiktari);
            }
            finally
            {
                Properties.Settings.Default["KoliTakibi"] = false;
                db.Giris(true);
            }
        }
    }
}
