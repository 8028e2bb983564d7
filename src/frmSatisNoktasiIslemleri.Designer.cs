namespace Norvelia
{
    partial class frmSatisNoktasiIslemleri
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox txtMusteriKoduArama;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnAra;
        private System.Windows.Forms.Button btnSiparis;
        private System.Windows.Forms.Button btnSevk;
        private System.Windows.Forms.Button btnFatura;
        private System.Windows.Forms.Button btnAmbar;
        private System.Windows.Forms.Button btnIade;
        private System.Windows.Forms.Button btnStokFiyat;
        private System.Windows.Forms.ListView lvListe;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbOdemePlani;
        private System.Windows.Forms.Button btnKapat;
        private System.Windows.Forms.Button btnSayim;
        private System.Windows.Forms.Button btnSaticiyaIade;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnEvraklarim;
        private System.Windows.Forms.Timer timer1;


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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtMusteriKoduArama = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnAra = new System.Windows.Forms.Button();
            this.btnSiparis = new System.Windows.Forms.Button();
            this.btnSevk = new System.Windows.Forms.Button();
            this.btnFatura = new System.Windows.Forms.Button();
            this.btnAmbar = new System.Windows.Forms.Button();
            this.btnIade = new System.Windows.Forms.Button();
            this.btnStokFiyat = new System.Windows.Forms.Button();
            this.lvListe = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbOdemePlani = new System.Windows.Forms.ComboBox();
            this.btnKapat = new System.Windows.Forms.Button();
            this.btnSayim = new System.Windows.Forms.Button();
            this.btnSaticiyaIade = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btnEvraklarim = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // txtMusteriKoduArama
            // 
            this.txtMusteriKoduArama.Location = new System.Drawing.Point(141, 4);
            this.txtMusteriKoduArama.Name = "txtMusteriKoduArama";
            this.txtMusteriKoduArama.Size = new System.Drawing.Size(200, 38);
            this.txtMusteriKoduArama.TabIndex = 0;
            this.txtMusteriKoduArama.Click += new System.EventHandler(this.txtMusteriKoduArama_Click);
            this.txtMusteriKoduArama.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMusteriKoduArama_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label1.Location = new System.Drawing.Point(12, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 29);
            this.label1.TabIndex = 1;
            this.label1.Text = "Müşteri :";
            // 
            // btnAra
            // 
            this.btnAra.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnAra.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnAra.ForeColor = System.Drawing.Color.White;
            this.btnAra.Location = new System.Drawing.Point(347, 4);
            this.btnAra.Name = "btnAra";
            this.btnAra.Size = new System.Drawing.Size(113, 65);
            this.btnAra.TabIndex = 2;
            this.btnAra.Text = "Bul";
            this.btnAra.UseVisualStyleBackColor = false;
            this.btnAra.Click += new System.EventHandler(this.btnAra_Click);
            // 
            // btnSiparis
            // 
            this.btnSiparis.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnSiparis.ForeColor = System.Drawing.Color.White;
            this.btnSiparis.Location = new System.Drawing.Point(12, 379);
            this.btnSiparis.Name = "btnSiparis";
            this.btnSiparis.Size = new System.Drawing.Size(143, 95);
            this.btnSiparis.TabIndex = 4;
            this.btnSiparis.Text = "Sipariş";
            this.btnSiparis.UseVisualStyleBackColor = false;
            this.btnSiparis.Click += new System.EventHandler(this.btnSiparis_Click);
            // 
            // btnSevk
            // 
            this.btnSevk.BackColor = System.Drawing.Color.Orange;
            this.btnSevk.ForeColor = System.Drawing.Color.White;
            this.btnSevk.Location = new System.Drawing.Point(165, 379);
            this.btnSevk.Name = "btnSevk";
            this.btnSevk.Size = new System.Drawing.Size(143, 95);
            this.btnSevk.TabIndex = 5;
            this.btnSevk.Text = "Sevk";
            this.btnSevk.UseVisualStyleBackColor = false;
            this.btnSevk.Click += new System.EventHandler(this.btnSevk_Click);
            // 
            // btnFatura
            // 
            this.btnFatura.BackColor = System.Drawing.Color.LimeGreen;
            this.btnFatura.ForeColor = System.Drawing.Color.White;
            this.btnFatura.Location = new System.Drawing.Point(317, 379);
            this.btnFatura.Name = "btnFatura";
            this.btnFatura.Size = new System.Drawing.Size(143, 95);
            this.btnFatura.TabIndex = 6;
            this.btnFatura.Text = "Fatura";
            this.btnFatura.UseVisualStyleBackColor = false;
            this.btnFatura.Click += new System.EventHandler(this.btnFatura_Click);
            // 
            // btnAmbar
            // 
            this.btnAmbar.BackColor = System.Drawing.Color.Chocolate;
            this.btnAmbar.ForeColor = System.Drawing.Color.White;
            this.btnAmbar.Location = new System.Drawing.Point(12, 481);
            this.btnAmbar.Name = "btnAmbar";
            this.btnAmbar.Size = new System.Drawing.Size(143, 59);
            this.btnAmbar.TabIndex = 7;
            this.btnAmbar.Text = "Ambar";
            this.btnAmbar.UseVisualStyleBackColor = false;
            this.btnAmbar.Click += new System.EventHandler(this.btnAmbar_Click);
            // 
            // btnIade
            // 
            this.btnIade.BackColor = System.Drawing.Color.DarkOliveGreen;
            this.btnIade.ForeColor = System.Drawing.Color.White;
            this.btnIade.Location = new System.Drawing.Point(165, 479);
            this.btnIade.Name = "btnIade";
            this.btnIade.Size = new System.Drawing.Size(143, 59);
            this.btnIade.TabIndex = 8;
            this.btnIade.Text = "M.İade";
            this.btnIade.UseVisualStyleBackColor = false;
            this.btnIade.Click += new System.EventHandler(this.btnIade_Click);
            // 
            // btnStokFiyat
            // 
            this.btnStokFiyat.BackColor = System.Drawing.Color.DarkOrange;
            this.btnStokFiyat.ForeColor = System.Drawing.Color.White;
            this.btnStokFiyat.Location = new System.Drawing.Point(317, 479);
            this.btnStokFiyat.Name = "btnStokFiyat";
            this.btnStokFiyat.Size = new System.Drawing.Size(143, 59);
            this.btnStokFiyat.TabIndex = 9;
            this.btnStokFiyat.Text = "Fiyat Gör";
            this.btnStokFiyat.UseVisualStyleBackColor = false;
            this.btnStokFiyat.Click += new System.EventHandler(this.btnStokFiyat_Click);
            // 
            // lvListe
            // 
            this.lvListe.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader5,
            this.columnHeader4,
            this.columnHeader3,
            this.columnHeader6,
            this.columnHeader1,
            this.columnHeader7,
            this.columnHeader8});
            this.lvListe.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lvListe.FullRowSelect = true;
            this.lvListe.GridLines = true;
            this.lvListe.Location = new System.Drawing.Point(12, 75);
            this.lvListe.MultiSelect = false;
            this.lvListe.Name = "lvListe";
            this.lvListe.Size = new System.Drawing.Size(448, 233);
            this.lvListe.TabIndex = 10;
            this.lvListe.UseCompatibleStateImageBehavior = false;
            this.lvListe.View = System.Windows.Forms.View.Details;
            this.lvListe.Click += new System.EventHandler(this.lvListe_Click);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Ünvan";
            this.columnHeader2.Width = 175;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "İlçe";
            this.columnHeader5.Width = 48;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "İl";
            this.columnHeader4.Width = 45;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Adres";
            this.columnHeader3.Width = 38;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Telefon";
            this.columnHeader6.Width = 48;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Kodu";
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Ödeme Planı";
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "İskonto Kodu";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label3.Location = new System.Drawing.Point(-1, 323);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(189, 31);
            this.label3.TabIndex = 11;
            this.label3.Text = "Ödeme Planı:";
            // 
            // cmbOdemePlani
            // 
            this.cmbOdemePlani.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOdemePlani.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.cmbOdemePlani.FormattingEnabled = true;
            this.cmbOdemePlani.Location = new System.Drawing.Point(185, 314);
            this.cmbOdemePlani.Name = "cmbOdemePlani";
            this.cmbOdemePlani.Size = new System.Drawing.Size(275, 50);
            this.cmbOdemePlani.TabIndex = 12;
            this.cmbOdemePlani.SelectedIndexChanged += new System.EventHandler(this.cmbOdemePlani_SelectedIndexChanged);
            // 
            // btnKapat
            // 
            this.btnKapat.BackColor = System.Drawing.Color.Red;
            this.btnKapat.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnKapat.ForeColor = System.Drawing.Color.White;
            this.btnKapat.Location = new System.Drawing.Point(12, 39);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(109, 32);
            this.btnKapat.TabIndex = 13;
            this.btnKapat.Text = "Kapat";
            this.btnKapat.UseVisualStyleBackColor = false;
            this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
            // 
            // btnSayim
            // 
            this.btnSayim.BackColor = System.Drawing.Color.PaleVioletRed;
            this.btnSayim.ForeColor = System.Drawing.Color.White;
            this.btnSayim.Location = new System.Drawing.Point(165, 542);
            this.btnSayim.Name = "btnSayim";
            this.btnSayim.Size = new System.Drawing.Size(143, 59);
            this.btnSayim.TabIndex = 14;
            this.btnSayim.Text = "Sayım";
            this.btnSayim.UseVisualStyleBackColor = false;
            this.btnSayim.Click += new System.EventHandler(this.btnSayim_Click);
            // 
            // btnSaticiyaIade
            // 
            this.btnSaticiyaIade.BackColor = System.Drawing.Color.MediumSlateBlue;
            this.btnSaticiyaIade.ForeColor = System.Drawing.Color.White;
            this.btnSaticiyaIade.Location = new System.Drawing.Point(12, 542);
            this.btnSaticiyaIade.Name = "btnSaticiyaIade";
            this.btnSaticiyaIade.Size = new System.Drawing.Size(143, 59);
            this.btnSaticiyaIade.TabIndex = 15;
            this.btnSaticiyaIade.Text = "F.İade";
            this.btnSaticiyaIade.UseVisualStyleBackColor = false;
            this.btnSaticiyaIade.Click += new System.EventHandler(this.btnSaticiyaIade_Click);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.DarkOrange;
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(140, 45);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(201, 26);
            this.button1.TabIndex = 16;
            this.button1.Text = "Arama Temizle";
            this.button1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnEvraklarim
            // 
            this.btnEvraklarim.BackColor = System.Drawing.Color.MediumSlateBlue;
            this.btnEvraklarim.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.btnEvraklarim.ForeColor = System.Drawing.Color.White;
            this.btnEvraklarim.Location = new System.Drawing.Point(317, 542);
            this.btnEvraklarim.Name = "btnEvraklarim";
            this.btnEvraklarim.Size = new System.Drawing.Size(143, 59);
            this.btnEvraklarim.TabIndex = 17;
            this.btnEvraklarim.Text = "Evraklarım";
            this.btnEvraklarim.UseVisualStyleBackColor = false;
            this.btnEvraklarim.Click += new System.EventHandler(this.btnEvraklarim_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmSatisNoktasiIslemleri
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(472, 613);
            this.Controls.Add(this.btnEvraklarim);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnSaticiyaIade);
            this.Controls.Add(this.btnSayim);
            this.Controls.Add(this.btnKapat);
            this.Controls.Add(this.cmbOdemePlani);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lvListe);
            this.Controls.Add(this.btnStokFiyat);
            this.Controls.Add(this.btnIade);
            this.Controls.Add(this.btnAmbar);
            this.Controls.Add(this.btnFatura);
            this.Controls.Add(this.btnSevk);
            this.Controls.Add(this.btnSiparis);
            this.Controls.Add(this.btnAra);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtMusteriKoduArama);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.Name = "frmSatisNoktasiIslemleri";
            this.Text = "İŞLEMLER";
            this.Load += new System.EventHandler(this.frmSatisNoktasiIslemleri_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
