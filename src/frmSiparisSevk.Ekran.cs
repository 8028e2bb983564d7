using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Norvelia
{
    public partial class frmSiparisSevk : Form
    {
        private clsDiger clsDiger = new clsDiger();
        private clsFaturaTek clsFaturaTek = new clsFaturaTek();
        private clsStok clsStok = new clsStok();
        private clsCariHareket clsCariHareket = new clsCariHareket();
        private LogoOnlineDB mob = new LogoOnlineDB();
        // The rates of the header's five VAT slots (the program's fallback rates, as in clsEvrakKayitIslemleri).
        private float kdvOrani1 = 1, kdvOrani2 = 8, kdvOrani3 = 18, kdvOrani4 = 20, kdvOrani5 = 0;
        // The selected line is the document's line of the item last read (btnSatirSil deletes it).
        private int secilenSatirID = 0, secilenBagliSiparisID = 0;
        private float secilenMiktar = 0;
        private string secilenStokKodu = "", secilenStokAdi = "";
        private bool silButonunaBastimi = false, degistirButonunaBasildimi = false, evrakSilYapildimi = false;
        // The order's lines in the commercial system: LOGICALREF, STOKKODU and KALAN (left to ship).
        private DataTable siparisSatirlari = new DataTable();
        // False in frmLogoEvrak: a document with no order, whose read items are lines of their own.
        protected bool siparisBagli = true;

        public frmSiparisSevk()
        {
            InitializeComponent();
        }

        private void frmSiparisSevk_Load(object sender, EventArgs e)
        {
            Location = new Point(0, 0);
            if (frmGiris.screenWidth < frmGiris.ekranCozunurlukKisit)
                timer1.Enabled = true;
            lblOdemePlani.Text = gelenOdemePlani;
            cmbDepoKodu.Items.Add(PlasiyerBilgileri.plasiyerCikisDepo);
            cmbDepoKodu.SelectedIndex = 0;
            if (gelenEvrakSeri != "")
            {
                txtEvrakSeri.Text = gelenEvrakSeri;
                txtEvrakSira.Text = gelenEvrakSira;
                evrakMasterBilgileriYaz();
            }
            else
            {
                txtEvrakSeri.Text = clsStok.degerBosIse(clsFaturaTek.evrakSeriBul(frmGiris.kullaniciKodu, evrakTipimiz, alisSatisTipi, normalIade), clsNorveliaEnum.cariHareketTuru.A.ToString());
                txtEvrakSira.Text = clsFaturaTek.evrakSiraBul(frmGiris.kullaniciKodu, txtEvrakSeri.Text, evrakTipimiz, alisSatisTipi, normalIade);
                if (txtEvrakSira.Text == "")
                    txtEvrakSira.Text = clsFaturaTek.evrakSiraNumaramiz(txtEvrakSeri.Text, gelenTabloMaster, alisSatisTipi).ToString();
                if (siparisBagli)
                    txtFisNo.Text = secilenFisNumarasi;
            }
            // The waybill that goes with the invoice carries the invoice's series and number.
            siparisSerisi = txtEvrakSeri.Text;
            siparisSirasi = txtEvrakSira.Text;
            satirlariListele();
            faturaAltiIskontolariHesapla("YUZDE");
            toplamlar();
            siparisiListeleAnaEkran("KALAN");
            txtBarkod.Focus();
        }

        /// <summary>
        /// Enter on a barcode: the item must stand on an open line of the order with at least the
        /// quantity left; its unit, price, VAT and discounts come from the item tables, and the
        /// line is saved tied to the order line.
        /// </summary>
        private void txtBarkod_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return || txtBarkod.Text == "")
                return;
            string stokKodu = clsStok.barkodStokKodu(txtBarkod.Text);
            float miktar = float.Parse(clsDiger.sayiCevirFormatli(txtMiktar.Text.Replace(".", ","), frmGiris.virguldenSonraOkunacakMiktarUzunluk));
            DataRow siparisSatiri = null;
            foreach (DataRow satir in siparisSatirlari.Rows)
                if (siparisSatiri == null && stokKodu != "" && satir["STOKKODU"].ToString() == stokKodu && (float)satir["KALAN"] >= miktar)
                    siparisSatiri = satir;
            if (siparisSatiri == null && siparisBagli)
            {
                MessageBox.Show("Okutulan ürün siparişte yok ya da siparişte kalan miktarı aşıyor.\nBarkod: " + txtBarkod.Text, "...:::Uyarı:::...");
                txtBarkod.SelectAll();
                return;
            }
            lblStokKodu.Text = stokKodu;
            lblStokAdi.Text = clsStok.stokAdiNe(stokKodu);
            txtFiyat.Text = clsStok.degerBosIse(clsStok.stokTablosuKolonOku("FIYAT", stokKodu), "0");
            txtKdvOrani.Text = clsStok.degerBosIse(clsStok.stokTablosuKolonOku("SATISKDV", stokKodu), "0");
            txtIskonto1.Text = clsStok.degerBosIse(clsStok.stokTablosuKolonOku("ISKONTO1", stokKodu), "0");
            txtIskonto2.Text = clsStok.degerBosIse(clsStok.stokTablosuKolonOku("ISKONTO2", stokKodu), "0");
            txtIskonto3.Text = clsStok.degerBosIse(clsStok.stokTablosuKolonOku("ISKONTO3", stokKodu), "0");
            txtIskonto4.Text = clsStok.degerBosIse(clsStok.stokTablosuKolonOku("ISKONTO4", stokKodu), "0");
            birimleriDoldur(clsStok, cmbBirim, stokKodu, txtBarkod.Text);
            evrakKaydetTekSatir(siparisSatiri == null ? "" : siparisSatiri["LOGICALREF"].ToString());
            satirlariListele();
            siparisiListeleAnaEkran("KALAN");
            txtBarkod.Text = "";
            txtBarkod.Focus();
        }

        /// <summary>
        /// The item's units into cmbBirim (MyComboItem with their factors), the barcode's unit
        /// selected. frmDAT fills its unit box the same way.
        /// </summary>
        internal static void birimleriDoldur(clsStok clsStok, ComboBox cmbBirim, string stokKodu, string barkod)
        {
            string barkodBirimi = clsStok.barkodStokBirimKodu(barkod);
            cmbBirim.Items.Clear();
            for (int sira = 1; clsStok.stokBirimNe(stokKodu, sira) != ""; sira++)
            {
                MyComboItem birim = new MyComboItem();
                birim.Text = clsStok.stokBirimNe(stokKodu, sira);
                birim.Value = birim.Text;
                birim.dblValue1 = clsStok.stokBirimPay(stokKodu, sira);
                birim.dblValue2 = clsStok.stokBirimPayda(stokKodu, sira);
                cmbBirim.Items.Add(birim);
                if (birim.Text == barkodBirimi || cmbBirim.Items.Count == 1)
                    cmbBirim.SelectedIndex = cmbBirim.Items.Count - 1;
            }
        }

        /// <summary>
        /// A command on the document's lines in gelenTabloDetay; sql is the part before FROM.
        /// </summary>
        private SqlCommand satirSorgusu(string sql, SqlConnection baglanti)
        {
            SqlCommand komut = new SqlCommand(sql + " FROM " + gelenTabloDetay + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND TIPI=@TIPI AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE=@NORMALIADE", baglanti);
            komut.Parameters.AddWithValue("@EVRAKSERI", txtEvrakSeri.Text);
            komut.Parameters.AddWithValue("@EVRAKSIRA", txtEvrakSira.Text);
            komut.Parameters.AddWithValue("@TIPI", alisSatisTipi ?? "");
            komut.Parameters.AddWithValue("@EVRAKTIPI", evrakTipimiz ?? "");
            komut.Parameters.AddWithValue("@NORMALIADE", normalIade ?? "");
            return komut;
        }

        /// <summary>
        /// Reads the document's lines: their count goes to the title, and the line of the item on
        /// screen becomes the selected line.
        /// </summary>
        public void satirlariListele()
        {
            int kalemAdedi = 0;
            using (SqlConnection baglanti = new SqlConnection(frmGiris.connString))
            {
                baglanti.Open();
                SqlDataReader oku = satirSorgusu("SELECT ID,STOKKODU,MIKTAR,BAGLISIPARISID", baglanti).ExecuteReader();
                while (oku.Read())
                {
                    kalemAdedi++;
                    if (oku["STOKKODU"].ToString() != lblStokKodu.Text)
                        continue;
                    secilenSatirID = int.Parse(oku["ID"].ToString());
                    secilenBagliSiparisID = int.Parse(clsStok.degerBosIse(oku["BAGLISIPARISID"].ToString(), "0"));
                    secilenMiktar = float.Parse(oku["MIKTAR"].ToString());
                    secilenStokKodu = lblStokKodu.Text;
                    secilenStokAdi = lblStokAdi.Text;
                }
                oku.Close();
            }
            this.Text = alisSatisTipi + " " + evrakTipimiz + " " + normalIade + " Kalem Adedi:" + kalemAdedi;
        }

        /// <summary>
        /// Reads the order's lines (txtFisNo) from the commercial system's ORFLINE; "KALAN" keeps
        /// the lines not fully shipped. What is left of a line is its AMOUNT less SHIPPEDAMOUNT less
        /// what this document has read of the item; txtKalan shows it for the item on screen
        /// (for the whole order before an item is read).
        /// </summary>
        public void siparisiListeleAnaEkran(string filtre)
        {
            string donem = frmGiris.sirketDonemi + frmGiris.calismaDonemi;
            string sql = "SELECT SH.LOGICALREF,S.CODE AS STOKKODU,SH.AMOUNT,SH.SHIPPEDAMOUNT FROM " + donem + "ORFLINE SH," + donem + "ORFICHE FM," + frmGiris.sirketDonemi + "ITEMS S " +
                "WHERE SH.ORDFICHEREF=FM.LOGICALREF AND SH.STOCKREF=S.LOGICALREF AND SH.LINETYPE=0 AND FM.TRCODE=1 AND FM.FICHENO=@FISNO";
            if (filtre == "KALAN")
                sql += " AND SH.AMOUNT>SH.SHIPPEDAMOUNT";
            siparisSatirlari = new DataTable();
            SqlDataAdapter adaptor = new SqlDataAdapter(sql, frmGiris.ulasilacakBaglantiSorgusuLogo);
            adaptor.SelectCommand.Parameters.AddWithValue("@FISNO", txtFisNo.Text);
            adaptor.Fill(siparisSatirlari);
            siparisSatirlari.Columns.Add("KALAN", typeof(float));
            float kalan = 0;
            foreach (DataRow satir in siparisSatirlari.Rows)
            {
                satir["KALAN"] = float.Parse(satir["AMOUNT"].ToString()) - float.Parse(satir["SHIPPEDAMOUNT"].ToString()) - okutulanUrunEvraktaKactaneVar(satir["STOKKODU"].ToString());
                if (lblStokKodu.Text == "" || satir["STOKKODU"].ToString() == lblStokKodu.Text)
                    kalan += (float)satir["KALAN"];
            }
            txtKalan.Text = kalan.ToString();
        }

        /// <summary>
        /// How much of the item this document's lines hold.
        /// </summary>
        public float okutulanUrunEvraktaKactaneVar(string stokKodu)
        {
            using (SqlConnection baglanti = new SqlConnection(frmGiris.connString))
            {
                baglanti.Open();
                SqlCommand komut = satirSorgusu("SELECT SUM(MIKTAR)", baglanti);
                komut.CommandText += " AND STOKKODU=@STOKKODU";
                komut.Parameters.AddWithValue("@STOKKODU", stokKodu);
                return float.Parse(clsStok.degerBosIse(komut.ExecuteScalar().ToString(), "0"));
            }
        }

        /// <summary>
        /// The saved header's slip number, date and overall discount rate onto the screen.
        /// </summary>
        public void evrakMasterBilgileriYaz()
        {
            string fisNo = clsFaturaTek.faturaMasterKolonDegerOkuString(gelenTabloMaster, txtEvrakSeri.Text, txtEvrakSira.Text, alisSatisTipi, evrakTipimiz, normalIade, "FISNO");
            string tarih = clsFaturaTek.faturaMasterKolonDegerOkuString(gelenTabloMaster, txtEvrakSeri.Text, txtEvrakSira.Text, alisSatisTipi, evrakTipimiz, normalIade, "TARIH");
            if (fisNo != "")
                txtFisNo.Text = fisNo;
            if (tarih != "")
                dtTarih.Value = DateTime.Parse(tarih);
            txtGIsk1.Text = clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, txtEvrakSeri.Text, txtEvrakSira.Text, alisSatisTipi, evrakTipimiz, normalIade, "ISKONTO1").ToString();
        }

        /// <summary>
        /// Totals of the saved lines into the total boxes.
        /// </summary>
        public void toplamlar()
        {
            string seri = txtEvrakSeri.Text, sira = txtEvrakSira.Text;
            txtiskontosuzAraToplam.Text = String.Format("{0:#,##0.00}", clsFaturaTek.iskontosuzAraToplamHesapla(gelenTabloDetay, gelenMusteriKodu, seri, sira, alisSatisTipi, evrakTipimiz, normalIade));
            txtUruniskontoToplam.Text = String.Format("{0:#,##0.00}", clsFaturaTek.urunIskontoToplami(gelenTabloDetay, gelenMusteriKodu, seri, sira, alisSatisTipi, evrakTipimiz, normalIade));
            txtAraToplam.Text = String.Format("{0:#,##0.00}", clsFaturaTek.araToplamHesapla(gelenTabloDetay, gelenMusteriKodu, seri, sira, alisSatisTipi, evrakTipimiz, normalIade));
            txtKdvToplami.Text = String.Format("{0:#,##0.00}", clsFaturaTek.kdvToplamFatura(gelenTabloDetay, gelenMusteriKodu, seri, sira, alisSatisTipi, evrakTipimiz, normalIade));
            txtGenelToplam.Text = String.Format("{0:#,##0.00}", clsFaturaTek.genelToplamFatura(gelenTabloDetay, gelenMusteriKodu, seri, sira, alisSatisTipi, evrakTipimiz, normalIade));
        }

        /// <summary>
        /// The overall (footer) discount: txtGIsk1 is a rate with "YUZDE", else an amount, taken
        /// off the lines' subtotal; their VAT shrinks in the same ratio. Example: subtotal 200, VAT
        /// 36 and 5% give a discount of 10, 190 + 34.20 = 224.20.
        /// </summary>
        public void faturaAltiIskontolariHesapla(string hesapTipi)
        {
            float araToplam = clsFaturaTek.araToplamHesapla(gelenTabloDetay, gelenMusteriKodu, txtEvrakSeri.Text, txtEvrakSira.Text, alisSatisTipi, evrakTipimiz, normalIade);
            float kdvToplam = clsFaturaTek.kdvToplamFatura(gelenTabloDetay, gelenMusteriKodu, txtEvrakSeri.Text, txtEvrakSira.Text, alisSatisTipi, evrakTipimiz, normalIade);
            float genelIskonto = float.Parse(clsStok.degerBosIse(txtGIsk1.Text, "0"));
            float iskonto = hesapTipi == "YUZDE" ? araToplam * genelIskonto / 100 : genelIskonto;
            float oran = araToplam == 0 ? 1 : (araToplam - iskonto) / araToplam;
            txtGIsk1Toplam.Text = String.Format("{0:#,##0.00}", iskonto);
            txtFaturaAltiiskontoToplam.Text = String.Format("{0:#,##0.00}", iskonto);
            txtGenelIskontoUygulanmisAraToplam.Text = String.Format("{0:#,##0.00}", araToplam - iskonto);
            txtGenelKDV.Text = String.Format("{0:#,##0.00}", kdvToplam * oran);
            txtSonFaturaToplam.Text = String.Format("{0:#,##0.00}", araToplam - iskonto + kdvToplam * oran);
        }

        /// <summary>
        /// Passes the saved document to the commercial system as a wholesale sales invoice
        /// (TRCODE 8, group 2 sales, IOCODE 4 goods out) with its waybill and lines, and marks it
        /// transferred once the invoice is there.
        /// </summary>
        protected virtual void btnLogoKaydet_Click(object sender, EventArgs e)
        {
            logoyaAktar("8", 2, 4);
        }

        /// <summary>
        /// The transfer with the document kind's codes (trcode, group, IOCODE of slip and lines).
        /// </summary>
        protected void logoyaAktar(string trcode, int grpCode, int ioCode)
        {
            IrsaliyeVeFaturaAktar(trcode, grpCode, ioCode, ioCode, ioCode.ToString(), evrakTipimiz);
            if (mob.evrakMasterLogodaVarmiFatura(txtEvrakSeri.Text + txtEvrakSira.Text) > 0)
                clsFaturaTek.evrakAktarildiDurumuGuncelle(txtEvrakSeri.Text, txtEvrakSira.Text, evrakTipimiz, gelenTabloMaster, gelenMusteriKodu, 1);
        }
    }
}
