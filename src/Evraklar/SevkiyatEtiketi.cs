/*
 * Builds a printable shipping label as a DevExpress report on a custom page of 1003 by 1000 units.
 * Dpi 254 and the tenths-of-a-millimetre report unit make that about 100 by 100 mm. Everything is
 * placed in one 1000-unit report header band, while the detail and margin bands have zero height.
 * Text lines are Windows Forms labels hosted in WinControlContainers, and a Code128 barcode sits
 * beneath them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
namespace Norvelia.Evraklar
{
    public class SevkiyatEtiketi : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.WinControlContainer winControlContainer3;
        private DevExpress.XtraReports.UI.WinControlContainer winControlContainer2;
        private DevExpress.XtraReports.UI.WinControlContainer winControlContainer1;
        private DevExpress.XtraReports.UI.WinControlContainer winControlContainer9;
        private DevExpress.XtraReports.UI.WinControlContainer winControlContainer8;
        private DevExpress.XtraReports.UI.WinControlContainer winControlContainer7;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraReports.UI.WinControlContainer winControlContainer6;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraReports.UI.WinControlContainer winControlContainer5;
        private DevExpress.XtraReports.UI.WinControlContainer winControlContainer4;
        /// <summary>
        /// Public labels start with sample text set in InitializeComponent. Code outside the class
        /// can replace their Text before the report is printed.
        /// </summary>
        public System.Windows.Forms.Label lblAdres2;
        public System.Windows.Forms.Label lblAdres1;
        public System.Windows.Forms.Label lblUnvan;
        public System.Windows.Forms.Label lblKoliNo;
        public System.Windows.Forms.Label lblKoliSayisi;
        public System.Windows.Forms.Label lblTelefon;
        public System.Windows.Forms.Label lblIl;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        /// <summary>
        /// An XRBarCode, not a Label. Its Text is encoded as Code128, and ShowText is false, so the
        /// value prints only as bars.
        /// </summary>
        public DevExpress.XtraReports.UI.XRBarCode lblBarkod;
        private DevExpress.XtraReports.UI.WinControlContainer winControlContainer10;
        /// <summary>
        /// Fixed "/" shown between the two count labels, placed at x 412.19 between lblKoliSayisi
        /// at 265.85 and lblKoliNo at 473.19.
        /// </summary>
        private System.Windows.Forms.Label lblBolme;
        /// <summary>
        /// Dispose if we need
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
 
        /// <summary>
        /// initialize page
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraPrinting.BarCode.Code128Generator code128Generator1 = new DevExpress.XtraPrinting.BarCode.Code128Generator();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.winControlContainer9 = new DevExpress.XtraReports.UI.WinControlContainer();
            this.lblKoliNo = new System.Windows.Forms.Label();
            this.winControlContainer8 = new DevExpress.XtraReports.UI.WinControlContainer();
            this.lblKoliSayisi = new System.Windows.Forms.Label();
            this.winControlContainer7 = new DevExpress.XtraReports.UI.WinControlContainer();
            this.label2 = new System.Windows.Forms.Label();
            this.winControlContainer6 = new DevExpress.XtraReports.UI.WinControlContainer();
            this.label1 = new System.Windows.Forms.Label();
            this.winControlContainer5 = new DevExpress.XtraReports.UI.WinControlContainer();
            this.lblTelefon = new System.Windows.Forms.Label();
            this.winControlContainer4 = new DevExpress.XtraReports.UI.WinControlContainer();
            this.lblIl = new System.Windows.Forms.Label();
            this.winControlContainer3 = new DevExpress.XtraReports.UI.WinControlContainer();
            this.lblAdres2 = new System.Windows.Forms.Label();
            this.winControlContainer2 = new DevExpress.XtraReports.UI.WinControlContainer();
            this.lblAdres1 = new System.Windows.Forms.Label();
            this.winControlContainer1 = new DevExpress.XtraReports.UI.WinControlContainer();
            this.lblUnvan = new System.Windows.Forms.Label();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.winControlContainer10 = new DevExpress.XtraReports.UI.WinControlContainer();
            this.lblBolme = new System.Windows.Forms.Label();
            this.lblBarkod = new DevExpress.XtraReports.UI.XRBarCode();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Dpi = 254F;
            this.Detail.HeightF = 0F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // TopMargin
            // 
            this.TopMargin.Dpi = 254F;
            this.TopMargin.HeightF = 0F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // winControlContainer9
            // 
            this.winControlContainer9.Dpi = 254F;
            this.winControlContainer9.LocationFloat = new DevExpress.Utils.PointFloat(473.1909F, 643.4493F);
            this.winControlContainer9.Name = "winControlContainer9";
            this.winControlContainer9.SizeF = new System.Drawing.SizeF(230F, 167F);
            this.winControlContainer9.WinControl = this.lblKoliNo;
            // 
            // lblKoliNo
            // 
            this.lblKoliNo.AutoSize = true;
            this.lblKoliNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 40F);
            this.lblKoliNo.Location = new System.Drawing.Point(0, 0);
            this.lblKoliNo.Name = "lblKoliNo";
            this.lblKoliNo.Size = new System.Drawing.Size(87, 63);
            this.lblKoliNo.TabIndex = 8;
            this.lblKoliNo.Text = "10";
            // 
            // winControlContainer8
            // 
            this.winControlContainer8.Dpi = 254F;
            this.winControlContainer8.LocationFloat = new DevExpress.Utils.PointFloat(265.8531F, 677.8451F);
            this.winControlContainer8.Name = "winControlContainer8";
            this.winControlContainer8.SizeF = new System.Drawing.SizeF(139.7F, 99.06F);
            this.winControlContainer8.WinControl = this.lblKoliSayisi;
            // 
            // lblKoliSayisi
            // 
            this.lblKoliSayisi.AutoSize = true;
            this.lblKoliSayisi.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold);
            this.lblKoliSayisi.Location = new System.Drawing.Point(0, 0);
            this.lblKoliSayisi.Name = "lblKoliSayisi";
            this.lblKoliSayisi.Size = new System.Drawing.Size(53, 37);
            this.lblKoliSayisi.TabIndex = 7;
            this.lblKoliSayisi.Text = "10";
            // 
            // winControlContainer7
            // 
            this.winControlContainer7.Dpi = 254F;
            this.winControlContainer7.LocationFloat = new DevExpress.Utils.PointFloat(512.8784F, 607.8893F);
            this.winControlContainer7.Name = "winControlContainer7";
            this.winControlContainer7.SizeF = new System.Drawing.SizeF(127F, 35.56F);
            this.winControlContainer7.WinControl = this.label2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Koli No";
            // 
            // winControlContainer6
            // 
            this.winControlContainer6.Dpi = 254F;
            this.winControlContainer6.LocationFloat = new DevExpress.Utils.PointFloat(265.8531F, 607.8893F);
            this.winControlContainer6.Name = "winControlContainer6";
            this.winControlContainer6.SizeF = new System.Drawing.SizeF(172.72F, 35.56F);
            this.winControlContainer6.WinControl = this.label1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Koli Sayısı";
            // 
            // winControlContainer5
            // 
            this.winControlContainer5.Dpi = 254F;
            this.winControlContainer5.LocationFloat = new DevExpress.Utils.PointFloat(138.8116F, 471.8633F);
            this.winControlContainer5.Name = "winControlContainer5";
            this.winControlContainer5.SizeF = new System.Drawing.SizeF(672F, 122F);
            this.winControlContainer5.WinControl = this.lblTelefon;
            // 
            // lblTelefon
            // 
            this.lblTelefon.AutoSize = true;
            this.lblTelefon.Font = new System.Drawing.Font("Arial Narrow", 30F, (System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblTelefon.Location = new System.Drawing.Point(0, 0);
            this.lblTelefon.Name = "lblTelefon";
            this.lblTelefon.Size = new System.Drawing.Size(254, 46);
            this.lblTelefon.TabIndex = 4;
            this.lblTelefon.Text = "0 555 000 00 00";
            // 
            // winControlContainer4
            // 
            this.winControlContainer4.Dpi = 254F;
            this.winControlContainer4.LocationFloat = new DevExpress.Utils.PointFloat(48.85328F, 304.8633F);
            this.winControlContainer4.Name = "winControlContainer4";
            this.winControlContainer4.SizeF = new System.Drawing.SizeF(900F, 167F);
            this.winControlContainer4.WinControl = this.lblIl;
            // 
            // lblIl
            // 
            this.lblIl.AutoSize = true;
            this.lblIl.Font = new System.Drawing.Font("Arial Narrow", 39.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblIl.Location = new System.Drawing.Point(0, 0);
            this.lblIl.Name = "lblIl";
            this.lblIl.Size = new System.Drawing.Size(340, 63);
            this.lblIl.TabIndex = 3;
            this.lblIl.Text = "ÖRNEK ŞEHİR";
            this.lblIl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // winControlContainer3
            // 
            this.winControlContainer3.Dpi = 254F;
            this.winControlContainer3.LocationFloat = new DevExpress.Utils.PointFloat(48.85328F, 222.8633F);
            this.winControlContainer3.Name = "winControlContainer3";
            this.winControlContainer3.SizeF = new System.Drawing.SizeF(881F, 82F);
            this.winControlContainer3.WinControl = this.lblAdres2;
            // 
            // lblAdres2
            // 
            this.lblAdres2.AutoSize = true;
            this.lblAdres2.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
            this.lblAdres2.Location = new System.Drawing.Point(0, 0);
            this.lblAdres2.Name = "lblAdres2";
            this.lblAdres2.Size = new System.Drawing.Size(333, 31);
            this.lblAdres2.TabIndex = 2;
            this.lblAdres2.Text = "DEMO PLAZA";
            this.lblAdres2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // winControlContainer2
            // 
            this.winControlContainer2.Dpi = 254F;
            this.winControlContainer2.LocationFloat = new DevExpress.Utils.PointFloat(40.85329F, 145.8634F);
            this.winControlContainer2.Name = "winControlContainer2";
            this.winControlContainer2.SizeF = new System.Drawing.SizeF(889F, 77F);
            this.winControlContainer2.WinControl = this.lblAdres1;
            // 
            // lblAdres1
            // 
            this.lblAdres1.AutoSize = true;
            this.lblAdres1.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.lblAdres1.Location = new System.Drawing.Point(0, 0);
            this.lblAdres1.Name = "lblAdres1";
            this.lblAdres1.Size = new System.Drawing.Size(336, 29);
            this.lblAdres1.TabIndex = 1;
            this.lblAdres1.Text = "ÖRNEK CAD. NO :12";
            this.lblAdres1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // winControlContainer1
            // 
            this.winControlContainer1.Dpi = 254F;
            this.winControlContainer1.LocationFloat = new DevExpress.Utils.PointFloat(48.85328F, 25.00001F);
            this.winControlContainer1.Name = "winControlContainer1";
            this.winControlContainer1.SizeF = new System.Drawing.SizeF(934F, 114F);
            this.winControlContainer1.WinControl = this.lblUnvan;
            // 
            // lblUnvan
            // 
            this.lblUnvan.AutoSize = true;
            this.lblUnvan.Font = new System.Drawing.Font("Arial Narrow", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblUnvan.Location = new System.Drawing.Point(0, 0);
            this.lblUnvan.Name = "lblUnvan";
            this.lblUnvan.Size = new System.Drawing.Size(353, 43);
            this.lblUnvan.TabIndex = 0;
            this.lblUnvan.Text = "ÖRNEK MAĞAZA";
            this.lblUnvan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Dpi = 254F;
            this.BottomMargin.HeightF = 0F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.winControlContainer10,
            this.lblBarkod,
            this.winControlContainer1,
            this.winControlContainer2,
            this.winControlContainer3,
            this.winControlContainer4,
            this.winControlContainer5,
            this.winControlContainer6,
            this.winControlContainer8,
            this.winControlContainer7,
            this.winControlContainer9});
            this.ReportHeader.Dpi = 254F;
            this.ReportHeader.HeightF = 1000F;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // winControlContainer10
            // 
            this.winControlContainer10.Dpi = 254F;
            this.winControlContainer10.LocationFloat = new DevExpress.Utils.PointFloat(412.1909F, 694.9051F);
            this.winControlContainer10.Name = "winControlContainer10";
            this.winControlContainer10.SizeF = new System.Drawing.SizeF(61F, 82F);
            this.winControlContainer10.WinControl = this.lblBolme;
            // 
            // lblBolme
            // 
            this.lblBolme.AutoSize = true;
            this.lblBolme.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblBolme.Location = new System.Drawing.Point(0, 0);
            this.lblBolme.Name = "lblBolme";
            this.lblBolme.Size = new System.Drawing.Size(23, 31);
            this.lblBolme.TabIndex = 9;
            this.lblBolme.Text = "/";
            // 
            // lblBarkod
            // 
            this.lblBarkod.Dpi = 254F;
            this.lblBarkod.LocationFloat = new DevExpress.Utils.PointFloat(88.5408F, 815.7958F);
            this.lblBarkod.Module = 5.08F;
            this.lblBarkod.Name = "lblBarkod";
            this.lblBarkod.Padding = new DevExpress.XtraPrinting.PaddingInfo(25, 25, 0, 0, 254F);
            this.lblBarkod.ShowText = false;
            this.lblBarkod.SizeF = new System.Drawing.SizeF(870.4592F, 122.1625F);
            this.lblBarkod.Symbology = code128Generator1;
            this.lblBarkod.Text = "SF-25556";
            // 
            // SevkiyatEtiketi
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.ReportHeader});
            this.Dpi = 254F;
            this.Margins = new System.Drawing.Printing.Margins(16, 0, 0, 0);
            this.PageHeight = 1000;
            this.PageWidth = 1003;
            this.PaperKind = System.Drawing.Printing.PaperKind.Custom;
            this.ReportUnit = DevExpress.XtraReports.UI.ReportUnit.TenthsOfAMillimeter;
            this.ShowPrintMarginsWarning = false;
            this.SnapGridSize = 31.75F;
            this.Version = "12.1";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #region Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The public labels are null until InitializeComponent has run here.
        /// </summary>
        public SevkiyatEtiketi()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #endregion
    }
}
