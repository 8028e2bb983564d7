namespace Norvelia
{
    /// <summary>
    /// frmLogoEvrak as the POS menu opens it.
    /// </summary>
    public class frmLogoEvrakPOS : frmLogoEvrak
    {
    }
}
