using System;
using System.Collections.Generic;
using System.Reflection;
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

        // The login screen as Program.Main opens it: Load lists the companies from SIRKETLER.
        private static frmGiris GirisEkrani(string kullanici, string sifre)
        {
            frmGiris frm = new frmGiris();
            Assert.Empty(KutulariKapatarak(frm.Show));
            ((ComboBox)frm.Controls["cmbSirket"]).SelectedItem = VeritabaniSunucusu.Sirket;
            frm.Controls["txtKullaniciAdi"].Text = kullanici;
            frm.Controls["txtSifre"].Text = sifre;
            return frm;
        }

        // Runs a step while the boxes that pop up meanwhile (refusal, the update's notices) are
        // closed from a timer; returns their titles. Forms other tests left open are not touched.
        private static List<string> KutulariKapatarak(Action islem)
        {
            List<string> kutular = new List<string>();
            List<Form> onceden = new List<Form>();
            foreach (Form acik in Application.OpenForms)
                onceden.Add(acik);
            using (Timer zamanlayici = new Timer { Interval = 100 })
            {
                zamanlayici.Tick += delegate
                {
                    foreach (Form acik in Application.OpenForms)
                        if (!onceden.Contains(acik))
                        {
                            kutular.Add(acik.Text);
                            acik.Close();
                            break;
                        }
                };
                zamanlayici.Start();
                islem();
            }
            return kutular;
        }

        private static List<string> GirisTikla(frmGiris frm)
        {
            return KutulariKapatarak(() => typeof(frmGiris).GetMethod("btnGiris_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(frm, new object[] { frm, EventArgs.Empty }));
        }

        [Fact]
        public void IlkKullaniciGirer_OturumBilgileriDolar_VeritabaniGuncellenir_BeniHatirlanir()
        {
            KutulariKapatarak(db.Guncelle);
            VeritabaniSunucusu.Calistir(db.Baglanti("NORVELIA"), "UPDATE SIRKETLER SET VERSIYON='4006' WHERE SIRKETADI=@p0", VeritabaniSunucusu.Sirket);
            // The session as a fresh start has it: only what the login sets.
            frmGiris.connString = frmGiris.ulasilacakBaglantiSorgusuLogo = frmGiris.dbSirket = frmGiris.sirketDonemi = frmGiris.calismaDonemi = frmGiris.ticariSistemTipi = "";
            frmGiris.firmNr = 0;
            frmGiris frm = GirisEkrani("admin", "1234");
            ((CheckBox)frm.Controls["chkBeniHatirla"]).Checked = true;
            // The user's start menu (ANAMENU: the handheld menu) opens; closing it ends the login.
            Assert.Contains("İŞLEMLER", GirisTikla(frm));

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
            Assert.Empty(KutulariKapatarak(sonraki.Show));
            Assert.Equal("admin", sonraki.Controls["txtKullaniciAdi"].Text);
            Assert.True(((CheckBox)sonraki.Controls["chkBeniHatirla"]).Checked);
            sonraki.Close();
        }

        [Fact]
        public void YanlisSifre_MesajlaReddedilir_EkranKalir()
        {
            frmGiris.kullaniciKodu = "";
            frmGiris frm = GirisEkrani("admin", "yanlis");
            List<string> kutular = GirisTikla(frm);

            Assert.Equal(new[] { "...:::Uyarı:::..." }, kutular);
            Assert.True(frm.Visible);
            Assert.Equal(DialogResult.None, frm.DialogResult);
            Assert.Equal("", frmGiris.kullaniciKodu);
            frm.Close();
        }
    }
}
