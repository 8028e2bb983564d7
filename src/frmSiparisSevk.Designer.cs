namespace Norvelia
{
    partial class frmSiparisSevk
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.txtEvrakSeri = new System.Windows.Forms.TextBox();
            this.txtEvrakSira = new System.Windows.Forms.TextBox();
            this.txtFisNo = new System.Windows.Forms.TextBox();
            this.dtTarih = new System.Windows.Forms.DateTimePicker();
            this.cmbDepoKodu = new System.Windows.Forms.ComboBox();
            this.lblOdemePlani = new System.Windows.Forms.Label();
            this.txtKoliNo = new System.Windows.Forms.TextBox();
            this.txtBarkod = new System.Windows.Forms.TextBox();
            this.lblStokKodu = new System.Windows.Forms.Label();
            this.lblStokAdi = new System.Windows.Forms.Label();
            this.txtMiktar = new System.Windows.Forms.TextBox();
            this.cmbBirim = new System.Windows.Forms.ComboBox();
            this.lblCevrim = new System.Windows.Forms.Label();
            this.txtKalan = new System.Windows.Forms.TextBox();
            this.txtFiyat = new System.Windows.Forms.TextBox();
            this.txtKdvOrani = new System.Windows.Forms.TextBox();
            this.txtIskonto1 = new System.Windows.Forms.TextBox();
            this.txtIskonto2 = new System.Windows.Forms.TextBox();
            this.txtIskonto3 = new System.Windows.Forms.TextBox();
            this.txtIskonto4 = new System.Windows.Forms.TextBox();
            this.txtGIsk1 = new System.Windows.Forms.TextBox();
            this.txtGIsk1Toplam = new System.Windows.Forms.TextBox();
            this.txtiskontosuzAraToplam = new System.Windows.Forms.TextBox();
            this.txtUruniskontoToplam = new System.Windows.Forms.TextBox();
            this.txtAraToplam = new System.Windows.Forms.TextBox();
            this.txtKdvToplami = new System.Windows.Forms.TextBox();
            this.txtGenelToplam = new System.Windows.Forms.TextBox();
            this.txtFaturaAltiiskontoToplam = new System.Windows.Forms.TextBox();
            this.txtGenelIskontoUygulanmisAraToplam = new System.Windows.Forms.TextBox();
            this.txtGenelKDV = new System.Windows.Forms.TextBox();
            this.txtSonFaturaToplam = new System.Windows.Forms.TextBox();
            this.btnKaydet = new System.Windows.Forms.Button();
            this.btnSatirSil = new System.Windows.Forms.Button();
            this.btnSil = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(6, 6);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(460, 342);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtEvrakSeri);
            this.tabPage1.Controls.Add(this.txtEvrakSira);
            this.tabPage1.Controls.Add(this.txtFisNo);
            this.tabPage1.Controls.Add(this.dtTarih);
            this.tabPage1.Controls.Add(this.cmbDepoKodu);
            this.tabPage1.Controls.Add(this.lblOdemePlani);
            this.tabPage1.Controls.Add(this.txtKoliNo);
            this.tabPage1.Controls.Add(this.txtBarkod);
            this.tabPage1.Controls.Add(this.lblStokKodu);
            this.tabPage1.Controls.Add(this.lblStokAdi);
            this.tabPage1.Controls.Add(this.txtMiktar);
            this.tabPage1.Controls.Add(this.cmbBirim);
            this.tabPage1.Controls.Add(this.lblCevrim);
            this.tabPage1.Controls.Add(this.txtKalan);
            this.tabPage1.Controls.Add(this.txtFiyat);
            this.tabPage1.Controls.Add(this.txtKdvOrani);
            this.tabPage1.Controls.Add(this.txtIskonto1);
            this.tabPage1.Controls.Add(this.txtIskonto2);
            this.tabPage1.Controls.Add(this.txtIskonto3);
            this.tabPage1.Controls.Add(this.txtIskonto4);
            this.tabPage1.Controls.Add(this.txtGIsk1);
            this.tabPage1.Controls.Add(this.txtGIsk1Toplam);
            this.tabPage1.Controls.Add(this.txtiskontosuzAraToplam);
            this.tabPage1.Controls.Add(this.txtUruniskontoToplam);
            this.tabPage1.Controls.Add(this.txtAraToplam);
            this.tabPage1.Controls.Add(this.txtKdvToplami);
            this.tabPage1.Controls.Add(this.txtGenelToplam);
            this.tabPage1.Controls.Add(this.txtFaturaAltiiskontoToplam);
            this.tabPage1.Controls.Add(this.txtGenelIskontoUygulanmisAraToplam);
            this.tabPage1.Controls.Add(this.txtGenelKDV);
            this.tabPage1.Controls.Add(this.txtSonFaturaToplam);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(452, 316);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Sevk";
            this.tabPage1.Click += new System.EventHandler(this.tabPage1_Click);
            // 
            // txtEvrakSeri
            // 
            this.txtEvrakSeri.Location = new System.Drawing.Point(6, 6);
            this.txtEvrakSeri.Name = "txtEvrakSeri";
            this.txtEvrakSeri.Size = new System.Drawing.Size(60, 22);
            // 
            // txtEvrakSira
            // 
            this.txtEvrakSira.Location = new System.Drawing.Point(72, 6);
            this.txtEvrakSira.Name = "txtEvrakSira";
            this.txtEvrakSira.Size = new System.Drawing.Size(80, 22);
            // 
            // txtFisNo
            // 
            this.txtFisNo.Location = new System.Drawing.Point(158, 6);
            this.txtFisNo.Name = "txtFisNo";
            this.txtFisNo.Size = new System.Drawing.Size(120, 22);
            // 
            // dtTarih
            // 
            this.dtTarih.Location = new System.Drawing.Point(284, 6);
            this.dtTarih.Name = "dtTarih";
            this.dtTarih.Size = new System.Drawing.Size(160, 22);
            // 
            // cmbDepoKodu
            // 
            this.cmbDepoKodu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDepoKodu.Location = new System.Drawing.Point(6, 34);
            this.cmbDepoKodu.Name = "cmbDepoKodu";
            this.cmbDepoKodu.Size = new System.Drawing.Size(80, 22);
            // 
            // lblOdemePlani
            // 
            this.lblOdemePlani.Location = new System.Drawing.Point(92, 37);
            this.lblOdemePlani.Name = "lblOdemePlani";
            this.lblOdemePlani.Size = new System.Drawing.Size(186, 20);
            // 
            // txtKoliNo
            // 
            this.txtKoliNo.Location = new System.Drawing.Point(284, 34);
            this.txtKoliNo.Name = "txtKoliNo";
            this.txtKoliNo.Size = new System.Drawing.Size(160, 22);
            // 
            // txtBarkod
            // 
            this.txtBarkod.Location = new System.Drawing.Point(6, 62);
            this.txtBarkod.Name = "txtBarkod";
            this.txtBarkod.Size = new System.Drawing.Size(438, 22);
            this.txtBarkod.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBarkod_KeyDown);
            // 
            // lblStokKodu
            // 
            this.lblStokKodu.Location = new System.Drawing.Point(6, 90);
            this.lblStokKodu.Name = "lblStokKodu";
            this.lblStokKodu.Size = new System.Drawing.Size(438, 20);
            // 
            // lblStokAdi
            // 
            this.lblStokAdi.Location = new System.Drawing.Point(6, 112);
            this.lblStokAdi.Name = "lblStokAdi";
            this.lblStokAdi.Size = new System.Drawing.Size(438, 20);
            // 
            // txtMiktar
            // 
            this.txtMiktar.Location = new System.Drawing.Point(6, 136);
            this.txtMiktar.Name = "txtMiktar";
            this.txtMiktar.Size = new System.Drawing.Size(80, 22);
            this.txtMiktar.Text = "1";
            // 
            // cmbBirim
            // 
            this.cmbBirim.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBirim.Location = new System.Drawing.Point(92, 136);
            this.cmbBirim.Name = "cmbBirim";
            this.cmbBirim.Size = new System.Drawing.Size(100, 22);
            this.cmbBirim.SelectedIndexChanged += new System.EventHandler(this.cmbBirim_SelectedIndexChanged);
            // 
            // lblCevrim
            // 
            this.lblCevrim.Location = new System.Drawing.Point(198, 139);
            this.lblCevrim.Name = "lblCevrim";
            this.lblCevrim.Size = new System.Drawing.Size(120, 20);
            // 
            // txtKalan
            // 
            this.txtKalan.Location = new System.Drawing.Point(324, 136);
            this.txtKalan.Name = "txtKalan";
            this.txtKalan.Size = new System.Drawing.Size(120, 22);
            // 
            // txtFiyat
            // 
            this.txtFiyat.Location = new System.Drawing.Point(6, 164);
            this.txtFiyat.Name = "txtFiyat";
            this.txtFiyat.Size = new System.Drawing.Size(67, 22);
            this.txtFiyat.Text = "0";
            // 
            // txtKdvOrani
            // 
            this.txtKdvOrani.Location = new System.Drawing.Point(79, 164);
            this.txtKdvOrani.Name = "txtKdvOrani";
            this.txtKdvOrani.Size = new System.Drawing.Size(67, 22);
            this.txtKdvOrani.Text = "0";
            // 
            // txtIskonto1
            // 
            this.txtIskonto1.Location = new System.Drawing.Point(152, 164);
            this.txtIskonto1.Name = "txtIskonto1";
            this.txtIskonto1.Size = new System.Drawing.Size(67, 22);
            this.txtIskonto1.Text = "0";
            // 
            // txtIskonto2
            // 
            this.txtIskonto2.Location = new System.Drawing.Point(225, 164);
            this.txtIskonto2.Name = "txtIskonto2";
            this.txtIskonto2.Size = new System.Drawing.Size(67, 22);
            this.txtIskonto2.Text = "0";
            // 
            // txtIskonto3
            // 
            this.txtIskonto3.Location = new System.Drawing.Point(298, 164);
            this.txtIskonto3.Name = "txtIskonto3";
            this.txtIskonto3.Size = new System.Drawing.Size(67, 22);
            this.txtIskonto3.Text = "0";
            // 
            // txtIskonto4
            // 
            this.txtIskonto4.Location = new System.Drawing.Point(371, 164);
            this.txtIskonto4.Name = "txtIskonto4";
            this.txtIskonto4.Size = new System.Drawing.Size(67, 22);
            this.txtIskonto4.Text = "0";
            // 
            // txtGIsk1
            // 
            this.txtGIsk1.Location = new System.Drawing.Point(6, 200);
            this.txtGIsk1.Name = "txtGIsk1";
            this.txtGIsk1.Size = new System.Drawing.Size(80, 22);
            this.txtGIsk1.Text = "0";
            // 
            // txtGIsk1Toplam
            // 
            this.txtGIsk1Toplam.Location = new System.Drawing.Point(92, 200);
            this.txtGIsk1Toplam.Name = "txtGIsk1Toplam";
            this.txtGIsk1Toplam.Size = new System.Drawing.Size(100, 22);
            this.txtGIsk1Toplam.Text = "0";
            // 
            // txtiskontosuzAraToplam
            // 
            this.txtiskontosuzAraToplam.Location = new System.Drawing.Point(6, 228);
            this.txtiskontosuzAraToplam.Name = "txtiskontosuzAraToplam";
            this.txtiskontosuzAraToplam.Size = new System.Drawing.Size(140, 22);
            this.txtiskontosuzAraToplam.Text = "0";
            // 
            // txtUruniskontoToplam
            // 
            this.txtUruniskontoToplam.Location = new System.Drawing.Point(152, 228);
            this.txtUruniskontoToplam.Name = "txtUruniskontoToplam";
            this.txtUruniskontoToplam.Size = new System.Drawing.Size(140, 22);
            this.txtUruniskontoToplam.Text = "0";
            // 
            // txtAraToplam
            // 
            this.txtAraToplam.Location = new System.Drawing.Point(298, 228);
            this.txtAraToplam.Name = "txtAraToplam";
            this.txtAraToplam.Size = new System.Drawing.Size(140, 22);
            this.txtAraToplam.Text = "0";
            // 
            // txtKdvToplami
            // 
            this.txtKdvToplami.Location = new System.Drawing.Point(6, 256);
            this.txtKdvToplami.Name = "txtKdvToplami";
            this.txtKdvToplami.Size = new System.Drawing.Size(140, 22);
            this.txtKdvToplami.Text = "0";
            // 
            // txtGenelToplam
            // 
            this.txtGenelToplam.Location = new System.Drawing.Point(152, 256);
            this.txtGenelToplam.Name = "txtGenelToplam";
            this.txtGenelToplam.Size = new System.Drawing.Size(140, 22);
            this.txtGenelToplam.Text = "0";
            // 
            // txtFaturaAltiiskontoToplam
            // 
            this.txtFaturaAltiiskontoToplam.Location = new System.Drawing.Point(298, 256);
            this.txtFaturaAltiiskontoToplam.Name = "txtFaturaAltiiskontoToplam";
            this.txtFaturaAltiiskontoToplam.Size = new System.Drawing.Size(140, 22);
            this.txtFaturaAltiiskontoToplam.Text = "0";
            // 
            // txtGenelIskontoUygulanmisAraToplam
            // 
            this.txtGenelIskontoUygulanmisAraToplam.Location = new System.Drawing.Point(6, 284);
            this.txtGenelIskontoUygulanmisAraToplam.Name = "txtGenelIskontoUygulanmisAraToplam";
            this.txtGenelIskontoUygulanmisAraToplam.Size = new System.Drawing.Size(140, 22);
            this.txtGenelIskontoUygulanmisAraToplam.Text = "0";
            // 
            // txtGenelKDV
            // 
            this.txtGenelKDV.Location = new System.Drawing.Point(152, 284);
            this.txtGenelKDV.Name = "txtGenelKDV";
            this.txtGenelKDV.Size = new System.Drawing.Size(140, 22);
            this.txtGenelKDV.Text = "0";
            // 
            // txtSonFaturaToplam
            // 
            this.txtSonFaturaToplam.Location = new System.Drawing.Point(298, 284);
            this.txtSonFaturaToplam.Name = "txtSonFaturaToplam";
            this.txtSonFaturaToplam.Size = new System.Drawing.Size(140, 22);
            this.txtSonFaturaToplam.Text = "0";
            // 
            // btnKaydet
            // 
            this.btnKaydet.Location = new System.Drawing.Point(12, 354);
            this.btnKaydet.Name = "btnKaydet";
            this.btnKaydet.Size = new System.Drawing.Size(144, 40);
            this.btnKaydet.Text = "KAYDET";
            this.btnKaydet.Click += new System.EventHandler(this.btnKaydet_Click);
            // 
            // btnSatirSil
            // 
            this.btnSatirSil.Location = new System.Drawing.Point(164, 354);
            this.btnSatirSil.Name = "btnSatirSil";
            this.btnSatirSil.Size = new System.Drawing.Size(144, 40);
            this.btnSatirSil.Text = "SATIR SİL";
            this.btnSatirSil.Click += new System.EventHandler(this.btnSatirSil_Click);
            // 
            // btnSil
            // 
            this.btnSil.Location = new System.Drawing.Point(316, 354);
            this.btnSil.Name = "btnSil";
            this.btnSil.Size = new System.Drawing.Size(144, 40);
            this.btnSil.Text = "EVRAK SİL";
            this.btnSil.Click += new System.EventHandler(this.btnSil_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmSiparisSevk
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 400);
            this.Controls.Add(this.btnKaydet);
            this.Controls.Add(this.btnSatirSil);
            this.Controls.Add(this.btnSil);
            this.Controls.Add(this.tabControl1);
            this.Name = "frmSiparisSevk";
            this.Text = "SİPARİŞ SEVK";
            this.Load += new System.EventHandler(this.frmSiparisSevk_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TextBox txtEvrakSeri;
        private System.Windows.Forms.TextBox txtEvrakSira;
        private System.Windows.Forms.TextBox txtFisNo;
        private System.Windows.Forms.DateTimePicker dtTarih;
        private System.Windows.Forms.ComboBox cmbDepoKodu;
        private System.Windows.Forms.Label lblOdemePlani;
        private System.Windows.Forms.TextBox txtKoliNo;
        private System.Windows.Forms.TextBox txtBarkod;
        private System.Windows.Forms.Label lblStokKodu;
        private System.Windows.Forms.Label lblStokAdi;
        private System.Windows.Forms.TextBox txtMiktar;
        private System.Windows.Forms.ComboBox cmbBirim;
        private System.Windows.Forms.Label lblCevrim;
        private System.Windows.Forms.TextBox txtKalan;
        private System.Windows.Forms.TextBox txtFiyat;
        private System.Windows.Forms.TextBox txtKdvOrani;
        private System.Windows.Forms.TextBox txtIskonto1;
        private System.Windows.Forms.TextBox txtIskonto2;
        private System.Windows.Forms.TextBox txtIskonto3;
        private System.Windows.Forms.TextBox txtIskonto4;
        private System.Windows.Forms.TextBox txtGIsk1;
        private System.Windows.Forms.TextBox txtGIsk1Toplam;
        private System.Windows.Forms.TextBox txtiskontosuzAraToplam;
        private System.Windows.Forms.TextBox txtUruniskontoToplam;
        private System.Windows.Forms.TextBox txtAraToplam;
        private System.Windows.Forms.TextBox txtKdvToplami;
        private System.Windows.Forms.TextBox txtGenelToplam;
        private System.Windows.Forms.TextBox txtFaturaAltiiskontoToplam;
        private System.Windows.Forms.TextBox txtGenelIskontoUygulanmisAraToplam;
        private System.Windows.Forms.TextBox txtGenelKDV;
        private System.Windows.Forms.TextBox txtSonFaturaToplam;
        private System.Windows.Forms.Button btnKaydet;
        private System.Windows.Forms.Button btnSatirSil;
        private System.Windows.Forms.Button btnSil;
        private System.Windows.Forms.Timer timer1;
    }
}
