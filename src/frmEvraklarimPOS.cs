namespace Norvelia
{
    /// <summary>
    /// frmEvraklarim as the POS menu opens it.
    /// </summary>
    public class frmEvraklarimPOS : frmEvraklarim
    {
    }
}
