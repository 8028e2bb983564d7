/*
 * Login form and the session state the rest of the program reads. On load it fills the company
 * list from the NORVELIA database and restores the user remembered for this machine. On Giriş it
 * builds the company connection string, checks the licence and the credentials, and loads settings
 * from TICARISISTEM, SMSPARAMETRELERI and PARAMETRELERIMIZ before and after the database update.
 * It then records or clears the remembered login and shows a menu modally until that menu closes.
 * The public static fields are the shared session: connStringNorvelia is set on load and the rest
 * during btnGiris_Click, so code that reads them earlier sees the defaults declared here.
 */
using System;
using System.Data.SqlClient;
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
        /// <summary>
        /// Read once when the class is initialised: the current culture's decimal separator, for
        /// example "," under Turkish regional settings.
        /// </summary>
        public static string clsParseDegeri = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        public static string sirketDovizTipi = "";
        public static string bilgisayarAdi = Environment.MachineName;
        public static string programVersiyonu = Application.ProductVersion;
        public static string ticariSistemTipi = "";
        public static string smsTipi = "";
        public static string smsKullaniciAdi = "";
        public static string smsSifre = "";
        public static string smsGonderen = "";
        /// <summary>
        /// Filled in ayarlariYukle from the same TICARISISTEM.SIRKETADI value that builds
        /// sirketDonemi, converted through clsDiger.isNullToInt with 0 as its fallback argument.
        /// </summary>
        public static int firmNr = 0;
        /// <summary>
        /// Price decimals: frmFiyatGor formats prices with "N" plus this value, so with 2 a price
        /// of 12.5 shows with two decimals in the current culture's format. ayarlariYukle reloads
        /// it from the ONDALIKFIYAT parameter.
        /// </summary>
        public static int virguldenSonraKacHaneFiyat = 2;
        public static int virguldenSonraOkunacakMiktarUzunluk = 2;
        /// <summary>
        /// Read once at class initialisation from the primary screen, so a later change of
        /// resolution is not picked up.
        /// </summary>
        public static int screenWidth = Screen.PrimaryScreen.Bounds.Width;
        public static int ekranCozunurlukKisit = 800;
        /// <summary>
        /// Reloaded from the PERAKENDEKDVDAHIL parameter with 1 as the fallback argument, the same
        /// value as this initial one.
        /// </summary>
        public static int kdvDahilmi = 1;
        public static int kullaniciBazliFisno = 0;
        public static bool smsAktif = false;
        public static bool koliTakipVarmi = false;

        public frmGiris()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Ayarlardaki sunucu, kullanıcı ve şifreyle verilen veritabanına bağlantı cümlesi.
        /// </summary>
        public static string baglantiCumlesi(string veritabani)
        {
            Properties.Settings ayarlar = Properties.Settings.Default;
            // Only the database part changes between calls. For example,
            // baglantiCumlesi("NORVELIA") gives
            // "server=<server>;uid=<user>;pwd=<password>;database=NORVELIA", with the first three
            // values taken from the application settings.
            return "server=" + ayarlar.VeritabaniSunucusu + ";uid=" + ayarlar.VeritabaniKullanici + ";pwd=" + ayarlar.VeritabaniSifre + ";database=" + veritabani;
        }

        private void frmGiris_Load(object sender, EventArgs e)
        {
            // The company list and the remembered logins live in the NORVELIA database, so this
            // connection string has to exist before any other query.
            connStringNorvelia = baglantiCumlesi("NORVELIA");
            SqlConnection conn = new SqlConnection(connStringNorvelia);
            try
            {
                conn.Open();
                SqlDataReader oku = new SqlCommand("SELECT SIRKETADI FROM SIRKETLER ORDER BY SIRKETADI", conn).ExecuteReader();
                while (oku.Read())
                    cmbSirket.Items.Add(oku["SIRKETADI"].ToString());
                // The reader is closed before the next command runs on the same connection,
                // because a connection can normally have only one open reader.
                oku.Close();
                // Selecting the first company keeps cmbSirket.Text from being empty at login. If
                // the list is empty, Text stays "" and btnGiris_Click builds a connection string
                // with an empty database name.
                if (cmbSirket.Items.Count > 0)
                    cmbSirket.SelectedIndex = 0;
                // Beni hatırla: bu bilgisayarda (OTURUMADI) hatırlanan kullanıcı ve şirket.
                SqlCommand komut = new SqlCommand("SELECT KULLANICIADI,SIRKET FROM KULLANICIHATIRLA WHERE OTURUMADI=@oturumAdi AND BENIHATIRLA=1", conn);
                // Remembered logins are keyed by the machine name, so each computer has its own
                // remembered user.
                komut.Parameters.AddWithValue("@oturumAdi", bilgisayarAdi);
                oku = komut.ExecuteReader();
                if (oku.Read())
                {
                    txtKullaniciAdi.Text = oku["KULLANICIADI"].ToString();
                    // The remembered company is selected only if it is still in the list;
                    // otherwise the first company stays selected.
                    if (cmbSirket.Items.Contains(oku["SIRKET"].ToString()))
                        cmbSirket.SelectedItem = oku["SIRKET"].ToString();
                    chkBeniHatirla.Checked = true;
                }
                oku.Close();
                conn.Close();
            }
            catch (SqlException hata)
            {
                // Only SqlException is caught here. On a connection failure the form stays open
                // with an empty company list.
                conn.Close();
                MessageBox.Show("Sunucuya bağlanılamadı.\n" + hata.Message, "...:::Uyarı:::...", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnGiris_Click(object sender, EventArgs e)
        {
            string kullaniciAdi = txtKullaniciAdi.Text.Trim();
            // The selected company name is used both as the database name and as the key into
            // TICARISISTEM in ayarlariYukle.
            dbSirket = cmbSirket.Text;
            connString = baglantiCumlesi(dbSirket);
            clsLogin login = new clsLogin();
            // The licence is checked before the credentials. If either check fails, the method
            // returns and the form stays open for another try.
            if (login.demoBittiMi() || !login.lisansGecerlimi())
            {
                MessageBox.Show("Lisans süreniz dolmuştur.", "...:::Uyarı:::...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // An empty user name is rejected without calling the credential check. The password is
            // passed without trimming.
            if (kullaniciAdi == "" || !login.kullaniciGirisKontrol(kullaniciAdi, txtSifre.Text, dbSirket))
            {
                MessageBox.Show("Kullanıcı adı veya şifre hatalı.", "...:::Uyarı:::...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtSifre.Focus();
                return;
            }
            kullaniciKodu = kullaniciAdi;
            // Güncelleme ticariSistemTipi ve sirketDovizTipi'ni okur; yarattığı tablo ve kolonlardan
            // (PARAMETRELERIMIZ, SMSPARAMETRELERI, TICARISISTEM.NORVELIASIRKETADI) sonra tekrar okunur.
            ayarlariYukle();
            new clsGuncelle().veritabaniGuncelle();
            ayarlariYukle();
            new PlasiyerBilgileri();
            clsLogin.plasiyerBilgileriYukle();
            if (chkBeniHatirla.Checked)
            {
                // Hatırlanan giriş bilgisayarındır (anahtarı OTURUMADI): burada hatırlanan başka kullanıcı yenisine yer açar.
                using (SqlConnection conn = new SqlConnection(connStringNorvelia))
                {
                    SqlCommand komut = new SqlCommand("DELETE FROM KULLANICIHATIRLA WHERE OTURUMADI=@oturumAdi AND KULLANICIADI<>@kullaniciAdi", conn);
                    komut.Parameters.AddWithValue("@oturumAdi", bilgisayarAdi);
                    komut.Parameters.AddWithValue("@kullaniciAdi", kullaniciAdi);
                    conn.Open();
                    komut.ExecuteNonQuery();
                }
                login.kullaniciHatirla(kullaniciAdi, "", 1, 0, 0, dbSirket, bilgisayarAdi);
            }
            else
                login.kullaniciHatirlaSil(kullaniciAdi);

            // Kullanıcının açılış menüsü (KULLANICILAR.ACILISMENU ya da PLASIYERLER.ACILIS) POS'u
            // gösteriyorsa masa menüsü, yoksa el terminali menüsü; menü kapanınca program biter.
            Hide();
            Form menu;
            // The two opening values are joined and compared case-insensitively, so "POS" in
            // either one chooses the desk menu. For example, "" + "SATISPOS" gives "SATISPOS",
            // which selects frmSatisNoktasiIslemleriPOS.
            if ((login.acilisFormu(kullaniciAdi) + PlasiyerBilgileri.acilisFormu).ToUpper().Contains("POS"))
                menu = new frmSatisNoktasiIslemleriPOS();
            else
                menu = new frmSatisNoktasiIslemleri();
            // ShowDialog blocks here while the login form is hidden, so the lines below run only
            // after the menu closes.
            menu.ShowDialog();

            // Setting DialogResult to OK before Close tells whoever showed this form that a
            // session ran. btnIptal_Click sets Cancel instead.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnIptal_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Şirketin ticari sistem bağlantısı (TICARISISTEM), SMS ayarları (SMSPARAMETRELERI) ve
        /// parametreleri (PARAMETRELERIMIZ).
        /// </summary>
        private void ayarlariYukle()
        {
            SqlConnection conn = new SqlConnection(connStringNorvelia);
            try
            {
                conn.Open();
                // The row is looked up by company name. If no row matches, the Logo fields keep
                // whatever values an earlier call left.
                SqlCommand komut = new SqlCommand("SELECT * FROM TICARISISTEM WHERE NORVELIASIRKETADI=@sirket", conn);
                komut.Parameters.AddWithValue("@sirket", dbSirket);
                SqlDataReader oku = komut.ExecuteReader();
                if (oku.Read())
                {
                    ticariSistemTipi = oku["SISTEM"].ToString();
                    ulasilacakBaglantiSorgusuLogo = "server=" + oku["SUNUCU"] + ";uid=" + oku["KULLANICIADI"] + ";pwd=" + oku["SIFRE"] + ";database=" + oku["VERITABANI"];
                    // Example: SIRKETADI "001" and CALISMADONEMI "01" give sirketDonemi "LG_001_"
                    // and calismaDonemi "01_".
                    sirketDonemi = "LG_" + oku["SIRKETADI"] + "_";
                    calismaDonemi = oku["CALISMADONEMI"] + "_";
                    firmNr = clsDiger.isNullToInt(oku["SIRKETADI"].ToString(), 0);
                }
                oku.Close();
                // Switches the open connection from NORVELIA to the company database, so
                // SMSPARAMETRELERI is read from the company's own database.
                conn.ChangeDatabase(dbSirket);
                oku = new SqlCommand("SELECT TOP 1 * FROM SMSPARAMETRELERI", conn).ExecuteReader();
                if (oku.Read())
                {
                    smsKullaniciAdi = oku["KULLANICIADI"].ToString();
                    smsSifre = oku["SIFRE"].ToString();
                    smsGonderen = oku["GONDERENINADI"].ToString();
                }
                oku.Close();
                conn.Close();
            }
            catch (SqlException)
            {
                // The failure is swallowed: the SMS and Logo fields keep their previous values,
                // and the parameter reads below still run.
                conn.Close();
            }
            // These reads run outside the try block, even if the queries above failed. Their
            // fallback arguments (2, 2 and 1) match the fields' initial values.
            virguldenSonraKacHaneFiyat = clsDiger.isNullToInt(clsDiger.parametrelerimizOku("ONDALIKFIYAT"), 2);
            virguldenSonraOkunacakMiktarUzunluk = clsDiger.isNullToInt(clsDiger.parametrelerimizOku("ONDALIK"), 2);
            kdvDahilmi = clsDiger.isNullToInt(clsDiger.parametrelerimizOku("PERAKENDEKDVDAHIL"), 1);
            // SMS counts as active when either the IRSALIYESMS or the FATURASMS parameter is
            // exactly "1".
            smsAktif = clsDiger.parametrelerimizOku("IRSALIYESMS") == "1" || clsDiger.parametrelerimizOku("FATURASMS") == "1";
            // No table holds the company's currency: it is TL. Parcel tracking is a setting.
            sirketDovizTipi = "TL";
            koliTakipVarmi = Properties.Settings.Default.KoliTakibi;
        }
    }
}
