namespace Norvelia
{
    partial class frmFiyatGor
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtBarkod = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblStokKodu = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblStokAdi = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblBirim = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblFiyat = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblMiktar = new System.Windows.Forms.Label();
            this.lblDurum = new System.Windows.Forms.Label();
            this.btnKapat = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Barkod :";
            // 
            // txtBarkod
            // 
            this.txtBarkod.Location = new System.Drawing.Point(66, 5);
            this.txtBarkod.Name = "txtBarkod";
            this.txtBarkod.Size = new System.Drawing.Size(168, 20);
            this.txtBarkod.TabIndex = 1;
            this.txtBarkod.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBarkod_KeyDown);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Kodu :";
            // 
            // lblStokKodu
            // 
            this.lblStokKodu.Location = new System.Drawing.Point(66, 36);
            this.lblStokKodu.Name = "lblStokKodu";
            this.lblStokKodu.Size = new System.Drawing.Size(168, 13);
            this.lblStokKodu.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Adı :";
            // 
            // lblStokAdi
            // 
            this.lblStokAdi.Location = new System.Drawing.Point(66, 56);
            this.lblStokAdi.Name = "lblStokAdi";
            this.lblStokAdi.Size = new System.Drawing.Size(168, 40);
            this.lblStokAdi.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 100);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Birim :";
            // 
            // lblBirim
            // 
            this.lblBirim.Location = new System.Drawing.Point(66, 100);
            this.lblBirim.Name = "lblBirim";
            this.lblBirim.Size = new System.Drawing.Size(168, 13);
            this.lblBirim.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 120);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Fiyat :";
            // 
            // lblFiyat
            // 
            this.lblFiyat.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblFiyat.Location = new System.Drawing.Point(66, 120);
            this.lblFiyat.Name = "lblFiyat";
            this.lblFiyat.Size = new System.Drawing.Size(168, 20);
            this.lblFiyat.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 146);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Stok :";
            // 
            // lblMiktar
            // 
            this.lblMiktar.Location = new System.Drawing.Point(66, 146);
            this.lblMiktar.Name = "lblMiktar";
            this.lblMiktar.Size = new System.Drawing.Size(168, 13);
            this.lblMiktar.TabIndex = 11;
            // 
            // lblDurum
            // 
            this.lblDurum.ForeColor = System.Drawing.Color.Red;
            this.lblDurum.Location = new System.Drawing.Point(3, 170);
            this.lblDurum.Name = "lblDurum";
            this.lblDurum.Size = new System.Drawing.Size(231, 40);
            this.lblDurum.TabIndex = 12;
            // 
            // btnKapat
            // 
            this.btnKapat.Location = new System.Drawing.Point(159, 262);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(75, 30);
            this.btnKapat.TabIndex = 13;
            this.btnKapat.Text = "Kapat";
            this.btnKapat.UseVisualStyleBackColor = true;
            this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
            // 
            // frmFiyatGor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(240, 295);
            this.Controls.Add(this.btnKapat);
            this.Controls.Add(this.lblDurum);
            this.Controls.Add(this.lblMiktar);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblFiyat);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblBirim);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblStokAdi);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblStokKodu);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtBarkod);
            this.Controls.Add(this.label1);
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.Name = "frmFiyatGor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FİYAT GÖR";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtBarkod;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblStokKodu;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblStokAdi;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblBirim;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblFiyat;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblMiktar;
        private System.Windows.Forms.Label lblDurum;
        private System.Windows.Forms.Button btnKapat;
    }
}
