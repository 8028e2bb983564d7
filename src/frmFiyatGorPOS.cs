namespace Norvelia
{
    /// <summary>
    /// The desk (POS) menu's price check: frmFiyatGor with a larger layout.
    /// </summary>
    public partial class frmFiyatGorPOS : frmFiyatGor
    {
        public frmFiyatGorPOS()
        {
            InitializeComponent();
        }
    }
}
