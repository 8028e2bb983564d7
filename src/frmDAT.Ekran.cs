using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Norvelia
{
    public partial class frmDAT : Form
    {
        private clsDiger clsDiger = new clsDiger();
        private clsFaturaTek clsFaturaTek = new clsFaturaTek();
        private clsStok clsStok = new clsStok();
        private clsCariHareket clsCariHareket = new clsCariHareket();
        private LogoOnlineDB mob = new LogoOnlineDB();
        // The rates of the header's five VAT slots, as in frmSiparisSevk.
        private float kdvOrani1 = 1, kdvOrani2 = 8, kdvOrani3 = 18, kdvOrani4 = 20, kdvOrani5 = 0;
        // The document's line of the item last read (btnSatirSil deletes it).
        private string secilenSatirID = "0";

        public frmDAT()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both warehouse boxes list the program's warehouses (DEPOLAR); the source starts at the
        /// salesperson's exit warehouse. A new transfer gets the next series and number; one
        /// reopened from frmEvraklarim shows its header and counts as saved.
        /// </summary>
        private void frmDAT_Load(object sender, EventArgs e)
        {
            Location = new Point(0, 0);
            if (frmGiris.screenWidth < frmGiris.ekranCozunurlukKisit)
                timer1.Enabled = true;
            using (SqlConnection baglanti = new SqlConnection(frmGiris.connString))
            {
                baglanti.Open();
                SqlDataReader oku = new SqlCommand("SELECT DEPOKODU FROM DEPOLAR ORDER BY DEPOKODU", baglanti).ExecuteReader();
                while (oku.Read())
                {
                    cmbDepoKodu.Items.Add(oku["DEPOKODU"].ToString());
                    cmbHedefDepoKodu.Items.Add(oku["DEPOKODU"].ToString());
                }
                oku.Close();
            }
            cmbDepoKodu.Text = PlasiyerBilgileri.plasiyerCikisDepo;
            // The flag is static: without this a transfer saved earlier would keep a new, unsaved
            // one from being deleted when it is closed (btnKapat2_Click).
            evrakKaydedildimi = gelenEvrakSeri != "";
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
            }
            satirlariListele();
            faturaAltiIskontolariHesapla("YUZDE");
            toplamlar();
            txtBarkod.Focus();
        }

        /// <summary>
        /// Enter on a barcode: the item's unit, price and purchase VAT come from the item tables and
        /// the line is saved; a barcode no item has is refused.
        /// </summary>
        private void txtBarkod_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return || txtBarkod.Text == "")
                return;
            string stokKodu = clsStok.barkodStokKodu(txtBarkod.Text);
            if (stokKodu == "")
            {
                MessageBox.Show("Okutulan ürün bulunamadı.\nBarkod: " + txtBarkod.Text, "...:::Uyarı:::...");
                txtBarkod.SelectAll();
                return;
            }
            lblStokKodu.Text = stokKodu;
            lblStokAdi.Text = clsStok.stokAdiNe(stokKodu);
            txtFiyat.Text = clsStok.degerBosIse(clsStok.stokTablosuKolonOku("FIYAT", stokKodu), "0");
            txtKdvOrani.Text = clsStok.degerBosIse(clsStok.stokTablosuKolonOku("ALISKDV", stokKodu), "0");
            frmSiparisSevk.birimleriDoldur(clsStok, cmbBirim, stokKodu, txtBarkod.Text);
            evrakKaydetTekSatir();
            txtBarkod.Text = "";
            txtBarkod.Focus();
        }

        /// <summary>
        /// Saves the transfer and passes it to the commercial system as a warehouse transfer slip
        /// (TRCODE 25).
        /// </summary>
        private void btnKaydet_Click(object sender, EventArgs e)
        {
            evrakKaydet();
            DepoTransferKaydet("25");
            evrakKaydedildimi = true;
        }

        /// <summary>
        /// Deletes the document's header and lines (btnKapat2_Click has asked already).
        /// </summary>
        private void btnSil_Click(object sender, EventArgs e)
        {
            using (SqlConnection baglanti = new SqlConnection(frmGiris.connString))
            {
                baglanti.Open();
                evrakSorgusu("DELETE FROM " + gelenTabloMaster, baglanti).ExecuteNonQuery();
                evrakSorgusu("DELETE FROM " + gelenTabloDetay, baglanti).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A command on this document's rows of a table; sql is the part before WHERE.
        /// </summary>
        private SqlCommand evrakSorgusu(string sql, SqlConnection baglanti)
        {
            SqlCommand komut = new SqlCommand(sql + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND TIPI=@TIPI AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE=@NORMALIADE", baglanti);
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
                SqlDataReader oku = evrakSorgusu("SELECT ID,STOKKODU FROM " + gelenTabloDetay, baglanti).ExecuteReader();
                while (oku.Read())
                {
                    kalemAdedi++;
                    if (oku["STOKKODU"].ToString() == lblStokKodu.Text)
                        secilenSatirID = oku["ID"].ToString();
                }
                oku.Close();
            }
            this.Text = alisSatisTipi + " " + evrakTipimiz + " " + normalIade + " Kalem Adedi:" + kalemAdedi;
        }

        /// <summary>
        /// The saved header's slip number, date, warehouses and overall discount rate onto the
        /// screen.
        /// </summary>
        public void evrakMasterBilgileriYaz()
        {
            string fisNo = clsFaturaTek.faturaMasterKolonDegerOkuString(gelenTabloMaster, txtEvrakSeri.Text, txtEvrakSira.Text, alisSatisTipi, evrakTipimiz, normalIade, "FISNO");
            string tarih = clsFaturaTek.faturaMasterKolonDegerOkuString(gelenTabloMaster, txtEvrakSeri.Text, txtEvrakSira.Text, alisSatisTipi, evrakTipimiz, normalIade, "TARIH");
            string depoKodu = clsFaturaTek.faturaMasterKolonDegerOkuString(gelenTabloMaster, txtEvrakSeri.Text, txtEvrakSira.Text, alisSatisTipi, evrakTipimiz, normalIade, "DEPOKODU");
            if (fisNo != "")
                txtFisNo.Text = fisNo;
            if (tarih != "")
                dtTarih.Value = DateTime.Parse(tarih);
            if (depoKodu != "")
            {
                cmbDepoKodu.Text = depoKodu;
                cmbHedefDepoKodu.Text = clsFaturaTek.faturaMasterKolonDegerOkuString(gelenTabloMaster, txtEvrakSeri.Text, txtEvrakSira.Text, alisSatisTipi, evrakTipimiz, normalIade, "HEDEFDEPOKODU");
            }
            txtGIsk1.Text = clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, txtEvrakSeri.Text, txtEvrakSira.Text, alisSatisTipi, evrakTipimiz, normalIade, "ISKONTO1").ToString();
        }

        /// <summary>
        /// Totals of the saved lines into the total boxes: faturaHesapToplamlariYeni fills them.
        /// </summary>
        public void toplamlar()
        {
            faturaHesapToplamlariYeni();
        }

        /// <summary>
        /// The overall (footer) discount as in frmSiparisSevk: txtGIsk1 is a rate with "YUZDE",
        /// else an amount, taken off the lines' subtotal; their VAT shrinks in the same ratio.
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
    }
}
