#region Using directives

using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Net.NetworkInformation;
using DevExpress.XtraEditors;
#endregion

namespace Norvelia
{
    public partial class frmDAT : System.Windows.Forms.Form
    {

        /************Master Detay Gelen Tablolar******************/

        public static string evrakTipimiz = "";
        /// <summary>
        /// Like every field in this class, normalIade is static, so one value is shared by every
        /// screen and lasts for the whole process. Set it again, together with evrakTipimiz and the
        /// table names, before opening each new document, or the previous document's value carries
        /// over. Its only starting value is the empty string, and no value in this class marks a
        /// document as normal or return.
        /// </summary>
        public static string normalIade = "";
        /************Master Fatura Alis Satis Tipi******************/
        public static string alisSatisTipi = "";
        /************Stok Giriş Çıkış Tipi******************/
        public static string girisCikisTipi = "";
        /************Master Tablosu******************/
        public static string gelenTabloMaster = "";
        /************Detay Tablosu ******************/
        public static string gelenTabloDetay = "";
        /************Cari Hareketler Tablosu******************/
        public static string tabloCariHareketler = "";
        /************Gelen Müşteri Kodu******************/
        public static string gelenMusteriKodu = "";

        /***********Unvan******************/
        public static string gelenUnvan = "";
        /************Gelen Ödeme Planı******************/
        public static string gelenOdemePlani = "";
        /************Gelen İskonto Kodu******************/
        public static string gelenIskontoKodu = "";
        /************Gelen KDV Dahil Mi******************/
        public static int kdvDahilmi = 1;
        /************Gelen Master Fiyat Tipi******************/
        public static int priceType = 2;
        /************Gelen Master Evrak Seri******************/
        public static string gelenEvrakSeri = "";
        /************Gelen Master Evrak Sıra******************/
        public static string gelenEvrakSira = "";
        /************Evrak Kaydedildi Mi******************/
        public static bool evrakKaydedildimi = false;
    }
}
