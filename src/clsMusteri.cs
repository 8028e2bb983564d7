/*
 * Reads and writes customer data in SQL Server: balances summed from CARIHAREKETLER, card fields
 * from MUSTERI, address rows, member and customer-type records, document series numbers and ROTA
 * visit rows. Most instance methods share the connCls connection and open and close it around each
 * query. The static methods and several instance methods open their own connection from
 * frmGiris.connString. Save methods first run an existence check, then either add a row through a
 * SqlDataAdapter with a SqlCommandBuilder or change the row they found. musteriKaydet then goes on
 * to write an address through musteriAdresleriKaydet. Failures turn into defaults such as 0, "" or
 * false, into message boxes, or into log calls to clsDiger.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

namespace Norvelia
{
    /// <summary>
    /// Keeps no state other than connCls. Callers create an instance to use the instance methods;
    /// the static helpers need no instance.
    /// </summary>
    class clsMusteri
    {
        /// <summary>
        /// Shared by most instance methods. Each of them opens it and closes it before returning,
        /// so a method that calls another connCls-based method must make that call while connCls is
        /// closed, because opening an already open SqlConnection throws. For example,
        /// musteriAdresleriKaydet finishes its existence checks and address lookups before it calls
        /// connCls.Open() itself. Methods that declare a local variable named connCls hide this
        /// field and work on their own connection.
        /// </summary>
        SqlConnection connCls = new SqlConnection(frmGiris.connString);
        
        /// <summary>
        /// SQL Server counts the day boundaries between the two strings with DATEDIFF, so the
        /// server parses the text, not .NET. The result is refTarih2 minus refTarih1 in days: a
        /// date and the date thirty days later give 30, and swapping them gives -30. Any failure,
        /// including text the server cannot read as a date, returns 0, which looks the same as two
        /// equal dates.
        /// </summary>
        public int ikiGunFarki(string refTarih1,string refTarih2)
        {
            try
            {
                connCls.Open();

                String SQL = "";

                SQL = "SELECT DATEDIFF(DAY,@TARIH1,@TARIH2)AS GUNFARKI";


                SqlCommand cmd1 = new SqlCommand(SQL, connCls);
                cmd1.Parameters.AddWithValue("@TARIH1", refTarih1);
                cmd1.Parameters.AddWithValue("@TARIH2", refTarih2);
                SqlDataReader dr1 = cmd1.ExecuteReader();

                int deger = 0;

                if (dr1.Read())
                {
                    // A NULL result, for example when either input is NULL, arrives as DBNull,
                    // whose ToString is empty. That case maps to 0 before int.Parse is reached.
                    if (dr1["GUNFARKI"].ToString() == "")
                    {
                        deger = 0;
                    }
                    else
                    {
                        deger = int.Parse(dr1["GUNFARKI"].ToString());
                    }
                }
                else
                {
                    deger = 0;
                }
                dr1.Close();
                connCls.Close();

                return deger;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }

        /// <summary>
        /// Rewrites a number that uses a comma as decimal separator so it has at most uzunluk
        /// digits after the comma, cutting extra digits rather than rounding. Trace for "3,14159"
        /// with uzunluk 3: the padded text is "3,141590000" (length 11), the integer part is "3",
        /// 11-1-1 gives 9 characters after the comma, 9 is more than 3, so "141" is kept and the
        /// result is "3,141".
        /// </summary>
        public string sayiCevir(string sayi, int uzunluk)
        {
            string tamKisim = "0";
            string virgulluKisim = "0";
            string sonuc = "0";

            // Only a comma is searched for; virgulYeri is its index, or -1 when there is none.
            int virgulYeri = sayi.IndexOf(",");

            int virgulSonrasiYer = 0;

            if (virgulYeri != -1)
            {
                try
                {
                    // Four zeros are appended so that the Substring calls below can take up to
                    // four more fraction digits than the input has. For example, "12,5" with
                    // uzunluk 2 becomes "12,50000" and yields "50", giving "12,50".
                    sayi += "0000";
                    // Parsing the integer part drops leading zeros, so "007,5" gives "7" here. An
                    // empty integer part, as in ",5", or a non-numeric one throws, and the catch
                    // returns "0,00".
                    tamKisim = decimal.Parse(sayi.Substring(0, virgulYeri)).ToString();
                    //"," dan sonraki sayıları çıkart ve uzunluğunu bul
                    virgulSonrasiYer = sayi.Length - tamKisim.Length - 1;

                    // Copies the smaller of uzunluk and virgulSonrasiYer characters after the
                    // comma, so uzunluk only sets an upper limit on the fraction digits.
                    if (virgulSonrasiYer > uzunluk)
                    {
                        virgulluKisim = sayi.Substring(virgulYeri + 1, uzunluk);
                    }
                    else
                    {
                        virgulluKisim = sayi.Substring(virgulYeri + 1, virgulSonrasiYer);
                    }
                    sonuc = tamKisim + "," + virgulluKisim;
                }
                catch
                {
                    // Any parse or Substring error collapses to "0,00", whatever uzunluk was.
                    sonuc = "0,00";
                }
                return sonuc;
            }
            else 
                if (virgulYeri == -1)
            {
                // Text without a comma is not parsed or checked; ",00" is appended, so "15"
                // becomes "15,00" whatever uzunluk is.
                return sayi + ",00";
            }
            else
            {
                return sayi;
            }
        }

        /// <summary>
        /// Looks up the payment date on an invoice header in FATURAMASTER by series and number and
        /// returns it without its time of day. If no header matches, or the read or conversion
        /// fails, the caller's tarih string is parsed instead. tarih must therefore be text that
        /// DateTime.Parse accepts under the current culture; if it is not, the parse inside the
        /// catch throws to the caller.
        /// </summary>
        public DateTime evrakOdemetarihi(string evrakSeri, string evrakSira, string tarih)
        {
            try
            {
                connCls.Open();

                String SQL = "SELECT TOP 1 ODEMETARIHI FROM FATURAMASTER WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA";

                SqlCommand cmd1 = new SqlCommand(SQL, connCls);
                cmd1.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd1.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                SqlDataReader dr1 = cmd1.ExecuteReader();

                DateTime deger = DateTime.Parse("01/01/1900");

                if (dr1.Read())
                {
                    // Formatting with a fixed midnight time and parsing the text back removes the
                    // time part. A NULL ODEMETARIHI formats as an empty string, the parse throws,
                    // and the catch falls back to tarih.
                    deger = DateTime.Parse(string.Format("{0:yyyy-MM-dd 00:00:00}", dr1["ODEMETARIHI"]));
                }
                else
                {
                    // When no invoice header matches, the date supplied by the caller takes its
                    // place.
                    deger = DateTime.Parse(tarih);
                }
                dr1.Close();
                connCls.Close();

                return deger;
            }
            catch 
            {
                connCls.Close();
                return DateTime.Parse(tarih);
            }
        }

        //Bu fonksiyon bir müşterinin net borcunu ya da alacağını bulmak için kullanılıyor
        public float musterininNetBorcuAlacagi(string musterikodu, string tarih, bool anaCariKodunaGoremiRaporAlinacak)
        {
            // The net balance is the sum of BORC minus ALACAK over rows that are not cancelled
            // (IPTAL=0). The server casts it to two decimals and wraps it in ISNULL, so a customer
            // with no movements gives 0 rather than NULL.
            try
            {
                connCls.Open();

                String SQL = "SELECT CAST(ISNULL(SUM(BORC-ALACAK),0) AS DECIMAL (10,2)) AS TOPLAM FROM CARIHAREKETLER WHERE MUSTERIKODU=@MUSTERIKODU AND IPTAL=0";
                // When the flag is set, the code is treated as a parent account. CARIHAREKETLER is
                // joined to MUSTERI, and the rows of every customer whose ANAMUSTERIKODU equals
                // the code are summed. The parent's own rows count only if its card names itself
                // as parent.
                if (anaCariKodunaGoremiRaporAlinacak)
                {
                    SQL = "SELECT CAST(ISNULL(SUM(CH.BORC-CH.ALACAK),0) AS DECIMAL (10,2)) AS TOPLAM FROM CARIHAREKETLER CH,MUSTERI M WHERE M.MUSTERIKODU=CH.MUSTERIKODU AND M.ANAMUSTERIKODU=@MUSTERIKODU AND CH.IPTAL=0";
                }

                SqlCommand cmd1 = new SqlCommand(SQL, connCls);
                cmd1.Parameters.AddWithValue("@MUSTERIKODU", musterikodu);
                SqlDataReader dr1 = cmd1.ExecuteReader();

                float deger = 0;

                if (dr1.Read())
                {
                    if (dr1["TOPLAM"].ToString() == "")
                    {
                        deger = 0;
                    }
                    else
                    {
                        // The decimal comes back as text in the current culture, and float.Parse
                        // reads it in that same culture, so the separators agree.
                        deger = float.Parse(dr1["TOPLAM"].ToString());
                    }
                }
                else
                {
                    deger = 0;
                }
                dr1.Close();
                connCls.Close();

                // Values strictly between -1 and 0 are reported as 0: -0.40 becomes 0, while -1.00
                // and 0.40 are returned unchanged. The same clamp is repeated in the sum methods
                // below, up to the undated musterininBorcu.
                if (deger < 0 && deger > -1)
                {
                    deger = 0;
                }
                return deger;
            }
            catch
            {
                // Any failure, whether in the connection or the parse, returns 0, so a caller
                // cannot tell an error apart from a settled account.
                connCls.Close();
                return 0;
            }
        }


        /// <summary>
        /// Gives the same net balance as the three-argument overload but without the parent-account
        /// option, so only rows carrying this exact customer code are summed.
        /// </summary>
        public float musterininNetBorcuAlacagi(string musterikodu, string tarih)
        {
            try
            {
                connCls.Open();

                String SQL = "SELECT CAST(ISNULL(SUM(BORC-ALACAK),0) AS DECIMAL (10,2)) AS TOPLAM FROM CARIHAREKETLER WHERE MUSTERIKODU=@MUSTERIKODU AND IPTAL=0";

                SqlCommand cmd1 = new SqlCommand(SQL, connCls);
                cmd1.Parameters.AddWithValue("@MUSTERIKODU", musterikodu);
                SqlDataReader dr1 = cmd1.ExecuteReader();

                float deger = 0;

                if (dr1.Read())
                {
                    if (dr1["TOPLAM"].ToString() == "")
                    {
                        deger = 0;
                    }
                    else
                    {
                        deger = float.Parse(dr1["TOPLAM"].ToString());
                    }
                }
                else
                {
                    deger = 0;
                }
                dr1.Close();
                connCls.Close();

                if (deger < 0 && deger > -1)
                {
                    deger = 0;
                }
                return deger;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }

        /// <summary>
        /// Returns the same figure as the two-argument net balance: BORC minus ALACAK over the
        /// non-cancelled rows of one code, clamped in the same way.
        /// </summary>
        public float musteriBakiye(string musterikodu)
        {
            try
            {
                connCls.Open();

                String SQL = "SELECT CAST(ISNULL(SUM(BORC-ALACAK),0) AS DECIMAL (10,2)) AS TOPLAM FROM CARIHAREKETLER WHERE MUSTERIKODU=@MUSTERIKODU AND IPTAL=0";

                SqlCommand cmd1 = new SqlCommand(SQL, connCls);
                cmd1.Parameters.AddWithValue("@MUSTERIKODU", musterikodu);
                SqlDataReader dr1 = cmd1.ExecuteReader();

                float deger = 0;

                if (dr1.Read())
                {
                    if (dr1["TOPLAM"].ToString() == "")
                    {
                        deger = 0;
                    }
                    else
                    {
                        deger = float.Parse(dr1["TOPLAM"].ToString());
                    }
                }
                else
                {
                    deger = 0;
                }
                dr1.Close();
                connCls.Close();

                if (deger < 0 && deger > -1)
                {
                    deger = 0;
                }
                return deger;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }

        /// <summary>
        /// Reads the balance from a second database, reached through
        /// frmGiris.ulasilacakBaglantiSorgusuLogo, instead of from CARIHAREKETLER. It sums DEBIT
        /// minus CREDIT over the statement rows joined to the card whose CODE matches. The local
        /// connection does not depend on connCls.
        /// </summary>
        public float musteriBakiyeLogo(string musterikodu)
        {
            SqlConnection connClsLogo = new SqlConnection(frmGiris.ulasilacakBaglantiSorgusuLogo);
            try
            {
                connClsLogo.Open();

                // Table names are built from frmGiris.sirketDonemi. The statement table uses that
                // prefix with every "LG" replaced by "LV", followed by frmGiris.calismaDonemi and
                // "CLEKSTRE". The card table uses the prefix unchanged plus "CLCARD". Grouping
                // gives one row per matching card; a card with no statement rows gives no row, and
                // the method then returns 0.
                String SQL = "SELECT M.LOGICALREF,M.CODE,M.DEFINITION_,SUM(CH.DEBIT) AS DEBIT,SUM(CH.CREDIT) AS CREDIT" +
                                ",SUM(CH.DEBIT-CH.CREDIT) AS BAKIYE FROM " +
                                frmGiris.sirketDonemi.Replace("LG", "LV") + frmGiris.calismaDonemi + "CLEKSTRE CH," +
                                frmGiris.sirketDonemi + "CLCARD M WHERE M.LOGICALREF=CH.CLIENTREF AND (M.LOGICALREF <> 0) AND" +
                                " M.CODE=@CODE GROUP BY M.LOGICALREF,M.CODE,M.DEFINITION_";

                SqlCommand cmd1 = new SqlCommand(SQL, connClsLogo);
                cmd1.Parameters.AddWithValue("@CODE", musterikodu);
                SqlDataReader dr1 = cmd1.ExecuteReader();

                float deger = 0;

                if (dr1.Read())
                {
                    if (dr1["BAKIYE"].ToString() == "")
                    {
                        deger = 0;
                    }
                    else
                    {
                        deger = float.Parse(dr1["BAKIYE"].ToString());
                    }
                }
                else
                {
                    deger = 0;
                }
                dr1.Close();
                connClsLogo.Close();

                if (deger < 0 && deger > -1)
                {
                    deger = 0;
                }
                return deger;
            }
            catch
            {
                connClsLogo.Close();
                return 0;
            }
        }

        /// <summary>
        /// Sums only ALACAK for the code between two dates, with both ends included. The DateTime
        /// arguments are sent as "yyyy-MM-dd" text, so their time of day is dropped and the server
        /// converts the text for the comparison with TARIH.
        /// </summary>
        public float musterininAlacagi(string musterikodu, DateTime baslangictarihi, DateTime bitisTarihi)
        {
            try
            {
                connCls.Open();

                String SQL = "SELECT CAST(ISNULL(SUM(ALACAK),0) AS DECIMAL (10,2)) AS TOPLAM FROM CARIHAREKETLER WHERE MUSTERIKODU=@MUSTERIKODU AND IPTAL=0" +
                    " AND TARIH >=@BASLANGIC AND TARIH<=@BITIS";

                SqlCommand cmd1 = new SqlCommand(SQL, connCls);
                cmd1.Parameters.AddWithValue("@MUSTERIKODU", musterikodu);
                cmd1.Parameters.AddWithValue("@BASLANGIC", string.Format("{0:yyyy-MM-dd}", baslangictarihi));
                cmd1.Parameters.AddWithValue("@BITIS", string.Format("{0:yyyy-MM-dd}", bitisTarihi));
                SqlDataReader dr1 = cmd1.ExecuteReader();

                float deger = 0;

                if (dr1.Read())
                {
                    if (dr1["TOPLAM"].ToString() == "")
                    {
                        deger = 0;
                    }
                    else
                    {
                        deger = float.Parse(dr1["TOPLAM"].ToString());
                    }
                }
                else
                {
                    deger = 0;
                }
                dr1.Close();
                connCls.Close();

                if (deger < 0 && deger > -1)
                {
                    deger = 0;
                }
                return deger;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }

        /// <summary>
        /// Works like the dated musterininAlacagi but sums BORC. The bounds are the same inclusive,
        /// day-only ones, and empty or failing input again gives 0.
        /// </summary>
        public float musterininBorcu(string musterikodu, DateTime baslangictarihi, DateTime bitisTarihi)
        {
            try
            {
                connCls.Open();

                String SQL = "SELECT CAST(ISNULL(SUM(BORC),0) AS DECIMAL (10,2)) AS TOPLAM FROM CARIHAREKETLER WHERE MUSTERIKODU=@MUSTERIKODU " +
                    "AND IPTAL=0 AND TARIH>=@BASLANGIC AND TARIH<=@BITIS";

                SqlCommand cmd1 = new SqlCommand(SQL, connCls);
                cmd1.Parameters.AddWithValue("@MUSTERIKODU", musterikodu);
                cmd1.Parameters.AddWithValue("@BASLANGIC", string.Format("{0:yyyy-MM-dd}", baslangictarihi));
                cmd1.Parameters.AddWithValue("@BITIS", string.Format("{0:yyyy-MM-dd}", bitisTarihi));
                SqlDataReader dr1 = cmd1.ExecuteReader();

                float deger = 0;

                if (dr1.Read())
                {
                    if (dr1["TOPLAM"].ToString() == "")
                    {
                        deger = 0;
                    }
                    else
                    {
                        deger = float.Parse(dr1["TOPLAM"].ToString());
                    }
                }
                else
                {
                    deger = 0;
                }
                dr1.Close();
                connCls.Close();

                if (deger < 0 && deger > -1)
                {
                    deger = 0;
                }
                return deger;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }

        /// <summary>
        /// Total ALACAK for the code over all non-cancelled rows, with no date bounds.
        /// </summary>
        public float musterininAlacagi(string musterikodu)
        {
            try
            {
                connCls.Open();

                String SQL = "SELECT CAST(ISNULL(SUM(ALACAK),0) AS DECIMAL (10,2)) AS TOPLAM FROM CARIHAREKETLER WHERE MUSTERIKODU=@MUSTERIKODU AND IPTAL=0";

                SqlCommand cmd1 = new SqlCommand(SQL, connCls);
                cmd1.Parameters.AddWithValue("@MUSTERIKODU", musterikodu);
                SqlDataReader dr1 = cmd1.ExecuteReader();

                float deger = 0;

                if (dr1.Read())
                {
                    if (dr1["TOPLAM"].ToString() == "")
                    {
                        deger = 0;
                    }
                    else
                    {
                        deger = float.Parse(dr1["TOPLAM"].ToString());
                    }
                }
                else
                {
                    deger = 0;
                }
                dr1.Close();
                connCls.Close();

                if (deger < 0 && deger > -1)
                {
                    deger = 0;
                }
                return deger;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }

        /// <summary>
        /// Total BORC for the code over all non-cancelled rows. Together with the undated
        /// musterininAlacagi it gives the two parts of the net balance.
        /// </summary>
        public float musterininBorcu(string musterikodu)
        {
            try
            {
                connCls.Open();

                String SQL = "SELECT CAST(ISNULL(SUM(BORC),0) AS DECIMAL (10,2)) AS TOPLAM FROM CARIHAREKETLER WHERE MUSTERIKODU=@MUSTERIKODU AND IPTAL=0";

                SqlCommand cmd1 = new SqlCommand(SQL, connCls);
                cmd1.Parameters.AddWithValue("@MUSTERIKODU", musterikodu);
                SqlDataReader dr1 = cmd1.ExecuteReader();

                float deger = 0;

                if (dr1.Read())
                {
                    if (dr1["TOPLAM"].ToString() == "")
                    {
                        deger = 0;
                    }
                    else
                    {
                        deger = float.Parse(dr1["TOPLAM"].ToString());
                    }
                }
                else
                {
                    deger = 0;
                }
                dr1.Close();
                connCls.Close();

                if (deger < 0 && deger > -1)
                {
                    deger = 0;
                }
                return deger;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }

        //Bu fonksiyon müşterini hali hazırda müşteri tipleri tablosunda olup olmadığını kontrol ediyor
        public bool musteriTipiVarmi(string musteriKodu)
        {
            bool varmi = false;
            int sayi = 0;
            // Counts the MUSTERITIPLERI rows whose KOD equals the code; any count above zero means
            // true. Only SqlException is caught: a message box is shown and false is returned.
            // Other exception types reach the caller.
            try
            {
                connCls.Open();

                String SQLCO = "SELECT COUNT(*) AS SAYI FROM MUSTERITIPLERI WHERE KOD=@KOD";

                SqlCommand cmdCO = new SqlCommand(SQLCO, connCls);
                cmdCO.Parameters.AddWithValue("@KOD", musteriKodu);
                SqlDataReader drCO = cmdCO.ExecuteReader();

                if (drCO.Read())
                {
                    // COUNT(*) without grouping always returns exactly one row, so Read succeeds
                    // whenever the query runs.
                    sayi = int.Parse(drCO["SAYI"].ToString());
                }

                if (sayi > 0)
                {
                    varmi = true;
                }
                else
                {
                    varmi = false;
                }

                connCls.Close();
            }
            catch (SqlException exc)
            {
                connCls.Close();
                varmi = false;
                MessageBox.Show("Musteri Varmı Hatası" + exc.Message);
            }
            return varmi;
        }

        /// <summary>
        /// Proposes the next customer code for a prefix. Codes that start with onEk have the prefix
        /// text removed; those whose remainder passes ISNUMERIC are cast to BIGINT, and one more
        /// than the largest is appended to onEk. With prefix "M" and codes "M7", "M12" and "MX",
        /// "MX" is filtered out and the result is "M13". A code "M007" counts as 7.
        /// </summary>
        public string birSonrakiMusteriKodu(string onEk)
        {
            string sonrakiMusteriKodu = "";

            try
            {
                connCls.Open();

                String SQL = "";

                // REPLACE removes every occurrence of the prefix text from the code before the
                // numeric test, and the LIKE @ONEK + '%' filter keeps only codes that begin with
                // it.
                SQL = "SELECT MAX(CAST(REPLACE(MUSTERIKODU,@ONEK,'') AS BIGINT)+1) AS YENIKOD FROM MUSTERI WHERE ISNUMERIC(REPLACE(MUSTERIKODU,@ONEK,''))=1 AND MUSTERIKODU LIKE @ONEK + '%'";


                SqlCommand cmd1 = new SqlCommand(SQL, connCls);
                cmd1.Parameters.AddWithValue("@ONEK", onEk);
                SqlDataReader dr1 = cmd1.ExecuteReader();

                if (dr1.Read())
                {
                    // If no code has a numeric suffix, MAX over nothing is NULL, which reads as an
                    // empty string, and numbering starts at onEk + "1".
                    if (dr1["YENIKOD"].ToString() == "")
                    {
                        sonrakiMusteriKodu = onEk + "1";
                    }
                    else
                    {
                        sonrakiMusteriKodu = onEk + dr1["YENIKOD"].ToString();
                    }
                }
                else
                {
                    sonrakiMusteriKodu = onEk + "1";
                }
                dr1.Close();
                connCls.Close();

                return sonrakiMusteriKodu;
            }
            catch 
            {
                connCls.Close();
                // Any error also falls back to onEk + "1".
                return sonrakiMusteriKodu = onEk+"1";
            }
        }
        
        /// <summary>
        /// Returns the customer's UNVAN, or a fixed marker text: "CARI BULUNAMADI" when no row
        /// matches and "HATA OLUSTU" on any error. The static musteriUnvani returns "" in both of
        /// those cases, so callers must check for the marker that belongs to the method they use.
        /// </summary>
        public string MusteriUnvani(string MusteriKodu)
        {
            string musteriUnvan = "";

            try
            {
                connCls.Open();

                String SQL = "";

                SQL = "SELECT UNVAN FROM MUSTERI WHERE MUSTERIKODU=@MUSTERIKODU";


                SqlCommand cmd1 = new SqlCommand(SQL, connCls);
                cmd1.Parameters.AddWithValue("@MUSTERIKODU", MusteriKodu);
                SqlDataReader dr1 = cmd1.ExecuteReader();

                if (dr1.Read())
                {
                   musteriUnvan  = dr1["UNVAN"].ToString();
                }
                else
                {
                    musteriUnvan = "CARI BULUNAMADI";
                }
                dr1.Close();
                connCls.Close();

                return musteriUnvan;
            }
            catch
            {
                connCls.Close();
                return musteriUnvan = "HATA OLUSTU";
            }
        }

        /// <summary>
        /// Deletes the MUSTERI row for the code and nothing else; address rows are removed
        /// separately by musteriAdresleriniSil. Any error is swallowed after the connection is
        /// closed, so the caller gets no signal.
        /// </summary>
        public void musteriSil(string MusteriKodu)
        {
            try
            {
                connCls.Open();

                String SQL = "";

                SQL = "DELETE FROM MUSTERI WHERE MUSTERIKODU=@MUSTERIKODU";


                SqlCommand cmd1 = new SqlCommand(SQL, connCls);
                cmd1.Parameters.AddWithValue("@MUSTERIKODU", MusteriKodu);
                cmd1.ExecuteNonQuery();
                connCls.Close();
            }
            catch 
            {
                connCls.Close();
            }
        }

        /// <summary>
        /// Deletes every MUSTERIADRESLERI row whose MUSTERIKODU is the code, whatever its SIRA or
        /// SEVKMUSTERIKODU. Errors are swallowed.
        /// </summary>
        public void musteriAdresleriniSil(string MusteriKodu)
        {
            try
            {
                connCls.Open();

                String SQL = "";

                SQL = "DELETE FROM MUSTERIADRESLERI WHERE MUSTERIKODU=@MUSTERIKODU";


                SqlCommand cmd1 = new SqlCommand(SQL, connCls);
                cmd1.Parameters.AddWithValue("@MUSTERIKODU", MusteriKodu);
                cmd1.ExecuteNonQuery();
                connCls.Close();
            }
            catch
            {
                connCls.Close();
            }
        }

        //Bu fonksiyon müşterini hali hazırda uyeler tablosunda olup olmadığını kontrol ediyor
        public bool uyeVarmi(string musteriKodu)
        {
            // This local connection hides the field, so the check does not depend on whether the
            // shared connCls is open or closed.
            SqlConnection connCls = new SqlConnection(frmGiris.connString);
            bool varmi = false;
            int sayi = 0;
            try
            {
                connCls.Open();

                // Counts the Uyeler rows whose kadi equals the argument; above zero means true.
                String SQLCO = "SELECT COUNT(*) AS SAYI FROM Uyeler WHERE kadi=@kadi";

                SqlCommand cmdCO = new SqlCommand(SQLCO, connCls);
                cmdCO.Parameters.AddWithValue("@kadi", musteriKodu);
                SqlDataReader drCO = cmdCO.ExecuteReader();

                if (drCO.Read())
                {
                    sayi = int.Parse(drCO["SAYI"].ToString());
                }

                if (sayi > 0)
                {
                    varmi = true;
                }
                else
                {
                    varmi = false;
                }

                connCls.Close();
            }
            catch (SqlException exc)
            {
                connCls.Close();
                varmi = false;
                MessageBox.Show("Musteri Varmı Hatası" + exc.Message);
            }
            return varmi;
        }

        //Bu fonksiyon siparis_no tablosunda varmı diye bakıyor
        public bool internetSiparisMasterVarmi(string siparisNo,string uye)
        {
            SqlConnection connCls = new SqlConnection(frmGiris.connString);
            bool varmi = false;
            int sayi = 0;
            try
            {
                connCls.Open();

                // True only when Siparis_no has a row with both this sepetno and this uye. The
                // same number stored under a different uye counts as absent.
                String SQLCO = "SELECT COUNT(*) AS SAYI FROM Siparis_no WHERE sepetno=@sepetno and uye=@uye";

                SqlCommand cmdCO = new SqlCommand(SQLCO, connCls);
                cmdCO.Parameters.AddWithValue("@sepetno", siparisNo);
                cmdCO.Parameters.AddWithValue("@uye", uye);
                SqlDataReader drCO = cmdCO.ExecuteReader();

                if (drCO.Read())
                {
                    sayi = int.Parse(drCO["SAYI"].ToString());
                }

                if (sayi > 0)
                {
                    varmi = true;
                }
                else
                {
                    varmi = false;
                }

                connCls.Close();
            }
            catch (SqlException exc)
            {
                connCls.Close();
                varmi = false;
                MessageBox.Show("Musteri Varmı Hatası" + exc.Message);
            }
            return varmi;
        }

        /// <summary>
        /// Inserts a member into Uyeler or rewrites an existing one. If uyeVarmi finds no row for
        /// the trimmed kadi, a new row is built from the arguments with haberabonelik 0, onay 1,
        /// tipi from tipiMP and KAYITTARIHI set to now. If the member exists, the update runs only
        /// when musteriVarmi also finds a MUSTERI row with the same code; otherwise nothing is
        /// written. Only SqlException is caught.
        /// </summary>
        public void uyeKaydet(string kadi, string sifre , string eposta , string sehir , string adres , string telefon , string isim , string soyisim , string semt , string postakodu , string ulke , string fax , string tipiMP)
        {
            SqlConnection connCls = new SqlConnection(frmGiris.connString);
            try
            {
                if (!uyeVarmi(kadi.Trim()))
                {
                    connCls.Open();
                    // The WHERE 1=0 query returns no rows, so the table starts empty, ready for
                    // one new row. FillSchema still copies the column types, lengths and primary
                    // key from the source table.
                    SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM Uyeler WHERE 1=0", frmGiris.connString);
                    DataSet ds = new DataSet("Norvelia");
                    da.FillSchema(ds, System.Data.SchemaType.Source, "Uyeler");
                    da.Fill(ds, "Uyeler");
                    DataTable dtUyeler;

                    dtUyeler = ds.Tables["Uyeler"];

                    DataRow drUyeEklenecek = dtUyeler.NewRow();

                    drUyeEklenecek["kadi"] = kadi;
                    drUyeEklenecek["sifre"] = sifre;
                    drUyeEklenecek["eposta"] = eposta;
                    drUyeEklenecek["sehir"] = sehir;
                    drUyeEklenecek["adres"] = adres;
                    drUyeEklenecek["telefon"] = telefon;
                    drUyeEklenecek["isim"] = isim;
                    drUyeEklenecek["soyisim"] = soyisim;
                    drUyeEklenecek["semt"] = semt;
                    drUyeEklenecek["postakodu"] = postakodu;
                    drUyeEklenecek["ulke"] = ulke;
                    drUyeEklenecek["fax"] = fax;
                    drUyeEklenecek["haberabonelik"] = 0;
                    drUyeEklenecek["onay"] = 1;
                    drUyeEklenecek["tipi"] = tipiMP;
                    drUyeEklenecek["KAYITTARIHI"] = System.DateTime.Now;

                    // The builder attaches to the adapter and generates INSERT and UPDATE
                    // statements from the SELECT text when Update runs. Without it, da.Update has
                    // no command for the added or changed row.
                    SqlCommandBuilder cb = new SqlCommandBuilder(da);

                    dtUyeler.Rows.Add(drUyeEklenecek);
                    da.Update(ds, "Uyeler");
                    connCls.Close();
                }
                else
                    if (musteriVarmi(kadi.Trim()))
                    {
                        connCls.Open();
                        SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM Uyeler WHERE kadi=@kadi", frmGiris.connString);
                        da.SelectCommand.Parameters.AddWithValue("@kadi", kadi);
                        DataSet ds = new DataSet("Norvelia");
                        da.FillSchema(ds, System.Data.SchemaType.Source, "Uyeler");
                        da.Fill(ds, "Uyeler");
                        DataTable dtUyeler;

                        dtUyeler = ds.Tables["Uyeler"];

                        // Rows.Find searches the primary key that FillSchema copied from Uyeler,
                        // using kadi as the key value. The query has already limited the table to
                        // that kadi.
                        DataRow drUyeEklenecek = dtUyeler.Rows.Find(kadi);

                        drUyeEklenecek["sifre"] = sifre;
                        drUyeEklenecek["eposta"] = eposta;
                        drUyeEklenecek["sehir"] = sehir;
                        drUyeEklenecek["adres"] = adres;
                        drUyeEklenecek["telefon"] = telefon;
                        drUyeEklenecek["isim"] = isim;
                        drUyeEklenecek["soyisim"] = soyisim;
                        drUyeEklenecek["semt"] = semt;
                        drUyeEklenecek["postakodu"] = postakodu;
                        drUyeEklenecek["ulke"] = ulke;
                        drUyeEklenecek["fax"] = fax;
                        drUyeEklenecek["haberabonelik"] = 0;
                        drUyeEklenecek["onay"] = 1;
                        // In the update branch, tipi is set to an empty string and KAYITTARIHI to
                        // the current time, whereas the insert branch stores tipiMP.
                        drUyeEklenecek["tipi"] = "";
                        drUyeEklenecek["KAYITTARIHI"] = System.DateTime.Now;

                        SqlCommandBuilder cb = new SqlCommandBuilder(da);

                        da.Update(ds, "Uyeler");
                        connCls.Close();
                    }
            }
            catch (SqlException)
            {
                connCls.Close();
            }
        }

        //Bu fonksiyon müşterini hali hazırda müşteri kartlar tablosunda olup olmadığını kontrol ediyor
        public bool musteriVarmi(string musteriKodu)
        {
            // A local connection, so musteriKaydet and uyeKaydet can call this check without
            // touching the shared connCls.
            SqlConnection connCls = new SqlConnection(frmGiris.connString);
            bool varmi = false;
            int sayi = 0;
            try
            {
                connCls.Open();

                // Counts the MUSTERI rows with exactly this code; the save methods pass the
                // trimmed code.
                String SQLCO = "SELECT COUNT(*) AS SAYI FROM MUSTERI WHERE MUSTERIKODU=@MUSTERIKODU";

                SqlCommand cmdCO = new SqlCommand(SQLCO, connCls);
                cmdCO.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                SqlDataReader drCO = cmdCO.ExecuteReader();

                if (drCO.Read())
                {
                    sayi = int.Parse(drCO["SAYI"].ToString());
                }

                if (sayi > 0)
                {
                    varmi = true;
                }
                else
                {
                    varmi = false;
                }

                connCls.Close();
            }
            catch (SqlException exc)
            {
                connCls.Close();
                varmi = false;
                MessageBox.Show("Musteri Varmı Hatası" + exc.Message);
            }
            return varmi;
        }

        /// <summary>
        /// Creates or updates a customer card in MUSTERI from a long list of positional values.
        /// Many neighbouring parameters share a type, so the order of arguments must match the
        /// parameter list exactly. New cards get TIPI "ALICI", ALACAK and BORC "0", AKTARILDI
        /// "False", both time stamps set to now, and an address row. Existing cards are rewritten
        /// in place and no address is written.
        /// </summary>
        public void musteriKaydet(string kodu, string barkod, string unvan, int aktif, string adres, string il, string ilce, string ulke, string postakodu, string telefon, string faks, string musteriTipi, string webAdresi, string epostaAdresi, string tcKimlikNo, string KarsiKodu, string karsiRef, int satisDursun, string vergiNo, string vergiDairesi, string dovizTuru, string odemePlani, string aciklamasi, float iskontoOrani, float iskontoOrani2, float iskontoOrani3, float ortalamaVade, float vadeOrani, string plasiyerKodu, float riskSiniri, string ozelKodu, string ozelkod1, string ozelkod2, string bankasube1, string bankasube2, string bankasube3, string bankahesap1, string bankahesap2, string bankahesap3, string rotaHafta1, string rotaHafta2, string rotaHafta3, string rotaHafta4, string rotaSira1, string rotaSira2, string rotaSira3, string rotaSira4, string bankaAdi1, string bankaAdi2, string bankaAdi3, string enlem, string boylam, string sifre, float teminati, string sektorKodu, string iskontoKodu, int mesajCiksinmi, string sevkMusteriKodu, string gsm1, string gsm2, string gsm3, string segmentKodu, int resmiGayriResmi, string unvan2, int eFaturaMusterisimi, int anaCarimi, string anaMusteriKodu, float gunlukLimit, float haftalikLimit, float aylikLimit, float yillikLimit, string acilisSaati, string kapanisSaati, string teslimSaati, string demirbas)
        {
            SqlConnection connCls = new SqlConnection(frmGiris.connString);
            try
            {
                if (!musteriVarmi(kodu.Trim()))
                {
                    connCls.Open();
                    // WHERE 1=0 gives an empty table that holds only the schema, so Update sends
                    // just the new row.
                    SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM MUSTERI WHERE 1=0", frmGiris.connString);
                    DataSet ds = new DataSet("Norvelia");

                    da.FillSchema(ds, System.Data.SchemaType.Source, "MUSTERI");
                    da.Fill(ds, "MUSTERI");

                    DataTable dtMusteri;

                    dtMusteri = ds.Tables["MUSTERI"];

                    DataRow dr = dtMusteri.NewRow();

                    dr["MUSTERIKODU"] = kodu;
                    dr["BARKOD"] = barkod;
                    dr["UNVAN"] = unvan;
                    dr["AKTIF"] = aktif;
                    dr["ADRES"] = adres;
                    dr["IL"] = il;
                    dr["ILCE"] = ilce;
                    dr["ULKEKODU"] = ulke;
                    dr["POSTAKODU"] = postakodu;
                    dr["TELEFON"] = telefon;
                    dr["FAKS"] = faks;
                    dr["VERGINUMARASI"] = vergiNo;
                    dr["VERGIDAIRESI"] = vergiDairesi;
                    dr["RISKSINIRI"] = riskSiniri;
                    dr["OZELKODU"] = ozelKodu;
                    dr["DOVIZTURU"] = dovizTuru;
                    dr["ODEMEPLANI"] = odemePlani;
                    dr["ACIKLAMA"] = aciklamasi;
                    dr["OZELKOD1"] = ozelkod1;
                    dr["OZELKOD2"] = ozelkod2;
                    dr["BANKASUBE1"] = bankasube1;
                    dr["BANKASUBE2"] = bankasube2;
                    dr["BANKASUBE3"] = bankasube3;
                    dr["BANKAHESAP1"] = bankahesap1;
                    dr["BANKAHESAP2"] = bankahesap2;
                    dr["BANKAHESAP3"] = bankahesap3;
                    dr["BANKAADI1"] = bankaAdi1;
                    dr["BANKAADI2"] = bankaAdi2;
                    dr["BANKAADI3"] = bankaAdi3;
                    dr["TIPI"] = "ALICI";
                    dr["ISKONTOORANI"] = iskontoOrani;
                    dr["ISKONTOORANI2"] = iskontoOrani2;
                    dr["ISKONTOORANI3"] = iskontoOrani3;
                    dr["ORTALAMAVADE"] = ortalamaVade;
                    dr["PLASIYERKODU"] = plasiyerKodu;
                    dr["EMAIL"] = epostaAdresi;
                    dr["WEB"] = webAdresi;
                    dr["ROTAHAFTA1"] = rotaHafta1;
                    dr["ROTAHAFTA2"] = rotaHafta2;
                    dr["ROTAHAFTA3"] = rotaHafta3;
                    dr["ROTAHAFTA4"] = rotaHafta4;
                    dr["ROTASIRA1"] = rotaSira1;
                    dr["ROTASIRA2"] = rotaSira2;
                    dr["ROTASIRA3"] = rotaSira3;
                    dr["ROTASIRA4"] = rotaSira4;
                    dr["TCKIMLIKNO"] = tcKimlikNo;
                    dr["KARSIKODU"] = KarsiKodu;
                    dr["KARSIREF"] = karsiRef;
                    dr["KAYITZAMANI"] = System.DateTime.Now;
                    dr["GUNCELLEMEZAMANI"] = System.DateTime.Now;
                    dr["SATISDURSUN"] = satisDursun;
                    dr["VADEORANI"] = vadeOrani;
                    dr["ALACAK"] = "0";
                    dr["BORC"] = "0";
                    dr["AKTARILDI"] = "False";
                    dr["ENLEM"] = enlem;
                    dr["BOYLAM"] = boylam;
                    dr["TEMINATI"] = teminati;
                    dr["SEKTORKODU"] = sektorKodu;
                    dr["ISKONTOKODU"] = iskontoKodu;
                    // Only gsm1 goes into the card's single GSM column; gsm2 and gsm3 are passed
                    // on to the address row written below.
                    dr["GSM"] = gsm1;
                    dr["SEGMENTKODU"] = segmentKodu;
                    dr["RESMI"] = resmiGayriResmi;
                    dr["UNVAN2"] = unvan2;
                    dr["EFATURA"] = eFaturaMusterisimi;
                    dr["ANACARI"] = anaCarimi;
                    dr["ANAMUSTERIKODU"] = anaMusteriKodu;
                    dr["GUNLUKLIMIT"] = gunlukLimit;
                    dr["HAFTALIKLIMIT"] = haftalikLimit;
                    dr["AYLIKLIMIT"] = aylikLimit;
                    dr["YILLIKLIMIT"] = yillikLimit;
                    dr["ACILISSAATI"] = acilisSaati;
                    dr["KAPANISSAATI"] = kapanisSaati;
                    dr["TESLIMSAATI"] = teslimSaati;
                    dr["DEMIRBAS"] = demirbas;

                    SqlCommandBuilder cb = new SqlCommandBuilder(da);

                    dtMusteri.Rows.Add(dr);
                    da.Update(ds, "MUSTERI");

                    // When mesajCiksinmi is 1 a confirmation box is shown; any other value keeps
                    // the save silent.
                    if (mesajCiksinmi == 1)
                    {
                        MessageBox.Show("Kayıt Tamamlandı.", "...:::Bilgilendirme:::...",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    // After the card is stored, an address row is written through the 26-argument
                    // musteriAdresleriKaydet, with country "TR", ADI set to kodu and no message
                    // box. Both branches end with MUSTERIKODU = kodu and SEVKMUSTERIKODU =
                    // sevkMusteriKodu in the new row. With customer code K and shipping code S,
                    // the second call passes S first and K last, and that method writes its last
                    // code argument to MUSTERIKODU and its first to SEVKMUSTERIKODU.
                    connCls.Close();

                    //bu musterini adresini kaydediyoruz.
                    if (kodu == sevkMusteriKodu)
                        musteriAdresleriKaydet(kodu, adres, telefon, "", "", faks, "", gsm1, gsm2, gsm3, epostaAdresi, "", "", il, ilce, "", "", "TR", ozelkod1, kodu, 0, enlem, boylam, 0,sevkMusteriKodu,anaCarimi);
                    else
                        musteriAdresleriKaydet(sevkMusteriKodu, adres, telefon, "", "", faks, "", gsm1, gsm2, gsm3, epostaAdresi, "", "", il, ilce, "", "", "TR", ozelkod1, kodu, 0, enlem, boylam, 0, kodu,anaCarimi);
                }
                else
                    if (musteriVarmi(kodu.Trim()))
                    {
                        connCls.Open();
                        // The SELECT is limited to this code, so Fill loads one row. Rows.Find
                        // locates it by the MUSTERIKODU key that FillSchema copied, and the
                        // builder then generates an UPDATE keyed on that column.
                        SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM MUSTERI WHERE MUSTERIKODU=@MUSTERIKODU", frmGiris.connString);
                        da.SelectCommand.Parameters.AddWithValue("@MUSTERIKODU", kodu);
                        DataSet ds = new DataSet("Norvelia");

                        da.FillSchema(ds, System.Data.SchemaType.Source, "MUSTERI");
                        da.Fill(ds, "MUSTERI");

                        DataTable dtMusteri;

                        dtMusteri = ds.Tables["MUSTERI"];

                        //MUSTERIKODU
                        DataRow dr = dtMusteri.Rows.Find(kodu);

                        // MUSTERIKODU, KAYITZAMANI, ALACAK, BORC and AKTARILDI are not assigned in
                        // this branch, so their stored values stay as they are. Only
                        // GUNCELLEMEZAMANI receives a new time stamp.
                        dr["UNVAN"] = unvan;
                        dr["BARKOD"] = barkod;
                        dr["AKTIF"] = aktif;
                        dr["ADRES"] = adres;
                        dr["IL"] = il;
                        dr["ILCE"] = ilce;
                        dr["ULKEKODU"] = ulke;
                        dr["POSTAKODU"] = postakodu;
                        dr["TELEFON"] = telefon;
                        dr["FAKS"] = faks;
                        dr["VERGINUMARASI"] = vergiNo;
                        dr["VERGIDAIRESI"] = vergiDairesi;
                        dr["RISKSINIRI"] = riskSiniri;
                        dr["OZELKODU"] = ozelKodu;
                        dr["DOVIZTURU"] = dovizTuru;
                        dr["ODEMEPLANI"] = odemePlani;
                        dr["ACIKLAMA"] = aciklamasi;
                        dr["OZELKOD1"] = ozelkod1;
                        dr["OZELKOD2"] = ozelkod2;
                        dr["BANKASUBE1"] = bankasube1;
                        dr["BANKASUBE2"] = bankasube2;
                        dr["BANKASUBE3"] = bankasube3;
                        dr["BANKAHESAP1"] = bankahesap1;
                        dr["BANKAHESAP2"] = bankahesap2;
                        dr["BANKAHESAP3"] = bankahesap3;
                        dr["BANKAADI1"] = bankaAdi1;
                        dr["BANKAADI2"] = bankaAdi2;
                        dr["BANKAADI3"] = bankaAdi3;
                        dr["TIPI"] = "ALICI";
                        dr["ISKONTOORANI"] = iskontoOrani;
                        dr["ISKONTOORANI"] = iskontoOrani;
                        dr["ISKONTOORANI2"] = iskontoOrani2;
                        dr["ISKONTOORANI3"] = iskontoOrani3;
                        dr["ORTALAMAVADE"] = ortalamaVade;
                        dr["PLASIYERKODU"] = plasiyerKodu;
                        dr["EMAIL"] = epostaAdresi;
                        dr["WEB"] = webAdresi;
                        dr["ROTAHAFTA1"] = rotaHafta1;
                        dr["ROTAHAFTA2"] = rotaHafta2;
                        dr["ROTAHAFTA3"] = rotaHafta3;
                        dr["ROTAHAFTA4"] = rotaHafta4;
                        dr["ROTASIRA1"] = rotaSira1;
                        dr["ROTASIRA2"] = rotaSira2;
                        dr["ROTASIRA3"] = rotaSira3;
                        dr["ROTASIRA4"] = rotaSira4;
                        dr["TCKIMLIKNO"] = tcKimlikNo;
                        dr["KARSIKODU"] = KarsiKodu;
                        dr["KARSIREF"] = karsiRef;
                        dr["GUNCELLEMEZAMANI"] = System.DateTime.Now;
                        dr["SATISDURSUN"] = satisDursun;
                        dr["VADEORANI"] = vadeOrani;
                        dr["ENLEM"] = enlem;
                        dr["BOYLAM"] = boylam;
                        dr["TEMINATI"] = teminati;
                        dr["SEKTORKODU"] = sektorKodu;
                        dr["ISKONTOKODU"] = iskontoKodu;
                        dr["GSM"] = gsm1;
                        dr["SEGMENTKODU"] = segmentKodu;
                        dr["RESMI"] = resmiGayriResmi;
                        dr["UNVAN2"] = unvan2;
                        dr["EFATURA"] = eFaturaMusterisimi;
                        dr["ANACARI"] = anaCarimi;
                        dr["ANAMUSTERIKODU"] = anaMusteriKodu;
                        dr["GUNLUKLIMIT"] = gunlukLimit;
                        dr["HAFTALIKLIMIT"] = haftalikLimit;
                        dr["AYLIKLIMIT"] = aylikLimit;
                        dr["YILLIKLIMIT"] = yillikLimit;
                        dr["ACILISSAATI"] = acilisSaati;
                        dr["KAPANISSAATI"] = kapanisSaati;
                        dr["TESLIMSAATI"] = teslimSaati;
                        dr["DEMIRBAS"] = demirbas;

                        SqlCommandBuilder cb = new SqlCommandBuilder(da);

                        da.Update(ds, "MUSTERI");

                        if (mesajCiksinmi == 1)
                        {
                            MessageBox.Show("Kayıt Güncellendi.", "...:::Bilgilendirme:::...",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        connCls.Close();
                    }
            }
            catch (SqlException exc)
            {
                // A SqlException from either branch is logged with clsDiger.logKaydet under the
                // code and the table name MUSTERI, and then the connection is closed. The error
                // text is shown only when mesajCiksinmi is 1. Other exception types are not caught
                // here.
                clsDiger.logKaydet(kodu, "MUSTERI");
                connCls.Close();
                if (mesajCiksinmi == 1)
                {
                    MessageBox.Show("Müşteri Kaydet" + exc.Message);
                }
            }
        }

        /// <summary>
        /// Adds a customer type to MUSTERITIPLERI keyed by KOD, or changes its ACIKLAMA if it
        /// exists. A confirmation box appears in both cases, and there is no option to silence it.
        /// </summary>
        public void musteriTipiKaydet(string kodu, string aciklama)
        {
            try
            {
                if (!musteriTipiVarmi(kodu.Trim()))
                {
                    connCls.Open();
                    // This insert path fills the adapter with every existing type before adding
                    // one row. Update then sends only the added row, because the loaded rows are
                    // unchanged.
                    SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM MUSTERITIPLERI", frmGiris.connString);
                    DataSet ds = new DataSet("Norvelia");

                    da.FillSchema(ds, System.Data.SchemaType.Source, "MUSTERITIPLERI");
                    da.Fill(ds, "MUSTERITIPLERI");

                    DataTable dtMusteriTipi = ds.Tables["MUSTERITIPLERI"];

                    DataRow dr = dtMusteriTipi.NewRow();

                    dr["KOD"] = kodu;
                    dr["ACIKLAMA"] = aciklama;

                    dtMusteriTipi.Rows.Add(dr);

                    SqlCommandBuilder cb = new SqlCommandBuilder(da);
                    da.Update(ds, "MUSTERITIPLERI");
                    MessageBox.Show("Kayıt Tamamlandı.", "...:::Bilgilendirme:::...",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                    connCls.Close();
                }
                else
                    if (musteriTipiVarmi(kodu.Trim()))
                    {
                        connCls.Open();
                        SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM MUSTERITIPLERI WHERE KOD=@KOD", frmGiris.connString);
                        da.SelectCommand.Parameters.AddWithValue("@KOD", kodu);
                        DataSet ds = new DataSet("Norvelia");

                        da.FillSchema(ds, System.Data.SchemaType.Source, "MUSTERITIPLERI");
                        da.Fill(ds, "MUSTERITIPLERI");

                        DataTable dtMusteriTipi = ds.Tables["MUSTERITIPLERI"];

                        // Find uses KOD, the key FillSchema read from the table, and only ACIKLAMA
                        // is changed.
                        DataRow dr = dtMusteriTipi.Rows.Find(kodu);

                        dr["ACIKLAMA"] = aciklama;

                        SqlCommandBuilder cb = new SqlCommandBuilder(da);

                        da.Update(ds, "MUSTERITIPLERI");
                        MessageBox.Show("Kayıt Güncellendi.", "...:::Bilgilendirme:::...",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        connCls.Close();
                    }
            }
            catch (SqlException exc)
            {
                connCls.Close();
                MessageBox.Show("Müşteritipi Kaydet" + exc.Message);
            }
        }

        //Bu fonksiyon müşterinin bu sevk koduyla adres tablosunda kaydı olup olmadığını kontrol ediyor
        public bool musteriAdresleriVarmi(string musteriKodu, string sevkMusteriKodu, string tip)
        {
            bool varmi = false;
            int sayi = 0;
            try
            {
                connCls.Open();

                // True when an address row pairs this MUSTERIKODU with this SEVKMUSTERIKODU,
                // whatever its SIRA. The 26-argument musteriAdresleriKaydet calls this check both
                // before and after deleting that pair.
                String SQLCO = "SELECT COUNT(*) AS SAYI FROM MUSTERIADRESLERI WHERE MUSTERIKODU=@MUSTERIKODU AND SEVKMUSTERIKODU=@SEVKMUSTERIKODU";

                SqlCommand cmdCO = new SqlCommand(SQLCO, connCls);
                cmdCO.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmdCO.Parameters.AddWithValue("@SEVKMUSTERIKODU", sevkMusteriKodu);
                SqlDataReader drCO = cmdCO.ExecuteReader();

                if (drCO.Read())
                {
                    sayi = int.Parse(drCO["SAYI"].ToString());
                }

                if (sayi > 0)
                {
                    varmi = true;
                }
                else
                {
                    varmi = false;
                }

                connCls.Close();
            }
            catch (SqlException exc)
            {
                connCls.Close();
                varmi = false;
                MessageBox.Show("Musteri Varmı Hatası" + exc.Message);
            }
            return varmi;
        }
        //Bu fonksiyon müşterinin bu sıradaki adresinin adres tablosunda olup olmadığını kontrol ediyor
        public bool musteriAdresleriVarmi(string musteriKodu, string sira)
        {
            bool varmi = false;
            int sayi = 0;
            try
            {
                connCls.Open();

                // Checks one address slot: the customer's row with the given SIRA, which is passed
                // as text and converted by the server. The 24-argument musteriAdresleriKaydet uses
                // the result to choose between insert and update.
                String SQLCO = "SELECT COUNT(*) AS SAYI FROM MUSTERIADRESLERI WHERE MUSTERIKODU=@MUSTERIKODU AND SIRA=@SIRA";

                SqlCommand cmdCO = new SqlCommand(SQLCO, connCls);
                cmdCO.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmdCO.Parameters.AddWithValue("@SIRA", sira);
                SqlDataReader drCO = cmdCO.ExecuteReader();

                if (drCO.Read())
                {
                    sayi = int.Parse(drCO["SAYI"].ToString());
                }

                if (sayi > 0)
                {
                    varmi = true;
                }
                else
                {
                    varmi = false;
                }

                connCls.Close();
            }
            catch (SqlException exc)
            {
                connCls.Close();
                varmi = false;
                MessageBox.Show("Musteri Varmı Hatası" + exc.Message);
            }
            return varmi;
        }

        /// <summary>
        /// Returns how many address rows the customer has, counting rows with a non-NULL SIRA. The
        /// 26-argument musteriAdresleriKaydet uses this count as the SIRA of the next address, so a
        /// customer with rows 0 and 1 gets 2. It uses its own connection and returns 0 on any
        /// error.
        /// </summary>
        public int musteriAdresNo(string musteriKodu)
        {
            int sayi = 0;

            SqlConnection connCls = new SqlConnection(frmGiris.connString);

            try
            {
                connCls.Open();

                String SQLCO = "SELECT ISNULL(COUNT(SIRA),0) AS SAYI FROM MUSTERIADRESLERI WHERE MUSTERIKODU=@MUSTERIKODU";

                SqlCommand cmdCO = new SqlCommand(SQLCO, connCls);
                cmdCO.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                SqlDataReader drCO = cmdCO.ExecuteReader();

                if (drCO.Read())
                {
                    sayi = int.Parse(drCO["SAYI"].ToString());
                }
                drCO.Close();
                connCls.Close();
            }
            catch
            {
                connCls.Close();
                sayi = 0;
            }
            return sayi;
        }

        /// <summary>
        /// Executes the caller's SQL text exactly as given on the shared connection and discards
        /// the affected row count. On a SqlException the text goes to clsDiger.sqlExceptionGoster
        /// with the label "clsDevir" and the caller's form name. Nothing is returned, so the
        /// optional message box is the only sign of success.
        /// </summary>
        public void SQLCalistir(string sql, int mesajCiksinmi, string gelenForm)
        {
            try
            {
                connCls.Open();

                SqlCommand cmdCO = new SqlCommand(sql, connCls);
                cmdCO.ExecuteNonQuery();

                connCls.Close();

                if (mesajCiksinmi == 1)
                {
                    MessageBox.Show("İşlem Yapıldı", "ONAY", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
            catch (SqlException exc)
            {
                connCls.Close();

                clsDiger.sqlExceptionGoster(exc, sql, "clsDevir", gelenForm);
            }
        }

        /// <summary>
        /// Writes one address slot identified by musteriKodu and sira. If no row has that pair, a
        /// new one is inserted with SEVKMUSTERIKODU equal to the customer's own code. Otherwise the
        /// existing row's contact and location columns are overwritten, and its SEVKMUSTERIKODU is
        /// left unchanged.
        /// </summary>
        public void musteriAdresleriKaydet(string musteriKodu, string adres, string telefon1, string telefon2, string telefon3, string faks1, string faks2, string gsm1, string gsm2, string gsm3, string eposta1, string eposta2, string eposta3, string il, string ilce, string mahalle, string semt, string ulkeKodu, string ozelKodu, string adi, int sira, string enlem, string boylam, int mesajCiksinmi)
        {
            try
            {
                // The check closes connCls before it returns, which must happen before the Open
                // just below.
                if (!musteriAdresleriVarmi(musteriKodu.Trim(), sira.ToString()))
                {
                    connCls.Open();
                    // Fill loads the address rows of all customers before the single new row is
                    // added; Update sends only the added row.
                    SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM MUSTERIADRESLERI", frmGiris.connString);
                    DataSet ds = new DataSet("Norvelia");

                    da.FillSchema(ds, System.Data.SchemaType.Source, "MUSTERIADRESLERI");
                    da.Fill(ds, "MUSTERIADRESLERI");

                    DataTable dtMusteriAdd = ds.Tables["MUSTERIADRESLERI"];

                    DataRow dr = dtMusteriAdd.NewRow();

                    dr["MUSTERIKODU"] = musteriKodu;
                    dr["ADRES"] = adres;
                    dr["TELEFON1"] = telefon1;
                    dr["TELEFON2"] = telefon2;
                    dr["TELEFON3"] = telefon3;
                    dr["FAKS1"] = faks1;
                    dr["FAKS2"] = faks2;
                    dr["GSM1"] = gsm1;
                    dr["GSM2"] = gsm2;
                    dr["GSM3"] = gsm3;
                    dr["EPOSTA1"] = eposta1;
                    dr["EPOSTA2"] = eposta2;
                    dr["EPOSTA3"] = eposta3;
                    dr["IL"] = il;
                    dr["ILCE"] = ilce;
                    dr["MAHALLE"] = mahalle;
                    dr["SEMT"] = semt;
                    dr["ULKEKODU"] = ulkeKodu;
                    dr["OZELKODU"] = ozelKodu;
                    dr["ADI"] = adi;
                    dr["SIRA"] = sira;
                    dr["ENLEM"] = enlem;
                    dr["BOYLAM"] = boylam;
                    // SEVKMUSTERIKODU is set to the customer's own code, the same shape the
                    // 26-argument overload writes for a customer who ships to itself.
                    dr["SEVKMUSTERIKODU"] = musteriKodu;
                    
                    dtMusteriAdd.Rows.Add(dr);

                    SqlCommandBuilder cb = new SqlCommandBuilder(da);

                    da.Update(ds, "MUSTERIADRESLERI");

                    if (mesajCiksinmi == 1)
                    {
                        MessageBox.Show("Kayıt Tamamlandı.", "...:::Bilgilendirme:::...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    connCls.Close();
                }
                else
                {
                    // The update is built without a connection and handed to komutCalistir. That
                    // method opens its own connection, shows its own confirmation when
                    // mesajCiksinmi is 1, and reports SQL errors through clsDiger instead of
                    // through this method's catch.
                    SqlCommand cmdGuncelle = new SqlCommand("UPDATE MUSTERIADRESLERI SET ADRES=@ADRES,OZELKODU=@OZELKODU,TELEFON1=@TELEFON1,TELEFON2=@TELEFON2,TELEFON3=@TELEFON3,FAKS1=@FAKS1,FAKS2=@FAKS2,GSM1=@GSM1,GSM2=@GSM2,GSM3=@GSM3,EPOSTA1=@EPOSTA1,EPOSTA2=@EPOSTA2,EPOSTA3=@EPOSTA3,IL=@IL,ILCE=@ILCE,SEMT=@SEMT,MAHALLE=@MAHALLE,ULKEKODU=@ULKEKODU,ADI=@ADI, ENLEM=@ENLEM, BOYLAM=@BOYLAM WHERE MUSTERIKODU=@MUSTERIKODU AND SIRA=@SIRA");
                    // Apostrophes are stripped from adres, ozelKodu, telefon1 to telefon3, faks1,
                    // mahalle and adi. These must not be null, because Replace is called on them.
                    // The remaining text values fall back to "" when null.
                    cmdGuncelle.Parameters.AddWithValue("@ADRES", adres.Replace("'", ""));
                    cmdGuncelle.Parameters.AddWithValue("@OZELKODU", ozelKodu.Replace("'", ""));
                    cmdGuncelle.Parameters.AddWithValue("@TELEFON1", telefon1.Replace("'", ""));
                    cmdGuncelle.Parameters.AddWithValue("@TELEFON2", telefon2.Replace("'", ""));
                    cmdGuncelle.Parameters.AddWithValue("@TELEFON3", telefon3.Replace("'", ""));
                    cmdGuncelle.Parameters.AddWithValue("@FAKS1", faks1.Replace("'", ""));
                    cmdGuncelle.Parameters.AddWithValue("@FAKS2", faks2 ?? "");
                    cmdGuncelle.Parameters.AddWithValue("@GSM1", gsm1 ?? "");
                    cmdGuncelle.Parameters.AddWithValue("@GSM2", gsm2 ?? "");
                    cmdGuncelle.Parameters.AddWithValue("@GSM3", gsm3 ?? "");
                    cmdGuncelle.Parameters.AddWithValue("@EPOSTA1", eposta1 ?? "");
                    cmdGuncelle.Parameters.AddWithValue("@EPOSTA2", eposta2 ?? "");
                    cmdGuncelle.Parameters.AddWithValue("@EPOSTA3", eposta3 ?? "");
                    cmdGuncelle.Parameters.AddWithValue("@IL", il ?? "");
                    cmdGuncelle.Parameters.AddWithValue("@ILCE", ilce ?? "");
                    cmdGuncelle.Parameters.AddWithValue("@SEMT", semt ?? "");
                    cmdGuncelle.Parameters.AddWithValue("@MAHALLE", mahalle.Replace("'", ""));
                    cmdGuncelle.Parameters.AddWithValue("@ULKEKODU", ulkeKodu ?? "");
                    cmdGuncelle.Parameters.AddWithValue("@ADI", adi.Replace("'", ""));
                    cmdGuncelle.Parameters.AddWithValue("@ENLEM", enlem ?? "");
                    cmdGuncelle.Parameters.AddWithValue("@BOYLAM", boylam ?? "");
                    cmdGuncelle.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu ?? "");
                    cmdGuncelle.Parameters.AddWithValue("@SIRA", sira.ToString());
                    komutCalistir(cmdGuncelle, mesajCiksinmi, "clsDevir", " Müşteri Adresi Güncelle");
                }
            }
            catch (SqlException exc)
            {
                connCls.Close();
                clsDiger.logKaydet(musteriKodu, "MUSTERI");
                MessageBox.Show("MUSTERIADRESLERI Kaydet" + exc.Message);
            }
        }

        /// <summary>
        /// Records the link between a customer and a shipping code as a fresh address row. The
        /// argument roles are crossed: the new row stores sevkMusteriKodu in MUSTERIKODU and
        /// musteriKodu in SEVKMUSTERIKODU. Any existing row for the same pair is deleted first,
        /// then a new row is inserted with the next SIRA from musteriAdresNo. Saving the same pair
        /// twice therefore replaces the row rather than adding a second one.
        /// </summary>
        public void musteriAdresleriKaydet(string musteriKodu, string adres, string telefon1, string telefon2, string telefon3, string faks1, string faks2, string gsm1, string gsm2, string gsm3, string eposta1, string eposta2, string eposta3, string il, string ilce, string mahalle, string semt, string ulkeKodu, string ozelKodu, string adi, int sira, string enlem, string boylam, int mesajCiksinmi, string sevkMusteriKodu,int anaCarimi)
        {
            // An empty shipping code means the customer ships to itself, so both codes become
            // equal and the row pairs the code with itself.
            if (sevkMusteriKodu == "")
                sevkMusteriKodu = musteriKodu;

            try
            {

                // The check, the delete and the re-check all match the same pair: MUSTERIKODU =
                // sevkMusteriKodu and SEVKMUSTERIKODU = musteriKodu.
                if (musteriAdresleriVarmi(sevkMusteriKodu.Trim(), musteriKodu, ""))
                {
                    SqlCommand cmdSil = new SqlCommand("DELETE FROM MUSTERIADRESLERI WHERE MUSTERIKODU=@MUSTERIKODU AND SEVKMUSTERIKODU=@SEVKMUSTERIKODU");
                    cmdSil.Parameters.AddWithValue("@MUSTERIKODU", sevkMusteriKodu ?? "");
                    cmdSil.Parameters.AddWithValue("@SEVKMUSTERIKODU", musteriKodu ?? "");
                    // komutCalistir uses its own connection and reports failures through clsDiger.
                    // If the delete fails, the row stays in place, the re-check below finds it,
                    // and the insert is skipped.
                    komutCalistir(cmdSil, 0, "SQLCalistir", "clsMusteri");
                }

                if (!musteriAdresleriVarmi(sevkMusteriKodu.Trim(), musteriKodu, ""))
                {
                    int kayitNo = 0;

                    // Either branch counts the addresses of sevkMusteriKodu, the code written to
                    // MUSTERIKODU, so a code that already has two rows gets SIRA 2.
                    if(musteriKodu == sevkMusteriKodu)
                        kayitNo = musteriAdresNo(musteriKodu);
                    else
                        kayitNo = musteriAdresNo(sevkMusteriKodu);

                    // Applies to a customer that is not a parent account, has no address yet and
                    // ships to another code. In that case the address text, IL and district are
                    // taken from address SIRA 0 of musteriKodu, the other side of the pair,
                    // replacing the values passed in. A lookup that finds nothing leaves the field
                    // empty.
                    if (anaCarimi == 0 && kayitNo == 0 && musteriKodu != sevkMusteriKodu)
                    {
                        //Ana cari değilse ve henüz adres kaydı yoksa 0 sıralı adres bilgileri kullanılıyor.
                        adres = musteriAdresiNe("0", musteriKodu);
                        il = musteriAdresiIlKoduNe("0", musteriKodu);
                        // The district is returned as ILCEADI from the lookup join, which uses the
                        // IL code read on the previous line, so that line must run first.
                        ilce = musteriAdresiNeILCE("0", musteriKodu, il);
                    }

                    connCls.Open();
                    // WHERE 1=0 gives an empty, schema-only table, so Update sends just this row.
                    SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM MUSTERIADRESLERI WHERE 1=0", frmGiris.connString);
                    DataSet ds = new DataSet("Norvelia");

                    da.FillSchema(ds, System.Data.SchemaType.Source, "MUSTERIADRESLERI");
                    da.Fill(ds, "MUSTERIADRESLERI");

                    DataTable dtMusteriAdd = ds.Tables["MUSTERIADRESLERI"];

                    DataRow dr = dtMusteriAdd.NewRow();

                    dr["MUSTERIKODU"] = sevkMusteriKodu;
                    dr["ADRES"] = adres;
                    dr["TELEFON1"] = telefon1;
                    dr["TELEFON2"] = telefon2;
                    dr["TELEFON3"] = telefon3;
                    dr["FAKS1"] = faks1;
                    dr["FAKS2"] = faks2;
                    dr["GSM1"] = gsm1;
                    dr["GSM2"] = gsm2;
                    dr["GSM3"] = gsm3;
                    dr["EPOSTA1"] = eposta1;
                    dr["EPOSTA2"] = eposta2;
                    dr["EPOSTA3"] = eposta3;
                    dr["IL"] = il;
                    dr["ILCE"] = ilce;
                    dr["MAHALLE"] = mahalle;
                    dr["SEMT"] = semt;
                    dr["ULKEKODU"] = ulkeKodu;
                    dr["OZELKODU"] = ozelKodu;
                    dr["ADI"] = adi;
                    // SIRA takes the count found above, not the sira argument.
                    dr["SIRA"] = kayitNo;
                    dr["ENLEM"] = enlem;
                    dr["BOYLAM"] = boylam;
                    dr["SEVKMUSTERIKODU"] = musteriKodu;
                    
                    dtMusteriAdd.Rows.Add(dr);

                    SqlCommandBuilder cb = new SqlCommandBuilder(da);

                    da.Update(ds, "MUSTERIADRESLERI");

                    if (mesajCiksinmi == 1)
                    {
                        MessageBox.Show("Kayıt Tamamlandı.", "...:::Bilgilendirme:::...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    connCls.Close();
                }
            }
            catch (SqlException exc)
            {
                // A SqlException is logged under musteriKodu with clsDiger.logKaydet; the message
                // box appears only when mesajCiksinmi is 1.
                connCls.Close();
                clsDiger.logKaydet(musteriKodu, "MUSTERI");
                if (mesajCiksinmi == 1) {
                    MessageBox.Show("MUSTERIADRESLERI Kaydet" + exc.Message);
                }
                
            }
        }

        /// <summary>
        /// Adds a contact person row to MUSTERIYETKILILERI on every call. There is no existence
        /// check, so two calls with the same values add two rows unless a table key rejects the
        /// second. The confirmation box always appears.
        /// </summary>
        public void musteriYetkilileriKaydet(string musteriKodu, string adres, string telefon1, string telefon2, string telefon3, string faks1, string faks2, string gsm1, string gsm2, string gsm3, string eposta1, string eposta2, string eposta3, string il, string ilce, string mahalle, string semt, string ulkeKodu, string ozelKodu, string adi, int sira, string pozisyon)
        {
            try
            {
                connCls.Open();
                // Fill reads the whole table, but Update sends only the added row.
                SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM MUSTERIYETKILILERI", frmGiris.connString);
                DataSet ds = new DataSet("Norvelia");

                da.FillSchema(ds, System.Data.SchemaType.Source, "MUSTERIYETKILILERI");
                da.Fill(ds, "MUSTERIYETKILILERI");

                DataTable dtMusteriAdd = ds.Tables["MUSTERIYETKILILERI"];

                DataRow dr = dtMusteriAdd.NewRow();

                dr["MUSTERIKODU"] = musteriKodu;
                dr["ADRES"] = adres;
                dr["TELEFON1"] = telefon1;
                dr["TELEFON2"] = telefon2;
                dr["TELEFON3"] = telefon3;
                dr["FAKS1"] = faks1;
                dr["FAKS2"] = faks2;
                dr["GSM1"] = gsm1;
                dr["GSM2"] = gsm2;
                dr["GSM3"] = gsm3;
                dr["EPOSTA1"] = eposta1;
                dr["EPOSTA2"] = eposta2;
                dr["EPOSTA3"] = eposta3;
                dr["IL"] = il;
                dr["ILCE"] = ilce;
                dr["MAHALLE"] = mahalle;
                dr["SEMT"] = semt;
                dr["ULKEKODU"] = ulkeKodu;
                dr["OZELKODU"] = ozelKodu;
                dr["ADI"] = adi;
                dr["SIRA"] = sira;
                dr["POZISYON"] = pozisyon;

                dtMusteriAdd.Rows.Add(dr);

                SqlCommandBuilder cb = new SqlCommandBuilder(da);

                da.Update(ds, "MUSTERIYETKILILERI");

                MessageBox.Show("Kayıt Tamamlandı.", "...:::Bilgilendirme:::...",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                connCls.Close();
            }
            catch (SqlException exc)
            {
                connCls.Close();
                MessageBox.Show("MUSTERIYETKILILERI Kaydet" + exc.Message);
            }
        }

        //----------------------------------------------------------------------------
        //--------------- MÜŞTERİ KARTLAR SAYFASI FONKSİYONLARI----------------
        //----------------------------------------------------------------------------

        public static string musteriUnvani(string musteriKodu)
        {
            // The static form of the title lookup, with its own connection. A missing customer and
            // an error both give "", unlike MusteriUnvani.
            string deger = "";

            SqlConnection connCls = new SqlConnection(frmGiris.connString);

            try
            {
                connCls.Open();

                SqlCommand cmd = new SqlCommand("SELECT UNVAN FROM MUSTERI WHERE MUSTERIKODU=@MUSTERIKODU", connCls);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                SqlDataReader dr = cmd.ExecuteReader();

                if (dr.Read())
                {
                    deger = dr["UNVAN"].ToString();
                }
                else
                {
                    deger = "";
                }

                dr.Close();
                connCls.Close();
            }
            catch
            {
                connCls.Close();
                deger = "";
            }
            return deger;
        }

        //Bu fonksiyon müşterini hali hazırda müşteri kartlar tablosundaki barkodları kontrol ediyor
        public static bool musteriBarkoduDurumu(string barkod,string musteriKodu)
        {
            // True means a customer with a code other than musteriKodu already carries this
            // barcode. False means no other customer has it, including the case where only
            // musteriKodu itself holds it, or that the query failed.
            bool musteriBarkoduBOS = false;

            SqlConnection connCls = new SqlConnection(frmGiris.connString);

            try
            {
                connCls.Open();

                String SQLCO = "SELECT MUSTERIKODU FROM MUSTERI WHERE BARKOD=@BARKOD AND MUSTERIKODU<>@MUSTERIKODU";

                SqlCommand cmdCO = new SqlCommand(SQLCO, connCls);
                cmdCO.Parameters.AddWithValue("@BARKOD", barkod);
                cmdCO.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                SqlDataReader drCO = cmdCO.ExecuteReader();

                // Any returned row is enough; its contents are not read.
                if (drCO.Read())
                {
                    musteriBarkoduBOS = true;
                }
                else
                {
                    musteriBarkoduBOS = false;
                }
                drCO.Close();
                connCls.Close();
            }
            catch
            {
                connCls.Close();
                musteriBarkoduBOS = false;
            }
            return musteriBarkoduBOS;
        }

        //Bu fonksiyon barkodunu gonderdiğimiz müşteri kodu dönderiyor.
        public static string musteriBarkoduKimin(string barkod)
        {
            string musteriKodu = "";

            SqlConnection connCls = new SqlConnection(frmGiris.connString);

            try
            {
                connCls.Open();

                // If several cards share the barcode, the code from the first row the server
                // returns is used. "" means no match or an error.
                String SQLCO = "SELECT * FROM MUSTERI WHERE BARKOD=@BARKOD";

                SqlCommand cmdCO = new SqlCommand(SQLCO, connCls);
                cmdCO.Parameters.AddWithValue("@BARKOD", barkod);
                SqlDataReader drCO = cmdCO.ExecuteReader();

                if (drCO.Read())
                {
                    musteriKodu = drCO["MUSTERIKODU"].ToString();
                }
                else
                {
                    musteriKodu = "";
                }
                drCO.Close();
                connCls.Close();
            }
            catch
            {
                connCls.Close();
                musteriKodu = "";
            }
            return musteriKodu;
        }
        
        //nolu mesaj çıkmayan insert / update proceduru..
        public void SQLCalistir(string sql, int mesajCiksinmi)
        {
            // Same as the three-argument SQLCalistir, except that errors are labelled
            // "SQLCalistir" and "clsMusteri".
            try
            {
                connCls.Open();
                SqlCommand cmdCO = new SqlCommand(sql, connCls);
                cmdCO.ExecuteNonQuery();
                connCls.Close();

                if (mesajCiksinmi == 1)
                {
                    MessageBox.Show("İşlem Yapıldı", "ONAY", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
            catch (SqlException exc)
            {
                connCls.Close();

                clsDiger.sqlExceptionGoster(exc, sql, "SQLCalistir", "clsMusteri");
            }
        }

        /// <summary>
        /// Finds the series of the most recent non-cancelled movement matching all four filters. It
        /// returns egerKayitYoksaDonecekSeri when nothing matches or the query fails.
        /// </summary>
        public string sonKalanEvrakSeriCariHareketlerTablosu(string aciklama, string hareketTuru, string evrakTipi, string normalIade, string egerKayitYoksaDonecekSeri)
        {
            string evrakSeri = egerKayitYoksaDonecekSeri;
            try
            {
                connCls.Open();

                // TOP 1 combined with ORDER BY ID DESC picks the matching row with the largest ID.
                string SQL = "SELECT TOP 1 EVRAKSERI FROM CARIHAREKETLER WHERE ACIKLAMA=@ACIKLAMA AND HAREKETTURU=@HAREKETTURU AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE=@NORMALIADE AND IPTAL=0 ORDER BY ID DESC";

                SqlCommand cmd = new SqlCommand(SQL, connCls);
                cmd.Parameters.AddWithValue("@ACIKLAMA", aciklama);
                cmd.Parameters.AddWithValue("@HAREKETTURU", hareketTuru);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                cmd.Parameters.AddWithValue("@NORMALIADE", normalIade);

                SqlDataReader dr = cmd.ExecuteReader();

                if (dr.Read())
                {
                    evrakSeri = dr["EVRAKSERI"].ToString();
                }

                dr.Close();
                connCls.Close();

                return evrakSeri;
            }
            catch
            {
                connCls.Close();
                return evrakSeri;
            }
        }

        //Bu fonksiyon SON KALAN EVRAKSERI den 
        public int sonKalanEvrakSiraNumaramiz(string evrakSeri, string aciklama, string hareketTuru, string evrakTipi, string normalIade)
        {
            try
            {
                connCls.Open();

                // The next document number within a series is the largest EVRAKSIRANO, cast to
                // int, among non-cancelled rows with this ACIKLAMA and EVRAKSERI, plus one. A
                // largest value of 41 gives 42. No rows give NULL, read as "", and the result is
                // 1.
                String SQL = "SELECT MAX(CAST(EVRAKSIRANO AS INT)) AS EVRAKSIRA FROM CARIHAREKETLER WHERE ACIKLAMA=@ACIKLAMA AND EVRAKSERI=@EVRAKSERI AND IPTAL=0";

                SqlCommand cmd1 = new SqlCommand(SQL, connCls);
                cmd1.Parameters.AddWithValue("@ACIKLAMA", aciklama);
                cmd1.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                SqlDataReader dr1 = cmd1.ExecuteReader();

                int deger = 1;

                if (dr1.Read())
                {
                    if (dr1["EVRAKSIRA"].ToString() == "")
                    {
                        deger = 1;
                    }
                    else
                    {
                        deger = int.Parse(dr1["EVRAKSIRA"].ToString()) + 1;
                    }
                }
                else
                {
                    deger = 1;
                }
                dr1.Close();
                connCls.Close();

                return deger;
            }
            catch
            {
                // Any failure also gives 1, including an EVRAKSIRANO the server cannot cast to
                // int.
                connCls.Close();
                return 1;
            }
        }



        /// <summary>
        /// KOLONADI is spliced into the SELECT list as SQL text, and only the customer code is a
        /// parameter, so it must be a column or expression valid against MUSTERI. The AS SONUC
        /// alias lets the reader fetch the value under a fixed name. An unknown customer gives "".
        /// </summary>
        public string musteriTablosuKolonOku(string KOLONADI, string musteriKodu)
        {
            string sonuc = "";

            try
            {
                connCls.Open();

                string SQLCO = "SELECT " + KOLONADI + " AS SONUC FROM MUSTERI WHERE MUSTERIKODU=@MUSTERIKODU";

                SqlCommand cmdCO = new SqlCommand(SQLCO, connCls);
                cmdCO.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                SqlDataReader drCO = cmdCO.ExecuteReader();

                if (drCO.Read())
                {
                    sonuc = drCO["SONUC"].ToString();
                }

                drCO.Close();
                connCls.Close();

            }
            catch (SqlException exc)
            {
                connCls.Close();
                sonuc = "";
                MessageBox.Show("Musteri Adres Hatası" + exc.Message);
            }
            return sonuc;
        }





        //Bu fonksiyon müşterilerin istenilen sıradaki adresini gonderiyor
        public string musteriAdresiNe(string adresNo, string musteriKodu)
        {
            // Returns the ADRES text of the customer's address with the given SIRA, or "" when
            // that slot is empty. A SqlException also shows a message box. musteriAdresleriKaydet
            // calls this with SIRA "0".
            string adres = "";

            try
            {
                connCls.Open();

                string SQLCO = "SELECT ADRES FROM MUSTERIADRESLERI WHERE MUSTERIKODU=@MUSTERIKODU AND SIRA=@SIRA";

                SqlCommand cmdCO = new SqlCommand(SQLCO, connCls);
                cmdCO.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmdCO.Parameters.AddWithValue("@SIRA", adresNo);
                SqlDataReader drCO = cmdCO.ExecuteReader();

                if (drCO.Read())
                {
                    adres = drCO["ADRES"].ToString();
                }

                drCO.Close();
                connCls.Close();
            }
            catch (SqlException exc)
            {
                connCls.Close();
                adres = "";
                MessageBox.Show("Musteri Adres Hatası" + exc.Message);
            }
            return adres;
        }

        //Bu fonksiyon müşteri email adresini gonderiyor
        public string musteriEpostaAdresi(string musteriKodu)
        {
            // Reads EMAIL from the card, not from the address rows; returns "" when the customer
            // is not found.
            string eposta = "";

            try
            {
                connCls.Open();

                string SQLCO = "SELECT EMAIL FROM MUSTERI WHERE MUSTERIKODU=@MUSTERIKODU";

                SqlCommand cmdCO = new SqlCommand(SQLCO, connCls);
                cmdCO.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                SqlDataReader drCO = cmdCO.ExecuteReader();

                if (drCO.Read())
                {
                    eposta = drCO["EMAIL"].ToString();
                }

                drCO.Close();
                connCls.Close();
            }
            catch (SqlException exc)
            {
                connCls.Close();
                eposta = "";
                MessageBox.Show("Musteri EMAIL Hatası" + exc.Message);
            }
            return eposta;
        }

        //Bu fonksiyon müşteri kartındaki istenilen kolonun değerini gonderiyor
        public string musteriKolonOku(string kolon, string musteriKodu)
        {
            // Unlike musteriTablosuKolonOku there is no alias, so kolon must be a plain column
            // name. The reader looks the value up by that same text, and a name it does not report
            // throws IndexOutOfRangeException, which the SqlException catch does not handle.
            string deger = "";

            try
            {
                connCls.Open();

                string SQLCO = "SELECT " + kolon + " FROM MUSTERI WHERE MUSTERIKODU=@MUSTERIKODU";

                SqlCommand cmdCO = new SqlCommand(SQLCO, connCls);
                cmdCO.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                SqlDataReader drCO = cmdCO.ExecuteReader();

                if (drCO.Read())
                {
                    deger = drCO[kolon].ToString();
                }

                drCO.Close();
                connCls.Close();
            }
            catch (SqlException exc)
            {
                connCls.Close();
                deger = "";
                MessageBox.Show("Musteri IL KODU Hatası" + exc.Message);
            }
            return deger;
        }



        //Bu fonksiyon müşterilerin istenilen sıradaki adresinin il kodunu gonderiyor
        public string musteriAdresiIlKoduNe(string adresNo, string musteriKodu)
        {
            // Returns the IL value stored on the address. musteriAdresiNeILCE and
            // musteriAdresiNeSEHIR join this value against the ILKODU columns, treating it as a
            // province code.
            string adres = "";

            try
            {
                connCls.Open();

                string SQLCO = "SELECT IL FROM MUSTERIADRESLERI WHERE MUSTERIKODU=@MUSTERIKODU AND SIRA=@SIRA";

                SqlCommand cmdCO = new SqlCommand(SQLCO, connCls);
                cmdCO.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmdCO.Parameters.AddWithValue("@SIRA", adresNo);
                SqlDataReader drCO = cmdCO.ExecuteReader();

                if (drCO.Read())
                {
                    adres = drCO["IL"].ToString();
                }

                drCO.Close();
                connCls.Close();
            }
            catch (SqlException exc)
            {
                connCls.Close();
                adres = "";
                MessageBox.Show("Musteri IL KODU Hatası" + exc.Message);
            }
            return adres;
        }

        //Bu fonksiyon müşterilerin istenilen sıradaki adresinin ilçe adını gonderiyor
        public string musteriAdresiNeILCE(string adresNo, string musteriKodu, string ilKodu)
        {
            string adres = "";

            try
            {
                connCls.Open();

                // Joins the address to _ILCELER on the district code and to _ILLER. It also
                // requires both the address IL and the district's province to equal ilKodu, so a
                // different ilKodu, or a district not listed under that province, gives "".
                string SQLCO = "SELECT I.ILCEADI FROM MUSTERIADRESLERI MA,_ILCELER I,_ILLER IL WHERE IL.ILKODU=I.ILKODU AND " +
                              " MA.ILCE=I.ILCEKODU AND MA.MUSTERIKODU=@MUSTERIKODU AND MA.SIRA=@SIRA AND MA.IL=@ILKODU " +
                              " AND IL.ILKODU=@ILKODU";


                SqlCommand cmdCO = new SqlCommand(SQLCO, connCls);
                cmdCO.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmdCO.Parameters.AddWithValue("@SIRA", adresNo);
                cmdCO.Parameters.AddWithValue("@ILKODU", ilKodu);
                SqlDataReader drCO = cmdCO.ExecuteReader();

                if (drCO.Read())
                {
                    adres = drCO["ILCEADI"].ToString();
                }

                drCO.Close();
                connCls.Close();
            }
            catch (SqlException exc)
            {
                connCls.Close();
                adres = "";
                MessageBox.Show("Musteri Adres ILCE Hatası" + exc.Message);
            }
            return adres;
        }

        //Bu fonksiyon müşterilerin istenilen sıradaki adresinin il adını gonderiyor
        public string musteriAdresiNeSEHIR(string adresNo, string musteriKodu)
        {
            string adres = "";

            try
            {
                connCls.Open();

                // Resolves the province name by joining the address IL to _ILLER; returns "" when
                // either the address or the code is not found.
                string SQLCO = "SELECT I.ILADI FROM MUSTERIADRESLERI MA,_ILLER I WHERE MA.IL=I.ILKODU AND MA.MUSTERIKODU=@MUSTERIKODU AND MA.SIRA=@SIRA";

                SqlCommand cmdCO = new SqlCommand(SQLCO, connCls);
                cmdCO.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmdCO.Parameters.AddWithValue("@SIRA", adresNo);
                SqlDataReader drCO = cmdCO.ExecuteReader();

                if (drCO.Read())
                {
                    adres = drCO["ILADI"].ToString();
                }

                drCO.Close();
                connCls.Close();
            }
            catch (SqlException exc)
            {
                connCls.Close();
                adres = "";
                MessageBox.Show("Musteri Adres ILCE Hatası" + exc.Message);
            }
            return adres;
        }

        //Bu fonksiyon müşterilerin DOVIZTURU
        public static string musteriDovizTipi(string musteriKodu)
        {
            string deger = "";

            SqlConnection connCls = new SqlConnection(frmGiris.connString);

            try
            {
                connCls.Open();

                // Returns the card's DOVIZTURU exactly as stored, using its own connection; ""
                // when the customer is not found or on error.
                string SQLCO = "SELECT DOVIZTURU FROM MUSTERI WHERE MUSTERIKODU=@MUSTERIKODU";

                SqlCommand cmdCO = new SqlCommand(SQLCO, connCls);
                cmdCO.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                SqlDataReader drCO = cmdCO.ExecuteReader();

                if (drCO.Read())
                {
                    deger = drCO["DOVIZTURU"].ToString();
                }

                drCO.Close();
                connCls.Close();
            }
            catch (SqlException exc)
            {
                connCls.Close();
                deger = "";
                MessageBox.Show("Musteri DOVIZTURU Hatası" + exc.Message);
            }
            return deger;
        }

        //Bu fonksiyon müşterilerin AKTIF durumu
        public static string musteriAktifmi(string musteriKodu)
        {
            string deger = "";

            SqlConnection connCls = new SqlConnection(frmGiris.connString);

            try
            {
                connCls.Open();

                // Returns AKTIF as the text that ToString produces for the column value, so
                // callers compare strings. "" means not found or an error.
                string SQLCO = "SELECT AKTIF FROM MUSTERI WHERE MUSTERIKODU=@MUSTERIKODU";

                SqlCommand cmdCO = new SqlCommand(SQLCO, connCls);
                cmdCO.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                SqlDataReader drCO = cmdCO.ExecuteReader();

                if (drCO.Read())
                {
                    deger = drCO["AKTIF"].ToString();
                }

                drCO.Close();
                connCls.Close();
            }
            catch (SqlException exc)
            {
                connCls.Close();
                deger = "";
                MessageBox.Show("Musteri AKTIF Hatası" + exc.Message);
            }
            return deger;
        }


        public static float musterininGunlukLimiti(string MusteriKodu)
        {
            float sonuc = 0;

            SqlConnection connCls = new SqlConnection(frmGiris.connString);

            try
            {
                connCls.Open();

                String SQL = "";

                SQL = "SELECT GUNLUKLIMIT FROM MUSTERI WHERE MUSTERIKODU=@MUSTERIKODU";

                SqlCommand cmd1 = new SqlCommand(SQL, connCls);
                cmd1.Parameters.AddWithValue("@MUSTERIKODU", MusteriKodu);

                SqlDataReader dr1 = cmd1.ExecuteReader();

                // A NULL GUNLUKLIMIT reads as "", float.Parse throws, and the catch returns 0.
                // This looks the same as a missing customer or a limit of zero.
                if (dr1.Read())
                {
                    sonuc = float.Parse(dr1["GUNLUKLIMIT"].ToString());
                }
                else
                {
                    sonuc = 0;
                }

                dr1.Close();

                connCls.Close();

                return sonuc;
            }
            catch
            {
                connCls.Close();
                return sonuc = 0;
            }
        }

        public static float musterininGunlukNeHarcamis(string MusteriKodu)
        {
            float sonuc = 0;

            SqlConnection connCls = new SqlConnection(frmGiris.connString);

            try
            {
                connCls.Open();

                String SQL = "";

                // Sums today's BORC over non-cancelled FATURA rows with HAREKETTURU 'B'. Today is
                // the server's GETDATE date, compared by year, month and day. With no such rows
                // SUM returns NULL, the parse of "" throws, and the catch gives 0.
                SQL = "SELECT SUM(BORC) AS SONUC FROM CARIHAREKETLER WHERE HAREKETTURU='B' AND EVRAKTIPI='FATURA' AND MUSTERIKODU=@MUSTERIKODU AND YEAR(TARIH)=YEAR(GETDATE()) AND MONTH(TARIH)=MONTH(GETDATE()) AND DAY(TARIH)=DAY(GETDATE()) AND IPTAL=0";

                SqlCommand cmd1 = new SqlCommand(SQL, connCls);
                cmd1.Parameters.AddWithValue("@MUSTERIKODU", MusteriKodu);

                SqlDataReader dr1 = cmd1.ExecuteReader();

                if (dr1.Read())
                {
                    sonuc = float.Parse(dr1["SONUC"].ToString());
                }
                else
                {
                    sonuc = 0;
                }

                dr1.Close();

                connCls.Close();

                return sonuc;
            }
            catch
            {
                connCls.Close();
                return sonuc = 0;
            }
        }

        /// <summary>
        /// Stores coordinates on the card and on one address row. The two double.Parse calls serve
        /// only as a check under the current culture: text they reject, or a null, throws and
        /// returns false before any update runs. Commas are then turned into dots, so "12,5" is
        /// stored as "12.5". An empty musteriKodu writes nothing but still returns true.
        /// </summary>
        public static bool Koordinatla(string enlem, string boylam, string musteriKodu, string adresNo)
        {
            bool sonuc = false;

            try
            {
                double enlemDouble = 0;
                double boylamDouble = 0;

                if (enlem != "")
                {
                    enlemDouble = double.Parse(enlem);
                }
                if (boylam != "")
                {
                    boylamDouble = double.Parse(boylam);
                }
                if (musteriKodu != "")
                {
                    SqlCommand musteriSQLUpdate = new SqlCommand("UPDATE MUSTERI SET ENLEM=@ENLEM,BOYLAM=@BOYLAM WHERE MUSTERIKODU=@MUSTERIKODU");
                    musteriSQLUpdate.Parameters.AddWithValue("@ENLEM", enlem.Replace(",", "."));
                    musteriSQLUpdate.Parameters.AddWithValue("@BOYLAM", boylam.Replace(",", "."));
                    musteriSQLUpdate.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);

                    SqlCommand musteriAdresiSQLUpdate = new SqlCommand("UPDATE MUSTERIADRESLERI SET ENLEM=@ENLEM,BOYLAM=@BOYLAM WHERE MUSTERIKODU=@MUSTERIKODU AND SIRA=@SIRA");
                    musteriAdresiSQLUpdate.Parameters.AddWithValue("@ENLEM", enlem.Replace(",", "."));
                    musteriAdresiSQLUpdate.Parameters.AddWithValue("@BOYLAM", boylam.Replace(",", "."));
                    musteriAdresiSQLUpdate.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                    // A null adresNo is sent as an empty string for the SIRA match.
                    musteriAdresiSQLUpdate.Parameters.AddWithValue("@SIRA", adresNo ?? "");

                    // Both updates run through komutCalistir, which handles SQL errors itself, so
                    // true here means the inputs parsed, not that rows changed. An adresNo that
                    // matches no row leaves the address rows untouched.
                    komutCalistir(musteriSQLUpdate, 0, "sqlCalistir", "clsMusteri");
                    komutCalistir(musteriAdresiSQLUpdate, 0, "sqlCalistir", "clsMusteri");
                }

                sonuc = true;
            }
            catch
            {
                sonuc = false;
            }
            return sonuc;
        }

        //ROTADA BULMAK
        public static bool rotaVarmi(string musteriKodu, string adresNo, string plasiyerKodu, string frekans)
        {
            bool sonuc = false;

            SqlConnection connCls = new SqlConnection(frmGiris.connString);

            try
            {
                connCls.Open();

                // True when ROTA has at least one row for this customer, ADRESKODU, PLASIYERKODU
                // and FREKANS; visit days are not considered. Errors give false.
                String SQL = "SELECT * FROM ROTA WHERE MUSTERIKODU=@MUSTERIKODU AND ADRESKODU=@ADRESKODU AND PLASIYERKODU=@PLASIYERKODU AND FREKANS=@FREKANS";
                SqlCommand cmd1 = new SqlCommand(SQL, connCls);
                cmd1.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd1.Parameters.AddWithValue("@ADRESKODU", adresNo);
                cmd1.Parameters.AddWithValue("@PLASIYERKODU", plasiyerKodu);
                cmd1.Parameters.AddWithValue("@FREKANS", frekans);

                SqlDataReader dr1 = cmd1.ExecuteReader();

                if (dr1.Read())
                {
                    sonuc = true;
                }
                dr1.Read();
                connCls.Close();
            }
            catch
            {
                connCls.Close();
                sonuc = false;
            }
            return sonuc;
        }

        public static bool rotaVarmi(string musteriKodu, string adresNo, string plasiyerKodu, string frekans, string ZIYARETGUNLERI)
        {
            bool sonuc = false;

            SqlConnection connCls = new SqlConnection(frmGiris.connString);

            try
            {
                connCls.Open();

                // Same test, but ZIYARETGUNLERI must also match as an exact string, so the same
                // days written in another order or spacing do not match.
                String SQL = "SELECT * FROM ROTA WHERE MUSTERIKODU=@MUSTERIKODU AND ADRESKODU=@ADRESKODU AND PLASIYERKODU=@PLASIYERKODU AND FREKANS=@FREKANS AND ZIYARETGUNLERI=@ZIYARETGUNLERI";
                SqlCommand cmd1 = new SqlCommand(SQL, connCls);
                cmd1.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd1.Parameters.AddWithValue("@ADRESKODU", adresNo);
                cmd1.Parameters.AddWithValue("@PLASIYERKODU", plasiyerKodu);
                cmd1.Parameters.AddWithValue("@FREKANS", frekans);
                cmd1.Parameters.AddWithValue("@ZIYARETGUNLERI", ZIYARETGUNLERI);

                SqlDataReader dr1 = cmd1.ExecuteReader();

                if (dr1.Read())
                {
                    sonuc = true;
                }
                dr1.Read();
                connCls.Close();
            }
            catch
            {
                connCls.Close();
                sonuc = false;
            }
            return sonuc;
        }

        public static bool rotaSilPlasiyer(string plasiyerKodu, string frekans, string gun)
        {
            bool sonuc = false;

            SqlConnection connCls = new SqlConnection(frmGiris.connString);

            try
            {
                connCls.Open();
                // Deletes the ROTA rows of one PLASIYERKODU whose FREKANS is in the list and whose
                // ZIYARETGUNLERI contains gun anywhere as a substring. frekans is inserted into
                // the IN (...) list as raw SQL text, so the caller must pass a ready-made list of
                // literals in SQL syntax; only gun and the code are parameters.
                String SQL = "DELETE FROM ROTA WHERE PLASIYERKODU=@PLASIYERKODU AND FREKANS IN (" + frekans + ") AND ZIYARETGUNLERI LIKE '%' + @GUN + '%'";
                SqlCommand cmdCO = new SqlCommand(SQL, connCls);
                cmdCO.Parameters.AddWithValue("@PLASIYERKODU", plasiyerKodu);
                cmdCO.Parameters.AddWithValue("@GUN", gun);
                cmdCO.ExecuteNonQuery();
                connCls.Close();
            }
            catch
            {
                connCls.Close();
                sonuc = false;
            }
            return sonuc;
        }

        public static bool rotaSil(string musteriKodu, string adresNo, string plasiyerKodu)
        {
            bool sonuc = false;

            SqlConnection connCls = new SqlConnection(frmGiris.connString);

            try
            {
                connCls.Open();

                // Removes every ROTA row for the customer, address and PLASIYERKODU, across all
                // frequencies and visit days.
                String SQL = "DELETE FROM ROTA WHERE MUSTERIKODU=@MUSTERIKODU AND ADRESKODU=@ADRESKODU AND PLASIYERKODU=@PLASIYERKODU";
                SqlCommand cmdCO = new SqlCommand(SQL, connCls);
                cmdCO.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmdCO.Parameters.AddWithValue("@ADRESKODU", adresNo);
                cmdCO.Parameters.AddWithValue("@PLASIYERKODU", plasiyerKodu);
                cmdCO.ExecuteNonQuery();
                connCls.Close();
            }
            catch
            {
                connCls.Close();
                sonuc = false;
            }
            return sonuc;
        }

        public static bool rotaSil(string musteriKodu, string adresNo, string plasiyerKodu, string ZIYARETGUNLERI)
        {
            bool sonuc = false;

            SqlConnection connCls = new SqlConnection(frmGiris.connString);

            try
            {
                connCls.Open();

                // A narrower delete: only rows whose ZIYARETGUNLERI equals the given text exactly.
                String SQL = "DELETE FROM ROTA WHERE MUSTERIKODU=@MUSTERIKODU AND ADRESKODU=@ADRESKODU AND PLASIYERKODU=@PLASIYERKODU AND ZIYARETGUNLERI=@ZIYARETGUNLERI";
                SqlCommand cmdCO = new SqlCommand(SQL, connCls);
                cmdCO.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmdCO.Parameters.AddWithValue("@ADRESKODU", adresNo);
                cmdCO.Parameters.AddWithValue("@PLASIYERKODU", plasiyerKodu);
                cmdCO.Parameters.AddWithValue("@ZIYARETGUNLERI", ZIYARETGUNLERI);
                cmdCO.ExecuteNonQuery();
                connCls.Close();
            }
            catch
            {
                connCls.Close();
                sonuc = false;
            }
            return sonuc;
        }

        public static void rotaSiraKaydet(string kodu, string adresNo, string frekans, string sira, string ziyaretGunleri)
        {
            // Sets SIRANO on the ROTA rows that match customer, frequency, address and visit days.
            // PLASIYERKODU is not part of the match, so rows with those values under every
            // PLASIYERKODU get the same order. Null arguments are sent as empty strings.
            SqlCommand cmd = new SqlCommand("UPDATE ROTA SET SIRANO=@SIRANO WHERE MUSTERIKODU=@MUSTERIKODU AND FREKANS=@FREKANS AND ADRESKODU=@ADRESKODU AND ZIYARETGUNLERI=@ZIYARETGUNLERI");
            cmd.Parameters.AddWithValue("@SIRANO", sira ?? "");
            cmd.Parameters.AddWithValue("@MUSTERIKODU", kodu ?? "");
            cmd.Parameters.AddWithValue("@FREKANS", frekans ?? "");
            cmd.Parameters.AddWithValue("@ADRESKODU", adresNo ?? "");
            cmd.Parameters.AddWithValue("@ZIYARETGUNLERI", ziyaretGunleri ?? "");
            komutCalistir(cmd, 0, "sqlCalistir", "clsMusteri");
        }

        /// <summary>
        /// Runs a parameterised command that its caller built without a connection. A new
        /// connection from frmGiris.connString is attached, opened, used for one ExecuteNonQuery,
        /// then closed. It never touches connCls, so it works whatever state the shared field is
        /// in. A SqlException is passed to clsDiger.sqlExceptionGoster with the command text and
        /// the two labels; other exceptions reach the caller.
        /// </summary>
        private static void komutCalistir(SqlCommand cmd, int mesajCiksinmi, string fonksiyon, string gelenForm)
        {
            SqlConnection baglanti = new SqlConnection(frmGiris.connString);
            cmd.Connection = baglanti;
            try
            {
                baglanti.Open();
                cmd.ExecuteNonQuery();
                baglanti.Close();

                if (mesajCiksinmi == 1)
                {
                    MessageBox.Show("İşlem Yapıldı", "ONAY", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
            catch (SqlException exc)
            {
                baglanti.Close();

                clsDiger.sqlExceptionGoster(exc, cmd.CommandText, fonksiyon, gelenForm);
            }
        }
    }
}
