/*
 * Applies database changes and formats number strings. SQLCalistir runs one non-query statement on
 * a connection opened from frmGiris.connString. On success it can show a confirmation and then
 * logs through clsDiger; a SqlException is handed to clsDiger instead. kolonGuncelle walks fixed
 * lists of table and column definitions and passes each to kolonEkle, which issues ALTER TABLE
 * only when kolonVarmi reports the column missing. sayiCevir separately rewrites a comma-decimal
 * string with a bounded fraction length. Only kolonGuncelle and kolonEkle need an instance; the
 * static members do not.
 */
using System;
using System.Windows.Forms;

namespace Norvelia
{
    partial class clsGuncelle
    {
        /// <summary>
        /// Backing field for guncellemeVarmi; the constructor sets it to false.
        /// </summary>
        private bool guncellemeVarmiDegeri;

        /// <summary>
        /// Objeler
        /// </summary>
        clsMusteri clsMusteri = new clsMusteri();
        clsKasa clsKasa = new clsKasa();
        clsLogin clsLogin = new clsLogin();
        clsTicariSistem clsTicariSistem = new clsTicariSistem();
        clsDiger clsDiger = new clsDiger();

        private bool guncellemeVarmi
        {
            get
            {
                return guncellemeVarmiDegeri;
            }
            set
            {
                guncellemeVarmiDegeri = value;
            }
        }
        public clsGuncelle()
        {
            this.guncellemeVarmi = false;
        }


        /// <summary>
        /// Update işlemi yapan SQL tümcelerini çalıştırır
        /// </summary>
        public static void SQLCalistir(string sql, int mesajCiksinmi)
        {
            // Only the value 1 turns messages on; 0, negative or any other value leaves them off.
            bool mesajCik = false;
            if (mesajCiksinmi == 1)
                mesajCik = true;

            // The same label goes to both the success log and the error handler.
            string islemAdi = "GUNCELLEME";
            // Created before the try so the catch block can close it.
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(sql, conn);
                command.ExecuteNonQuery();
                // Closed before the modal message box, so the connection is not held open while
                // the dialog waits for the user.
                conn.Close();
                if (mesajCiksinmi == 1) {
                    MessageBox.Show("İşlem Yapıldı", "ONAY", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
                // Logging runs only after a successful execute, and only after any confirmation
                // dialog has been dismissed.
                clsDiger.logKaydet(sql, islemAdi);
            }
            catch (System.Data.SqlClient.SqlException err)
            {
                // Only SqlException is caught here; any other exception leaves this method with
                // the connection still open.
                conn.Close();
                // mesajCik tells the handler whether the error should be shown to the user as well
                // as recorded.
                clsDiger.sqlExceptionGoster(err, sql, islemAdi, "clsGuncelle", mesajCik);
            }
        }

        /// <summary>
        /// Sayıyı virgüllü biçime çevirir, virgülden sonraki kısmı verilen uzunlukla sınırlar
        /// </summary>
        public static string sayiCevir(string sayi, int uzunluk)
        {
            string deger = "0";
            string virgulden_sonrasi = "0";
            string eskiDegeriVer = "0";
            // Only a comma counts as the decimal separator here; a string without one takes the
            // no-comma branch.
            int sayiVirgulindex = sayi.IndexOf(",");
            int virgulden_sonrasi_len = 0;

            if (sayiVirgulindex != -1)
            {
                try
                {
                    // Padding guarantees at least four fraction digits, so any uzunluk up to 4
                    // yields exactly that many digits. For example, "12,5" becomes "12,50000".
                    sayi += "0000";
                    // The integer part is parsed and printed again, so "007,5" gives "7". An empty
                    // integer part, as in ",5", makes Parse throw, and the catch returns "0,00".
                    deger = decimal.Parse(sayi.Substring(0, sayiVirgulindex)).ToString();

                    //Virgülden sonraki verinin boyutunu alıyorum
                    virgulden_sonrasi_len = sayi.Length - sayiVirgulindex - 1;

                    //Girilen uzunluğu geçiyorsa o uzunlukta alıyoruz, yoksa kendi boyutunda alıyoruz
                    if (virgulden_sonrasi_len > uzunluk)
                    {
                        // Trace for "12,50000" with uzunluk 2: the index is 2 and the length is 5,
                        // so "50" is taken and the result is "12,50".
                        virgulden_sonrasi = sayi.Substring(sayiVirgulindex + 1, uzunluk);
                    }
                    else
                    {
                        virgulden_sonrasi = sayi.Substring(sayiVirgulindex + 1, virgulden_sonrasi_len);
                    }

                    eskiDegeriVer = deger + "," + virgulden_sonrasi;
                }
                catch
                {
                    // Any parse or Substring failure, including a negative uzunluk, falls back to
                    // this fixed value.
                    eskiDegeriVer = "0,00";
                }

                return eskiDegeriVer;
            }
            else if (sayiVirgulindex == -1)
            {
                // Without a comma, ",00" is appended whatever uzunluk is, e.g. "12" becomes
                // "12,00".
                return sayi + ",00";
            }

            return sayi;
        }

        /// <summary>
        /// Kodun kullandığı, ancak hiçbir güncelleme bloğunun eklemediği kolonları ekler.
        /// </summary>
        public void kolonGuncelle()
        {
            // Each label column below is added as NVARCHAR(50) NULL.
            string[] etiketKolonlari = { "ADRES", "ADRES2", "ADRESNO", "EVRAKSERI", "EVRAKSIRA", "IL", "ILCE", "KOLIMIKTAR", "LOTNO", "MIKTAR",
                "MUSTERIKODU", "SERINO", "SEVKMUSTERIKODU", "TARIH", "UNVAN", "YAZICI2", "YAZICI3" };
            foreach (string kolon in etiketKolonlari)
                kolonEkle("ETIKET_PARAMETRELERI", kolon, "NVARCHAR(50) NULL");
            foreach (string kolon in new string[] { "ADRESUZUNLUK", "MUSTERIKODUUZUNLUK", "SEVKMUSTERIKODUUZUNLUK", "UNVANUZUNLUK" })
                kolonEkle("ETIKET_PARAMETRELERI", kolon, "INT NULL");
            kolonEkle("ETIKET_PARAMETRELERI", "SEVKIYATETIKETISABLON", "NVARCHAR(200) NULL");
            kolonEkle("ETIKET_PARAMETRELERI", "URUNETIKETISERILISABLON", "NVARCHAR(200) NULL");
            kolonEkle("STOKHAR2", "BAGLISIPARISID", "NVARCHAR(50) NULL");
            kolonEkle("STOKHAR2", "NORMALIADE", "NVARCHAR(50) NULL");
            kolonEkle("UYELER", "KAYITTARIHI", "DATETIME NULL");
            kolonEkle("UYELER", "TIPI", "NVARCHAR(50) NULL");
            kolonEkle("PARAMETRELERIMIZ", "KDVLERYAZSIN", "NVARCHAR(10) NULL");
            kolonEkle("PARAMETRELERIMIZ", "IRSALIYESMS", "NVARCHAR(10) NULL");
            kolonEkle("PARAMETRELERIMIZ", "FATURASMS", "NVARCHAR(10) NULL");
            kolonEkle("PARAMETRELERIMIZ", "FATURAMESAJSMS", "NVARCHAR(500) NULL");
            kolonEkle("EVRAKBAGLAMA", "ODENENTUTAR", "FLOAT NULL");
            kolonEkle("ISEMIRLERI", "DEPOKODU", "NVARCHAR(50) NULL");
            // clsFaturaTek.faturaMasterKaydet ve evrakDetayKaydet'in yazdığı, FATURAMASTER2 / IRSALIYEMASTER2 /
            // STOKHAR2 CREATE TABLE'larında olmayan kolonlar (tipler FATURAMASTER3 ve STOKHAR3 tanımlarından).
            string[] masterKolonlari = { "ADRESNO INT NULL DEFAULT(0)", "DEPOKODU NVARCHAR(30) NULL", "FATURALASTIMI INT NULL DEFAULT(1)",
                "ISKONTO1 FLOAT NULL DEFAULT(0)", "ISKONTO1TOPLAM FLOAT NULL DEFAULT(0)", "ISKONTO2 FLOAT NULL DEFAULT(0)",
                "ISKONTO2TOPLAM FLOAT NULL DEFAULT(0)", "ISKONTO3 FLOAT NULL DEFAULT(0)", "ISKONTO3TOPLAM FLOAT NULL DEFAULT(0)",
                "KALEMADEDI INT NULL DEFAULT(0)", "KDVDAHILMI INT NULL DEFAULT(0)", "NORMALIADE NVARCHAR(10) NULL DEFAULT('NORMAL')",
                "PROJEKODU NVARCHAR(50) NULL", "SEVKMUSTERIKODU NVARCHAR(50) NULL DEFAULT('0')", "SHARATOPLAM FLOAT NULL DEFAULT(0)",
                "SHGENELTOPLAM FLOAT NULL DEFAULT(0)", "SHKDVTUTARI FLOAT NULL DEFAULT(0)", "SUBEKODU NVARCHAR(50) NULL DEFAULT('0')",
                "TESLIMTARIHI DATETIME NULL", "ZAMAN INT NULL DEFAULT(0)", "HEDEFDEPOKODU NVARCHAR(50) NULL", "IRSALIYESERI NVARCHAR(50) NULL",
                "IRSALIYENO INT NULL", "ODEMETIPI NVARCHAR(50) NULL", "OZELKOD NVARCHAR(50) NULL" };
            // Each definition is split at its first space into a name and the rest. For example,
            // "ADRESNO INT NULL DEFAULT(0)" gives "ADRESNO" and "INT NULL DEFAULT(0)", and the
            // rest, including any DEFAULT, becomes the ALTER type text. The same list is applied
            // to all three master tables.
            foreach (string tablo in new string[] { "FATURAMASTER2", "IRSALIYEMASTER2", "SIPARISMASTER2" })
                foreach (string kolon in masterKolonlari)
                    kolonEkle(tablo, kolon.Substring(0, kolon.IndexOf(' ')), kolon.Substring(kolon.IndexOf(' ') + 1));
            foreach (string kolon in new string[] { "KOD2 NVARCHAR(50) NULL DEFAULT('')", "KOSULKODU NVARCHAR(50) NULL DEFAULT('')",
                "PROJEKODU NVARCHAR(50) NULL", "SUBEKODU NVARCHAR(50) NULL DEFAULT('0')", "TESLIMMIKTAR FLOAT NULL DEFAULT(0)", "ZAMAN INT NULL DEFAULT(0)" })
                foreach (string tablo in new string[] { "STOKHAR2", "SIPARISDETAY2" })
                    kolonEkle(tablo, kolon.Substring(0, kolon.IndexOf(' ')), kolon.Substring(kolon.IndexOf(' ') + 1));
            // Sipariş (frmLogoEvrak) aynı kodla SIPARISMASTER2 / SIPARISDETAY2'ye yazılır; STOKHAR2'nin yukarıda ve
            // güncellemede aldığı kolonlar SIPARISDETAY2'de de gerekir.
            foreach (string kolon in new string[] { "BAGLISIPARISID NVARCHAR(50) NULL", "NORMALIADE NVARCHAR(50) NULL", "KDVDAHILFIYATI FLOAT NULL", "KDVDAHILGENELTOPLAM FLOAT NULL" })
                kolonEkle("SIPARISDETAY2", kolon.Substring(0, kolon.IndexOf(' ')), kolon.Substring(kolon.IndexOf(' ') + 1));
            kolonEkle("STOKHAR", "NORMALIADE", "NVARCHAR(10) NULL");
            // This column goes through the separate kolonVarmiNorvelia and sqlCalistirNorvelia
            // pair rather than kolonEkle.
            if (!kolonVarmiNorvelia("TICARISISTEM", "NORVELIASIRKETADI"))
                sqlCalistirNorvelia("ALTER TABLE TICARISISTEM ADD NORVELIASIRKETADI NVARCHAR(50) NULL", false);
        }

        /// <summary>
        /// Builds the ALTER by plain concatenation of table, column and type. An entry repeated
        /// across the lists is skipped on its second pass as long as kolonVarmi finds the column
        /// added by the first.
        /// </summary>
        private void kolonEkle(string tabloAdi, string kolonAdi, string tipi)
        {
            if (!kolonVarmi(tabloAdi, kolonAdi))
                sqlCalistir("ALTER TABLE " + tabloAdi + " ADD " + kolonAdi + " " + tipi, false);
        }
    }
}
