/*
 * A customer-centred sales screen: the user searches customer cards by name or code, picks one
 * from the list, and that choice is kept in the four public fields below. The document buttons
 * copy those fields, plus fixed document-type settings, into static fields of frmLogoEvrak or
 * frmDAT and then open that form modally, so a customer should be picked before pressing them. On
 * load the payment-plan combo is filled from the PAYPLANS table, and any later choice there
 * overwrites the stored plan. On screens narrower than frmGiris.ekranCozunurlukKisit a resize
 * helper is attached and a one-shot timer shrinks the form after loading.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO.Ports;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System.Web;

namespace Norvelia
{
    public partial class frmSatisNoktasiIslemleri : Form
    {
        /// <summary>
        /// Created only on narrow screens; on wider screens it stays null, but _Load and _Resize
        /// are never attached then, so nothing dereferences it.
        /// </summary>
        private clsResize _form_resize;
        /// <summary>
        /// Selected-customer state, empty until a list row is clicked; read by the document buttons
        /// and passed on unchanged.
        /// </summary>
        public string musteriKodu="";
        public string unvan="";
        public string odemePlani = "";
        public string iskontoKodu = "";

        public frmSatisNoktasiIslemleri()
        {
            InitializeComponent();
            // The designer already subscribed frmSatisNoktasiIslemleri_Load, so on narrow screens
            // that handler runs before _Load records the initial size.
            if (frmGiris.screenWidth < frmGiris.ekranCozunurlukKisit)
            {
                _form_resize = new clsResize(this);
                this.Load += new EventHandler(_Load);
                this.Resize += new EventHandler(_Resize);
            }
        }
        private void _Load(object sender, EventArgs e)
        {
            _form_resize._get_initial_size();
        }
        private void _Resize(object sender, EventArgs e)
        {
            _form_resize._resize();
        }

        /// <summary>
        /// Opens the on-screen keyboard modally, placed 120 px below the search box (box Y of 4
        /// gives locationY 124); the static position must be set before the form is built. After it
        /// closes, the sent ENTER reaches txtMusteriKoduArama_KeyDown and starts the search.
        /// </summary>
        private void txtMusteriKoduArama_Click(object sender, EventArgs e)
        {
            frmQwerty480640.locationX = 0;
            frmQwerty480640.locationY = txtMusteriKoduArama.Location.Y + 120;
            frmQwerty480640 frm = new frmQwerty480640(this,this.txtMusteriKoduArama);
            frm.ShowDialog();
            this.txtMusteriKoduArama.SelectAll();
            this.txtMusteriKoduArama.Focus();
            SendKeys.Send("{ENTER}");        
        }

        /// <summary>
        /// Both branches pin the form to the top-left corner; only narrow screens start the timer
        /// that shrinks it.
        /// </summary>
        private void frmSatisNoktasiIslemleri_Load(object sender, EventArgs e)
        {
            if (frmGiris.screenWidth < frmGiris.ekranCozunurlukKisit)
            {
                this.Location = new Point(0, 0);
                this.timer1.Enabled = true;
            }
            else
            {
                this.Location = new Point(0, 0);
            }
            odemeplanlariniDoldur();
        }
        /// <summary>
        /// Lists the CODE of every PAYPLANS row with ACTIVE=0; the table name is the period prefix
        /// from frmGiris.sirketDonemi joined to PAYPLANS. Clearing first keeps a repeated call from
        /// duplicating items. The reader and connection are closed only when no exception is
        /// thrown.
        /// </summary>
        void odemeplanlariniDoldur()
        {
            SqlConnection Baglanti = new SqlConnection(frmGiris.ulasilacakBaglantiSorgusuLogo);
            Baglanti.Open();
            string Sorgu = "SELECT CODE FROM " + frmGiris.sirketDonemi + "PAYPLANS WHERE ACTIVE=0";
            SqlCommand cmd = new SqlCommand(Sorgu, Baglanti);
            SqlDataReader dr = cmd.ExecuteReader();
            this.cmbOdemePlani.Items.Clear();
            while (dr.Read())
            {
                this.cmbOdemePlani.Items.Add(dr["CODE"].ToString());
            }
            dr.Close();
            Baglanti.Close();
        }


        /// <summary>
        /// An empty box just regains focus. Otherwise text without '+' is wrapped in '+', and every
        /// '+' becomes '%' for LIKE: "abc" becomes "+abc+" and then "%abc%", a contains-match on
        /// title or code. The box keeps the wrapped form, so searching again does not wrap twice;
        /// "ab+c" is not wrapped and matches as "ab%c".
        /// </summary>
        private void btnAra_Click(object sender, EventArgs e)
        {
            if (this.txtMusteriKoduArama.Text == "")
            {
                this.txtMusteriKoduArama.Focus();
            }
            else
            {
                if (!this.txtMusteriKoduArama.Text.Contains("+"))
                {
                    this.txtMusteriKoduArama.Text = "+" + this.txtMusteriKoduArama.Text + "+";
                }
                SqlConnection Baglanti = new SqlConnection(frmGiris.ulasilacakBaglantiSorgusuLogo);
                Baglanti.Open();
                // The subquery turns the card's PAYMENTREF into a plan code, SPECODE5 is read as
                // the discount code, and only cards with ACTIVE=0 are returned.
                string Sorgu = "SELECT (SELECT PP.CODE FROM " + frmGiris.sirketDonemi + "PAYPLANS PP WHERE PP.LOGICALREF=C.PAYMENTREF) AS ODEMEPLANI,C.SPECODE5 AS ISKONTOKODU,C.* FROM " + frmGiris.sirketDonemi + "CLCARD C WHERE (C.DEFINITION_ LIKE @arama OR C.CODE LIKE @arama) AND C.ACTIVE=0";
                SqlCommand cmd = new SqlCommand(Sorgu, Baglanti);
                cmd.Parameters.AddWithValue("@arama", this.txtMusteriKoduArama.Text.Replace("+", "%"));
                SqlDataReader dr = cmd.ExecuteReader();
                this.lvListe.Items.Clear();
                while (dr.Read())
                {
                    // Sub-item order must match the column headers and the indexes read in
                    // lvListe_Click: 0 title, 5 code, 6 payment plan, 7 discount code.
                    ListViewItem lvi = this.lvListe.Items.Add(dr["DEFINITION_"].ToString());
                    lvi.SubItems.Add(dr["TOWN"].ToString());
                    lvi.SubItems.Add(dr["CITY"].ToString());
                    lvi.SubItems.Add(dr["ADDR1"].ToString());
                    lvi.SubItems.Add(dr["TELNRS1"].ToString());
                    lvi.SubItems.Add(dr["CODE"].ToString());
                    lvi.SubItems.Add(dr["ODEMEPLANI"].ToString());
                    lvi.SubItems.Add(dr["ISKONTOKODU"].ToString());
                }
                dr.Close();
                Baglanti.Close();
            }
        }

        /// <summary>
        /// Nothing checks that a customer was selected, so empty code and title are passed through
        /// as they are.
        /// </summary>
        private void btnSiparis_Click(object sender, EventArgs e)
        {
            frmLogoEvrak.gelenEvrakSeri = "";
            frmLogoEvrak.gelenEvrakSira = "";
            frmLogoEvrak.evrakTipimiz = "SIPARIS";
            frmLogoEvrak.normalIade = "NORMAL";
            frmLogoEvrak.alisSatisTipi = "SATIS";
            frmLogoEvrak.girisCikisTipi = "CIKIS";
            frmLogoEvrak.tabloCariHareketler = "CARIHAREKETLER";
            frmLogoEvrak.gelenTabloMaster = "SIPARISMASTER2";
            frmLogoEvrak.gelenTabloDetay = "SIPARISDETAY2";
            frmLogoEvrak.gelenMusteriKodu = this.musteriKodu;
            frmLogoEvrak.gelenUnvan = this.unvan;
            frmLogoEvrak.kdvDahilmi = 1;
            frmLogoEvrak.priceType = 2;
            frmLogoEvrak.gelenOdemePlani = this.odemePlani;
            frmLogoEvrak.gelenIskontoKodu = this.iskontoKodu;

            frmLogoEvrak frm = new frmLogoEvrak();
            frm.ShowDialog();
        }

        /// <summary>
        /// With MultiSelect off, at most one item matches the loop. musteriKaydet runs whether or
        /// not musteriVarmi finds the customer.
        /// </summary>
        private void lvListe_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.lvListe.Items.Count; i++)
            {
                if (this.lvListe.Items[i].Selected == true)
                {
                    this.musteriKodu = this.lvListe.Items[i].SubItems[5].Text;
                    this.unvan = this.lvListe.Items[i].SubItems[0].Text;
                    this.odemePlani = this.lvListe.Items[i].SubItems[6].Text;
                    this.iskontoKodu = this.lvListe.Items[i].SubItems[7].Text;
                    clsMusteri Musteri = new clsMusteri();
                    LogoOnlineDB Db = new LogoOnlineDB();
                    if (!Musteri.musteriVarmi(musteriKodu))
                    {
                        Db.musteriKaydet(musteriKodu);
                    }
                    else
                    {
                        Db.musteriKaydet(musteriKodu);
                    }
                    // A customer with no plan on its card leaves the choice to the user via the
                    // combo; otherwise setting Text selects the matching item, which also fires
                    // cmbOdemePlani_SelectedIndexChanged.
                    if (this.odemePlani == "")
                    {
                        this.cmbOdemePlani.Focus();
                    }
                    else
                    {
                        this.cmbOdemePlani.Text = this.odemePlani;
                    }
                }
            }
        }

        /// <summary>
        /// A plan picked here replaces the one taken from the customer card for every later
        /// document.
        /// </summary>
        private void cmbOdemePlani_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.odemePlani = this.cmbOdemePlani.Text;
        }

        /// <summary>
        /// Also reached through the ENTER sent after the on-screen keyboard closes.
        /// </summary>
        private void txtMusteriKoduArama_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnAra_Click(sender, e);
            }
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Same hand-off as btnSiparis_Click, but with the invoice settings and the ...2 tables for
        /// master, detail and account movements.
        /// </summary>
        private void btnFatura_Click(object sender, EventArgs e)
        {
            frmLogoEvrak.gelenEvrakSeri = "";
            frmLogoEvrak.gelenEvrakSira = "";
            frmLogoEvrak.evrakTipimiz = "FATURA";
            frmLogoEvrak.normalIade = "NORMAL";
            frmLogoEvrak.alisSatisTipi = "SATIS";
            frmLogoEvrak.girisCikisTipi = "CIKIS";
            frmLogoEvrak.tabloCariHareketler = "CARIHAREKETLER2";
            frmLogoEvrak.gelenTabloMaster = "FATURAMASTER2";
            frmLogoEvrak.gelenTabloDetay = "STOKHAR2";
            frmLogoEvrak.gelenMusteriKodu = this.musteriKodu;
            frmLogoEvrak.gelenUnvan = this.unvan;
            frmLogoEvrak.kdvDahilmi = 1;
            frmLogoEvrak.priceType = 2;
            frmLogoEvrak.gelenOdemePlani = this.odemePlani;
            frmLogoEvrak.gelenIskontoKodu = this.iskontoKodu;

            frmLogoEvrak frm = new frmLogoEvrak();
            frm.ShowDialog();
        }

        /// <summary>
        /// Customer return: refused until a payment plan is set; marked IADE with ALIS and GIRIS,
        /// so goods come back in.
        /// </summary>
        private void btnIade_Click(object sender, EventArgs e)
        {
            if (this.odemePlani == "")
            {
                this.cmbOdemePlani.Focus();
            }
            else
            {
                frmLogoEvrak.gelenEvrakSeri = "";
                frmLogoEvrak.gelenEvrakSira = "";
                frmLogoEvrak.evrakTipimiz = "FATURA";
                frmLogoEvrak.normalIade = "IADE";
                frmLogoEvrak.alisSatisTipi = "ALIS";
                frmLogoEvrak.girisCikisTipi = "GIRIS";
                frmLogoEvrak.tabloCariHareketler = "CARIHAREKETLER2";
                frmLogoEvrak.gelenTabloMaster = "FATURAMASTER2";
                frmLogoEvrak.gelenTabloDetay = "STOKHAR2";
                frmLogoEvrak.gelenMusteriKodu = this.musteriKodu;
                frmLogoEvrak.gelenUnvan = this.unvan;
                frmLogoEvrak.kdvDahilmi = 1;
                frmLogoEvrak.priceType = 2;
                frmLogoEvrak.gelenOdemePlani = this.odemePlani;
                frmLogoEvrak.gelenIskontoKodu = this.iskontoKodu;

                frmLogoEvrak frm = new frmLogoEvrak();
                frm.ShowDialog();
            }
        }

        private void btnStokFiyat_Click(object sender, EventArgs e)
        {
            frmFiyatGor frm = new frmFiyatGor();
            frm.ShowDialog();
        }

        /// <summary>
        /// Return using the same invoice tables as btnIade_Click, but with SATIS and CIKIS instead
        /// of ALIS and GIRIS.
        /// </summary>
        private void btnSaticiyaIade_Click(object sender, EventArgs e)
        {
            if (this.odemePlani == "")
            {
                this.cmbOdemePlani.Focus();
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
                frmLogoEvrak.gelenMusteriKodu = this.musteriKodu;
                frmLogoEvrak.gelenUnvan = this.unvan;
                frmLogoEvrak.kdvDahilmi = 1;
                frmLogoEvrak.priceType = 2;
                frmLogoEvrak.gelenOdemePlani = this.odemePlani;
                frmLogoEvrak.gelenIskontoKodu = this.iskontoKodu;

                frmLogoEvrak frm = new frmLogoEvrak();
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Transfer document that ignores the selected customer (code "0", empty title) yet still
        /// passes the current plan and discount code.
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
            frmDAT.gelenOdemePlani = this.odemePlani;
            frmDAT.gelenIskontoKodu = this.iskontoKodu;

            frmDAT frm = new frmDAT();
            frm.ShowDialog();
        }

        private void btnSayim_Click(object sender, EventArgs e)
        {
            frmSayim frm = new frmSayim();
            frm.ShowDialog();
        }

        private void btnSevk_Click(object sender, EventArgs e)
        {
            frmAcikSiparisListesi frm = new frmAcikSiparisListesi();
            frm.ShowDialog();
        }

        /// <summary>
        /// Clears only the search text; the list and the selected customer fields stay as they
        /// were.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.txtMusteriKoduArama.Text = "";
        }

        private void btnEvraklarim_Click(object sender, EventArgs e)
        {
            frmEvraklarim frm = new frmEvraklarim();
            frm.ShowDialog();
        }

        /// <summary>
        /// Disabling itself first makes this run once, shrinking the form to 240x320 after the
        /// first tick following load.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;
            this.Width = 240;
            this.Height = 320;
        }




    }
}
