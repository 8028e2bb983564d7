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
        // What a test does on the document screen or on "Evraklarım" when a menu opens it, before
        // the screen is closed; errors it meets.
        private Action<frmLogoEvrak> evrakEkraninda;
        private Action<frmEvraklarim> evraklarimEkraninda;
        private readonly List<Form> islenenler = new List<Form>();
        private readonly List<Exception> hatalar = new List<Exception>();
        private readonly string logo, sirket;

        public MenuTests(VeritabaniSunucusu db)
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            db.Giris();
            logo = frmGiris.ulasilacakBaglantiSorgusuLogo;
            sirket = frmGiris.connString;
            // Answers message boxes and error screens; notes the document screens the menus open
            // with ShowDialog, lets the test work on them and closes them.
            bekci.Tick += delegate
            {
                foreach (Form acik in Application.OpenForms.Cast<Form>().ToList())
                    if ((acik is frmLogoEvrak || acik is frmEvraklarim) && acik.Visible && !islenenler.Contains(acik))
                    {
                        islenenler.Add(acik);
                        if (acik is frmLogoEvrak)
                            evraklar.Add(frmLogoEvrak.evrakTipimiz + " " + frmLogoEvrak.normalIade + " " + frmLogoEvrak.alisSatisTipi + " " +
                                frmLogoEvrak.gelenEvrakSeri + "/" + frmLogoEvrak.gelenEvrakSira + " " + frmLogoEvrak.gelenOdemePlani);
                        // Outside the tick, so that the timer goes on answering the boxes it pops.
                        acik.BeginInvoke((Action)delegate
                        {
                            try
                            {
                                if (acik is frmLogoEvrak)
                                    evrakEkraninda?.Invoke((frmLogoEvrak)acik);
                                else
                                    evraklarimEkraninda?.Invoke((frmEvraklarim)acik);
                            }
                            catch (Exception hata)
                            {
                                hatalar.Add(hata);
                            }
                            acik.DialogResult = DialogResult.Cancel;
                        });
                    }
                    else if (acik is frmException || acik.GetType().Name.Contains("MessageBox"))
                    {
                        mesajlar.Add(string.Join(" ", acik.Controls.Cast<Control>().Select(c => c.Text)) + acik.Text + frmException.hataMesaji);
                        acik.Close();
                    }
            };
            bekci.Start();
            // The customer type that musteriKaydet gives, so saving a customer pops no "saved" box.
            VeritabaniSunucusu.Calistir(sirket, "INSERT INTO MUSTERITIPLERI (KOD, ACIKLAMA) SELECT 'ALICI', 'ALICI' WHERE NOT EXISTS (SELECT 1 FROM MUSTERITIPLERI WHERE KOD='ALICI')");
            mesajlar.Clear();
        }

        public void Dispose()
        {
            bekci.Dispose();
            Thread.CurrentThread.CurrentCulture = eskiKultur;
        }

        // A field or handler of the screen's own class or of the one it is built on.
        private static T Alan<T>(object nesne, string ad)
        {
            for (Type tip = nesne.GetType(); ; tip = tip.BaseType)
            {
                FieldInfo alan = tip.GetField(ad, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (alan != null)
                    return (T)alan.GetValue(nesne);
            }
        }

        private static void Cagir(object nesne, string ad)
        {
            Type tip = nesne.GetType();
            while (tip.GetMethod(ad, BindingFlags.Instance | BindingFlags.NonPublic) == null)
                tip = tip.BaseType;
            tip.GetMethod(ad, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(nesne, new object[] { null, EventArgs.Empty });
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

        // On the POS menu: the search lists the customer, picking it writes MUSTERI and sets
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

        // On the handheld menu: a customer without a payment plan is taken, but a return is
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

        // Sales invoices entered with "Fatura" on the handheld menu (two) and on the POS menu
        // (one) and saved are listed in "Evraklarım" of either menu for today; "Evrak Detayını
        // Göster" reopens the selected one with its lines and total.
        [Fact]
        public void Evraklarim_MenulerdeKesilenFaturalarListelenir_SecilenAcilir()
        {
            LogoEvrakTests.KalemleriEkle(logo, sirket, "MEN-K");
            List<string> kaydedilen = new List<string>();
            string acilan = null;
            evrakEkraninda = ekran =>
            {
                if (frmLogoEvrak.gelenEvrakSeri != "")
                {
                    acilan = ekran.Text + " " + LogoEvrakTests.Alan(ekran, "txtGenelToplam").Text;
                    return;
                }
                LogoEvrakTests.Barkod(ekran, "MEN-K-0-BAR");
                LogoEvrakTests.Barkod(ekran, "MEN-K-1-BAR");
                LogoEvrakTests.Cagir(ekran, "btnKaydet_Click");
                kaydedilen.Add(LogoEvrakTests.Alan(ekran, "txtEvrakSeri").Text + "/" + LogoEvrakTests.Alan(ekran, "txtEvrakSira").Text);
            };
            Form el = MusteriSec(new frmSatisNoktasiIslemleri(), "MEN-E1", "MEN-E1P");
            Cagir(el, "btnFatura_Click");
            Cagir(el, "btnFatura_Click");
            Form pos = MusteriSec(new frmSatisNoktasiIslemleriPOS(), "MEN-E2", "MEN-E2P");
            Cagir(pos, "btnFatura_Click");
            Assert.True(hatalar.Count == 0 && mesajlar.Count == 0, string.Join("\n", hatalar.Concat<object>(mesajlar)));
            Assert.Equal(3, kaydedilen.Distinct().Count());

            foreach (Form menu in new[] { el, pos })
            {
                List<string> listelenen = new List<string>();
                acilan = null;
                evraklarimEkraninda = ekran =>
                {
                    Cagir(ekran, "btnSorgula_Click");
                    foreach (ListViewItem satir in Alan<ListView>(ekran, "lvListe").Items)
                    {
                        listelenen.Add(satir.SubItems[2].Text + "/" + satir.SubItems[3].Text);
                        satir.Selected = satir.SubItems[2].Text + "/" + satir.SubItems[3].Text == kaydedilen[0];
                    }
                    Cagir(ekran, "lvListe_Click");
                    Cagir(ekran, "btnIslemeGec_Click");
                };
                Cagir(menu, "btnEvraklarim_Click");
                Assert.True(hatalar.Count == 0, string.Join("\n", hatalar));
                Assert.Subset(new HashSet<string>(listelenen), new HashSet<string>(kaydedilen));
                Assert.EndsWith("Kalem Adedi:2 16,02", acilan);
            }
            el.Close();
            pos.Close();
        }
    }
}
