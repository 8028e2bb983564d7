/*
 * Checks SQL Server databases for objects and parameter rows, reads a company's version number,
 * and runs update SQL. Each method opens its own connection from one of the connection strings on
 * frmGiris. The existence checks use parameterized queries against INFORMATION_SCHEMA,
 * sys.procedures or SISTEMGUNCELLEME, and they swallow any exception as "absent" (false or 0), so
 * a failed connection reads the same as a missing object. The sqlCalistir methods run the given
 * text unparameterized and log it through clsDiger.logKaydet. They pass SqlExceptions to
 * clsDiger.sqlExceptionGoster, and all but the static one set the shared guncellemeVarmi flag on
 * success.
 */
namespace Norvelia
{
    using DevExpress.XtraReports.UI;
    using Microsoft.VisualBasic.PowerPacks.Printing.Compatibility.VB6;
    using Microsoft.Win32;
    using System;
    using System.Data.SqlClient;
    using System.Runtime.InteropServices.ComTypes;
    using System.Windows.Forms;

    internal partial class clsGuncelle
    {
        /// <summary>
        /// Returns true when at least one SISTEMGUNCELLEME row has both this parameter name and
        /// this value. Duplicates still give true because only the first Read is tested, and any
        /// exception, including a failed Open, gives false.
        /// </summary>
        public bool sistemGuncellemeParametre(string parametreAdi, string deger)
        {
            SqlConnection connection = new SqlConnection(frmGiris.connString);
            try
            {
                connection.Open();
                string cmdText = "SELECT * FROM SISTEMGUNCELLEME WHERE DEGER = @deger AND PARAMETREADI=@parametreAdi";
                SqlCommand command = new SqlCommand(cmdText, connection);
                // Null arguments become "" so each parameter carries a value; a null value passed
                // to AddWithValue would make SQL Server reject the command as missing a parameter.
                command.Parameters.AddWithValue("@deger", deger ?? "");
                command.Parameters.AddWithValue("@parametreAdi", parametreAdi ?? "");
                // Advancing to a first row is the whole test; the row's columns are never read.
                if (command.ExecuteReader().Read())
                {
                    connection.Close();
                    return true;
                }
                connection.Close();
                return false;
            }
            catch
            {
                connection.Close();
                return false;
            }
        }

        /// <summary>
        /// Three outcomes: the stored DEGER when the pair exists, "" when no row matches, and "-1"
        /// when anything throws. DEGER is in the WHERE clause, so a hit returns the value passed
        /// in, subject only to the column's collation. For example, ("X", "1") with a matching row
        /// returns "1".
        /// </summary>
        public string sistemGuncellemeParametreOku(string parametreAdi, string deger)
        {
            SqlConnection connection = new SqlConnection(frmGiris.connString);
            try
            {
                connection.Open();
                string cmdText = "SELECT DEGER FROM SISTEMGUNCELLEME WHERE DEGER = @deger AND PARAMETREADI=@parametreAdi";
                SqlCommand command = new SqlCommand(cmdText, connection);
                command.Parameters.AddWithValue("@deger", deger ?? "");
                command.Parameters.AddWithValue("@parametreAdi", parametreAdi ?? "");
                SqlDataReader reader = command.ExecuteReader();
                string str2 = "";
                if (reader.Read())
                {
                    str2 = reader["DEGER"].ToString();
                }
                else
                {
                    str2 = "";
                }
                reader.Close();
                connection.Close();
                return str2;
            }
            catch
            {
                connection.Close();
                // "-1" marks an error, kept distinct from the "" returned for no row.
                return "-1";
            }
        }

        /// <summary>
        /// Looks in the connString database for a user-defined function whose SPECIFIC_NAME equals
        /// the argument. The ROUTINE_TYPE filter leaves stored procedures of the same name out, and
        /// errors give false.
        /// </summary>
        public bool fonksiyonVarmi(string fonsiyonAdi)
        {
            SqlConnection connection = new SqlConnection(frmGiris.connString);
            try
            {
                connection.Open();
                string cmdText = "SELECT * FROM INFORMATION_SCHEMA.ROUTINES WHERE ROUTINE_TYPE = 'FUNCTION' AND SPECIFIC_NAME=@fonsiyonAdi";
                SqlCommand command = new SqlCommand(cmdText, connection);
                command.Parameters.AddWithValue("@fonsiyonAdi", fonsiyonAdi ?? "");
                if (command.ExecuteReader().Read())
                {
                    connection.Close();
                    return true;
                }
                connection.Close();
                return false;
            }
            catch
            {
                connection.Close();
                return false;
            }
        }

        /// <summary>
        /// Returns the number of matching functions in the Norvelia database rather than a bool.
        /// Both "none" and an error give 0.
        /// </summary>
        public int fonksiyonVarmiNorvelia(string fonsiyonAdi)
        {
            // Uses connStringNorvelia without a USE prefix, so it searches whatever catalog that
            // connection string opens.
            SqlConnection connection = new SqlConnection(frmGiris.connStringNorvelia);
            try
            {
                connection.Open();
                // COUNT(*) yields exactly one row even when nothing matches, so Read succeeds and
                // the result is the count itself, for example 0 or 1.
                string cmdText = "SELECT COUNT(*) AS SAYI FROM INFORMATION_SCHEMA.ROUTINES WHERE ROUTINE_TYPE = 'FUNCTION' AND SPECIFIC_NAME=@fonsiyonAdi";
                SqlCommand command = new SqlCommand(cmdText, connection);
                command.Parameters.AddWithValue("@fonsiyonAdi", fonsiyonAdi ?? "");
                SqlDataReader reader = command.ExecuteReader();
                int num = 0;
                if (reader.Read())
                {
                    num = int.Parse(reader["SAYI"].ToString());
                }
                else
                {
                    num = 0;
                }
                reader.Close();
                connection.Close();
                return num;
            }
            catch
            {
                connection.Close();
                return 0;
            }
        }

        /// <summary>
        /// Reduces a count of INFORMATION_SCHEMA.TABLES rows to a bool. The name is matched in
        /// every schema, and that view also lists views, so a view or another schema's table with
        /// this name also gives true.
        /// </summary>
        public bool tabloVarmi(string TabloAdi)
        {
            SqlConnection connection = new SqlConnection(frmGiris.connString);
            // flag only becomes true after a positive count is parsed, so every failure path,
            // including the catch, falls through to false.
            bool flag = false;
            try
            {
                connection.Open();
                string cmdText = "SELECT COUNT(*) AS SAYI FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @TabloAdi";
                SqlCommand command = new SqlCommand(cmdText, connection);
                command.Parameters.AddWithValue("@TabloAdi", TabloAdi ?? "");
                SqlDataReader reader = command.ExecuteReader();
                int num = 0;
                if (reader.Read())
                {
                    num = int.Parse(reader["SAYI"].ToString());
                    if (num > 0)
                    {
                        flag = true;
                    }
                }
                reader.Close();
                connection.Close();
            }
            catch
            {
                connection.Close();
            }
            return flag;
        }

        /// <summary>
        /// Same check as tabloVarmi, run against the Norvelia database.
        /// </summary>
        private bool tabloVarmiNorvelia(string TabloAdi)
        {
            // Unlike kolonVarmiNorvelia, this has no USE prefix, so the answer depends on the
            // catalog in connStringNorvelia.
            SqlConnection connection = new SqlConnection(frmGiris.connStringNorvelia);
            bool flag = false;
            try
            {
                connection.Open();
                string cmdText = "SELECT COUNT(*) AS SAYI FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @TabloAdi";
                SqlCommand command = new SqlCommand(cmdText, connection);
                command.Parameters.AddWithValue("@TabloAdi", TabloAdi ?? "");
                SqlDataReader reader = command.ExecuteReader();
                int num = 0;
                if (reader.Read())
                {
                    num = int.Parse(reader["SAYI"].ToString());
                    if (num > 0)
                    {
                        flag = true;
                    }
                }
                reader.Close();
                connection.Close();
            }
            catch
            {
                connection.Close();
            }
            return flag;
        }

        /// <summary>
        /// sys.procedures lists only stored procedures of the connection's current database, so a
        /// table or function with this name does not count. A row means true, and any error means
        /// false.
        /// </summary>
        private bool procedureVarmi(string procedureAdi)
        {
            bool flag = false;
            SqlConnection connection = new SqlConnection(frmGiris.connString);
            try
            {
                connection.Open();
                string cmdText = "SELECT NAME FROM sys.procedures WHERE name=@procedureAdi";
                SqlCommand command = new SqlCommand(cmdText, connection);
                command.Parameters.AddWithValue("@procedureAdi", procedureAdi ?? "");
                if (command.ExecuteReader().Read())
                {
                    flag = true;
                }
                connection.Close();
            }
            catch
            {
                connection.Close();
            }
            return flag;
        }

        /// <summary>
        /// The same procedure lookup as procedureVarmi, made through connStringTicariSistem
        /// instead.
        /// </summary>
        private bool procedureVarmiTicariSistem(string procedureAdi)
        {
            bool flag = false;
            SqlConnection connection = new SqlConnection(frmGiris.connStringTicariSistem);
            try
            {
                connection.Open();
                string cmdText = "SELECT NAME FROM sys.procedures WHERE name=@procedureAdi";
                SqlCommand command = new SqlCommand(cmdText, connection);
                command.Parameters.AddWithValue("@procedureAdi", procedureAdi ?? "");
                if (command.ExecuteReader().Read())
                {
                    flag = true;
                }
                connection.Close();
            }
            catch
            {
                connection.Close();
            }
            return flag;
        }

        /// <summary>
        /// Needs a match on both table and column name. The table name is not tied to a schema, so
        /// a same-named table in any schema that has the column also gives true.
        /// </summary>
        public bool kolonVarmi(string TabloAdi, string KolonAdi)
        {
            SqlConnection connection = new SqlConnection(frmGiris.connString);
            bool flag = false;
            try
            {
                connection.Open();
                string cmdText = "SELECT COUNT(*) AS SAYI FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @TabloAdi AND COLUMN_NAME=@KolonAdi";
                SqlCommand command = new SqlCommand(cmdText, connection);
                command.Parameters.AddWithValue("@TabloAdi", TabloAdi ?? "");
                command.Parameters.AddWithValue("@KolonAdi", KolonAdi ?? "");
                SqlDataReader reader = command.ExecuteReader();
                int num = 0;
                if (reader.Read())
                {
                    num = int.Parse(reader["SAYI"].ToString());
                    if (num > 0)
                    {
                        flag = true;
                    }
                }
                reader.Close();
                connection.Close();
            }
            catch
            {
                connection.Close();
            }
            return flag;
        }

        /// <summary>
        /// Reads VERSIYON from the first SIRKETLER row for this company and removes dots before
        /// parsing, so "1.2.5" becomes 125. A missing row, an unparsable value or a result of 0 or
        /// below all return 0.
        /// </summary>
        private int versiyonOku(string sirketAdi)
        {
            SqlConnection connection = new SqlConnection(frmGiris.connStringNorvelia);
            int num = 0;
            try
            {
                connection.Open();
                // "USE NORVELIA" switches the database for this batch only, so the query reads
                // SIRKETLER there whatever catalog the connection string names.
                string cmdText = "USE NORVELIA SELECT VERSIYON AS SAYI FROM SIRKETLER WHERE SIRKETADI = @sirketAdi";
                SqlCommand command = new SqlCommand(cmdText, connection);
                command.Parameters.AddWithValue("@sirketAdi", sirketAdi ?? "");
                SqlDataReader reader = command.ExecuteReader();
                int num2 = 0;
                if (reader.Read())
                {
                    // A NULL VERSIYON turns into "", and int.Parse throws on it as it does on
                    // "1.2a". The catch then leaves num at 0 instead of passing the error on.
                    num2 = int.Parse(reader["SAYI"].ToString().Replace(".", ""));
                    if (num2 > 0)
                    {
                        num = num2;
                    }
                }
                reader.Close();
                connection.Close();
            }
            catch
            {
                connection.Close();
            }
            return num;
        }

        /// <summary>
        /// A static copy of versiyonOku that callers can use without a clsGuncelle instance; it
        /// gives the same 0 for missing or bad values.
        /// </summary>
        public static int versiyonOkuStatic(string sirketAdi)
        {
            SqlConnection connection = new SqlConnection(frmGiris.connStringNorvelia);
            int num = 0;
            try
            {
                connection.Open();
                string cmdText = "USE NORVELIA SELECT VERSIYON AS SAYI FROM SIRKETLER WHERE SIRKETADI = @sirketAdi";
                SqlCommand command = new SqlCommand(cmdText, connection);
                command.Parameters.AddWithValue("@sirketAdi", sirketAdi ?? "");
                SqlDataReader reader = command.ExecuteReader();
                int num2 = 0;
                if (reader.Read())
                {
                    num2 = int.Parse(reader["SAYI"].ToString().Replace(".", ""));
                    if (num2 > 0)
                    {
                        num = num2;
                    }
                }
                reader.Close();
                connection.Close();
            }
            catch
            {
                connection.Close();
            }
            return num;
        }

        private bool kolonVarmiNorvelia(string TabloAdi, string KolonAdi)
        {
            SqlConnection connection = new SqlConnection(frmGiris.connStringNorvelia);
            bool flag = false;
            try
            {
                connection.Open();
                // The USE prefix makes INFORMATION_SCHEMA refer to the NORVELIA database
                // regardless of the connection's initial catalog.
                string cmdText = "USE NORVELIA SELECT COUNT(*) AS SAYI FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @TabloAdi AND COLUMN_NAME=@KolonAdi";
                SqlCommand command = new SqlCommand(cmdText, connection);
                command.Parameters.AddWithValue("@TabloAdi", TabloAdi ?? "");
                command.Parameters.AddWithValue("@KolonAdi", KolonAdi ?? "");
                SqlDataReader reader = command.ExecuteReader();
                int num = 0;
                if (reader.Read())
                {
                    num = int.Parse(reader["SAYI"].ToString());
                    if (num > 0)
                    {
                        flag = true;
                    }
                }
                reader.Close();
                connection.Close();
            }
            catch
            {
                connection.Close();
            }
            return flag;
        }

        /// <summary>
        /// Runs sql as given on the connString database. Success sets guncellemeVarmi true, but
        /// text containing "PROCEDURE" (a case-sensitive match) resets it to false. For example, a
        /// table change sets the flag true, and a later CREATE PROCEDURE call leaves it false
        /// again.
        /// </summary>
        public void sqlCalistir(string sql, bool mesajCiksinmi)
        {
            string tableName = "GUNCELLEME";
            SqlConnection connection = new SqlConnection(frmGiris.connString);
            try
            {
                connection.Open();
                new SqlCommand(sql, connection).ExecuteNonQuery();
                this.guncellemeVarmi = true;
                if (sql.Contains("PROCEDURE"))
                {
                    this.guncellemeVarmi = false;
                }
                // The modal message comes before the log entry, so logging waits until the user
                // clicks OK.
                if (mesajCiksinmi)
                {
                    MessageBox.Show("İşlem Yapıldı.", "...:::Bilgi:::...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                connection.Close();
                // Logging happens only on success; failures are reported through
                // sqlExceptionGoster instead, tagged with the same "GUNCELLEME" name.
                clsDiger.logKaydet(sql, tableName);
            }
            catch (SqlException exception)
            {
                connection.Close();
                clsDiger.sqlExceptionGoster(exception, sql, tableName, "clsGuncelle", mesajCiksinmi);
            }
        }

        /// <summary>
        /// The same as sqlCalistir, including the "PROCEDURE" reset of guncellemeVarmi, but run
        /// through connStringTicariSistem.
        /// </summary>
        public void sqlCalistirTicariSistem(string sql, bool mesajCiksinmi)
        {
            string tableName = "GUNCELLEME";
            SqlConnection connection = new SqlConnection(frmGiris.connStringTicariSistem);
            try
            {
                connection.Open();
                new SqlCommand(sql, connection).ExecuteNonQuery();
                this.guncellemeVarmi = true;
                if (sql.Contains("PROCEDURE"))
                {
                    this.guncellemeVarmi = false;
                }
                if (mesajCiksinmi)
                {
                    MessageBox.Show("İşlem Yapıldı.", "...:::Bilgi:::...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                connection.Close();
                clsDiger.logKaydet(sql, tableName);
            }
            catch (SqlException exception)
            {
                connection.Close();
                clsDiger.sqlExceptionGoster(exception, sql, tableName, "clsGuncelle", mesajCiksinmi);
            }
        }

        /// <summary>
        /// Unlike sqlCalistir, any successful statement sets guncellemeVarmi true, procedures
        /// included, and the log uses the "NORVELIA DATABASE GUNCELLEME" tag.
        /// </summary>
        public void sqlCalistirNorvelia(string sql, bool mesajCiksinmi)
        {
            string tableName = "NORVELIA DATABASE GUNCELLEME";
            SqlConnection connection = new SqlConnection(frmGiris.connStringNorvelia);
            try
            {
                connection.Open();
                new SqlCommand(sql, connection).ExecuteNonQuery();
                this.guncellemeVarmi = true;
                if (mesajCiksinmi)
                {
                    MessageBox.Show("İşlem Yapıldı.", "...:::Bilgi:::...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                connection.Close();
                clsDiger.logKaydet(sql, tableName);
            }
            catch (SqlException exception)
            {
                connection.Close();
                clsDiger.sqlExceptionGoster(exception, sql, tableName, "clsGuncelle", mesajCiksinmi);
            }
        }

        /// <summary>
        /// A static variant with no instance, so it cannot touch guncellemeVarmi; logging and error
        /// reporting match sqlCalistirNorvelia.
        /// </summary>
        public static void STATICsqlCalistirNorvelia(string sql, bool mesajCiksinmi)
        {
            string tableName = "NORVELIA DATABASE GUNCELLEME";
            SqlConnection connection = new SqlConnection(frmGiris.connStringNorvelia);
            try
            {
                connection.Open();
                new SqlCommand(sql, connection).ExecuteNonQuery();
                if (mesajCiksinmi)
                {
                    MessageBox.Show("İşlem Yapıldı.", "...:::Bilgi:::...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                connection.Close();
                clsDiger.logKaydet(sql, tableName);
            }
            catch (SqlException exception)
            {
                connection.Close();
                clsDiger.sqlExceptionGoster(exception, sql, tableName, "clsGuncelle", mesajCiksinmi);
            }
        }

        /// <summary>
        /// Rewrites every customer's address and route data by reading all MUSTERI rows and passing
        /// each row's contact fields to clsMusteri.musteriAdresleriKaydet, one customer at a time.
        /// Fields with no MUSTERI source get fixed fillers: "TR", "MERKEZ", zeros and empty
        /// strings. Any exception ends the loop silently, so customers after the failing one are
        /// not processed.
        /// </summary>
        private void MusteriAdresleriKaydet()
        {
            // MessageBox.Show is modal, so the read starts only after the user dismisses this
            // notice.
            MessageBox.Show("Lütfen Bekleyiniz.Bu İşlem Biraz Zaman Alacaktır. Şu Anda Müşterilerinizin Tüm Adres ve Rota Bilgileri Yeni Sürüme Göre Tekrar Değiştirilmektedir." + '\n' + @"Müşteri Kartlarında ROTA ve Müşteri Adresi Kısmına Girerek İnceleyebilirsiniz.");
            SqlConnection connection = new SqlConnection(frmGiris.connString);
            try
            {
                connection.Open();
                string cmdText = "SELECT * FROM MUSTERI";
                SqlDataReader reader = new SqlCommand(cmdText, connection).ExecuteReader();
                while (reader.Read())
                {
                    // MUSTERIKODU goes in both as the first argument and again near the end. If
                    // any named column is missing from MUSTERI, the indexer throws and the catch
                    // ends the whole pass.
                    this.clsMusteri.musteriAdresleriKaydet(reader["MUSTERIKODU"].ToString(), reader["ADRES"].ToString(), reader["TELEFON"].ToString(), "", "", reader["FAKS"].ToString(), "", "", "", "", reader["EMAIL"].ToString(), "", "", reader["IL"].ToString(), reader["ILCE"].ToString(), "", "", "TR", reader["OZELKODU"].ToString(), "MERKEZ", 0, "0", "0", 0, reader["MUSTERIKODU"].ToString(), 1);
                }
                reader.Close();
                connection.Close();
            }
            catch
            {
                connection.Close();
            }
        }
    }
}
