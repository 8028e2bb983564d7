/*
 * Shows a parcel's KOLI_DETAY lines and returns an edited quantity. The opening form sets the
 * static gelen… fields and secilenGuncellemeMiktari before showing it. Load uses these fields for
 * the title, the quantity box and the query. TAMAM parses the box back into
 * secilenGuncellemeMiktari, where the caller reads it.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Norvelia
{
    /// <summary>
    /// Parcel contents, opened from frmSiparisSevk when a line is deleted with parcel tracking on:
    /// the KOLI_DETAY lines of the document it is given, and the changed quantity the user
    /// confirms (secilenGuncellemeMiktari).
    /// </summary>
    public partial class frmKoliDetay : Form
    {
        /// <summary>
        /// These are static, so they keep their values between instances until the caller
        /// overwrites them.
        /// </summary>
        public static string gelenBelgeNo = "", gelenEvrakSeri = "", gelenEvrakSira = "", gelenEvrakTipi = "", gelenGirisCikisTipi = "";
        public static string gelenIrsaliyeSeri = "", gelenIrsaliyeSira = "", gelenKoliNo = "", gelenMusteriKOdu = "", gelenNormalIade = "";
        public static string gelenStokKodu = "", gelenTabloMaster = "";
        /// <summary>
        /// secilenGuncellemeMiktari is both input (it seeds txtMiktar) and output (btnTamam_Click
        /// writes it).
        /// </summary>
        public static float secilenSilmeMiktari = 0, secilenGuncellemeMiktari = 0;

        public frmKoliDetay()
        {
            InitializeComponent();
        }

        private void frmKoliDetay_Load(object sender, EventArgs e)
        {
            this.Text = "KOLİ " + gelenKoliNo + " " + gelenStokKodu;
            txtMiktar.Text = secilenGuncellemeMiktari.ToString();
            using (SqlConnection baglanti = new SqlConnection(frmGiris.connString))
            {
                baglanti.Open();
                // Only these five fields filter the rows. gelenKoliNo and gelenStokKodu appear
                // only in the title.
                SqlCommand komut = new SqlCommand("SELECT * FROM KOLI_DETAY WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND EVRAKTIPI=@EVRAKTIPI AND GIRISCIKISTIPI=@GIRISCIKISTIPI AND NORMALIADE=@NORMALIADE", baglanti);
                komut.Parameters.AddWithValue("@EVRAKSERI", gelenEvrakSeri);
                komut.Parameters.AddWithValue("@EVRAKSIRA", gelenEvrakSira);
                komut.Parameters.AddWithValue("@EVRAKTIPI", gelenEvrakTipi);
                komut.Parameters.AddWithValue("@GIRISCIKISTIPI", gelenGirisCikisTipi);
                komut.Parameters.AddWithValue("@NORMALIADE", gelenNormalIade);
                SqlDataReader oku = komut.ExecuteReader();
                // The columns come from the result set itself, so the list shows every KOLI_DETAY
                // column in the table's order.
                for (int i = 0; i < oku.FieldCount; i++)
                    lvListe.Columns.Add(oku.GetName(i));
                while (oku.Read())
                {
                    // The first column becomes the item text and the remaining columns become
                    // subitems, in the same order as the headers.
                    ListViewItem satir = lvListe.Items.Add(oku[0].ToString());
                    for (int i = 1; i < oku.FieldCount; i++)
                        satir.SubItems.Add(oku[i].ToString());
                }
                oku.Close();
            }
        }

        private void btnTamam_Click(object sender, EventArgs e)
        {
            // txtMiktar must hold a number in the current culture's format, for example "2,5"
            // under Turkish settings; otherwise float.Parse throws.
            secilenGuncellemeMiktari = float.Parse(txtMiktar.Text);
            DialogResult = DialogResult.OK;
        }
    }
}
