/*
 * Lists the documents of the type chosen in cmbTipi for the day chosen in dateTimePicker1,
 * together with their customer's data, and lets the user open one in a detail form. The calls must
 * come in this order: btnSorgula_Click fills lvListe, lvListe_Click copies the selected row's
 * columns into the form's string fields, and btnIslemeGec_Click reads those fields to set static
 * fields on frmLogoEvrak, frmDAT or frmSiparisSevk before showing it modally. When
 * frmGiris.screenWidth is below frmGiris.ekranCozunurlukKisit, clsResize is attached to the Load
 * and Resize events, and timer1 shrinks the window to 240x320 shortly after load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace Norvelia
{
    public partial class frmEvraklarim : Form
    {
        /// <summary>
        /// Assigned only in the small-screen case below and otherwise left null. _Load and _Resize
        /// are attached in that same branch, so they never run while it is null.
        /// </summary>
        clsResize _form_resize;
        public frmEvraklarim()
        {
            InitializeComponent();
            if (frmGiris.screenWidth < frmGiris.ekranCozunurlukKisit)
            {
                _form_resize = new clsResize(this);
                // InitializeComponent has already subscribed frmEvraklarim_Load, so that handler
                // runs first, setting the location and starting timer1. Only then does _Load
                // record the initial size.
                this.Load += new EventHandler(_Load);
                this.Resize += new EventHandler(_Resize);
            }
        }
        void _Load(object sender, EventArgs e)
        {
            _form_resize._get_initial_size();
        }

        void _Resize(object sender, EventArgs e)
        {
            _form_resize._resize();
        }
        /// <summary>
        /// Selection state written by lvListe_Click and read by btnIslemeGec_Click. It starts
        /// empty, so the detail button does nothing until a row is clicked. Clearing the list in
        /// btnSorgula_Click does not reset these fields, so they keep the last clicked row.
        /// </summary>
        string secilenMusteriKodu = "", secilenUnvan = "", secilenFisno = "", odemePlani = "", iskontoKodu = "", evrakseri = "", evrakSira = "", normalIade = "", tipi = "",
                   siparisSeri = "", siparisSira = "", aktarildi = "", girisCikisTipi = "";
        private void frmEvraklarim_Load(object sender, EventArgs e)
        {
            // Both branches move the form to the top-left corner. Only the small-screen branch
            // starts timer1.
            if (frmGiris.screenWidth < frmGiris.ekranCozunurlukKisit)
            {
                this.Location = new Point(0, 0);
                timer1.Enabled = true;
            }
            else
            {
                this.Location = new Point(0, 0);
            }            
            // Selects the first entry so that cmbTipi.Text has a value before the first query.
            cmbTipi.SelectedIndex = 0;
        }

        private void btnSorgula_Click(object sender, EventArgs e)
        {
            // Each branch maps the combo text to a header table name and to the filter values
            // EVRAKTIPI, TIPI and NORMALIADE. If the text matches no branch, all of these stay
            // empty.
            string appTip = "", logoEvrakType = "", logoEvrakTable = "", cariHrkTbl = "", nIade = "", prceType = "";
            if (cmbTipi.Text == "SIPARIS")
            {
                appTip = "SIPARIS";
                logoEvrakType = "SIPARISDETAY2";
                logoEvrakTable = "SIPARISMASTER2";
                cariHrkTbl = "CARIHAREKETLER";
                prceType = "SATIS";
                nIade = "NORMAL";
            }
            else if (cmbTipi.Text == "SATIŞ FATURA")
            {
                appTip = "FATURA";
                logoEvrakType = "STOKHAR2";
                logoEvrakTable = "FATURAMASTER2";
                cariHrkTbl = "CARIHAREKETLER2";
                prceType = "SATIS";
                nIade = "NORMAL";
            }
            else if (cmbTipi.Text == "ALIŞ FATURA")
            {
                appTip = "FATURA";
                logoEvrakType = "STOKHAR2";
                logoEvrakTable = "FATURAMASTER2";
                cariHrkTbl = "CARIHAREKETLER2";
                prceType = "ALIS";
                nIade = "NORMAL";
            }
            else if (cmbTipi.Text == "MÜŞTERİ İADE")
            {
                appTip = "FATURA";
                logoEvrakType = "STOKHAR2";
                logoEvrakTable = "FATURAMASTER2";
                cariHrkTbl = "CARIHAREKETLER2";
                prceType = "ALIS";
                nIade = "IADE";
            }
            else if (cmbTipi.Text == "FATURA İADE")
            {
                appTip = "FATURA";
                logoEvrakType = "STOKHAR2";
                logoEvrakTable = "FATURAMASTER2";
                cariHrkTbl = "CARIHAREKETLER2";
                prceType = "SATIS";
                nIade = "IADE";
            }
            else if (cmbTipi.Text == "DEPOTRANSFER")
            {
                appTip = "DEPOTRANSFER";
                logoEvrakType = "STOKHAR2";
                logoEvrakTable = "IRSALIYEMASTER2";
                cariHrkTbl = "CARIHAREKETLER2";
                prceType = "ALIS";
                nIade = "NORMAL";
            }
            else if (cmbTipi.Text == "SEVK")
            {
                appTip = "FATURA";
                logoEvrakType = "STOKHAR2";
                logoEvrakTable = "FATURAMASTER2";
                cariHrkTbl = "CARIHAREKETLER2";
                prceType = "SATIS";
                nIade = "NORMAL";
            }
            string depoKoduSart = "";
            string digerDepoStr = "";
            // The text is pasted into the SQL as the contents of an IN list, so it must already be
            // a comma-separated SQL value list.
            if (PlasiyerBilgileri.digerDepolar != "")
            {
                digerDepoStr = " AND FM.DEPOKODU IN (" + PlasiyerBilgileri.digerDepolar + ")";
            }
            // The subquery takes BAGLISIPARISID from the first STOKHAR2 line that matches the
            // header on series, sequence, normal/return flag, type and customer. Invoice types
            // keep headers whose value is an empty string, and SEVK keeps those above zero. A
            // header with no matching line yields NULL, which passes neither test, so it is not
            // listed. Only these branches add the depot filter, so SIPARIS is never filtered by
            // depot.
            if (cmbTipi.Text == "SATIŞ FATURA" || cmbTipi.Text == "ALIŞ FATURA" || cmbTipi.Text == "MÜŞTERİ İADE" ||
                cmbTipi.Text == "FATURA İADE" || cmbTipi.Text == "DEPOTRANSFER")
            {
                depoKoduSart = " AND (SELECT TOP 1 SH.BAGLISIPARISID FROM STOKHAR2 SH WHERE SH.EVRAKSERI=FM.EVRAKSERI " +
                    "AND SH.EVRAKSIRA=FM.EVRAKSIRA AND SH.NORMALIADE=FM.NORMALIADE AND SH.EVRAKTIPI=FM.EVRAKTIPI AND SH.MUSTERIKODU=FM.MUSTERIKODU)=''" + digerDepoStr;
            }
            else if (cmbTipi.Text == "SEVK")
            {
                depoKoduSart = " AND (SELECT TOP 1 SH.BAGLISIPARISID FROM STOKHAR2 SH WHERE SH.EVRAKSERI=FM.EVRAKSERI " +
                    "AND SH.EVRAKSIRA=FM.EVRAKSIRA AND SH.NORMALIADE=FM.NORMALIADE AND SH.EVRAKTIPI=FM.EVRAKTIPI AND SH.MUSTERIKODU=FM.MUSTERIKODU)>0" + digerDepoStr;
            }
            SqlConnection baglan = new SqlConnection(frmGiris.connString);
            baglan.Open();
            // Joins the header table with MUSTERI on the customer code. Only the table name and
            // the extra conditions are concatenated into the text, while the filter values are
            // passed as parameters.
            string sorguStr = "SELECT M.MUSTERIKODU,M.UNVAN,M.OZELKODU,M.ADRES,M.IL,M.ILCE,M.TELEFON,FM.EVRAKSERI,FM.EVRAKSIRA,FM.OZELKOD,FM.TIPI," +
                              "FM.NORMALIADE,FM.EVRAKTIPI,FM.AKTARILDI,FM.IRSALIYESERI,FM.IRSALIYENO,FM.FISNO " +
                              "FROM " + logoEvrakTable + " FM,MUSTERI M WHERE M.MUSTERIKODU=FM.MUSTERIKODU AND FM.EVRAKTIPI=@evrakTipi AND " +
                              "FM.TARIH>=@tarihBaslangic AND " +
                              "FM.TARIH<=@tarihBitis AND FM.NORMALIADE=@normalIade AND FM.TIPI=@tipi" +
                              depoKoduSart;

            SqlCommand sorgu = new SqlCommand(sorguStr, baglan);
            sorgu.Parameters.AddWithValue("@evrakTipi", appTip);
            sorgu.Parameters.AddWithValue("@tarihBaslangic", dateTimePicker1.Value.Date);
            // Covers the chosen day from 00:00 to 23:59:00 whatever time the picker holds. For
            // example, a TARIH of 23:59:30 on that day is not matched.
            sorgu.Parameters.AddWithValue("@tarihBitis", dateTimePicker1.Value.Date.AddHours(23).AddMinutes(59));
            sorgu.Parameters.AddWithValue("@normalIade", nIade);
            sorgu.Parameters.AddWithValue("@tipi", prceType);
            SqlDataReader datareader = sorgu.ExecuteReader();
            // Cleared before reading, so the results replace the previous list instead of being
            // appended to it.
            lvListe.Items.Clear();
            while (datareader.Read())
            {
                // The sub-item order must match the designer's column order and the indexes used
                // in lvListe_Click: 0 UNVAN, 7 MUSTERIKODU, 8 OZELKODU (shown under "Ödeme
                // Planı"), 9 OZELKOD (shown under "İskonto Kodu"), 13 IRSALIYESERI, 14 IRSALIYENO
                // and 15 FISNO.
                ListViewItem item = lvListe.Items.Add(datareader["UNVAN"].ToString());
                item.SubItems.Add(datareader["ILCE"].ToString());
                item.SubItems.Add(datareader["EVRAKSERI"].ToString());
                item.SubItems.Add(datareader["EVRAKSIRA"].ToString());
                item.SubItems.Add(datareader["IL"].ToString());
                item.SubItems.Add(datareader["ADRES"].ToString());
                item.SubItems.Add(datareader["TELEFON"].ToString());
                item.SubItems.Add(datareader["MUSTERIKODU"].ToString());
                item.SubItems.Add(datareader["OZELKODU"].ToString());
                item.SubItems.Add(datareader["OZELKOD"].ToString());
                item.SubItems.Add(datareader["TIPI"].ToString());
                item.SubItems.Add(datareader["NORMALIADE"].ToString());
                item.SubItems.Add(datareader["AKTARILDI"].ToString());
                item.SubItems.Add(datareader["IRSALIYESERI"].ToString());
                item.SubItems.Add(datareader["IRSALIYENO"].ToString());
                item.SubItems.Add(datareader["FISNO"].ToString());
            }

            datareader.Close();
            baglan.Close();
        }

        /// <summary>
        /// Scans every item for the selected one. MultiSelect is off, so at most one item matches.
        /// If none is selected, all fields keep their previous values.
        /// </summary>
        private void lvListe_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lvListe.Items.Count; i++)
            {
                if (lvListe.Items[i].Selected)
                {
                    secilenMusteriKodu = lvListe.Items[i].SubItems[7].Text;
                    secilenUnvan = lvListe.Items[i].SubItems[0].Text;
                    // Concatenates the waybill series and number, e.g. "A" and "12" give "A12".
                    // The next assignments also take siparisSeri and siparisSira from these same
                    // two columns.
                    secilenFisno = lvListe.Items[i].SubItems[13].Text + lvListe.Items[i].SubItems[14].Text;
                    odemePlani = lvListe.Items[i].SubItems[8].Text;
                    iskontoKodu = lvListe.Items[i].SubItems[9].Text;
                    evrakseri = lvListe.Items[i].SubItems[2].Text;
                    evrakSira = lvListe.Items[i].SubItems[3].Text;
                    tipi = lvListe.Items[i].SubItems[10].Text;
                    normalIade = lvListe.Items[i].SubItems[11].Text;
                    aktarildi = lvListe.Items[i].SubItems[12].Text;
                    siparisSeri = lvListe.Items[i].SubItems[13].Text;
                    siparisSira = lvListe.Items[i].SubItems[14].Text;
                    // For SEVK rows without a waybill series, the series and number are rebuilt
                    // from FISNO. Letters go to the series and digits to the number wherever they
                    // occur, and other characters are dropped. For example, "AB0123" gives "AB"
                    // and "0123", and the step below turns these into "AB0" and "123". Only one
                    // leading zero is moved, so "AB00123" gives "AB0" and "0123".
                    if (cmbTipi.Text == "SEVK" && siparisSeri == "")
                    {
                        string tmpFisNo = lvListe.Items[i].SubItems[15].Text;
                        secilenFisno = tmpFisNo;
                        string fisNo = "";
                        string fisNoSira = "";
                        foreach (char y in (tmpFisNo))
                        {
                            if (char.IsDigit(y))
                            {
                                fisNoSira += y.ToString();
                            }
                            if (Char.IsLetter(y))
                            {
                                fisNo += y;
                            }
                        }
                        siparisSeri = fisNo;
                        siparisSira = fisNoSira;
                        if (siparisSira.Length > 0 && siparisSira.Substring(0, 1) == "0")
                        {
                            siparisSeri += "0";
                            siparisSira = siparisSira.Substring(1, siparisSira.Length - 1);
                        }
                    }
                    // Any value other than exactly "ALIS", including an empty one, yields CIKIS.
                    if (tipi == "ALIS")
                        girisCikisTipi = "GIRIS";
                    else
                        girisCikisTipi = "CIKIS";
                }
            }
        }

        /// <summary>
        /// Acts on the current combo text, not the text used when the list was loaded. The customer
        /// is first saved through LogoOnlineDB if clsMusteri does not find it.
        /// </summary>
        private void btnIslemeGec_Click(object sender, EventArgs e)
        {
            if (evrakseri != "")
            {
                clsMusteri musteri = new clsMusteri();
                LogoOnlineDB logodb = new LogoOnlineDB();
                if (!musteri.musteriVarmi(secilenMusteriKodu))
                {
                    logodb.musteriKaydet(secilenMusteriKodu);
                }
                if (cmbTipi.Text == "SATIŞ FATURA" || cmbTipi.Text == "ALIŞ FATURA" || cmbTipi.Text == "MÜŞTERİ İADE" || cmbTipi.Text == "FATURA İADE")
                {
                    // Opens the invoice only when the waybill fields are an empty series with
                    // number "0", or equal the document's own series and sequence. For example,
                    // evrakseri "A" and evrakSira "5" with waybill "A" and "5" open the form. Any
                    // other pair shows the message pointing to the SEVK choice.
                    if ((siparisSeri == "" && siparisSira == "0") || (evrakseri == siparisSeri && evrakSira == siparisSira))
                    {
                        // The static fields are set before the form is created, so they are in
                        // place when it is constructed and shown. The table names here are fixed
                        // values, separate from those chosen in btnSorgula_Click.
                        frmLogoEvrak.gelenEvrakSeri = evrakseri;
                        frmLogoEvrak.gelenEvrakSira = evrakSira;
                        frmLogoEvrak.evrakTipimiz = "FATURA";
                        frmLogoEvrak.normalIade = normalIade;
                        frmLogoEvrak.alisSatisTipi = tipi;
                        frmLogoEvrak.girisCikisTipi = girisCikisTipi;
                        frmLogoEvrak.tabloCariHareketler = "CARIHAREKETLER2";
                        frmLogoEvrak.gelenTabloMaster = "FATURAMASTER2";
                        frmLogoEvrak.gelenTabloDetay = "STOKHAR2";
                        frmLogoEvrak.gelenMusteriKodu = secilenMusteriKodu;
                        frmLogoEvrak.gelenUnvan = secilenUnvan;
                        frmLogoEvrak.kdvDahilmi = 1;
                        frmLogoEvrak.priceType = 2;
                        frmLogoEvrak.gelenOdemePlani = odemePlani;
                        frmLogoEvrak.gelenIskontoKodu = iskontoKodu;
                        frmLogoEvrak frm = new frmLogoEvrak();
                        frm.ShowDialog();
                    }
                    else
                    {
                        MessageBox.Show("Bu evrağa SEVK seçeneğinden bakabilirsiniz!!!!");
                    }
                }
                else if (cmbTipi.Text == "SIPARIS")
                {
                    // The transferred warning only informs the user; the form still opens after
                    // the message is closed.
                    if (aktarildi.ToUpper() == "TRUE" || aktarildi == "1")
                    {
                        MessageBox.Show("Bu Evrak Logoya aktarılmış.\nDeğiştirme İşlemi Yapacaksanız bu işlemi LOGO dan yapmalısınız!!!");
                    }
                    frmLogoEvrak.gelenEvrakSeri = evrakseri;
                    frmLogoEvrak.gelenEvrakSira = evrakSira;
                    frmLogoEvrak.evrakTipimiz = "SIPARIS";
                    frmLogoEvrak.normalIade = normalIade;
                    frmLogoEvrak.alisSatisTipi = tipi;
                    frmLogoEvrak.girisCikisTipi = girisCikisTipi;
                    frmLogoEvrak.tabloCariHareketler = "CARIHAREKETLER";
                    frmLogoEvrak.gelenTabloMaster = "SIPARISMASTER2";
                    frmLogoEvrak.gelenTabloDetay = "SIPARISDETAY2";
                    frmLogoEvrak.gelenMusteriKodu = secilenMusteriKodu;
                    frmLogoEvrak.gelenUnvan = secilenUnvan;
                    frmLogoEvrak.kdvDahilmi = 1;
                    frmLogoEvrak.priceType = 2;
                    frmLogoEvrak.gelenOdemePlani = odemePlani;
                    frmLogoEvrak.gelenIskontoKodu = iskontoKodu;
                    frmLogoEvrak frm = new frmLogoEvrak();
                    frm.ShowDialog();
                }
                else if (cmbTipi.Text == "DEPOTRANSFER")
                {
                    if (aktarildi.ToUpper() == "TRUE" || aktarildi == "1")
                    {
                        MessageBox.Show("Bu Evrak Logoya aktarılmış.\nDeğiştirme İşlemi Yapacaksanız bu işlemi LOGO dan yapmalısınız!!!");
                    }
                    frmDAT.gelenEvrakSeri = evrakseri;
                    frmDAT.gelenEvrakSira = evrakSira;
                    frmDAT.evrakTipimiz = "DEPOTRANSFER";
                    frmDAT.normalIade = normalIade;
                    frmDAT.alisSatisTipi = tipi;
                    frmDAT.girisCikisTipi = girisCikisTipi;
                    frmDAT.tabloCariHareketler = "CARIHAREKETLER2";
                    frmDAT.gelenTabloMaster = "IRSALIYEMASTER2";
                    frmDAT.gelenTabloDetay = "STOKHAR2";
                    // Transfers pass customer code "0" and an empty title instead of the selected
                    // row's customer.
                    frmDAT.gelenMusteriKodu = "0";
                    frmDAT.gelenUnvan = "";
                    frmDAT.kdvDahilmi = 1;
                    frmDAT.priceType = 2;
                    frmDAT.gelenOdemePlani = odemePlani;
                    frmDAT.gelenIskontoKodu = iskontoKodu;
                    frmDAT frm = new frmDAT();
                    frm.ShowDialog();
                }
                else if (cmbTipi.Text == "SEVK")
                {
                    // Continues only when a series exists and the number is not "0". Otherwise
                    // nothing happens and no message is shown.
                    if (siparisSeri != "" && siparisSira != "0")
                    {
                        if (aktarildi.ToUpper() == "TRUE" || aktarildi == "1")
                        {
                            MessageBox.Show("Bu Evrak Logoya aktarılmış.\nDeğiştirme İşlemi Yapacaksanız bu işlemi LOGO dan yapmalısınız!!!");
                        }
                        frmSiparisSevk.gelenEvrakSeri = evrakseri;
                        frmSiparisSevk.gelenEvrakSira = evrakSira;
                        frmSiparisSevk.evrakTipimiz = "FATURA";
                        frmSiparisSevk.normalIade = normalIade;
                        frmSiparisSevk.alisSatisTipi = tipi;
                        frmSiparisSevk.girisCikisTipi = girisCikisTipi;
                        frmSiparisSevk.tabloCariHareketler = "CARIHAREKETLER2";
                        frmSiparisSevk.gelenTabloMaster = "FATURAMASTER2";
                        frmSiparisSevk.gelenTabloDetay = "STOKHAR2";
                        frmSiparisSevk.gelenMusteriKodu = secilenMusteriKodu;
                        frmSiparisSevk.gelenUnvan = secilenUnvan;
                        frmSiparisSevk.kdvDahilmi = 1;
                        frmSiparisSevk.priceType = 2;
                        // The combined document number is passed only on this path.
                        frmSiparisSevk.secilenFisNumarasi = secilenFisno;
                        frmSiparisSevk.gelenOdemePlani = odemePlani;
                        frmSiparisSevk.gelenIskontoKodu = iskontoKodu;
                        frmSiparisSevk frm = new frmSiparisSevk();
                        frm.ShowDialog();
                    }
                }
            }
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs once, because it disables itself on its first tick. In the small-screen case Resize
        /// is hooked, so each size assignment makes clsResize rescale the controls.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;
            this.Width = 240;
            this.Height = 320;
        }

    }
}
