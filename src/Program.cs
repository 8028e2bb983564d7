/*
 * Allows only one running copy of the application and then starts frmGiris as its main form. It
 * also holds two helper types. MyComboItem pairs display text with a value for list controls.
 * PlasiyerBilgileri keeps a set of static settings that every part of the process reads and writes
 * through static properties. Creating a PlasiyerBilgileri instance resets all of those shared
 * settings, so any construction must happen before the values are filled in.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Norvelia;
using BioteknoSmsXmlHelper;

namespace Norvelia
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The Mutex constructor sets this through its out parameter: true only when this call
            // created the named mutex, which also makes this process its initial owner.
            bool isNew;

            // The named mutex is held for the whole Main call, so a second launch sees isNew false
            // and only shows the warning. GC.KeepAlive after Application.Run keeps myMutex
            // referenced, so the garbage collector cannot reclaim it while the login form is still
            // open.
            System.Threading.Mutex myMutex = new System.Threading.Mutex(true, "BribeLia", out isNew);

            // False means another running process already holds the mutex, so this launch goes to
            // the else branch.
            if (isNew == true)
            {


                // Both rendering settings must be applied before any window is created, which is
                // why they come ahead of the first form.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Application.Run blocks until frmGiris closes. Main then returns, and process
                // exit releases the mutex so a later launch can start.
                Application.Run(new frmGiris());
                GC.KeepAlive(myMutex);
                
            }
            else
            {
                // The second copy only shows an error box and returns without starting a message
                // loop.
                MessageBox.Show("Program Zaten Açık","...:::Uyarı:::...",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }
    }
    /// <summary>
    /// List controls that display items through ToString show Text, while Value and the two doubles
    /// travel with the item. The doubles default to 1, not 0, when nothing assigns them.
    /// </summary>
    public class MyComboItem
    {
        public string Text = string.Empty;
        public string Value = string.Empty;
        public double dblValue1 = 1;
        public double dblValue2 = 1;
        public MyComboItem()
        {
        }

        /// <summary>
        /// Text starts as an empty string, so an item that was never given text displays as blank
        /// rather than as a null.
        /// </summary>
        public override string ToString()
        {
            return this.Text;
        }
    }
    /// <summary>
    /// Every field and property is static, so all instances and every caller in the process share
    /// one set of values. The instance constructor only serves to reset them.
    /// </summary>
    internal class PlasiyerBilgileri
    {
        static private string plasiyerCikisDepoVal;
        static private string plasiyeriadeDepoVal;
        static private string nakitKasaKoduVal;
        static private string krediKartiKasaKoduVal;
        static private string cekKasaKoduVal;
        static private string senetKasaKoduVal;
        static private string digerKasaKoduVal;

        /// <summary>
        /// Until the constructor runs, these flags are false and the string fields above are null,
        /// because strings have no initializer.
        /// </summary>
        static private bool fiyataMudahaleVal = false;
        static private bool iskontoyaMudahaleVal = false;
        static private bool negatifSatisVal = false;
        static private bool satisIptalVal = false;
        static private bool siparisIptalVal = false;
        static private bool tahsilatIptalVal = false;

        static private bool ikinciBirimVal = false;
        static private string acilisFormuVal;
        static private string adiVal;
        static private string lokasyonBilgileriVal;
        static private string digerDepolarVal;
        static private string digerDepolar2Val;

        /// <summary>
        /// Each new instance overwrites all shared values, including any loaded earlier. For
        /// example, if nakitKasaKodu was set to "12" and someone later writes new
        /// PlasiyerBilgileri(), nakitKasaKodu reads "0" again.
        /// </summary>
        public PlasiyerBilgileri()//plasiyer bilgileri constructoru
        {
            // The code fields reset to the string "0", while the text fields further down reset to
            // "", so callers testing for "unset" must check for the matching value.
            plasiyerCikisDepo = "0";
            plasiyeriadeDepo = "0";
            nakitKasaKodu = "0";
            krediKartiKasaKodu = "0";
            cekKasaKodu = "0";
            senetKasaKodu = "0";
            digerKasaKodu = "0";

            fiyataMudahale = false;
            iskontoyaMudahale = false;
            negatifSatis = false;
            satisIptal = false;
            siparisIptal = false;
            tahsilatIptal = false;

            // ikinciBirim is reset together with the permission flags and goes back to false.
            ikinciBirim = false;
            acilisFormu = "";
            adi = "";

            lokasyonBilgileri = "";
            digerDepolar = "";
            digerDepolar2 = "";

        }

        //------------------------------------------------------
        public static string plasiyerCikisDepo
        {
            // Every property is a plain pass-through to its static field with no checks, so any
            // value, including null or an empty string, is stored and returned exactly as given.
            get { return plasiyerCikisDepoVal; }
            set { plasiyerCikisDepoVal = value; }
        }
        //------------------------------------------------------
        public static string plasiyeriadeDepo
        {
            get { return plasiyeriadeDepoVal; }
            set { plasiyeriadeDepoVal = value; }
        }
        //------------------------------------------------------
        public static string nakitKasaKodu
        {
            get { return nakitKasaKoduVal; }
            set { nakitKasaKoduVal = value; }
        }
        //------------------------------------------------------
        public static string krediKartiKasaKodu
        {
            get { return krediKartiKasaKoduVal; }
            set { krediKartiKasaKoduVal = value; }
        }
        //------------------------------------------------------
        public static string cekKasaKodu
        {
            get { return cekKasaKoduVal; }
            set { cekKasaKoduVal = value; }
        }
        //------------------------------------------------------
        public static string senetKasaKodu
        {
            get { return senetKasaKoduVal; }
            set { senetKasaKoduVal = value; }
        }
        //------------------------------------------------------
        public static string digerKasaKodu
        {
            get { return digerKasaKoduVal; }
            set { digerKasaKoduVal = value; }
        }
        //------------------------------------------------------
        public static bool fiyataMudahale
        {
            get { return fiyataMudahaleVal; }
            set { fiyataMudahaleVal = value; }
        }
        //------------------------------------------------------
        public static bool iskontoyaMudahale
        {
            get { return iskontoyaMudahaleVal; }
            set { iskontoyaMudahaleVal = value; }
        }
        //------------------------------------------------------
        public static bool negatifSatis
        {
            get { return negatifSatisVal; }
            set { negatifSatisVal = value; }
        }
        //------------------------------------------------------
        public static bool satisIptal
        {
            get { return satisIptalVal; }
            set { satisIptalVal = value; }
        }
        //------------------------------------------------------
        public static bool siparisIptal
        {
            get { return siparisIptalVal; }
            set { siparisIptalVal = value; }
        }
        //------------------------------------------------------
        public static bool tahsilatIptal
        {
            get { return tahsilatIptalVal; }
            set { tahsilatIptalVal = value; }
        }
        //------------------------------------------------------
        public static bool ikinciBirim
        {
            get { return ikinciBirimVal; }
            set { ikinciBirimVal = value; }
        }
        //------------------------------------------------------
        public static string acilisFormu
        {
            get { return acilisFormuVal; }
            set { acilisFormuVal = value; }
        }

        //------------------------------------------------------
        public static string adi
        {
            get { return adiVal; }
            set { adiVal = value; }
        }
        //------------------------------------------------------
        public static string lokasyonBilgileri
        {
            get { return lokasyonBilgileriVal; }
            set { lokasyonBilgileriVal = value; }
        }
        //------------------------------------------------------
        public static string digerDepolar
        {
            get { return digerDepolarVal; }
            set { digerDepolarVal = value; }
        }
        //------------------------------------------------------
        public static string digerDepolar2
        {
            get { return digerDepolar2Val; }
            set { digerDepolar2Val = value; }
        }
    }
}
