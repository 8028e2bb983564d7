/*
 * Logs in through the login screen against the test databases. It checks the static session fields
 * on frmGiris, the company's VERSIYON raised by the login, the remembered user offered at the next
 * start, and that a wrong password is refused. Every test in the collection shares those fields,
 * so each test here sets them back in a finally block: either the extra user is deleted and admin
 * is logged in again, or kullaniciKodu is restored.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Norvelia;
using Xunit;

namespace Norvelia.Tests
{
    [Collection("Veritabani")]
    public class GirisTests
    {
        private readonly VeritabaniSunucusu db;

        public GirisTests(VeritabaniSunucusu db)
        {
            this.db = db;
        }

        [Fact]
        public void IlkKullaniciGirer_OturumBilgileriDolar_VeritabaniGuncellenir_BeniHatirlanir()
        {
            db.Giris();
            // Putting VERSIYON back to 4006 makes the login run its update again, which the check
            // for 4007 below depends on.
            VeritabaniSunucusu.Calistir(db.Baglanti("NORVELIA"), "UPDATE SIRKETLER SET VERSIYON='4006' WHERE SIRKETADI=@p0", VeritabaniSunucusu.Sirket);
            // The session as a fresh start has it: only what the login sets.
            frmGiris.connString = frmGiris.ulasilacakBaglantiSorgusuLogo = frmGiris.dbSirket = frmGiris.sirketDonemi = frmGiris.calismaDonemi = frmGiris.ticariSistemTipi = "";
            frmGiris.firmNr = 0;
            frmGiris frm = VeritabaniSunucusu.GirisEkrani("admin", "1234");
            ((CheckBox)frm.Controls["chkBeniHatirla"]).Checked = true;
            // The user's start menu (ANAMENU: the handheld menu) opens; closing it ends the login.
            Assert.Contains("İŞLEMLER", VeritabaniSunucusu.GirisTikla(frm));

            Assert.Equal(DialogResult.OK, frm.DialogResult);
            Assert.Equal("admin", frmGiris.kullaniciKodu);
            Assert.Equal("DEMO", frmGiris.dbSirket);
            Assert.EndsWith("database=DEMO", frmGiris.connString);
            Assert.EndsWith("database=LOGO", frmGiris.ulasilacakBaglantiSorgusuLogo);
            Assert.Equal("LG_001_", frmGiris.sirketDonemi);
            Assert.Equal("01_", frmGiris.calismaDonemi);
            Assert.Equal(1, frmGiris.firmNr);
            Assert.Equal("LOGO", frmGiris.ticariSistemTipi);
            Assert.Equal("Yönetici", PlasiyerBilgileri.adi);
            Assert.Equal("4007", VeritabaniSunucusu.Deger(frmGiris.connStringNorvelia,
                "SELECT VERSIYON FROM SIRKETLER WHERE SIRKETADI=@p0", VeritabaniSunucusu.Sirket));

            // The next start on this computer offers the remembered user.
            frmGiris sonraki = new frmGiris();
            // No message box may appear while the next login screen opens.
            Assert.Empty(VeritabaniSunucusu.KutulariKapatarak(sonraki.Show));
            Assert.Equal("admin", sonraki.Controls["txtKullaniciAdi"].Text);
            Assert.True(((CheckBox)sonraki.Controls["chkBeniHatirla"]).Checked);

            // A second user (a POS desk's) logs in on this computer over the remembered one, also
            // remembered: only the user's menu opens, and the next start offers the second user.
            VeritabaniSunucusu.Calistir(db.Baglanti("NORVELIA"), "INSERT INTO KULLANICILAR (KULLANICIADI, SIFRE, ADI, AKTIF, ACILISMENU, SIRANO, DEPOKODU, SIRKET, SIFRELI, KAYITTARIHI) " +
                "VALUES ('kasa', '81dc9bdb52d04dc20036dbd8313ed055', 'Kasa', 1, 'POS', 2, '01', 'DEMO', 1, GETDATE())");
            // From here on the kasa row exists; the finally block removes it even when an
            // assertion fails.
            try
            {
                sonraki.Controls["txtKullaniciAdi"].Text = "kasa";
                sonraki.Controls["txtSifre"].Text = "1234";
                // Exactly one title, the POS menu, so the handheld menu did not open for this
                // user.
                Assert.Equal(new[] { "POS İŞLEMLER" }, VeritabaniSunucusu.GirisTikla(sonraki));
                frmGiris ucuncu = new frmGiris();
                Assert.Empty(VeritabaniSunucusu.KutulariKapatarak(ucuncu.Show));
                Assert.Equal("kasa", ucuncu.Controls["txtKullaniciAdi"].Text);
                Assert.True(((CheckBox)ucuncu.Controls["chkBeniHatirla"]).Checked);
                ucuncu.Close();
            }
            finally
            {
                // The session other tests share is admin's.
                VeritabaniSunucusu.Calistir(db.Baglanti("NORVELIA"), "DELETE FROM KULLANICILAR WHERE KULLANICIADI='kasa'");
                db.Giris(true);
            }
        }

        [Fact]
        public void YanlisSifre_MesajlaReddedilir_EkranKalir()
        {
            string oturum = frmGiris.kullaniciKodu;
            // Blanked so the check below shows that the refused login set no user.
            frmGiris.kullaniciKodu = "";
            try
            {
                frmGiris frm = VeritabaniSunucusu.GirisEkrani("admin", "yanlis");
                List<string> kutular = VeritabaniSunucusu.GirisTikla(frm);

                Assert.Equal(new[] { "...:::Uyarı:::..." }, kutular);
                // The screen stays open with DialogResult None, so a caller waiting on the dialog
                // would not get past the login.
                Assert.True(frm.Visible);
                Assert.Equal(DialogResult.None, frm.DialogResult);
                Assert.Equal("", frmGiris.kullaniciKodu);
                frm.Close();
            }
            finally
            {
                // The session of the login that other tests share.
                frmGiris.kullaniciKodu = oturum;
            }
        }
    }
}
