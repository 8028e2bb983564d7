namespace Norvelia
{
    partial class frmKoliDetay
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lvListe = new System.Windows.Forms.ListView();
            this.txtMiktar = new System.Windows.Forms.TextBox();
            this.btnTamam = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvListe
            // 
            this.lvListe.FullRowSelect = true;
            this.lvListe.GridLines = true;
            this.lvListe.Location = new System.Drawing.Point(6, 6);
            this.lvListe.Name = "lvListe";
            this.lvListe.Size = new System.Drawing.Size(460, 300);
            this.lvListe.View = System.Windows.Forms.View.Details;
            // 
            // txtMiktar
            // 
            this.txtMiktar.Location = new System.Drawing.Point(6, 316);
            this.txtMiktar.Name = "txtMiktar";
            this.txtMiktar.Size = new System.Drawing.Size(150, 22);
            // 
            // btnTamam
            // 
            this.btnTamam.Location = new System.Drawing.Point(322, 312);
            this.btnTamam.Name = "btnTamam";
            this.btnTamam.Size = new System.Drawing.Size(144, 40);
            this.btnTamam.Text = "TAMAM";
            this.btnTamam.Click += new System.EventHandler(this.btnTamam_Click);
            // 
            // frmKoliDetay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 360);
            this.Controls.Add(this.btnTamam);
            this.Controls.Add(this.txtMiktar);
            this.Controls.Add(this.lvListe);
            this.Name = "frmKoliDetay";
            this.Text = "KOLİ DETAY";
            this.Load += new System.EventHandler(this.frmKoliDetay_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListView lvListe;
        private System.Windows.Forms.TextBox txtMiktar;
        private System.Windows.Forms.Button btnTamam;
    }
}
