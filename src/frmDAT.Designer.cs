using System;
using System.Windows.Forms;

namespace Norvelia
{
    partial class frmDAT
    {


        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;



        private void btnKapat2_Click(object sender, EventArgs e)
        {
            if (evrakKaydedildimi == false)
            {
                DialogResult result4 = MessageBox.Show("Evrak Kayıt edilmeden çıkıyorsunuz.\nEğer bir işlem yaptıysanız evrak silineektir.!!\nEvraktan çıkmak istediğinize eminmisiniz!!!", "..::Uyarı::..", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result4 == DialogResult.Yes)
                {
                    btnSil_Click(sender, e);
                    this.Close();
                }
            }
            else
            {
                this.Close();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {

            timer1.Enabled = false;

            this.Width = 240;
            this.Height = 320; 
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


    }
}
