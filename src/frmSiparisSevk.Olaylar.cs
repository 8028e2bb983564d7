/*
 * Form event handlers: one resizes the form once on a timer tick, one shows the remaining quantity
 * converted into the selected unit, and one disposes the form's components.
 */
using System;
using System.Windows.Forms;
using System.Web;
using System.Media;
using DevExpress.XtraReports.UI;

namespace Norvelia
{
    public partial class frmSiparisSevk : Form
    {
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first makes the resize happen once per enable.
            this.timer1.Enabled = false;
             this.Width = 240;
            this.Height = 320;
            
        }

        private void cmbBirim_SelectedIndexChanged(object sender, EventArgs e)
        {
            double dblMiktar = 0;
            double dblBirimAgirlik = 0;
            double dblBoyutAgirlik = 0;
            if (txtKalan.Text != "")
            {
                // Only empty text is skipped; non-numeric text makes double.Parse throw.
                dblMiktar = double.Parse(txtKalan.Text);
                dblBirimAgirlik = ((MyComboItem)cmbBirim.Items[cmbBirim.SelectedIndex]).dblValue1;
                dblBoyutAgirlik = ((MyComboItem)cmbBirim.Items[cmbBirim.SelectedIndex]).dblValue2;
                double _dblMiktar;
                // For example, remaining 10, unit weight 2 and size weight 4 give 5.
                _dblMiktar = (dblMiktar * dblBirimAgirlik) / dblBoyutAgirlik;
                this.lblCevrim.Text = _dblMiktar.ToString() + " " + ((MyComboItem)cmbBirim.Items[cmbBirim.SelectedIndex]).Text;
            }

        }

        private void tabPage1_Click(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
