/*
 * Counts stock one slip at a time. The slip number in fisNo is fetched at load and whenever the
 * series box is left, and the list is emptied then, so its rows belong to the shown slip. Enter in
 * the barcode box moves to quantity, and Enter there saves. Each save writes one record and
 * refreshes that barcode's row.
 */
using System;
using System.Windows.Forms;

namespace Norvelia
{
    /// <summary>
    /// Stock count slip: each barcode read with its quantity is added to SAYIM (clsStok.sayimKaydet)
    /// under the slip number sonSayimFisNo gives for the series; lvSayim lists the counted totals.
    /// </summary>
    public partial class frmSayim : Form
    {
        clsStok clsStok = new clsStok();
        string fisNo = "";

        public frmSayim()
        {
            InitializeComponent();
        }

        private void frmSayim_Load(object sender, EventArgs e)
        {
            txtEvrakSeri_Leave(sender, e);
        }

        private void txtEvrakSeri_Leave(object sender, EventArgs e)
        {
            // Leaving the box fetches the number again and empties the list even when the series
            // did not change.
            fisNo = clsStok.sonSayimFisNo(txtEvrakSeri.Text);
            lblFisNo.Text = fisNo;
            lvSayim.Items.Clear();
        }

        private void txtBarkod_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                txtMiktar.Focus();
        }

        private void txtMiktar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnKaydet_Click(sender, e);
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            string barkod = txtBarkod.Text.Trim();
            string stokKodu = clsStok.stokKoduNeBarkod(barkod);
            float miktar;
            // An unknown barcode falls through to clear the barcode box, but a quantity that will
            // not parse returns early, so the barcode stays for correction.
            if (stokKodu == "")
            {
                lblDurum.Text = "Barkod bulunamadı: " + barkod;
            }
            else if (!float.TryParse(txtMiktar.Text, out miktar))
            {
                lblDurum.Text = "Miktar hatalı";
                txtMiktar.Focus();
                return;
            }
            else
            {
                clsStok.sayimKaydet(barkod, stokKodu, "0", DateTime.Now, miktar, clsStok.barkodStokBirimKodu(barkod), PlasiyerBilgileri.plasiyerCikisDepo, frmGiris.kullaniciKodu, txtEvrakSeri.Text, fisNo);
                // Rows are keyed by barcode. The indexer gives null for an unseen key, so a
                // repeated read reuses its row.
                ListViewItem satir = lvSayim.Items[barkod] ?? lvSayim.Items.Add(barkod, stokKodu, 0);
                if (satir.SubItems.Count == 1)
                    satir.SubItems.AddRange(new string[] { clsStok.stokAdiNe(stokKodu), "" });
                // The third column is replaced with what stokVarmiSayim returns after the save,
                // not summed on the form.
                satir.SubItems[2].Text = clsStok.stokVarmiSayim("0", barkod, txtEvrakSeri.Text, fisNo).ToString();
                lblDurum.Text = "";
                txtMiktar.Text = "1";
            }
            txtBarkod.Text = "";
            txtBarkod.Focus();
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
