using System;
using System.Windows.Forms;

namespace Norvelia
{
    /// <summary>
    /// Price check: a barcode read into txtBarkod (Enter runs the look-up) shows the item's code,
    /// name, unit, sales price with VAT and its stock in the salesperson's warehouse.
    /// </summary>
    public partial class frmFiyatGor : Form
    {
        clsStok clsStok = new clsStok();

        public frmFiyatGor()
        {
            InitializeComponent();
        }

        private void txtBarkod_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;
            string barkod = txtBarkod.Text.Trim();
            string stokKodu = clsStok.stokKoduNeBarkod(barkod);
            if (stokKodu == "")
            {
                lblStokKodu.Text = lblStokAdi.Text = lblBirim.Text = lblFiyat.Text = lblMiktar.Text = "";
                lblDurum.Text = "Barkod bulunamadı: " + barkod;
            }
            else
            {
                lblDurum.Text = "";
                lblStokKodu.Text = stokKodu;
                lblStokAdi.Text = clsStok.stokAdiNe(stokKodu);
                lblBirim.Text = clsStok.barkodStokBirimKodu(barkod);
                lblFiyat.Text = clsStok.stokSatisFiyatiNeKdvDahil(barkod).ToString("N" + frmGiris.virguldenSonraKacHaneFiyat);
                lblMiktar.Text = clsStok.stokMiktari(stokKodu, PlasiyerBilgileri.plasiyerCikisDepo, new DateTime(1900, 1, 1), DateTime.Now).ToString();
            }
            txtBarkod.SelectAll();
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
