/*
 * Shared static helpers around the program's own database (frmGiris.connString). Every
 * SqlException goes through one error path that logs it to KAYITLAR and may show frmException. The
 * log writer swallows its own failures, FISNO and MIKROPARAMETRELERI are saved by
 * update-then-insert, and PARAMETRELERIMIZ is read one column at a time. Most methods catch
 * SqlException, close the connection and report with no dialog, so failures surface only as
 * KAYITLAR rows. A few instance methods just forward to other classes.
 */
using System;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Windows.Forms;

namespace Norvelia
{
    /// <summary>
    /// Ortak yardımcılar: SQL hatası gösterme, kayıt/log yazma, parametre okuma, e-posta.
    /// </summary>
    class clsDiger
    {
        /// <summary>
        /// SQL hatasını frmException ile gösterir; mesaj istenmiyorsa yalnızca KAYITLAR'a yazar.
        /// </summary>
        public static void sqlExceptionGoster(SqlException hata, string sql, string islemAdi, string className, bool mesajCik = true)
        {
            // Logging comes first, so the error is in KAYITLAR whether or not a dialog follows.
            kayitKaydet(islemAdi + " : " + hata.Message + " : " + sql, className);
            if (!mesajCik)
                return;
            // The error details go into static frmException fields before the form is created and
            // stay there until the next error overwrites them.
            frmException.sql = sql;
            frmException.modulKodu = islemAdi;
            frmException.hataKodu = hata.Number.ToString();
            frmException.hataMesaji = hata.Message;
            frmException.gelenForm = className;
            using (frmException frm = new frmException())
            {
                frm.ShowDialog();
            }
        }

        public static void kayitKaydet(string aciklama, string modul)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                // GETDATE() stamps the row with the database server's clock, not the client's.
                SqlCommand komut = new SqlCommand("INSERT INTO KAYITLAR (TARIH,ACIKLAMA,MODUL,MAKINAADI,KULLANICIADI) VALUES (GETDATE(),@ACIKLAMA,@MODUL,@MAKINAADI,@KULLANICIADI)", conn);
                komut.Parameters.AddWithValue("@ACIKLAMA", aciklama ?? "");
                komut.Parameters.AddWithValue("@MODUL", modul ?? "");
                // Machine name and user come from static login fields; null ones are stored as
                // empty strings.
                komut.Parameters.AddWithValue("@MAKINAADI", frmGiris.bilgisayarAdi ?? "");
                komut.Parameters.AddWithValue("@KULLANICIADI", frmGiris.kullaniciKodu ?? "");
                komut.ExecuteNonQuery();
            }
            catch (Exception)
            {
                // Kayıt yazılamazsa işlem yarıda kalmasın.
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Same as kayitKaydet; both write to KAYITLAR.
        /// </summary>
        public static void logKaydet(string aciklama, string modul)
        {
            kayitKaydet(aciklama, modul);
        }

        public static void sqlCalistir(string sql, bool mesajCiksinmi)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                new SqlCommand(sql, conn).ExecuteNonQuery();
                // The connection is closed before the message box, so it is not held open while
                // the box waits.
                conn.Close();
                if (mesajCiksinmi)
                    MyMessageBox.ShowBoxOkCancel("İşlem Yapıldı.", "...:::Bilgi:::...", 3);
                // The statement is logged only after success and after the box closes;
                // mesajCiksinmi governs both the success box and the error dialog.
                logKaydet(sql, "clsDiger.sqlCalistir");
            }
            catch (SqlException hata)
            {
                conn.Close();
                sqlExceptionGoster(hata, sql, "SQL Çalıştır", "clsDiger", mesajCiksinmi);
            }
        }

        public static string Sifrele(string metin)
        {
            return new clsLogin().MD5Cevir(metin);
        }

        public static long TimeStamp(DateTime tarih)
        {
            return new clsFaturaTek().TimeStamp(tarih);
        }

        /// <summary>
        /// Evrakın seri ve sırasını FISNO'ya yazar; sonraki evrak numarası buradan verilir.
        /// </summary>
        public static void fisNumarasiKaydet(string evrakSeri, string evrakSira, string evrakTipi, string tipi, string normalIade, string kullaniciKodu, string ekBilgi1, string ekBilgi2)
        {
            string kosul = " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKTIPI=@EVRAKTIPI AND TIPI=@TIPI AND NORMALIADE=@NORMALIADE";
            // With per-user numbering the update also matches KULLANICIKODU; otherwise one update
            // sets the sequence on every user's row of that series and type.
            if (frmGiris.kullaniciBazliFisno == 1)
                kosul += " AND KULLANICIKODU=@KULLANICIKODU";
            string sql = "UPDATE FISNO SET EVRAKSIRA=@EVRAKSIRA" + kosul;
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                SqlCommand komut = new SqlCommand(sql, conn);
                komut.Parameters.AddWithValue("@EVRAKSERI", evrakSeri ?? "");
                komut.Parameters.AddWithValue("@EVRAKSIRA", evrakSira ?? "");
                komut.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi ?? "");
                komut.Parameters.AddWithValue("@TIPI", tipi ?? "");
                komut.Parameters.AddWithValue("@NORMALIADE", normalIade ?? "");
                // @KULLANICIKODU is bound even when the update does not use it, because the insert
                // below always stores it.
                komut.Parameters.AddWithValue("@KULLANICIKODU", kullaniciKodu ?? "");
                // No row updated means this series has no counter yet, so the first save inserts
                // its row and later saves update it.
                if (komut.ExecuteNonQuery() == 0)
                {
                    sql = "INSERT INTO FISNO (EVRAKSERI,EVRAKSIRA,EVRAKTIPI,TIPI,NORMALIADE,KULLANICIKODU) VALUES (@EVRAKSERI,@EVRAKSIRA,@EVRAKTIPI,@TIPI,@NORMALIADE,@KULLANICIKODU)";
                    komut.CommandText = sql;
                    komut.ExecuteNonQuery();
                }
                conn.Close();
            }
            catch (SqlException hata)
            {
                conn.Close();
                // sql holds whichever statement was last set, so a failing insert is logged with
                // the insert text.
                sqlExceptionGoster(hata, sql, "Fiş numarası kaydet", "clsDiger", false);
            }
        }

        /// <summary>
        /// Hata bildirimini ayarlardaki e-posta sunucusuna gönderir.
        /// </summary>
        public static void mail(string kime, string konu, string mesaj)
        {
            Properties.Settings ayarlar = Properties.Settings.Default;
            try
            {
                // int.Parse of the port runs inside the try, so a malformed port setting is logged
                // like a send failure rather than thrown.
                using (SmtpClient smtp = new SmtpClient(ayarlar.EpostaSunucusu, int.Parse(ayarlar.EpostaPortu)))
                using (MailMessage eposta = new MailMessage(ayarlar.EpostaGonderen, kime, konu, mesaj))
                {
                    smtp.Send(eposta);
                }
            }
            catch (Exception hata)
            {
                // Send failures are only logged; the caller is not told.
                kayitKaydet("E-posta gönderilemedi : " + hata.Message, "clsDiger.mail");
            }
        }

        /// <summary>
        /// PARAMETRELERIMIZ tablosundan verilen kolonun değerini okur; yoksa "" döner.
        /// </summary>
        public static string parametrelerimizOku(string kolonAdi)
        {
            string deger = "";
            // A column name cannot be a parameter, so it is bracket-quoted with any ] doubled: a]b
            // becomes [a]]b].
            string sql = "SELECT TOP 1 [" + kolonAdi.Replace("]", "]]") + "] FROM PARAMETRELERIMIZ";
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                object sonuc = new SqlCommand(sql, conn).ExecuteScalar();
                // No row gives null and "" is kept; a NULL column comes back as DBNull, whose
                // ToString is also "", so both read as empty.
                if (sonuc != null)
                    deger = sonuc.ToString();
                conn.Close();
            }
            catch (SqlException hata)
            {
                conn.Close();
                sqlExceptionGoster(hata, sql, "Parametre oku", "clsDiger", false);
            }
            return deger;
        }

        public static void mikroParametreKaydet(string parametre, string deger)
        {
            string sql = "UPDATE MIKROPARAMETRELERI SET DEGER=@DEGER WHERE PARAMETRE=@PARAMETRE";
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                SqlCommand komut = new SqlCommand(sql, conn);
                komut.Parameters.AddWithValue("@PARAMETRE", parametre);
                komut.Parameters.AddWithValue("@DEGER", deger);
                // No row updated means the parameter is new, so it is inserted with its value.
                if (komut.ExecuteNonQuery() == 0)
                {
                    sql = "INSERT INTO MIKROPARAMETRELERI (PARAMETRE,DEGER) VALUES (@PARAMETRE,@DEGER)";
                    komut.CommandText = sql;
                    komut.ExecuteNonQuery();
                }
                conn.Close();
            }
            catch (SqlException hata)
            {
                conn.Close();
                sqlExceptionGoster(hata, sql, "Mikro parametre kaydet", "clsDiger", false);
            }
        }

        public static int isNullToInt(string deger, int bosIseDeger)
        {
            int sonuc;
            // TryParse fails on null, empty or non-integer text such as "12.5", and the fallback
            // is returned: isNullToInt("7", 0) is 7, isNullToInt("x", 0) is 0.
            return int.TryParse(deger, out sonuc) ? sonuc : bosIseDeger;
        }

        public string degerBosIse(string deger, string degerBosIseDonecekDeger)
        {
            return new clsStok().degerBosIse(deger, degerBosIseDonecekDeger);
        }

        public string sayiCevirFormatli(string sayi, int uzunluk)
        {
            return clsGuncelle.sayiCevir(sayi, uzunluk);
        }

        /// <summary>
        /// Noktalı sayının tam kısmını döner: "12.75" için "12".
        /// </summary>
        public string sayininTamKismi(string sayi)
        {
            // Only the first dot counts and nothing is rounded: "-3.9" gives "-3", and text
            // without a dot, such as "12,75", comes back unchanged.
            int nokta = sayi.IndexOf(".");
            return nokta == -1 ? sayi : sayi.Substring(0, nokta);
        }
    }
}
