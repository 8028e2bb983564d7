// Stand-in for the DevExpress XtraReports library (a commercial report designer that can't be
// had here). It holds only the members that Evraklar/SevkiyatEtiketi.cs and
// QuickreportDizayn_tek.cs use: a report is a component with bands, each band holding controls
// placed in report units; nothing is rendered or printed. The namespaces that the program only
// imports are declared empty at the end.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;

namespace DevExpress.Utils
{
    public struct PointFloat
    {
        public float X, Y;
        public PointFloat(float x, float y) { X = x; Y = y; }
    }
}

namespace DevExpress.XtraPrinting
{
    /// <summary>
    /// Only TopLeft is declared in this stub, while the library's TextAlignment has further
    /// positions.
    /// </summary>
    public enum TextAlignment { TopLeft }

    public struct PaddingInfo
    {
        public int Left, Right, Top, Bottom;
        public float Dpi;
        public PaddingInfo(int left, int right, int top, int bottom, float dpi)
        {
            Left = left; Right = right; Top = top; Bottom = bottom; Dpi = dpi;
        }
    }
}

namespace DevExpress.XtraPrinting.BarCode
{
    public class BarCodeGeneratorBase { }
    public class Code128Generator : BarCodeGeneratorBase { }
}

namespace DevExpress.XtraReports.UI
{
    using DevExpress.Utils;
    using DevExpress.XtraPrinting;

    public enum ReportUnit { HundredthsOfAnInch, TenthsOfAMillimeter }

    public class XRControl : Component
    {
        public float Dpi { get; set; }
        public string Name { get; set; }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public PointFloat LocationFloat { get; set; }
        public SizeF SizeF { get; set; }
        public virtual string Text { get; set; }
    }

    public class XRControlCollection : List<XRControl>
    {
        public void AddRange(XRControl[] controls) { base.AddRange(controls); }
    }

    public class Band : XRControl
    {
        public float HeightF { get; set; }
        /// <summary>
        /// The band's controls are a plain list in this stub, so adding a control links it to
        /// nothing, unlike the library, which makes the band the control's parent.
        /// </summary>
        public XRControlCollection Controls { get; } = new XRControlCollection();
    }

    public class DetailBand : Band { }
    public class TopMarginBand : Band { }
    public class BottomMarginBand : Band { }
    public class ReportHeaderBand : Band { }

    public class BandCollection : List<Band>
    {
        public void AddRange(Band[] bands) { base.AddRange(bands); }
    }

    /// <summary>Places a WinForms control on the report.</summary>
    public class WinControlContainer : XRControl
    {
        public System.Windows.Forms.Control WinControl { get; set; }
    }

    public class XRBarCode : XRControl
    {
        public float Module { get; set; }
        public bool ShowText { get; set; }
        public DevExpress.XtraPrinting.BarCode.BarCodeGeneratorBase Symbology { get; set; }
    }

    public class XtraPageSettings
    {
        public bool Landscape { get; private set; }
        public void SetLandscape(bool landscape) { Landscape = landscape; }
    }

    public class XtraReport : Component, ISupportInitialize
    {
        /// <summary>
        /// Bands are likewise a plain list here, so a band added to it is not tied to this report
        /// as it is in the library.
        /// </summary>
        public BandCollection Bands { get; } = new BandCollection();
        public Margins Margins { get; set; } = new Margins();
        public int PageHeight { get; set; }
        public int PageWidth { get; set; }
        public PaperKind PaperKind { get; set; }
        public ReportUnit ReportUnit { get; set; }
        public bool ShowPrintMarginsWarning { get; set; }
        public float SnapGridSize { get; set; }
        public string Version { get; set; }
        public float Dpi { get; set; }
        public XtraPageSettings PageSettings { get; } = new XtraPageSettings();
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraEditors { }
namespace DevExpress.XtraEditors.Controls { }
namespace DevExpress.XtraEditors.Repository { }
namespace DevExpress.XtraPrinting.Localization { }
namespace DevExpress.Data.Mask { }
namespace DevExpress.Utils.Menu { }
