/*
 * Rewrites every user's SIFRE value through clsDiger.Sifrele, and logs update entries to a
 * GUNCELLEMELER table that is created on first use. Text is placed inside SQL literals after
 * sqlMetni doubles its single quotes.
 */
using System;
using System.Data.SqlClient;

namespace Norvelia
{
    internal partial class clsGuncelle
    {

        private void kullaniciTablosunuSifrele()
        {
            SqlConnection con = new SqlConnection(frmGiris.connStringNorvelia);
            con.Open();
            SqlCommand cmd = new SqlCommand("SELECT * FROM KULLANICILAR", con);
            SqlDataReader dr = cmd.ExecuteReader();
            // The batch opens with a harmless SELECT so each UPDATE can be appended with a leading
            // semicolon.
            string parameter = "SELECT GETDATE()";
            while (dr.Read())
            {
                string sifre = clsDiger.Sifrele(dr["SIFRE"].ToString());
                parameter += ";UPDATE KULLANICILAR SET SIFRE='" + sqlMetni(sifre) + "' WHERE ID=" + dr["ID"].ToString();
            }
            dr.Close();
            con.Close();
            // Runs after the reader and connection are closed, so the whole batch goes out as one
            // call.
            sqlCalistirNorvelia(parameter, false);
        }

        public void guncellemeTablosunaYaz(string aciklama, string modulAdi)
        {
            if (!tabloVarmi("GUNCELLEMELER"))
            {
                string parameter = "CREATE TABLE [dbo].[GUNCELLEMELER]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,[TARIH] DATETIME NOT NULL,[ACIKLAMA] NVARCHAR (255) NOT NULL,[MODUL] NVARCHAR (50) NOT NULL)";
                sqlCalistir(parameter, false);
            }
            // Uses the local time, formatted as yyyy-MM-dd HH:mm:ss.
            SQLCalistir("INSERT INTO GUNCELLEMELER (TARIH,ACIKLAMA,MODUL) VALUES ('" +
                        String.Format("{0:yyyy-MM-dd HH:mm:ss}", System.DateTime.Now) + "','" + sqlMetni(aciklama) + "','" + sqlMetni(modulAdi) + "')", 0);

        }

        private static string sqlMetni(string deger)
        {
            // Null becomes an empty string, and O'Brien becomes O''Brien.
            return deger == null ? "" : deger.Replace("'", "''");
        }

    }
}
