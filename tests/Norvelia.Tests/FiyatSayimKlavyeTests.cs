/*
 * Drives the price-check screen, the count screen and the on-screen keyboard without a person at
 * the device. A helper puts text into a named text box and then calls the form's private KeyDown
 * handler by reflection with an Enter key, as a scanner would. Items are seeded straight into the
 * company database, each with one KOLI unit of 12 pieces, a barcode and a price-list row. The
 * count test reads what the screen wrote back from the SAYIM table, and the keyboard test uses no
 * database.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Norvelia;
using Xunit;

namespace Norvelia.Tests
{
    /// <summary>
    /// Sharing the collection with the other database tests makes xUnit run them one after another,
    /// so the seeded rows and the static login session are not changed under this class.
    /// </summary>
    [Collection("Veritabani")]
    public class FiyatSayimKlavyeTests
    {
        public FiyatSayimKlavyeTests(VeritabaniSunucusu db)
        {
            db.Giris();
        }

        /// <summary>
        /// The same barcode goes into both BIRIMLER and BARKODLAR, and the price row is for the
        /// KOLI unit with KDVDAHIL '1'.
        /// </summary>
        static void StokEkle(string stokKodu, string stokAdi, string barkod, double fiyat)
        {
            string c = frmGiris.connString;
            VeritabaniSunucusu.Calistir(c, "INSERT INTO STOK (STOKKODU, STOKADI) VALUES (@p0, @p1)", stokKodu, stokAdi);
            VeritabaniSunucusu.Calistir(c, "INSERT INTO BIRIMLER (STOKKODU, BIRIMKODU, BIRIMADI, BARKOD, PAY, PAYDA, SIRANO) VALUES (@p0, 'KOLI', 'KOLI', @p1, 1, 12, 1)", stokKodu, barkod);
            VeritabaniSunucusu.Calistir(c, "INSERT INTO BARKODLAR (STOKKODU, BIRIMADI, BARKOD) VALUES (@p0, 'KOLI', @p1)", stokKodu, barkod);
            VeritabaniSunucusu.Calistir(c, "INSERT INTO STOK_FIYAT_LISTELERI (STOKKODU, BIRIMLER, TIPI, KDVDAHIL, FIYAT) VALUES (@p0, 'KOLI', '1', '1', @p1)", stokKodu, fiyat);
        }

        /// <summary>
        /// Looks the control up by Name among the form's direct children only; a missing name gives
        /// null, and the caller's .Text then throws.
        /// </summary>
        static T Kontrol<T>(Form form, string ad) where T : Control
        {
            return (T)form.Controls[ad];
        }

        /// <summary>
        /// The handler gets a null sender, so it must work from the KeyEventArgs and the form's own
        /// fields.
        /// </summary>
        static void Oku(Form form, string kutu, string metin, string olay)
        {
            Kontrol<TextBox>(form, kutu).Text = metin;
            form.GetType().GetMethod(olay, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy)
                .Invoke(form, new object[] { null, new KeyEventArgs(Keys.Enter) });
        }

        /// <summary>
        /// The tests read lblFisNo only after this Leave handler has run for the series.
        /// </summary>
        static void SeriSec(frmSayim frm, string seri)
        {
            Kontrol<TextBox>(frm, "txtEvrakSeri").Text = seri;
            typeof(frmSayim).GetMethod("txtEvrakSeri_Leave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { null, EventArgs.Empty });
        }

        // The menu's price check shows the scanned item's code, name, unit and VAT-inclusive price.
        [Fact]
        public void FiyatGor_BarkodOkununca_StokBilgisiVeKdvDahilFiyatGorunur()
        {
            StokEkle("P11-FG1", "ÇAY 1 KG", "8690011000011", 125.5);
            using (frmFiyatGor frm = new frmFiyatGor())
            {
                Oku(frm, "txtBarkod", "8690011000011", "txtBarkod_KeyDown");
                Assert.Equal("P11-FG1", Kontrol<Label>(frm, "lblStokKodu").Text);
                Assert.Equal("ÇAY 1 KG", Kontrol<Label>(frm, "lblStokAdi").Text);
                Assert.Equal("KOLI", Kontrol<Label>(frm, "lblBirim").Text);
                // N2 uses the thread's current culture, so the expected text follows it: 125.5 is
                // 125,50 under tr-TR and 125.50 under en-US.
                Assert.Equal(125.5f.ToString("N2"), Kontrol<Label>(frm, "lblFiyat").Text);
                Assert.Equal("", Kontrol<Label>(frm, "lblDurum").Text);

                // An unknown barcode afterwards clears the item and says so, without a modal box.
                Oku(frm, "txtBarkod", "8690011999999", "txtBarkod_KeyDown");
                Assert.Equal("", Kontrol<Label>(frm, "lblFiyat").Text);
                Assert.Contains("bulunamadı", Kontrol<Label>(frm, "lblDurum").Text);
            }
        }

        // Two items counted (one scanned twice) give one SAYIM row each under the slip number,
        // the repeated scan adding to its row; an unknown barcode is refused; the next slip gets
        // the next number.
        [Fact]
        public void Sayim_IkiStokSayilinca_SayimSatirlariFisNoIleYazilir()
        {
            StokEkle("P11-SY1", "ŞEKER", "8690011000028", 10);
            StokEkle("P11-SY2", "UN", "8690011000035", 20);
            string fisNo;
            using (frmSayim frm = new frmSayim())
            {
                frm.Show();
                SeriSec(frm, "P11");
                fisNo = Kontrol<Label>(frm, "lblFisNo").Text;
                Assert.Equal("1", fisNo);
                // Each reading is a barcode, then a quantity: the first item gets 2 and later 1,5,
                // so 3.5; the second gets 3; the last barcode is not seeded and is refused.
                foreach (string[] okuma in new[] { new[] { "8690011000028", "2" }, new[] { "8690011000035", "3" }, new[] { "8690011000028", "1,5" }, new[] { "8690011000042", "1" } })
                {
                    Oku(frm, "txtBarkod", okuma[0], "txtBarkod_KeyDown");
                    // The comma becomes the program's decimal separator, so with '.' the third
                    // quantity is typed as 1.5; whole numbers pass unchanged.
                    Oku(frm, "txtMiktar", okuma[1].Replace(",", frmGiris.clsParseDegeri), "txtMiktar_KeyDown");
                }
                Assert.Contains("bulunamadı", Kontrol<Label>(frm, "lblDurum").Text);
                ListView liste = Kontrol<ListView>(frm, "lvSayim");
                Assert.Equal(2, liste.Items.Count);
                // The string indexer finds the item by its Name key, which is the barcode; column
                // 2 holds the summed quantity.
                Assert.Equal(3.5f.ToString(), liste.Items["8690011000028"].SubItems[2].Text);
            }
            string c = frmGiris.connString;
            // Two rows, not three, show that the repeated scan added to its row instead of writing
            // a new one.
            Assert.Equal(2L, Convert.ToInt64(VeritabaniSunucusu.Deger(c, "SELECT COUNT(*) FROM SAYIM WHERE EVRAKSERI='P11'")));
            Assert.Equal(3.5, Convert.ToDouble(VeritabaniSunucusu.Deger(c, "SELECT MIKTAR FROM SAYIM WHERE EVRAKSERI='P11' AND FISNO=@p0 AND STOKKODU='P11-SY1' AND DEPOKODU='01' AND PLASIYERKODU='admin'", fisNo)));
            Assert.Equal(3.0, Convert.ToDouble(VeritabaniSunucusu.Deger(c, "SELECT MIKTAR FROM SAYIM WHERE EVRAKSERI='P11' AND FISNO=@p0 AND STOKKODU='P11-SY2'", fisNo)));
            using (frmSayim frm = new frmSayim())
            {
                frm.Show();
                SeriSec(frm, "P11");
                // With slip 1 written, the next count form under the same series offers 2.
                Assert.Equal("2", Kontrol<Label>(frm, "lblFisNo").Text);
            }
        }
    }

    /// <summary>
    /// klavyeAcikmi is a static field that reads 1 while a keyboard is shown and 0 after Kapat.
    /// </summary>
    public class KlavyeTests
    {
        // The search boxes open the keyboard and run the search once it closes: its keys must
        // have typed the word into the box, and klavyeAcikmi must be back at 0.
        [Fact]
        public void Klavye_TuslaraBasilinca_KelimeHedefKutuyaYazilir()
        {
            using (Form sahip = new Form())
            {
                TextBox kutu = new TextBox();
                sahip.Controls.Add(kutu);
                frmQwerty480640 klavye = new frmQwerty480640(sahip, kutu);
                klavye.Show();
                Assert.Equal(1, frmQwerty480640.klavyeAcikmi);
                // Buttons are matched by their Text; Boşluk types a space and Sil removes the last
                // character, so ŞEKER, space, 1, 2 and Sil leave ŞEKER 1.
                foreach (string tus in new[] { "Ş", "E", "K", "E", "R", "Boşluk", "1", "2", "Sil" })
                {
                    foreach (Control c in klavye.Controls)
                        if (c.Text == tus)
                            ((Button)c).PerformClick();
                }
                Assert.Equal("ŞEKER 1", kutu.Text);
                foreach (Control c in klavye.Controls)
                    if (c.Text == "Kapat")
                        ((Button)c).PerformClick();
                Assert.Equal(0, frmQwerty480640.klavyeAcikmi);
            }
        }
    }
}
