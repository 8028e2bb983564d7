/*
 * Shows an error report whose details come from static fields that a caller sets before opening
 * the form. Load copies those fields into the labels and the detail box, then starts two timers.
 * tmSure counts the small label down once a second. tmGonder clicks the send button after 60
 * seconds, which mails a summary and closes the form. Closing clears the static fields and stops
 * both timers.
 */
using System;
using System.Windows.Forms;
using System.Web;
namespace Norvelia
{
    public partial class frmException : System.Windows.Forms.Form
    {
        public frmException()
        {
            InitializeComponent();
        }
        /// <summary>
        /// These static fields are read only on Load and are emptied on closing, so a caller must
        /// set them again before each display.
        /// </summary>
        public static string sql = "";//Hatanın dokunduğu sql kodu.
        public static string modulKodu = "";//Hatanın dokunduğu modül.
        public static string hataKodu = "";//Hatanın EntryPointNotFoundException vs. gibi hata tipi.
        public static string hataMesaji = "";//Hata mesajı.
        public static string tipi = "";
        public static string gelenForm = "";

        private bool detayGoster = false;

        private void frmSqlException_Load(object sender, EventArgs e)
        {
            txtHataDetay.Text = sql;
            lblHataKodu.Text = hataKodu;
            lblHataAciklama.Text = hataMesaji;
            lblModulKodu.Text = modulKodu;
            btnKapat.Focus();

            tmGonder.Enabled = true;
            tmSure.Enabled = true;
        }
        private void btnKapat_Click(object sender, EventArgs e)
        {
            tmSure.Enabled = false;
            this.Close();
        }
        private void frmSqlException_FormClosing(object sender, FormClosingEventArgs e)
        {
            hataMesaji = "";
            hataKodu = "";
            sql = "";
            modulKodu = "";
            tmGonder.Enabled = false;
            tmSure.Enabled = false;
        }

        private void frmSqlException_KeyDown(object sender, KeyEventArgs e)
        {
            //Form üzerindeyken ESC'ye basılırsa ekranı kapat.
            if (e.KeyCode == Keys.Escape) this.Close();
        }

        private void btnDetayGoster_Click(object sender, EventArgs e)
        {
            // Only the countdown stops here; tmGonder keeps running, so the timed send still
            // happens.
            tmSure.Enabled = false;
            //Bilgisayarımıza özgü formumuzun boyutları
            if (detayGoster == false)
            {
                btnDetayGoster.Text = "Detay Gizle «";
                // 350 is tall enough to show txtHataDetay, which starts at y=122 and is 192 high.
                // 143 hides it again.
                this.Height = 350;
                detayGoster = true;
            }
            else
            {
                btnDetayGoster.Text = "Detay Göster »";
                this.Height = 143;
                detayGoster = false;
            }
        }

        private void btnNorveliaeGonder_Click(object sender, EventArgs e)
        {
            // These locals hide the static fields of the same names and read the label text
            // instead. sql and modulKodu are still the static values, which are not yet cleared
            // because Close comes after the mail.
            string hataMesaji = lblHataAciklama.Text;
            string hataKodu = lblHataKodu.Text;
            string Mesaj = "Form Adı : " + gelenForm + "\nHata Açıklaması : " + hataMesaji + "\nHata Kodu : " + hataKodu +
                "\nModül Kodu : " + modulKodu + "\nSql : " + sql + "\nŞirket : " + frmGiris.dbSirket;

            clsDiger.mail("destek@vendor.example", "Hata kodu iletisi - Şirket : " + frmGiris.dbSirket, Mesaj);
            Close();
        }

        private void tmGonder_Tick(object sender, EventArgs e)
        {
            // Sends through the button's own handler, so a timed send mails the same summary and
            // closes the form.
            btnNorveliaeGonder.PerformClick();
        }

        private void tmSure_Tick(object sender, EventArgs e)
        {
            // Counts down "3" → "2" → "1" → "0", then wraps back to "3" on the next tick.
            if (int.Parse(lblSure.Text) > 0)
            {
                lblSure.Text = (int.Parse(lblSure.Text) - 1).ToString();
            }
            else 
            {
                lblSure.Text = "3";
            }
        }

        private void lblSure_Click(object sender, EventArgs e)
        {

        }
    }
}
