namespace Norvelia
{
    partial class frmException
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
            this.components = new System.ComponentModel.Container();
            this.txtHataDetay = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblHataAciklama = new System.Windows.Forms.Label();
            this.lblHataKodu = new System.Windows.Forms.Label();
            this.btnKapat = new System.Windows.Forms.Button();
            this.btnDetayGoster = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.lblModulKodu = new System.Windows.Forms.Label();
            this.btnNorveliaeGonder = new System.Windows.Forms.Button();
            this.tmGonder = new System.Windows.Forms.Timer(this.components);
            this.lblSure = new System.Windows.Forms.Label();
            this.tmSure = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // txtHataDetay
            // 
            this.txtHataDetay.BackColor = System.Drawing.Color.White;
            this.txtHataDetay.Location = new System.Drawing.Point(13, 122);
            this.txtHataDetay.Name = "txtHataDetay";
            this.txtHataDetay.ReadOnly = true;
            this.txtHataDetay.Size = new System.Drawing.Size(482, 192);
            this.txtHataDetay.TabIndex = 0;
            this.txtHataDetay.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe Condensed", 8.25F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Hata Kodu : ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe Condensed", 8.25F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(14, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Açıklama : ";
            // 
            // lblHataAciklama
            // 
            this.lblHataAciklama.Location = new System.Drawing.Point(13, 69);
            this.lblHataAciklama.Name = "lblHataAciklama";
            this.lblHataAciklama.Size = new System.Drawing.Size(482, 42);
            this.lblHataAciklama.TabIndex = 3;
            // 
            // lblHataKodu
            // 
            this.lblHataKodu.AutoSize = true;
            this.lblHataKodu.Location = new System.Drawing.Point(102, 13);
            this.lblHataKodu.Name = "lblHataKodu";
            this.lblHataKodu.Size = new System.Drawing.Size(67, 13);
            this.lblHataKodu.TabIndex = 4;
            this.lblHataKodu.Text = "0x00000000";
            // 
            // btnKapat
            // 
            this.btnKapat.Location = new System.Drawing.Point(395, 11);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(100, 23);
            this.btnKapat.TabIndex = 5;
            this.btnKapat.Text = "Kapat";
            this.btnKapat.UseVisualStyleBackColor = true;
            this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
            // 
            // btnDetayGoster
            // 
            this.btnDetayGoster.Location = new System.Drawing.Point(395, 40);
            this.btnDetayGoster.Name = "btnDetayGoster";
            this.btnDetayGoster.Size = new System.Drawing.Size(100, 23);
            this.btnDetayGoster.TabIndex = 6;
            this.btnDetayGoster.Text = "Detay Göster »";
            this.btnDetayGoster.UseVisualStyleBackColor = true;
            this.btnDetayGoster.Click += new System.EventHandler(this.btnDetayGoster_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe Condensed", 8.25F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(13, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Modül Kodu : ";
            // 
            // lblModulKodu
            // 
            this.lblModulKodu.AutoSize = true;
            this.lblModulKodu.Location = new System.Drawing.Point(102, 33);
            this.lblModulKodu.Name = "lblModulKodu";
            this.lblModulKodu.Size = new System.Drawing.Size(47, 13);
            this.lblModulKodu.TabIndex = 8;
            this.lblModulKodu.Text = "Norvelia";
            // 
            // btnNorveliaeGonder
            // 
            this.btnNorveliaeGonder.Location = new System.Drawing.Point(282, 11);
            this.btnNorveliaeGonder.Name = "btnNorveliaeGonder";
            this.btnNorveliaeGonder.Size = new System.Drawing.Size(107, 23);
            this.btnNorveliaeGonder.TabIndex = 1;
            this.btnNorveliaeGonder.Text = "Norvelia'e Gönder";
            this.btnNorveliaeGonder.UseVisualStyleBackColor = true;
            this.btnNorveliaeGonder.Click += new System.EventHandler(this.btnNorveliaeGonder_Click);
            // 
            // tmGonder
            // 
            this.tmGonder.Interval = 60000;
            this.tmGonder.Tick += new System.EventHandler(this.tmGonder_Tick);
            // 
            // lblSure
            // 
            this.lblSure.AutoSize = true;
            this.lblSure.Font = new System.Drawing.Font("Segoe Condensed", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblSure.Location = new System.Drawing.Point(365, 46);
            this.lblSure.Name = "lblSure";
            this.lblSure.Size = new System.Drawing.Size(14, 13);
            this.lblSure.TabIndex = 9;
            this.lblSure.Text = "3";
            this.lblSure.Click += new System.EventHandler(this.lblSure_Click);
            // 
            // tmSure
            // 
            this.tmSure.Interval = 1000;
            this.tmSure.Tick += new System.EventHandler(this.tmSure_Tick);
            // 
            // frmException
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(507, 119);
            this.Controls.Add(this.lblSure);
            this.Controls.Add(this.btnNorveliaeGonder);
            this.Controls.Add(this.lblModulKodu);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnDetayGoster);
            this.Controls.Add(this.btnKapat);
            this.Controls.Add(this.lblHataKodu);
            this.Controls.Add(this.lblHataAciklama);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtHataDetay);
            this.Font = new System.Drawing.Font("Segoe Condensed", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "frmException";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "İşlem Hatası";
            this.Load += new System.EventHandler(this.frmSqlException_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSqlException_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSqlException_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.RichTextBox txtHataDetay;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblHataAciklama;
        private System.Windows.Forms.Label lblHataKodu;
        private System.Windows.Forms.Button btnKapat;
        private System.Windows.Forms.Button btnDetayGoster;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblModulKodu;
        private System.Windows.Forms.Button btnNorveliaeGonder;
        private System.Windows.Forms.Timer tmGonder;
        private System.Windows.Forms.Label lblSure;
        private System.Windows.Forms.Timer tmSure;
    }
}
