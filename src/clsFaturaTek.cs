/*
 * Reads and writes the document tables of the program: it finds the next series and sequence
 * numbers in FISNO, inserts or updates detail lines and master rows, records links between
 * documents in EVRAKBAGLAMA, and sums detail columns (net amount, discounts, VAT, currency amount)
 * so they can be written into master totals. Instance methods that use the shared connCls field
 * open it at their start and close it before returning, so they must run one after another and
 * never be nested; the static helpers and the detail save methods open a fresh SqlConnection for
 * each call. Positional parameters are named @p0, @p1 and so on by parametreListesi and bound in
 * the same order by parametreleriEkle, so every value array must line up with its column list.
 * Numbers sent as text are mostly formatted with four decimals, with a comma replaced by a dot.
 * Most failures are absorbed: the method closes its connection, sometimes shows a message box, and
 * returns a default such as 0, "" or false.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;

namespace Norvelia
{
    /// <summary>
    /// Every document is addressed by the same five values: EVRAKSERI, EVRAKSIRA, TIPI (passed as
    /// alisSatisTipi), EVRAKTIPI (often passed as evrakTipimiz) and NORMALIADE. Table names arrive
    /// as arguments and are spliced into the SQL text, because identifiers can't be bound as
    /// parameters; only the values go through parametreEkle. This lets the same methods serve
    /// several master/detail table pairs, such as the ones with a trailing 2 handled in
    /// evrakAktarildiDurumuGuncelle.
    /// </summary>
    class clsFaturaTek
    {
        private clsDiger clsDiger = new clsDiger();
        /// <summary>
        /// One connection per instance, built from frmGiris.connString when the object is created
        /// and reused by the instance query methods. Each of them opens it first and closes it on
        /// both the success and the catch path; SqlConnection.Open throws on a connection that is
        /// already open, so two of these methods must never overlap on the same instance.
        /// </summary>
        private SqlConnection connCls = new SqlConnection(frmGiris.connString);

        /// <summary>
        /// Binds one named parameter with AddWithValue, so the SQL type follows the CLR type of the
        /// value: a string goes as nvarchar, a float as real, an int as int. Numeric columns in
        /// this class mostly receive strings that the server converts.
        /// </summary>
        private static void parametreEkle(SqlCommand komut, string ad, object deger)
        {
            // A null value is replaced by the empty string, so a null argument reaches the
            // database as '' rather than as NULL.
            komut.Parameters.AddWithValue(ad, deger ?? "");
        }

        /// <summary>
        /// Binds an array of values positionally; it is the counterpart of parametreListesi, and
        /// the two must be given the same count and order.
        /// </summary>
        private static void parametreleriEkle(SqlCommand komut, object[] degerler)
        {
            // Element i becomes @pi: for {"A", "5"} this binds @p0 = "A" and @p1 = "5". An empty
            // array binds nothing.
            for (int i = 0; i < degerler.Length; i++)
            {
                parametreEkle(komut, "@p" + i, degerler[i]);
            }
        }

        /// <summary>
        /// Builds the comma-separated placeholder list for a VALUES or SET clause, starting at a
        /// given index so that a list can be split around a value computed in the SQL text.
        /// </summary>
        private static string parametreListesi(int baslangic, int adet)
        {
            // Example: parametreListesi(0, 3) gives "@p0,@p1,@p2" and parametreListesi(57, 2)
            // gives "@p57,@p58"; an adet of 0 gives "".
            return string.Join(",", Enumerable.Range(baslangic, adet).Select(i => "@p" + i));
        }

        /// <summary>
        /// Runs one parameterised statement on a connection of its own, so it can be called while
        /// another connection still has a reader open. Only SqlException is caught: the connection
        /// is closed and the error goes to clsDiger.sqlExceptionGoster with the statement text; any
        /// other exception reaches the caller. Nothing is returned, so callers cannot see whether
        /// the statement succeeded or how many rows it touched.
        /// </summary>
        private static void sqlCalistir(string sql, bool mesajCiksinmi, object[] degerler)
        {
            // tabloIsmi is only the label handed to the error display; the statement itself may
            // target any table.
            string tabloIsmi = "FATURATEK";
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.CommandTimeout = 7200; // 2 Saat
                // Parameters must be bound before ExecuteNonQuery; the array position decides the
                // name, so degerler[0] fills @p0.
                parametreleriEkle(cmd, degerler);
                cmd.ExecuteNonQuery();
                // The confirmation box appears only when the caller asks for it;
                // STOKHAR_BEDEN_HAREKETLERI_kaydet passes true, every other call in this class
                // passes false.
                if (mesajCiksinmi == true)
                    MyMessageBox.ShowBoxOkCancel("İşlem Yapıldı.", "...:::Bilgi:::...");
                conn.Close();
            }
            catch (SqlException ex)
            {
                // The connection is closed first, so the error display never holds it open.
                conn.Close();
                Norvelia.clsDiger.sqlExceptionGoster(ex, sql, tabloIsmi, "clsFaturaTek");
            }
        }

        // yukarı yuvarlamak için yazdım
        public float YukariYuvarla(float deger, int uzunluk)
        {
            // Rounds deger to uzunluk decimal places through a text round trip: float to string,
            // string to decimal, decimal.Round, then back to float through text. decimal.Round
            // rounds to nearest with ties going to the even digit, so values are not pushed
            // upward: 1.238 at 2 places gives 1.24 and 1.232 gives 1.23. Printing and parsing both
            // use the current culture, so the separator written is the one read back.
            float gelenDeger = 0;
            try
            {
                String gelenVeri = deger.ToString();
                // decimal.Parse accepts no exponent here, so a float that prints in exponent form,
                // such as 1E-05, throws and the catch returns deger unrounded.
                decimal gelenVeriDecimal = decimal.Parse(gelenVeri);
                // An uzunluk below 0 or above 28 makes decimal.Round throw, which also ends in the
                // catch.
                gelenVeriDecimal = decimal.Round(gelenVeriDecimal, uzunluk);
                // Converting back to float can add binary noise: 0.1 rounded to one place is the
                // nearest float to a tenth, not an exact tenth.
                gelenDeger = float.Parse(gelenVeriDecimal.ToString());
            }
            catch
            {
                // Any failure gives the input back unrounded, so the method always returns a
                // number.
                gelenDeger = deger;
            }
            return gelenDeger;
        }



        // yukarı yuvarlamak için yazdım
        public float YukariYuvarla(String deger, int uzunluk)
        {
            float gelenDeger = 0;
            
            try
            {
                // The text is first parsed as a float and printed again, so the value is limited
                // to float precision, about seven significant digits, before rounding begins.
                String gelenVeri = float.Parse(deger).ToString();
                decimal gelenVeriDecimal = decimal.Parse(gelenVeri);
                gelenVeriDecimal = decimal.Round(gelenVeriDecimal, uzunluk);
                gelenDeger = float.Parse(gelenVeriDecimal.ToString());
            }
            catch
            {
                // The catch parses deger again. Text that isn't a valid float therefore throws the
                // same FormatException a second time, and that one reaches the caller. Only
                // failures after the first parse, such as exponent text or an uzunluk outside 0 to
                // 28, are absorbed here, and they return the parsed value unrounded.
                gelenDeger = float.Parse(deger);
            }
            return gelenDeger;

        }




        // yukarı yuvarlamak için yazdım
        public decimal YukariYuvarlaDecimal(String deger, int uzunluk)
        {
            decimal gelenDeger = 0;
            try
            {
                // Parsing to decimal and printing it again keeps the full decimal value, so no
                // float precision is lost in this overload. Example in a culture with a dot
                // separator: "2.675" at 2 places gives 2.68 under ties-to-even because the digit
                // before the tie is 7, while "2.665" gives 2.66.
                String gelenVeri = decimal.Parse(deger).ToString();
                decimal gelenVeriDecimal = decimal.Parse(gelenVeri);
                gelenVeriDecimal = decimal.Round(gelenVeriDecimal, uzunluk);
                gelenDeger = decimal.Parse(gelenVeriDecimal.ToString());
            }
            catch
            {
                // As in the float-text overload, text that isn't a decimal throws again from here
                // and propagates; other failures return the parsed value unrounded.
                gelenDeger = decimal.Parse(deger);
            }
            return gelenDeger;
        }



        // yukarı yuvarlamak için yazdım
        public decimal YukariYuvarlaDecimal(decimal deger, int uzunluk)
        {
            decimal gelenDeger = 0;
            try
            {
                // For a decimal argument the print-and-parse pair gives back the same value, so
                // the real work is decimal.Round with ties to even: 0.125 at 2 places gives 0.12
                // and 0.135 gives 0.14.
                String gelenVeri = deger.ToString();
                decimal gelenVeriDecimal = decimal.Parse(gelenVeri);
                gelenVeriDecimal = decimal.Round(gelenVeriDecimal, uzunluk);
                gelenDeger = decimal.Parse(gelenVeriDecimal.ToString());
            }
            catch
            {
                // Reached when uzunluk lies outside 0 to 28; the input comes back unchanged.
                gelenDeger = deger;
            }
            return gelenDeger;
        }



        //Bos Evrak Seri Numarasını Bulmak için yazmıştım
        public static string evrakSeriBul(string kullaniciKodu, string evrakTipi, string tipi, string normalIade)
        {
            // Looks up the stored series for a document kind in FISNO, matching EVRAKTIPI, TIPI
            // and NORMALIADE. It returns "" when no row matches or a SqlException occurs. With
            // several matches, the first row the server returns is used, since there is no ORDER
            // BY.
            string evrakSeri = "";
            string ekSql = "";
            // Whether the user filter is added depends on the global frmGiris.kullaniciKodu being
            // non-empty, while the value bound to @KULLANICIKODU comes from the kullaniciKodu
            // argument. evrakSiraBul decides the same filter on frmGiris.kullaniciBazliFisno
            // instead.
            if (frmGiris.kullaniciKodu != "")
            {
                ekSql = " AND KULLANICIKODU=@KULLANICIKODU";
            }
            string sql = "SELECT EVRAKSERI FROM FISNO WHERE EVRAKTIPI=@EVRAKTIPI AND TIPI=@TIPI AND NORMALIADE=@NORMALIADE" + ekSql;
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                SqlCommand command = new SqlCommand(sql, conn);
                // @KULLANICIKODU is bound even when the query text has no user filter; SQL Server
                // accepts a declared parameter that the statement never references, so one
                // parameter set serves both query forms.
                parametreEkle(command, "@KULLANICIKODU", kullaniciKodu);
                parametreEkle(command, "@EVRAKTIPI", evrakTipi);
                parametreEkle(command, "@TIPI", tipi);
                parametreEkle(command, "@NORMALIADE", normalIade);

                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    // A row whose EVRAKSERI is NULL or empty reads as "" and falls back to the
                    // name of clsNorveliaEnum.cariHareketTuru.A. A matching row therefore never
                    // yields an empty series; only a missing row does.
                    if (reader["EVRAKSERI"].ToString() != "")
                        evrakSeri = reader["EVRAKSERI"].ToString();
                    else
                        evrakSeri = clsNorveliaEnum.cariHareketTuru.A.ToString();
                }
                reader.Close();
                conn.Close();
            }
            catch (SqlException ex)
            {
                conn.Close();
                // The third argument here describes the operation rather than naming a table.
                Norvelia.clsDiger.sqlExceptionGoster(ex, sql, "Yeni evrakseri numarası bul", "clsFaturaTek");
            }
            return evrakSeri;
        }



        //Bos Evrak sıra Numarasını Bulmak için yazmıştım
        public static string evrakSiraBul(string kullaniciKodu, string evrakSeri, string evrakTipi, string tipi, string normalIade)
        {

            // Returns the next free sequence number as text, the stored EVRAKSIRA plus one.
            // Example: a FISNO row holding 41 gives "42", a row with an empty EVRAKSIRA gives "1",
            // and no matching row gives "". Callers must handle "" apart from "1".
            string evrakSira = "";
            string ekSql = "";
            // The user filter is added only when frmGiris.kullaniciBazliFisno is 1; any other
            // value leaves every user's row eligible.
            if (Norvelia.frmGiris.kullaniciBazliFisno == 1)
            {
                ekSql = " AND KULLANICIKODU=@KULLANICIKODU";
            }
            string sql = "SELECT EVRAKSIRA FROM FISNO WHERE EVRAKSERI=@EVRAKSERI AND EVRAKTIPI=@EVRAKTIPI AND TIPI=@TIPI AND NORMALIADE=@NORMALIADE" + ekSql;
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                SqlCommand command = new SqlCommand(sql, conn);
                parametreEkle(command, "@KULLANICIKODU", kullaniciKodu);
                parametreEkle(command, "@EVRAKSERI", evrakSeri);
                parametreEkle(command, "@EVRAKTIPI", evrakTipi);
                parametreEkle(command, "@TIPI", tipi);
                parametreEkle(command, "@NORMALIADE", normalIade);

                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    // A non-numeric EVRAKSIRA makes int.Parse throw FormatException, which the
                    // SqlException catch does not handle, so it reaches the caller.
                    if (reader["EVRAKSIRA"].ToString() != "")
                        evrakSira = (int.Parse(reader["EVRAKSIRA"].ToString()) + 1).ToString();
                    else
                        evrakSira = "1";
                }
                reader.Close();
                conn.Close();
            }
            catch (SqlException ex)
            {
                conn.Close();
                Norvelia.clsDiger.sqlExceptionGoster(ex, sql, "Yeni evrak sıra numarası bul", "clsFaturaTek");
            }
            return evrakSira;
        }



        //Yöntem
        public static string sayiCevir(string sayi, int uzunluk)
        {
            // Turns a numeric string into text with the separator from frmGiris.clsParseDegeri and
            // at most uzunluk decimal digits. Extra digits are cut, not rounded. Examples with
            // clsParseDegeri "," and a current culture that also uses a comma: "12,3456" with
            // uzunluk 2 gives "12,34", "12,3" gives "12,30", and "7" gives "7,00".
            float rakam = 0;
            try
            {
                rakam = float.Parse(sayi);
                // The custom format writes up to ten decimals and drops trailing zeros, so 2.50
                // becomes "2.5" and 3.0 becomes "3", with the current culture's separator.
                sayi = rakam.ToString("0.##########");
            }
            catch
            {
                // Text that can't be parsed becomes "0.00" with a literal dot, whatever separator
                // clsParseDegeri holds.
                sayi = "0.00";
            }

            // The digits are written out in full above, so 11800000 stays as it is and 1E-07
            // comes out as 0.0000001, which the next check makes zero. Any exponent text still
            // left is flattened to "0".
            if (sayi.IndexOf('E') > 0) sayi = "0";
            // Values from 0 up to but not including 0.00001 are flattened to "0"; negative numbers
            // are left as they are.
            if (float.Parse(sayi) >= 0 && float.Parse(sayi) < 0.00001) sayi = "0";
           
            string tanlarkismi = "0";
            string ondalikKismi = "0";
            string gelenDeger = "0";
            // Text equal to "NaN" is replaced by zero written with clsParseDegeri and two zeros.
            if (sayi == "NaN") sayi = "0" + frmGiris.clsParseDegeri + "00";
            // bol is the separator's position. When it is -1 the number takes the integer path,
            // which always appends the separator and exactly two zeros, whatever uzunluk is.
            int bol = sayi.IndexOf(frmGiris.clsParseDegeri);
            int ondalikhaneSayisi = 0;
            if (bol != -1)
            {
                try
                {
                    // Fifteen zeros are appended so that the later Substring always has enough
                    // digits: the fraction is padded on the right, and up to 15 requested places
                    // can always be cut from it.
                    sayi = sayi + "000000000000000";
                    // The text before the separator is parsed as a decimal and printed again to
                    // give the integer part; its printed length is used on the next line to count
                    // the fraction digits.
                    tanlarkismi = decimal.Parse(sayi.Substring(0, bol)).ToString();
                    // Digit count after the separator is the total length minus the integer part
                    // and one separator character. For "12,3" padded to 19 characters this gives
                    // 19 − 2 − 1 = 16.
                    ondalikhaneSayisi = sayi.Length - tanlarkismi.Length - 1;

                    // When more digits are available than uzunluk, only uzunluk are kept. The
                    // 15-zero padding makes this the usual case, so for uzunluk up to 15 the
                    // output has exactly uzunluk decimals.
                    if (ondalikhaneSayisi > uzunluk)
                    {
                        ondalikKismi = sayi.Substring(bol + 1, uzunluk);
                    }
                    else
                    {
                        ondalikKismi = sayi.Substring(bol + 1, ondalikhaneSayisi);
                    }
                            
                    // The result is rebuilt from the integer part, clsParseDegeri and the kept
                    // digits, without rounding the dropped ones: "1,239" at 2 places gives "1,23".
                    gelenDeger = tanlarkismi + frmGiris.clsParseDegeri + ondalikKismi;
                }
                catch
                {
                    // Any failure while splitting falls back to zero with two decimals.
                    gelenDeger = "0" + frmGiris.clsParseDegeri + "00";
                }
                return gelenDeger;
            }
            else if (bol == -1)
            {
                return sayi + frmGiris.clsParseDegeri + "00";
            }
            else
            {
                return sayi;
            }
            
        }


        /// <summary>
        /// Seconds from 1970-01-01 00:00:00 to tarih. tarih is taken as it stands, with no
        /// time-zone conversion, and the cast drops any fraction of a second. Example: 1970-01-02
        /// 00:00:30 gives 86430; dates before 1970 give negative values. For a whole-second tarih
        /// this equals the ZAMAN value the detail INSERT computes on the server with
        /// DATEDIFF(SECOND, ...).
        /// </summary>
        public long TimeStamp(DateTime tarih)
        {

            return (long)(tarih - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds;

        }



        /// <summary>
        /// Returns the DOVIZKURU of the DOVIZLER row whose KODU matches, parsed as a float in the
        /// current culture. The default of 1 is kept both when no row matches and when anything
        /// fails, including a parse error, because the catch takes every exception.
        /// </summary>
        public float dovizKuru(string dovizKodu)
        {
            float kur = 1;
            try
            {
                connCls.Open();
                string sql = "SELECT * FROM DOVIZLER WHERE KODU=@KODU";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@KODU", dovizKodu);
                SqlDataReader oku = komut.ExecuteReader();
                if (oku.Read())
                {
                    // Only the first matching row is read.
                    kur = float.Parse(oku["DOVIZKURU"].ToString());
                }
                connCls.Close();

            }
            catch
            {
                this.connCls.Close();

            }
            return kur;
        }


        //Yöntem
        public string IsNull(string deger, string donusDegeri)
        {
            // Returns donusDegeri when deger is null or empty and deger otherwise. Whitespace
            // counts as a value: IsNull(" ", "0") returns " ", while IsNull("", "0") returns "0".
            string gelenDeger;
            gelenDeger = deger;
            try
            {

                if (deger == "" || deger == null)
                {
                    gelenDeger = donusDegeri;
                }

                else
                {
                    gelenDeger = deger;
                }


            }
            catch
            {
                gelenDeger = donusDegeri;
            }
            return gelenDeger;
        }




        /// <summary>
        /// Runs a statement that carries all its values inside the text, with no parameters bound.
        /// Otherwise it works like the private overload: its own connection, a 7200-second timeout,
        /// an optional confirmation box, and a SqlException reported under the FATURATEK label. Any
        /// value placed in sql must already be quoted and formatted for the server.
        /// </summary>
        public static void sqlCalistir(string sql, bool mesajCiksinmi)
        {
            string tabloIsmi = "FATURATEK";
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.CommandTimeout = 7200; // 2 Saat

                cmd.ExecuteNonQuery();
                if (mesajCiksinmi == true)
                    MyMessageBox.ShowBoxOkCancel("İşlem Yapıldı.", "...:::Bilgi:::...");


                conn.Close();

            }
            catch (SqlException ex)
            {
                conn.Close();
                Norvelia.clsDiger.sqlExceptionGoster(ex, sql, tabloIsmi, "clsFaturaTek");
            }
        }



        /// <summary>
        /// Counts the rows of the detail table that belong to one document. Unlike the sum methods
        /// further down, it does not filter on IPTAL or ADSSTOKIPTAL, so cancelled lines are
        /// counted too. A SqlException shows the table name with the message and returns 0, the
        /// same value as an empty document.
        /// </summary>
        public int kalemAdedi(string detayTabloAdi, string evrakSeri, string evrakSira, string alisSatisTipi, string evrakTipi, string normalIade)
        {
            int gelenDeger = 0;
            int sayi = 0;
            try
            {
                connCls.Open();
                String sql = "SELECT COUNT(*) AS SAYI FROM " + detayTabloAdi + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA"
                    + " AND TIPI=@TIPI AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE=@NORMALIADE";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@EVRAKSERI", evrakSeri);
                parametreEkle(komut, "@EVRAKSIRA", evrakSira);
                parametreEkle(komut, "@TIPI", alisSatisTipi);
                parametreEkle(komut, "@EVRAKTIPI", evrakTipi);
                parametreEkle(komut, "@NORMALIADE", normalIade);
                SqlDataReader oku = komut.ExecuteReader();
                if (oku.Read())
                {
                    // COUNT(*) always returns exactly one row, so the read succeeds whenever the
                    // query runs.
                    sayi = int.Parse(oku["SAYI"].ToString());
                }
                oku.Close();
                connCls.Close();
                gelenDeger = sayi;
            }
            catch (SqlException ex)
            {
                connCls.Close();
                gelenDeger = 0;
                MessageBox.Show(detayTabloAdi+ "Satır sayısı hatası" + ex.Message);
            }
            return gelenDeger;
        }

        //Yöntem
        public void evrakSilTekSatir(string detayTabloAdi, string id)
        {
            // Deletes one detail row by ID, passes the statement to clsDiger.kayitKaydet with the
            // table name, and confirms with a message box. The message also appears when no row
            // had that ID. Every exception is absorbed with nothing shown and nothing returned.
            try
            {
                connCls.Open();
                string sql = "DELETE FROM " + detayTabloAdi + " WHERE ID=@ID";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@ID", id);
                komut.ExecuteNonQuery();
                
                connCls.Close();
                // The logged text is the parameterised statement, so it holds @ID rather than the
                // row's id. The connection is already closed at this point.
                Norvelia.clsDiger.kayitKaydet(sql, detayTabloAdi);
                MessageBox.Show("SATIR Silindi.", "..::Bilgi::..");

            }
            catch
            {
                connCls.Close();

            }
        }


        //Yöntem
        public void evrakSilTekSatirRenkBedenHareketleri(string detayTabloAdi, string id)
        {
            try
            {
                connCls.Open();
                // The child table name is the detail table plus "_BEDEN_HAREKETLERI", so STOKHAR
                // gives STOKHAR_BEDEN_HAREKETLERI. Every child row whose BAGLISATIRID equals id is
                // deleted; these are the rows STOKHAR_BEDEN_HAREKETLERI_kaydet stored with that
                // bagliSatirID.
                string sql = "DELETE FROM " + detayTabloAdi + "_BEDEN_HAREKETLERI WHERE BAGLISATIRID=@BAGLISATIRID";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@BAGLISATIRID", id);
                komut.ExecuteNonQuery();
                connCls.Close();

                // Logged under the child table's name. As in evrakSilTekSatir, the message shows
                // even when nothing matched, and errors are absorbed silently.
                Norvelia.clsDiger.kayitKaydet(sql, detayTabloAdi+ "_BEDEN_HAREKETLERI");

                MessageBox.Show("SATIR Silindi.", "..::Bilgi::..");

            }
            catch
            {
                connCls.Close();

            }
        }


        //Yöntem
        public string dakikayiSaateCevir(float dakika)
        {
            // Turns a minute count into "hours:minutes" text: the minutes are added as seconds to
            // midnight of 1970-01-01, and the first two fields of the long time string are kept.
            // Example: 90.5 minutes is 5430 seconds, 01:30:30, which gives "01:30" under an
            // HH:mm:ss pattern.
            double toplamSaniye = 0;
            toplamSaniye = dakika*60;
            DateTime tarih = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            tarih = tarih.AddSeconds(toplamSaniye);
            // The output follows the current culture's long time pattern. With a 12-hour pattern,
            // 90 minutes prints as "1:30:00 AM" and gives "1:30", because the AM/PM marker goes
            // with the dropped seconds field. A pattern without a colon leaves one part, and index
            // 1 throws.
            string gelenDeger = tarih.ToLongTimeString();
            string[] gelenBolum = gelenDeger.Split(':');
            // Whole days are lost because only the time of day is printed: 1500 minutes, which is
            // 25 hours, gives "01:00".
            gelenDeger = gelenBolum[0] + ":" + gelenBolum[1];
            
            return gelenDeger;
        }



        //Yöntem
        public string dakikayiNorveliaTarihinSaatiniGoster(float dakika)
        {
            // Takes the same steps as dakikayiSaateCevir and returns the same "hours:minutes" text
            // for the same input, with whole days dropped.
            double toplamSaniye = 0;
            toplamSaniye = dakika * 60;
            DateTime tarih = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                tarih = tarih.AddSeconds(toplamSaniye);
                string gelenDeger = tarih.ToLongTimeString();
                string[] gelenBolum = gelenDeger.Split(':');
                gelenDeger = gelenBolum[0] + ":" + gelenBolum[1];
                return gelenDeger;
        }


        //Yöntem
        public string dakikayiNorveliaTariheCevir(float dakika)
        {
            // Adds the minutes to 1970-01-01 00:00:00 and returns the full date and time in the
            // current culture's general pattern. Example: 1440 minutes gives 2 January 1970 at
            // midnight.
            double toplamSaniye = 0;
            toplamSaniye = dakika*60;
            DateTime tarih = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                tarih = tarih.AddSeconds(toplamSaniye);
                string gelenDeger = tarih.ToString();
                return gelenDeger;
        }


        //Yöntem
        public bool evrakDetayKaydet(string detayTabloAdi, string satirTipi, string evrakSeri, string evrakSira, string musteriKodu, string depoKodu,
            string plasiyerKodu, int siraNo, double genelToplam, string alisSatisTipi, string girisCikisTipi, string dovizTipi, double dovizKuru, double dovizTutari,
            int iptal, string faturaid, string stokKodu, string stokAdi, string birimKodu, double miktar, double fiyat, double birimFiyat,
            double iskonto1, double iskonto2, double iskonto3, double iskonto4, double iskontom, DateTime tarih, DateTime teslimTarihi, double isk1Tutar,
            double isk2Tutar, double isk3Tutar, double isk4Tutar, double iskontomTutar, double kdvTutar, double iskontoToplam, double araToplam,
            double kdv, string irsaliyeEvrakSeri, string irsaliyeEvrakSira, DateTime irsaliyeTarihi, string evrakTipimiz, string ozelKod, bool kdvDahilmi,
            string fisno,DateTime odemeTarihi, string hedefDepo, double iadeFiyat, string aciklama, string muhasebeKodu, bool acik, bool aktarildi,
            int faturalastirildimi, bool mamulmu, string anaStokKodu, bool uretimKontrol, bool adsStokiptal, int yazdirmaSayisi, string normalIade, string sevkMusteriKodu,
            string subeKodu, string projeKodu, int stokVade, string kampanyaKodu, string iskontoKodu, string kosulKodu, double teslimMiktar, double birim2Miktar, string birim2Kodu, string bagliSiparisID
            ,string priceListRef)
        {


            // Saves one detail line and returns true on success. An empty faturaid means a new
            // line, which is INSERTed with every value bound as a parameter. Any other faturaid is
            // taken as the ID of an existing line: that row is loaded, overwritten column by
            // column and written back through a SqlCommandBuilder. A SqlException shows the table
            // name with the message and returns false; other exceptions reach the caller.
            bool gelenDeger = false;
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                // Only the exact empty string selects the INSERT; any other value, null included,
                // goes to the update path.
                if (faturaid == "")
                {

                    conn.Open();
                    // The VALUES list has 57 parameters (@p0 to @p56), then ZAMAN computed on the
                    // server as seconds from 1970-01-01 to tarih, then 11 more (@p57 to @p67), for
                    // 69 columns. Adding a column means changing the column list, one of the two
                    // parametreListesi counts and the degerler array at the same position.
                    string sql = "INSERT INTO " + detayTabloAdi + " (SATIRTIPI,STOKKODU,BIRIMKODU,MIKTAR,FIYAT,BIRIMFIYAT,ISKONTO1,ISKONTO2,ISKONTO3,ISKONTO4,ISKONTOM,TARIH," +
                    "TESLIMTARIHI,ISKONTO1TUTAR,ISKONTO2TUTAR,ISKONTO3TUTAR,ISKONTO4TUTAR,ISKONTOMTUTAR,KDVTOPLAMI,ISKONTOTOPLAMI,ARATOPLAM,KDVORANI,EVRAKSERI,EVRAKSIRA," +
                    "MUSTERIKODU,DEPOKODU,PLASIYERKODU,SIRANO,GENELTOPLAM,TIPI,GIRISCIKISTIPI,DOVIZTIPI,DOVIZKURU,DOVIZTUTARI,IPTAL,IRSALIYESERI,IRSALIYENO,IRSALIYETARIHI," +
                    "EVRAKTIPI,FISNO,ODEMETARIHI,HEDEFDEPO,IADEFIYAT,ACIKLAMA,OZELKOD,MUHASEBEKODU,ACIK,AKTARILDI,KAYITZAMANI,FATURALASTIMI,MAMULMU,ANASTOKKODU,URETIMKONTROL,ADSSTOKIPTAL,KDVDAHILMI,YAZDIRMASAYISI,NORMALIADE,ZAMAN,TESLIMMIKTAR,SUBEKODU,PROJEKODU,STOKVADE,KAMPANYAKODU,ISKONTOKODU,KOSULKODU,BIRIMMIKTAR2,BIRIMKODU2,BAGLISIPARISID,KOD2) VALUES "
                      + "(" + parametreListesi(0, 57) + ",DATEDIFF(SECOND,'1970-01-01 00:00:00','" + string.Format("{0:yyyy-MM-dd HH:mm:ss}", tarih) + "')," + parametreListesi(57, 11) + ")";
                    // Each value sits at the index of its column. Entry 48 is tarih again and
                    // fills KAYITZAMANI; entry 57, teslimMiktar, fills TESLIMMIKTAR after ZAMAN.
                    // Numbers go as four-decimal text with a dot, so 12.5 in a comma culture
                    // prints "12,5000" and is sent as "12.5000". Booleans go as "True"/"False",
                    // which SQL Server converts to bit 1/0. Dates go as "yyyy-MM-dd HH:mm:ss".
                    object[] degerler = {
                        satirTipi, stokKodu, birimKodu,
                        string.Format("{0:0.0000}", miktar).Replace(",", "."),
                        string.Format("{0:0.0000}", fiyat).Replace(",", "."),
                        string.Format("{0:0.0000}", birimFiyat).Replace(",", "."),
                        string.Format("{0:0.0000}", iskonto1).Replace(",", "."),
                        string.Format("{0:0.0000}", iskonto2).Replace(",", "."),
                        string.Format("{0:0.0000}", iskonto3).Replace(",", "."),
                        string.Format("{0:0.0000}", iskonto4).Replace(",", "."),
                        string.Format("{0:0.0000}", iskontom).Replace(",", "."),
                        string.Format("{0:yyyy-MM-dd HH:mm:ss}", tarih),
                        string.Format("{0:yyyy-MM-dd HH:mm:ss}", teslimTarihi),
                        string.Format("{0:0.0000}", isk1Tutar).Replace(",", "."),
                        string.Format("{0:0.0000}", isk2Tutar).Replace(",", "."),
                        string.Format("{0:0.0000}", isk3Tutar).Replace(",", "."),
                        string.Format("{0:0.0000}", isk4Tutar).Replace(",", "."),
                        string.Format("{0:0.0000}", iskontomTutar).Replace(",", "."),
                        string.Format("{0:0.0000}", kdvTutar).Replace(",", "."),
                        string.Format("{0:0.0000}", iskontoToplam).Replace(",", "."),
                        string.Format("{0:0.0000}", araToplam).Replace(",", "."),
                        string.Format("{0:0.0000}", kdv).Replace(",", "."),
                        evrakSeri, evrakSira, musteriKodu, depoKodu, plasiyerKodu, siraNo.ToString(),
                        string.Format("{0:0.0000}", genelToplam).Replace(",", "."),
                        alisSatisTipi, girisCikisTipi, dovizTipi,
                        string.Format("{0:0.0000}", dovizKuru).Replace(",", "."),
                        string.Format("{0:0.0000}", dovizTutari).Replace(",", "."),
                        iptal.ToString(), irsaliyeEvrakSeri, irsaliyeEvrakSira,
                        string.Format("{0:yyyy-MM-dd HH:mm:ss}", irsaliyeTarihi),
                        evrakTipimiz, fisno,
                        string.Format("{0:yyyy-MM-dd HH:mm:ss}", odemeTarihi),
                        hedefDepo,
                        string.Format("{0:0.0000}", iadeFiyat).Replace(",", "."),
                        aciklama, ozelKod, muhasebeKodu, acik.ToString(), aktarildi.ToString(),
                        string.Format("{0:yyyy-MM-dd HH:mm:ss}", tarih),
                        faturalastirildimi.ToString(), mamulmu.ToString(), anaStokKodu, uretimKontrol.ToString(), adsStokiptal.ToString(),
                        kdvDahilmi.ToString(), yazdirmaSayisi.ToString(), normalIade,
                        string.Format("{0:0.0000}", teslimMiktar).Replace(",", "."),
                        subeKodu, projeKodu, stokVade.ToString(), kampanyaKodu, iskontoKodu, kosulKodu,
                        string.Format("{0:0.0000}", birim2Miktar).Replace(",", "."),
                        birim2Kodu, bagliSiparisID, priceListRef };
                    SqlCommand komut = new SqlCommand(sql, conn);
                    // parametreleriEkle turns the 68 array entries into @p0..@p67 in order,
                    // matching the two parametreListesi calls.
                    parametreleriEkle(komut, degerler);
                    komut.ExecuteNonQuery();
                    
                    conn.Close();
                    // Only this INSERT is logged through clsDiger.kayitKaydet, with the
                    // parameterised text, after the connection is closed; the update path below
                    // logs nothing.
                    Norvelia.clsDiger.kayitKaydet(sql, detayTabloAdi);
                    gelenDeger = true;
                }
                else if (faturaid != "")
                {
                    // The adapter is given the connection string and manages its own connection,
                    // separate from conn.
                    conn.Open();
                    SqlDataAdapter myDataAdapter = new SqlDataAdapter("SELECT * FROM " + detayTabloAdi + " WHERE ID=@ID", frmGiris.connString);
                    parametreEkle(myDataAdapter.SelectCommand, "@ID", faturaid);
                    DataSet myDataSet = new DataSet("Norvelia");
                    // FillSchema brings the table's primary key into the DataTable; Rows.Find and
                    // the SqlCommandBuilder both rely on that key.
                    myDataAdapter.FillSchema(myDataSet, System.Data.SchemaType.Source, detayTabloAdi);
                    myDataAdapter.Fill(myDataSet, detayTabloAdi);

                    DataTable myDataTable = myDataSet.Tables[detayTabloAdi];
                    // Find looks up faturaid in the loaded key column. If no row has that ID,
                    // myDataRow is null and the first assignment throws a NullReferenceException,
                    // which the SqlException catch does not handle.
                    DataRow myDataRow =myDataTable.Rows.Find(faturaid);



                    // Only the listed columns change. SATIRTIPI, KAYITZAMANI and ZAMAN keep their
                    // stored values, while GUNCELLEMEZAMANI is set further down.
                    myDataRow["STOKKODU"] = stokKodu;

                    myDataRow["BIRIMKODU"] = birimKodu;

                    myDataRow["MIKTAR"] = string.Format("{0:0.0000}", miktar);

                    myDataRow["TARIH"] = string.Format("{0:yyyy-MM-dd HH:mm:ss}", tarih);

                    myDataRow["IRSALIYESERI"] = irsaliyeEvrakSeri;

                    myDataRow["IRSALIYENO"] = irsaliyeEvrakSira;

                    myDataRow["IRSALIYETARIHI"] = string.Format("{0:yyyy-MM-dd HH:mm:ss}", irsaliyeTarihi);

                    myDataRow["TESLIMTARIHI"] = string.Format("{0:yyyy-MM-dd HH:mm:ss}", teslimTarihi);

                    myDataRow["ODEMETARIHI"] = string.Format("{0:yyyy-MM-dd HH:mm:ss}", odemeTarihi);

                    // Prices are rounded to frmGiris.virguldenSonraKacHaneFiyat places and then
                    // printed with four decimals, so 3.14159 at 2 places becomes "3.1400". Unlike
                    // the INSERT, these strings keep the current culture's separator and no comma
                    // is replaced.
                    myDataRow["FIYAT"] = string.Format("{0:0.0000}", Math.Round(fiyat, frmGiris.virguldenSonraKacHaneFiyat));

                    myDataRow["BIRIMFIYAT"] = string.Format("{0:0.0000}", Math.Round(birimFiyat, frmGiris.virguldenSonraKacHaneFiyat));

                    myDataRow["ISKONTO1"] = string.Format("{0:0.0000}", iskonto1);

                    myDataRow["ISKONTO2"] = string.Format("{0:0.0000}", iskonto2);

                    myDataRow["ISKONTO3"] = string.Format("{0:0.0000}", iskonto3);

                    myDataRow["ISKONTO4"] = string.Format("{0:0.0000}", iskonto4);

                    myDataRow["ISKONTOM"] = string.Format("{0:0.0000}", iskontom);

                    // Discount amounts, VAT, subtotal and total are rounded to 2 places here. The
                    // rates ISKONTO1..4, ISKONTOM and KDVORANI are printed with four decimals and
                    // not rounded first.
                    myDataRow["ISKONTO1TUTAR"] = string.Format("{0:0.0000}", Math.Round(isk1Tutar, 2));

                    myDataRow["ISKONTO2TUTAR"] = string.Format("{0:0.0000}", Math.Round(isk2Tutar, 2));

                    myDataRow["ISKONTO3TUTAR"] = string.Format("{0:0.0000}", Math.Round(isk3Tutar, 2));

                    myDataRow["ISKONTO4TUTAR"] = string.Format("{0:0.0000}", Math.Round(isk4Tutar, 2));

                    myDataRow["ISKONTOMTUTAR"] = string.Format("{0:0.0000}", Math.Round(iskontomTutar, 2));

                    myDataRow["KDVTOPLAMI"] = string.Format("{0:0.0000}", Math.Round(kdvTutar, 2));

                    myDataRow["ISKONTOTOPLAMI"] = string.Format("{0:0.0000}", Math.Round(iskontoToplam, 2));

                    myDataRow["ARATOPLAM"] = string.Format("{0:0.0000}", Math.Round(araToplam, 2));

                    myDataRow["KDVORANI"] = string.Format("{0:0.0000}", kdv);

                    myDataRow["EVRAKSERI"] = evrakSeri;

                    myDataRow["EVRAKSIRA"] = evrakSira;

                    myDataRow["MUSTERIKODU"] = musteriKodu;

                    myDataRow["DEPOKODU"] = depoKodu;

                    myDataRow["PLASIYERKODU"] = plasiyerKodu;

                    myDataRow["SIRANO"] = siraNo;

                    myDataRow["GENELTOPLAM"] =string.Format("{0:0.0000}", Math.Round(genelToplam,2));

                    myDataRow["TIPI"] = alisSatisTipi;

                    myDataRow["GIRISCIKISTIPI"] = girisCikisTipi;

                    myDataRow["DOVIZTIPI"] = dovizTipi;

                    // The exchange rate keeps 4 places and the currency amount 2.
                    myDataRow["DOVIZKURU"] = string.Format("{0:0.0000}", Math.Round(dovizKuru,4));

                    myDataRow["DOVIZTUTARI"] = string.Format("{0:0.0000}", Math.Round(dovizTutari,2));

                    myDataRow["IPTAL"] = iptal;

                    myDataRow["EVRAKTIPI"] = evrakTipimiz;

                    myDataRow["FISNO"] = fisno;

                    myDataRow["HEDEFDEPO"] = hedefDepo;

                    myDataRow["IADEFIYAT"] = string.Format("{0:0.0000}", iadeFiyat);

                    myDataRow["ACIKLAMA"] = aciklama;

                    myDataRow["OZELKOD"] = ozelKod;

                    myDataRow["MUHASEBEKODU"] = muhasebeKodu;

                    myDataRow["ACIK"] = acik;

                    myDataRow["AKTARILDI"] = aktarildi;

                    // GUNCELLEMEZAMANI is written only on this path, with the local clock.
                    myDataRow["GUNCELLEMEZAMANI"] = string.Format("{0:yyyy-MM-dd HH:mm:ss}", DateTime.Now);

                    myDataRow["FATURALASTIMI"] = faturalastirildimi;

                    myDataRow["MAMULMU"] = mamulmu;

                    myDataRow["ANASTOKKODU"] = anaStokKodu;

                    myDataRow["URETIMKONTROL"] = uretimKontrol;

                    myDataRow["ADSSTOKIPTAL"] = adsStokiptal;

                    myDataRow["KDVDAHILMI"] = kdvDahilmi;

                    myDataRow["YAZDIRMASAYISI"] = yazdirmaSayisi;

                    myDataRow["NORMALIADE"] = normalIade;

                    myDataRow["PROJEKODU"] = projeKodu;

                    myDataRow["SUBEKODU"] = subeKodu;

                    myDataRow["KAMPANYAKODU"] = kampanyaKodu;

                    myDataRow["ISKONTOKODU"] = iskontoKodu;

                    myDataRow["KOSULKODU"] = kosulKodu;

                    myDataRow["STOKVADE"] = stokVade;

                    myDataRow["TESLIMMIKTAR"] = teslimMiktar;

                    myDataRow["BIRIMMIKTAR2"] = birim2Miktar;

                    myDataRow["BIRIMKODU2"] = birim2Kodu;

                    myDataRow["BAGLISIPARISID"] = bagliSiparisID;

                    myDataRow["KOD2"] = priceListRef;            
                    
                    // The builder derives the UPDATE from the SELECT * command and the loaded key.
                    // Creating it attaches the generated command to the adapter, so it must exist
                    // before Update is called.
                    SqlCommandBuilder myCommandBuilder = new SqlCommandBuilder(myDataAdapter);
                    // Update sends only the modified row, matched on its key.
                    myDataAdapter.Update(myDataSet, detayTabloAdi);
                    
                    conn.Close();
                    gelenDeger = true;
                }
            }
            catch (SqlException ex)
            {
                conn.Close();
                MessageBox.Show(detayTabloAdi + " Kaydet" + ex.Message);
                gelenDeger = false;
            }
            return gelenDeger;
        }








        //kdv dahil fiyat eklendi
        public bool evrakDetayKaydet(string detayTabloAdi, string satirTipi, string evrakSeri, string evrakSira, string musteriKodu, string depoKodu,
            string plasiyerKodu, int siraNo, double genelToplam, string alisSatisTipi, string girisCikisTipi, string dovizTipi, double dovizKuru, double dovizTutari,
            int iptal, string faturaid, string stokKodu, string stokAdi, string birimKodu, double miktar, double fiyat, double birimFiyat,
            double iskonto1, double iskonto2, double iskonto3, double iskonto4, double iskontom, DateTime tarih, DateTime teslimTarihi, double isk1Tutar,
            double isk2Tutar, double isk3Tutar, double isk4Tutar, double iskontomTutar, double kdvTutar, double iskontoToplam, double araToplam,
            double kdv, string irsaliyeEvrakSeri, string irsaliyeEvrakSira, DateTime irsaliyeTarihi, string evrakTipimiz, string ozelKod, bool kdvDahilmi,
            string fisno, DateTime odemeTarihi, string hedefDepo, double iadeFiyat, string aciklama, string muhasebeKodu, bool acik, bool aktarildi,
            int faturalastirildimi, bool mamulmu, string anaStokKodu, bool uretimKontrol, bool adsStokiptal, int yazdirmaSayisi, string normalIade, string sevkMusteriKodu,
            string subeKodu, string projeKodu, int stokVade, string kampanyaKodu, string iskontoKodu, string kosulKodu, double teslimMiktar, double birim2Miktar, string birim2Kodu, string bagliSiparisID
            , string priceListRef, double kdvDahilFiyati, double kdvDahilGenelToplam)
        {


            // Follows the same insert-or-update flow as the overload above, with two extra
            // columns, KDVDAHILFIYATI and KDVDAHILGENELTOPLAM. In both paths FIYAT and BIRIMFIYAT
            // are not taken from fiyat and birimFiyat; both are computed as kdvDahilGenelToplam
            // divided by miktar.
            bool gelenDeger = false;
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                if (faturaid == "")
                {

                    conn.Open();
                    // Here the second parametreListesi covers 13 parameters, @p57 to @p69, because
                    // the two extra columns follow KOD2; the 57 before ZAMAN are unchanged.
                    string sql = "INSERT INTO " + detayTabloAdi + " (SATIRTIPI,STOKKODU,BIRIMKODU,MIKTAR,FIYAT,BIRIMFIYAT,ISKONTO1,ISKONTO2,ISKONTO3,ISKONTO4,ISKONTOM,TARIH," +
                    "TESLIMTARIHI,ISKONTO1TUTAR,ISKONTO2TUTAR,ISKONTO3TUTAR,ISKONTO4TUTAR,ISKONTOMTUTAR,KDVTOPLAMI,ISKONTOTOPLAMI,ARATOPLAM,KDVORANI,EVRAKSERI,EVRAKSIRA," +
                    "MUSTERIKODU,DEPOKODU,PLASIYERKODU,SIRANO,GENELTOPLAM,TIPI,GIRISCIKISTIPI,DOVIZTIPI,DOVIZKURU,DOVIZTUTARI,IPTAL,IRSALIYESERI,IRSALIYENO,IRSALIYETARIHI," +
                    "EVRAKTIPI,FISNO,ODEMETARIHI,HEDEFDEPO,IADEFIYAT,ACIKLAMA,OZELKOD,MUHASEBEKODU,ACIK,AKTARILDI,KAYITZAMANI,FATURALASTIMI,MAMULMU,ANASTOKKODU,URETIMKONTROL,ADSSTOKIPTAL,KDVDAHILMI,YAZDIRMASAYISI,NORMALIADE,ZAMAN,TESLIMMIKTAR,SUBEKODU,PROJEKODU,STOKVADE,KAMPANYAKODU,ISKONTOKODU,KOSULKODU,BIRIMMIKTAR2,BIRIMKODU2,BAGLISIPARISID,KOD2,KDVDAHILFIYATI,KDVDAHILGENELTOPLAM) VALUES "
                      + "(" + parametreListesi(0, 57) + ",DATEDIFF(SECOND,'1970-01-01 00:00:00','" + string.Format("{0:yyyy-MM-dd HH:mm:ss}", tarih) + "')," + parametreListesi(57, 13) + ")";
                    // Example: kdvDahilGenelToplam 118 and miktar 10 give "11.8000" for both FIYAT
                    // and BIRIMFIYAT. A miktar of 0 gives an infinite or NaN quotient whose text a
                    // numeric column won't accept, so the INSERT raises a SqlException and the
                    // method returns false.
                    object[] degerler = {
                        satirTipi, stokKodu, birimKodu,
                        string.Format("{0:0.0000}", miktar).Replace(",", "."),
                        string.Format("{0:0.0000}", (kdvDahilGenelToplam/miktar)).Replace(",", "."),
                        string.Format("{0:0.0000}", (kdvDahilGenelToplam / miktar)).Replace(",", "."),
                        string.Format("{0:0.0000}", iskonto1).Replace(",", "."),
                        string.Format("{0:0.0000}", iskonto2).Replace(",", "."),
                        string.Format("{0:0.0000}", iskonto3).Replace(",", "."),
                        string.Format("{0:0.0000}", iskonto4).Replace(",", "."),
                        string.Format("{0:0.0000}", iskontom).Replace(",", "."),
                        string.Format("{0:yyyy-MM-dd HH:mm:ss}", tarih),
                        string.Format("{0:yyyy-MM-dd HH:mm:ss}", teslimTarihi),
                        string.Format("{0:0.0000}", isk1Tutar).Replace(",", "."),
                        string.Format("{0:0.0000}", isk2Tutar).Replace(",", "."),
                        string.Format("{0:0.0000}", isk3Tutar).Replace(",", "."),
                        string.Format("{0:0.0000}", isk4Tutar).Replace(",", "."),
                        string.Format("{0:0.0000}", iskontomTutar).Replace(",", "."),
                        string.Format("{0:0.0000}", kdvTutar).Replace(",", "."),
                        string.Format("{0:0.0000}", iskontoToplam).Replace(",", "."),
                        string.Format("{0:0.0000}", araToplam).Replace(",", "."),
                        string.Format("{0:0.0000}", kdv).Replace(",", "."),
                        evrakSeri, evrakSira, musteriKodu, depoKodu, plasiyerKodu, siraNo.ToString(),
                        string.Format("{0:0.0000}", genelToplam).Replace(",", "."),
                        alisSatisTipi, girisCikisTipi, dovizTipi,
                        string.Format("{0:0.0000}", dovizKuru).Replace(",", "."),
                        string.Format("{0:0.0000}", dovizTutari).Replace(",", "."),
                        iptal.ToString(), irsaliyeEvrakSeri, irsaliyeEvrakSira,
                        string.Format("{0:yyyy-MM-dd HH:mm:ss}", irsaliyeTarihi),
                        evrakTipimiz, fisno,
                        string.Format("{0:yyyy-MM-dd HH:mm:ss}", odemeTarihi),
                        hedefDepo,
                        string.Format("{0:0.0000}", iadeFiyat).Replace(",", "."),
                        aciklama, ozelKod, muhasebeKodu, acik.ToString(), aktarildi.ToString(),
                        string.Format("{0:yyyy-MM-dd HH:mm:ss}", tarih),
                        faturalastirildimi.ToString(), mamulmu.ToString(), anaStokKodu, uretimKontrol.ToString(), adsStokiptal.ToString(),
                        kdvDahilmi.ToString(), yazdirmaSayisi.ToString(), normalIade,
                        string.Format("{0:0.0000}", teslimMiktar).Replace(",", "."),
                        subeKodu, projeKodu, stokVade.ToString(), kampanyaKodu, iskontoKodu, kosulKodu,
                        string.Format("{0:0.0000}", birim2Miktar).Replace(",", "."),
                        birim2Kodu, bagliSiparisID, priceListRef,
                        kdvDahilFiyati.ToString().Replace(",", "."),
                        kdvDahilGenelToplam.ToString().Replace(",", ".") };
                    // The last two entries of the array use plain ToString instead of the
                    // four-decimal format, so they carry every digit the double prints, with a
                    // comma replaced. No kayitKaydet call follows this INSERT.
                    SqlCommand komut = new SqlCommand(sql, conn);
                    parametreleriEkle(komut, degerler);
                    komut.ExecuteNonQuery();

                    conn.Close();
                
                    gelenDeger = true;
                }
                else if (faturaid != "")
                {
                    conn.Open();
                    SqlDataAdapter myDataAdapter = new SqlDataAdapter("SELECT * FROM " + detayTabloAdi + " WHERE ID=@ID", frmGiris.connString);
                    parametreEkle(myDataAdapter.SelectCommand, "@ID", faturaid);
                    DataSet myDataSet = new DataSet("Norvelia");
                    myDataAdapter.FillSchema(myDataSet, System.Data.SchemaType.Source, detayTabloAdi);
                    myDataAdapter.Fill(myDataSet, detayTabloAdi);

                    DataTable myDataTable = myDataSet.Tables[detayTabloAdi];
                    DataRow myDataRow = myDataTable.Rows.Find(faturaid);



                    myDataRow["STOKKODU"] = stokKodu;

                    myDataRow["BIRIMKODU"] = birimKodu;

                    myDataRow["MIKTAR"] = string.Format("{0:0.0000}", miktar);

                    myDataRow["TARIH"] = string.Format("{0:yyyy-MM-dd HH:mm:ss}", tarih);

                    myDataRow["IRSALIYESERI"] = irsaliyeEvrakSeri;

                    myDataRow["IRSALIYENO"] = irsaliyeEvrakSira;

                    myDataRow["IRSALIYETARIHI"] = string.Format("{0:yyyy-MM-dd HH:mm:ss}", irsaliyeTarihi);

                    myDataRow["TESLIMTARIHI"] = string.Format("{0:yyyy-MM-dd HH:mm:ss}", teslimTarihi);

                    myDataRow["ODEMETARIHI"] = string.Format("{0:yyyy-MM-dd HH:mm:ss}", odemeTarihi);

                    // FIYAT and BIRIMFIYAT get the raw double quotient, not a formatted string, so
                    // no rounding applies to them on this path.
                    myDataRow["FIYAT"] = (kdvDahilGenelToplam/miktar);

                    myDataRow["BIRIMFIYAT"] = (kdvDahilGenelToplam / miktar);

                    // The tax-inclusive price and total are rounded to 2 places and then printed
                    // with four decimals.
                    myDataRow["KDVDAHILFIYATI"] = string.Format("{0:0.0000}", Math.Round(kdvDahilFiyati,2));
                    myDataRow["KDVDAHILGENELTOPLAM"] = string.Format("{0:0.0000}", Math.Round(kdvDahilGenelToplam, 2));


                    myDataRow["ISKONTO1"] = string.Format("{0:0.0000}", iskonto1);

                    myDataRow["ISKONTO2"] = string.Format("{0:0.0000}", iskonto2);

                    myDataRow["ISKONTO3"] = string.Format("{0:0.0000}", iskonto3);

                    myDataRow["ISKONTO4"] = string.Format("{0:0.0000}", iskonto4);

                    myDataRow["ISKONTOM"] = string.Format("{0:0.0000}", iskontom);

                    // This overload rounds amounts to 5 places, but the "0.0000" format then
                    // prints only 4, so the stored text ends up at four: 1.234567 rounds to
                    // 1.23457 and prints as "1.2346".
                    myDataRow["ISKONTO1TUTAR"] = string.Format("{0:0.0000}", Math.Round(isk1Tutar, 5));

                    myDataRow["ISKONTO2TUTAR"] = string.Format("{0:0.0000}", Math.Round(isk2Tutar, 5));

                    myDataRow["ISKONTO3TUTAR"] = string.Format("{0:0.0000}", Math.Round(isk3Tutar, 5));

                    myDataRow["ISKONTO4TUTAR"] = string.Format("{0:0.0000}", Math.Round(isk4Tutar, 5));

                    myDataRow["ISKONTOMTUTAR"] = string.Format("{0:0.0000}", Math.Round(iskontomTutar, 5));

                    myDataRow["KDVTOPLAMI"] = string.Format("{0:0.0000}", Math.Round(kdvTutar, 5));

                    myDataRow["ISKONTOTOPLAMI"] = string.Format("{0:0.0000}", Math.Round(iskontoToplam, 5));

                    myDataRow["ARATOPLAM"] = string.Format("{0:0.0000}", Math.Round(araToplam, 5));

                    myDataRow["KDVORANI"] = string.Format("{0:0.0000}", kdv);

                    myDataRow["EVRAKSERI"] = evrakSeri;

                    myDataRow["EVRAKSIRA"] = evrakSira;

                    myDataRow["MUSTERIKODU"] = musteriKodu;

                    myDataRow["DEPOKODU"] = depoKodu;

                    myDataRow["PLASIYERKODU"] = plasiyerKodu;

                    myDataRow["SIRANO"] = siraNo;

                    myDataRow["GENELTOPLAM"] = string.Format("{0:0.0000}", Math.Round(genelToplam, 5));

                    myDataRow["TIPI"] = alisSatisTipi;

                    myDataRow["GIRISCIKISTIPI"] = girisCikisTipi;

                    myDataRow["DOVIZTIPI"] = dovizTipi;

                    myDataRow["DOVIZKURU"] = string.Format("{0:0.0000}", Math.Round(dovizKuru, 4));

                    myDataRow["DOVIZTUTARI"] = string.Format("{0:0.0000}", Math.Round(dovizTutari, 5));

                    myDataRow["IPTAL"] = iptal;

                    myDataRow["EVRAKTIPI"] = evrakTipimiz;

                    myDataRow["FISNO"] = fisno;

                    myDataRow["HEDEFDEPO"] = hedefDepo;

                    myDataRow["IADEFIYAT"] = string.Format("{0:0.0000}", iadeFiyat);

                    myDataRow["ACIKLAMA"] = aciklama;

                    myDataRow["OZELKOD"] = ozelKod;

                    myDataRow["MUHASEBEKODU"] = muhasebeKodu;

                    myDataRow["ACIK"] = acik;

                    myDataRow["AKTARILDI"] = aktarildi;

                    myDataRow["GUNCELLEMEZAMANI"] = string.Format("{0:yyyy-MM-dd HH:mm:ss}", DateTime.Now);

                    myDataRow["FATURALASTIMI"] = faturalastirildimi;

                    myDataRow["MAMULMU"] = mamulmu;

                    myDataRow["ANASTOKKODU"] = anaStokKodu;

                    myDataRow["URETIMKONTROL"] = uretimKontrol;

                    myDataRow["ADSSTOKIPTAL"] = adsStokiptal;

                    myDataRow["KDVDAHILMI"] = kdvDahilmi;

                    myDataRow["YAZDIRMASAYISI"] = yazdirmaSayisi;

                    myDataRow["NORMALIADE"] = normalIade;

                    myDataRow["PROJEKODU"] = projeKodu;

                    myDataRow["SUBEKODU"] = subeKodu;

                    myDataRow["KAMPANYAKODU"] = kampanyaKodu;

                    myDataRow["ISKONTOKODU"] = iskontoKodu;

                    myDataRow["KOSULKODU"] = kosulKodu;

                    myDataRow["STOKVADE"] = stokVade;

                    myDataRow["TESLIMMIKTAR"] = teslimMiktar;

                    myDataRow["BIRIMMIKTAR2"] = birim2Miktar;

                    myDataRow["BIRIMKODU2"] = birim2Kodu;

                    myDataRow["BAGLISIPARISID"] = bagliSiparisID;

                    myDataRow["KOD2"] = priceListRef;

                    SqlCommandBuilder myCommandBuilder = new SqlCommandBuilder(myDataAdapter);
                    myDataAdapter.Update(myDataSet, detayTabloAdi);
                   
                    conn.Close();
                    gelenDeger = true;
                }
            }
            catch (SqlException ex)
            {
                conn.Close();
                MessageBox.Show(detayTabloAdi + " Kaydet" + ex.Message);
                gelenDeger = false;
            }
            return gelenDeger;
        }




        
        // Yöntem
        public bool faturaMasterVarmi(string masterTabloAdi, string evrakSeri, string evrakSira, string alisSatisTipi,
            string evrakTipi, string normalIade)
        {
            // Reports whether at least one master row carries this five-part document key,
            // counting cancelled rows too. A SqlException gives false after a message, which
            // callers such as faturaMasterKaydet treat the same as "not found".
            bool geriGelenDeger = false;
            int rakam = 0;
            try
            {
                connCls.Open();
                String sql = "SELECT COUNT(*) AS SAYI FROM " + masterTabloAdi + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND TIPI=@TIPI" +
                    " AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE=@NORMALIADE";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@EVRAKSERI", evrakSeri);
                parametreEkle(komut, "@EVRAKSIRA", evrakSira);
                parametreEkle(komut, "@TIPI", alisSatisTipi);
                parametreEkle(komut, "@EVRAKTIPI", evrakTipi);
                parametreEkle(komut, "@NORMALIADE", normalIade);
                SqlDataReader oku = komut.ExecuteReader();
                if (oku.Read())
                {
                    rakam = int.Parse(oku["SAYI"].ToString());
                }
                if (rakam > 0) geriGelenDeger = true;
                else geriGelenDeger = false;
                connCls.Close();
            }
            catch (SqlException ex)
            {
                connCls.Close();
                geriGelenDeger = false;
                MessageBox.Show(masterTabloAdi + " Varmı Hatası" + ex.Message);
            }
            return geriGelenDeger;
        }



        //Yöntem
        public string faturaMasteridBul(string masterTabloAdi, string evrakSeri, string evrakSira, string alisSatisTipi,
            string evrakTipi, string normalIade)
        {
            // Returns the ID of one master row with this key as text, or "" when none matches or
            // anything fails, with a message box on failure. TOP(1) has no ORDER BY, so with
            // duplicate keys the row chosen is whichever the server returns first.
            string geriDegenDeger = "";
            try
            {
                connCls.Open();
                String sql = "SELECT TOP(1) ID FROM " + masterTabloAdi + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND TIPI=@TIPI" +
                    " AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE=@NORMALIADE";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@EVRAKSERI", evrakSeri);
                parametreEkle(komut, "@EVRAKSIRA", evrakSira);
                parametreEkle(komut, "@TIPI", alisSatisTipi);
                parametreEkle(komut, "@EVRAKTIPI", evrakTipi);
                parametreEkle(komut, "@NORMALIADE", normalIade);
                SqlDataReader oku = komut.ExecuteReader();
                if (oku.Read())
                {
                    geriDegenDeger = oku["ID"].ToString();
                }
                oku.Close();
                connCls.Close();
            }
            catch
            {
                connCls.Close();
                MessageBox.Show(masterTabloAdi + " ID Bulma hatası");
            }
            return geriDegenDeger;
        }

        //Yöntem
        public bool evrakDahaOnceBaglanmismi(string evrakSeri, string evrakSira, string baglananEvrakTipi, string bagliEvrakSeri,
            string bagliEvrakSira, string baglananEvraginMusteriKodu, string evrakTipi, string normalIade)
        {
            // Checks EVRAKBAGLAMA for a link between the document (evrakSeri, evrakSira,
            // evrakTipi) and the linked one (bagliEvrakSeri, bagliEvrakSira, baglananEvrakTipi,
            // baglananEvraginMusteriKodu) under the given NORMALIADE. The starting true is always
            // replaced: a count above 0 gives true and 0 gives false.
            bool deger = true;
            int rakamGeriDondur = 0;
            try
            {
                connCls.Open();
                String sql = "SELECT COUNT(*) AS SAYI FROM EVRAKBAGLAMA WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND EVRAKTIPI=@EVRAKTIPI" +
                    " AND BAGLIEVRAKSERI=@BAGLIEVRAKSERI AND BAGLIEVRAKSIRA=@BAGLIEVRAKSIRA" +
                    " AND BAGLIMUSTERIKODU=@BAGLIMUSTERIKODU AND BAGLANANEVRAKTIPI=@BAGLANANEVRAKTIPI AND NORMALIADE=@NORMALIADE";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@EVRAKSERI", evrakSeri);
                parametreEkle(komut, "@EVRAKSIRA", evrakSira);
                parametreEkle(komut, "@EVRAKTIPI", evrakTipi);
                parametreEkle(komut, "@BAGLIEVRAKSERI", bagliEvrakSeri);
                parametreEkle(komut, "@BAGLIEVRAKSIRA", bagliEvrakSira);
                parametreEkle(komut, "@BAGLIMUSTERIKODU", baglananEvraginMusteriKodu);
                parametreEkle(komut, "@BAGLANANEVRAKTIPI", baglananEvrakTipi);
                parametreEkle(komut, "@NORMALIADE", normalIade);
                SqlDataReader oku = komut.ExecuteReader();
                if (oku.Read())
                {
                    rakamGeriDondur = int.Parse(oku["SAYI"].ToString());
                }
                if (rakamGeriDondur > 0) deger = true;
                else deger = false;
                connCls.Close();
            }
            catch (SqlException ex)
            {
                connCls.Close();
                // A query failure answers false after a message, so bagliEvrakKaydet then takes
                // its INSERT path.
                deger = false;
                MessageBox.Show("EVRAKBAGLAMA Varmı Hatası" + ex.Message);
            }
            return deger;
        }





        //Yöntem
        /// <summary>
        /// Kayıt Edilmiş Evrağın Teslim Miktarının Yazdırlması
        /// Parametre : Evrak Seri, EvrakSira,baglananEvrakTipi,bagliEvrakSeri,bagliEvrakSira,baglananEvraginMusteriKodu
        /// </summary>   
        public void stokTeslimMiktarlariniYaz(string evrakSeri, string evrakSira, string baglananEvrakTipi, string bagliEvrakSeri,
            string bagliEvrakSira, string baglananEvraginMusteriKodu, string evrakTipi, string normalIade)
        {
            // Adds the quantities of a saved document to the delivered quantity of the document it
            // is linked to. For each line of the source document it issues one UPDATE that raises
            // TESLIMMIKTAR on the target lines with the same STOKKODU. Running it twice for the
            // same pair adds the quantities twice.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            string sql = "";
            try
            {
                conn.Open();
                String altDetaySql = "";
                String anaDetaySql = "";
                // SIPARIS documents keep their lines in SIPARISDETAY, and every other type is read
                // from STOKHAR; the same rule picks the target table from baglananEvrakTipi below.
                if (evrakTipi == "SIPARIS")
                {
                    anaDetaySql = "SIPARISDETAY";
                }
                else
                {
                    anaDetaySql = "STOKHAR";
                }

                if (baglananEvrakTipi == "SIPARIS")
                {
                    altDetaySql = "SIPARISDETAY";
                }
                else
                {
                    altDetaySql = "STOKHAR";
                }



                // Source lines are selected by the source key and by baglananEvraginMusteriKodu,
                // and the UPDATE matches the same customer code on the target, so both documents
                // must belong to that customer.
                sql = "SELECT * FROM " + anaDetaySql + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE=@NORMALIADE AND MUSTERIKODU=@MUSTERIKODU";
                SqlCommand komut = new SqlCommand(sql, conn);
                parametreEkle(komut, "@EVRAKSERI", evrakSeri);
                parametreEkle(komut, "@EVRAKSIRA", evrakSira);
                parametreEkle(komut, "@EVRAKTIPI", evrakTipi);
                parametreEkle(komut, "@NORMALIADE", normalIade);
                parametreEkle(komut, "@MUSTERIKODU", baglananEvraginMusteriKodu);
                SqlDataReader oku = komut.ExecuteReader();
                while (oku.Read())
                {
                    // The quantity is spliced into the text as a float with a comma turned into a
                    // dot, and the key values are bound as @p0..@p5. Example: source lines of
                    // stock K with MIKTAR 3 and 2 give two UPDATEs, so every target line of K
                    // gains 5 in all; if the target has two lines of K, each of them gains 5.
                    string uygulanacakSql = string.Concat(new object[] { "UPDATE ", altDetaySql, " SET TESLIMMIKTAR=TESLIMMIKTAR + ", float.Parse(oku["MIKTAR"].ToString()).ToString().Replace(",", "."), " WHERE STOKKODU=@p0 AND EVRAKSERI=@p1 AND EVRAKSIRA=@p2 AND EVRAKTIPI=@p3 AND NORMALIADE=@p4 AND MUSTERIKODU=@p5" });
                    // sqlCalistir opens its own connection, so the UPDATE can run while the reader
                    // keeps conn busy. A SqlException in it is handled inside sqlCalistir, and the
                    // loop goes on with the next line.
                    sqlCalistir(uygulanacakSql, false, new object[] { oku["STOKKODU"].ToString(), bagliEvrakSeri, bagliEvrakSira, baglananEvrakTipi, normalIade, baglananEvraginMusteriKodu });
                }
                oku.Close();
                
                conn.Close();
            }
            catch (SqlException ex)
            {
                conn.Close();
                Norvelia.clsDiger.sqlExceptionGoster(ex, sql, "Siparis Teslim Miktar", "clsFaturaTek");
            }
        }








        //Yöntem
        /// <summary>
        /// Evrak Baglama Metodu
        /// Evrak daha önce bağlanmamışsa EVRAKBAGLAMA tablosuna ekler, bağlanmışsa ödenen tutarı günceller.
        /// </summary>
        /// <param name="evrakSeri"></param>
        /// <param name="evrakSira"></param>
        /// <param name="baglananEvrakTipi">HEDEF TABLO</param>
        /// <param name="bagliEvrakSeri"></param>
        /// <param name="bagliEvrakSira"></param>
        /// <param name="baglananEvraginMusteriKodu"></param>
        /// <param name="evrakTipi">KAYNAK TABLO</param>
        public void bagliEvrakKaydet(string evrakSeri, string evrakSira, string baglananEvrakTipi, string bagliEvrakSeri,
            string bagliEvrakSira, string baglananEvraginMusteriKodu, string evrakTipi, string normalIade, float odenenTutar)
        {
            try
            {
                // The existence check matches all eight columns, NORMALIADE included, and decides
                // between adding a new link and adding to the paid amount of the existing one.
                if (evrakDahaOnceBaglanmismi(evrakSeri, evrakSira, baglananEvrakTipi, bagliEvrakSeri,
                                bagliEvrakSira, baglananEvraginMusteriKodu, evrakTipi, normalIade) == false)
                {
                    // A new link is nine columns, @p0..@p8. evrakTipi goes third into EVRAKTIPI
                    // and baglananEvrakTipi seventh into BAGLANANEVRAKTIPI, in the same pairing
                    // the existence check filters on.
                    string uygulanacakSql = "INSERT INTO EVRAKBAGLAMA (EVRAKSERI,EVRAKSIRA,EVRAKTIPI,BAGLIEVRAKSERI,BAGLIEVRAKSIRA,BAGLIMUSTERIKODU,BAGLANANEVRAKTIPI,NORMALIADE,ODENENTUTAR) VALUES (" + parametreListesi(0, 9) + ")";
                    sqlCalistir(uygulanacakSql, false, new object[] { evrakSeri, evrakSira, evrakTipi, bagliEvrakSeri, bagliEvrakSira, baglananEvraginMusteriKodu, baglananEvrakTipi, normalIade, odenenTutar.ToString().Replace(",", ".") });
                }
                else
                {
                    string uygulanacakSql;
                    // For an existing link a zero amount changes nothing, while any other amount,
                    // negative ones included, is added to ODENENTUTAR. Example: stored 100 plus
                    // 25.5 gives 125.5.
                    if (odenenTutar != 0.0f)
                    {
                        // The UPDATE matches on seven columns and, unlike the existence check, has
                        // no NORMALIADE condition in its WHERE clause.
                        uygulanacakSql = string.Concat(new object[] { "UPDATE EVRAKBAGLAMA SET ODENENTUTAR=ODENENTUTAR +", odenenTutar.ToString().Replace(",", "."), " WHERE EVRAKSERI=@p0 AND EVRAKSIRA=@p1 AND BAGLIEVRAKSERI=@p2 AND BAGLIEVRAKSIRA=@p3 AND BAGLIMUSTERIKODU=@p4 AND EVRAKTIPI=@p5 AND BAGLANANEVRAKTIPI=@p6" });
                        sqlCalistir(uygulanacakSql, false, new object[] { evrakSeri, evrakSira, bagliEvrakSeri, bagliEvrakSira, baglananEvraginMusteriKodu, evrakTipi, baglananEvrakTipi });
                    }
                }
            }
            catch
            {
            }
        }











        //Yöntem
        /// <param name="evrakSeri"></param>
        /// <param name="evrakSira"></param>
        /// <param name="baglananEvrakTipi"></param>
        /// <param name="bagliEvrakSeri"></param>
        /// <param name="bagliEvrakSira"></param>
        /// <param name="baglananEvraginMusteriKodu"></param>
        /// <param name="evrakTipi"></param>
        public void evragaBagliSatirlerinTeslimMiktarlariniGuncelle(string evrakSeri, string evrakSira, string baglananEvrakTipi,
            string bagliEvrakSeri, string bagliEvrakSira, string baglananEvraginMusteriKodu, string evrakTipi, string normalIade)
        {
            try
            {
                if (evrakDahaOnceBaglanmismi(evrakSeri, evrakSira, baglananEvrakTipi, bagliEvrakSeri,
                           bagliEvrakSira, baglananEvraginMusteriKodu, evrakTipi, normalIade) == false)
                {
                }

            }
            catch
            {
            }
        }


        public bool tersHareketiVarmi(string musteriKodu, string evrakSeri, string evrakSira, string hareketTuruTers, string gelenTabloMaster)
        {
            // Reports whether the movement table holds an active TAHSILAT row of movement type
            // hareketTuruTers for this customer and document. The filter fixes IPTAL=0 and
            // NORMALIADE='NORMAL', and the sequence column here is EVRAKSIRANO. One matching row
            // is enough; any exception, not only SqlException, returns false silently.
            bool gelenDegerBool = false;
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                String sql = "SELECT * FROM " + gelenTabloMaster + " WHERE EVRAKTIPI='TAHSILAT' AND HAREKETTURU=@HAREKETTURU" +
               " AND EVRAKSERI=@EVRAKSERI AND EVRAKSIRANO=@EVRAKSIRANO AND IPTAL=0 AND NORMALIADE='NORMAL' AND MUSTERIKODU=@MUSTERIKODU";
                SqlCommand komut = new SqlCommand(sql, conn);
                parametreEkle(komut, "@HAREKETTURU", hareketTuruTers);
                parametreEkle(komut, "@EVRAKSERI", evrakSeri);
                parametreEkle(komut, "@EVRAKSIRANO", evrakSira);
                parametreEkle(komut, "@MUSTERIKODU", musteriKodu);
                SqlDataReader oku = komut.ExecuteReader();
                if (oku.Read())
                {
                    gelenDegerBool = true;
                }
                oku.Close();
                conn.Close();
            }
            catch (Exception)
            {
                conn.Close();
                gelenDegerBool = false;
            }
            return gelenDegerBool;
        }





        //Yöntem
        public bool evrakSatiriBaskaBirEvragaBaglanmismi(string faturaid, string gelenTabloDetay)
        {
            // Tells whether a detail row points at another document through IRSALIYESERI and
            // IRSALIYENO. The answer starts as true, so an ID with no row also returns true, while
            // a failure returns false.
            bool gelenDeger = true;
            try
            {
                connCls.Open();
                string sql = "SELECT IRSALIYESERI,IRSALIYENO,FATURALASTIMI FROM " + gelenTabloDetay + " WHERE ID=@ID";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@ID", faturaid);
                SqlDataReader oku = komut.ExecuteReader();
                if (oku.Read())
                {
                    string skStkMstrLinkRef = oku["FATURALASTIMI"].ToString();
                    string evrakSeri = oku["IRSALIYESERI"].ToString();
                    string evrakSira = oku["IRSALIYENO"].ToString();
                    // Only the pair of an empty series and number "0" means "not linked". A NULL
                    // column reads as "", so a NULL IRSALIYENO is not equal to "0" and counts as
                    // linked. The non-short-circuit & evaluates both comparisons, which has no
                    // side effect here.
                    if (evrakSeri == "" & evrakSira == "0")
                    {
                        gelenDeger = false;
                    }
                    else
                    {
                        gelenDeger = true;
                    }
                }
                oku.Close();
                connCls.Close();
            }
            catch
            {
                connCls.Close();
                gelenDeger = false;
            }
            return gelenDeger;
        }



        //Yöntem
        public void faturaMasterKaydet(string masterTabloAdi, string detayTabloAdi, string evrakSeri, string evrakSira,
            string musteriKodu, string alisSatisTipi, string fisNo, DateTime tarih, float araToplam, float SHaraToplam, float iskontomToplam,
            float faturaiskontoToplam, float uruniskontoToplam, float kdvTutar, float SHkdvTutar, DateTime odemeTarihi, float iskontosuzAraToplam, float malfazlasıKdv,
            float genelToplam, float SHgenelToplam, float iskontosuzKdvTutari, float iskontosuzGenelToplam, string aciklama, string dovizTipi, float dovizKuru, float dovizTutari,
            int aktarildi, int iptal, float kdv1, float kdv2, float kdv3, float kdv4, float kdv5, float kdv1Toplam, float kdv2Toplam, float kdv3Toplam,
            float kdv4Toplam, float kdv5Toplam, string evrakTipimiz, string plasiyerKodu, string ozelKod, string depoKodu, string hedefDepoKodu,
            string normalIade, string sevkMusteriKodu, int adresNo, float genelIskonto1, float genelIskonto2, float genelIskonto3,
            float genelIskonto1Toplami, float genelIskonto2Toplami, float genelIskonto3Toplami, string irsaliyeSeri, string irsaliyeSira, int kalemAdedi,
            int zaman, DateTime teslimTarihi, int kdvDahilmi, string odemeTipi, int faturalastimi, string subeKodu, string projeKodu,float tevkifatOrani, float tevkifatTutari)
        {
            // Creates or updates the master row of a document and then aligns the date of its
            // detail lines. Order matters: faturaMasterVarmi and faturaMasteridBul open and close
            // connCls themselves, so they run before this method opens connCls. The new-row and
            // existing-row branches write the same column set, and only the new-row branch records
            // the number through clsDiger.fisNumarasiKaydet. Only SqlException is caught, with a
            // message box.
            try
            {
                if (faturaMasterVarmi(masterTabloAdi, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade)==false)
                {
                    connCls.Open();
                    // WHERE 1=0 returns no rows but gives the adapter the table's columns and key,
                    // so a blank row can be built and the builder can derive its INSERT.
                    SqlDataAdapter myDataAdapter = new SqlDataAdapter("SELECT * FROM " + masterTabloAdi + " WHERE 1=0", frmGiris.connString);
                    DataSet myDataSet = new DataSet("Norvelia");
                    myDataAdapter.FillSchema(myDataSet, System.Data.SchemaType.Source, masterTabloAdi);
                    myDataAdapter.Fill(myDataSet, masterTabloAdi);
                    DataTable myDataTable = myDataSet.Tables[masterTabloAdi];
                    DataRow myDataRow;
                    myDataRow = myDataTable.NewRow();
                    myDataRow["EVRAKSERI"] = evrakSeri;

                    myDataRow["EVRAKSIRA"] = evrakSira;

                    myDataRow["MUSTERIKODU"] = musteriKodu;

                    myDataRow["TIPI"] = alisSatisTipi;

                    myDataRow["FISNO"] = fisNo;

                    myDataRow["TARIH"] = string.Format("{0:yyyy-MM-dd HH:mm:ss}", tarih);

                    myDataRow["ODEMETARIHI"] = string.Format("{0:yyyy-MM-dd HH:mm:ss}", odemeTarihi);

                    myDataRow["MALFAZLASIKDV"] = string.Format("{0:0.0000}", malfazlasıKdv);

                    // MUSTERIISKONTOTOPLAMI is always written as 0, on both branches.
                    myDataRow["MUSTERIISKONTOTOPLAMI"] = 0;

                    // The float totals are widened to double, rounded to 2 places and printed with
                    // four decimals: 1180.456 becomes "1180.4600".
                    myDataRow["EVRAKISKONTOTOPLAMI"] = string.Format("{0:0.0000}", Math.Round(faturaiskontoToplam,2));

                    myDataRow["URUNISKONTOSUTOPLAMI"] = string.Format("{0:0.0000}", Math.Round(uruniskontoToplam,2));

                    myDataRow["ARATOPLAM"] = string.Format("{0:0.0000}", Math.Round(araToplam,2));

                    myDataRow["SHARATOPLAM"] = string.Format("{0:0.0000}", Math.Round(SHaraToplam,2));

                    myDataRow["KDVTUTARI"] = string.Format("{0:0.0000}", Math.Round(kdvTutar, 2));

                    myDataRow["SHKDVTUTARI"] = string.Format("{0:0.0000}", Math.Round(SHkdvTutar, 2));

                    myDataRow["GENELTOPLAM"] = string.Format("{0:0.0000}", Math.Round(genelToplam, 2));

                    myDataRow["SHGENELTOPLAM"] = string.Format("{0:0.0000}", Math.Round(SHgenelToplam, 2));

                    myDataRow["ISKONTOSUZARATOPLAM"] = string.Format("{0:0.0000}", Math.Round(iskontosuzAraToplam, 2));

                    myDataRow["ISKONTOSUZKDVTUTARI"] = string.Format("{0:0.0000}", Math.Round(iskontosuzKdvTutari, 2));

                    myDataRow["ISKONTOSUZGENELTOPLAM"] = string.Format("{0:0.0000}", Math.Round(iskontosuzGenelToplam, 2));

                    myDataRow["ACIKLAMA"] = aciklama;

                    myDataRow["DOVIZTIPI"] = dovizTipi;

                    // The master exchange rate is rounded to 2 places, while the detail lines keep
                    // 4.
                    myDataRow["DOVIZKURU"] = string.Format("{0:0.0000}", Math.Round(dovizKuru, 2));

                    myDataRow["DOVIZTUTARI"] = string.Format("{0:0.0000}", Math.Round(dovizTutari,2));

                    myDataRow["AKTARILDI"] = aktarildi;

                    myDataRow["IPTAL"] = iptal;

                    myDataRow["KDV1"] = string.Format("{0:0.0000}", kdv1);

                    myDataRow["KDV2"] = string.Format("{0:0.0000}", kdv2);

                    myDataRow["KDV3"] = string.Format("{0:0.0000}", kdv3);

                    myDataRow["KDV4"] = string.Format("{0:0.0000}", kdv4);

                    myDataRow["KDV5"] = string.Format("{0:0.0000}", kdv5);

                    myDataRow["KDV1TOPLAM"] = string.Format("{0:0.0000}", Math.Round(kdv1Toplam,2));

                    myDataRow["KDV2TOPLAM"] = string.Format("{0:0.0000}", Math.Round(kdv2Toplam,2));

                    myDataRow["KDV3TOPLAM"] = string.Format("{0:0.0000}", Math.Round(kdv3Toplam,2));

                    myDataRow["KDV4TOPLAM"] = string.Format("{0:0.0000}", Math.Round(kdv4Toplam,2));

                    myDataRow["KDV5TOPLAM"] = string.Format("{0:0.0000}", Math.Round(kdv5Toplam,2));

                    myDataRow["EVRAKTIPI"] = evrakTipimiz;

                    myDataRow["PLASIYERKODU"] = plasiyerKodu;

                    myDataRow["OZELKOD"] = ozelKod;

                    myDataRow["DEPOKODU"] = depoKodu;

                    myDataRow["HEDEFDEPOKODU"] = hedefDepoKodu;

                    myDataRow["NORMALIADE"] = normalIade;

                    myDataRow["SEVKMUSTERIKODU"] = sevkMusteriKodu;

                    myDataRow["ADRESNO"] = adresNo;

                    // The three document-level discount rates and their totals are stored as
                    // rounded numbers, not as formatted strings.
                    myDataRow["ISKONTO1"] = Math.Round(genelIskonto1,2);

                    myDataRow["ISKONTO2"] = Math.Round(genelIskonto2,2);

                    myDataRow["ISKONTO3"] = Math.Round(genelIskonto3,2);

                    myDataRow["ISKONTO1TOPLAM"] = Math.Round(genelIskonto1Toplami,2);

                    myDataRow["ISKONTO2TOPLAM"] = Math.Round(genelIskonto2Toplami,2);

                    myDataRow["ISKONTO3TOPLAM"] = Math.Round(genelIskonto3Toplami,2);

                    myDataRow["IRSALIYESERI"] = irsaliyeSeri;

                    myDataRow["IRSALIYENO"] = irsaliyeSira;

                    myDataRow["ZAMAN"] = zaman;

                    myDataRow["KALEMADEDI"] = kalemAdedi;

                    myDataRow["TESLIMTARIHI"] = teslimTarihi;

                    myDataRow["KDVDAHILMI"] = kdvDahilmi;

                    // odemeTipi is passed through clsDiger.degerBosIse with "ACIK" as the second
                    // argument.
                    myDataRow["ODEMETIPI"] = clsDiger.degerBosIse(odemeTipi, "ACIK");

                    myDataRow["FATURALASTIMI"] = faturalastimi;
                    myDataRow["PROJEKODU"] = projeKodu;

                    myDataRow["SUBEKODU"] = subeKodu;

                    myDataRow["TEVKIFATORANI"] = tevkifatOrani;

                    myDataRow["TEVKIFATTUTARI"] = tevkifatTutari;

                    myDataTable.Rows.Add(myDataRow);

                    SqlCommandBuilder myCommandBuilder = new SqlCommandBuilder(myDataAdapter);
                    myDataAdapter.Update(myDataSet, masterTabloAdi);
                    // The number is recorded only for a newly inserted master, after Update has
                    // succeeded, with the logged-in user from frmGiris.kullaniciKodu and two empty
                    // strings.
                    Norvelia.clsDiger.fisNumarasiKaydet(evrakSeri, evrakSira, evrakTipimiz, alisSatisTipi, normalIade, frmGiris.kullaniciKodu, "", "");
                    connCls.Close();
                }
                else if (faturaMasterVarmi(masterTabloAdi, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade))
                {
                    string sonucBul = "";
                    // faturaMasteridBul returns "" when nothing matches, and Rows.Find("") then
                    // finds no row.
                    sonucBul = faturaMasteridBul(masterTabloAdi, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade);
                    connCls.Open();
                    SqlDataAdapter myDataAdapter = new SqlDataAdapter("SELECT * FROM " + masterTabloAdi + " WHERE ID=@ID", frmGiris.connString);
                    parametreEkle(myDataAdapter.SelectCommand, "@ID", sonucBul);
                    DataSet myDataSet = new DataSet("Norvelia");
                    myDataAdapter.FillSchema(myDataSet, System.Data.SchemaType.Source, masterTabloAdi);
                    myDataAdapter.Fill(myDataSet, masterTabloAdi);
                    DataTable myDataTable = myDataSet.Tables[masterTabloAdi];
                    DataRow myDataRow = myDataTable.Rows.Find(sonucBul);
                    myDataRow["EVRAKSERI"] = evrakSeri;

                    myDataRow["EVRAKSIRA"] = evrakSira;

                    myDataRow["MUSTERIKODU"] = musteriKodu;

                    myDataRow["TIPI"] = alisSatisTipi;

                    myDataRow["FISNO"] = fisNo;

                    myDataRow["TARIH"] = string.Format("{0:yyyy-MM-dd HH:mm:ss}", tarih);

                    myDataRow["ODEMETARIHI"] = string.Format("{0:yyyy-MM-dd HH:mm:ss}", odemeTarihi);

                    myDataRow["MALFAZLASIKDV"] = string.Format("{0:0.0000}", malfazlasıKdv);

                    myDataRow["MUSTERIISKONTOTOPLAMI"] = 0;

                    myDataRow["EVRAKISKONTOTOPLAMI"] = string.Format("{0:0.0000}", Math.Round(faturaiskontoToplam, 2));

                    myDataRow["URUNISKONTOSUTOPLAMI"] = string.Format("{0:0.0000}", Math.Round(uruniskontoToplam, 2));

                    myDataRow["ARATOPLAM"] = string.Format("{0:0.0000}", Math.Round(araToplam, 2));

                    myDataRow["SHARATOPLAM"] = string.Format("{0:0.0000}", Math.Round(SHaraToplam, 2));

                    myDataRow["KDVTUTARI"] = string.Format("{0:0.0000}", Math.Round(kdvTutar, 2));

                    myDataRow["SHKDVTUTARI"] = string.Format("{0:0.0000}", Math.Round(SHkdvTutar, 2));

                    myDataRow["GENELTOPLAM"] = string.Format("{0:0.0000}", Math.Round(genelToplam, 2));

                    myDataRow["SHGENELTOPLAM"] = string.Format("{0:0.0000}", Math.Round(SHgenelToplam, 2));

                    myDataRow["ISKONTOSUZARATOPLAM"] = string.Format("{0:0.0000}", Math.Round(iskontosuzAraToplam, 2));

                    myDataRow["ISKONTOSUZKDVTUTARI"] = string.Format("{0:0.0000}", Math.Round(iskontosuzKdvTutari, 2));

                    myDataRow["ISKONTOSUZGENELTOPLAM"] = string.Format("{0:0.0000}", Math.Round(iskontosuzGenelToplam, 2));

                    myDataRow["ACIKLAMA"] = aciklama;

                    myDataRow["DOVIZTIPI"] = dovizTipi;

                    myDataRow["DOVIZKURU"] = string.Format("{0:0.0000}", Math.Round(dovizKuru, 2));

                    myDataRow["DOVIZTUTARI"] = string.Format("{0:0.0000}", Math.Round(dovizTutari, 2));

                    myDataRow["AKTARILDI"] = aktarildi;

                    myDataRow["IPTAL"] = iptal;

                    myDataRow["KDV1"] = string.Format("{0:0.0000}", kdv1);

                    myDataRow["KDV2"] = string.Format("{0:0.0000}", kdv2);

                    myDataRow["KDV3"] = string.Format("{0:0.0000}", kdv3);

                    myDataRow["KDV4"] = string.Format("{0:0.0000}", kdv4);

                    myDataRow["KDV5"] = string.Format("{0:0.0000}", kdv5);

                    myDataRow["KDV1TOPLAM"] = string.Format("{0:0.0000}", Math.Round(kdv1Toplam, 2));

                    myDataRow["KDV2TOPLAM"] = string.Format("{0:0.0000}", Math.Round(kdv2Toplam, 2));

                    myDataRow["KDV3TOPLAM"] = string.Format("{0:0.0000}", Math.Round(kdv3Toplam, 2));

                    myDataRow["KDV4TOPLAM"] = string.Format("{0:0.0000}", Math.Round(kdv4Toplam, 2));

                    myDataRow["KDV5TOPLAM"] = string.Format("{0:0.0000}", Math.Round(kdv5Toplam, 2));

                    myDataRow["EVRAKTIPI"] = evrakTipimiz;

                    myDataRow["PLASIYERKODU"] = plasiyerKodu;

                    myDataRow["OZELKOD"] = ozelKod;

                    myDataRow["DEPOKODU"] = depoKodu;

                    myDataRow["HEDEFDEPOKODU"] = hedefDepoKodu;

                    myDataRow["NORMALIADE"] = normalIade;

                    myDataRow["SEVKMUSTERIKODU"] = sevkMusteriKodu;

                    myDataRow["ADRESNO"] = adresNo;

                    myDataRow["ISKONTO1"] = Math.Round(genelIskonto1, 2);

                    myDataRow["ISKONTO2"] = Math.Round(genelIskonto2, 2);

                    myDataRow["ISKONTO3"] = Math.Round(genelIskonto3, 2);

                    myDataRow["ISKONTO1TOPLAM"] = Math.Round(genelIskonto1Toplami, 2);

                    myDataRow["ISKONTO2TOPLAM"] = Math.Round(genelIskonto2Toplami, 2);

                    myDataRow["ISKONTO3TOPLAM"] = Math.Round(genelIskonto3Toplami, 2);

                    myDataRow["IRSALIYESERI"] = irsaliyeSeri;

                    myDataRow["IRSALIYENO"] = irsaliyeSira;

                    myDataRow["ZAMAN"] = zaman;

                    myDataRow["KALEMADEDI"] = kalemAdedi;

                    myDataRow["TESLIMTARIHI"] = teslimTarihi;

                    myDataRow["KDVDAHILMI"] = kdvDahilmi;

                    myDataRow["ODEMETIPI"] = clsDiger.degerBosIse(odemeTipi, "ACIK");

                    myDataRow["FATURALASTIMI"] = faturalastimi;

                    myDataRow["PROJEKODU"] = projeKodu;

                    myDataRow["SUBEKODU"] = subeKodu;

                    myDataRow["TEVKIFATORANI"] = tevkifatOrani;

                    myDataRow["TEVKIFATTUTARI"] = tevkifatTutari;

                    SqlCommandBuilder myCommandBuilder = new SqlCommandBuilder(myDataAdapter);
                    myDataAdapter.Update(myDataSet, masterTabloAdi);
                    connCls.Close();
                }
                else
                {
                    // Removes every master row with this key; this is the path taken when the
                    // first existence check said yes and the second said no.
                    connCls.Open();
                    SqlCommand komut3 = new SqlCommand("DELETE FROM " + masterTabloAdi + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND TIPI=@TIPI AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE=@NORMALIADE", connCls);
                    parametreEkle(komut3, "@EVRAKSERI", evrakSeri);
                    parametreEkle(komut3, "@EVRAKSIRA", evrakSira);
                    parametreEkle(komut3, "@TIPI", alisSatisTipi);
                    parametreEkle(komut3, "@EVRAKTIPI", evrakTipimiz);
                    parametreEkle(komut3, "@NORMALIADE", normalIade);
                    komut3.ExecuteNonQuery();
                    connCls.Close();
                }
                // Runs after any of the three branches whenever the document has an IRSALIYESERI
                // other than empty and an IRSALIYENO other than "0".
                if (irsaliyeSeri != "" && irsaliyeSira != "0")
                {
                    connCls.Open();
                    // Every detail line of the document gets TARIH set to tarih and ZAMAN set on
                    // the server to seconds since 1970-01-01. Both values are spliced in as
                    // "yyyy-MM-dd HH:mm:ss" text, and only the key is bound.
                    String sql = "UPDATE " + detayTabloAdi + " SET ZAMAN=DATEDIFF(SECOND,'1970-01-01 00:00:00','" + string.Format("{0:yyyy-MM-dd HH:mm:ss}", tarih) + "'), TARIH='" + string.Format("{0:yyyy-MM-dd HH:mm:ss}", tarih) + "' WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND TIPI=@TIPI AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE=@NORMALIADE";
                    SqlCommand komut2 = new SqlCommand(sql, connCls);
                    parametreEkle(komut2, "@EVRAKSERI", evrakSeri);
                    parametreEkle(komut2, "@EVRAKSIRA", evrakSira);
                    parametreEkle(komut2, "@TIPI", alisSatisTipi);
                    parametreEkle(komut2, "@EVRAKTIPI", evrakTipimiz);
                    parametreEkle(komut2, "@NORMALIADE", normalIade);
                    komut2.ExecuteNonQuery();
                    connCls.Close();
                }
            }
            catch (SqlException ex)
            {
                connCls.Close();
                MessageBox.Show(masterTabloAdi + " Kaydet" + ex.Message);
            }
        }







        //kayıtlı evrakların aktarıldı durumunu degistirmek icin.
        public void evrakAktarildiDurumuGuncelle(string evrakSeri, string evrakSira, string evrakTipi, string tabloMaster, string musteriKodu, int aktarildi)
        {
            // One array serves every UPDATE below as @p0..@p3: series, sequence, type and
            // customer. The flag itself is written into the SQL text as an integer.
            object[] degerler = { evrakSeri, evrakSira, evrakTipi, musteriKodu };

            // Any "2" anywhere in tabloMaster selects the tables whose names end in 2, for example
            // FATURAMASTER2; otherwise the base tables are used. The two halves below differ only
            // in that suffix.
            if (tabloMaster.Contains("2") == true)
            {
                // A FATURA updates four tables: its master, IRSALIYEMASTER, STOKHAR and
                // CARIHAREKETLER. Each statement runs through sqlCalistir on its own connection,
                // so a failing one is reported and the remaining ones still run.
                if (evrakTipi == clsNorveliaEnum.EvrakTipleri.FATURA.ToString())
                {
                    String sql = "UPDATE FATURAMASTER2 SET AKTARILDI=" + aktarildi + " WHERE EVRAKSERI=@p0" +
                    " AND EVRAKSIRA=@p1 AND EVRAKTIPI=@p2 AND MUSTERIKODU=@p3";
                    sqlCalistir(sql, false, degerler);

                    String sql2 = "UPDATE IRSALIYEMASTER2 SET AKTARILDI=" + aktarildi + " WHERE EVRAKSERI=@p0" +
                    " AND EVRAKSIRA=@p1 AND EVRAKTIPI=@p2 AND MUSTERIKODU=@p3";
                    sqlCalistir(sql2, false, degerler);

                    sql2 = "UPDATE STOKHAR2 SET AKTARILDI=" + aktarildi + " WHERE EVRAKSERI=@p0" +
                    " AND EVRAKSIRA=@p1 AND EVRAKTIPI=@p2 AND MUSTERIKODU=@p3";
                    sqlCalistir(sql2, false, degerler);

                    // The movement table names its sequence column EVRAKSIRANO, so @p1 is compared
                    // against that column instead of EVRAKSIRA.
                    sql2 = "UPDATE CARIHAREKETLER2 SET AKTARILDI=" + aktarildi + " WHERE EVRAKSERI=@p0" +
                    " AND EVRAKSIRANO=@p1 AND EVRAKTIPI=@p2 AND MUSTERIKODU=@p3";
                    sqlCalistir(sql2, false, degerler);

                }
                else if (evrakTipi == clsNorveliaEnum.EvrakTipleri.IRSALIYE.ToString())
                {
                    // IRSALIYE, and DEPOTRANSFER below, update the same two tables: IRSALIYEMASTER
                    // and STOKHAR.
                    String sql = "UPDATE IRSALIYEMASTER2 SET AKTARILDI=" + aktarildi + " WHERE EVRAKSERI=@p0" +
                    " AND EVRAKSIRA=@p1 AND EVRAKTIPI=@p2 AND MUSTERIKODU=@p3";
                    sqlCalistir(sql, false, degerler);

                    String sql2 = "UPDATE STOKHAR2 SET AKTARILDI=" + aktarildi + " WHERE EVRAKSERI=@p0" +
                    " AND EVRAKSIRA=@p1 AND EVRAKTIPI=@p2 AND MUSTERIKODU=@p3";
                    sqlCalistir(sql2, false, degerler);
                }
                else if (evrakTipi == clsNorveliaEnum.EvrakTipleri.SIPARIS.ToString())
                {
                    // SIPARIS updates its master and its detail lines.
                    String sql = "UPDATE SIPARISMASTER2 SET AKTARILDI=" + aktarildi + " WHERE EVRAKSERI=@p0" +
                    " AND EVRAKSIRA=@p1 AND EVRAKTIPI=@p2 AND MUSTERIKODU=@p3";
                    sqlCalistir(sql, false, degerler);


                    String sql2 = "UPDATE SIPARISDETAY2 SET AKTARILDI=" + aktarildi + " WHERE EVRAKSERI=@p0" +
                    " AND EVRAKSIRA=@p1 AND EVRAKTIPI=@p2 AND MUSTERIKODU=@p3";
                    sqlCalistir(sql2, false, degerler);
                }
                else if (evrakTipi == clsNorveliaEnum.EvrakTipleri.DEPOTRANSFER.ToString())
                {
                    String sql = "UPDATE IRSALIYEMASTER2 SET AKTARILDI=" + aktarildi + " WHERE EVRAKSERI=@p0" +
                    " AND EVRAKSIRA=@p1 AND EVRAKTIPI=@p2 AND MUSTERIKODU=@p3";
                    sqlCalistir(sql, false, degerler);

                    String sql2 = "UPDATE STOKHAR2 SET AKTARILDI=" + aktarildi + " WHERE EVRAKSERI=@p0" +
                    " AND EVRAKSIRA=@p1 AND EVRAKTIPI=@p2 AND MUSTERIKODU=@p3";
                    sqlCalistir(sql2, false, degerler);
                }
                else if (evrakTipi == clsNorveliaEnum.EvrakTipleri.TAHSILAT.ToString())
                {
                    // TAHSILAT updates only the movement table. An evrakTipi matching none of the
                    // five types updates nothing.
                    String sql = "UPDATE CARIHAREKETLER2 SET AKTARILDI=" + aktarildi + " WHERE EVRAKSERI=@p0" +
                    " AND EVRAKSIRANO=@p1 AND EVRAKTIPI=@p2 AND MUSTERIKODU=@p3";
                    sqlCalistir(sql, false, degerler);
                }



               

            }
            else
            {

                // Same mapping as above, on the tables without the 2 suffix.
                if (evrakTipi == clsNorveliaEnum.EvrakTipleri.FATURA.ToString())
                {
                    String sql = "UPDATE FATURAMASTER SET AKTARILDI=" + aktarildi + " WHERE EVRAKSERI=@p0" +
                    " AND EVRAKSIRA=@p1 AND EVRAKTIPI=@p2 AND MUSTERIKODU=@p3";
                    sqlCalistir(sql, false, degerler);

                    String sql2 = "UPDATE IRSALIYEMASTER SET AKTARILDI=" + aktarildi + " WHERE EVRAKSERI=@p0" +
                    " AND EVRAKSIRA=@p1 AND EVRAKTIPI=@p2 AND MUSTERIKODU=@p3";
                    sqlCalistir(sql2, false, degerler);
                    sql2 = "UPDATE STOKHAR SET AKTARILDI=" + aktarildi + " WHERE EVRAKSERI=@p0" +
                    " AND EVRAKSIRA=@p1 AND EVRAKTIPI=@p2 AND MUSTERIKODU=@p3";
                    sqlCalistir(sql2, false, degerler);

                    sql2 = "UPDATE CARIHAREKETLER SET AKTARILDI=" + aktarildi + " WHERE EVRAKSERI=@p0" +
                    " AND EVRAKSIRANO=@p1 AND EVRAKTIPI=@p2 AND MUSTERIKODU=@p3";
                    sqlCalistir(sql2, false, degerler);

                }
                else if (evrakTipi == clsNorveliaEnum.EvrakTipleri.IRSALIYE.ToString())
                {
                    String sql = "UPDATE IRSALIYEMASTER SET AKTARILDI=" + aktarildi + " WHERE EVRAKSERI=@p0" +
                    " AND EVRAKSIRA=@p1 AND EVRAKTIPI=@p2 AND MUSTERIKODU=@p3";
                    sqlCalistir(sql, false, degerler);

                    String sql2 = "UPDATE STOKHAR SET AKTARILDI=" + aktarildi + " WHERE EVRAKSERI=@p0" +
                    " AND EVRAKSIRA=@p1 AND EVRAKTIPI=@p2 AND MUSTERIKODU=@p3";
                    sqlCalistir(sql2, false, degerler);
                }
                else if (evrakTipi == clsNorveliaEnum.EvrakTipleri.SIPARIS.ToString())
                {
                    String sql = "UPDATE SIPARISMASTER SET AKTARILDI=" + aktarildi + " WHERE EVRAKSERI=@p0" +
                    " AND EVRAKSIRA=@p1 AND EVRAKTIPI=@p2 AND MUSTERIKODU=@p3";
                    sqlCalistir(sql, false, degerler);


                    String sql2 = "UPDATE SIPARISDETAY SET AKTARILDI=" + aktarildi + " WHERE EVRAKSERI=@p0" +
                    " AND EVRAKSIRA=@p1 AND EVRAKTIPI=@p2 AND MUSTERIKODU=@p3";
                    sqlCalistir(sql2, false, degerler);
                }
                else if (evrakTipi == clsNorveliaEnum.EvrakTipleri.DEPOTRANSFER.ToString())
                {
                    String sql = "UPDATE IRSALIYEMASTER SET AKTARILDI=" + aktarildi + " WHERE EVRAKSERI=@p0" +
                    " AND EVRAKSIRA=@p1 AND EVRAKTIPI=@p2 AND MUSTERIKODU=@p3";
                    sqlCalistir(sql, false, degerler);

                    String sql2 = "UPDATE STOKHAR SET AKTARILDI=" + aktarildi + " WHERE EVRAKSERI=@p0" +
                    " AND EVRAKSIRA=@p1 AND EVRAKTIPI=@p2 AND MUSTERIKODU=@p3";
                    sqlCalistir(sql2, false, degerler);
                }
                else if (evrakTipi == clsNorveliaEnum.EvrakTipleri.TAHSILAT.ToString())
                {
                    String sql = "UPDATE CARIHAREKETLER SET AKTARILDI=" + aktarildi + " WHERE EVRAKSERI=@p0" +
                    " AND EVRAKSIRANO=@p1 AND EVRAKTIPI=@p2 AND MUSTERIKODU=@p3";
                    sqlCalistir(sql, false, degerler);
                }



                
            }

        }





        //GEnel yöntem
        /// <param name="evrakSeri"></param>
        /// <param name="tabloIsmi"></param>
        /// <param name="tipi">Sipariş, depoTransfer...</param>
        /// <returns></returns>
        public int evrakSiraNumaramiz(string evrakSeri, string tabloIsmi, string tipi)
        {
            try
            {

                connCls.Open();
                // Finds the highest EVRAKSIRA for the series in the given table. CAST makes the
                // comparison numeric, so 10 beats 9. Only the series is filtered, so documents of
                // every type and direction in that table share one count.
                String sql = "SELECT DISTINCT EVRAKSERI, MAX(CAST(EVRAKSIRA AS INT)) AS EVRAKSIRA FROM " + tabloIsmi + " WHERE EVRAKSERI=@EVRAKSERI GROUP BY EVRAKSERI";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@EVRAKSERI", evrakSeri);
                SqlDataReader oku = komut.ExecuteReader();
                int gelenDeger = 0;
                if (oku.Read())
                {
                    // Returns the maximum plus one, so a highest sequence of 41 gives 42. The
                    // result is 1 both when the series has no rows (no row is read) and when the
                    // maximum is NULL.
                    if (oku["EVRAKSIRA"].ToString() == "")
                    {
                        gelenDeger = 1;
                    }
                    else
                    {
                        gelenDeger = int.Parse(oku["EVRAKSIRA"].ToString()) + 1;
                    }
                }
                else
                {
                    gelenDeger = 1;
                }
                oku.Close();
                connCls.Close();
                return gelenDeger;

            }
            catch
            {
                connCls.Close();
                // Any failure returns 0, including a CAST error when some EVRAKSIRA in the series
                // isn't numeric. Callers can tell it from a real number because valid results
                // start at 1.
                return 0;
            }

        }



        /// <summary>
        /// Deletes every row of the given table that carries the document key. Failures are
        /// absorbed, and nothing reports how many rows were removed.
        /// </summary>
        public void evrakMasterSil(string masterTabloAdi, string evrakSeri, string evrakSira, string alisSatisTipi, string evrakTipimiz, string normalIade)
        {

            try
            {
                connCls.Open();
                String sql = "DELETE FROM " + masterTabloAdi + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND TIPI=@TIPI"
                    + " AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE=@NORMALIADE";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@EVRAKSERI", evrakSeri);
                parametreEkle(komut, "@EVRAKSIRA", evrakSira);
                parametreEkle(komut, "@TIPI", alisSatisTipi);
                parametreEkle(komut, "@EVRAKTIPI", evrakTipimiz);
                parametreEkle(komut, "@NORMALIADE", normalIade);
                komut.ExecuteNonQuery();
                connCls.Close();

            }
            catch
            {
                connCls.Close();
            }
        }



        /// <summary>
        /// Runs the same DELETE as evrakMasterSil; whichever table name is passed in masterTabloAdi
        /// is the one cleared of the document's rows.
        /// </summary>
        public void evrakDetaySil(string masterTabloAdi, string evrakSeri, string evrakSira, string alisSatisTipi, string evrakTipimiz, string normalIade)
        {

            try
            {
                connCls.Open();
                String sql = "DELETE FROM " + masterTabloAdi + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND TIPI=@TIPI"
                    + " AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE=@NORMALIADE";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@EVRAKSERI", evrakSeri);
                parametreEkle(komut, "@EVRAKSIRA", evrakSira);
                parametreEkle(komut, "@TIPI", alisSatisTipi);
                parametreEkle(komut, "@EVRAKTIPI", evrakTipimiz);
                parametreEkle(komut, "@NORMALIADE", normalIade);
                komut.ExecuteNonQuery();
                connCls.Close();

            }
            catch
            {
                connCls.Close();
            }
        }



        //Yöntem
        public float iskontosuzAraToplam(string detayTabloAdi, string evrakSeri, string evrakSira, string alissatisTipi, string normalIade, string evrakTipimiz)
        {
            // Sums FIYAT*MIKTAR over the document's active lines, before any line discount. Lines
            // with STOKKODU '0', a nonzero IPTAL or a nonzero ADSSTOKIPTAL are left out. Example:
            // lines of 10 × 3 and 5 × 2 give 40.
            try
            {
                connCls.Open();
                String sql = "SELECT SUM(FIYAT*MIKTAR) AS TOPLAM FROM " + detayTabloAdi + " WHERE STOKKODU<>'0' AND EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=" +
                    "@EVRAKSIRA AND IPTAL=0 AND ADSSTOKIPTAL=0 AND TIPI=@TIPI AND NORMALIADE=@NORMALIADE AND EVRAKTIPI=@EVRAKTIPI";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@EVRAKSERI", evrakSeri);
                parametreEkle(komut, "@EVRAKSIRA", evrakSira);
                parametreEkle(komut, "@TIPI", alissatisTipi);
                parametreEkle(komut, "@NORMALIADE", normalIade);
                parametreEkle(komut, "@EVRAKTIPI", evrakTipimiz);
                SqlDataReader oku = komut.ExecuteReader();
                float gelenDegerFloat = 0;
                if (oku.Read())
                {
                    // SUM over no rows returns NULL, which reads as "" and becomes 0, so an empty
                    // document and a failed query both give 0.
                    if (oku["TOPLAM"].ToString() == "")
                    {
                        gelenDegerFloat = 0;
                    }
                    else
                    {
                        // The server value is printed and parsed in the same current culture, so
                        // the separator matches, and the result is limited to float precision.
                        gelenDegerFloat = float.Parse(oku["TOPLAM"].ToString());
                    }
                }
                else
                {
                    gelenDegerFloat = 0;
                }
                oku.Close();
                connCls.Close();
                return gelenDegerFloat;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }



        //Yöntem
        public float satirIskontosuToplami(string detayTabloAdi, string evrakSeri, string evrakSira, string alissatisTipi, string normalIade, string evrakTipimiz)
        {
            try
            {
                connCls.Open();
                // Same filter as iskontosuzAraToplam, summing the stored per-line discount total
                // ISKONTOTOPLAMI.
                String sql = "SELECT SUM(ISKONTOTOPLAMI) AS TOPLAM FROM " + detayTabloAdi + " WHERE   STOKKODU<>'0' AND  EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=" +
                    "@EVRAKSIRA AND IPTAL=0 AND ADSSTOKIPTAL=0 AND TIPI=@TIPI AND NORMALIADE=@NORMALIADE AND EVRAKTIPI=@EVRAKTIPI";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@EVRAKSERI", evrakSeri);
                parametreEkle(komut, "@EVRAKSIRA", evrakSira);
                parametreEkle(komut, "@TIPI", alissatisTipi);
                parametreEkle(komut, "@NORMALIADE", normalIade);
                parametreEkle(komut, "@EVRAKTIPI", evrakTipimiz);
                SqlDataReader oku = komut.ExecuteReader();
                float gelenDegerFloat = 0;
                if (oku.Read())
                {
                    if (oku["TOPLAM"].ToString() == "")
                    {
                        gelenDegerFloat = 0;
                    }
                    else
                    {
                        gelenDegerFloat = float.Parse(oku["TOPLAM"].ToString());
                    }
                }
                else
                {
                    gelenDegerFloat = 0;
                }
                oku.Close();
                connCls.Close();
                return gelenDegerFloat;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }



        //Yöntem
        public float kdvToplami(string detayTabloAdi, string evrakSeri, string evrakSira, string alissatisTipi, string normalIade, string evrakTipimiz)
        {
            try
            {
                connCls.Open();
                // Same filter again, summing KDVTOPLAMI. kdvToplamFatura further down sums the
                // same column but picks lines by SATIRTIPI='STOK' and MUSTERIKODU instead of
                // STOKKODU<>'0'.
                String sql = "SELECT SUM(KDVTOPLAMI) AS TOPLAM  FROM " + detayTabloAdi + " WHERE   STOKKODU<>'0' AND EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=" +
                    "@EVRAKSIRA AND IPTAL=0 AND ADSSTOKIPTAL=0 AND TIPI=@TIPI AND NORMALIADE=@NORMALIADE AND EVRAKTIPI=@EVRAKTIPI";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@EVRAKSERI", evrakSeri);
                parametreEkle(komut, "@EVRAKSIRA", evrakSira);
                parametreEkle(komut, "@TIPI", alissatisTipi);
                parametreEkle(komut, "@NORMALIADE", normalIade);
                parametreEkle(komut, "@EVRAKTIPI", evrakTipimiz);
                SqlDataReader oku = komut.ExecuteReader();
                float gelenDegerFloat = 0;
                if (oku.Read())
                {
                    if (oku["TOPLAM"].ToString() == "")
                    {
                        gelenDegerFloat = 0;
                    }
                    else
                    {
                        gelenDegerFloat = float.Parse(oku["TOPLAM"].ToString());
                    }
                }
                else
                {
                    gelenDegerFloat = 0;
                }
                oku.Close();
                connCls.Close();
                return gelenDegerFloat;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }



        //Yöntem
        public string faturaMasterKolonDegerOkuString(string masterTabloAdi, string evrakSeri, string evrakSira, string alisSatisTipi,
            string evrakTipi, string normalIade,string kolonAdi)
        {
            try
            {
                connCls.Open();
                // Reads one master column chosen by name; kolonAdi is spliced into the SELECT and
                // aliased SONUC. IPTAL=0 hides cancelled masters, and NULL, no row and errors all
                // return "".
                String sql = "SELECT " + kolonAdi + " AS SONUC FROM " + masterTabloAdi + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=" +
                    "@EVRAKSIRA AND IPTAL=0 AND TIPI=@TIPI and EVRAKTIPI=@EVRAKTIPI AND NORMALIADE=@NORMALIADE";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@EVRAKSERI", evrakSeri);
                parametreEkle(komut, "@EVRAKSIRA", evrakSira);
                parametreEkle(komut, "@TIPI", alisSatisTipi);
                parametreEkle(komut, "@EVRAKTIPI", evrakTipi);
                parametreEkle(komut, "@NORMALIADE", normalIade);
                SqlDataReader oku = komut.ExecuteReader();
                string sonuc = "";
                if (oku.Read())
                {
                    if (oku["SONUC"].ToString() == "")
                    {
                        sonuc = "";
                    }
                    else
                    {
                        sonuc= oku["SONUC"].ToString();
                    }
                }
                else
                {
                    sonuc = "";
                }
                oku.Close();
                connCls.Close();
                return sonuc;
            }
            catch
            {
                connCls.Close();
                return "";
            }
        }



        //Yöntem
        public float faturaAltiiskontoToplam(string masterTabloAdi, string evrakSeri, string evrakSira, string alissatisTipi,
            string evrakTipi, string normalIade)
        {
            try
            {
                connCls.Open();
                // Reads the stored EVRAKISKONTOTOPLAMI of the non-cancelled master, the value
                // faturaMasterKaydet writes from faturaiskontoToplam rounded to 2 places.
                String sql = "SELECT EVRAKISKONTOTOPLAMI AS TOPLAM FROM " + masterTabloAdi + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=" +
                    "@EVRAKSIRA AND IPTAL=0 AND TIPI=@TIPI AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE=@NORMALIADE";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@EVRAKSERI", evrakSeri);
                parametreEkle(komut, "@EVRAKSIRA", evrakSira);
                parametreEkle(komut, "@TIPI", alissatisTipi);
                parametreEkle(komut, "@EVRAKTIPI", evrakTipi);
                parametreEkle(komut, "@NORMALIADE", normalIade);
                SqlDataReader oku = komut.ExecuteReader();
                float gelenDegerFloat = 0;
                if (oku.Read())
                {
                    if (oku["TOPLAM"].ToString() == "")
                    {
                        gelenDegerFloat = 0;
                    }
                    else
                    {
                        gelenDegerFloat = float.Parse(oku["TOPLAM"].ToString());
                    }
                }
                else
                {
                    gelenDegerFloat = 0;
                }
                oku.Close();
                connCls.Close();
                return gelenDegerFloat;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }



        //Yöntem
        public float faturaMasterKolonDegerOkuFloat(string masterTabloAdi, string evrakSeri, string evrakSira, string alissatisTipi, string evrakTipimiz,
          string normalIade,string kolonAdi)
        {
            try
            {
                connCls.Open();
                // Float form of faturaMasterKolonDegerOkuString. The chosen column is parsed with
                // float.Parse, so a column whose text isn't a number lands in the catch and yields
                // 0, as do NULL, no row and errors.
                String sql = "SELECT " + kolonAdi + " AS TOPLAM FROM " + masterTabloAdi + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=" +
                    "@EVRAKSIRA AND IPTAL=0 AND TIPI=@TIPI AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE=@NORMALIADE";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@EVRAKSERI", evrakSeri);
                parametreEkle(komut, "@EVRAKSIRA", evrakSira);
                parametreEkle(komut, "@TIPI", alissatisTipi);
                parametreEkle(komut, "@EVRAKTIPI", evrakTipimiz);
                parametreEkle(komut, "@NORMALIADE", normalIade);
                SqlDataReader oku = komut.ExecuteReader();
                float gelenDegerFloat = 0;
                if (oku.Read())
                {
                    if (oku["TOPLAM"].ToString() == "")
                    {
                        gelenDegerFloat = 0;
                    }
                    else
                    {
                        gelenDegerFloat = float.Parse(oku["TOPLAM"].ToString());
                    }
                }
                else
                {
                    gelenDegerFloat = 0;
                }
                oku.Close();
                connCls.Close();
                return gelenDegerFloat;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }



        //Yöntem
        public float araToplamHesapla(string detayTabloAdi, string musteriKodu, string evrakSeri, string evrakSira, string alisSatisTipi,
            string evrakTipimiz, string normalIade)
        {
            try
            {
                connCls.Open();
                // Sums ARATOPLAM for the document and customer. There is no STOKKODU or SATIRTIPI
                // condition, so every non-cancelled line type contributes.
                String sql = "SELECT SUM(ARATOPLAM) AS TOPLAM FROM " + detayTabloAdi + " WHERE  EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=" +
                    "@EVRAKSIRA AND IPTAL=0 AND ADSSTOKIPTAL=0 AND MUSTERIKODU=@MUSTERIKODU AND TIPI=@TIPI AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE=@NORMALIADE";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@EVRAKSERI", evrakSeri);
                parametreEkle(komut, "@EVRAKSIRA", evrakSira);
                parametreEkle(komut, "@MUSTERIKODU", musteriKodu);
                parametreEkle(komut, "@TIPI", alisSatisTipi);
                parametreEkle(komut, "@EVRAKTIPI", evrakTipimiz);
                parametreEkle(komut, "@NORMALIADE", normalIade);
                SqlDataReader oku = komut.ExecuteReader();
                float gelenDegerFloat = 0;
                if (oku.Read())
                {
                    if (oku["TOPLAM"].ToString() == "")
                    {
                        gelenDegerFloat = 0;
                    }
                    else
                    {
                        gelenDegerFloat = float.Parse(oku["TOPLAM"].ToString());
                    }
                }
                else
                {
                    gelenDegerFloat = 0;
                }
                oku.Close();
                connCls.Close();
                return gelenDegerFloat;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }



        //Yöntem
        public float urunIskontoToplami(string detayTabloAdi, string musteriKodu, string evrakSeri, string evrakSira, string alisSatisTipi,string evrakTipimiz,
            string normalIade)
        {
            try
            {
                connCls.Open();
                // Adds the five discount amounts of each line and sums the results. In SQL a NULL
                // in any of the five makes that line's sum NULL, and SUM skips it, so such a line
                // adds nothing.
                String sql = "SELECT SUM(ISKONTO1TUTAR+ISKONTO2TUTAR+ISKONTO3TUTAR+ISKONTO4TUTAR+ISKONTOMTUTAR) AS TOPLAM FROM " + detayTabloAdi + " WHERE  EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=" +
                    "@EVRAKSIRA AND IPTAL=0 AND ADSSTOKIPTAL=0  AND MUSTERIKODU=@MUSTERIKODU AND TIPI=@TIPI AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE=@NORMALIADE";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@EVRAKSERI", evrakSeri);
                parametreEkle(komut, "@EVRAKSIRA", evrakSira);
                parametreEkle(komut, "@MUSTERIKODU", musteriKodu);
                parametreEkle(komut, "@TIPI", alisSatisTipi);
                parametreEkle(komut, "@EVRAKTIPI", evrakTipimiz);
                parametreEkle(komut, "@NORMALIADE", normalIade);
                SqlDataReader oku = komut.ExecuteReader();
                float gelenDegerFloat = 0;
                if (oku.Read())
                {
                    if (oku["TOPLAM"].ToString() == "")
                    {
                        gelenDegerFloat = 0;
                    }
                    else
                    {
                        gelenDegerFloat = float.Parse(oku["TOPLAM"].ToString());
                    }
                }
                else
                {
                    gelenDegerFloat = 0;
                }
                oku.Close();
                connCls.Close();
                return gelenDegerFloat;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }



        //Yöntem
        public float kdvToplamFatura(string detayTabloAdi, string musteriKodu, string evrakSeri, string evrakSira, string alisSatisTipi,
            string evrakTipimiz, string normalIade)
        {
            try
            {
                connCls.Open();
                // VAT total of the STOK lines only; lines with any other SATIRTIPI are excluded.
                String sql = "SELECT SUM(KDVTOPLAMI) AS TOPLAM FROM " + detayTabloAdi + " WHERE SATIRTIPI='STOK' AND EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=" +
                    "@EVRAKSIRA AND IPTAL=0 AND ADSSTOKIPTAL=0 AND MUSTERIKODU=@MUSTERIKODU AND TIPI=@TIPI AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE=@NORMALIADE";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@EVRAKSERI", evrakSeri);
                parametreEkle(komut, "@EVRAKSIRA", evrakSira);
                parametreEkle(komut, "@MUSTERIKODU", musteriKodu);
                parametreEkle(komut, "@TIPI", alisSatisTipi);
                parametreEkle(komut, "@EVRAKTIPI", evrakTipimiz);
                parametreEkle(komut, "@NORMALIADE", normalIade);
                SqlDataReader oku = komut.ExecuteReader();
                float gelenDegerFloat = 0;
                if (oku.Read())
                {
                    if (oku["TOPLAM"].ToString() == "")
                    {
                        gelenDegerFloat = 0;
                    }
                    else
                    {
                        gelenDegerFloat = float.Parse(oku["TOPLAM"].ToString());
                    }
                }
                else
                {
                    gelenDegerFloat = 0;
                }
                oku.Close();
                connCls.Close();
                return gelenDegerFloat;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }



        //Yöntem
        public float iskontosuzAraToplamHesapla(string detayTabloAdi, string musteriKodu, string evrakSeri, string evrakSira,
            string alisSatisTipi, string evrakTipimiz, string normalIade)
        {
            try
            {
                connCls.Open();
                // Net amount plus line discount for each line, which gives the pre-discount amount
                // from stored totals: a line with ARATOPLAM 90 and ISKONTOTOPLAMI 10 adds 100.
                String sql = "SELECT SUM(ARATOPLAM+ISKONTOTOPLAMI) AS TOPLAM FROM " + detayTabloAdi + " WHERE  EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=" +
                    "@EVRAKSIRA AND IPTAL=0 AND ADSSTOKIPTAL=0 AND MUSTERIKODU=@MUSTERIKODU AND TIPI=@TIPI AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE=@NORMALIADE";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@EVRAKSERI", evrakSeri);
                parametreEkle(komut, "@EVRAKSIRA", evrakSira);
                parametreEkle(komut, "@MUSTERIKODU", musteriKodu);
                parametreEkle(komut, "@TIPI", alisSatisTipi);
                parametreEkle(komut, "@EVRAKTIPI", evrakTipimiz);
                parametreEkle(komut, "@NORMALIADE", normalIade);
                SqlDataReader oku = komut.ExecuteReader();
                float gelenDegerFloat = 0;
                if (oku.Read())
                {
                    if (oku["TOPLAM"].ToString() == "")
                    {
                        gelenDegerFloat = 0;
                    }
                    else
                    {
                        gelenDegerFloat = float.Parse(oku["TOPLAM"].ToString());
                    }
                }
                else
                {
                    gelenDegerFloat = 0;
                }
                oku.Close();
                connCls.Close();
                return gelenDegerFloat;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }



        //Yöntem
        public float genelToplamFatura(string detayTabloAdi, string musteriKodu, string evrakSeri, string evrakSira, string alisSatisTipi,
            string evrakTipimiz, string normalIade)
        {
            try
            {
                connCls.Open();
                // Sums GENELTOPLAM of the STOK lines for this customer.
                String sql = "SELECT SUM(GENELTOPLAM) AS TOPLAM FROM " + detayTabloAdi + " WHERE  SATIRTIPI='STOK' AND EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=" +
                    "@EVRAKSIRA AND IPTAL=0 AND ADSSTOKIPTAL=0  AND MUSTERIKODU=@MUSTERIKODU AND TIPI=@TIPI AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE=@NORMALIADE";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@EVRAKSERI", evrakSeri);
                parametreEkle(komut, "@EVRAKSIRA", evrakSira);
                parametreEkle(komut, "@MUSTERIKODU", musteriKodu);
                parametreEkle(komut, "@TIPI", alisSatisTipi);
                parametreEkle(komut, "@EVRAKTIPI", evrakTipimiz);
                parametreEkle(komut, "@NORMALIADE", normalIade);
                SqlDataReader oku = komut.ExecuteReader();
                float gelenDegerFloat = 0;
                if (oku.Read())
                {
                    if (oku["TOPLAM"].ToString() == "")
                    {
                        gelenDegerFloat = 0;
                    }
                    else
                    {
                        gelenDegerFloat = float.Parse(oku["TOPLAM"].ToString());
                    }
                }
                else
                {
                    gelenDegerFloat = 0;
                }
                oku.Close();
                connCls.Close();
                return gelenDegerFloat;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }



        //Yöntem
        public float iskontosuzKdvToplami(string detayTabloAdi, string musteriKodu, string evrakSeri, string evrakSira, string evrakTipimiz,
            int kdvDahilmi, string normalIade,string alisSatisTipi)
        {
            // The arguments come in a different order from the neighbouring sum methods:
            // evrakTipimiz, then kdvDahilmi, then normalIade, with alisSatisTipi last.
            try
            {
                connCls.Open();
                // Default formula: VAT on the undiscounted price, FIYAT*KDVORANI*MIKTAR/100.
                // Example: price 10, rate 18 and quantity 3 give 5.4.
                String sql = "SELECT SUM(FIYAT*KDVORANI*MIKTAR/100) AS TOPLAM FROM " + detayTabloAdi + " WHERE  SATIRTIPI='STOK' AND EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=" +
                     "@EVRAKSIRA AND IPTAL=0 AND ADSSTOKIPTAL=0 AND EVRAKTIPI=@EVRAKTIPI AND TIPI=@TIPI AND NORMALIADE=@NORMALIADE";
                if (kdvDahilmi == 1)
                {
                    // With kdvDahilmi equal to 1, the VAT is taken on the stored total minus its
                    // VAT: GENELTOPLAM 118 and KDVTOPLAMI 18 at rate 18 give (118 − 18) × 18 / 100
                    // = 18.
                    sql = "SELECT SUM((GENELTOPLAM-KDVTOPLAMI)*KDVORANI/100) AS TOPLAM FROM " + detayTabloAdi + " WHERE  SATIRTIPI='STOK' AND EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=" +
                    "@EVRAKSIRA AND IPTAL=0 AND ADSSTOKIPTAL=0 AND EVRAKTIPI=@EVRAKTIPI AND TIPI=@TIPI AND NORMALIADE=@NORMALIADE";
                }
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@EVRAKSERI", evrakSeri);
                parametreEkle(komut, "@EVRAKSIRA", evrakSira);
                parametreEkle(komut, "@EVRAKTIPI", evrakTipimiz);
                parametreEkle(komut, "@TIPI", alisSatisTipi);
                parametreEkle(komut, "@NORMALIADE", normalIade);
                SqlDataReader oku = komut.ExecuteReader();
                float gelenDegerFloat = 0;
                if (oku.Read())
                {
                    if (oku["TOPLAM"].ToString() == "")
                    {
                        gelenDegerFloat = 0;
                    }
                    else
                    {
                        gelenDegerFloat = float.Parse(oku["TOPLAM"].ToString());
                    }
                }
                else
                {
                    gelenDegerFloat = 0;
                }
                oku.Close();
                connCls.Close();
                return gelenDegerFloat;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }



        //Yöntem
        public float iskontosuzGenelToplam(string detayTabloAdi, string evrakSeri, string evrakSira,
            string alissatisTipi, string evrakTipimiz, string normalIade)
        {
            try
            {
                connCls.Open();
                // Undiscounted net plus undiscounted VAT over all non-cancelled lines, with no
                // SATIRTIPI filter: price 10, quantity 3 and rate 18 give 30 + 5.4 = 35.4. Either
                // SUM being NULL, as with no rows, makes the whole result NULL and therefore 0.
                String sql = "SELECT (SUM(FIYAT*MIKTAR) + SUM(FIYAT*KDVORANI*MIKTAR/100) ) AS TOPLAM FROM " + detayTabloAdi + " WHERE  EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=" +
                    "@EVRAKSIRA AND IPTAL=0 AND ADSSTOKIPTAL=0 AND TIPI=@TIPI AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE=@NORMALIADE";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@EVRAKSERI", evrakSeri);
                parametreEkle(komut, "@EVRAKSIRA", evrakSira);
                parametreEkle(komut, "@TIPI", alissatisTipi);
                parametreEkle(komut, "@EVRAKTIPI", evrakTipimiz);
                parametreEkle(komut, "@NORMALIADE", normalIade);
                SqlDataReader oku = komut.ExecuteReader();
                float gelenDegerFloat = 0;
                if (oku.Read())
                {
                    if (oku["TOPLAM"].ToString() == "")
                    {
                        gelenDegerFloat = 0;
                    }
                    else
                    {
                        gelenDegerFloat = float.Parse(oku["TOPLAM"].ToString());
                    }
                }
                else
                {
                    gelenDegerFloat = 0;
                }
                oku.Close();
                connCls.Close();
                return gelenDegerFloat;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }



        //Yöntem
        public float dovizToplamHesapla(string detayTabloAdi, string evrakSeri, string evrakSira, string alissatisTipi,
            string evrakTipimiz, string normalIade)
        {
            try
            {
                connCls.Open();
                // Sums DOVIZTUTARI of the STOK lines; the currency of each line is not checked.
                String sql = "SELECT SUM(DOVIZTUTARI) AS TOPLAM FROM " + detayTabloAdi + " WHERE SATIRTIPI='STOK' AND EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=" +
                    "@EVRAKSIRA AND IPTAL=0 AND ADSSTOKIPTAL=0 AND TIPI=@TIPI AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE=@NORMALIADE";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@EVRAKSERI", evrakSeri);
                parametreEkle(komut, "@EVRAKSIRA", evrakSira);
                parametreEkle(komut, "@TIPI", alissatisTipi);
                parametreEkle(komut, "@EVRAKTIPI", evrakTipimiz);
                parametreEkle(komut, "@NORMALIADE", normalIade);
                SqlDataReader oku = komut.ExecuteReader();
                float gelenDegerFloat = 0;
                if (oku.Read())
                {
                    if (oku["TOPLAM"].ToString() == "")
                    {
                        gelenDegerFloat = 0;
                    }
                    else
                    {
                        gelenDegerFloat = float.Parse(oku["TOPLAM"].ToString());
                    }
                }
                else
                {
                    gelenDegerFloat = 0;
                }
                oku.Close();
                connCls.Close();
                return gelenDegerFloat;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }



        //Yöntem
        public float faturaKDVToplamiOranaGore(string detayTabloAdi, string evrakSeri, string evrakSira,
            string alissatisTipi, string evrakTipimiz, string normalIade, float kdvOrani)
        {
            try
            {
                connCls.Open();
                // VAT of the STOK lines at a single rate, with kdvOrani bound as a float (SQL
                // real). A document with lines at 8 and 18 needs one call per rate.
                String sql = "SELECT SUM(KDVTOPLAMI) AS TOPLAM FROM " + detayTabloAdi + " WHERE  SATIRTIPI='STOK' AND KDVORANI=@KDVORANI AND EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=" +
                    "@EVRAKSIRA AND IPTAL=0 AND ADSSTOKIPTAL=0 AND TIPI=@TIPI AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE=@NORMALIADE";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@KDVORANI", kdvOrani);
                parametreEkle(komut, "@EVRAKSERI", evrakSeri);
                parametreEkle(komut, "@EVRAKSIRA", evrakSira);
                parametreEkle(komut, "@TIPI", alissatisTipi);
                parametreEkle(komut, "@EVRAKTIPI", evrakTipimiz);
                parametreEkle(komut, "@NORMALIADE", normalIade);
                SqlDataReader oku = komut.ExecuteReader();
                float gelenDegerFloat = 0;
                if (oku.Read())
                {
                    if (oku["TOPLAM"].ToString() == "")
                    {
                        gelenDegerFloat = 0;
                    }
                    else
                    {
                        gelenDegerFloat = float.Parse(oku["TOPLAM"].ToString());
                    }
                }
                else
                {
                    gelenDegerFloat = 0;
                }
                oku.Close();
                connCls.Close();
                return gelenDegerFloat;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }



        //Yöntem
        /// <summary>
        /// KapaliFaturalarda kasa kodunu seçpe kasıyorum.
        /// örnek çağırırma :Cls.kapaliFaturaKasaKoduBul(frmGiris.cariHareketTablosuAdi, lblEvrakSeri.Text, lblEvrakSira.Text, "CK", chkNormalIade.Checked.ToString().ToLower());
        /// </summary> 
        public string kapaliFaturaKasaKoduBul(string cariHareketTablosuAdi, string evrakSeri, string evrakSira,
            string hareketTuru, string normalIade)
        {
            try
            {
                connCls.Open();
                // Reads KASAKODU of the non-cancelled TAHSILAT row for this document and movement
                // type; the sequence column here is EVRAKSIRANO. Returns "" when there is no row,
                // the code is NULL or the query fails. The local named gelenDegerFloat holds a
                // string.
                String sql = "SELECT KASAKODU AS SONUC FROM " + cariHareketTablosuAdi + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRANO=" +
                    "@EVRAKSIRANO AND IPTAL=0 AND HAREKETTURU=@HAREKETTURU and EVRAKTIPI='TAHSILAT' AND NORMALIADE=@NORMALIADE";
                SqlCommand komut = new SqlCommand(sql, connCls);
                parametreEkle(komut, "@EVRAKSERI", evrakSeri);
                parametreEkle(komut, "@EVRAKSIRANO", evrakSira);
                parametreEkle(komut, "@HAREKETTURU", hareketTuru);
                parametreEkle(komut, "@NORMALIADE", normalIade);
                SqlDataReader oku = komut.ExecuteReader();
                string gelenDegerFloat = "";
                if (oku.Read())
                {
                    if (oku["SONUC"].ToString() == "")
                    {
                        gelenDegerFloat = "";
                    }
                    else
                    {
                        gelenDegerFloat = oku["SONUC"].ToString();
                    }
                }
                else
                {
                    gelenDegerFloat = "";
                }
                oku.Close();
                connCls.Close();
                return gelenDegerFloat;
            }
            catch
            {
                connCls.Close();
                return "";
            }
        }



        //Yöntem
        public void faturaNotlarKaydet(string aciklama, string evrakSeri, string evrakSira, string evrakTipi, string kullaniciKodu, DateTime zaman)
        {
            try
            {

                connCls.Open();

                // The real table is evrakTipi followed by ACIKLAMALARI, so FATURA gives
                // FATURAACIKLAMALARI. The query has no WHERE, so every existing note is loaded
                // before one row is added.
                String sql = "SELECT * FROM " + evrakTipi + "ACIKLAMALARI";
                SqlDataAdapter myDataAdapter = new SqlDataAdapter(sql, frmGiris.connString);
                DataSet myDataSet = new DataSet("Norvelia");
                // The DataSet table is named evrakTipi + "FATURAACIKLAMALARI", which is only a
                // local name. The builder takes its target from the SELECT text, so the INSERT
                // still goes to evrakTipi + "ACIKLAMALARI". FillSchema, Fill, Tables[...] and
                // Update must all use the same local name.
                myDataAdapter.FillSchema(myDataSet, System.Data.SchemaType.Source, evrakTipi + "FATURAACIKLAMALARI");
                myDataAdapter.Fill(myDataSet, evrakTipi + "FATURAACIKLAMALARI");
                DataTable myDataTable = myDataSet.Tables[evrakTipi + "FATURAACIKLAMALARI"];
                DataRow myDataRow;
                myDataRow = myDataTable.NewRow();
                myDataRow["EVRAKSERI"] = evrakSeri;

                myDataRow["EVRAKSIRA"] = evrakSira;


                // TIPI receives evrakTipi, the same value that picked the table.
                myDataRow["TIPI"] = evrakTipi;

                myDataRow["ACIKLAMA"] = aciklama;

                myDataRow["KULLANICIKODU"] = kullaniciKodu;

                myDataRow["ZAMAN"] = zaman;



                myDataTable.Rows.Add(myDataRow);

                SqlCommandBuilder myCommandBuilder = new SqlCommandBuilder(myDataAdapter);
                myDataAdapter.Update(myDataSet, evrakTipi + "FATURAACIKLAMALARI");
                // The confirmation appears only after Update succeeds, and before connCls is
                // closed.
                MessageBox.Show("Kayıt Tamamlandı.", "...:::Bilgilendirme:::...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                connCls.Close();
            }
            catch (SqlException ex)
            {
                connCls.Close();
                MessageBox.Show("FATURAACIKLAMALARI Kaydet" + ex.Message);
            }
        }



        /// <summary>
        /// Inserts one row into gelenTabloDetay + "_BEDEN_HAREKETLERI" with 17 bound values. The
        /// row is tied to its detail line through bagliSatirID (BAGLISATIRID), the key
        /// evrakSilTekSatirRenkBedenHareketleri deletes by. The call passes true, so a confirmation
        /// box appears after each insert; a SqlException is reported inside sqlCalistir and does
        /// not reach the caller.
        /// </summary>
        public static void STOKHAR_BEDEN_HAREKETLERI_kaydet(string evrakSeri, string evrakSira, string stokKodu,
            int satirno, string renkKodu, string bedenKodu, string kavalaKodu, string seriNo, string gelenTabloMaster, string gelenTabloDetay,
            string evrakTipimiz, string normalIade, string alisSatisTipi, float miktar, float teslimMiktar, string girisCikisTipi, string birimKodu, string bagliSatirID, string depoKodu, string lotNo)
        {
            // Quantities go as float text with a dot, and satirno as plain integer text. The
            // column list and the array follow the same order, ending with DEPOKODU and LOTNO.
            sqlCalistir("INSERT INTO " + gelenTabloDetay + "_BEDEN_HAREKETLERI (EVRAKSERI,EVRAKSIRA,STOKKODU,SATIRNO,RENKKODU,BEDENKODU,KAVALAKODU,SERINO," +
                "MIKTAR,TESLIMMIKTAR,EVRAKTIPI,GIRISCIKISTIPI,NORMALIADE,BIRIMKODU,BAGLISATIRID,DEPOKODU,LOTNO)" +
                " VALUES (" + parametreListesi(0, 17) + ")", true,
                new object[] { evrakSeri, evrakSira, stokKodu, satirno.ToString(), renkKodu, bedenKodu, kavalaKodu, seriNo,
                    miktar.ToString().Replace(",", "."), teslimMiktar.ToString().Replace(",", "."), evrakTipimiz, girisCikisTipi, normalIade, birimKodu, bagliSatirID, depoKodu, lotNo });
        }




        /// <summary>
        /// Eğer Kayıt Yoksa ekleme varsa güncelleme yapar.
        /// </summary>
        /// <param name="stokKodu"></param>
        /// <param name="birimKodu"></param>
        /// <param name="musteriKodu"></param>
        /// <param name="fiyat"></param>
        internal static void stokFiyatDegisiklikleriTablosunaKaydet(string stokKodu, string birimKodu, string musteriKodu, string alisSatisTipi, float fiyat, string normalIade, string dovizTipi)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            // An empty unit code is replaced by "ADET" before both the lookup and the write, so
            // both use the same key.
            if (birimKodu == "") birimKodu = "ADET";
            try
            {
                string sql="";
                object[] degerler;
                conn.Open();
                String sqlIdRead = "SELECT * FROM FIYATDEGISIKLIKLERI WHERE STOKKODU=@STOKKODU AND MUSTERIKODU=@MUSTERIKODU AND BIRIMKODU=@BIRIMKODU AND ALISSATISTIPI=@ALISSATISTIPI AND NORMALIADE=@NORMALIADE AND DOVIZTIPI=@DOVIZTIPI";
                SqlCommand komutIdRead = new SqlCommand(sqlIdRead, conn);
                parametreEkle(komutIdRead, "@STOKKODU", stokKodu);
                parametreEkle(komutIdRead, "@MUSTERIKODU", musteriKodu);
                parametreEkle(komutIdRead, "@BIRIMKODU", birimKodu);
                parametreEkle(komutIdRead, "@ALISSATISTIPI", alisSatisTipi);
                parametreEkle(komutIdRead, "@NORMALIADE", normalIade);
                parametreEkle(komutIdRead, "@DOVIZTIPI", dovizTipi);
                SqlDataReader okuIdRead = komutIdRead.ExecuteReader();
                // An existing row for this stock, customer, unit, type, normal/return and currency
                // key gets an UPDATE of its price and date. Otherwise a new row is inserted.
                if (okuIdRead.Read())
                {
                    // In the UPDATE the new price and timestamp come first (@p0, @p1) and the six
                    // key values follow, and the array below keeps that order.
                    sql = "UPDATE FIYATDEGISIKLIKLERI SET FIYAT=@p0,TARIH=@p1 WHERE STOKKODU=@p2 AND BIRIMKODU=@p3 AND MUSTERIKODU=@p4 AND ALISSATISTIPI=@p5 AND NORMALIADE=@p6 AND DOVIZTIPI=@p7";
                    degerler = new object[] { fiyat.ToString().Replace(",", "."), string.Format("{0:yyyy-MM-dd HH:mm:ss}", DateTime.Now), stokKodu, birimKodu, musteriKodu, alisSatisTipi, normalIade, dovizTipi };
                }
                else
                {
                    // The INSERT lists its columns in a different order, with FIYAT fourth and
                    // TARIH fifth, and its array follows that order.
                    sql = "INSERT INTO FIYATDEGISIKLIKLERI (STOKKODU,BIRIMKODU,MUSTERIKODU,FIYAT,TARIH,ALISSATISTIPI,NORMALIADE,DOVIZTIPI) VALUES (" + parametreListesi(0, 8) + ")";
                    degerler = new object[] { stokKodu, birimKodu, musteriKodu, fiyat.ToString().Replace(",", "."), string.Format("{0:yyyy-MM-dd HH:mm:ss}", DateTime.Now), alisSatisTipi, normalIade, dovizTipi };
                }
                // The reader and connection are closed before the write, which sqlCalistir runs on
                // a fresh connection. TARIH is always the local current time, not a document date.
                okuIdRead.Close();
                conn.Close();
                sqlCalistir(sql, false, degerler);
                
            }
            catch
            {
                // Any failure, including one in the lookup, is absorbed, and the price change is
                // then not recorded.
                conn.Close();
            }
        }
    }
}
