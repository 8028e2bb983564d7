/*
 * Defines a report whose constructor loads its designed components and then switches the page to
 * landscape orientation before any printing.
 */
using System.Windows.Forms;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;

namespace Norvelia
{
    public partial class QuickreportDizayn_tek : DevExpress.XtraReports.UI.XtraReport
    {

            public QuickreportDizayn_tek()
            {
                InitializeComponent();
                
                this.PageSettings.SetLandscape(true);
          

            
            }
         
    }

}
