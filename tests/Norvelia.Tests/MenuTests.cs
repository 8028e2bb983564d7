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
    public class MenuTests : IDisposable
    {
        private readonly CultureInfo eskiKultur = Thread.CurrentThread.CurrentCulture;
        private readonly List<string> mesajlar = new List<string>();
        // The document screens that opened: "type normal/return buy/sell series/number plan".
        private readonly List<string> evraklar = new List<string>();
        private readonly Timer bekci = new Timer { Interval = 100 };
        private readonly string logo = frmGiris.ulasilacakBaglantiSorgusuLogo, sirket = frmGiris.connString;

        public MenuTests(VeritabaniSunucusu db)
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            PlasiyerBilgileri.plasiyerCikisDepo = "0";
            // Answers message boxes and error screens; notes and closes the document screens the
            // menus open with ShowDialog.
            bekci.Tick += delegate
            {
                foreach (Form acik in Application.OpenForms.Cast<Form>().ToList())
                    if (acik is frmLogoEvrak && acik.Visible)
                    {
                        evraklar.Add(frmLogoEvrak.evrakTipimiz + " " + frmLogoEvrak.normalIade + " " + frmLogoEvrak.alisSatisTipi + " " +
                            frmLogoEvrak.gelenEvrakSeri + "/" + frmLogoEvrak.gelenEvrakSira + " " + frmLogoEvrak.gelenOdemePlani);
                        acik.DialogResult = DialogResult.Cancel;
                    }
                    else if (acik is frmException || acik.GetType().Name.Contains("MessageBox"))
                    {
                        mesajlar.Add(string.Join(" ", acik.Controls.Cast<Control>().Select(c => c.Text)) + acik.Text + frmException.hataMesaji);
                        acik.Close();
                    }
            };
            bekci.Start();
            db.Guncelle();
            // The customer type that musteriKaydet gives, so saving a customer pops no "saved" box.
            VeritabaniSunucusu.Calistir(sirket, "INSERT INTO MUSTERITIPLERI (KOD, ACIKLAMA) SELECT 'ALICI', 'ALICI' WHERE NOT EXISTS (SELECT 1 FROM MUSTERITIPLERI WHERE KOD='ALICI')");
            mesajlar.Clear();
        }

        public void Dispose()
        {
            bekci.Dispose();
            Thread.CurrentThread.CurrentCulture = eskiKultur;
        }

        private static T Alan<T>(object nesne, string ad)
        {
            return (T)nesne.GetType().GetField(ad, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(nesne);
        }

        private static void Cagir(object nesne, string ad)
        {
            nesne.GetType().GetMethod(ad, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(nesne, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Customer kod (title "kod UNVAN", discount code ISK-kod) in the commercial system, with
        /// payment plan plan if given; the menu is opened, the customer searched by part of its
        /// title and its row clicked.
        /// </summary>
        private Form MusteriSec(Form menu, string kod, string plan)
        {
            VeritabaniSunucusu.Calistir(logo, "INSERT INTO LG_001_PAYPLANS (CODE, ACTIVE) VALUES (@p0, 0)", kod + "P");
            VeritabaniSunucusu.Calistir(logo, "INSERT INTO LG_001_CLCARD (CODE, DEFINITION_, ACTIVE, SPECODE5, PAYMENTREF) " +
                "VALUES (@p0, @p1, 0, @p2, (SELECT LOGICALREF FROM LG_001_PAYPLANS WHERE CODE=@p3))", kod, kod + " UNVAN", "ISK-" + kod, plan);
            menu.Show();
            Alan<TextBox>(menu, "txtMusteriKoduArama").Text = kod + " UNV";
            Cagir(menu, "btnAra_Click");
            ListView liste = Alan<ListView>(menu, "lvListe");
            Assert.Single(liste.Items);
            liste.Items[0].Selected = true;
            Cagir(menu, "lvListe_Click");
            Assert.Equal(kod + " UNVAN", VeritabaniSunucusu.Deger(sirket, "SELECT UNVAN FROM MUSTERI WHERE MUSTERIKODU=@p0", kod));
            Assert.Equal("ISK-" + kod, Alan<string>(menu, "iskontoKodu"));
            return menu;
        }

        // J3 on the POS menu: the search lists the customer, picking it writes MUSTERI and sets
        // the customer's payment plan in the combo (filled from PAYPLANS at Load).
        [Fact]
        public void PosMenu_MusteriAranirSecilir_MusteriyeYazilir()
        {
            Form menu = MusteriSec(new frmSatisNoktasiIslemleriPOS(), "MEN-P1", "MEN-P1P");
            ComboBox plan = Alan<ComboBox>(menu, "cmbOdemePlani");
            Assert.Contains("MEN-P1P", plan.Items.Cast<string>());
            Assert.Equal("MEN-P1P", plan.Text);
            Assert.Equal("MEN-P1", Alan<string>(menu, "musteriKodu"));
            Assert.Equal("MEN-P1P", VeritabaniSunucusu.Deger(sirket, "SELECT ODEMEPLANI FROM MUSTERI WHERE MUSTERIKODU=@p0", "MEN-P1"));
            Assert.Empty(mesajlar);
            menu.Close();
        }

        // J3/J4 on the handheld menu: a customer without a payment plan is taken, but a return is
        // refused until a plan is picked in the combo; then the return opens for that plan.
        [Fact]
        public void Menu_OdemePlaniYokken_IadeAcilmaz_PlanSecilinceAcilir()
        {
            Form menu = MusteriSec(new frmSatisNoktasiIslemleri(), "MEN-H1", null);
            Assert.Equal("MEN-H1", Alan<string>(menu, "musteriKodu"));
            Cagir(menu, "btnIade_Click");
            Cagir(menu, "btnSaticiyaIade_Click");
            Assert.Empty(evraklar);

            Alan<ComboBox>(menu, "cmbOdemePlani").SelectedItem = "MEN-H1P";
            Cagir(menu, "btnIade_Click");
            Assert.True(evraklar.Count == 1, string.Join("\n", mesajlar));
            Assert.Equal(new[] { "FATURA IADE ALIS / MEN-H1P" }, evraklar);
            Assert.Equal("MEN-H1", frmLogoEvrak.gelenMusteriKodu);
            menu.Close();
        }

        // J9: a sales invoice saved today is listed and reopened in frmLogoEvrak with its series
        // and number.
        [Fact]
        public void Evraklarim_GununFaturasiListelenir_SecilenAcilir()
        {
            VeritabaniSunucusu.Calistir(sirket, "INSERT INTO MUSTERI (MUSTERIKODU, UNVAN) VALUES ('MEN-E1', 'MEN-E1 UNVAN')");
            VeritabaniSunucusu.Calistir(sirket, "INSERT INTO FATURAMASTER2 (EVRAKSERI, EVRAKSIRA, MUSTERIKODU, EVRAKTIPI, TARIH, NORMALIADE, TIPI, IRSALIYESERI, IRSALIYENO, AKTARILDI) " +
                "VALUES ('MENE', 71, 'MEN-E1', 'FATURA', @p0, 'NORMAL', 'SATIS', '', '0', 0)", DateTime.Today.AddHours(10));
            VeritabaniSunucusu.Calistir(sirket, "INSERT INTO STOKHAR2 (EVRAKSERI, EVRAKSIRA, MUSTERIKODU, EVRAKTIPI, NORMALIADE, BAGLISIPARISID) " +
                "VALUES ('MENE', 71, 'MEN-E1', 'FATURA', 'NORMAL', '')");
            PlasiyerBilgileri.digerDepolar = "";
            frmEvraklarim frm = new frmEvraklarim();
            frm.Show();
            Cagir(frm, "btnSorgula_Click");
            ListViewItem satir = Alan<ListView>(frm, "lvListe").Items.Cast<ListViewItem>().Single(s => s.SubItems[2].Text == "MENE");
            Assert.Equal("MEN-E1 UNVAN", satir.Text);
            satir.Selected = true;
            Cagir(frm, "lvListe_Click");
            Cagir(frm, "btnIslemeGec_Click");
            Assert.True(evraklar.Count == 1, string.Join("\n", mesajlar));
            Assert.Equal(new[] { "FATURA NORMAL SATIS MENE/71 " }, evraklar);
            Assert.Equal("MEN-E1", frmLogoEvrak.gelenMusteriKodu);
            frm.Close();
        }
    }
}
