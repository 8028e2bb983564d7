namespace Norvelia
{
    partial class frmQwerty480640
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
            this.btnSil = new System.Windows.Forms.Button();
            this.btnBosluk = new System.Windows.Forms.Button();
            this.btnKapat = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnSil
            // 
            this.btnSil.Location = new System.Drawing.Point(2, 162);
            this.btnSil.Name = "btnSil";
            this.btnSil.Size = new System.Drawing.Size(98, 38);
            this.btnSil.TabIndex = 0;
            this.btnSil.Text = "Sil";
            this.btnSil.UseVisualStyleBackColor = true;
            this.btnSil.Click += new System.EventHandler(this.btnSil_Click);
            // 
            // btnBosluk
            // 
            this.btnBosluk.Location = new System.Drawing.Point(102, 162);
            this.btnBosluk.Name = "btnBosluk";
            this.btnBosluk.Size = new System.Drawing.Size(258, 38);
            this.btnBosluk.TabIndex = 1;
            this.btnBosluk.Text = "Boşluk";
            this.btnBosluk.UseVisualStyleBackColor = true;
            this.btnBosluk.Click += new System.EventHandler(this.btnBosluk_Click);
            // 
            // btnKapat
            // 
            this.btnKapat.Location = new System.Drawing.Point(362, 162);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(114, 38);
            this.btnKapat.TabIndex = 2;
            this.btnKapat.Text = "Kapat";
            this.btnKapat.UseVisualStyleBackColor = true;
            this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
            // 
            // frmQwerty480640
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(480, 202);
            this.Controls.Add(this.btnKapat);
            this.Controls.Add(this.btnBosluk);
            this.Controls.Add(this.btnSil);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmQwerty480640";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "KLAVYE";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmQwerty480640_FormClosed);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSil;
        private System.Windows.Forms.Button btnBosluk;
        private System.Windows.Forms.Button btnKapat;
    }
}
