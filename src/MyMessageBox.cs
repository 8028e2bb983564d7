/*
 * Shows a modal OK/Cancel box that closes itself after the given seconds and then reports OK, as
 * if Tamam had been pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norvelia
{
    /// <summary>
    /// Verilen saniye dolunca kendiliğinden kapanan bilgi kutusu.
    /// </summary>
    static class MyMessageBox
    {
        public static DialogResult ShowBoxOkCancel(string mesaj, string baslik, int saniye = 3)
        {
            using (Form frm = new Form())
            using (Timer zamanlayici = new Timer())
            {
                frm.Text = baslik;
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.MinimizeBox = false;
                frm.MaximizeBox = false;
                frm.ClientSize = new Size(300, 120);

                Label lblMesaj = new Label();
                lblMesaj.Text = mesaj;
                lblMesaj.SetBounds(10, 10, 280, 65);
                Button btnTamam = new Button();
                btnTamam.Text = "Tamam";
                btnTamam.DialogResult = DialogResult.OK;
                btnTamam.SetBounds(60, 85, 80, 25);
                Button btnIptal = new Button();
                btnIptal.Text = "İptal";
                btnIptal.DialogResult = DialogResult.Cancel;
                btnIptal.SetBounds(160, 85, 80, 25);
                frm.Controls.AddRange(new Control[] { lblMesaj, btnTamam, btnIptal });
                frm.AcceptButton = btnTamam;
                frm.CancelButton = btnIptal;

                // A zero or negative count still waits one second: saniye 0 gives 1 × 1000 = 1000
                // ms, saniye 3 gives 3000 ms.
                zamanlayici.Interval = Math.Max(saniye, 1) * 1000;
                // The WinForms timer ticks on the UI thread inside ShowDialog's modal loop;
                // setting DialogResult closes the dialog, and stopping first keeps it from firing
                // again.
                zamanlayici.Tick += delegate { zamanlayici.Stop(); frm.DialogResult = DialogResult.OK; };
                zamanlayici.Start();
                // Enter gives OK and Esc gives Cancel through AcceptButton and CancelButton; the
                // form and timer are disposed once this returns.
                return frm.ShowDialog();
            }
        }
    }
}
