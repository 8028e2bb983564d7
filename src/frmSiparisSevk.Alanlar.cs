/*
 * Declares public static fields on the form that hold string, integer and flag values at class
 * level, so every instance of the form and any other code share a single copy; every string starts
 * empty.
 */
namespace Norvelia
{
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Web;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraReports.UI;
    using Microsoft.Win32;

    public partial class frmSiparisSevk : Form
    {
        public static string evrakTipimiz = "";
        public static string normalIade = "";
        public static string alisSatisTipi = "";
        public static string girisCikisTipi = "";
        public static string gelenTabloMaster = "";
        public static string gelenTabloDetay = "";
        public static string tabloCariHareketler = "";
        public static string gelenMusteriKodu = "";
        public static string gelenPlasiyerKodu = "";
        public static string gelenUnvan = "";
        public static string gelenOdemePlani = "";
        public static string gelenIskontoKodu = "";
        /// <summary>
        /// The two integer settings start at 1 and 2 rather than zero, and any code reading them
        /// sees these values until something assigns them.
        /// </summary>
        public static int kdvDahilmi = 1;
        public static int priceType = 2;
        public static string secilenFisNumarasi = "";
        public static string siparisSerisi = "";
        public static string siparisSirasi = "";
        public static string gelenEvrakSeri = "";
        public static string gelenEvrakSira = "";
        /// <summary>
        /// Starts false but, being static, keeps its last assigned value across form instances
        /// unless code resets it.
        /// </summary>
        public static bool evrakKaydedildimi = false;
    }
}
