/*
 * Reads and writes SQL Server data for the application through connection strings kept on
 * frmGiris. Customer lookups return a marker string ("0" or "BULUNAMADI") instead of throwing. The
 * checks for a column, function, table or trigger answer false on any error. sqlCalistir runs a
 * caller-built statement and hands success or a SqlException to clsDiger for logging.
 * ticariSistemKaydet first calls ticariSistemVarmi to choose between INSERT and UPDATE, then
 * rethrows any failure of the write, while temizleTR is a pure string transform with no database
 * use.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Norvelia
{
    /// <summary>
    /// Database helpers that use three connection strings: connString for customer lookups,
    /// connStringTicariSistem for the schema checks and sqlCalistir, and connStringNorvelia for the
    /// TICARISISTEM settings table. Only musteriPlasiyerKodu uses the shared field connection;
    /// every other method opens its own.
    /// </summary>
    class clsTicariSistem
    {
        /// <summary>
        /// Created once per instance and reused by musteriPlasiyerKodu, which opens it at the start
        /// of each call and closes it on both the success and the catch path, so it is closed
        /// between calls.
        /// </summary>
        SqlConnection connCls = new SqlConnection(frmGiris.connString);

        /// <summary>
        /// Returns PLASIYERKODU from the first matching MUSTERI row. It returns "0" when no row
        /// matches or any exception occurs, so a caller cannot tell a missing customer from a
        /// failed query. A NULL column becomes "" because DBNull.ToString() is empty.
        /// </summary>
        public string musteriPlasiyerKodu(string musteriKodu)
        {
            try
            {
                connCls.Open();
                string SqlQry = "SELECT PLASIYERKODU FROM MUSTERI WHERE MUSTERIKODU=@musteriKodu";
                SqlCommand SqlCmmnd = new SqlCommand(SqlQry, connCls);
                // A null musteriKodu is sent as an empty string, so it matches only rows whose
                // MUSTERIKODU is '' rather than failing.
                SqlCmmnd.Parameters.AddWithValue("@musteriKodu", musteriKodu ?? "");
                SqlDataReader SqlDtRdr = SqlCmmnd.ExecuteReader();
                string plasiyerKodu = "";
                // Only one row is read; if several rows share the code, the server's row order
                // decides which value is returned.
                if (SqlDtRdr.Read())
                {

                    plasiyerKodu = SqlDtRdr["PLASIYERKODU"].ToString();
                }
                else { plasiyerKodu = "0"; }
                SqlDtRdr.Close();
                connCls.Close();
                return plasiyerKodu;
            }
            catch { connCls.Close(); return "0"; }

        }

        /// <summary>
        /// Turns Turkish letters into ASCII ones and strips punctuation; for example "Çiğ*Köfte
        /// (İst)" becomes "Cig Kofte Ist" (* turns into a space, Ç→C, ğ→g, ö→o, İ→I, and both
        /// parentheses are dropped). A null kelime throws on the first Replace.
        /// </summary>
        public static string temizleTR(string kelime)
        {
            string temizBirKelime = kelime;
            // String.Replace with string arguments compares ordinally and case-sensitively, so
            // each accented letter needs its own upper- and lower-case step. Dotless 'ı' maps to
            // 'i' and dotted 'İ' maps to 'I'.
            temizBirKelime = temizBirKelime.Replace("*", " ");
            temizBirKelime = temizBirKelime.Replace("İ", "I");
            temizBirKelime = temizBirKelime.Replace("ş", "s");
            temizBirKelime = temizBirKelime.Replace("ı", "i");
            temizBirKelime = temizBirKelime.Replace("Ş", "S");
            temizBirKelime = temizBirKelime.Replace("Ü", "U");
            temizBirKelime = temizBirKelime.Replace("ü", "u");
            temizBirKelime = temizBirKelime.Replace("Ü", "U");
            temizBirKelime = temizBirKelime.Replace("ç", "c");
            temizBirKelime = temizBirKelime.Replace("Ğ", "G");
            temizBirKelime = temizBirKelime.Replace("ğ", "g");
            temizBirKelime = temizBirKelime.Replace("Ç", "C");
            temizBirKelime = temizBirKelime.Replace("Ö", "O");
            temizBirKelime = temizBirKelime.Replace("ö", "o");
            // From here on, each character is removed rather than replaced with a space, so "A-B"
            // becomes "AB" while "A*B" becomes "A B".
            temizBirKelime = temizBirKelime.Replace("'", "");
            temizBirKelime = temizBirKelime.Replace("\"", "");
            temizBirKelime = temizBirKelime.Replace("&", "");
            temizBirKelime = temizBirKelime.Replace("%", "");
            temizBirKelime = temizBirKelime.Replace("[", "");
            temizBirKelime = temizBirKelime.Replace("]", "");
            temizBirKelime = temizBirKelime.Replace("(", "");
            temizBirKelime = temizBirKelime.Replace(")", "");
            temizBirKelime = temizBirKelime.Replace("+", "");
            temizBirKelime = temizBirKelime.Replace("-", "");
            return temizBirKelime;
        }

        /// <summary>
        /// Works like musteriPlasiyerKodu but is static, opens a fresh connection per call and
        /// reads KARSIKODU. It returns "BULUNAMADI" both when no row matches and on any exception,
        /// and "" when the column is NULL.
        /// </summary>
        public static string cariKoduKarsiyaGore(string musteriKodu)
        {
            SqlConnection connClsTicariSistem = new SqlConnection(frmGiris.connString);
            try
            {
                connClsTicariSistem.Open();
                string SqlQry = "SELECT KARSIKODU FROM MUSTERI WHERE (MUSTERIKODU=@musteriKodu)";
                SqlCommand SqlCmmnd = new SqlCommand(SqlQry, connClsTicariSistem);
                SqlCmmnd.Parameters.AddWithValue("@musteriKodu", musteriKodu ?? "");
                SqlDataReader SqlDtRdr = SqlCmmnd.ExecuteReader();
                String karsiKodu = "";
                if (SqlDtRdr.Read())
                {
                    karsiKodu = SqlDtRdr["KARSIKODU"].ToString();
                }
                else
                {
                    karsiKodu = "BULUNAMADI";
                }
                SqlDtRdr.Close();
                connClsTicariSistem.Close();
                return karsiKodu;
            }
            catch
            {
                connClsTicariSistem.Close();
                return "BULUNAMADI";
            }
        }

        /// <summary>
        /// Executes the text exactly as given, with no parameters, against connStringTicariSistem.
        /// The statement is logged with type "GUNCELLEME" only after success. Only a SqlException
        /// is caught and passed to clsDiger.sqlExceptionGoster along with the SQL, the log type and
        /// the class name; other exception types reach the caller.
        /// </summary>
        public void sqlCalistir(string sql, Boolean mesajCiksinmi)
        {
            string sqlLogTuru = "GUNCELLEME";
            SqlConnection connClsT = new SqlConnection(frmGiris.connStringTicariSistem);
            try
            {
                connClsT.Open();
                SqlCommand commZ = new SqlCommand(sql, connClsT);
                commZ.ExecuteNonQuery();
                // MessageBox.Show is modal, so when mesajCiksinmi is true, closing the connection
                // and writing the log both wait until the user dismisses the box.
                if (mesajCiksinmi == true)
                    MessageBox.Show("İşlem Yapıldı.", "...:::Bilgi:::...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                connClsT.Close();
                clsDiger.logKaydet(sql, sqlLogTuru);
            }
            catch (SqlException sqlex)
            {
                connClsT.Close();
                clsDiger.sqlExceptionGoster(sqlex,sql,sqlLogTuru,"clsTicariSistem");
            }
        }

        /// <summary>
        /// Counts INFORMATION_SCHEMA.COLUMNS rows that match the table and column names and returns
        /// true when the count is above zero. The schema is not part of the filter, so a same-named
        /// table in any schema counts. Any error, including a failed Open, leaves the result false.
        /// </summary>
        public Boolean kolonVarmi(String TabloAdi, String KolonAdi)
        {

            SqlConnection connClsT = new SqlConnection(frmGiris.connStringTicariSistem);
            Boolean sonuc = false;
            try
            {
                connClsT.Open();
                SqlCommand commZ = new SqlCommand("SELECT COUNT(*) AS SAYI FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @TabloAdi AND COLUMN_NAME=@KolonAdi", connClsT);
                commZ.Parameters.AddWithValue("@TabloAdi", TabloAdi ?? "");
                commZ.Parameters.AddWithValue("@KolonAdi", KolonAdi ?? "");
                SqlDataReader drZ = commZ.ExecuteReader();
                int bulunanKayitSayisi = 0;
                if (drZ.Read())
                {
                    // COUNT(*) comes back as an int and is round-tripped through ToString and
                    // Int32.Parse; if this step threw, the catch would leave sonuc false.
                    bulunanKayitSayisi = Int32.Parse(drZ["SAYI"].ToString());

                    if (bulunanKayitSayisi > 0)
                        sonuc = true;
                }

                drZ.Close();
                connClsT.Close();
            }
            catch
            {
                connClsT.Close();
            }
            return sonuc;
        }

        /// <summary>
        /// Matches SPECIFIC_NAME among routines of type FUNCTION only, so a stored procedure with
        /// the same name yields false. The existence of any row gives true, and any exception gives
        /// false.
        /// </summary>
        public Boolean fonksiyonVarmi(string fonsiyonAdi)
        {
            SqlConnection connClsT = new SqlConnection(frmGiris.connStringTicariSistem);

            try
            {
                connClsT.Open();
                string SqlQry = "SELECT * FROM INFORMATION_SCHEMA.ROUTINES WHERE ROUTINE_TYPE = 'FUNCTION' AND SPECIFIC_NAME=@fonsiyonAdi";
                SqlCommand SqlCmmnd = new SqlCommand(SqlQry, connClsT);
                SqlCmmnd.Parameters.AddWithValue("@fonsiyonAdi", fonsiyonAdi ?? "");
                SqlDataReader SqlDtRdr = SqlCmmnd.ExecuteReader();
                Boolean sonuc = false;
                if (SqlDtRdr.Read())
                {
                    sonuc = true;
                }
                else
                {
                    sonuc = false;
                }
                SqlDtRdr.Close();
                connClsT.Close();

                return sonuc;
            }
            catch
            {
                connClsT.Close();
                return false;
            }
        }

        /// <summary>
        /// INFORMATION_SCHEMA.TABLES also lists views, so a view with this name makes the method
        /// return true as well; the schema is again ignored and errors give false.
        /// </summary>
        public Boolean tabloVarmi(String TabloAdi)
        {
            SqlConnection connClsT = new SqlConnection(frmGiris.connStringTicariSistem);
            Boolean sonuc = false;
            try
            {
                connClsT.Open();
                SqlCommand commZ = new SqlCommand("SELECT COUNT(*) AS SAYI FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @TabloAdi", connClsT);
                commZ.Parameters.AddWithValue("@TabloAdi", TabloAdi ?? "");
                SqlDataReader drZ = commZ.ExecuteReader();
                int bulunanKayitSayisi = 0;
                if (drZ.Read())
                {
                    bulunanKayitSayisi = Int32.Parse(drZ["SAYI"].ToString());

                    if (bulunanKayitSayisi > 0)
                        sonuc = true;
                }

                drZ.Close();
                connClsT.Close();
            }
            catch
            {
                connClsT.Close();
            }
            return sonuc;
        }

        /// <summary>
        /// Looks in dbo.sysobjects for an object of type 'TR' with this exact name; one row is
        /// enough for true, and any exception returns false.
        /// </summary>
        public Boolean triggerVarmi(string triggderAdi)
        {
            SqlConnection connClsT = new SqlConnection(frmGiris.connStringTicariSistem);
            try
            {
                connClsT.Open();
                string SqlQry = "SELECT * FROM dbo.sysobjects WHERE Name = @triggderAdi AND type = 'TR'";
                SqlCommand SqlCmmnd = new SqlCommand(SqlQry, connClsT);
                SqlCmmnd.Parameters.AddWithValue("@triggderAdi", triggderAdi ?? "");
                SqlDataReader SqlDtRdr = SqlCmmnd.ExecuteReader();
                Boolean sonuc = false;
                if (SqlDtRdr.Read())
                {
                    sonuc = true;
                }
                else
                {
                    sonuc = false;
                }
                SqlDtRdr.Close();
                connClsT.Close();

                return sonuc;
            }
            catch
            {
                connClsT.Close();
                return false;
            }
        }

        /// <summary>
        /// Counts matching TICARISISTEM rows through connStringNorvelia. Any exception returns
        /// false, which ticariSistemKaydet then reads as "no row yet" and answers with an INSERT.
        /// </summary>
        public Boolean ticariSistemVarmi(String SISTEM, String NORVELIASIRKETADI)
        {
            Boolean sonuc = false;
            int bulunanKayitSayisi = 0;
            SqlConnection connClsMob = new SqlConnection(frmGiris.connStringNorvelia);
            try
            {
                connClsMob.Open();
                // A row is keyed by SISTEM plus NORVELIASIRKETADI. ticariSistemKaydet relies on
                // this key to choose between INSERT and UPDATE.
                string SqlQry = "SELECT COUNT(*) AS SAYI FROM TICARISISTEM WHERE SISTEM=@SISTEM AND NORVELIASIRKETADI=@NORVELIASIRKETADI";
                SqlCommand SqlCmmnd = new SqlCommand(SqlQry, connClsMob);
                SqlCmmnd.Parameters.AddWithValue("@SISTEM", SISTEM ?? "");
                SqlCmmnd.Parameters.AddWithValue("@NORVELIASIRKETADI", NORVELIASIRKETADI ?? "");
                SqlDataReader SqlDtRdr;
                SqlDtRdr = SqlCmmnd.ExecuteReader();

                if (SqlDtRdr.Read())
                {
                    bulunanKayitSayisi = Int32.Parse(SqlDtRdr["SAYI"].ToString());
                }

                SqlDtRdr.Close();
                connClsMob.Close();
                // Any count above zero, including duplicates of the same key, counts as existing.
                if (bulunanKayitSayisi > 0)
                    sonuc = true;
                else sonuc = false;

            }
            catch
            {
                connClsMob.Close();
                sonuc = false;
            }
            return sonuc;
        }

        /// <summary>
        /// Saves one TICARISISTEM row per SISTEM and NORVELIASIRKETADI pair. The existence check
        /// opens and closes its own connection before this method opens a second one. Null
        /// arguments are stored as empty strings, not as NULL.
        /// </summary>
        public void ticariSistemKaydet(String SUNUCU, String KULLANICIADI, String SIFRE, String VERITABANI, String SIRKETADI, String CALISMADONEMI, String SISTEM, String NORVELIASIRKETADI, String netOpenxUser, String netOpenXSifre)
        {
            string sql = "";
            if (!ticariSistemVarmi(SISTEM, NORVELIASIRKETADI))
            {
                sql = "INSERT INTO dbo.TICARISISTEM (SUNUCU,KULLANICIADI,SIFRE,VERITABANI,SIRKETADI,CALISMADONEMI,SISTEM,NORVELIASIRKETADI,NETOPENXUSER,NETOPENXSIFRE) VALUES (@SUNUCU,@KULLANICIADI,@SIFRE,@VERITABANI,@SIRKETADI,@CALISMADONEMI,@SISTEM,@NORVELIASIRKETADI,@NETOPENXUSER,@NETOPENXSIFRE)";
            }
            else
            {
                // SISTEM and NORVELIASIRKETADI only select the row here; they are never changed by
                // the update.
                sql = "UPDATE TICARISISTEM SET SUNUCU =@SUNUCU,KULLANICIADI = @KULLANICIADI,SIFRE = @SIFRE,VERITABANI=@VERITABANI,SIRKETADI =@SIRKETADI,CALISMADONEMI = @CALISMADONEMI,NETOPENXUSER=@NETOPENXUSER,NETOPENXSIFRE=@NETOPENXSIFRE WHERE SISTEM = @SISTEM AND NORVELIASIRKETADI=@NORVELIASIRKETADI";
            }
            SqlConnection connClsMob = new SqlConnection(frmGiris.connStringNorvelia);
            try
            {
                connClsMob.Open();
                SqlCommand SqlCmmnd = new SqlCommand(sql, connClsMob);
                // Both statements receive all ten parameters. The UPDATE references SISTEM and
                // NORVELIASIRKETADI only in its WHERE clause, and SqlCommand accepts parameters
                // that the text does not use.
                SqlCmmnd.Parameters.AddWithValue("@SUNUCU", SUNUCU ?? "");
                SqlCmmnd.Parameters.AddWithValue("@KULLANICIADI", KULLANICIADI ?? "");
                SqlCmmnd.Parameters.AddWithValue("@SIFRE", SIFRE ?? "");
                SqlCmmnd.Parameters.AddWithValue("@VERITABANI", VERITABANI ?? "");
                SqlCmmnd.Parameters.AddWithValue("@SIRKETADI", SIRKETADI ?? "");
                SqlCmmnd.Parameters.AddWithValue("@CALISMADONEMI", CALISMADONEMI ?? "");
                SqlCmmnd.Parameters.AddWithValue("@SISTEM", SISTEM ?? "");
                SqlCmmnd.Parameters.AddWithValue("@NORVELIASIRKETADI", NORVELIASIRKETADI ?? "");
                SqlCmmnd.Parameters.AddWithValue("@NETOPENXUSER", netOpenxUser ?? "");
                SqlCmmnd.Parameters.AddWithValue("@NETOPENXSIFRE", netOpenXSifre ?? "");
                SqlCmmnd.ExecuteNonQuery();
                connClsMob.Close();
            }
            catch
            {
                connClsMob.Close();
                // Unlike the other methods, failures here are not swallowed: the connection is
                // closed first, and then the original exception is rethrown with its stack trace
                // intact.
                throw;
            }
        }

    }
}
