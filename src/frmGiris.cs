using System;
using System.Windows.Forms;

namespace Norvelia
{
    public partial class frmGiris : Form
    {
        /************Oturum Bilgileri******************/
        public static string connString = "";
        public static string connStringNorvelia = "";
        public static string ulasilacakBaglantiSorgusuLogo = "";
        public static string connStringTicariSistem = "";
        public static string dbSirket = "";
        public static string sirketDonemi = "";
        public static string calismaDonemi = "";
        public static string kullaniciKodu = "";
        public static string clsParseDegeri = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        public static string sirketDovizTipi = "";
        public static string bilgisayarAdi = Environment.MachineName;
        public static string programVersiyonu = Application.ProductVersion;
        public static string ticariSistemTipi = "";
        public static string smsTipi = "";
        public static string smsKullaniciAdi = "";
        public static string smsSifre = "";
        public static string smsGonderen = "";
        public static int firmNr = 0;
        public static int virguldenSonraKacHaneFiyat = 2;
        public static int virguldenSonraOkunacakMiktarUzunluk = 2;
        public static int screenWidth = Screen.PrimaryScreen.Bounds.Width;
        public static int ekranCozunurlukKisit = 800;
        public static int kdvDahilmi = 1;
        public static int kullaniciBazliFisno = 0;
        public static bool smsAktif = false;
        public static bool koliTakipVarmi = false;
    }
}
