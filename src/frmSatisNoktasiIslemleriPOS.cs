/*
 * Point-of-sale screen where an operator searches customers, picks one, confirms a payment plan
 * and opens document-entry dialogs. Search text goes through btnAra_Click into a LIKE query that
 * fills lvListe. Clicking a row copies its customer data into the four public fields. The
 * payment-plan combo can then overwrite odemePlani, and most document buttons refuse to continue
 * while odemePlani is empty. Each document button writes static fields on the target form class,
 * then creates that form and shows it modally; a timer refreshes the clock label once per second
 * while the screen is open.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using BioteknoSmsXmlHelper;
using Microsoft.Office.Interop;

namespace Norvelia
{
    public partial class frmSatisNoktasiIslemleriPOS : Form
    {
        /// <summary>
        /// These four fields hold the customer chosen in lvListe and are handed to the document
        /// forms; they start empty and keep their last values until another row is clicked.
        /// </summary>
        public string musteriKodu = "";
        public string unvan = "";
        public string odemePlani = "";
        public string iskontoKodu = "";
        public frmSatisNoktasiIslemleriPOS()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the keyboard form's static position 120 px below the search box before creating it.
        /// After the modal keyboard closes, sending Enter reaches txtMusteriKoduArama_KeyDown, so
        /// the search runs with the text just typed.
        /// </summary>
        private void txtMusteriKoduArama_Click(object sender, EventArgs e)
        {
            frmQwerty480640.locationX = 0;
            frmQwerty480640.locationY = txtMusteriKoduArama.Location.Y + 120;
            frmQwerty480640 frm2 = new frmQwerty480640(this, txtMusteriKoduArama);
            frm2.ShowDialog();
            txtMusteriKoduArama.SelectAll();
            txtMusteriKoduArama.Focus();
            SendKeys.Send("{ENTER}");
        }

        /// <summary>
        /// The combo is filled here so that a later row click can select the customer's plan by
        /// setting cmbOdemePlani.Text.
        /// </summary>
        private void frmSatisNoktasiIslemleriPOS_Load(object sender, EventArgs e)
        {
            this.Location = new Point(0, 0);
            odemeplanlariniDoldur();
            timerSaat.Enabled = true;
        }

        /// <summary>
        /// Fills the combo with the CODE of every row where ACTIVE=0, in a table named by the
        /// frmGiris.sirketDonemi prefix followed by PAYPLANS. Items are cleared first, so calling
        /// it again does not duplicate entries.
        /// </summary>
        void odemeplanlariniDoldur()
        {
            SqlConnection baglanti = new SqlConnection(frmGiris.ulasilacakBaglantiSorgusuLogo);
            baglanti.Open();
            string strKomut = "SELECT CODE FROM "+frmGiris.sirketDonemi+"PAYPLANS WHERE ACTIVE=0";
            SqlCommand komut = new SqlCommand(strKomut, baglanti);
            SqlDataReader oku = komut.ExecuteReader();

            cmbOdemePlani.Items.Clear();
            while (oku.Read())
            {
                cmbOdemePlani.Items.Add(oku["CODE"].ToString());
            }

            oku.Close();

            baglanti.Close();

        }
        /// <summary>
        /// Empty input only returns focus to the search box.
        /// </summary>
        private void btnAra_Click(object sender, EventArgs e)
        {
            if (txtMusteriKoduArama.Text == "")
            {
                txtMusteriKoduArama.Focus();
            }
            else
            {
                // Text without '+' is wrapped in '+' so both ends become wildcards, for example
                // "ABC" becomes "+ABC+" and then the pattern "%ABC%". If the user already typed a
                // '+', only their own '+' signs become '%': "AB+C" gives "AB%C", which matches
                // values that start with AB. The wrapped text stays visible in the box.
                if (txtMusteriKoduArama.Text.Contains("+")== false)
                {
                    txtMusteriKoduArama.Text= "+"+txtMusteriKoduArama.Text+"+";
                    
                }
                SqlConnection baglanti = new SqlConnection(frmGiris.ulasilacakBaglantiSorgusuLogo);
                baglanti.Open();
                // The subquery turns PAYMENTREF into the plan code, and SPECODE5 is returned as
                // ISKONTOKODU. The pattern is matched against both the name and the code, and only
                // cards with ACTIVE=0 are returned.
                string strKomut = "SELECT (SELECT PP.CODE FROM "+ frmGiris.sirketDonemi+ "PAYPLANS PP WHERE PP.LOGICALREF=C.PAYMENTREF) AS ODEMEPLANI,C.SPECODE5 AS ISKONTOKODU,C.* FROM "+ frmGiris.sirketDonemi + "CLCARD C WHERE (C.DEFINITION_ LIKE @arama OR C.CODE LIKE @arama) AND C.ACTIVE=0";
                SqlCommand komut = new SqlCommand(strKomut, baglanti);
                komut.Parameters.AddWithValue("@arama", txtMusteriKoduArama.Text.Replace("+", "%"));
                SqlDataReader oku = komut.ExecuteReader();

                // The subitem order must follow the column order, because lvListe_Click reads
                // index 0 as title, 5 as code, 6 as payment plan and 7 as discount code.
                lvListe.Items.Clear();
                while (oku.Read())
                {
                    ListViewItem ekle = lvListe.Items.Add(oku["DEFINITION_"].ToString());
                    ekle.SubItems.Add(oku["TOWN"].ToString());
                    ekle.SubItems.Add(oku["CITY"].ToString());
                    ekle.SubItems.Add(oku["ADDR1"].ToString());
                    ekle.SubItems.Add(oku["TELNRS1"].ToString());
                    ekle.SubItems.Add(oku["CODE"].ToString());
                    ekle.SubItems.Add(oku["ODEMEPLANI"].ToString());
                    ekle.SubItems.Add(oku["ISKONTOKODU"].ToString());
                }

                oku.Close();

                baglanti.Close();

            }
        }

        /// <summary>
        /// odemePlani is the only value checked, so a plan chosen in the combo is enough to
        /// continue even when no customer row has been picked. The static fields stay set between
        /// openings, so series and sequence are reset to empty each time. This button uses the
        /// CARIHAREKETLER, SIPARISMASTER2 and SIPARISDETAY2 tables.
        /// </summary>
        private void btnSiparis_Click(object sender, EventArgs e)
        {
            if (odemePlani=="")
            {
                cmbOdemePlani.Focus();
            }
            else
            {
                frmLogoEvrakPOS.gelenEvrakSeri = "";
                frmLogoEvrakPOS.gelenEvrakSira = "";

                frmLogoEvrakPOS.evrakTipimiz = "SIPARIS";
                frmLogoEvrakPOS.normalIade = "NORMAL";
                frmLogoEvrakPOS.alisSatisTipi = "SATIS";
                frmLogoEvrakPOS.girisCikisTipi = "CIKIS";
                frmLogoEvrakPOS.tabloCariHareketler = "CARIHAREKETLER";
                frmLogoEvrakPOS.gelenTabloMaster = "SIPARISMASTER2";
                frmLogoEvrakPOS.gelenTabloDetay = "SIPARISDETAY2";
                frmLogoEvrakPOS.gelenMusteriKodu = musteriKodu;
                frmLogoEvrakPOS.gelenUnvan = unvan;
                frmLogoEvrakPOS.kdvDahilmi = 1;
                frmLogoEvrakPOS.priceType = 2;
                frmLogoEvrakPOS.gelenOdemePlani = odemePlani;
                frmLogoEvrakPOS.gelenIskontoKodu = iskontoKodu;
                frmLogoEvrakPOS frm3 = new frmLogoEvrakPOS();
                frm3.ShowDialog();
            }
        }

        /// <summary>
        /// MultiSelect is off, so the loop finds at most one selected row. A click on empty space
        /// leaves the fields unchanged.
        /// </summary>
        private void lvListe_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lvListe.Items.Count; i++)
            {
                if (lvListe.Items[i].Selected == true)
                {
                    musteriKodu = lvListe.Items[i].SubItems[5].Text;
                    unvan = lvListe.Items[i].SubItems[0].Text;
                    odemePlani = lvListe.Items[i].SubItems[6].Text;
                    iskontoKodu = lvListe.Items[i].SubItems[7].Text;

                    clsMusteri cMusteri = new clsMusteri();
                    LogoOnlineDB LogoDBBaglan = new LogoOnlineDB();

                    // If clsMusteri.musteriVarmi does not find the code,
                    // LogoOnlineDB.musteriKaydet is called with it before any document is opened.
                    if (cMusteri.musteriVarmi(musteriKodu) == false)
                    {
                        LogoDBBaglan.musteriKaydet(musteriKodu);
                    }


                    if (odemePlani=="")
                    {
                        MessageBox.Show("Bu Müşteriye ödeme planı Tanımlanmamış.\nÖdeme Planı Seçmelisiniz ");
                        cmbOdemePlani.Focus();
                    }
                    else
                    {
                        // Selecting the matching combo item raises SelectedIndexChanged, which
                        // writes the same value back into odemePlani.
                        cmbOdemePlani.Text = odemePlani;
                    }
                    

                }
            }
        }

        /// <summary>
        /// A plan picked here replaces the plan that came from the customer row.
        /// </summary>
        private void cmbOdemePlani_SelectedIndexChanged(object sender, EventArgs e)
        {
            odemePlani = cmbOdemePlani.Text;
        }

        private void txtMusteriKoduArama_KeyDown(object sender, KeyEventArgs e)
        {

            // Enter runs the same search as the Bul button, and this is also the path used by the
            // Enter sent after the on-screen keyboard closes.
            if (e.KeyCode == Keys.Enter)
            {
                btnAra_Click(sender, e);
            }
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Same setup as an order, but as an invoice, using the CARIHAREKETLER2, FATURAMASTER2 and
        /// STOKHAR2 tables.
        /// </summary>
        private void btnFatura_Click(object sender, EventArgs e)
        {
            if (odemePlani == "")
            {
                cmbOdemePlani.Focus();
            }
            else
            {
                frmLogoEvrakPOS.gelenEvrakSeri = "";
                frmLogoEvrakPOS.gelenEvrakSira = "";

                frmLogoEvrakPOS.evrakTipimiz = "FATURA";
                frmLogoEvrakPOS.normalIade = "NORMAL";
                frmLogoEvrakPOS.alisSatisTipi = "SATIS";
                frmLogoEvrakPOS.girisCikisTipi = "CIKIS";
                frmLogoEvrakPOS.tabloCariHareketler = "CARIHAREKETLER2";
                frmLogoEvrakPOS.gelenTabloMaster = "FATURAMASTER2";
                frmLogoEvrakPOS.gelenTabloDetay = "STOKHAR2";
                frmLogoEvrakPOS.gelenMusteriKodu = musteriKodu;
                frmLogoEvrakPOS.gelenUnvan = unvan;
                frmLogoEvrakPOS.kdvDahilmi = 1;
                frmLogoEvrakPOS.priceType = 2;
                frmLogoEvrakPOS.gelenOdemePlani = odemePlani;
                frmLogoEvrakPOS.gelenIskontoKodu = iskontoKodu;
                frmLogoEvrakPOS frm3 = new frmLogoEvrakPOS();
                frm3.ShowDialog();
            }
        }

        /// <summary>
        /// Customer return: the same invoice tables with IADE, but marked ALIS and GIRIS so the
        /// goods count as incoming.
        /// </summary>
        private void btnIade_Click(object sender, EventArgs e)
        {
            if (odemePlani == "")
            {
                cmbOdemePlani.Focus();
            }
            else
            {
                frmLogoEvrakPOS.gelenEvrakSeri = "";
                frmLogoEvrakPOS.gelenEvrakSira = "";

                frmLogoEvrakPOS.evrakTipimiz = "FATURA";
                frmLogoEvrakPOS.normalIade = "IADE";
                frmLogoEvrakPOS.alisSatisTipi = "ALIS";
                frmLogoEvrakPOS.girisCikisTipi = "GIRIS";
                frmLogoEvrakPOS.tabloCariHareketler = "CARIHAREKETLER2";
                frmLogoEvrakPOS.gelenTabloMaster = "FATURAMASTER2";
                frmLogoEvrakPOS.gelenTabloDetay = "STOKHAR2";
                frmLogoEvrakPOS.gelenMusteriKodu = musteriKodu;
                frmLogoEvrakPOS.gelenUnvan = unvan;
                frmLogoEvrakPOS.kdvDahilmi = 1;
                frmLogoEvrakPOS.priceType = 2;
                frmLogoEvrakPOS.gelenOdemePlani = odemePlani;
                frmLogoEvrakPOS.gelenIskontoKodu = iskontoKodu;
                frmLogoEvrakPOS frm3 = new frmLogoEvrakPOS();
                frm3.ShowDialog();
            }
        }

        private void btnStokFiyat_Click(object sender, EventArgs e)
        {
            frmFiyatGorPOS frm3 = new frmFiyatGorPOS();
            frm3.ShowDialog();
        }

        /// <summary>
        /// Opens frmLogoEvrak instead of the POS form, with IADE marked SATIS and CIKIS (outgoing).
        /// The button starts hidden.
        /// </summary>
        private void btnSaticiyaIade_Click(object sender, EventArgs e)
        {
            if (odemePlani == "")
            {
                cmbOdemePlani.Focus();
            }
            else
            {
                frmLogoEvrak.gelenEvrakSeri = "";
                frmLogoEvrak.gelenEvrakSira = "";

                frmLogoEvrak.evrakTipimiz = "FATURA";
                frmLogoEvrak.normalIade = "IADE";
                frmLogoEvrak.alisSatisTipi = "SATIS";
                frmLogoEvrak.girisCikisTipi = "CIKIS";
                frmLogoEvrak.tabloCariHareketler = "CARIHAREKETLER2";
                frmLogoEvrak.gelenTabloMaster = "FATURAMASTER2";
                frmLogoEvrak.gelenTabloDetay = "STOKHAR2";
                frmLogoEvrak.gelenMusteriKodu = musteriKodu;
                frmLogoEvrak.gelenUnvan = unvan;
                frmLogoEvrak.kdvDahilmi = 1;
                frmLogoEvrak.priceType = 2;
                frmLogoEvrak.gelenOdemePlani = odemePlani;
                frmLogoEvrak.gelenIskontoKodu = iskontoKodu;

                frmLogoEvrak frm3 = new frmLogoEvrak();
                frm3.ShowDialog();

            }
        }

        /// <summary>
        /// No payment-plan check here. Customer code is "0" with an empty title, and the current
        /// odemePlani and iskontoKodu are passed whatever they hold. It writes to the
        /// IRSALIYEMASTER2 and STOKHAR2 tables.
        /// </summary>
        private void btnAmbar_Click(object sender, EventArgs e)
        {
                frmDAT.gelenEvrakSeri = "";
                frmDAT.gelenEvrakSira = "";

                frmDAT.evrakTipimiz = "DEPOTRANSFER";
                frmDAT.normalIade = "NORMAL";
                frmDAT.alisSatisTipi = "ALIS";
                frmDAT.girisCikisTipi = "GIRIS";
                frmDAT.tabloCariHareketler = "CARIHAREKETLER2";
                frmDAT.gelenTabloMaster = "IRSALIYEMASTER2";
                frmDAT.gelenTabloDetay = "STOKHAR2";
                frmDAT.gelenMusteriKodu = "0";
                frmDAT.gelenUnvan = "";
                frmDAT.kdvDahilmi = 1;
                frmDAT.priceType = 2;
                frmDAT.gelenOdemePlani = odemePlani;
                frmDAT.gelenIskontoKodu = iskontoKodu;
                frmDAT frm3 = new frmDAT();
                frm3.ShowDialog();

        }

        private void btnSayim_Click(object sender, EventArgs e)
        {
            frmSayim frm3 = new frmSayim();
            frm3.ShowDialog(); 
        }

        private void btnSevk_Click(object sender, EventArgs e)
        {
            frmAcikSiparisListesi frm3 = new frmAcikSiparisListesi();
            frm3.ShowDialog();
        }

        private void btnEvraklarim_Click(object sender, EventArgs e)
        {
            frmEvraklarimPOS frm3 = new frmEvraklarimPOS();
            frm3.ShowDialog();
        }

        private void frmSatisNoktasiIslemleriPOS_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops the clock timer so it no longer updates lblSaat after the form is closed.
            timerSaat.Enabled = false;
        }

        private void timerSaat_Tick(object sender, EventArgs e)
        {
            // Uses a 24-hour clock with day, month and year separated by dots.
            lblSaat.Text = String.Format("{0:dd.MM.yyyy HH:mm:ss}", DateTime.Now);

        }

        private void btnAramaTemizle_Click(object sender, EventArgs e)
        {
            // Clears only the search text; the list rows and the selected customer fields keep
            // their values.
            txtMusteriKoduArama.Text = "";
        }
    }
}
