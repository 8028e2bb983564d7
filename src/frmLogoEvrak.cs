using System;

namespace Norvelia
{
    /// <summary>
    /// Document entry for an order, a sales invoice, a customer return or a supplier return,
    /// opened by the menus and frmEvraklarim after they set the static fields (frmSiparisSevk's).
    /// It is the shipment screen without an order: a read item becomes a line of its own.
    /// </summary>
    public partial class frmLogoEvrak : frmSiparisSevk
    {
        public frmLogoEvrak()
        {
            siparisBagli = false;
        }

        /// <summary>
        /// An order stays in SIPARISMASTER2. A sales invoice goes on as a wholesale sales invoice
        /// (TRCODE 8, group 2 sales, IOCODE 4 goods out), a customer return (ALIS) as a wholesale
        /// sales return (TRCODE 3, group 2, IOCODE 1 goods in), a supplier return (SATIS) as a
        /// purchase return (TRCODE 6, group 1 purchases, IOCODE 4 goods out).
        /// </summary>
        protected override void btnLogoKaydet_Click(object sender, EventArgs e)
        {
            if (evrakTipimiz != clsNorveliaEnum.EvrakTipleri.FATURA.ToString())
                return;
            if (normalIade == "NORMAL")
                logoyaAktar("8", 2, 4);
            else if (alisSatisTipi == clsNorveliaEnum.AlisSatisTipileri.ALIS.ToString())
                logoyaAktar("3", 2, 1);
            else
                logoyaAktar("6", 1, 4);
        }
    }
}
