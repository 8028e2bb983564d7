using System;
using System.Windows.Forms;

namespace Norvelia
{
    partial class frmDAT
    {


        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtEvrakSeri = new System.Windows.Forms.TextBox();
            this.txtEvrakSira = new System.Windows.Forms.TextBox();
            this.txtFisNo = new System.Windows.Forms.TextBox();
            this.dtTarih = new System.Windows.Forms.DateTimePicker();
            this.cmbDepoKodu = new System.Windows.Forms.ComboBox();
            this.cmbHedefDepoKodu = new System.Windows.Forms.ComboBox();
            this.txtBarkod = new System.Windows.Forms.TextBox();
            this.lblStokKodu = new System.Windows.Forms.Label();
            this.lblStokAdi = new System.Windows.Forms.Label();
            this.txtMiktar = new System.Windows.Forms.TextBox();
            this.cmbBirim = new System.Windows.Forms.ComboBox();
            this.txtFiyat = new System.Windows.Forms.TextBox();
            this.txtKdvOrani = new System.Windows.Forms.TextBox();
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
            this.btnKapat2 = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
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
            this.cmbDepoKodu.Location = new System.Drawing.Point(6, 34);
            this.cmbDepoKodu.Name = "cmbDepoKodu";
            this.cmbDepoKodu.Size = new System.Drawing.Size(80, 22);
            this.cmbDepoKodu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // cmbHedefDepoKodu
            // 
            this.cmbHedefDepoKodu.Location = new System.Drawing.Point(92, 34);
            this.cmbHedefDepoKodu.Name = "cmbHedefDepoKodu";
            this.cmbHedefDepoKodu.Size = new System.Drawing.Size(80, 22);
            this.cmbHedefDepoKodu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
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
            this.lblStokKodu.Size = new System.Drawing.Size(438, 22);
            // 
            // lblStokAdi
            // 
            this.lblStokAdi.Location = new System.Drawing.Point(6, 112);
            this.lblStokAdi.Name = "lblStokAdi";
            this.lblStokAdi.Size = new System.Drawing.Size(438, 22);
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
            this.cmbBirim.Location = new System.Drawing.Point(92, 136);
            this.cmbBirim.Name = "cmbBirim";
            this.cmbBirim.Size = new System.Drawing.Size(100, 22);
            this.cmbBirim.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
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
            this.btnKaydet.Location = new System.Drawing.Point(6, 318);
            this.btnKaydet.Name = "btnKaydet";
            this.btnKaydet.Size = new System.Drawing.Size(144, 40);
            this.btnKaydet.Text = "KAYDET";
            this.btnKaydet.Click += new System.EventHandler(this.btnKaydet_Click);
            // 
            // btnSatirSil
            // 
            this.btnSatirSil.Location = new System.Drawing.Point(158, 318);
            this.btnSatirSil.Name = "btnSatirSil";
            this.btnSatirSil.Size = new System.Drawing.Size(144, 40);
            this.btnSatirSil.Text = "SATIR SİL";
            this.btnSatirSil.Click += new System.EventHandler(this.btnSatirSil_Click);
            // 
            // btnKapat2
            // 
            this.btnKapat2.Location = new System.Drawing.Point(310, 318);
            this.btnKapat2.Name = "btnKapat2";
            this.btnKapat2.Size = new System.Drawing.Size(144, 40);
            this.btnKapat2.Text = "KAPAT";
            this.btnKapat2.Click += new System.EventHandler(this.btnKapat2_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmDAT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(452, 364);
            this.Controls.Add(this.txtEvrakSeri);
            this.Controls.Add(this.txtEvrakSira);
            this.Controls.Add(this.txtFisNo);
            this.Controls.Add(this.dtTarih);
            this.Controls.Add(this.cmbDepoKodu);
            this.Controls.Add(this.cmbHedefDepoKodu);
            this.Controls.Add(this.txtBarkod);
            this.Controls.Add(this.lblStokKodu);
            this.Controls.Add(this.lblStokAdi);
            this.Controls.Add(this.txtMiktar);
            this.Controls.Add(this.cmbBirim);
            this.Controls.Add(this.txtFiyat);
            this.Controls.Add(this.txtKdvOrani);
            this.Controls.Add(this.txtGIsk1);
            this.Controls.Add(this.txtGIsk1Toplam);
            this.Controls.Add(this.txtiskontosuzAraToplam);
            this.Controls.Add(this.txtUruniskontoToplam);
            this.Controls.Add(this.txtAraToplam);
            this.Controls.Add(this.txtKdvToplami);
            this.Controls.Add(this.txtGenelToplam);
            this.Controls.Add(this.txtFaturaAltiiskontoToplam);
            this.Controls.Add(this.txtGenelIskontoUygulanmisAraToplam);
            this.Controls.Add(this.txtGenelKDV);
            this.Controls.Add(this.txtSonFaturaToplam);
            this.Controls.Add(this.btnKaydet);
            this.Controls.Add(this.btnSatirSil);
            this.Controls.Add(this.btnKapat2);
            this.Name = "frmDAT";
            this.Text = "DEPO TRANSFER";
            this.Load += new System.EventHandler(this.frmDAT_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox txtEvrakSeri;
        private System.Windows.Forms.TextBox txtEvrakSira;
        private System.Windows.Forms.TextBox txtFisNo;
        private System.Windows.Forms.DateTimePicker dtTarih;
        private System.Windows.Forms.ComboBox cmbDepoKodu;
        private System.Windows.Forms.ComboBox cmbHedefDepoKodu;
        private System.Windows.Forms.TextBox txtBarkod;
        private System.Windows.Forms.Label lblStokKodu;
        private System.Windows.Forms.Label lblStokAdi;
        private System.Windows.Forms.TextBox txtMiktar;
        private System.Windows.Forms.ComboBox cmbBirim;
        private System.Windows.Forms.TextBox txtFiyat;
        private System.Windows.Forms.TextBox txtKdvOrani;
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
        private System.Windows.Forms.Button btnKapat2;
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
