namespace Norvelia
{
    partial class frmEvraklarim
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbTipi = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.lvListe = new System.Windows.Forms.ListView();
            this.columnHeaderUnvan = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderIlce = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderEvrakSeri = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderEvrakSira = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderIl = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderAdres = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTelefon = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderKodu = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderOdemePlani = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderIskontoKodu = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTipi = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderNormalIade = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderAktarıldı = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderIrsaliyeSeri = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderIrsaliyeSira = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderBelgeNo = new System.Windows.Forms.ColumnHeader();
            this.btnIslemeGec = new System.Windows.Forms.Button();
            this.btnSorgula = new System.Windows.Forms.Button();
            this.btnKapat = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label1.Location = new System.Drawing.Point(3, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 29);
            this.label1.TabIndex = 2;
            this.label1.Text = "Tipi :";
            // 
            // cmbTipi
            // 
            this.cmbTipi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipi.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.cmbTipi.FormattingEnabled = true;
            this.cmbTipi.Items.AddRange(new object[] {
            "SATIŞ FATURA"});
            this.cmbTipi.Location = new System.Drawing.Point(82, 9);
            this.cmbTipi.Name = "cmbTipi";
            this.cmbTipi.Size = new System.Drawing.Size(370, 50);
            this.cmbTipi.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label2.Location = new System.Drawing.Point(3, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 29);
            this.label2.TabIndex = 4;
            this.label2.Text = "Tarih :";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.dateTimePicker1.Location = new System.Drawing.Point(82, 65);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(370, 44);
            this.dateTimePicker1.TabIndex = 5;
            // 
            // lvListe
            // 
            this.lvListe.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderUnvan,
            this.columnHeaderIlce,
            this.columnHeaderEvrakSeri,
            this.columnHeaderEvrakSira,
            this.columnHeaderIl,
            this.columnHeaderAdres,
            this.columnHeaderTelefon,
            this.columnHeaderKodu,
            this.columnHeaderOdemePlani,
            this.columnHeaderIskontoKodu,
            this.columnHeaderTipi,
            this.columnHeaderNormalIade,
            this.columnHeaderAktarıldı,
            this.columnHeaderIrsaliyeSeri,
            this.columnHeaderIrsaliyeSira,
            this.columnHeaderBelgeNo});
            this.lvListe.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lvListe.FullRowSelect = true;
            this.lvListe.GridLines = true;
            this.lvListe.Location = new System.Drawing.Point(8, 166);
            this.lvListe.MultiSelect = false;
            this.lvListe.Name = "lvListe";
            this.lvListe.Size = new System.Drawing.Size(448, 374);
            this.lvListe.TabIndex = 11;
            this.lvListe.UseCompatibleStateImageBehavior = false;
            this.lvListe.View = System.Windows.Forms.View.Details;
            this.lvListe.Click += new System.EventHandler(this.lvListe_Click);
            // 
            // columnHeaderUnvan
            // 
            this.columnHeaderUnvan.Text = "Ünvan";
            this.columnHeaderUnvan.Width = 215;
            // 
            // columnHeaderIlce
            // 
            this.columnHeaderIlce.Text = "İlçe";
            // 
            // columnHeaderEvrakSeri
            // 
            this.columnHeaderEvrakSeri.Text = "Evrak Seri";
            // 
            // columnHeaderEvrakSira
            // 
            this.columnHeaderEvrakSira.Text = "Evrak Sıra";
            this.columnHeaderEvrakSira.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // columnHeaderIl
            // 
            this.columnHeaderIl.Text = "İl";
            // 
            // columnHeaderAdres
            // 
            this.columnHeaderAdres.Text = "Adres";
            // 
            // columnHeaderTelefon
            // 
            this.columnHeaderTelefon.Text = "Telefon";
            // 
            // columnHeaderKodu
            // 
            this.columnHeaderKodu.Text = "Kodu";
            // 
            // columnHeaderOdemePlani
            // 
            this.columnHeaderOdemePlani.Text = "Ödeme Planı";
            // 
            // columnHeaderIskontoKodu
            // 
            this.columnHeaderIskontoKodu.Text = "İskonto Kodu";
            // 
            // columnHeaderTipi
            // 
            this.columnHeaderTipi.Text = "Tipi";
            // 
            // columnHeaderNormalIade
            // 
            this.columnHeaderNormalIade.Text = "Normal Iade";
            // 
            // columnHeaderAktarıldı
            // 
            this.columnHeaderAktarıldı.Text = "Aktarıldı";
            // 
            // columnHeaderIrsaliyeSeri
            // 
            this.columnHeaderIrsaliyeSeri.Text = "Irsaliye Seri";
            // 
            // columnHeaderIrsaliyeSira
            // 
            this.columnHeaderIrsaliyeSira.Text = "Irsaliye Sıra";
            // 
            // columnHeaderBelgeNo
            // 
            this.columnHeaderBelgeNo.Text = "Belge No";
            this.columnHeaderBelgeNo.Width = 120;
            // 
            // btnIslemeGec
            // 
            this.btnIslemeGec.BackColor = System.Drawing.Color.DarkOrange;
            this.btnIslemeGec.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnIslemeGec.ForeColor = System.Drawing.Color.White;
            this.btnIslemeGec.Location = new System.Drawing.Point(7, 543);
            this.btnIslemeGec.Name = "btnIslemeGec";
            this.btnIslemeGec.Size = new System.Drawing.Size(449, 59);
            this.btnIslemeGec.TabIndex = 12;
            this.btnIslemeGec.Text = "Evrak Detayını Göster";
            this.btnIslemeGec.UseVisualStyleBackColor = false;
            this.btnIslemeGec.Click += new System.EventHandler(this.btnIslemeGec_Click);
            // 
            // btnSorgula
            // 
            this.btnSorgula.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnSorgula.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnSorgula.ForeColor = System.Drawing.Color.White;
            this.btnSorgula.Location = new System.Drawing.Point(131, 115);
            this.btnSorgula.Name = "btnSorgula";
            this.btnSorgula.Size = new System.Drawing.Size(325, 45);
            this.btnSorgula.TabIndex = 13;
            this.btnSorgula.Text = "Evrakları Listele";
            this.btnSorgula.UseVisualStyleBackColor = false;
            this.btnSorgula.Click += new System.EventHandler(this.btnSorgula_Click);
            // 
            // btnKapat
            // 
            this.btnKapat.BackColor = System.Drawing.Color.Red;
            this.btnKapat.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnKapat.ForeColor = System.Drawing.Color.White;
            this.btnKapat.Location = new System.Drawing.Point(12, 115);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(109, 45);
            this.btnKapat.TabIndex = 14;
            this.btnKapat.Text = "Kapat";
            this.btnKapat.UseVisualStyleBackColor = false;
            this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmEvraklarim
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(464, 602);
            this.Controls.Add(this.btnKapat);
            this.Controls.Add(this.btnSorgula);
            this.Controls.Add(this.btnIslemeGec);
            this.Controls.Add(this.lvListe);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.cmbTipi);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Name = "frmEvraklarim";
            this.Text = "Evraklarim";
            this.Load += new System.EventHandler(this.frmEvraklarim_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbTipi;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.ListView lvListe;
        private System.Windows.Forms.ColumnHeader columnHeaderUnvan;
        private System.Windows.Forms.ColumnHeader columnHeaderIlce;
        private System.Windows.Forms.ColumnHeader columnHeaderIl;
        private System.Windows.Forms.ColumnHeader columnHeaderAdres;
        private System.Windows.Forms.ColumnHeader columnHeaderTelefon;
        private System.Windows.Forms.ColumnHeader columnHeaderKodu;
        private System.Windows.Forms.ColumnHeader columnHeaderOdemePlani;
        private System.Windows.Forms.ColumnHeader columnHeaderIskontoKodu;
        private System.Windows.Forms.Button btnIslemeGec;
        private System.Windows.Forms.ColumnHeader columnHeaderEvrakSeri;
        private System.Windows.Forms.ColumnHeader columnHeaderEvrakSira;
        private System.Windows.Forms.Button btnSorgula;
        private System.Windows.Forms.ColumnHeader columnHeaderTipi;
        private System.Windows.Forms.ColumnHeader columnHeaderNormalIade;
        private System.Windows.Forms.ColumnHeader columnHeaderAktarıldı;
        private System.Windows.Forms.ColumnHeader columnHeaderIrsaliyeSeri;
        private System.Windows.Forms.ColumnHeader columnHeaderIrsaliyeSira;
        private System.Windows.Forms.Button btnKapat;
        private System.Windows.Forms.ColumnHeader columnHeaderBelgeNo;
        private System.Windows.Forms.Timer timer1;
    }
}
