/*
 * Lists open sales orders, meaning order lines still not fully shipped, from the salesperson's
 * output warehouse, searchable by fiche number or by title. Clicking a row copies its customer,
 * order, payment-plan, discount and salesman codes into the form's fields. It also registers the
 * customer locally if missing. The ship button hands those fields to frmSiparisSevk through its
 * static members and opens it modally. On screens narrower than frmGiris.ekranCozunurlukKisit a
 * clsResize helper rescales the controls, and the form is shrunk after load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace Norvelia
{
    public partial class frmAcikSiparisListesi : Form
    {
        /// <summary>
        /// _form_resize is created, and _Load and _Resize attached, only on narrow screens;
        /// otherwise the helper stays null. InitializeComponent already subscribed
        /// frmAcikSiparisListesi_Load, so that handler runs before _Load records the initial size.
        /// </summary>
        public frmAcikSiparisListesi()
        {
            InitializeComponent();
            if (frmGiris.screenWidth < frmGiris.ekranCozunurlukKisit)
            {
                this._form_resize = new clsResize(this);
                this.Load += new EventHandler(this._Load);
                this.Resize += new EventHandler(this._Resize);
            }
        }

        private void _Load(object sender, EventArgs e)
        {
            this._form_resize._get_initial_size();
        }

        private void _Resize(object sender, EventArgs e)
        {
            this._form_resize._resize();
        }

        private void frmAcikSiparisListesi_Load(object sender, EventArgs e)
        {
            // Both branches set the same location; only the narrow-screen case starts timer1,
            // which later shrinks the form.
            if (frmGiris.screenWidth < frmGiris.ekranCozunurlukKisit)
            {
                Location = new Point(0, 0);
                timer1.Enabled = true;
            }
            else
                Location = new Point(0, 0);
            // Index 1 selects title search, and siparisler("", "") treats any kriter other than
            // "0" as a title filter with pattern "%%", so every open order is listed on load.
            cmbTipi.SelectedIndex = 1;
            siparisler("", "");
            txtArama.Focus();
            odemeplanlariniDoldur();
        }

        /// <summary>
        /// Fills the payment-plan combo with the CODE of each PAYPLANS row whose ACTIVE is 0. It
        /// has no try/catch, so a connection or query error propagates out of the Load handler.
        /// </summary>
        private void odemeplanlariniDoldur()
        {
            SqlConnection sqlBaglanti = new SqlConnection(frmGiris.ulasilacakBaglantiSorgusuLogo);
            sqlBaglanti.Open();

            string sql = "SELECT CODE FROM " + frmGiris.sirketDonemi + "PAYPLANS WHERE ACTIVE=0";
            SqlCommand sqlCommand = new SqlCommand(sql, sqlBaglanti);
            SqlDataReader dr = sqlCommand.ExecuteReader();
            cmbOdemePlani.Items.Clear();
            while (dr.Read())
            {
                cmbOdemePlani.Items.Add(dr["CODE"].ToString());
            }
            dr.Close();
            sqlBaglanti.Close();
        }

        /// <summary>
        /// kriter "0" searches by fiche number; any other value, including "" or "-1", searches by
        /// title. kriterDetay is wrapped in % for a substring match, so an empty value matches all
        /// rows.
        /// </summary>
        private void siparisler(string kriter, string kriterDetay)
        {
            SqlConnection sqlBaglanti = new SqlConnection(frmGiris.ulasilacakBaglantiSorgusuLogo);
            try
            {
                sqlBaglanti.Open();
                string src = "";

                if (kriter == "0") //fis no
                {
                    src = " AND FM.FICHENO LIKE @arama ";
                }
                else
                {
                    src = " AND M.DEFINITION_ LIKE @arama ";
                }

                // Returns one row per order and line date for status-4, TRCODE-1 orders from the
                // given warehouse, counting lines with AMOUNT above SHIPPEDAMOUNT and LINETYPE 0.
                // Table names are built from sirketDonemi and calismaDonemi; search values go in
                // as parameters.
                string sql = "SELECT (SELECT PP.CODE FROM " + frmGiris.sirketDonemi + "PAYPLANS PP WHERE PP.LOGICALREF=M.PAYMENTREF) AS ODEMEPLANI,M.SPECODE5 AS ISKONTOKODU,SH.DUEDATE AS SEVKTARIHI,FM.FICHENO AS FISNO,M.CODE AS MUSTERIKODU,FM.NETTOTAL,M.DEFINITION_ AS UNVAN,SH.DATE_ AS TARIH,COUNT(SH.LOGICALREF) AS KALEMSAYISI," +
                    "(SELECT TOP 1 P.CODE FROM LG_SLSMAN P WHERE P.FIRMNR=@firmNr AND FM.SALESMANREF=P.LOGICALREF) AS PLASIYERKODU FROM " +
                    frmGiris.sirketDonemi + frmGiris.calismaDonemi + "ORFICHE FM," + frmGiris.sirketDonemi + frmGiris.calismaDonemi + "ORFLINE SH," + frmGiris.sirketDonemi + "CLCARD M," + frmGiris.sirketDonemi + "ITEMS S " +
                    "WHERE SH.ORDFICHEREF=FM.LOGICALREF AND SH.CLIENTREF=M.LOGICALREF AND SH.AMOUNT>SH.SHIPPEDAMOUNT AND SH.LINETYPE=0 " +
                    "AND SH.STOCKREF=S.LOGICALREF " +
                    "AND FM.STATUS=4 AND FM.TRCODE=1 AND FM.SOURCEINDEX=@depo" + src +
                    "GROUP BY FM.STATUS,FM.TRCODE,FM.FICHENO,M.CODE,M.DEFINITION_,SH.DATE_,SH.DUEDATE,FM.PROJECTREF,FM.SHIPINFOREF,FM.CLIENTREF,FM.NETTOTAL,M.PAYMENTREF,M.SPECODE5,FM.SALESMANREF ORDER BY M.DEFINITION_ ASC";

                SqlCommand sqlCommand = new SqlCommand(sql, sqlBaglanti);
                sqlCommand.Parameters.AddWithValue("@arama", "%" + kriterDetay + "%");
                sqlCommand.Parameters.AddWithValue("@firmNr", Convert.ToString(frmGiris.firmNr));
                sqlCommand.Parameters.AddWithValue("@depo", Convert.ToString(PlasiyerBilgileri.plasiyerCikisDepo));
                SqlDataReader dr = sqlCommand.ExecuteReader();
                // The list is cleared only after the query runs. If Open or ExecuteReader throws,
                // the catch closes the connection and the previous rows stay on screen.
                lvListe.Items.Clear();
                while (dr.Read())
                {
                    // The sub-item order here fixes the indexes lvListe_Click reads: 0 title, 2
                    // fiche number, 5 customer code, 6 payment plan, 7 discount code, 8 salesman
                    // code.
                    ListViewItem lwItem = lvListe.Items.Add(dr["UNVAN"].ToString());
                    lwItem.SubItems.Add(dr["NETTOTAL"].ToString());
                    lwItem.SubItems.Add(dr["FISNO"].ToString());
                    lwItem.SubItems.Add(dr["KALEMSAYISI"].ToString());
                    lwItem.SubItems.Add(dr["SEVKTARIHI"].ToString());
                    lwItem.SubItems.Add(dr["MUSTERIKODU"].ToString());
                    lwItem.SubItems.Add(dr["ODEMEPLANI"].ToString());
                    lwItem.SubItems.Add(dr["ISKONTOKODU"].ToString());
                    lwItem.SubItems.Add(dr["PLASIYERKODU"].ToString());
                }
                dr.Close();
                sqlBaglanti.Close();

            }
            catch
            {
                sqlBaglanti.Close();
            }

            // Runs after every search, even a failed one, so narrow screens always get the compact
            // widths for the first four columns.
            if (frmGiris.screenWidth < frmGiris.ekranCozunurlukKisit)
            {
                lvListe.Columns[0].Width = 75;
                lvListe.Columns[1].Width = 50;
                lvListe.Columns[2].Width = 50;
                lvListe.Columns[3].Width = 25;
            }
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// SelectedIndex becomes the kriter string, so "0" means fiche number and "1" means title.
        /// </summary>
        private void btnAra_Click(object sender, EventArgs e)
        {
            string kriter = "";
            string kriterDetay = "";
            kriter = cmbTipi.SelectedIndex.ToString();
            kriterDetay = txtArama.Text;
            siparisler(kriter, kriterDetay);
        }

        /// <summary>
        /// MultiSelect is off, so at most one row matches. Its values overwrite all six selection
        /// fields, and a customer code that musteriVarmi does not find is saved through
        /// musteriKaydet.
        /// </summary>
        private void lvListe_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lvListe.Items.Count; i++)
            {
                if (lvListe.Items[i].Selected)
                {
                    secilenMusteriKodu = lvListe.Items[i].SubItems[5].Text;
                    secilenUnvan = lvListe.Items[i].SubItems[0].Text;
                    secilenFisno = lvListe.Items[i].SubItems[2].Text;
                    odemePlani = lvListe.Items[i].SubItems[6].Text;
                    iskontoKodu = lvListe.Items[i].SubItems[7].Text;
                    secilenPlasiyerKodu = lvListe.Items[i].SubItems[8].Text;
                    lblUnvan.Text = secilenUnvan;

                    clsMusteri musteri = new clsMusteri();
                    LogoOnlineDB logoOnlineDb = new LogoOnlineDB();
                    if (!musteri.musteriVarmi(secilenMusteriKodu))
                    {
                        logoOnlineDb.musteriKaydet(secilenMusteriKodu);
                    }

                    // With an empty plan, the combo keeps whatever it showed before, but
                    // odemePlani stays "" until the user picks a plan.
                    if (odemePlani == "") { }
                    else
                    {
                        cmbOdemePlani.Text = odemePlani;
                    }
                }

            }
        }

        /// <summary>
        /// An empty secilenMusteriKodu means no row has been clicked yet, so focus just moves to
        /// the list.
        /// </summary>
        private void btnSayim_Click(object sender, EventArgs e)
        {
            if (secilenMusteriKodu == "")
                lvListe.Focus();
            else
            {
                clsMusteri musteri = new clsMusteri();
                LogoOnlineDB logoOnlineDb = new LogoOnlineDB();
                if (!musteri.musteriVarmi(secilenMusteriKodu))
                {
                    logoOnlineDb.musteriKaydet(secilenMusteriKodu);
                }

                // These statics must be set before the form is created and shown. The remaining
                // values are fixed for every order shipped from this list, with odemePlani
                // reflecting any later combo choice.
                frmSiparisSevk.gelenEvrakSeri = "";
                frmSiparisSevk.gelenEvrakSira = "";
                frmSiparisSevk.evrakTipimiz = "FATURA";
                frmSiparisSevk.normalIade = "NORMAL";
                frmSiparisSevk.alisSatisTipi = "SATIS";
                frmSiparisSevk.girisCikisTipi = "CIKIS";
                frmSiparisSevk.tabloCariHareketler = "CARIHAREKETLER2";
                frmSiparisSevk.gelenTabloMaster = "FATURAMASTER2";
                frmSiparisSevk.gelenTabloDetay = "STOKHAR2";
                frmSiparisSevk.gelenMusteriKodu = secilenMusteriKodu;
                frmSiparisSevk.gelenPlasiyerKodu = secilenPlasiyerKodu;
                frmSiparisSevk.gelenUnvan = secilenUnvan;
                frmSiparisSevk.kdvDahilmi = 1;
                frmSiparisSevk.priceType = 2;
                frmSiparisSevk.secilenFisNumarasi = secilenFisno;
                frmSiparisSevk.gelenOdemePlani = odemePlani;
                frmSiparisSevk.gelenIskontoKodu = iskontoKodu;

                frmSiparisSevk frm = new frmSiparisSevk();
                frm.ShowDialog();
            }
        }

        private void txtArama_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the search box runs the same search as the button.
            if (e.KeyCode == Keys.Return)
                btnAra_Click(sender, e);
        }

        /// <summary>
        /// A one-shot: the timer disables itself on its first tick, then sets the 240 x 320 size,
        /// which on narrow screens fires _Resize.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Width = 240;
            Height = 320;
        }

        private void cmbOdemePlani_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps odemePlani in step with the combo, so a manual choice overrides the plan taken
            // from the clicked row.
            odemePlani = cmbOdemePlani.Text;
        }

        private void txtArama_Click(object sender, EventArgs e)
        {
            // Opens the on-screen keyboard only when frmQwerty480640.klavyeAcikmi is 0, positioned
            // 120 pixels below the search box. After it closes, an Enter keystroke is sent. If the
            // search box has focus, that keystroke runs the search through txtArama_KeyDown.
            if (frmQwerty480640.klavyeAcikmi == 0)
            {
                frmQwerty480640.locationX = 0;
                frmQwerty480640.locationY = txtArama.Location.Y + 120;
                frmQwerty480640 frm = new frmQwerty480640(this, txtArama);
                frm.ShowDialog();
                SendKeys.Send("{ENTER}");
            }
        }
    }
}
