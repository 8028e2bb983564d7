/*
 * Reads and writes stock data in SQL Server through ADO.NET: stock cards, units and barcodes,
 * price lists, counts, invoice lines, categories, special codes, colour and size variants, label
 * settings and work orders. Most instance methods open the shared connCls field, run one
 * parameterized command or one DataAdapter round trip, and close connCls again on both the success
 * path and the error path. connCls must therefore be closed whenever such a method starts, and a
 * method that calls another connCls user has to make that call before its own Open. Save methods
 * mostly check first with a …Varmi query. They then insert through an empty 'WHERE 1=0' schema
 * plus SqlCommandBuilder, or update through SQL text or through a row found by primary key.
 * Readers usually swallow errors and return a default such as 0, "", "0" or false, which a caller
 * cannot tell apart from a missing row, while static methods and some instance ones build their
 * own SqlConnection from frmGiris.connString.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Norvelia;

namespace Norvelia
{
    /// <summary>
    /// The class keeps no state besides the two fields below. Because of connCls, one instance
    /// cannot serve overlapping calls: SqlConnection.Open on a connection that is already open
    /// throws InvalidOperationException.
    /// </summary>
    class clsStok
    {
        /// <summary>
        /// The field has the same name as its type, so clsDiger.X binds to the instance or to a
        /// static member, whichever the member needs. Static methods here, such as isEmriVarmi, can
        /// only reach clsDiger.sqlExceptionGoster through the type itself.
        /// </summary>
        clsDiger clsDiger = new clsDiger();
        /// <summary>
        /// The connection is built once per instance from the connection string current at
        /// construction. Later changes to frmGiris.connString do not reach it, while the static
        /// helpers that create a new SqlConnection on each call do see them.
        /// </summary>
        SqlConnection connCls = new SqlConnection(frmGiris.connString);

        /// <summary>
        /// The SqlParameter(string, object) constructor infers the SQL type from the value's
        /// runtime type, so strings become NVarChar and ints become Int. A null value is replaced
        /// by an empty string, so a null argument is sent as '' and matches rows whose column is
        /// empty, never rows where it is NULL.
        /// </summary>
        private static SqlParameter parametre( string ad, object deger )
        {
            return new SqlParameter( ad, deger ?? "" );
        }

        /// <summary>
        /// Each single quote is doubled so the text can sit inside a quoted SQL literal; for
        /// example O'NE becomes O''NE. Null gives an empty string. etiketBasimKaydet is the only
        /// method that builds SQL text this way.
        /// </summary>
        private static string metinDegeri( string deger )
        {
            return ( deger ?? "" ).Replace( "'", "''" );
        }

        /// <summary>
        /// A table or column name is accepted only if every character is a letter, a digit or an
        /// underscore, so text such as "STOKADI,ID" or "X--" is rejected before it is placed into
        /// SQL text. Null or empty returns false. char.IsLetterOrDigit also accepts non-ASCII
        /// letters such as Ş.
        /// </summary>
        private static bool tanimlayiciGecerlimi( string ad )
        {
            if ( string.IsNullOrEmpty( ad ) ) return false;
            foreach ( char harf in ad )
            {
                if ( !char.IsLetterOrDigit( harf ) && harf != '_' ) return false;
            }
            return true;
        }

        /// <summary>
        /// A fresh array is returned on each call, because a SqlParameter already held by one
        /// command's collection cannot be added to another command. Every BIRIMLER update receives
        /// all seven parameters even when its text uses only some of them; the unused ones are
        /// declared with the statement and ignored. Callers pass "" for eskiBirimKodu when the
        /// update matches on the current code.
        /// </summary>
        private static SqlParameter[] birimParametreleri( string birimAdi, string birimKodu, string anaBirimKodu, string stokKodu, string siraNo, string barkod, string eskiBirimKodu )
        {
            return new SqlParameter[] {
                parametre( "@birimAdi", birimAdi ),
                parametre( "@birimKodu", birimKodu ),
                parametre( "@anaBirimKodu", anaBirimKodu ),
                parametre( "@stokKodu", stokKodu ),
                parametre( "@siraNo", siraNo ),
                parametre( "@barkod", barkod ),
                parametre( "@eskiBirimKodu", eskiBirimKodu )
            };
        }
        
        /// <summary>
        /// The fallback is returned only for null or "", so whitespace such as " " passes through
        /// unchanged; degerBosIse("", "0") gives "0".
        /// </summary>
        public string degerBosIse( string deger, string degerBosIseDonecekDeger )
        {
            string cikisDegeri = deger;
            if ( deger == "" || deger == null )
                cikisDegeri = degerBosIseDonecekDeger;
            return cikisDegeri;
        }

        public bool degerBosIse( bool deger, bool degerBosIseDonecekDeger )
        {
            bool cikisDegeri = deger;
            if ( deger.ToString() == "" )
                cikisDegeri = degerBosIseDonecekDeger;
            return cikisDegeri;
        }

        public float degerBosIse( float deger, float degerBosIseDonecekDeger )
        {
            float cikisDegeri = deger;
            if ( deger.ToString() == "" )
                cikisDegeri = degerBosIseDonecekDeger;
            return cikisDegeri;
        }

        /// <summary>
        /// Computes a stock's average selling price as SUM(ARATOPLAM)/SUM(MIKTAR) over
        /// non-cancelled invoice exit lines in a date range. For two lines, one of 100 over 4 units
        /// and one of 50 over 1 unit, the result is 150 / 5 = 30.
        /// </summary>
        public float stokOrtalamaSatisFiyatı( string stokKodu, string depoKodu, DateTime baslangicTarihi, DateTime bitisTarihi )
        {
            try
            {
                connCls.Open();
                string sorgu = "";


                // Both bounds are formatted month first and converted with style 101, which reads
                // mm/dd/yyyy. The time of day is dropped, so each bound is midnight of its date,
                // and lines timed later on the end date fall outside the range.
                sorgu = "SELECT  (SUM(STOKHAR.ARATOPLAM)/SUM(STOKHAR.MIKTAR)) AS ORTALAMA FROM STOK,STOKHAR WHERE STOKHAR.EVRAKTIPI='FATURA' AND STOK.STOKKODU=STOKHAR.STOKKODU AND STOKHAR.GIRISCIKISTIPI='CIKIS' " +
                    "AND STOKHAR.IPTAL=0 AND STOK.STOKKODU=@stokKodu AND STOKHAR.TARIH>=Convert(smalldatetime,'" + baslangicTarihi.ToString( "MM/dd/yyyy" ) + "',101) and STOKHAR.TARIH<=Convert(smalldatetime,'" + bitisTarihi.ToString( "MM/dd/yyyy" ) + "',101)";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                float stokSonucu = 0;

                // An aggregate without GROUP BY always yields one row, so Read succeeds even when
                // no line matches. SUM is then NULL, its text is empty, float.Parse throws
                // FormatException and the catch returns 0. A zero SUM(MIKTAR) raises a
                // divide-by-zero SqlException that ends the same way.
                if ( oku.Read() )
                {
                    stokSonucu = float.Parse( oku[ "ORTALAMA" ].ToString() );
                }
                else
                {
                    stokSonucu = 0;
                }
                oku.Close();
                connCls.Close();
                return stokSonucu;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }

        /// <summary>
        /// Removes a stock code from six tables in sequence, each DELETE with its own command and
        /// parameter. The statements share no transaction. If one fails, the tables already cleared
        /// stay cleared, and the bare catch only closes connCls, giving the caller no sign of the
        /// failure.
        /// </summary>
        public void stokSil( string stokKodu )
        {
            try
            {
                connCls.Open();
                string sorgu = "";

                sorgu = "DELETE FROM STOK WHERE STOKKODU=@stokKodu";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut.ExecuteNonQuery();
                // Each command gets its own parameter object, since a SqlParameter cannot belong
                // to two commands' collections at once.
                sorgu = "DELETE FROM STOK_FIYAT_LISTELERI WHERE STOKKODU=@stokKodu";
                SqlCommand komut2 = new SqlCommand( sorgu, connCls );
                komut2.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut2.ExecuteNonQuery();
                sorgu = "DELETE FROM BARKODLAR WHERE STOKKODU=@stokKodu";
                SqlCommand komut3 = new SqlCommand( sorgu, connCls );
                komut3.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut3.ExecuteNonQuery();
                sorgu = "DELETE FROM RECETELER WHERE STOKKODU=@stokKodu";
                SqlCommand komut4 = new SqlCommand( sorgu, connCls );
                komut4.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut4.ExecuteNonQuery();
                sorgu = "DELETE FROM STOK_ACIKLAMALARI WHERE STOKKODU=@stokKodu";
                SqlCommand komut5 = new SqlCommand( sorgu, connCls );
                komut5.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut5.ExecuteNonQuery();
                sorgu = "DELETE FROM BIRIMLER WHERE STOKKODU=@stokKodu";
                SqlCommand komut6 = new SqlCommand( sorgu, connCls );
                komut6.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut6.ExecuteNonQuery();

                connCls.Close();
            }
            catch
            {
                connCls.Close();
            }
        }

        /// <summary>
        /// Averages purchase cost the same way as stokOrtalamaSatisFiyatı, but over every
        /// non-cancelled GIRIS line with no EVRAKTIPI filter, so entry documents of any type
        /// contribute. Lines with ARATOPLAM 200 and 220 and MIKTAR 10 each give 420 / 20 = 21.
        /// </summary>
        public float stokOrtalamaAlisFiyatı( string stokKodu, string depoKodu, DateTime baslangicTarihi, DateTime bitisTarihi )
        {
            try
            {
                connCls.Open();
                string sorgu = "";


                sorgu = "SELECT  SUM(ARATOPLAM)/SUM(MIKTAR) AS ORTALAMA FROM STOK,STOKHAR WHERE STOK.STOKKODU=STOKHAR.STOKKODU AND STOKHAR.GIRISCIKISTIPI='GIRIS' " +
                        "AND STOKHAR.IPTAL=0 AND STOK.STOKKODU=@stokKodu AND STOKHAR.TARIH>=Convert(smalldatetime,'" + baslangicTarihi.ToString( "MM/dd/yyyy" ) + "',101) and STOKHAR.TARIH<=Convert(smalldatetime,'" + bitisTarihi.ToString( "MM/dd/yyyy" ) + "',101)";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                float stokSonucu = 0;

                // An empty range or a zero total quantity ends in the catch and returns 0, as in
                // the selling-price version.
                if ( oku.Read() )
                {
                    stokSonucu = float.Parse( oku[ "ORTALAMA" ].ToString() );
                }
                else
                {
                    stokSonucu = 0;
                }
                oku.Close();
                connCls.Close();
                return stokSonucu;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }

        /// <summary>
        /// Appends a description row for a stock without checking for an existing one. Calling it
        /// twice leaves two rows, and stokAciklamaOku then returns whichever row the server reads
        /// first.
        /// </summary>
        public void STOK_ACIKLAMALARI_EKLE( string stokKodu, string aciklama, string aciklama2, string aciklama3 )
        {
            try
            {
                connCls.Open();
                // The adapter is given the connection string rather than connCls, so Fill and
                // Update open and close a connection of their own. The 'WHERE 1=0' filter returns
                // no rows but still lets FillSchema copy the column list and keys into the
                // DataSet.
                SqlDataAdapter sorgu = new SqlDataAdapter("SELECT * FROM STOK_ACIKLAMALARI WHERE 1=0", frmGiris.connString);
                DataSet tablo = new DataSet("NORVELIA");
                sorgu.FillSchema(tablo, SchemaType.Source, "STOK_ACIKLAMALARI");
                sorgu.Fill(tablo, "STOK_ACIKLAMALARI");
                DataTable tablo2 = tablo.Tables["STOK_ACIKLAMALARI"];
                DataRow satir = tablo2.NewRow();
                satir[ "STOKKODU" ] = stokKodu;
                satir["ACIKLAMA"] = aciklama;
                satir["ACIKLAMA2"] = aciklama2;
                satir["ACIKLAMA3"] = aciklama3;
                tablo2.Rows.Add(satir);
                // The builder attaches itself to the adapter and supplies the INSERT command that
                // Update needs for the added row. Without it the adapter has no InsertCommand, and
                // Update throws when it meets the new row.
                SqlCommandBuilder butun = new SqlCommandBuilder(sorgu);
                sorgu.Update(tablo, "STOK_ACIKLAMALARI");
                connCls.Close();
            }
            catch
            {
                connCls.Close();
            }
        }

        /// <summary>
        /// Upserts one feature row for a stock and unit. A row matching feature, value, stock and
        /// unit is updated by its ID; otherwise a new row is inserted. Because the match covers
        /// those four columns, an update can only change SIRA, FILTRE and SAYFADAGORUNSUN, and a
        /// different value for the same feature inserts a separate row.
        /// </summary>
        public void stokOzellikEkle(string ozellik, string deger, string stokKodu, string birimKodu, int sira, 
            int filtredeCiksinmi, int sayfadaGorunsunmu)
        {

            try
            {
                string sqlKomut = "INSERT";
                string kayitID = "0";

                    // connCls is opened for the lookup and closed again at the end of this block,
                    // because SQLCalistir opens connCls itself and would fail on an open
                    // connection.
                    connCls.Open();
                    string sqlKomut1 = "SELECT * FROM STOK_OZELLIKLERI WHERE OZELLIK=@ozellik AND DEGER=@deger AND STOKKODU=@stokKodu AND BIRIMKODU=@birimKodu";
                    SqlCommand sqlKomut2 = new SqlCommand(sqlKomut1, connCls);
                    sqlKomut2.Parameters.Add( parametre( "@ozellik", ozellik ) );
                    sqlKomut2.Parameters.Add( parametre( "@deger", deger ) );
                    sqlKomut2.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                    sqlKomut2.Parameters.Add( parametre( "@birimKodu", birimKodu ) );
                    SqlDataReader oku = sqlKomut2.ExecuteReader();
                    if (oku.Read())
                    {
                        sqlKomut = "UPDATE";
                        // The ID is kept as text and concatenated into the UPDATE's WHERE clause
                        // below.
                        kayitID = oku[ "ID" ].ToString();
                    }
                    else
                    {
                        sqlKomut = "INSERT";
                    }
                    oku.Close();
                    connCls.Close();


                if (sqlKomut == "UPDATE")
                {
                    // The three int arguments are concatenated as plain digits, with no decimal
                    // separator and no quoting needed. The INSERT below wraps the same values in
                    // quotes and lets SQL Server convert them.
                    SQLCalistir("UPDATE STOK_OZELLIKLERI SET OZELLIK=@ozellik,DEGER=@deger,STOKKODU=@stokKodu,BIRIMKODU=@birimKodu,FILTRE=" + filtredeCiksinmi + ",SAYFADAGORUNSUN=" + sayfadaGorunsunmu + ",SIRA=" + sira + " WHERE ID=" + kayitID, 0,
                        parametre( "@ozellik", ozellik ), parametre( "@deger", deger ), parametre( "@stokKodu", stokKodu ), parametre( "@birimKodu", birimKodu ) );
                }
                else
                {
                    SQLCalistir("INSERT INTO STOK_OZELLIKLERI (OZELLIK,DEGER,STOKKODU,BIRIMKODU,SIRA,FILTRE,SAYFADAGORUNSUN) VALUES (@ozellik,@deger,@stokKodu,@birimKodu,'" + sira + "','" + filtredeCiksinmi + "','" + sayfadaGorunsunmu + "')", 0,
                        parametre( "@ozellik", ozellik ), parametre( "@deger", deger ), parametre( "@stokKodu", stokKodu ), parametre( "@birimKodu", birimKodu ) );
                }
            }
            catch (SqlException s)
            {
                // Only a SqlException from the lookup arrives here. SQLCalistir handles its own
                // SqlException by passing it to clsDiger.sqlExceptionGoster.
                connCls.Close();
            }
        }  

        /// <summary>
        /// Answers whether a customer code exists in MUSTERI. COUNT(*) always returns a row, so the
        /// unchecked Read is enough. Any exception returns false, so a database error looks the
        /// same as a missing customer.
        /// </summary>
        public bool cariVarmi( string musteriKodu )
        {
            try
            {
                connCls.Open();
                string sorgu = "SELECT COUNT(*) AS SAYI FROM MUSTERI WHERE MUSTERIKODU=@musteriKodu";

                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@musteriKodu", musteriKodu ) );
                SqlDataReader oku = komut.ExecuteReader();
                oku.Read();

                int sonuc = 0;

                sonuc = int.Parse( oku[ "SAYI" ].ToString() );

                oku.Close();
                connCls.Close();
                if ( sonuc > 0 )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                connCls.Close();
                return false;
            }
        }

        /// <summary>
        /// Same pattern as cariVarmi, applied to warehouse codes in DEPOLAR: true for a count above
        /// zero, false for zero or any error.
        /// </summary>
        public bool depoVarmi( string depoKodu )
        {
            try
            {
                connCls.Open();
                string sorgu = "SELECT COUNT(*) AS SAYI FROM DEPOLAR WHERE DEPOKODU=@depoKodu";

                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@depoKodu", depoKodu ) );
                SqlDataReader oku = komut.ExecuteReader();
                oku.Read();

                int sonuc = 0;

                sonuc = int.Parse( oku[ "SAYI" ].ToString() );

                oku.Close();
                connCls.Close();
                if ( sonuc > 0 )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                connCls.Close();
                return false;
            }
        }

        /// <summary>
        /// Proposes the next count slip number for a series as MAX(FISNO) + 1, returned as text;
        /// with a highest slip of 41 it returns "42". A series with no slips gives NULL, whose
        /// empty text leaves the default 1. Any error also returns "1".
        /// </summary>
        public string sonSayimFisNo(string evrakseri)
        {
            try
            {
                connCls.Open();
                string sorgu = "SELECT MAX(FISNO) AS SONFISNO FROM SAYIM WHERE EVRAKSERI=@evrakseri";

                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@evrakseri", evrakseri ) );
                SqlDataReader oku = komut.ExecuteReader();
                                
                int sonuc = 1;
               
                if ( oku.Read() )
                {
                    if ( oku[ "SONFISNO" ].ToString() != "" )
                    {
                        // FISNO must read as an int; text such as "A7" throws FormatException
                        // here, and the catch returns "1".
                        sonuc = int.Parse( oku[ "SONFISNO" ].ToString() ) + 1;
                    }
                }

                string sonucDegeri = sonuc.ToString();
                oku.Close();
                connCls.Close();
                return sonucDegeri;
            }
            catch
            {
                connCls.Close();
                return "1";
            }
        }

        /// <summary>
        /// Reads the barcode stored in BARKODLAR for a stock, comparing the BIRIMADI column with
        /// the birimKodu argument. A missing row and an error both return "0", while a row whose
        /// BARKOD is NULL returns "".
        /// </summary>
        public string stokBarkod1( string stokKodu, string birimKodu )
        {
            try
            {
                connCls.Open();
                string sorgu = "SELECT BARKOD FROM BARKODLAR WHERE STOKKODU=@stokKodu AND BIRIMADI=@birimKodu";

                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut.Parameters.Add( parametre( "@birimKodu", birimKodu ) );
                SqlDataReader oku = komut.ExecuteReader();
                string sonucBarkoddan = "";

                if ( oku.Read() )
                {
                    sonucBarkoddan = oku[ "BARKOD" ].ToString();
                }
                else
                {
                    sonucBarkoddan = "0";
                }

                oku.Close();
                connCls.Close();
                return sonucBarkoddan;
            }
            catch
            {
                connCls.Close();
                return "0";
            }

        }

        /// <summary>
        /// Reads the barcode from BIRIMLER for a stock and unit code. A missing row returns "" but
        /// an error returns "0", so a caller that tests only for "" reads the error value as a
        /// barcode.
        /// </summary>
        public string stokBarkodOkuBirimlerTablosundan(string stokKodu, string birimKodu)
        {
            try
            {
                connCls.Open();
                string sorgu = "SELECT BARKOD FROM BIRIMLER WHERE (STOKKODU=@stokKodu) AND BIRIMKODU=@birimKodu";

                SqlCommand komut = new SqlCommand(sorgu, connCls);
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut.Parameters.Add( parametre( "@birimKodu", birimKodu ) );
                SqlDataReader oku = komut.ExecuteReader();
                string sonucBarkoddan = "";

                if (oku.Read())
                {
                    sonucBarkoddan = oku["BARKOD"].ToString();
                }
                else
                {
                    sonucBarkoddan = "";
                }

                oku.Close();
                connCls.Close();
                return sonucBarkoddan;



            }
            catch
            {
                connCls.Close();
                return "0";
            }
        }

        /// <summary>
        /// Sums the quantities on one count slip that are not yet transferred (AKTARILDI=0),
        /// matched by stock code, or by barcode when stokkodu is "0". With lines of 3 and 2 the
        /// result is 5. No lines give a NULL sum, which returns 0.
        /// </summary>
        public float stokVarmiSayim( string stokkodu, string barkod, string evrakSeri, string fisno )
        {
            try
            {
                string sorgu = "";

                connCls.Open();
                // When both stokkodu and barkod are "0", sorgu stays empty. ExecuteReader then
                // throws because CommandText is not set, and the catch returns 0.
                if ( stokkodu != "0" )
                {
                    sorgu = "SELECT SUM(MIKTAR) AS SAYI FROM SAYIM WHERE STOKKODU=@stokkodu AND AKTARILDI=0 AND EVRAKSERI=@evrakSeri AND FISNO=@fisno";
                }
                else if ( barkod != "0" )
                {
                    sorgu = "SELECT SUM(MIKTAR) AS SAYI FROM SAYIM WHERE BARKOD=@barkod AND AKTARILDI=0 AND EVRAKSERI=@evrakSeri AND FISNO=@fisno";
                }



                SqlCommand komut = new SqlCommand( sorgu, connCls );
                // All four parameters are added whichever query was chosen; the one the chosen
                // text does not use is ignored.
                komut.Parameters.Add( parametre( "@stokkodu", stokkodu ) );
                komut.Parameters.Add( parametre( "@barkod", barkod ) );
                komut.Parameters.Add( parametre( "@evrakSeri", evrakSeri ) );
                komut.Parameters.Add( parametre( "@fisno", fisno ) );
                SqlDataReader oku = komut.ExecuteReader();

                float sonuc = 0;

                if ( oku.Read() )
                {
                    if ( oku[ "SAYI" ].ToString() == "" )
                    {
                        sonuc = 0;
                    }
                    else
                    {
                        sonuc = float.Parse( oku[ "SAYI" ].ToString() );
                    }
                }

                oku.Close();
                connCls.Close();
                return sonuc;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }

        /// <summary>
        /// Returns the stored MIKTAR of the day-end count row for a stock, warehouse and date, or
        /// 0. A row holding 0 and no row at all both give 0, so sayimGunuSonucKaydet treats either
        /// one as absent. The unit is not part of this lookup.
        /// </summary>
        public float stokSayimGunuSonucVarmi( string stokkodu, string depoKodu, DateTime tarih )
        {
            try
            {
                connCls.Open();
                string sorgu = "";

                // The date is written as yyyy-MM-dd with a fixed 00:00:00 time, which matches rows
                // stored through tarih.Date in sayimGunuSonucKaydet.
                sorgu = "SELECT MIKTAR AS SAYI FROM SAYIMGUNUSONUCLARI WHERE STOKKODU=@stokkodu AND DEPOKODU=@depoKodu AND TARIH='" + string.Format("{0:yyyy-MM-dd 00:00:00}", tarih) + "'";

                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokkodu", stokkodu ) );
                komut.Parameters.Add( parametre( "@depoKodu", depoKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                float sonuc = 0;

                if ( oku.Read() )
                {
                    if ( oku[ "SAYI" ].ToString() == "" )
                    {
                        sonuc = 0;
                    }
                    else
                    {
                        sonuc = float.Parse( oku[ "SAYI" ].ToString() );
                    }
                }

                oku.Close();
                connCls.Close();
                return sonuc;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }

        /// <summary>
        /// Accumulates a day-end count per stock, warehouse and date. The first call inserts a row,
        /// and later calls add their quantity to the stored one, so a stored 5 plus miktar 3
        /// becomes 8. Negative quantities are ignored entirely.
        /// </summary>
        public void sayimGunuSonucKaydet( string stokKodu, string depoKodu, DateTime tarih, float miktar, string birimKodu )
        {
            float stokDurumu = 0;
            // The lookup runs before connCls is opened, because stokSayimGunuSonucVarmi opens and
            // closes connCls itself.
            stokDurumu = stokSayimGunuSonucVarmi( stokKodu, depoKodu, tarih );

            if ( miktar >= 0 )
            {
                if ( stokDurumu == 0 )
                {
                    try
                    {
                        connCls.Open();
                        // Here the adapter is handed the already open connCls. Fill and Update use
                        // the connection as they find it and leave it open, which is why the
                        // explicit Close follows.
                        SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * from SAYIMGUNUSONUCLARI WHERE 1=0", connCls );
                        DataSet tbl = new DataSet();
                        cmd.FillSchema( tbl, SchemaType.Source, "SAYIMGUNUSONUCLARI" );
                        cmd.Fill( tbl, "SAYIMGUNUSONUCLARI" );
                        DataTable SAYIMGUNUSONUCLARI_TABLE = tbl.Tables[ "SAYIMGUNUSONUCLARI" ];


                        DataRow satir = SAYIMGUNUSONUCLARI_TABLE.NewRow();
                        satir[ "STOKKODU" ] = stokKodu;
                        satir[ "DEPOKODU" ] = depoKodu;
                        // Storing only the date part keeps the row matchable by the midnight
                        // literal that the lookup and the update use.
                        satir[ "TARIH" ] = tarih.Date;
                        satir[ "MIKTAR" ] = miktar;
                        satir[ "BIRIMKODU" ] = birimKodu;
                        satir[ "DEPOKODU" ] = depoKodu;





                        SAYIMGUNUSONUCLARI_TABLE.Rows.Add( satir );
                        SqlCommandBuilder butun = new SqlCommandBuilder( cmd );
                        cmd.Update( tbl, "SAYIMGUNUSONUCLARI" );
                        connCls.Close();
                    }
                    catch
                    {
                        connCls.Close();
                    }

                }
                else
                {
                    // This branch has no try, so a SqlException from the update reaches the caller
                    // instead of being swallowed like in the insert branch.
                    connCls.Open();
                    float toplamMiktar = miktar + stokDurumu;

                    // Replacing the comma keeps a decimal point in SQL when the culture writes
                    // decimals with a comma. Example: 12,5 becomes 12.5. The update filters on
                    // TARIH, so only that date's row for the stock, warehouse and unit changes.
                    string sorgu2 = "UPDATE SAYIMGUNUSONUCLARI SET MIKTAR=" + toplamMiktar.ToString().Replace( ",", "." ) + " WHERE STOKKODU=@stokKodu AND DEPOKODU=@depoKodu AND BIRIMKODU=@birimKodu AND TARIH='" + string.Format( "{0:yyyy-MM-dd 00:00:00}", tarih ) + "'";

                    SqlCommand komut2 = new SqlCommand( sorgu2, connCls );
                    komut2.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                    komut2.Parameters.Add( parametre( "@depoKodu", depoKodu ) );
                    komut2.Parameters.Add( parametre( "@birimKodu", birimKodu ) );
                    komut2.ExecuteNonQuery();

                    connCls.Close();

                }

            }

        }


        /// <summary>
        /// Adds a counted quantity to a count slip. The lookup and the update both match existing
        /// lines by barcode, slip and series. A quantity of 0 is skipped in neither branch but
        /// adds nothing.
        /// </summary>
        public void sayimKaydet( string barkod, string stokKodu, string musteriKodu, DateTime tarih, float miktar, string birimKodu, string depoKodu, string plasiyerKodu, string evrakSeri, string fisno )
        {
            float stokDurumu = 0;
            // Passing "0" as the stock code makes stokVarmiSayim match by barcode, the same key
            // the update below filters on. The call must come before any Open here, because it
            // opens connCls itself.
            stokDurumu = stokVarmiSayim( "0", barkod, evrakSeri, fisno );

            // A negative quantity leaves the slip unchanged.
            if ( miktar >= 0 )
            {
                // A slip whose uncommitted lines for this barcode are missing or sum to 0 gets a
                // new line; otherwise the stored sum is raised, so lines summing to 4 plus miktar
                // 2 become 6. If several uncommitted lines share the barcode, every one of them is
                // set to the combined total.
                if ( stokDurumu == 0 )
                {
                    try
                    {
                        connCls.Open();
                        SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * from SAYIM WHERE 1=0", connCls );
                        DataSet tbl = new DataSet();
                        cmd.FillSchema( tbl, SchemaType.Source, "SAYIM" );
                        cmd.Fill( tbl, "SAYIM" );
                        DataTable SAYIM_TABLE = tbl.Tables[ "SAYIM" ];


                        DataRow satir = SAYIM_TABLE.NewRow();
                        satir[ "BARKOD" ] = barkod;
                        satir[ "STOKKODU" ] = stokKodu;
                        satir[ "MUSTERIKODU" ] = musteriKodu;
                        satir[ "TARIH" ] = tarih;
                        satir[ "MIKTAR" ] = miktar;
                        satir[ "BIRIMKODU" ] = birimKodu;
                        satir[ "DEPOKODU" ] = depoKodu;
                        satir[ "PLASIYERKODU" ] = plasiyerKodu;
                        satir[ "EVRAKSERI" ] = evrakSeri;
                        satir[ "FISNO" ] = fisno;
                        // New lines start with AKTARILDI 0, the flag that stokVarmiSayim and the
                        // update filter on.
                        satir[ "AKTARILDI" ] = 0;



                        SAYIM_TABLE.Rows.Add( satir );
                        SqlCommandBuilder butun = new SqlCommandBuilder( cmd );
                        cmd.Update( tbl, "SAYIM" );
                        connCls.Close();
                    }
                    catch
                    {
                        connCls.Close();
                    }

                }
                else
                {
                    // Unlike the insert branch, a SQL error here reaches the caller; the finally
                    // still closes connCls.
                    try
                    {
                    connCls.Open();
                    float toplamMiktar = miktar + stokDurumu;

                    string sorgu2 = "UPDATE SAYIM SET MIKTAR=" + toplamMiktar.ToString().Replace( ",", "." ) + " WHERE AKTARILDI=0 AND BARKOD=@barkod AND FISNO=@fisno AND EVRAKSERI=@evrakSeri";

                    SqlCommand komut2 = new SqlCommand( sorgu2, connCls );
                    // The stock, customer and salesperson parameters are added, but the UPDATE
                    // text uses only barcode, slip and series.
                    komut2.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                    komut2.Parameters.Add( parametre( "@musteriKodu", musteriKodu ) );
                    komut2.Parameters.Add( parametre( "@plasiyerKodu", plasiyerKodu ) );
                    komut2.Parameters.Add( parametre( "@barkod", barkod ) );
                    komut2.Parameters.Add( parametre( "@fisno", fisno ) );
                    komut2.Parameters.Add( parametre( "@evrakSeri", evrakSeri ) );
                    komut2.ExecuteNonQuery();
                    }
                    finally
                    {
                    connCls.Close();
                    }

                }

            }

        }

        /// <summary>
        /// Cuts a numeric string to at most uzunluk digits after the separator held in
        /// frmGiris.clsParseDegeri, without rounding. With separator "," and uzunluk 2, "12,3456"
        /// becomes "12,34". Text with no separator gets the separator and "00" appended, so "7"
        /// becomes "7,00".
        /// </summary>
        public string sayiCevir( string sayi, int uzunluk )
        {
            string donecekDeger = "0";
            string tamSayi = "0";
            string ondalikSayi = "0";
            // A null sayi throws here, outside the try.
            int virgulYeri = sayi.IndexOf( frmGiris.clsParseDegeri );
            int ondalikKadarTutacakUzunluk = 0;

            if ( virgulYeri != -1 )
            {
                try
                {
                    // Appending four zeros guarantees digits after the separator, so "5,1" with
                    // uzunluk 3 becomes "5,10000" and then yields "5,100".
                    sayi = sayi + "0000";
                    tamSayi = decimal.Parse( sayi.Substring( 0, virgulYeri ) ).ToString();
                    // The count of characters after the separator is taken from the formatted
                    // whole part. When decimal.Parse drops leading zeros (for example "007") this
                    // count can differ from what follows the separator.
                    ondalikKadarTutacakUzunluk = sayi.Length - tamSayi.Length - 1;

                    // For "12,3456" with uzunluk 2, the padded text has 11 characters and the
                    // whole part "12" has 2, so 11 - 2 - 1 = 8 digits follow and only the first 2
                    // are kept. When fewer digits follow than uzunluk, the else branch keeps all
                    // of them.
                    if ( ondalikKadarTutacakUzunluk > uzunluk )
                    {
                        ondalikSayi = sayi.Substring( virgulYeri + 1, uzunluk );
                    }
                    else
                    {
                        ondalikSayi = sayi.Substring( virgulYeri + 1, ondalikKadarTutacakUzunluk );
                    }

                    donecekDeger = tamSayi + frmGiris.clsParseDegeri + ondalikSayi;

                }
                catch
                {
                    // A whole part that decimal.Parse cannot read, such as "ab,5", lands here and
                    // gives zero with two decimals, written with the configured separator.
                    donecekDeger = "0" + frmGiris.clsParseDegeri + "00";
                }

                return donecekDeger;
            }
            else if ( virgulYeri == -1 )
            {
                return sayi + frmGiris.clsParseDegeri + "00";
            }
            else
            {
                return sayi;
            }



        }

        /// <summary>
        /// Returns the average purchase price from the database function dbo.ortalamaAlisFiyati
        /// over the whole history up to GETDATE(). The query also computes the two sales averages,
        /// but only the OAF column is read. The '01.01.1900' literal has day and month both equal
        /// to 01, so it reads the same in either order. The method uses a local connection, so it
        /// works while connCls is open.
        /// </summary>
        public float ortalamaAlisFiyatiYaz( string stokKodu )
        {

            float alisFiyati = 0;

            SqlConnection conn = new SqlConnection( frmGiris.connString );

            try
            {
                conn.Open();
                string sorgu = "";
                sorgu = " select dbo.ortalamaAlisFiyati(STOKKODU,'0','01.01.1900',GETDATE()) AS OAF,dbo.ortalamaSatisFiyati(STOKKODU,'0','01.01.1900',GETDATE()) AS OSF,"
                        + "dbo.ortalamaPerakendeSatisFiyati(STOKKODU,'0','01.01.1900',GETDATE()) AS OPSF FROM STOK WHERE STOKKODU=@stokKodu";
                SqlCommand komut = new SqlCommand( sorgu, conn );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );

                SqlDataReader oku = komut.ExecuteReader();


                // A missing STOK row leaves the price at 0. A NULL function result makes
                // float.Parse throw FormatException, which this catch for SqlException does not
                // take.
                if ( oku.Read() )
                {
                    alisFiyati = float.Parse( oku[ "OAF" ].ToString() );
                }
                oku.Close();
                conn.Close();
            }
            catch ( SqlException sqle )
            {
                conn.Close();
                alisFiyati = 0;
            }

            return alisFiyati;
        }

        /// <summary>
        /// Runs the same three-column query as ortalamaAlisFiyatiYaz on its own connection and
        /// reads OSF, the dbo.ortalamaSatisFiyati value.
        /// </summary>
        public float ortalamaSatisFiyatiYaz( string stokKodu )
        {

            float satisFiyati = 0;

            SqlConnection conn = new SqlConnection(frmGiris.connString);

            try
            {
                conn.Open();
                string sorgu = "";
                sorgu = " select dbo.ortalamaAlisFiyati(STOKKODU,'0','01.01.1900',GETDATE()) AS OAF,dbo.ortalamaSatisFiyati(STOKKODU,'0','01.01.1900',GETDATE()) AS OSF,"
                        + "dbo.ortalamaPerakendeSatisFiyati(STOKKODU,'0','01.01.1900',GETDATE()) AS OPSF FROM STOK WHERE STOKKODU=@stokKodu";
                SqlCommand komut = new SqlCommand(sorgu, conn);
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );

                SqlDataReader oku = komut.ExecuteReader();


                if (oku.Read())
                {
                    satisFiyati = float.Parse(oku["OSF"].ToString());
                }
                oku.Close();
                conn.Close();
            }
            catch (SqlException sqle)
            {
                conn.Close();
                satisFiyati = 0;
            }

            return satisFiyati;
        }

        /// <summary>
        /// Same query again on its own connection; this one reads OPSF, the
        /// dbo.ortalamaPerakendeSatisFiyati value.
        /// </summary>
        public float ortalamaPerakendeSatisFiyatiYaz( string stokKodu )
        {

            float perakendeSatisFiyati = 0;

            SqlConnection conn = new SqlConnection( frmGiris.connString );

            try
            {
                conn.Open();
                string sorgu = "";
                sorgu = " select dbo.ortalamaAlisFiyati(STOKKODU,'0','01.01.1900',GETDATE()) AS OAF,dbo.ortalamaSatisFiyati(STOKKODU,'0','01.01.1900',GETDATE()) AS OSF,"
                        + "dbo.ortalamaPerakendeSatisFiyati(STOKKODU,'0','01.01.1900',GETDATE()) AS OPSF FROM STOK WHERE STOKKODU=@stokKodu";
                SqlCommand komut = new SqlCommand( sorgu, conn );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );

                SqlDataReader oku = komut.ExecuteReader();


                if ( oku.Read() )
                {
                    perakendeSatisFiyati = float.Parse( oku[ "OPSF" ].ToString() );
                }
                oku.Close();
                conn.Close();
            }
            catch ( SqlException sqle )
            {
                conn.Close();
                perakendeSatisFiyati = 0;
            }

            return perakendeSatisFiyati;
        }

        /// <summary>
        /// Returns the stock name, or "" when the code is unknown or the query fails.
        /// </summary>
        public string stokAdiNe( string stokKodu )
        {
            try
            {
                connCls.Open();
                string sorgu = "SELECT STOKADI FROM STOK WHERE STOKKODU=@stokKodu";

                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                string stokAdiSonuc = "";

                if ( oku.Read() )
                {
                    stokAdiSonuc = oku[ "STOKADI" ].ToString();
                }

                oku.Close();
                connCls.Close();
                return stokAdiSonuc;

            }
            catch
            {
                connCls.Close();
                return "";
            }


        }

        /// <summary>
        /// Reads STOKSEVIYESIBIRIMI as the stock's main unit. It falls back to "ADET" when the
        /// stock is missing, when the column is empty or NULL, or when the query fails.
        /// </summary>
        public string stokAnaBirimNe( string stokKodu )
        {
            string anaBirimAdi = "ADET";

            try
            {
                connCls.Open();
                string sorgu = "SELECT STOKSEVIYESIBIRIMI FROM STOK WHERE STOKKODU=@stokKodu";

                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();


                if ( oku.Read() )
                {
                    anaBirimAdi = oku[ "STOKSEVIYESIBIRIMI" ].ToString();
                }
                oku.Close();
                connCls.Close();
                // A NULL column reads as "" through ToString, so this check covers NULL too.
                if ( anaBirimAdi == "" )
                    anaBirimAdi = "ADET";
            }
            catch
            {
                connCls.Close();
                anaBirimAdi = "ADET";
            }

            return anaBirimAdi;
        }

        /// <summary>
        /// Returns the unit code at position kacinciBirim in BIRIMLER for a stock, or "" when that
        /// position is empty or the query fails. The int is concatenated as plain digits.
        /// </summary>
        public string stokBirimNe( string stokKodu, int kacinciBirim )
        {
            try
            {
                connCls.Open();
                string sorgu = "SELECT BIRIMKODU FROM BIRIMLER WHERE STOKKODU=@stokKodu AND SIRANO=" + kacinciBirim;

                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                string birimAdiSonuc = "";

                if ( oku.Read() )
                {
                    birimAdiSonuc = oku[ "BIRIMKODU" ].ToString();
                }

                oku.Close();
                connCls.Close();
                return birimAdiSonuc;
            }
            catch
            {
                connCls.Close();
                return "";
            }

        }

        /// <summary>
        /// Returns the PAY of the unit at a given position. A missing row gives 0, while an error
        /// or a NULL PAY gives 1, because a NULL's empty text fails float.Parse and lands in the
        /// bare catch.
        /// </summary>
        public float stokBirimPay( string stokKodu, int kacinciBirim )
        {
            try
            {
                connCls.Open();
                string sorgu = "SELECT PAY FROM BIRIMLER WHERE STOKKODU=@stokKodu AND SIRANO=" + kacinciBirim;

                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                float payDegeri = 0;

                if ( oku.Read() )
                {
                    payDegeri = float.Parse( oku[ "PAY" ].ToString() );
                }
                oku.Close();
                connCls.Close();
                return payDegeri;
            }
            catch
            {
                connCls.Close();
                return 1;
            }

        }

        /// <summary>
        /// Returns PAYDA with the same defaults: 0 for a missing row, 1 on error or NULL. Dividing
        /// by that 0 in float arithmetic gives Infinity or NaN rather than an exception.
        /// </summary>
        public float stokBirimPayda( string stokKodu, int kacinciBirim )
        {
            try
            {
                connCls.Open();
                string sorgu = "SELECT PAYDA FROM BIRIMLER WHERE STOKKODU=@stokKodu AND SIRANO=" + kacinciBirim;

                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                float paydaDegeri = 0;

                if ( oku.Read() )
                {
                    paydaDegeri = float.Parse( oku[ "PAYDA" ].ToString() );
                }
                oku.Close();
                connCls.Close();
                return paydaDegeri;

            }
            catch
            {
                connCls.Close();
                return 1;
            }

        }

        /// <summary>
        /// Runs a finished SQL string with no parameters on connCls; with mesajCiksinmi 1, a
        /// confirmation is shown after the connection closes. A SqlException closes connCls and is
        /// handed to clsDiger.sqlExceptionGoster along with the SQL text and the labels "Stok" and
        /// "clsStok". Other exceptions, such as Open on an already open connCls, reach the caller.
        /// </summary>
        public void SQLCalistir( string sql, int mesajCiksinmi )
        {
            string frmAdi = "Stok";

            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand( sql, connCls );
                komut.ExecuteNonQuery();
                connCls.Close();
                if ( mesajCiksinmi == 1 )
                {
                    MyMessageBox.ShowBoxOkCancel( "İşlem Yapıldı", "ONAY", 5 );
                }

            }

            catch ( SqlException s )
            {
                connCls.Close();
                clsDiger.sqlExceptionGoster( s, sql, frmAdi, "clsStok" );
            }

        }

        /// <summary>
        /// Parameterized twin used by the save methods. The given SqlParameter objects join this
        /// command's collection, so the same objects cannot be passed to a second call.
        /// </summary>
        private void SQLCalistir( string sql, int mesajCiksinmi, params SqlParameter[] parametreler )
        {
            string frmAdi = "Stok";

            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand( sql, connCls );
                komut.Parameters.AddRange( parametreler );
                komut.ExecuteNonQuery();
                connCls.Close();
                if ( mesajCiksinmi == 1 )
                {
                    MyMessageBox.ShowBoxOkCancel( "İşlem Yapıldı", "ONAY", 5 );
                }

            }

            catch ( SqlException s )
            {
                connCls.Close();
                clsDiger.sqlExceptionGoster( s, sql, frmAdi, "clsStok" );
            }

        }

        /// <summary>
        /// Runs raw SQL. When mesajCiksinmi is 1, it shows the caller's mesaj on success or a fixed
        /// failure text on any exception; with any other value, errors pass silently.
        /// </summary>
        public void SQLCalistirMesajli( string sql, int mesajCiksinmi, string mesaj )
        {
            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand( sql, connCls );
                komut.ExecuteNonQuery();
                connCls.Close();
                if ( mesajCiksinmi == 1 )
                {
                    MyMessageBox.ShowBoxOkCancel( mesaj, "BİLGİ", 5 );
                }
            }
            catch
            {
                connCls.Close();
                if ( mesajCiksinmi == 1 )
                {
                    MyMessageBox.ShowBoxOkCancel( "İşlem Yapılamadı", "HATA", 1 );
                }
            }
        }

        /*
         * -1 ise faturada hata dondu
         * 0 alii faturada yok ise
         */
        public float faturaKontrol( string stokKodu, string fisno, string musterikodu, string evrakseri, string evraksira, string giriscikistipi )
        {
            // Sums MIKTAR of uncommitted STOKHAR lines that share the stock, slip number,
            // customer, series, document number and direction.
            try
            {
                connCls.Open();
                string sorgu = "SELECT SUM(MIKTAR) AS TOPLAM FROM STOKHAR WHERE STOKKODU=@stokKodu AND FISNO=@fisno AND AKTARILDI=0 AND MUSTERIKODU=@musterikodu AND EVRAKSERI=@evrakseri AND EVRAKSIRA=@evraksira AND GIRISCIKISTIPI=@giriscikistipi";

                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut.Parameters.Add( parametre( "@fisno", fisno ) );
                komut.Parameters.Add( parametre( "@musterikodu", musterikodu ) );
                komut.Parameters.Add( parametre( "@evrakseri", evrakseri ) );
                komut.Parameters.Add( parametre( "@evraksira", evraksira ) );
                komut.Parameters.Add( parametre( "@giriscikistipi", giriscikistipi ) );
                SqlDataReader oku = komut.ExecuteReader();

                float toplamMiktar = 0;

                if ( oku.Read() )
                {
                    // SUM over no rows gives NULL, whose text is empty, so this branch also
                    // returns 0.
                    if ( oku[ "TOPLAM" ].ToString() == "" )
                    {
                        toplamMiktar = 0;
                    }
                    else
                    {
                        toplamMiktar = float.Parse( oku[ "TOPLAM" ].ToString() );
                    }
                }
                else
                {
                    toplamMiktar = 0;
                }
                oku.Close();
                connCls.Close();
                return toplamMiktar;
            }



            catch ( SqlException f )
            {
                MessageBox.Show( f.Message );
                connCls.Close();
                return -1;
            }
        }

        /// <summary>
        /// Counts the lines already stored in tabloAdi for a document series, number and type.
        /// faturaKaydet stores this count as the new line's SIRANO, so the first line gets 0 and
        /// the third gets 2. The table name goes into SQL text and is checked by
        /// tanimlayiciGecerlimi first; a rejected name returns 0.
        /// </summary>
        public int EvrakSiraNoBul( string tabloAdi, string evrakSeri, string evrakSira, string tipi )
        {
            if ( !tanimlayiciGecerlimi( tabloAdi ) ) return 0;

            // A separate connection lets faturaKaydet call this while connCls is open.
            SqlConnection conn = new SqlConnection( frmGiris.connString );
            try
            {
                conn.Open();
                string sorgu = "SELECT COUNT(*) AS SIRANO FROM " + tabloAdi + " WHERE EVRAKSERI=@evrakSeri AND EVRAKSIRA=@evrakSira AND TIPI=@tipi";
                SqlCommand komut = new SqlCommand( sorgu, conn );
                komut.Parameters.Add( parametre( "@evrakSeri", evrakSeri ) );
                komut.Parameters.Add( parametre( "@evrakSira", evrakSira ) );
                komut.Parameters.Add( parametre( "@tipi", tipi ) );

                SqlDataReader oku = komut.ExecuteReader();

                int maxKayitlar = 0;

                if ( oku.Read() )
                {
                    if ( oku[ "SIRANO" ].ToString() == "" )
                    {
                        maxKayitlar = 0;
                    }
                    else
                    {
                        maxKayitlar = int.Parse( oku[ "SIRANO" ].ToString() );
                    }
                }
                else
                {
                    maxKayitlar = 0;
                }
                oku.Close();
                conn.Close();
                return maxKayitlar;


            }
            catch ( SqlException f )
            {
                // A SqlException shows its message and returns 0, the same value an empty document
                // gives.
                MessageBox.Show( f.Message );
                conn.Close();
                return 0;
            }

        }

        /// <summary>
        /// Writes one stock movement line to STOKHAR from invoice data and computes VAT, net and
        /// gross totals from quantity and price. The discount arguments are stored as given and are
        /// not applied to those totals. A SqlException closes connCls and shows its message.
        /// </summary>
        public void faturaKaydet( string fisno, string stokKodu, string musteriKodu, DateTime tarih, DateTime teslimTarihi, float miktar,
            float fiyat, float birimFiyat, float iskonto1, float iskonto2, float iskonto3, float iskonto4, float musteriIskontosu,
            string birimKodu, string depoKodu, string hedefdepo, string plasiyerKodu, string dovizTipi, float dovizKuru,
            float dovizTutari, float kdvOrani, string muhasebeKodu, string evrakSeri, string evrakSira, string tip, string aciklama,
            float iadefiyat, string irsaliyeseri, string irsaliyeno, DateTime irsaliyetarih, string ozelkod, string giriscikistipi ,
            DateTime odemetarihi, int kdvDahilmi, string satirTipi, float isk1Tutar, float isk2Tutar, float isk3Tutar, float isk4Tutar,
            float iskMTutar, float iskontoToplami, int faturalastimi )
        {
            float toplam = 0;
            // faturaKontrol opens and closes connCls itself, so it runs before connCls is opened
            // below.
            toplam = faturaKontrol( stokKodu, fisno, musteriKodu, evrakSeri, evrakSira, giriscikistipi );
            try
            {
                connCls.Open();

                float toplamKdv;
                float araToplam;
                float satirGenelToplam;

                // Prices given without VAT: miktar 2, fiyat 50 and kdvOrani 18 give araToplam 100,
                // toplamKdv 18 and satirGenelToplam 118.
                if ( kdvDahilmi == 0 )
                {
                    toplamKdv = miktar * fiyat * kdvOrani / 100;
                    araToplam = miktar * fiyat;
                    satirGenelToplam = toplamKdv + araToplam;
                }
                else
                {
                    // A price that includes VAT is first reduced to the net unit price. Fiyat 118
                    // at a rate of 18 gives 118 / 1.18 = 100, so miktar 2 yields araToplam 200,
                    // toplamKdv 36 and satirGenelToplam 236, up to float rounding.
                    float birimFiyatKdv = 0;
                    float kdv = 0;
                    kdv = kdvOrani / 100;

                    birimFiyatKdv = fiyat / ( 1 + kdv );
                    toplamKdv = miktar * birimFiyatKdv * kdvOrani / 100;
                    araToplam = miktar * birimFiyatKdv;
                    satirGenelToplam = toplamKdv + araToplam;

                }


                // The adapter shares the open connCls, so Fill and Update leave it open for the
                // Close below.
                SqlDataAdapter cmd = new SqlDataAdapter( "select * from STOKHAR WHERE 1=0", connCls );
                DataSet tbl = new DataSet();
                cmd.FillSchema( tbl, SchemaType.Source, "STOKHAR" );
                cmd.Fill( tbl, "STOKHAR" );
                DataTable FIS_TABLE = tbl.Tables[ "STOKHAR" ];


                DataRow satir = FIS_TABLE.NewRow();

                satir[ "SATIRTIPI" ] = satirTipi;

                satir[ "STOKKODU" ] = stokKodu;
                satir[ "BIRIMKODU" ] = birimKodu;
                satir[ "MIKTAR" ] = miktar;
                satir[ "FIYAT" ] = fiyat;
                satir[ "BIRIMFIYAT" ] = birimFiyat;
                satir[ "ISKONTO1" ] = iskonto1;
                satir[ "ISKONTO2" ] = iskonto2;
                satir[ "ISKONTO3" ] = iskonto3;
                satir[ "ISKONTO4" ] = iskonto4;
                satir[ "ISKONTOM" ] = musteriIskontosu;
                
                // TARIH, TESLIMTARIHI and IRSALIYETARIHI are assigned as yyyy-MM-dd HH:mm:ss text,
                // while KAYITZAMANI below receives tarih as a DateTime.
                satir[ "TARIH" ] = string.Format("{0:yyyy-MM-dd HH:mm:ss}", tarih);
                satir[ "TESLIMTARIHI" ] = string.Format("{0:yyyy-MM-dd HH:mm:ss}", teslimTarihi);

                satir[ "ISKONTO1TUTAR" ] = isk1Tutar;
                satir[ "ISKONTO2TUTAR" ] = isk2Tutar;
                satir[ "ISKONTO3TUTAR" ] = isk3Tutar;
                satir[ "ISKONTO4TUTAR" ] = isk4Tutar;
                satir[ "ISKONTOMTUTAR" ] = iskMTutar;
                satir[ "KDVTOPLAMI" ] = toplamKdv;
                satir[ "ISKONTOTOPLAMI" ] = iskontoToplami;
                satir[ "ARATOPLAM" ] = araToplam;
                satir[ "KDVORANI" ] = kdvOrani;
                satir[ "EVRAKSERI" ] = evrakSeri;
                satir[ "EVRAKSIRA" ] = evrakSira;

                satir[ "MUSTERIKODU" ] = musteriKodu;
                satir[ "DEPOKODU" ] = depoKodu;
                // HEDEFDEPO is set from the hedefdepo argument.
                satir[ "HEDEFDEPO" ] = hedefdepo;
                satir[ "PLASIYERKODU" ] = plasiyerKodu;
                // EvrakSiraNoBul runs on its own connection, so calling it while connCls is open
                // works. The count is taken before this row is added, so it is the zero-based
                // position of the new line.
                satir[ "SIRANO" ] = EvrakSiraNoBul( "STOKHAR", evrakSeri, evrakSira, tip );

                satir[ "GENELTOPLAM" ] = satirGenelToplam;


                satir[ "TIPI" ] = tip;
                satir[ "GIRISCIKISTIPI" ] = giriscikistipi;

                satir[ "DOVIZTIPI" ] = dovizTipi;
                satir[ "DOVIZKURU" ] = dovizKuru;
                satir[ "DOVIZTUTARI" ] = dovizTutari;

                satir[ "IPTAL" ] = 0;
                satir[ "IRSALIYESERI" ] = irsaliyeseri;
                satir[ "IRSALIYENO" ] = irsaliyeno;
                satir[ "IRSALIYETARIHI" ] =string.Format("{0:yyyy-MM-dd HH:mm:ss}", irsaliyetarih);
                // EVRAKTIPI receives the same satirTipi as SATIRTIPI; stokOrtalamaSatisFiyatı
                // counts only lines whose EVRAKTIPI is 'FATURA'.
                satir[ "EVRAKTIPI" ] = satirTipi;
                // New lines start with AKTARILDI 0 and IPTAL 0, the values that faturaKontrol and
                // the average-price queries filter on.
                satir[ "AKTARILDI" ] = 0;
                satir[ "ACIK" ] = 0;
                satir[ "ACIKLAMA" ] = aciklama;
                satir[ "KAYITZAMANI" ] = tarih;
                satir[ "GUNCELLEMEZAMANI" ] = DateTime.Now;
                satir[ "FATURALASTIMI" ] = faturalastimi;

                satir[ "ADSSTOKIPTAL" ] = 0;
                satir[ "KDVDAHILMI" ] = kdvDahilmi;
                satir[ "YAZDIRMASAYISI" ] = 0;
                satir[ "ZAMAN" ] = clsDiger.TimeStamp(tarih);


                FIS_TABLE.Rows.Add( satir );
                SqlCommandBuilder butun = new SqlCommandBuilder( cmd );
                cmd.Update( tbl, "STOKHAR" );
                connCls.Close();
            }
            catch ( SqlException f )
            {
                connCls.Close();
                MessageBox.Show( f.Message );

            }
        }



        /// <summary>
        /// Returns dbo.DepolardakiMiktar for a stock as of a date. A missing stock row, a NULL
        /// result or a failed query gives 0.
        /// </summary>
        public float stokMiktariTumDepolar( string stokKodu, DateTime bitisTarihi )
        {
            try
            {
                connCls.Open();
                String sorgu = "";

                // Formatting bitisTarihi and parsing it back yields the same date. Only its
                // month-first text reaches SQL, converted with style 101, so the time of day is
                // lost.
                sorgu = "SELECT (dbo.DepolardakiMiktar(@stokKodu,Convert(smalldatetime,'" + DateTime.Parse( bitisTarihi.ToString() ).ToString( "MM/dd/yyyy" ) + "',101))) AS MIKTAR FROM STOK WHERE STOK.STOKKODU=@stokKodu";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                float sonuc = 0;

                if ( oku.Read() )
                {
                    sonuc = float.Parse( oku[ "MIKTAR" ].ToString() );
                }
                else
                {
                    sonuc = 0;
                }
                oku.Close();
                connCls.Close();
                return sonuc;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }

        /// <summary>
        /// Returns dbo.DepodakiMiktarTarihli for one stock and warehouse between two dates, each
        /// passed as midnight of its day. A missing stock, a NULL result or an error gives 0.
        /// </summary>
        public float stokMiktari( string stokKodu, string depoKodu, DateTime baslangicTarihi, DateTime bitisTarihi )
        {
            try
            {
                connCls.Open();
                string sorgu = "";


                sorgu = "SELECT (dbo.DepodakiMiktarTarihli(@stokKodu,@depoKodu,Convert(smalldatetime,'" + DateTime.Parse( baslangicTarihi.ToString() ).ToString( "MM/dd/yyyy" ) + "',101),Convert(smalldatetime,'" + DateTime.Parse( bitisTarihi.ToString() ).ToString( "MM/dd/yyyy" ) + "',101))) AS MIKTAR FROM STOK WHERE STOK.STOKKODU=@stokKodu";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut.Parameters.Add( parametre( "@depoKodu", depoKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                float sonuc = 0;

                if ( oku.Read() )
                {
                    sonuc = float.Parse( oku[ "MIKTAR" ].ToString() );
                }
                else
                {
                    sonuc = 0;
                }
                oku.Close();
                connCls.Close();
                return sonuc;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }

        /// <summary>
        /// Takes the bounds as text and passes them as parameters. string.Format applies a format
        /// specifier only to arguments that implement IFormattable, which string does not, so both
        /// parameters carry the caller's text unchanged and SQL Server converts it.
        /// </summary>
        public float stokMiktariZamanli( string stokKodu, string depoKodu, string baslangicTarihi, string bitisTarihi )
        {
            try
            {
                connCls.Open();
                string sorgu = "";

                sorgu = "SELECT dbo.DepodakiMiktarTarihli(@stokKodu,@depoKodu,@baslangicTarihi,@bitisTarihi) AS MIKTAR FROM STOK WHERE STOK.STOKKODU=@stokKodu";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut.Parameters.Add( parametre( "@depoKodu", depoKodu ) );
                komut.Parameters.Add( parametre( "@baslangicTarihi", string.Format("{0:yyyy-MM-dd 00:00:00}",baslangicTarihi) ) );
                komut.Parameters.Add( parametre( "@bitisTarihi", string.Format("{0:yyyy-MM-dd 23:59:29}",bitisTarihi) ) );
                SqlDataReader oku = komut.ExecuteReader();

                float sonuc = 0;

                if ( oku.Read() )
                {
                    sonuc = float.Parse( oku[ "MIKTAR" ].ToString() );
                }
                else
                {
                    sonuc = 0;
                }
                oku.Close();
                connCls.Close();
                return sonuc;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }

        /// <summary>
        /// Inserts or updates an OZELKODLAR row without messages. The existence check includes
        /// plasiyerKodu, but the update loads by KOD only. The insert branch also stores
        /// PLASIYERKODU.
        /// </summary>
        public void ozelKodKaydetMesajVermeden( string ozelKod, string aciklama, string modulKodu, string plasiyerKodu )
        {
            // This method never opens connCls. ozelKodVarmi opens and closes it, and both adapters
            // connect on their own from the connection string, so the Close calls find connCls
            // already closed.
            try
            {
                // The code is trimmed for the check but stored untrimmed. " K1" with no existing
                // "K1" row is therefore inserted with its leading space.
                if ( !ozelKodVarmi( ozelKod.ToString().Trim(), modulKodu, plasiyerKodu ) )
                {
                    SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM OZELKODLAR WHERE 1=0", frmGiris.connString );
                    DataSet tbl = new DataSet( "NORVELIA" );
                    cmd.FillSchema( tbl, SchemaType.Source, "OZELKODLAR" );
                    cmd.Fill( tbl, "OZELKODLAR" );
                    DataTable OZELKODLAR_TABLE = tbl.Tables[ "OZELKODLAR" ];

                    DataRow satir = OZELKODLAR_TABLE.NewRow();
                    satir[ "KOD" ] = ozelKod;
                    satir[ "ACIKLAMA" ] = aciklama;
                    satir[ "MODULKODU" ] = modulKodu;
                    satir[ "PLASIYERKODU" ] = plasiyerKodu;


                    OZELKODLAR_TABLE.Rows.Add( satir );
                    SqlCommandBuilder butun = new SqlCommandBuilder( cmd );
                    cmd.Update( tbl, "OZELKODLAR" );
                }
                else if ( ozelKodVarmi( ozelKod.ToString().Trim(), modulKodu, plasiyerKodu ) )
                {
                    SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM OZELKODLAR WHERE KOD=@ozelKod", frmGiris.connString );
                    cmd.SelectCommand.Parameters.Add( parametre( "@ozelKod", ozelKod ) );
                    DataSet tbl = new DataSet( "NORVELIA" );
                    cmd.FillSchema( tbl, SchemaType.Source, "OZELKODLAR" );
                    cmd.Fill( tbl, "OZELKODLAR" );
                    DataTable OZELKODLAR_TABLE = tbl.Tables[ "OZELKODLAR" ];

                    // Rows.Find searches by the primary key that FillSchema copied. When no loaded
                    // row matches, Find returns null, the next line throws NullReferenceException,
                    // and the bare catch swallows it.
                    DataRow satir = OZELKODLAR_TABLE.Rows.Find( ozelKod );
                    satir[ "ACIKLAMA" ] = aciklama;
                    satir[ "MODULKODU" ] = modulKodu;


                    SqlCommandBuilder butun = new SqlCommandBuilder( cmd );
                    cmd.Update( tbl, "OZELKODLAR" );
                }
                connCls.Close();
            }
            catch
            {
                connCls.Close();
            }
        }      

        /// <summary>
        /// Inserts or updates a special code and shows a message when mesajCiksinmi is 1. The check
        /// matches code, module and salesperson, but the update matches only code and module. A
        /// different salesperson for an existing code and module therefore fails the check and
        /// inserts a further row.
        /// </summary>
        public void ozelKodKaydet( string ozelKod, string aciklama, string modulKodu, string aciklama2, string plasiyerKodu, int mesajCiksinmi )
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                if ( !ozelKodVarmi( ozelKod.ToString().Trim(), modulKodu, plasiyerKodu ) )
                {
                    SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM OZELKODLAR WHERE 1=0", frmGiris.connString );
                    DataSet tbl = new DataSet( "NORVELIA" );
                    cmd.FillSchema( tbl, SchemaType.Source, "OZELKODLAR" );
                    cmd.Fill( tbl, "OZELKODLAR" );
                    DataTable OZELKODLAR_TABLE = tbl.Tables[ "OZELKODLAR" ];

                    DataRow satir = OZELKODLAR_TABLE.NewRow();
                    satir[ "KOD" ] = ozelKod;
                    satir[ "ACIKLAMA" ] = aciklama;
                    satir[ "MODULKODU" ] = modulKodu;

                    satir[ "ACIKLAMA2" ] = aciklama2;
                    satir[ "PLASIYERKODU" ] = plasiyerKodu;

                    OZELKODLAR_TABLE.Rows.Add( satir );
                    SqlCommandBuilder butun = new SqlCommandBuilder( cmd );
                    cmd.Update( tbl, "OZELKODLAR" );

                    // The message appears only after Update succeeds; an exception skips it, and
                    // the bare catch shows nothing.
                    if ( mesajCiksinmi == 1 ) MyMessageBox.ShowBoxOkCancel( "Kayıt Eklendi", "ONAY", 5 );
                }
                else if ( ozelKodVarmi( ozelKod.ToString().Trim(), modulKodu, plasiyerKodu ) )
                {
                    // The update runs through SQLCalistir on connCls and matches KOD and MODULKODU
                    // only, so PLASIYERKODU is overwritten on every row with that code and module.
                    SQLCalistir( "UPDATE OZELKODLAR SET ACIKLAMA=@aciklama,ACIKLAMA2=@aciklama2,PLASIYERKODU=@plasiyerKodu WHERE KOD=@ozelKod AND MODULKODU=@modulKodu", 0,
                        parametre( "@aciklama", aciklama ), parametre( "@aciklama2", aciklama2 ), parametre( "@plasiyerKodu", plasiyerKodu ), parametre( "@ozelKod", ozelKod ), parametre( "@modulKodu", modulKodu ) );
                    if ( mesajCiksinmi == 1 ) MyMessageBox.ShowBoxOkCancel( "Kayıt Güncellendi", "ONAY", 5 );
                }
                conn.Close();
            }
            catch
            {
                conn.Close();
            }

        }

        /// <summary>
        /// True when a row matches all three keys. Any error returns false, which the save methods
        /// read as a reason to insert.
        /// </summary>
        public bool ozelKodVarmi( string ozelKod, string modulKodu, string plasiyerKodu )
        {
            bool varmi = false;
            try
            {
                connCls.Open();
                string sorgu = "SELECT * FROM OZELKODLAR WHERE KOD=@ozelKod AND MODULKODU=@modulKodu AND PLASIYERKODU=@plasiyerKodu";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@ozelKod", ozelKod ) );
                komut.Parameters.Add( parametre( "@modulKodu", modulKodu ) );
                komut.Parameters.Add( parametre( "@plasiyerKodu", plasiyerKodu ) );
                SqlDataReader oku = komut.ExecuteReader();
                if ( oku.Read() )
                {
                    varmi = true;
                }
                oku.Close();
                connCls.Close();
            }
            catch
            {
                connCls.Close();
                varmi = false;
            }
            return varmi;
        }

        /// <summary>
        /// Reports whether ALTKATEGORILER2 holds the code. It uses its own connection, so
        /// altKategoriKaydet2 can call it while connCls is open.
        /// </summary>
        public bool altKategoriVarmi2( string kategoriKodu )
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {

                conn.Open();
                string sorgu = "SELECT COUNT(*) AS SAYI FROM ALTKATEGORILER2 WHERE KATEGORIKODU=@kategoriKodu";
                SqlCommand komut = new SqlCommand( sorgu, conn );
                komut.Parameters.Add( parametre( "@kategoriKodu", kategoriKodu ) );
                SqlDataReader oku = komut.ExecuteReader();
                oku.Read();
                int sonuc = 0;

                sonuc = int.Parse( oku[ "SAYI" ].ToString() );

                oku.Close();
                conn.Close();
                if ( sonuc > 0 )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                conn.Close();
                return false;
            }
        }

        /// <summary>
        /// Inserts or updates a second-level category keyed by KATEGORIKODU. The check uses the
        /// trimmed code, but Find and the stored value use the code as given.
        /// </summary>
        public void altKategoriKaydet2( string kategoriKodu, string kategoriAdi, float primOrani, string altkategorikodu, int aktif )
        {
            try
            {
                // connCls can be opened before the check only because altKategoriVarmi2 uses its
                // own connection; both adapters connect separately as well.
                connCls.Open();
                if ( !altKategoriVarmi2( kategoriKodu.ToString().Trim() ) )
                {
                    SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM ALTKATEGORILER2 WHERE 1=0", frmGiris.connString );
                    DataSet tbl = new DataSet( "NORVELIA" );
                    cmd.FillSchema( tbl, SchemaType.Source, "ALTKATEGORILER2" );
                    cmd.Fill( tbl, "ALTKATEGORILER2" );
                    DataTable ALTKATEGORILER_TABLE = tbl.Tables[ "ALTKATEGORILER2" ];

                    DataRow satir = ALTKATEGORILER_TABLE.NewRow();
                    satir[ "KATEGORIKODU" ] = kategoriKodu;
                    satir[ "KATEGORIADI" ] = kategoriAdi;
                    satir[ "PRIMORANI" ] = primOrani;
                    satir[ "ALTKATEGORIKODU" ] = altkategorikodu;
                    satir[ "AKTIF" ] = aktif;

                    ALTKATEGORILER_TABLE.Rows.Add( satir );
                    SqlCommandBuilder butun = new SqlCommandBuilder( cmd );
                    cmd.Update( tbl, "ALTKATEGORILER2" );
                }
                else if ( altKategoriVarmi2( kategoriKodu.ToString().Trim() ) )
                {
                    SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM ALTKATEGORILER2 WHERE KATEGORIKODU=@kategoriKodu", frmGiris.connString );
                    cmd.SelectCommand.Parameters.Add( parametre( "@kategoriKodu", kategoriKodu ) );
                    DataSet tbl = new DataSet( "NORVELIA" );
                    cmd.FillSchema( tbl, SchemaType.Source, "ALTKATEGORILER2" );
                    cmd.Fill( tbl, "ALTKATEGORILER2" );
                    DataTable ALTKATEGORILER_TABLE = tbl.Tables[ "ALTKATEGORILER2" ];

                    // Find relies on the primary key read by FillSchema. When it returns null, the
                    // next assignment throws and the bare catch ends the save without notice.
                    DataRow satir = ALTKATEGORILER_TABLE.Rows.Find( kategoriKodu );
                    satir[ "KATEGORIADI" ] = kategoriAdi;
                    satir[ "PRIMORANI" ] = primOrani;
                    satir[ "ALTKATEGORIKODU" ] = altkategorikodu;
                    satir[ "AKTIF" ] = aktif;

                    SqlCommandBuilder butun = new SqlCommandBuilder( cmd );
                    cmd.Update( tbl, "ALTKATEGORILER2" );
                }
                connCls.Close();
            }
            catch
            {
                connCls.Close();
            }
        }
      
        /// <summary>
        /// Same count-based check as altKategoriVarmi2, applied to ALTKATEGORILER1 and run on its
        /// own connection.
        /// </summary>
        public bool altKategoriVarmi1( string kategoriKodu )
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {

                conn.Open();
                string sorgu = "SELECT COUNT(*) AS SAYI FROM ALTKATEGORILER1 WHERE KATEGORIKODU=@kategoriKodu";
                SqlCommand komut = new SqlCommand( sorgu, conn );
                komut.Parameters.Add( parametre( "@kategoriKodu", kategoriKodu ) );
                SqlDataReader oku = komut.ExecuteReader();
                oku.Read();
                int sonuc = 0;

                sonuc = int.Parse( oku[ "SAYI" ].ToString() );

                oku.Close();
                conn.Close();
                if ( sonuc > 0 )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                conn.Close();
                return false;
            }
        }

        /// <summary>
        /// Follows the altKategoriKaydet2 flow for ALTKATEGORILER1 and stores the parent code in
        /// ANAKATEGORIKODU. connCls is opened first; this works because altKategoriVarmi1 does not
        /// use connCls.
        /// </summary>
        public void altKategoriKaydet1( string kategoriKodu, string kategoriAdi, float primOrani, string anakategorikodu, int aktif )
        {
            try
            {
                connCls.Open();
                if ( !altKategoriVarmi1( kategoriKodu.ToString().Trim() ) )
                {
                    SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM ALTKATEGORILER1 WHERE 1=0", frmGiris.connString );
                    DataSet tbl = new DataSet( "NORVELIA" );
                    cmd.FillSchema( tbl, SchemaType.Source, "ALTKATEGORILER1" );
                    cmd.Fill( tbl, "ALTKATEGORILER1" );
                    DataTable ALTKATEGORILER_TABLE = tbl.Tables[ "ALTKATEGORILER1" ];

                    DataRow satir = ALTKATEGORILER_TABLE.NewRow();
                    satir[ "KATEGORIKODU" ] = kategoriKodu;
                    satir[ "KATEGORIADI" ] = kategoriAdi;
                    satir[ "PRIMORANI" ] = primOrani;
                    satir[ "ANAKATEGORIKODU" ] = anakategorikodu;
                    satir[ "AKTIF" ] = aktif;

                    ALTKATEGORILER_TABLE.Rows.Add( satir );
                    SqlCommandBuilder butun = new SqlCommandBuilder( cmd );
                    cmd.Update( tbl, "ALTKATEGORILER1" );
                }
                else if ( altKategoriVarmi1( kategoriKodu.ToString().Trim() ) )
                {
                    SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM ALTKATEGORILER1 WHERE KATEGORIKODU=@kategoriKodu", frmGiris.connString );
                    cmd.SelectCommand.Parameters.Add( parametre( "@kategoriKodu", kategoriKodu ) );
                    DataSet tbl = new DataSet( "NORVELIA" );
                    cmd.FillSchema( tbl, SchemaType.Source, "ALTKATEGORILER1" );
                    cmd.Fill( tbl, "ALTKATEGORILER1" );
                    DataTable ALTKATEGORILER_TABLE = tbl.Tables[ "ALTKATEGORILER1" ];

                    DataRow satir = ALTKATEGORILER_TABLE.Rows.Find( kategoriKodu );

                    satir[ "KATEGORIADI" ] = kategoriAdi;
                    satir[ "PRIMORANI" ] = primOrani;
                    satir[ "ANAKATEGORIKODU" ] = anakategorikodu;
                    satir[ "AKTIF" ] = aktif;

                    SqlCommandBuilder butun = new SqlCommandBuilder( cmd );
                    cmd.Update( tbl, "ALTKATEGORILER1" );
                }
                connCls.Close();
            }
            catch
            {
                connCls.Close();
            }
        }

        /// <summary>
        /// Counts KATEGORILER rows with the code on a separate connection, so anaKategoriKaydet can
        /// call it after opening connCls.
        /// </summary>
        public bool anaKategoriVarmi( string kategoriKodu )
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {

                conn.Open();
                string sorgu = "SELECT COUNT(*) AS SAYI FROM KATEGORILER WHERE KATEGORIKODU=@kategoriKodu";
                SqlCommand komut = new SqlCommand( sorgu, conn );
                komut.Parameters.Add( parametre( "@kategoriKodu", kategoriKodu ) );
                SqlDataReader oku = komut.ExecuteReader();
                oku.Read();
                int sonuc = 0;

                sonuc = int.Parse( oku[ "SAYI" ].ToString() );

                oku.Close();
                conn.Close();
                if ( sonuc > 0 )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                conn.Close();
                return false;
            }
        }

        /// <summary>
        /// Inserts or updates a main category with its printer name, order, terminal flag and kiosk
        /// codes. stokYazicisiNe later reads YAZICIADI from this table for active categories only.
        /// A bare catch hides every failure, including an error during Update.
        /// </summary>
        public void anaKategoriKaydet( string kategoriKodu, string kategoriAdi, float primOrani, int aktif, int terminaldeGorunsun, string yaziciAdi, int siraNo, string kioskKodlari )
        {
            try
            {
                connCls.Open();
                if ( !anaKategoriVarmi( kategoriKodu.ToString().Trim() ) )
                {
                    SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM KATEGORILER WHERE 1=0", frmGiris.connString );
                    DataSet tbl = new DataSet( "NORVELIA" );
                    cmd.FillSchema( tbl, SchemaType.Source, "KATEGORILER" );
                    cmd.Fill( tbl, "KATEGORILER" );
                    DataTable KATEGORILER_TABLE = tbl.Tables[ "KATEGORILER" ];

                    DataRow satir = KATEGORILER_TABLE.NewRow();
                    satir[ "KATEGORIKODU" ] = kategoriKodu;
                    satir[ "KATEGORIADI" ] = kategoriAdi;
                    satir[ "PRIMORANI" ] = primOrani;
                    satir[ "AKTIF" ] = aktif;

                    satir[ "TERMINAL" ] = terminaldeGorunsun;
                    satir[ "YAZICIADI" ] = yaziciAdi;
                    satir[ "SIRANO" ] = siraNo;

                    satir[ "KIOSKKODLARI" ] = kioskKodlari;

                    KATEGORILER_TABLE.Rows.Add( satir );
                    SqlCommandBuilder butun = new SqlCommandBuilder( cmd );
                    cmd.Update( tbl, "KATEGORILER" );
                }
                else if ( anaKategoriVarmi( kategoriKodu.ToString().Trim() ) )
                {
                    SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM KATEGORILER WHERE KATEGORIKODU=@kategoriKodu", frmGiris.connString );
                    cmd.SelectCommand.Parameters.Add( parametre( "@kategoriKodu", kategoriKodu ) );
                    DataSet tbl = new DataSet( "NORVELIA" );
                    cmd.FillSchema( tbl, SchemaType.Source, "KATEGORILER" );
                    cmd.Fill( tbl, "KATEGORILER" );
                    DataTable KATEGORILER_TABLE = tbl.Tables[ "KATEGORILER" ];

                    DataRow satir = KATEGORILER_TABLE.Rows.Find( kategoriKodu );
                    satir[ "KATEGORIADI" ] = kategoriAdi;
                    satir[ "PRIMORANI" ] = primOrani;
                    satir[ "AKTIF" ] = aktif;


                    satir[ "TERMINAL" ] = terminaldeGorunsun;
                    satir[ "YAZICIADI" ] = yaziciAdi;
                    satir[ "SIRANO" ] = siraNo;
                    satir[ "KIOSKKODLARI" ] = kioskKodlari;


                    SqlCommandBuilder butun = new SqlCommandBuilder( cmd );
                    cmd.Update( tbl, "KATEGORILER" );
                }
                connCls.Close();
            }
            catch
            {
                connCls.Close();
            }
        }

        /// <summary>
        /// Proposes the next numeric stock code for a prefix. REPLACE strips the prefix, ISNUMERIC
        /// keeps numeric remainders, and the largest value plus one is appended. With codes ST0007
        /// and ST12 and prefix ST, the result is ST13, without leading zeros. When nothing matches,
        /// the result is NULL and the method returns ST1.
        /// </summary>
        public string birSonrakiStokKodu( string onEk )
        {
            string sonuc = "";
            try
            {
                connCls.Open();
                string sorgu = "";
                // LIKE @onEk + '%' treats % or _ inside the prefix as wildcards, and REPLACE
                // removes the prefix wherever it occurs in a code. A remainder that ISNUMERIC
                // accepts but BIGINT rejects, such as "1.5", makes the query fail, and the catch
                // returns onEk + "1".
                sorgu = "SELECT MAX(CAST(REPLACE(STOKKODU,@onEk,'') AS BIGINT)+1) AS YENIKOD FROM STOK WHERE ISNUMERIC(REPLACE(STOKKODU,@onEk,''))=1 AND STOKKODU LIKE @onEk + '%'";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@onEk", onEk ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    if ( oku[ "YENIKOD" ].ToString() == "" )
                        sonuc = onEk + "1";
                    else
                        sonuc = onEk + oku[ "YENIKOD" ].ToString();
                }
                else
                {
                    sonuc = onEk + "1";
                }

                oku.Close();
                connCls.Close();
                return sonuc;
            }
            catch
            {
                connCls.Close();
                return sonuc = onEk + "1";
            }
        }

        /// <summary>
        /// Returns whether the stock's RENKTAKIP flag is positive; an unknown stock gives false.
        /// </summary>
        public bool renkTakibiVarmi( string stokKodu )
        {
            bool durum = false;
            int sayi = 0;

            string sorgu = "SELECT RENKTAKIP AS SAYI FROM STOK WHERE STOKKODU=@stokKodu";
            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    // The flag is read as an int. A NULL reads as "" and makes int.Parse throw
                    // FormatException, which the SqlException catch below does not take.
                    sayi = int.Parse( oku[ "SAYI" ].ToString() );
                }
                if ( sayi > 0 )
                {
                    durum = true;
                }
                else
                {
                    durum = false;
                }

                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                durum = false;
                clsDiger.sqlExceptionGoster( s, sorgu, "Renk Takip Hatası", "CLSSTOK" );
            }
            return durum;
        }

        /// <summary>
        /// True when STOKHAR_BEDEN_HAREKETLERI holds at least one GIRIS movement for the stock and
        /// serial number.
        /// </summary>
        public bool seriNumaraliUrunGirisiYapilmismi( string stokKodu, string seriNumarasi )
        {
            bool durum = false;
            int sayi = 0;

            string sorgu = "SELECT COUNT(*) AS SAYI FROM STOKHAR_BEDEN_HAREKETLERI WHERE STOKKODU=@stokKodu AND SERINO=@seriNumarasi AND GIRISCIKISTIPI='GIRIS'";
            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut.Parameters.Add( parametre( "@seriNumarasi", seriNumarasi ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    sayi = int.Parse( oku[ "SAYI" ].ToString() );
                }
                if ( sayi > 0 )
                {
                    durum = true;
                }
                else
                {
                    durum = false;
                }

                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                durum = false;
                clsDiger.sqlExceptionGoster( s, sorgu, "Seri Takip Hatası", "CLSSTOK" );
            }
            return durum;
        }

        /// <summary>
        /// Counterpart for CIKIS movements. Together with the method above, it shows whether a
        /// serial number has come in and whether it has gone out.
        /// </summary>
        public bool seriNumaraliUrunCikisiYapilmismi(string stokKodu, string seriNumarasi)
        {
            bool durum = false;
            int sayi = 0;

            string sorgu = "SELECT COUNT(*) AS SAYI FROM STOKHAR_BEDEN_HAREKETLERI WHERE STOKKODU=@stokKodu AND SERINO=@seriNumarasi AND GIRISCIKISTIPI='CIKIS'";
            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand(sorgu, connCls);
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut.Parameters.Add( parametre( "@seriNumarasi", seriNumarasi ) );
                SqlDataReader oku = komut.ExecuteReader();

                if (oku.Read())
                {
                    sayi = int.Parse(oku["SAYI"].ToString());
                }
                if (sayi > 0)
                {
                    durum = true;
                }
                else
                {
                    durum = false;
                }

                connCls.Close();
            }
            catch (SqlException s)
            {
                connCls.Close();
                durum = false;
                clsDiger.sqlExceptionGoster(s, sorgu, "Seri Takip Hatası", "CLSSTOK");
            }
            return durum;
        }

        /// <summary>
        /// Returns true when SERITAKIP is positive for the stock. A SqlException returns false
        /// after being passed to clsDiger.sqlExceptionGoster.
        /// </summary>
        public bool seriTakibiVarmi( string stokKodu )
        {
            bool durum = false;
            int sayi = 0;

            string sorgu = "SELECT SERITAKIP AS SAYI FROM STOK WHERE STOKKODU=@stokKodu";
            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    sayi = int.Parse( oku[ "SAYI" ].ToString() );
                }
                if ( sayi > 0 )
                {
                    durum = true;
                }
                else
                {
                    durum = false;
                }

                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                durum = false;
                clsDiger.sqlExceptionGoster( s, sorgu, "Seri Takip Hatası", "CLSSTOK" );
            }
            return durum;
        }

        /// <summary>
        /// Same test on BEDENTAKIP, with the same false result for an unknown stock or a
        /// SqlException.
        /// </summary>
        public bool bedenTakibiVarmi( string stokKodu )
        {
            bool durum = false;
            int sayi = 0;

            string sorgu = "SELECT BEDENTAKIP AS SAYI FROM STOK WHERE STOKKODU=@stokKodu";
            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    sayi = int.Parse( oku[ "SAYI" ].ToString() );
                }
                if ( sayi > 0 )
                {
                    durum = true;
                }
                else
                {
                    durum = false;
                }

                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                durum = false;
                clsDiger.sqlExceptionGoster( s, sorgu, "Seri Takip Hatası", "CLSSTOK" );
            }
            return durum;
        }
        /// <summary>
        /// Same test on LOTTAKIP.
        /// </summary>
        public bool lotTakibiVarmi( string stokKodu )
        {
            bool durum = false;
            int sayi = 0;

            string sorgu = "SELECT LOTTAKIP AS SAYI FROM STOK WHERE STOKKODU=@stokKodu";
            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    sayi = int.Parse( oku[ "SAYI" ].ToString() );
                }
                if ( sayi > 0 )
                {
                    durum = true;
                }
                else
                {
                    durum = false;
                }

                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                durum = false;
                clsDiger.sqlExceptionGoster( s, sorgu, "Seri Takip Hatası", "CLSSTOK" );
            }
            return durum;
        }

        /// <summary>
        /// Same test on KAVALATAKIP.
        /// </summary>
        public bool kavalaTakibiVarmi( string stokKodu )
        {
            bool durum = false;
            int sayi = 0;

            string sorgu = "SELECT KAVALATAKIP AS SAYI FROM STOK WHERE STOKKODU=@stokKodu";
            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    sayi = int.Parse( oku[ "SAYI" ].ToString() );
                }
                if ( sayi > 0 )
                {
                    durum = true;
                }
                else
                {
                    durum = false;
                }

                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                durum = false;
                clsDiger.sqlExceptionGoster( s, sorgu, "Renk Takip Hatası", "CLSSTOK" );
            }
            return durum;
        }

        /// <summary>
        /// Counts ANABIRIMLER rows with the unit code; anaBirimKaydet uses the result to choose
        /// between insert and rename.
        /// </summary>
        public bool anaBirimVarmi( string birimKodu )
        {
            bool durum = false;
            int sayi = 0;

            string sorgu = "SELECT COUNT(*) AS SAYI FROM ANABIRIMLER WHERE BIRIMKODU=@birimKodu";
            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@birimKodu", birimKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    sayi = int.Parse( oku[ "SAYI" ].ToString() );
                }
                if ( sayi > 0 )
                {
                    durum = true;
                }
                else
                {
                    durum = false;
                }

                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                durum = false;
                clsDiger.sqlExceptionGoster( s, sorgu, "Musteri Varmı Hatası", "CLSSTOK" );
            }
            return durum;
        }

        /// <summary>
        /// Inserts a main unit when its code is new. The else branch renames the unit with that
        /// code.
        /// </summary>
        public void anaBirimKaydet( string birimAdi, string birimKodu )
        {
            try
            {
                // anaBirimVarmi opens and closes connCls, so it runs before the Open below. The
                // check trims the code, but the stored code is not trimmed.
                if ( !anaBirimVarmi( birimKodu.Trim() ) )
                {
                    connCls.Open();
                    SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM ANABIRIMLER WHERE 1=0", frmGiris.connString );
                    DataSet ds = new DataSet( "Norvelia" );

                    cmd.FillSchema( ds, SchemaType.Source, "ANABIRIMLER" );
                    cmd.Fill( ds, "ANABIRIMLER" );
                    DataTable dtSource = ds.Tables[ "ANABIRIMLER" ];
                    DataRow dr = dtSource.NewRow();
                    dr[ "BIRIMADI" ] = birimAdi;
                    dr[ "BIRIMKODU" ] = birimKodu;




                    dtSource.Rows.Add( dr );

                    SqlCommandBuilder builder = new SqlCommandBuilder( cmd );


                    cmd.Update( ds, "ANABIRIMLER" );
                    connCls.Close();
                }
                else if ( anaBirimVarmi( birimKodu.Trim() ) )
                {
                    // The rename goes through SQLCalistir, which handles its own SqlException, so
                    // the catch below only sees errors from the insert branch.
                    SQLCalistir( "UPDATE ANABIRIMLER SET BIRIMADI=@birimAdi WHERE BIRIMKODU=@birimKodu", 0,
                        parametre( "@birimAdi", birimAdi ), parametre( "@birimKodu", birimKodu ) );
                }
            }
            catch ( SqlException s )
            {
                connCls.Close();
                clsDiger.kayitKaydet( "ANA BIRIM KAYDET" + s.Message, "clsStok.anaBirimKaydet" );
            }
        }

        /// <summary>
        /// Returns the position (SIRANO) of a unit among a stock's units; a found row with SIRANO 3
        /// returns 3. A missing unit or a SqlException gives 1.
        /// </summary>
        public int birimSIRANOBul( string birimKodu, string stokKodu )
        {
            string sorgu = "SELECT SIRANO FROM BIRIMLER WHERE BIRIMKODU=@birimKodu AND STOKKODU=@stokKodu";
            string id_ = "1";
            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@birimKodu", birimKodu ) );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();
                if ( oku.Read() )
                {
                    id_ = oku[ "SIRANO" ].ToString();
                }
                connCls.Close();
                // A NULL SIRANO reads as "" and throws FormatException here, which the
                // SqlException catch does not take.
                return int.Parse( id_ );
            }
            catch ( SqlException s )
            {
                connCls.Close();
                clsDiger.sqlExceptionGoster( s, sorgu, "BIRIMLER SIRANO bulma", "clsstok" );
                return 1;
            }
        }

        /// <summary>
        /// Returns the BIRIMLER ID for a unit code, stock and barcode as text, or "" when nothing
        /// matches.
        /// </summary>
        public string birimidBul( string birimKodu, string stokKodu, string barkod )
        {
            string id_ = "";
            string sorgu = "SELECT ID FROM BIRIMLER WHERE BIRIMKODU=@birimKodu AND STOKKODU=@stokKodu AND BARKOD=@barkod";
            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@birimKodu", birimKodu ) );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut.Parameters.Add( parametre( "@barkod", barkod ) );
                SqlDataReader oku = komut.ExecuteReader();
                if ( oku.Read() )
                {
                    id_ = oku[ "ID" ].ToString();
                }

                connCls.Close();
                return id_;
            }
            catch ( SqlException s )
            {
                clsDiger.sqlExceptionGoster( s, sorgu, "BIRIMLER bulma", "clsStok" );
                return id_;
            }
        }

        /// <summary>
        /// Counts BIRIMLER rows that match unit code, stock and barcode. The save methods use it to
        /// tell an existing unit row from a new one.
        /// </summary>
        public bool birimVarmi( string birimKodu, string stokKodu, string barkod )
        {
            bool durum = false;
            int sayi = 0;

            string sorgu = "SELECT COUNT(*) AS SAYI FROM BIRIMLER WHERE BIRIMKODU=@birimKodu AND STOKKODU=@stokKodu AND BARKOD=@barkod";
            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@birimKodu", birimKodu ) );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut.Parameters.Add( parametre( "@barkod", barkod ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    sayi = int.Parse( oku[ "SAYI" ].ToString() );
                }
                if ( sayi > 0 )
                {
                    durum = true;
                }
                else
                {
                    durum = false;
                }

                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                durum = false;
                clsDiger.sqlExceptionGoster( s, sorgu, "BIRIMLER varmı hatası", "clsStok" );
            }
            return durum;
        }

        /// <summary>
        /// Same test by row ID, used by the birimID overload of birimlerKaydet.
        /// </summary>
        public bool birimVarmi( string birimID )
        {
            bool durum = false;
            int sayi = 0;

            string sorgu = "SELECT COUNT(*) AS SAYI FROM BIRIMLER WHERE ID=@birimID";
            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@birimID", birimID ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    sayi = int.Parse( oku[ "SAYI" ].ToString() );
                }
                if ( sayi > 0 )
                {
                    durum = true;
                }
                else
                {
                    durum = false;
                }

                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                durum = false;
                clsDiger.sqlExceptionGoster( s, sorgu, "BIRIMLER varmı hatası", "clsStok" );
            }
            return durum;
        }

        /// <summary>
        /// Maps a barcode to its stock code through BIRIMLER. With several matches the first row
        /// read wins; no match gives "".
        /// </summary>
        public string stokKoduNeBarkod( string barkod )
        {
            string stokKodu = "";

            string sorgu = "SELECT STOKKODU FROM BIRIMLER WHERE BARKOD=@barkod";
            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@barkod", barkod ) );
                SqlDataReader oku = komut.ExecuteReader();
                if ( oku.Read() )
                {
                    stokKodu = oku[ "STOKKODU" ].ToString();
                }

                connCls.Close();

            }
            catch ( SqlException s )
            {
                connCls.Close();
                stokKodu = "";
                clsDiger.sqlExceptionGoster( s, sorgu, "stokkodunebarkod", "clsStok" );
            }
            return stokKodu;
        }

        /// <summary>
        /// Inserts a unit row when its barcode is not yet in BIRIMLER and does nothing otherwise.
        /// An empty barcode never counts as present, so each call with "" inserts another row.
        /// </summary>
        public void birimlerKaydet( string birimAdi, string birimKodu, string anaBirimKodu, float pay, float payda, string stokKodu, string siraNo, string barkod, float en, float boy, float yukseklik, float agirlik, float desi, bool birimKontroluOlsun )
        {
            try
            {
                // A blank name and a blank code fill each other: name "" with code "KOLI" stores
                // KOLI in both. When both are blank, both stay blank.
                if ( birimAdi == "" ) birimAdi = birimKodu;
                if ( birimKodu == "" ) birimKodu = birimAdi;

                // The barcode check opens and closes connCls, so it must finish before the Open
                // below.
                if ( !barkodKoduVarmiBirimTablosu( barkod ) )
                {
                    connCls.Open();
                    SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM BIRIMLER WHERE 1=0", frmGiris.connString );
                    DataSet ds = new DataSet( "Norvelia" );

                    cmd.FillSchema( ds, SchemaType.Source, "BIRIMLER" );
                    cmd.Fill( ds, "BIRIMLER" );
                    DataTable dtSource = ds.Tables[ "BIRIMLER" ];
                    DataRow dr = dtSource.NewRow();
                    dr[ "BIRIMADI" ] = birimAdi;
                    dr[ "BIRIMKODU" ] = birimKodu;
                    dr[ "USTBIRIMKODU" ] = anaBirimKodu;
                    dr[ "PAY" ] = pay;
                    dr[ "PAYDA" ] = payda;
                    dr[ "STOKKODU" ] = stokKodu;
                    dr[ "SIRANO" ] = siraNo;
                    dr[ "BARKOD" ] = barkod;
                    dr[ "EN" ] = en;
                    dr[ "BOY" ] = boy;
                    dr[ "YUKSEKLIK" ] = yukseklik;
                    dr[ "AGIRLIK" ] = agirlik;
                    dr[ "DESI" ] = desi;

                    dtSource.Rows.Add( dr );

                    SqlCommandBuilder builder = new SqlCommandBuilder( cmd );
                    cmd.Update( ds, "BIRIMLER" );
                    connCls.Close();
                }

            }
            catch ( SqlException s )
            {
                connCls.Close();
                clsDiger.kayitKaydet( "BIRIMLER KAYDET" + s.Message, "clsStok.birimlerKaydet" );
            }

        }

        /// <summary>
        /// Inserts a unit row unconditionally, without the barcode, unit or position checks of the
        /// other overloads; any duplicate is left to the database's own constraints.
        /// </summary>
        public void birimlerKaydetLogo( string birimAdi, string birimKodu, string anaBirimKodu, float pay, float payda, string stokKodu, string siraNo, string barkod, float en, float boy, float yukseklik, float agirlik, float desi )
        {
            try
            {
                connCls.Open();
                SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM BIRIMLER WHERE 1=0", frmGiris.connString );
                DataSet ds = new DataSet( "Norvelia" );

                cmd.FillSchema( ds, SchemaType.Source, "BIRIMLER" );
                cmd.Fill( ds, "BIRIMLER" );
                DataTable dtSource = ds.Tables[ "BIRIMLER" ];
                DataRow dr = dtSource.NewRow();
                dr[ "BIRIMADI" ] = birimAdi;
                dr[ "BIRIMKODU" ] = birimKodu;
                dr[ "USTBIRIMKODU" ] = anaBirimKodu;
                dr[ "PAY" ] = pay;
                dr[ "PAYDA" ] = payda;
                dr[ "STOKKODU" ] = stokKodu;
                dr[ "SIRANO" ] = siraNo;
                dr[ "BARKOD" ] = barkod;
                dr[ "EN" ] = en;
                dr[ "BOY" ] = boy;
                dr[ "YUKSEKLIK" ] = yukseklik;
                dr[ "AGIRLIK" ] = agirlik;
                dr[ "DESI" ] = desi;

                dtSource.Rows.Add( dr );

                SqlCommandBuilder builder = new SqlCommandBuilder( cmd );
                cmd.Update( ds, "BIRIMLER" );
                connCls.Close();


            }
            catch ( SqlException s )
            {
                connCls.Close();
                clsDiger.kayitKaydet( "BIRIMLER KAYDET" + s.Message, "clsStok.birimlerKaydet" );
            }
        }

        /// <summary>
        /// Upserts a unit row by ID. When no row has birimID, a new row is inserted, and birimID
        /// itself is not written into it. An existing row is updated in place.
        /// </summary>
        public void birimlerKaydet( string birimAdi, string birimKodu, string anaBirimKodu, float pay, float payda, string stokKodu, string siraNo, string barkod, float en, float boy, float yukseklik, float agirlik, float desi, string birimID )
        {
            try
            {
                if ( birimAdi == "" ) birimAdi = birimKodu;
                if ( birimKodu == "" ) birimKodu = birimAdi;

                if ( !birimVarmi( birimID ) )
                {
                    connCls.Open();
                    SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM BIRIMLER WHERE 1=0", frmGiris.connString );
                    DataSet ds = new DataSet( "Norvelia" );

                    cmd.FillSchema( ds, SchemaType.Source, "BIRIMLER" );
                    cmd.Fill( ds, "BIRIMLER" );
                    DataTable dtSource = ds.Tables[ "BIRIMLER" ];
                    DataRow dr = dtSource.NewRow();
                    dr[ "BIRIMADI" ] = birimAdi;
                    dr[ "BIRIMKODU" ] = birimKodu;
                    dr[ "USTBIRIMKODU" ] = anaBirimKodu;
                    dr[ "PAY" ] = pay;
                    dr[ "PAYDA" ] = payda;
                    dr[ "STOKKODU" ] = stokKodu;
                    dr[ "SIRANO" ] = siraNo;
                    dr[ "BARKOD" ] = barkod;
                    dr[ "EN" ] = en;
                    dr[ "BOY" ] = boy;
                    dr[ "YUKSEKLIK" ] = yukseklik;
                    dr[ "AGIRLIK" ] = agirlik;
                    dr[ "DESI" ] = desi;

                    dtSource.Rows.Add( dr );

                    SqlCommandBuilder builder = new SqlCommandBuilder( cmd );
                    cmd.Update( ds, "BIRIMLER" );
                    connCls.Close();

                }
                else if ( birimVarmi( birimID ) )
                {
                    // Numbers go into the SQL text as quoted decimals with a dot, so a pay written
                    // 0,5 in a comma culture becomes '0.5'. STOKKODU, SIRANO and BIRIMKODU are not
                    // changed.
                    SQLCalistir( "UPDATE BIRIMLER SET BIRIMADI=@birimAdi,PAY='" + pay.ToString().Replace( ",", "." ) + "',PAYDA='" + payda.ToString().Replace( ",", "." ) + "',USTBIRIMKODU=@anaBirimKodu,BARKOD=@barkod,EN='" + en.ToString().Replace( ",", "." ) + "',BOY='" + boy.ToString().Replace( ",", "." ) + "',YUKSEKLIK='" + yukseklik.ToString().Replace( ",", "." ) + "',AGIRLIK='" + agirlik.ToString().Replace( ",", "." ) + "',DESI='" + desi.ToString().Replace( ",", "." ) + "' WHERE ID=@birimID ", 0,
                        parametre( "@birimAdi", birimAdi ), parametre( "@anaBirimKodu", anaBirimKodu ), parametre( "@barkod", barkod ), parametre( "@birimID", birimID ) );
                }

            }
            catch ( SqlException s )
            {
                connCls.Close();
                clsDiger.kayitKaydet( "BIRIMLER KAYDET" + s.Message, "clsStok.birimlerKaydet" );
            }

        }

        /// <summary>
        /// Saves a unit for a stock by choosing between an insert and several updates. The choice
        /// depends on whether the barcode is already in BIRIMLER, whether a row with this unit
        /// code, stock and barcode exists, and whether position siraNo is already taken. siraNo
        /// must be numeric text: int.Parse throws FormatException otherwise, and the SqlException
        /// catch does not take it.
        /// </summary>
        public void birimlerKaydet( string birimAdi, string birimKodu, string anaBirimKodu, float pay, float payda, string stokKodu, string siraNo, string barkod, float en, float boy, float yukseklik, float agirlik, float desi )
        {
            try
            {
                if ( birimAdi == "" ) birimAdi = birimKodu;
                if ( birimKodu == "" ) birimKodu = birimAdi;

                if ( !barkodKoduVarmiBirimTablosu( barkod ) )
                {
                    // A new barcode, no matching unit row and a free position insert a fresh row.
                    if ( !birimVarmi( birimKodu.Trim(), stokKodu, barkod ) && !stokBirimSiraNoKayitEdilmisMi( stokKodu, int.Parse( siraNo ) ) )
                    {
                        connCls.Open();
                        SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM BIRIMLER WHERE 1=0", frmGiris.connString );
                        DataSet ds = new DataSet( "Norvelia" );

                        cmd.FillSchema( ds, SchemaType.Source, "BIRIMLER" );
                        cmd.Fill( ds, "BIRIMLER" );
                        DataTable dtSource = ds.Tables[ "BIRIMLER" ];
                        DataRow dr = dtSource.NewRow();
                        dr[ "BIRIMADI" ] = birimAdi;
                        dr[ "BIRIMKODU" ] = birimKodu;
                        dr[ "USTBIRIMKODU" ] = anaBirimKodu;
                        dr[ "PAY" ] = pay;
                        dr[ "PAYDA" ] = payda;
                        dr[ "STOKKODU" ] = stokKodu;
                        dr[ "SIRANO" ] = siraNo;
                        dr[ "BARKOD" ] = barkod;
                        dr[ "EN" ] = en;
                        dr[ "BOY" ] = boy;
                        dr[ "YUKSEKLIK" ] = yukseklik;
                        dr[ "AGIRLIK" ] = agirlik;
                        dr[ "DESI" ] = desi;

                        dtSource.Rows.Add( dr );

                        SqlCommandBuilder builder = new SqlCommandBuilder( cmd );
                        cmd.Update( ds, "BIRIMLER" );
                        connCls.Close();

                    }
                    else
                    {
                        // A matching unit row has all its fields rewritten, located by unit code,
                        // stock and position. This case arises with an empty barcode, which
                        // barkodKoduVarmiBirimTablosu never reports as present.
                        if ( birimVarmi( birimKodu.Trim(), stokKodu, barkod ) )
                        {
                            SQLCalistir( "UPDATE BIRIMLER SET BIRIMADI=@birimAdi,PAY='" + pay.ToString().Replace( ",", "." ) + "',PAYDA='" + payda.ToString().Replace( ",", "." ) + "',USTBIRIMKODU=@anaBirimKodu,BARKOD=@barkod,EN='" + en.ToString().Replace( ",", "." ) + "',BOY='" + boy.ToString().Replace( ",", "." ) + "',YUKSEKLIK='" + yukseklik.ToString().Replace( ",", "." ) + "',AGIRLIK='" + agirlik.ToString().Replace( ",", "." ) + "',DESI='" + desi.ToString().Replace( ",", "." ) + "' WHERE BIRIMKODU=@birimKodu AND STOKKODU=@stokKodu AND SIRANO=@siraNo ", 0,
                                birimParametreleri( birimAdi, birimKodu, anaBirimKodu, stokKodu, siraNo, barkod, "" ) );
                        }
                        else if ( stokBirimSiraNoKayitEdilmisMi( stokKodu, int.Parse( siraNo ) ) )
                        {
                            // Here the position is held by another unit, whose current code is
                            // looked up. If that code has no STOKHAR movement, the row is renamed
                            // to the new code with all fields; otherwise only the barcode and
                            // dimensions change, so units used in movements keep their code and
                            // ratios. stokHareketGormusmu returns true on error, so a failed check
                            // takes the narrower update.
                            if ( stokHareketGormusmu( stokKodu, birimSiraIleBirimKoduBul( stokKodu, int.Parse( siraNo ) ) ) == false )
                                SQLCalistir( "UPDATE BIRIMLER SET BIRIMADI=@birimAdi,PAY='" + pay.ToString().Replace( ",", "." ) + "',PAYDA='" + payda.ToString().Replace( ",", "." ) + "',USTBIRIMKODU=@anaBirimKodu,BARKOD=@barkod, BIRIMKODU=@birimKodu,EN='" + en.ToString().Replace( ",", "." ) + "',BOY='" + boy.ToString().Replace( ",", "." ) + "',YUKSEKLIK='" + yukseklik.ToString().Replace( ",", "." ) + "',AGIRLIK='" + agirlik.ToString().Replace( ",", "." ) + "',DESI='" + desi.ToString().Replace( ",", "." ) + "' WHERE BIRIMKODU=@eskiBirimKodu AND STOKKODU=@stokKodu AND SIRANO=@siraNo ", 0,
                                    birimParametreleri( birimAdi, birimKodu, anaBirimKodu, stokKodu, siraNo, barkod, birimSiraIleBirimKoduBul( stokKodu, int.Parse( siraNo ) ) ) );
                            else
                                SQLCalistir( "UPDATE BIRIMLER SET BARKOD=@barkod,EN='" + en.ToString().Replace( ",", "." ) + "',BOY='" + boy.ToString().Replace( ",", "." ) + "',YUKSEKLIK='" + yukseklik.ToString().Replace( ",", "." ) + "',AGIRLIK='" + agirlik.ToString().Replace( ",", "." ) + "',DESI='" + desi.ToString().Replace( ",", "." ) + "' WHERE BIRIMKODU=@eskiBirimKodu AND STOKKODU=@stokKodu AND SIRANO=@siraNo ", 0,
                                    birimParametreleri( birimAdi, birimKodu, anaBirimKodu, stokKodu, siraNo, barkod, birimSiraIleBirimKoduBul( stokKodu, int.Parse( siraNo ) ) ) );
                        }
                    }
                }
                else if ( birimVarmi( birimKodu.Trim(), stokKodu, barkod ) )
                {
                    // The barcode is known and this unit row holds it. Ratios change only while
                    // the unit has no STOKHAR movement, and dimensions change either way.
                    if ( !stokHareketGormusmu( stokKodu, birimKodu ) )
                    {
                        // Here pay and payda are written with a decimal point, like the other
                        // updates.
                        SQLCalistir( "UPDATE BIRIMLER SET EN='" + en.ToString().Replace( ",", "." ) + "',BOY='" + boy.ToString().Replace( ",", "." ) + "',YUKSEKLIK='" + yukseklik.ToString().Replace( ",", "." ) + "',AGIRLIK='" + agirlik.ToString().Replace( ",", "." ) + "',DESI='" + desi.ToString().Replace( ",", "." ) + "',PAY='" + pay.ToString().Replace( ",", "." ) + "',PAYDA='" + payda.ToString().Replace( ",", "." ) + "' WHERE BIRIMKODU=@birimKodu AND STOKKODU=@stokKodu AND SIRANO=@siraNo ", 0,
                            birimParametreleri( birimAdi, birimKodu, anaBirimKodu, stokKodu, siraNo, barkod, "" ) );

                    }
                    else
                    {
                        // A unit with movements keeps its PAY and PAYDA; only size, weight and
                        // DESI are rewritten.
                        SQLCalistir( "UPDATE BIRIMLER SET EN='" + en.ToString().Replace( ",", "." ) + "',BOY='" + boy.ToString().Replace( ",", "." ) + "',YUKSEKLIK='" + yukseklik.ToString().Replace( ",", "." ) + "',AGIRLIK='" + agirlik.ToString().Replace( ",", "." ) + "',DESI='" + desi.ToString().Replace( ",", "." ) + "' WHERE BIRIMKODU=@birimKodu AND STOKKODU=@stokKodu AND SIRANO=@siraNo ", 0,
                            birimParametreleri( birimAdi, birimKodu, anaBirimKodu, stokKodu, siraNo, barkod, "" ) );
                    }

                }
                else if ( !birimVarmi( birimKodu.Trim(), stokKodu, barkod ) )
                {
                    // Reached when the barcode belongs to another unit or stock row; a new row is
                    // inserted carrying the same barcode.
                    connCls.Open();
                    SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM BIRIMLER WHERE 1=0", frmGiris.connString );
                    DataSet ds = new DataSet( "Norvelia" );

                    cmd.FillSchema( ds, SchemaType.Source, "BIRIMLER" );
                    cmd.Fill( ds, "BIRIMLER" );
                    DataTable dtSource = ds.Tables[ "BIRIMLER" ];
                    DataRow dr = dtSource.NewRow();
                    dr[ "BIRIMADI" ] = birimAdi;
                    dr[ "BIRIMKODU" ] = birimKodu;
                    dr[ "USTBIRIMKODU" ] = anaBirimKodu;
                    dr[ "PAY" ] = pay;
                    dr[ "PAYDA" ] = payda;
                    dr[ "STOKKODU" ] = stokKodu;
                    dr[ "SIRANO" ] = siraNo;
                    dr[ "BARKOD" ] = barkod;
                    dr[ "EN" ] = en;
                    dr[ "BOY" ] = boy;
                    dr[ "YUKSEKLIK" ] = yukseklik;
                    dr[ "AGIRLIK" ] = agirlik;
                    dr[ "DESI" ] = desi;

                    dtSource.Rows.Add( dr );

                    SqlCommandBuilder builder = new SqlCommandBuilder( cmd );
                    cmd.Update( ds, "BIRIMLER" );
                    connCls.Close();

                }
                else
                {
                    return;
                }

            }
            catch ( SqlException s )
            {
                connCls.Close();
                clsDiger.kayitKaydet( "BIRIMLER KAYDET" + s.Message, "clsStok.birimlerKaydet" );
            }
        }

        /// <summary>
        /// Variant without dimensions for a new barcode: it inserts, or updates an existing unit
        /// row or occupied position the way birimlerKaydet does. A barcode already in BIRIMLER
        /// returns without any change.
        /// </summary>
        public void birimlerKaydetTicariSistem( string birimAdi, string birimKodu, string anaBirimKodu, float pay, float payda, string stokKodu, string siraNo, string barkod, float desi )
        {
            try
            {
                if ( birimAdi == "" ) birimAdi = birimKodu;
                if ( birimKodu == "" ) birimKodu = birimAdi;

                if ( !barkodKoduVarmiBirimTablosu( barkod ) )
                {
                    if ( !birimVarmi( birimKodu.Trim(), stokKodu, barkod ) && !stokBirimSiraNoKayitEdilmisMi( stokKodu, int.Parse( siraNo ) ) )
                    {
                        connCls.Open();
                        SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM BIRIMLER WHERE 1=0", frmGiris.connString );
                        DataSet ds = new DataSet( "Norvelia" );

                        cmd.FillSchema( ds, SchemaType.Source, "BIRIMLER" );
                        cmd.Fill( ds, "BIRIMLER" );
                        DataTable dtSource = ds.Tables[ "BIRIMLER" ];
                        DataRow dr = dtSource.NewRow();
                        dr[ "BIRIMADI" ] = birimAdi;
                        dr[ "BIRIMKODU" ] = birimKodu;
                        dr[ "USTBIRIMKODU" ] = anaBirimKodu;
                        dr[ "PAY" ] = pay;
                        dr[ "PAYDA" ] = payda;
                        dr[ "STOKKODU" ] = stokKodu;
                        dr[ "SIRANO" ] = siraNo;
                        dr[ "BARKOD" ] = barkod;

                        dtSource.Rows.Add( dr );

                        SqlCommandBuilder builder = new SqlCommandBuilder( cmd );

                        cmd.Update( ds, "BIRIMLER" );
                        connCls.Close();
                    }
                    else
                    {
                        if ( birimVarmi( birimKodu.Trim(), stokKodu, barkod ) )
                        {
                            // Updates ratios, parent unit and barcode of the row matched by code,
                            // stock and position.
                            SQLCalistir( "UPDATE BIRIMLER SET BIRIMADI=@birimAdi,PAY='" + pay.ToString().Replace( ",", "." ) + "',PAYDA='" + payda.ToString().Replace( ",", "." ) + "',USTBIRIMKODU=@anaBirimKodu,BARKOD=@barkod WHERE BIRIMKODU=@birimKodu AND STOKKODU=@stokKodu AND SIRANO=@siraNo ", 0,
                                birimParametreleri( birimAdi, birimKodu, anaBirimKodu, stokKodu, siraNo, barkod, "" ) );
                        }
                        else if ( stokBirimSiraNoKayitEdilmisMi( stokKodu, int.Parse( siraNo ) ) )
                        {
                            // Same movement rule as in birimlerKaydet: the row is renamed only
                            // while the old code has no STOKHAR lines; otherwise just the barcode
                            // is updated.
                            if ( stokHareketGormusmu( stokKodu, birimSiraIleBirimKoduBul( stokKodu, int.Parse( siraNo ) ) ) == false )
                                SQLCalistir( "UPDATE BIRIMLER SET BIRIMADI=@birimAdi,PAY='" + pay.ToString().Replace( ",", "." ) + "',PAYDA='" + payda.ToString().Replace( ",", "." ) + "',USTBIRIMKODU=@anaBirimKodu,BARKOD=@barkod, BIRIMKODU=@birimKodu WHERE BIRIMKODU=@eskiBirimKodu AND STOKKODU=@stokKodu AND SIRANO=@siraNo ", 0,
                                    birimParametreleri( birimAdi, birimKodu, anaBirimKodu, stokKodu, siraNo, barkod, birimSiraIleBirimKoduBul( stokKodu, int.Parse( siraNo ) ) ) );
                            else
                                SQLCalistir( "UPDATE BIRIMLER SET BARKOD=@barkod WHERE BIRIMKODU=@eskiBirimKodu AND STOKKODU=@stokKodu AND SIRANO=@siraNo ", 0,
                                    birimParametreleri( birimAdi, birimKodu, anaBirimKodu, stokKodu, siraNo, barkod, birimSiraIleBirimKoduBul( stokKodu, int.Parse( siraNo ) ) ) );


                        }
                    }
                }
                else
                {
                    return;
                }

            }
            catch ( SqlException s )
            {
                connCls.Close();
                clsDiger.kayitKaydet( "BIRIMLER KAYDET" + s.Message, "clsStok.birimlerKaydet" );
            }
        }

        /* 
         * MIKRO DAN AKTARIM YAPARKEN BU FONKSIYONU KULLAN
         */
        public void birimlerKaydetMikrodanKayitEderken( string birimAdi, string birimKodu, string anaBirimKodu, float pay, float payda, string stokKodu, string siraNo, string barkod )
        {
            // Saves units coming from an import. A unit row that is absent by code, stock and
            // barcode is inserted only if its position is free; if the position is taken, nothing
            // is written. An existing row is updated by stock and position, not by unit code.
            try
            {
                if ( birimAdi == "" ) birimAdi = birimKodu;
                if ( birimKodu == "" ) birimKodu = birimAdi;
                /* 
                 * MIKRODAN GELEN -1 PAYDA DEGERI BIRIM PAYDA HATALARINA
                 * SEBEP OLDUGUNDAN 1 KABUL EDILIR.
                 */

                if ( payda == -1 ) payda = 1;

                if ( barkodKoduVarmiBirimTablosu( barkod ) || !barkodKoduVarmiBirimTablosu( barkod ) )
                {
                    if ( !birimVarmi( birimKodu.Trim(), stokKodu, barkod ) )
                    {
                        if ( !stokBirimSiraNoKayitEdilmisMi( stokKodu, int.Parse( siraNo ) ) )
                        {
                            connCls.Open();
                            SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM BIRIMLER WHERE 1=0", frmGiris.connString );
                            DataSet ds = new DataSet( "Norvelia" );

                            cmd.FillSchema( ds, SchemaType.Source, "BIRIMLER" );
                            cmd.Fill( ds, "BIRIMLER" );
                            DataTable dtSource = ds.Tables[ "BIRIMLER" ];
                            DataRow dr = dtSource.NewRow();
                            dr[ "BIRIMADI" ] = birimAdi;
                            dr[ "BIRIMKODU" ] = birimKodu;
                            dr[ "USTBIRIMKODU" ] = anaBirimKodu;
                            // PAY and PAYDA are assigned as text from float.ToString in the
                            // current culture, unlike the float values the other overloads assign.
                            dr[ "PAY" ] = pay.ToString();
                            dr[ "PAYDA" ] = payda.ToString();
                            dr[ "STOKKODU" ] = stokKodu;
                            dr[ "SIRANO" ] = siraNo;
                            dr[ "BARKOD" ] = barkod;

                            dtSource.Rows.Add( dr );

                            SqlCommandBuilder builder = new SqlCommandBuilder( cmd );

                            cmd.Update( ds, "BIRIMLER" );
                            connCls.Close();
                        }
                    }
                    else
                    {
                        if ( birimVarmi( birimKodu.Trim(), stokKodu, barkod ) )
                        {
                            // The update matches only stock and position, so whatever unit sits at
                            // that position receives these values.
                            SQLCalistir( "UPDATE BIRIMLER SET BIRIMADI=@birimAdi,PAY='" + pay.ToString().Replace( ",", "." ) + "',PAYDA='" + payda.ToString().Replace( ",", "." ) + "',USTBIRIMKODU=@anaBirimKodu,BARKOD=@barkod WHERE STOKKODU=@stokKodu AND SIRANO=@siraNo", 0,
                                birimParametreleri( birimAdi, birimKodu, anaBirimKodu, stokKodu, siraNo, barkod, "" ) );
                        }
                        else if ( stokBirimSiraNoKayitEdilmisMi( stokKodu, int.Parse( siraNo ) ) )
                        {
                            // The old code at this position decides as before: without movements
                            // the row is renamed, and with movements only the barcode changes.
                            if ( stokHareketGormusmu( stokKodu, birimSiraIleBirimKoduBul( stokKodu, int.Parse( siraNo ) ) ) == false )
                                SQLCalistir( "UPDATE BIRIMLER SET BIRIMADI=@birimAdi,PAY='" + pay.ToString().Replace( ",", "." ) + "',PAYDA='" + payda.ToString().Replace( ",", "." ) + "',USTBIRIMKODU=@anaBirimKodu,BARKOD=@barkod, BIRIMKODU=@birimKodu WHERE STOKKODU=@stokKodu AND SIRANO=@siraNo ", 0,
                                    birimParametreleri( birimAdi, birimKodu, anaBirimKodu, stokKodu, siraNo, barkod, "" ) );
                            else
                                SQLCalistir( "UPDATE BIRIMLER SET BARKOD=@barkod WHERE STOKKODU=@stokKodu AND SIRANO=@siraNo ", 0,
                                    birimParametreleri( birimAdi, birimKodu, anaBirimKodu, stokKodu, siraNo, barkod, "" ) );


                        }
                    }
                }
                else
                {
                    return;
                }

            }
            catch ( SqlException s )
            {
                connCls.Close();
                // An empty string is passed as the query text to clsDiger.sqlExceptionGoster.
                clsDiger.sqlExceptionGoster( s, "", "BIRIMLER kaydet", "clsStok" );
            }
        }

        /// <summary>
        /// Returns the next unit position for a stock as MAX(SIRANO) + 1, so positions 1, 3 and 4
        /// give 5. A stock with no units yields NULL, whose empty text makes int.Parse throw, and
        /// the catch keeps the default 1.
        /// </summary>
        public static int yeniBirimIcinSiraNoBul( string stokKodu )
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            int donenSiraNo = 1;
            try
            {
                conn.Open();
                string sorgu = "SELECT MAX(SIRANO) AS SIRANO FROM BIRIMLER WHERE STOKKODU=@stokKodu";
                SqlCommand komut = new SqlCommand( sorgu, conn );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();
                if ( oku.Read() )
                {
                    //Kac Birim Var ise 1 fazlasi, siralama hatasi olmaz
                    donenSiraNo = int.Parse( oku[ "SIRANO" ].ToString() ) + 1;
                }
                oku.Close();
                conn.Close();
            }
            catch
            {
                conn.Close();
            }
            return donenSiraNo;
        }

        /// <summary>
        /// Returns the unit code stored at a position for a stock, or "". The position is embedded
        /// as a quoted number that SQL Server converts for the comparison. The method is static and
        /// uses its own connection, so the save methods can call it between their own connCls uses.
        /// </summary>
        public static string birimSiraIleBirimKoduBul( string stokKodu, int siraNo )
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            string dondurulenDeger = "";
            try
            {
                conn.Open();
                string sorgu = "SELECT * FROM BIRIMLER WHERE STOKKODU=@stokKodu AND SIRANO='" + siraNo + "'";
                SqlCommand komut = new SqlCommand( sorgu, conn );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();
                if ( oku.Read() )
                {
                    dondurulenDeger = oku[ "BIRIMKODU" ].ToString();
                }
                oku.Close();
                conn.Close();
            }
            catch
            {
                conn.Close();
            }
            return dondurulenDeger;
        }

        /// <summary>
        /// True when STOKHAR has any line for the stock and unit code. On any error it returns
        /// true, so the unit save methods fall back to the update that leaves code and ratios
        /// alone.
        /// </summary>
        public bool stokHareketGormusmu( string stokKodu, string birimKodu )
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            bool dondurulenDeger = false;
            try
            {
                conn.Open();
                string sorgu = "SELECT STOKKODU FROM STOKHAR WHERE STOKKODU=@stokKodu AND BIRIMKODU=@birimKodu";
                SqlCommand komut = new SqlCommand( sorgu, conn );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut.Parameters.Add( parametre( "@birimKodu", birimKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    dondurulenDeger = true;
                }
                oku.Close();
                conn.Close();
                return dondurulenDeger;
            }
            catch
            {
                conn.Close();
                return true;
            }
        }

        /// <summary>
        /// Reports whether a stock already has a unit at the given position. The save methods use
        /// it to keep two units from sharing one SIRANO.
        /// </summary>
        private bool stokBirimSiraNoKayitEdilmisMi( string stokKodu, int siraNo )
        {
            bool durum = false;
            int sayi = 0;

            string sorgu = "SELECT COUNT(*) AS SAYI FROM BIRIMLER WHERE STOKKODU=@stokKodu AND SIRANO='" + siraNo + "'";
            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    sayi = int.Parse( oku[ "SAYI" ].ToString() );
                }
                if ( sayi > 0 )
                {
                    durum = true;
                }
                else
                {
                    durum = false;
                }

                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                durum = false;
                clsDiger.sqlExceptionGoster( s, sorgu, "stok birim kayıt edilsinmi", "clsStok" );
            }
            return durum;
        }

        /// <summary>
        /// Counts BARKODLAR rows for a stock whose BIRIMADI equals birimAdi; barkodlarKaydet uses
        /// the result to choose between insert and update.
        /// </summary>
        public bool barkodVarmi( string stokKodu, string birimAdi )
        {
            bool durum = false;
            int sayi = 0;

            string sorgu = "SELECT COUNT(*) AS SAYI FROM BARKODLAR WHERE STOKKODU=@stokKodu AND BIRIMADI=@birimAdi";
            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut.Parameters.Add( parametre( "@birimAdi", birimAdi ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    sayi = int.Parse( oku[ "SAYI" ].ToString() );
                }
                if ( sayi > 0 )
                {
                    durum = true;
                }
                else
                {
                    durum = false;
                }

                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                durum = false;
                clsDiger.sqlExceptionGoster( s, sorgu, "barkodlar varmı", "clsStok" );
            }
            return durum;
        }

        /// <summary>
        /// Reports whether a barcode exists in BARKODLAR. An empty barcode returns false even when
        /// rows with empty barcodes exist, such as those written by barkodKaydetFiyatlistesinden,
        /// so "" never counts as taken.
        /// </summary>
        public bool barkodKoduVarmi( string barkod )
        {
            bool durum = false;
            int sayi = 0;

            string sorgu = "SELECT COUNT(*) AS SAYI FROM BARKODLAR WHERE BARKOD=@barkod";
            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@barkod", barkod ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    sayi = int.Parse( oku[ "SAYI" ].ToString() );
                }
                if ( sayi > 0 )
                {
                    if ( barkod == "" )
                    {
                        durum = false;
                    }
                    else
                    {
                        durum = true;
                    }
                }
                else
                {
                    durum = false;
                }

                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                durum = false;
                clsDiger.sqlExceptionGoster( s, sorgu, "barkodKodu varmı", "clsStok" );
            }
            return durum;
        }

        /// <summary>
        /// The same test against BIRIMLER, which the unit save methods rely on, so "" always reads
        /// as a new barcode there.
        /// </summary>
        public bool barkodKoduVarmiBirimTablosu( string barkod )
        {
            bool durum = false;
            int sayi = 0;

            string sorgu = "SELECT COUNT(*) AS SAYI FROM BIRIMLER WHERE BARKOD=@barkod";
            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@barkod", barkod ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    sayi = int.Parse( oku[ "SAYI" ].ToString() );
                }
                if ( sayi > 0 )
                {
                    if ( barkod == "" )
                    {
                        durum = false;
                    }
                    else
                    {
                        durum = true;
                    }
                }
                else
                {
                    durum = false;
                }

                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                durum = false;
                clsDiger.sqlExceptionGoster( s, sorgu, "birim barkodKodu varmı", "clsStok" );
            }
            return durum;
        }

        /// <summary>
        /// Same query and empty-barcode rule as barkodKoduVarmi, reported with a different error
        /// label.
        /// </summary>
        public bool barkodKoduVarmiBARKODTablosu( string barkod )
        {
            bool durum = false;
            int sayi = 0;

            string sorgu = "SELECT COUNT(*) AS SAYI FROM BARKODLAR WHERE BARKOD=@barkod";
            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@barkod", barkod ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    sayi = int.Parse( oku[ "SAYI" ].ToString() );
                }
                if ( sayi > 0 )
                {
                    if ( barkod == "" )
                    {
                        durum = false;
                    }
                    else
                    {
                        durum = true;
                    }
                }
                else
                {
                    durum = false;
                }

                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                durum = false;
                clsDiger.sqlExceptionGoster( s, sorgu, "birim barkodKodu varmı", "clsStok" );
            }
            return durum;
        }

        /// <summary>
        /// Same count as barkodVarmi. The unit parameter is named birimKodu but is compared with
        /// BIRIMADI.
        /// </summary>
        public bool barkodBirimSatiriVarmi( string stokKodu, string birimKodu )
        {
            bool durum = false;
            int sayi = 0;

            string sorgu = "SELECT COUNT(*) AS SAYI FROM BARKODLAR WHERE STOKKODU=@stokKodu AND BIRIMADI=@birimKodu";
            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut.Parameters.Add( parametre( "@birimKodu", birimKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    sayi = int.Parse( oku[ "SAYI" ].ToString() );
                }
                if ( sayi > 0 )
                {
                    durum = true;
                }
                else
                {
                    durum = false;
                }

                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                durum = false;
                clsDiger.sqlExceptionGoster( s, sorgu, "barkod birim satiri varmı", "clsStok" );
            }
            return durum;
        }

        /// <summary>
        /// Returns the stock code of a barcode from BARKODLAR, or "" when the barcode is missing or
        /// the query fails.
        /// </summary>
        public string barkodStokKodu( string barkod )
        {
            string stokDegeri = "";


            string sorgu = "SELECT STOKKODU FROM BARKODLAR WHERE BARKOD=@barkod";
            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@barkod", barkod ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    stokDegeri = oku[ "STOKKODU" ].ToString();
                }

                oku.Close();
                connCls.Close();

            }
            catch ( SqlException s )
            {
                connCls.Close();
                stokDegeri = "";
                clsDiger.sqlExceptionGoster( s, sorgu, "barkod stokkodu varmı", "clsStok" );
            }
            return stokDegeri;
        }

        /// <summary>
        /// Returns the barcode of the unit at a position, taken from BIRIMLER, or "" when none is
        /// stored there.
        /// </summary>
        public string barkodOkuBirimNo( string stokKodu, int kacinciBirim )
        {
            string stokDegeri = "";


            string sorgu = "SELECT BARKOD FROM BIRIMLER WHERE SIRANO='" + kacinciBirim + "' AND STOKKODU=@stokKodu";
            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    stokDegeri = oku[ "BARKOD" ].ToString();
                }

                oku.Close();
                connCls.Close();

            }
            catch ( SqlException s )
            {
                connCls.Close();
                stokDegeri = "";
                clsDiger.sqlExceptionGoster( s, sorgu, "barkodOkuBirimNo", "clsStok" );
            }
            return stokDegeri;
        }

        /// <summary>
        /// Returns BIRIMADI for a barcode from BARKODLAR; barkodKaydetYeni compares this value with
        /// the unit name.
        /// </summary>
        public string barkodStokBirimKodu( string barkod )
        {
            string birimDegeri = "";


            string sorgu = "SELECT BIRIMADI FROM BARKODLAR WHERE BARKOD=@barkod";
            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@barkod", barkod ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    birimDegeri = oku[ "BIRIMADI" ].ToString();
                }

                oku.Close();
                connCls.Close();

            }
            catch ( SqlException s )
            {
                connCls.Close();
                birimDegeri = "";
                clsDiger.sqlExceptionGoster( s, sorgu, "barkodStokBirimKodu", "clsStok" );
            }
            return birimDegeri;
        }

        /// <summary>
        /// Returns the ID of the BARKODLAR row for barcode, stock and unit, or "".
        /// </summary>
        public string barkodidBul( string barkod, string stokKodu, string birimAdi )
        {
            string id_ = "";

            string sorgu = "SELECT ID FROM BARKODLAR WHERE STOKKODU=@stokKodu AND BIRIMADI=@birimAdi AND BARKOD=@barkod";
            try
            {
                connCls.Open();
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut.Parameters.Add( parametre( "@birimAdi", birimAdi ) );
                komut.Parameters.Add( parametre( "@barkod", barkod ) );
                SqlDataReader oku = komut.ExecuteReader();
                if ( oku.Read() )
                {
                    id_ = oku[ "ID" ].ToString();
                }

                connCls.Close();
                return id_;
            }
            catch ( SqlException s )
            {
                clsDiger.sqlExceptionGoster( s, sorgu, "barkodidBul", "clsStok" );
                return id_;
            }
        }

        /// <summary>
        /// Gives a stock and unit an empty-barcode BARKODLAR row when it has none, and leaves an
        /// existing row untouched.
        /// </summary>
        public void barkodKaydetFiyatlistesinden( string stokKodu, string birimAdi )
        {
            string sorgu5;
            string barkod = "";
            if ( !barkodBirimSatiriVarmi( stokKodu, birimAdi ) )
            {
                sorgu5 = "INSERT INTO BARKODLAR (BARKOD,STOKKODU,BIRIMADI) VALUES (@barkod,@stokKodu,@birimAdi)";
                SQLCalistir( sorgu5, 0, parametre( "@barkod", barkod ), parametre( "@stokKodu", stokKodu ), parametre( "@birimAdi", birimAdi ) );
            }
        }

        /// <summary>
        /// Inserts a BARKODLAR row only when the barcode is unknown. Because "" never counts as
        /// known, each call with an empty barcode adds a row. DESI goes into the SQL text as a
        /// quoted decimal with a dot.
        /// </summary>
        public void barkodKaydetYeni( string barkod, string stokKodu, string birimAdi, float desi,bool birimKontroluOlsun )
        {
            try
            {
                if ( !barkodKoduVarmiBARKODTablosu( barkod ) )
                {
                    string sorgu5 = "";
                    sorgu5 = "INSERT INTO BARKODLAR (BARKOD,STOKKODU,BIRIMADI,DESI) VALUES (@barkod,@stokKodu,@birimAdi,'" + desi.ToString().Replace(",", ".") + "')";
                    SQLCalistir( sorgu5, 0, parametre( "@barkod", barkod ), parametre( "@stokKodu", stokKodu ), parametre( "@birimAdi", birimAdi ) );
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Keeps one BARKODLAR row per stock and unit. A known barcode is rewritten only when it
        /// already belongs to the same stock and unit; when another stock or unit holds it, nothing
        /// is written.
        /// </summary>
        public void barkodKaydetYeni( string barkod, string stokKodu, string birimAdi, float desi )
        {
            try
            {
                string sorgu5 = "";
                if ( barkod == "" )
                {
                    // With an empty barcode, a stock and unit that have no row yet get a
                    // placeholder row, and an existing row has its barcode cleared.
                    if ( !barkodBirimSatiriVarmi( stokKodu, birimAdi ) )
                    {
                        sorgu5 = "INSERT INTO BARKODLAR (BARKOD,STOKKODU,BIRIMADI,DESI) VALUES (@barkod,@stokKodu,@birimAdi,'" + desi.ToString().Replace(",", ".") + "')";
                        SQLCalistir( sorgu5, 0, parametre( "@barkod", barkod ), parametre( "@stokKodu", stokKodu ), parametre( "@birimAdi", birimAdi ) );
                    }
                    else
                    {
                        sorgu5 = "UPDATE BARKODLAR SET BARKOD='' WHERE STOKKODU=@stokKodu AND BIRIMADI=@birimAdi";
                        SQLCalistir( sorgu5, 0, parametre( "@stokKodu", stokKodu ), parametre( "@birimAdi", birimAdi ) );
                    }
                }
                else
                {
                    // An unknown barcode is either inserted with a new row or set on the existing
                    // row for the stock and unit.
                    if ( !barkodKoduVarmi( barkod ) )
                    {

                        if ( !barkodBirimSatiriVarmi( stokKodu, birimAdi ) )
                        {
                            sorgu5 = "INSERT INTO BARKODLAR (BARKOD,STOKKODU,BIRIMADI,DESI) VALUES (@barkod,@stokKodu,@birimAdi,'" + desi.ToString().Replace(",", ".") + "')";
                            SQLCalistir( sorgu5, 0, parametre( "@barkod", barkod ), parametre( "@stokKodu", stokKodu ), parametre( "@birimAdi", birimAdi ) );

                        }
                        else
                        {
                            sorgu5 = "UPDATE BARKODLAR SET BARKOD=@barkod WHERE STOKKODU=@stokKodu AND BIRIMADI=@birimAdi";
                            SQLCalistir( sorgu5, 0, parametre( "@barkod", barkod ), parametre( "@stokKodu", stokKodu ), parametre( "@birimAdi", birimAdi ) );
                        }
                    }
                    else
                    {
                        // Each of these lookups opens and closes connCls separately, and both must
                        // match for the update to run.
                        if ( barkodStokKodu( barkod ) == stokKodu )
                        {
                            if ( barkodStokBirimKodu( barkod ) == birimAdi )
                            {
                                sorgu5 = "UPDATE BARKODLAR SET BARKOD=@barkod WHERE STOKKODU=@stokKodu AND BIRIMADI=@birimAdi";
                                SQLCalistir( sorgu5, 0, parametre( "@barkod", barkod ), parametre( "@stokKodu", stokKodu ), parametre( "@birimAdi", birimAdi ) );
                            }
                            else
                            {
                                sorgu5 = "UPDATE BARKODLAR SET BARKOD='' WHERE 1=0";
                            }
                        }
                        else
                        {
                            sorgu5 = "UPDATE BARKODLAR SET BARKOD='' WHERE 1=0";
                        }

                    }
                }
            }
            catch
            {
            }

        }



        /// <summary>
        /// Inserts a barcode for a stock and unit, or replaces the barcode on the existing row.
        /// Both checks open connCls themselves and run before connCls is opened here.
        /// </summary>
        public void barkodlarKaydet( string barkod, string stokKodu, string birimKodu )
        {
            try
            {
                if ( !barkodVarmi( stokKodu.Trim(), birimKodu ) )
                {
                    connCls.Open();
                    // This adapter selects every BARKODLAR row, so Fill loads the whole table
                    // before the one new row is added.
                    SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM BARKODLAR", frmGiris.connString );
                    DataSet ds = new DataSet( "Norvelia" );

                    cmd.FillSchema( ds, SchemaType.Source, "BARKODLAR" );
                    cmd.Fill( ds, "BARKODLAR" );
                    DataTable dtSource = ds.Tables[ "BARKODLAR" ];
                    DataRow dr = dtSource.NewRow();
                    dr[ "BARKOD" ] = barkod;
                    dr[ "STOKKODU" ] = stokKodu;
                    dr[ "BIRIMADI" ] = birimKodu;

                    dtSource.Rows.Add( dr );

                    SqlCommandBuilder builder = new SqlCommandBuilder( cmd );
                    cmd.Update( ds, "BARKODLAR" );

                    connCls.Close();

                }
                else if ( barkodVarmi( stokKodu.Trim(), birimKodu ) )
                {
                    connCls.Open();
                    string sorgu2 = "UPDATE BARKODLAR SET BARKOD=@barkod,STOKKODU=@stokKodu,BIRIMADI=@birimKodu WHERE STOKKODU=@stokKodu AND BIRIMADI=@birimKodu";

                    SqlCommand komut2 = new SqlCommand( sorgu2, connCls );
                    komut2.Parameters.Add( parametre( "@barkod", barkod ) );
                    komut2.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                    komut2.Parameters.Add( parametre( "@birimKodu", birimKodu ) );
                    komut2.ExecuteNonQuery();
                    connCls.Close();
                }
            }
            catch ( SqlException s )
            {
                connCls.Close();
            }

        }

        /// <summary>
        /// Reports whether a price list row exists for the six-part key of stock, special code,
        /// type, customer, currency and unit; the unit is compared with the BIRIMLER column.
        /// </summary>
        public bool fiyatListesiVarmi( string stokKodu, string ozelKod, string alisSatisTipi, string musteriKodu, string dovizTipi, string birimKodu )
        {
            bool varmi = false;
            int sayi = 0;
            try
            {
                connCls.Open();
                string sorgu = "SELECT COUNT(*) AS SAYI FROM STOK_FIYAT_LISTELERI WHERE STOKKODU=@stokKodu AND OZELKOD=@ozelKod AND TIPI=@alisSatisTipi AND MUSTERIKODU=@musteriKodu AND DOVIZTIPI=@dovizTipi AND BIRIMLER=@birimKodu";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut.Parameters.Add( parametre( "@ozelKod", ozelKod ) );
                komut.Parameters.Add( parametre( "@alisSatisTipi", alisSatisTipi ) );
                komut.Parameters.Add( parametre( "@musteriKodu", musteriKodu ) );
                komut.Parameters.Add( parametre( "@dovizTipi", dovizTipi ) );
                komut.Parameters.Add( parametre( "@birimKodu", birimKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    sayi = int.Parse( oku[ "SAYI" ].ToString() );
                }
                if ( sayi > 0 )
                {
                    varmi = true;
                }
                else
                {
                    varmi = false;
                }
                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                varmi = false;
            }
            return varmi;
        }

        /// <summary>
        /// Saves through the overload below and then, when mesajCiksinmi is true, shows a
        /// confirmation whether or not a row was written.
        /// </summary>
        public void fiyatListesiKaydet( string stokKodu, float fiyat, string birimAdi, string subeKodu, int kdvDahilmi, string ozelKod, string musteriKodu, DateTime baslangicTarihi, DateTime bitisTarihi, string odemeTipi, int tipi, string dovizTipi, string sflid, int siraNo, bool mesajCiksinmi )
        {
            fiyatListesiKaydet( stokKodu, fiyat, birimAdi, subeKodu, kdvDahilmi, ozelKod, musteriKodu, baslangicTarihi, bitisTarihi, odemeTipi, tipi, dovizTipi, sflid, siraNo );
            if(mesajCiksinmi)
                MyMessageBox.ShowBoxOkCancel("Kayıt Tamamlandı.", "...:::Bilgilendirme:::...", 1);
        }

        /// <summary>
        /// Inserts a price list row when no row has the six-part key, or updates the row with ID
        /// sflid when one does. A matching key with an empty sflid writes nothing.
        /// </summary>
        public void fiyatListesiKaydet( string stokKodu, float fiyat, string birimAdi, string subeKodu, int kdvDahilmi, string ozelKod, string musteriKodu, DateTime baslangicTarihi, DateTime bitisTarihi, string odemeTipi, int tipi, string dovizTipi, string sflid, int siraNo )
        {
            try
            {
                // tipi is compared as its decimal text, so 0 becomes "0".
                if ( !fiyatListesiVarmi( stokKodu, ozelKod, tipi.ToString(), musteriKodu, dovizTipi, birimAdi ) )
                {
                    connCls.Open();
                    SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM STOK_FIYAT_LISTELERI WHERE 1=0", frmGiris.connString );
                    DataSet ds = new DataSet( "Norvelia" );

                    cmd.FillSchema( ds, SchemaType.Source, "STOK_FIYAT_LISTELERI" );
                    cmd.Fill( ds, "STOK_FIYAT_LISTELERI" );
                    DataTable dtSource = ds.Tables[ "STOK_FIYAT_LISTELERI" ];
                    DataRow dr = dtSource.NewRow();
                    dr[ "STOKKODU" ] = stokKodu;
                    // The price is written with twelve fixed decimals, so 2.5 becomes
                    // 2.500000000000 with the current culture's separator.
                    dr[ "FIYAT" ] = string.Format( "{0:0.000000000000}", fiyat );
                    dr[ "BIRIMLER" ] = birimAdi;
                    dr[ "SUBEKODU" ] = subeKodu;
                    dr[ "KDVDAHIL" ] = kdvDahilmi;
                    dr[ "OZELKOD" ] = ozelKod;
                    dr[ "MUSTERIKODU" ] = musteriKodu;
                    dr[ "BASLANGICTARIHI" ] = string.Format("{0:yyyy-MM-dd}",baslangicTarihi);
                    dr[ "BITISTARIHI" ] = string.Format("{0:yyyy-MM-dd}",bitisTarihi);
                    dr[ "ODEMETIPI" ] = odemeTipi;
                    dr[ "TIPI" ] = tipi;
                    dr[ "DOVIZTIPI" ] = dovizTipi;
                    dr[ "SIRANO" ] = siraNo;

                    dtSource.Rows.Add( dr );

                    SqlCommandBuilder builder = new SqlCommandBuilder( cmd );
                    cmd.Update( ds, "STOK_FIYAT_LISTELERI" );
                    connCls.Close();

                }
                else if ( fiyatListesiVarmi( stokKodu, ozelKod, tipi.ToString(), musteriKodu, dovizTipi, birimAdi ) && sflid != "" )
                {
                    connCls.Open();
                    SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM STOK_FIYAT_LISTELERI WHERE ID=@sflid", frmGiris.connString );
                    cmd.SelectCommand.Parameters.Add( parametre( "@sflid", sflid ) );
                    DataSet ds = new DataSet( "Norvelia" );

                    cmd.FillSchema( ds, SchemaType.Source, "STOK_FIYAT_LISTELERI" );
                    cmd.Fill( ds, "STOK_FIYAT_LISTELERI" );
                    DataTable dtSource = ds.Tables[ "STOK_FIYAT_LISTELERI" ];
                    // Only the row with ID sflid was loaded, and Find locates it by the primary
                    // key FillSchema copied.
                    DataRow dr = dtSource.Rows.Find( sflid );

                    dr[ "FIYAT" ] = string.Format( "{0:0.000000000000}", fiyat);
                    dr[ "BIRIMLER" ] = birimAdi;
                    dr[ "SUBEKODU" ] = subeKodu;
                    dr[ "KDVDAHIL" ] = kdvDahilmi;
                    dr[ "OZELKOD" ] = ozelKod;
                    dr[ "MUSTERIKODU" ] = musteriKodu;
                    dr[ "BASLANGICTARIHI" ] = string.Format("{0:yyyy-MM-dd}",baslangicTarihi);
                    dr[ "BITISTARIHI" ] = string.Format("{0:yyyy-MM-dd}",bitisTarihi);
                    dr[ "ODEMETIPI" ] = odemeTipi;
                    dr[ "TIPI" ] = tipi;
                    dr[ "DOVIZTIPI" ] = dovizTipi;
                    dr[ "SIRANO" ] = siraNo;

                    SqlCommandBuilder builder = new SqlCommandBuilder( cmd );

                    cmd.Update( ds, "STOK_FIYAT_LISTELERI" );
                    connCls.Close();
                }
            }
            catch ( SqlException s )
            {
                connCls.Close();
            }
        }

        /// <summary>
        /// Counts colour definitions with the code; renkKaydet uses the result to choose between
        /// insert and update.
        /// </summary>
        public bool stokRenkVarmi( string renkKodu )
        {
            bool varmi = false;
            int sayi = 0;
            try
            {
                connCls.Open();
                string sorgu = "SELECT COUNT(*) AS SAYI FROM STOK_RENK_TANIMLARI WHERE RENKKODU=@renkKodu";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@renkKodu", renkKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    sayi = int.Parse( oku[ "SAYI" ].ToString() );
                }
                if ( sayi > 0 )
                {
                    varmi = true;
                }
                else
                {
                    varmi = false;
                }
                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                varmi = false;
            }
            return varmi;
        }

        /// <summary>
        /// Inserts or updates a colour definition with twenty colour slots. An empty code is
        /// inserted once; after that, calls with "" match neither branch and write nothing.
        /// </summary>
        public void renkKaydet( string renkKodu, string renkAdi, string renk1, string renk2, string renk3, string renk4,
          string renk5, string renk6, string renk7, string renk8, string renk9, string renk10, string renk11, string renk12,
          string renk13, string renk14, string renk15, string renk16, string renk17, string renk18, string renk19, string renk20 )
        {
            try
            {
                if ( !stokRenkVarmi( renkKodu ) )
                {
                    connCls.Open();
                    SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM STOK_RENK_TANIMLARI WHERE 1=0", frmGiris.connString );
                    DataSet ds = new DataSet( "Norvelia" );

                    cmd.FillSchema( ds, SchemaType.Source, "STOK_RENK_TANIMLARI" );
                    cmd.Fill( ds, "STOK_RENK_TANIMLARI" );
                    DataTable dtSource = ds.Tables[ "STOK_RENK_TANIMLARI" ];
                    DataRow dr = dtSource.NewRow();
                    dr[ "RENKKODU" ] = renkKodu;
                    dr[ "RENKADI" ] = renkAdi;

                    dr[ "RENK1" ] = renk1;
                    dr[ "RENK2" ] = renk2;
                    dr[ "RENK3" ] = renk3;
                    dr[ "RENK4" ] = renk4;
                    dr[ "RENK5" ] = renk5;
                    dr[ "RENK6" ] = renk6;
                    dr[ "RENK7" ] = renk7;
                    dr[ "RENK8" ] = renk8;
                    dr[ "RENK9" ] = renk9;
                    dr[ "RENK10" ] = renk10;
                    dr[ "RENK11" ] = renk11;
                    dr[ "RENK12" ] = renk12;
                    dr[ "RENK13" ] = renk13;
                    dr[ "RENK14" ] = renk14;
                    dr[ "RENK15" ] = renk15;
                    dr[ "RENK16" ] = renk16;
                    dr[ "RENK17" ] = renk17;
                    dr[ "RENK18" ] = renk18;
                    dr[ "RENK19" ] = renk19;
                    dr[ "RENK20" ] = renk20;


                    dtSource.Rows.Add( dr );

                    SqlCommandBuilder builder = new SqlCommandBuilder( cmd );
                    cmd.Update( ds, "STOK_RENK_TANIMLARI" );
                    connCls.Close();
                }
                else if ( stokRenkVarmi( renkKodu.Trim() ) && renkKodu != "" )
                {
                    connCls.Open();
                    SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM STOK_RENK_TANIMLARI WHERE RENKKODU=@renkKodu", frmGiris.connString );
                    cmd.SelectCommand.Parameters.Add( parametre( "@renkKodu", renkKodu ) );
                    DataSet ds = new DataSet( "Norvelia" );

                    cmd.FillSchema( ds, SchemaType.Source, "STOK_RENK_TANIMLARI" );
                    cmd.Fill( ds, "STOK_RENK_TANIMLARI" );
                    DataTable dtSource = ds.Tables["STOK_RENK_TANIMLARI"];
                    // Find uses the code as given, although the check in the else-if trimmed it.
                    DataRow dr = dtSource.Rows.Find( renkKodu );

                    dr[ "RENKKODU" ] = renkKodu;
                    dr[ "RENKADI" ] = renkAdi;

                    dr[ "RENK1" ] = renk1;
                    dr[ "RENK2" ] = renk2;
                    dr[ "RENK3" ] = renk3;
                    dr[ "RENK4" ] = renk4;
                    dr[ "RENK5" ] = renk5;
                    dr[ "RENK6" ] = renk6;
                    dr[ "RENK7" ] = renk7;
                    dr[ "RENK8" ] = renk8;
                    dr[ "RENK9" ] = renk9;
                    dr[ "RENK10" ] = renk10;
                    dr[ "RENK11" ] = renk11;
                    dr[ "RENK12" ] = renk12;
                    dr[ "RENK13" ] = renk13;
                    dr[ "RENK14" ] = renk14;
                    dr[ "RENK15" ] = renk15;
                    dr[ "RENK16" ] = renk16;
                    dr[ "RENK17" ] = renk17;
                    dr[ "RENK18" ] = renk18;
                    dr[ "RENK19" ] = renk19;
                    dr[ "RENK20" ] = renk20;
                    SqlCommandBuilder builder = new SqlCommandBuilder( cmd );

                    cmd.Update( ds, "STOK_RENK_TANIMLARI" );
                    connCls.Close();
                }
            }
            catch ( SqlException s )
            {
                connCls.Close();
            }

        }

        /// <summary>
        /// Like bedenTakibiVarmi, except that a SqlException is dropped silently instead of being
        /// passed to clsDiger.sqlExceptionGoster.
        /// </summary>
        public bool stokBedenTakipVarmi( string stokKodu )
        {
            bool varmi = false;
            int sayi = 0;
            try
            {
                connCls.Open();
                string sorgu = "SELECT BEDENTAKIP AS SAYI FROM STOK WHERE STOKKODU=@stokKodu";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    sayi = int.Parse( oku[ "SAYI" ].ToString() );
                }
                if ( sayi > 0 )
                {
                    varmi = true;
                }
                else
                {
                    varmi = false;
                }
                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                varmi = false;
            }
            return varmi;
        }

        /// <summary>
        /// Like renkTakibiVarmi, except that errors are dropped silently and return false.
        /// </summary>
        public bool stokRenkTakipVarmi( string stokKodu )
        {
            bool varmi = false;
            int sayi = 0;
            try
            {
                connCls.Open();
                string sorgu = "SELECT RENKTAKIP AS SAYI FROM STOK WHERE STOKKODU=@stokKodu";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    sayi = int.Parse( oku[ "SAYI" ].ToString() );
                }
                if ( sayi > 0 )
                {
                    varmi = true;
                }
                else
                {
                    varmi = false;
                }
                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                varmi = false;
            }
            return varmi;
        }

        /// <summary>
        /// Like seriTakibiVarmi, except that errors are dropped silently and return false.
        /// </summary>
        public bool stokSeriTakipVarmi( string stokKodu )
        {
            bool varmi = false;
            int sayi = 0;
            try
            {
                connCls.Open();
                string sorgu = "SELECT SERITAKIP AS SAYI FROM STOK WHERE STOKKODU=@stokKodu";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    sayi = int.Parse( oku[ "SAYI" ].ToString() );
                }
                if ( sayi > 0 )
                {
                    varmi = true;
                }
                else
                {
                    varmi = false;
                }
                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                varmi = false;
            }
            return varmi;
        }

        /// <summary>
        /// stokKaydet uses this check to choose insert or update. An error returns false, which
        /// sends stokKaydet to the insert branch.
        /// </summary>
        public bool stokVarmi( string stokKodu )
        {
            bool varmi = false;
            int sayi = 0;
            try
            {
                connCls.Open();
                string sorgu = "SELECT COUNT(*) AS SAYI FROM STOK WHERE STOKKODU=@stokKodu";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    sayi = int.Parse( oku[ "SAYI" ].ToString() );
                }
                if ( sayi > 0 )
                {
                    varmi = true;
                }
                else
                {
                    varmi = false;
                }
                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                varmi = false;
            }
            return varmi;
        }

        /// <summary>
        /// Checks whether a price list entry exists for a stock, unit code and special code. Both
        /// general rows (MUSTERIKODU '0') and rows for the given customer count. tipi_ALIS_SATIS
        /// becomes "0" when it equals the ALIS name of clsNorveliaEnum.AlisSatisTipileri and "1"
        /// for any other text.
        /// </summary>
        public bool stokFiyatiVarmi( string musteriKodu, string tipi_ALIS_SATIS, string stokKodu, string birimKodu, string ozelKodu )
        {
            bool varmi = false;
            int sayi = 0;
            try
            {
                if ( tipi_ALIS_SATIS == clsNorveliaEnum.AlisSatisTipileri.ALIS.ToString() )
                {
                    tipi_ALIS_SATIS = "0";
                }
                else
                {
                    tipi_ALIS_SATIS = "1";
                }


                connCls.Open();
                // Here price list units are joined to BIRIMLER by BIRIMKODU, while the KDV price
                // readers below join by BIRIMADI.
                string sorgu = "SELECT B.BIRIMADI,B.BIRIMKODU,SFL.FIYAT,S.SATISKDV FROM STOK_FIYAT_LISTELERI SFL,STOK S,BIRIMLER B WHERE SFL.STOKKODU=S.STOKKODU AND SFL.BIRIMLER=B.BIRIMKODU AND (SFL.MUSTERIKODU='0' OR SFL.MUSTERIKODU=@musteriKodu) AND SFL.TIPI=@tipi AND SFL.STOKKODU=@stokKodu AND SFL.BIRIMLER=@birimKodu AND SFL.STOKKODU=B.STOKKODU AND SFL.OZELKOD=@ozelKodu";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@musteriKodu", musteriKodu ) );
                komut.Parameters.Add( parametre( "@tipi", tipi_ALIS_SATIS ) );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut.Parameters.Add( parametre( "@birimKodu", birimKodu ) );
                komut.Parameters.Add( parametre( "@ozelKodu", ozelKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    sayi = 1;
                }
                if ( sayi > 0 )
                {
                    varmi = true;
                }
                else
                {
                    varmi = false;
                }
                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                varmi = false;
            }
            return varmi;
        }

        /// <summary>
        /// Same check without the special-code filter, so rows of any special code count.
        /// </summary>
        public bool stokFiyatiVarmi( string musteriKodu, string tipi_ALIS_SATIS, string stokKodu, string birimKodu )
        {
            bool varmi = false;
            int sayi = 0;
            try
            {
                if ( tipi_ALIS_SATIS == clsNorveliaEnum.AlisSatisTipileri.ALIS.ToString() )
                {
                    tipi_ALIS_SATIS = "0";
                }
                else
                {
                    tipi_ALIS_SATIS = "1";
                }
                connCls.Open();
                string sorgu = "SELECT B.BIRIMADI,B.BIRIMKODU,SFL.FIYAT,S.SATISKDV FROM STOK_FIYAT_LISTELERI SFL,STOK S,BIRIMLER B WHERE SFL.STOKKODU=S.STOKKODU AND SFL.BIRIMLER=B.BIRIMKODU AND (SFL.MUSTERIKODU='0' OR SFL.MUSTERIKODU=@musteriKodu) AND SFL.TIPI=@tipi AND SFL.STOKKODU=@stokKodu AND SFL.BIRIMLER=@birimKodu AND SFL.STOKKODU=B.STOKKODU";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@musteriKodu", musteriKodu ) );
                komut.Parameters.Add( parametre( "@tipi", tipi_ALIS_SATIS ) );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut.Parameters.Add( parametre( "@birimKodu", birimKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    sayi = 1;
                }
                if ( sayi > 0 )
                {
                    varmi = true;
                }
                else
                {
                    varmi = false;
                }
                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                varmi = false;
            }
            return varmi;
        }

        /// <summary>
        /// Returns the KDV-inclusive price for a stock, unit and customer, or 0. SFL.BIRIMLER is
        /// matched to B.BIRIMADI, so birimKodu must carry the unit name as stored in the price
        /// list. When a general row and a customer row both match, the query has no ORDER BY and
        /// the first row read is returned.
        /// </summary>
        public float stokFiyatiKDVDahil( string musteriKodu, string tipi, string stokKodu, string birimKodu )
        {
            float alisSatisFiyati = 0;
            float fiyat = 0;
            try
            {

                if ( tipi == clsNorveliaEnum.AlisSatisTipileri.ALIS.ToString() )
                {
                    tipi = "0";
                }
                else
                {
                    tipi = "1";
                }

                connCls.Open();
                string sorgu = "SELECT B.BIRIMADI,B.BIRIMKODU,SFL.FIYAT,S.SATISKDV FROM STOK_FIYAT_LISTELERI SFL,STOK S,BIRIMLER B WHERE SFL.STOKKODU=S.STOKKODU AND SFL.BIRIMLER=B.BIRIMADI AND (SFL.MUSTERIKODU='0' OR SFL.MUSTERIKODU=@musteriKodu) AND SFL.TIPI=@tipi AND SFL.STOKKODU=@stokKodu AND SFL.BIRIMLER=@birimKodu AND B.STOKKODU=SFL.STOKKODU AND SFL.KDVDAHIL=1";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@musteriKodu", musteriKodu ) );
                komut.Parameters.Add( parametre( "@tipi", tipi ) );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut.Parameters.Add( parametre( "@birimKodu", birimKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    fiyat = float.Parse( oku[ "FIYAT" ].ToString() );
                }
                else
                {
                    fiyat = 0;
                }
                alisSatisFiyati = fiyat;
                oku.Close();
                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                alisSatisFiyati = 0;
            }

            return alisSatisFiyati;
        }

        /// <summary>
        /// KDV-exclusive counterpart (KDVDAHIL=0) with the same unit join and the same unordered
        /// first-row choice.
        /// </summary>
        public float stokFiyatiKDVHaric( string musteriKodu, string tipi, string stokKodu, string birimKodu )
        {
            float alisSatisFiyati = 0;
            float fiyat = 0;
            try
            {

                if ( tipi == clsNorveliaEnum.AlisSatisTipileri.ALIS.ToString() )
                {
                    tipi = "0";
                }
                else
                {
                    tipi = "1";
                }

                connCls.Open();
                string sorgu = "SELECT B.BIRIMADI,B.BIRIMKODU,SFL.FIYAT,S.SATISKDV FROM STOK_FIYAT_LISTELERI SFL,STOK S,BIRIMLER B WHERE SFL.STOKKODU=S.STOKKODU AND SFL.BIRIMLER=B.BIRIMADI AND (SFL.MUSTERIKODU='0' OR SFL.MUSTERIKODU=@musteriKodu) AND SFL.TIPI=@tipi AND SFL.STOKKODU=@stokKodu AND SFL.BIRIMLER=@birimKodu AND B.STOKKODU=SFL.STOKKODU AND SFL.KDVDAHIL=0";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@musteriKodu", musteriKodu ) );
                komut.Parameters.Add( parametre( "@tipi", tipi ) );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut.Parameters.Add( parametre( "@birimKodu", birimKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    fiyat = float.Parse( oku[ "FIYAT" ].ToString() );
                }
                else
                {
                    fiyat = 0;
                }
                alisSatisFiyati = fiyat;
                oku.Close();
                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                alisSatisFiyati = 0;
            }

            return alisSatisFiyati;
        }

        /// <summary>
        /// Adds the special-code filter to the KDV-exclusive lookup.
        /// </summary>
        public float stokFiyatiKDVHaric( string musteriKodu, string tipi, string stokKodu, string birimKodu, string ozelKod )
        {
            float alisSatisFiyati = 0;
            float fiyat = 0;
            try
            {

                if ( tipi == clsNorveliaEnum.AlisSatisTipileri.ALIS.ToString() )
                {
                    tipi = "0";
                }
                else
                {
                    tipi = "1";
                }

                connCls.Open();
                string sorgu = "SELECT B.BIRIMADI,B.BIRIMKODU,SFL.FIYAT,S.SATISKDV FROM STOK_FIYAT_LISTELERI SFL,STOK S,BIRIMLER B WHERE SFL.STOKKODU=S.STOKKODU AND SFL.BIRIMLER=B.BIRIMADI AND (SFL.MUSTERIKODU='0' OR SFL.MUSTERIKODU=@musteriKodu) AND SFL.TIPI=@tipi AND SFL.STOKKODU=@stokKodu AND SFL.BIRIMLER=@birimKodu AND B.STOKKODU=SFL.STOKKODU AND SFL.OZELKOD=@ozelKod AND SFL.KDVDAHIL=0";
                
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@musteriKodu", musteriKodu ) );
                komut.Parameters.Add( parametre( "@tipi", tipi ) );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut.Parameters.Add( parametre( "@birimKodu", birimKodu ) );
                komut.Parameters.Add( parametre( "@ozelKod", ozelKod ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    fiyat = float.Parse( oku[ "FIYAT" ].ToString() );
                }
                else
                {
                    fiyat = 0;
                }
                alisSatisFiyati = fiyat;
                oku.Close();
                connCls.Close();
            }
            catch ( SqlException s )
            {
                connCls.Close();
                alisSatisFiyati = 0;
            }

            return alisSatisFiyati;
        }

        /// <summary>
        /// Returns the stock's PKDV rate, or 0 when it is empty, the stock is missing or the query
        /// fails.
        /// </summary>
        public float stokPKDVNe( string stokKodu )
        {

            try
            {
                connCls.Open();
                string sorgu = "SELECT PKDV FROM STOK WHERE STOKKODU=@stokKodu";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();
                float kdv = 0;

                if ( oku.Read() )
                {
                    if ( oku[ "PKDV" ].ToString() == "" )
                    {
                        kdv = 0;
                    }
                    else
                    {
                        kdv = float.Parse( oku[ "PKDV" ].ToString() );
                    }
                }
                oku.Close();
                connCls.Close();
                return kdv;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }

        /// <summary>
        /// Returns the stock's ID as text, or "" when the stock is not found.
        /// </summary>
        public string stokidBul( string stokKodu )
        {
            string id_ = "";

            try
            {
                connCls.Open();
                string sorgu = "SELECT ID FROM STOK WHERE STOKKODU=@stokKodu";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();
                if ( oku.Read() )
                {
                    id_ = oku[ "ID" ].ToString();
                }

                connCls.Close();
                return id_;
            }
            catch ( SqlException s )
            {
                return id_;
            }
        }

        /*
         * STOK KARTINI YENI EKLER VEYA GUNCELLER.
         */

        public void stokKaydet( string stokKodu, string stokKodu2, string stokAdi, string anaKatagoriKodu, string altKatagoriKodu1,
            string altKatagoriKodu2, string markaKodu, string ureticiKodu, string aciklama, int yorum, string kResim,
            string bResim, string karsiKodu, string yaziciKodu, string stokSeviyesiBirim, float pKdv, float piadeKdv,
            float maksimumiskonto, float alisKdv, float satisKdv, float iadeKdv, float minimumSipMiktari, float miktar,
            int hit, float primOrani, float iskonto1, float iskonto2, float iskonto3, float iskonto4, float iskonto5,
            float borsaFiyat, float stokSeviyesi, int mamulmu, int aktif, int sanalMagaza, int anaSayfa, int karsiRef,
            int esZamanli, int borsadaYerAlsinmi, int satisDursun, int stokDusme, float dipFiyat, int karmaKoliMi,
            int seriTakipZorunlumu, int lotTakipZorunlumu, int mesajCiksinmi, int anasayfadakiYeri, int sitedekiSiraNo,
            string kampanyaKodu, string iskontoKodu, float puan, int hizliSatis, string etiket, string digerKategori,
            string digerStok, int terazi, string ozelKod1, string ozelKod2, string ozelKod3, string ozelKod4, string ozelKod5,
            string ozelKod6, string ozelKod7, string ozelKod8, string ozelKod9, string ozelKod10, string tedarikciKodu,
            string B2BB2CKODU, bool eticaretGuncellemesi, int renkTakip, int bedenTakip, string renkKodu, string bedenKodu,
            string modelKodu, string sezonKodu, int stokVade, int kavalaTakip, int negatifSatis )
        {
            // Creates or updates a stock card keyed by STOKKODU. stokVarmi opens and closes
            // connCls, so it runs before connCls is opened in either branch.
            try
            {
                if ( !stokVarmi( stokKodu.Trim() ) )
                {
                    connCls.Open();

                    SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM STOK WHERE 1=0", frmGiris.connString );
                    DataSet ds = new DataSet( "Norvelia" );

                    cmd.FillSchema( ds, SchemaType.Source, "STOK" );
                    cmd.Fill( ds, "STOK" );
                    DataTable dtSource = ds.Tables[ "STOK" ];
                    DataRow dr = dtSource.NewRow();
                    dr[ "STOKKODU" ] = stokKodu;
                    dr[ "STOKKODU2" ] = stokKodu2;
                    dr[ "STOKADI" ] = stokAdi;
                    // An empty main category leaves all three category columns untouched, so an
                    // update keeps the stored categories.
                    if ( anaKatagoriKodu != "" )
                    {
                        dr[ "ANAKATEGORIKODU" ] = anaKatagoriKodu;
                        dr[ "ALTKATEGORIKODU1" ] = altKatagoriKodu1;
                        dr[ "ALTKATEGORIKODU2" ] = altKatagoriKodu2;
                    }
                    // When eticaretGuncellemesi is true, the web-shop fields in this block are
                    // skipped: an update keeps their stored values and an insert leaves their
                    // defaults.
                    if ( !eticaretGuncellemesi )
                    {
                        dr[ "ACIKLAMA" ] = aciklama;

                        bool bSanalMagaza = false;
                        // The insert stores SANALMAGAZA as a bool, with 1 giving true and any
                        // other value false; the update branch assigns the int as it is.
                        if ( sanalMagaza == 1 ) bSanalMagaza = true;


                        dr[ "SANALMAGAZA" ] = bSanalMagaza;
                        dr[ "ANASAYFA" ] = anaSayfa;
                        dr[ "ANASAYFADAKIYERI" ] = anasayfadakiYeri;
                        // A site order of 0 or less leaves SIRANO as it is.
                        if ( sitedekiSiraNo > 0 )
                        {
                            dr[ "SIRANO" ] = sitedekiSiraNo;
                        }
                        dr[ "YORUM" ] = yorum;

                        dr[ "STOKDUSME" ] = stokDusme;
                        dr[ "MIKTAR" ] = miktar;
                        dr[ "HIT" ] = hit;
                        dr[ "PUAN" ] = puan;
                        dr[ "ETIKET" ] = etiket;
                        if ( digerKategori != "" )
                        {
                            dr[ "DIGERKATEGORI" ] = digerKategori;
                        }
                        dr[ "DIGERSTOK" ] = digerStok;
                        // The DataRow indexer throws ArgumentException for a column the table
                        // lacks, and the empty catch lets the save continue against a STOK table
                        // without B2BB2CKODU.
                        try
                        {
                            dr[ "B2BB2CKODU" ] = B2BB2CKODU;
                        }
                        catch { }
                    }
                    dr[ "KARSIKODU" ] = karsiKodu;
                    dr[ "YAZICIKODU" ] = yaziciKodu;

                    dr[ "STOKSEVIYESIBIRIMI" ] = stokSeviyesiBirim;
                    dr[ "PKDV" ] = pKdv;
                    dr[ "PIADEKDV" ] = piadeKdv;
                    dr[ "MAKSIMUMISKONTO" ] = maksimumiskonto;
                    dr[ "ALISKDV" ] = alisKdv;
                    dr[ "SATISKDV" ] = satisKdv;
                    dr[ "IADEKDV" ] = iadeKdv;
                    dr[ "MINIMUMSIPMIKTAR" ] = minimumSipMiktari;
                    dr[ "PRIMORANI" ] = primOrani;
                    dr[ "ISKONTO1" ] = iskonto1;
                    dr[ "ISKONTO2" ] = iskonto2;
                    dr[ "ISKONTO3" ] = iskonto3;
                    dr[ "ISKONTO4" ] = iskonto4;
                    dr[ "ISKONTO5" ] = iskonto5;
                    dr[ "BORSAFIYAT" ] = borsaFiyat;
                    dr[ "STOKSEVIYESI" ] = stokSeviyesi;
                    dr[ "MAMULMU" ] = mamulmu;
                    dr[ "AKTIF" ] = aktif;

                    dr[ "KARSIREF" ] = karsiRef;
                    dr[ "ESZAMANLI" ] = esZamanli;
                    dr[ "BORSADAYERALSINMI" ] = borsadaYerAlsinmi;
                    dr[ "SATISDURSUN" ] = satisDursun;
                    dr[ "DIPFIYAT" ] = dipFiyat;
                    dr[ "KARMAKOLI" ] = karmaKoliMi;
                    dr[ "SERITAKIP" ] = seriTakipZorunlumu;
                    dr[ "LOTTAKIP" ] = lotTakipZorunlumu;
                    dr[ "KAMPANYAKODU" ] = kampanyaKodu;
                    dr[ "ISKONTOKODU" ] = iskontoKodu;
                    dr[ "MARKAKODU" ] = markaKodu;
                    dr[ "URETICIKODU" ] = ureticiKodu;
                    dr[ "HIZLISATIS" ] = hizliSatis;
                    dr[ "TERAZI" ] = terazi;
                    dr[ "OZELKOD1" ] = ozelKod1;

                    dr[ "OZELKOD2" ] = ozelKod2;
                    dr[ "OZELKOD3" ] = ozelKod3;
                    dr[ "OZELKOD4" ] = ozelKod4;
                    dr[ "OZELKOD5" ] = ozelKod5;
                    dr[ "OZELKOD6" ] = ozelKod6;
                    dr[ "OZELKOD7" ] = ozelKod7;
                    dr[ "OZELKOD8" ] = ozelKod8;
                    dr[ "OZELKOD9" ] = ozelKod9;
                    dr[ "OZELKOD10" ] = ozelKod10;
                    dr[ "TEDARIKCIKODU" ] = tedarikciKodu;

                    dr[ "RENKTAKIP" ] = renkTakip;
                    dr[ "BEDENTAKIP" ] = bedenTakip;
                    dr[ "RENKKODU" ] = renkKodu;
                    dr[ "BEDENKODU" ] = bedenKodu;
                    dr[ "SEZONKODU" ] = sezonKodu;
                    dr[ "MODELKODU" ] = modelKodu;
                    dr[ "STOKVADE" ] = stokVade;
                    dr[ "KAVALATAKIP" ] = kavalaTakip;

                    dr[ "NEGATIFSATIS" ] = negatifSatis;

                    dtSource.Rows.Add( dr );

                    SqlCommandBuilder builder = new SqlCommandBuilder( cmd );
                    cmd.Update( ds, "STOK" );
                    // The message appears only when mesajCiksinmi is 1, and before connCls is
                    // closed.
                    if ( mesajCiksinmi == 1 )
                    {
                        MyMessageBox.ShowBoxOkCancel( "Kayıt Tamamlandı.", "...:::Bilgilendirme:::...", 5 );
                    }

                    connCls.Close();

                }
                else if ( stokVarmi( stokKodu.Trim() ) )
                {
                    connCls.Open();
                    SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM STOK WHERE STOKKODU=@stokKodu", frmGiris.connString );
                    cmd.SelectCommand.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                    DataSet ds = new DataSet( "Norvelia" );

                    cmd.FillSchema( ds, SchemaType.Source, "STOK" );
                    cmd.Fill( ds, "STOK" );
                    DataTable dtSource = ds.Tables[ "STOK" ];
                    // Find uses the primary key that FillSchema copied from STOK.
                    DataRow dr = dtSource.Rows.Find( stokKodu );
                    dr[ "STOKKODU2" ] = stokKodu2;
                    dr[ "STOKADI" ] = stokAdi;
                    if ( anaKatagoriKodu != "" )
                    {
                        dr[ "ANAKATEGORIKODU" ] = anaKatagoriKodu;
                        dr[ "ALTKATEGORIKODU1" ] = altKatagoriKodu1;
                        dr[ "ALTKATEGORIKODU2" ] = altKatagoriKodu2;
                    }
                    if ( !eticaretGuncellemesi )
                    {
                        dr[ "ACIKLAMA" ] = aciklama;
                        dr[ "SANALMAGAZA" ] = sanalMagaza;
                        dr[ "ANASAYFA" ] = anaSayfa;
                        dr[ "ANASAYFADAKIYERI" ] = anasayfadakiYeri;
                        if ( sitedekiSiraNo > 0 )
                        {
                            dr[ "SIRANO" ] = sitedekiSiraNo;
                        }
                        dr[ "YORUM" ] = yorum;
                        dr[ "STOKDUSME" ] = stokDusme;
                        dr[ "MIKTAR" ] = miktar;
                        dr[ "HIT" ] = hit;
                        dr[ "PUAN" ] = puan;
                        dr[ "ETIKET" ] = etiket;
                        if ( digerKategori != "" )
                        {
                            dr[ "DIGERKATEGORI" ] = digerKategori;
                        }
                        dr[ "DIGERSTOK" ] = digerStok;
                        try
                        {
                            dr[ "B2BB2CKODU" ] = B2BB2CKODU;
                        }
                        catch { }
                    }
                    dr[ "KARSIKODU" ] = karsiKodu;
                    dr[ "YAZICIKODU" ] = yaziciKodu;

                    dr[ "STOKSEVIYESIBIRIMI" ] = stokSeviyesiBirim;
                    dr[ "PKDV" ] = pKdv;
                    dr[ "PIADEKDV" ] = piadeKdv;
                    dr[ "MAKSIMUMISKONTO" ] = maksimumiskonto;
                    dr[ "ALISKDV" ] = alisKdv;
                    dr[ "SATISKDV" ] = satisKdv;
                    dr[ "IADEKDV" ] = iadeKdv;
                    dr[ "MINIMUMSIPMIKTAR" ] = minimumSipMiktari;
                    dr[ "PRIMORANI" ] = primOrani;
                    dr[ "ISKONTO1" ] = iskonto1;
                    dr[ "ISKONTO2" ] = iskonto2;
                    dr[ "ISKONTO3" ] = iskonto3;
                    dr[ "ISKONTO4" ] = iskonto4;
                    dr[ "ISKONTO5" ] = iskonto5;
                    dr[ "BORSAFIYAT" ] = borsaFiyat;
                    dr[ "STOKSEVIYESI" ] = stokSeviyesi;
                    dr[ "MAMULMU" ] = mamulmu;
                    dr[ "AKTIF" ] = aktif;

                    dr[ "KARSIREF" ] = karsiRef;
                    dr[ "ESZAMANLI" ] = esZamanli;
                    dr[ "BORSADAYERALSINMI" ] = borsadaYerAlsinmi;
                    dr[ "SATISDURSUN" ] = satisDursun;
                    dr[ "DIPFIYAT" ] = dipFiyat;
                    dr[ "KARMAKOLI" ] = karmaKoliMi;
                    dr[ "SERITAKIP" ] = seriTakipZorunlumu;
                    dr[ "LOTTAKIP" ] = lotTakipZorunlumu;
                    dr[ "KAMPANYAKODU" ] = kampanyaKodu;
                    dr[ "ISKONTOKODU" ] = iskontoKodu;
                    dr[ "MARKAKODU" ] = markaKodu;
                    dr[ "URETICIKODU" ] = ureticiKodu;
                    dr[ "HIZLISATIS" ] = hizliSatis;
                    dr[ "TERAZI" ] = terazi;

                    dr[ "OZELKOD1" ] = ozelKod1;
                    dr[ "OZELKOD2" ] = ozelKod2;
                    dr[ "OZELKOD3" ] = ozelKod3;
                    dr[ "OZELKOD4" ] = ozelKod4;
                    dr[ "OZELKOD5" ] = ozelKod5;
                    dr[ "OZELKOD6" ] = ozelKod6;
                    dr[ "OZELKOD7" ] = ozelKod7;
                    dr[ "OZELKOD8" ] = ozelKod8;
                    dr[ "OZELKOD9" ] = ozelKod9;
                    dr[ "OZELKOD10" ] = ozelKod10;
                    dr[ "TEDARIKCIKODU" ] = tedarikciKodu;
                    dr[ "RENKTAKIP" ] = renkTakip;
                    dr[ "BEDENTAKIP" ] = bedenTakip;
                    dr[ "RENKKODU" ] = renkKodu;
                    dr[ "BEDENKODU" ] = bedenKodu;
                    dr[ "SEZONKODU" ] = sezonKodu;
                    dr[ "MODELKODU" ] = modelKodu;
                    dr[ "STOKVADE" ] = stokVade;
                    dr[ "KAVALATAKIP" ] = kavalaTakip;
                    dr[ "NEGATIFSATIS" ] = negatifSatis;


                    SqlCommandBuilder builder = new SqlCommandBuilder( cmd );

                    cmd.Update( ds, "STOK" );
                    if ( mesajCiksinmi == 1 )
                    {
                        MyMessageBox.ShowBoxOkCancel( "Kayıt Güncellendi.", "...:::Bilgilendirme:::...", 5 );
                    }
                    connCls.Close();
                }
            }
            catch ( SqlException s )
            {
                connCls.Close();
            }
        }

        /// <summary>
        /// Label settings are kept as one row per PLASIYERKODU; this method counts such rows.
        /// </summary>
        public bool ETIKET_PARAMETRELERI_Varmi( string PLASIYERKODU )
        {
            bool varmi = false;
            int sayi = 0;
            try
            {
                connCls.Open();
                string sorgu = "SELECT COUNT(*) AS SAYI FROM ETIKET_PARAMETRELERI WHERE PLASIYERKODU=@PLASIYERKODU";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@PLASIYERKODU", PLASIYERKODU ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    sayi = int.Parse( oku[ "SAYI" ].ToString() );
                }
                if ( sayi > 0 )
                {
                    varmi = true;
                }
                else
                {
                    varmi = false;
                }
                connCls.Close();
            }
            catch
            {
                connCls.Close();
                varmi = false;
            }
            return varmi;
        }

        /// <summary>
        /// Reads one column of a salesperson's label settings. The column name is checked by
        /// tanimlayiciGecerlimi, and an invalid name returns "" without running a query.
        /// </summary>
        public string ETIKET_PARAMETRELERI_OKU( string KOLONADI, string PLASIYERKODU )
        {
            string donenDeger = "";
            if ( !tanimlayiciGecerlimi( KOLONADI ) ) return donenDeger;
            try
            {
                connCls.Open();
                string sorgu = "SELECT " + KOLONADI + " AS KOLON FROM ETIKET_PARAMETRELERI WHERE PLASIYERKODU=@PLASIYERKODU";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@PLASIYERKODU", PLASIYERKODU ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    donenDeger = oku[ "KOLON" ].ToString();
                }
                oku.Close();
                connCls.Close();
            }
            catch
            {
                connCls.Close();
                donenDeger = "";
            }
            return donenDeger;

        }

        /// <summary>
        /// Same column reader for STOK. An unknown column makes the query fail, which returns "".
        /// </summary>
        public string stokTablosuKolonOku( string KOLONADI, string stokKodu )
        {
            string donenDeger = "";
            if ( !tanimlayiciGecerlimi( KOLONADI ) ) return donenDeger;
            try
            {
                connCls.Open();
                string sorgu = "SELECT " + KOLONADI + " AS KOLON FROM STOK WHERE STOKKODU=@stokKodu";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    donenDeger = oku[ "KOLON" ].ToString();
                }
                oku.Close();
                connCls.Close();
            }
            catch
            {
                connCls.Close();
                donenDeger = "";
            }
            return donenDeger;
        }

        /// <summary>
        /// Finds the stock whose KARSIKODU equals the given code; the first row read wins, and no
        /// match gives "".
        /// </summary>
        public string pludanStokKoduBul( string pluKodu )
        {
            string donenDeger = "";
            try
            {
                connCls.Open();
                string sorgu = "SELECT STOKKODU AS KOLON FROM STOK WHERE KARSIKODU=@pluKodu";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@pluKodu", pluKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    donenDeger = oku[ "KOLON" ].ToString();
                }
                oku.Close();
                connCls.Close();
            }
            catch
            {
                connCls.Close();
                donenDeger = "";
            }
            return donenDeger;
        }

        /// <summary>
        /// Reads a column from STOK_ACIKLAMALARI for a stock. With several description rows, the
        /// first one read is returned.
        /// </summary>
        public string stokAciklamaOku( string KOLONADI, string STOKKODU )
        {
            string donenDeger = "";
            if ( !tanimlayiciGecerlimi( KOLONADI ) ) return donenDeger;
            try
            {
                connCls.Open();
                string sorgu = "SELECT " + KOLONADI + " AS KOLON FROM STOK_ACIKLAMALARI WHERE STOKKODU=@STOKKODU";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@STOKKODU", STOKKODU ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    donenDeger = oku[ "KOLON" ].ToString();
                }
                oku.Close();
                connCls.Close();
            }
            catch
            {
                connCls.Close();
                donenDeger = "";
            }
            return donenDeger;
        }

        /// <summary>
        /// Creates or replaces a salesperson's label settings row, with the same parameter set for
        /// both statements.
        /// </summary>
        public void ETIKET_PARAMETRELERI_kaydet( string RAFETIKETISABLON, string URUNETIKETISABLON, string YAZICI, 
            int STOKKODUUZUNLUK, int STOKADIUZUNLUK, string BARKODUZUNLUK, string STOKKODUPARAMETRE, 
            string STOKADIPARAMETRE, string BARKOD1PARAMETRE, string BARKOD2PARAMETRE, string BARKOD3PARAMETRE,
            string FIYAT1PARAMETRE, string FIYAT2PARAMETRE, string FIYAT3PARAMETRE, string BIRIMFIYATPARAMETRE, string TARIHPARAMETRE, string BIRIM1PARAMETRE,
            string BIRIM2PARAMETRE, string BIRIM3PARAMETRE, string BIRIM1KATSAYIPARAMETRE, string BIRIM2KATSAYIPARAMETRE, string ACIKLAMA1PARAMETRE,
            string ACIKLAMA2PARAMETRE, string ACIKLAMA3PARAMETRE, string PARTINOPARAMETRE, string PLASIYERKODU, string MUSTERIKODU,
            string SEVKMUSTERIKODU, string ADRESNO, string TARIH, string EVRAKSERI, string EVRAKSIRA, string MUSTERIKODUUZUNLUK ,
            string SEVKMUSTERIKODUUZUNLUK, string SEVKIYATETIKETISABLON, string ADRESUZUNLUK, string UNVAN, string UNVANUZUNLUK,
            string URUNETIKETISERILISABLON,string YAZICI2, string YAZICI3, string MIKTAR, string KOLIMIKTAR, string ILCE, string IL, 
            string ADRES, string ADRES2, string SERINO, string LOTNO )
        {
            // The array is built once and used by exactly one of the two statements, because its
            // SqlParameter objects join that command's collection and cannot be reused by another
            // command. The int lengths become Int parameters and the rest NVarChar.
            SqlParameter[] parametreler = {
                parametre( "@RAFETIKETISABLON", RAFETIKETISABLON ), parametre( "@URUNETIKETISABLON", URUNETIKETISABLON ), parametre( "@YAZICI", YAZICI ),
                parametre( "@STOKKODUUZUNLUK", STOKKODUUZUNLUK ), parametre( "@STOKADIUZUNLUK", STOKADIUZUNLUK ), parametre( "@BARKODUZUNLUK", BARKODUZUNLUK ),
                parametre( "@STOKKODUPARAMETRE", STOKKODUPARAMETRE ), parametre( "@STOKADIPARAMETRE", STOKADIPARAMETRE ), parametre( "@BARKOD1PARAMETRE", BARKOD1PARAMETRE ),
                parametre( "@BARKOD2PARAMETRE", BARKOD2PARAMETRE ), parametre( "@BARKOD3PARAMETRE", BARKOD3PARAMETRE ), parametre( "@FIYAT1PARAMETRE", FIYAT1PARAMETRE ),
                parametre( "@FIYAT2PARAMETRE", FIYAT2PARAMETRE ), parametre( "@FIYAT3PARAMETRE", FIYAT3PARAMETRE ), parametre( "@BIRIMFIYATPARAMETRE", BIRIMFIYATPARAMETRE ),
                parametre( "@TARIHPARAMETRE", TARIHPARAMETRE ), parametre( "@BIRIM1PARAMETRE", BIRIM1PARAMETRE ), parametre( "@BIRIM2PARAMETRE", BIRIM2PARAMETRE ),
                parametre( "@BIRIM3PARAMETRE", BIRIM3PARAMETRE ), parametre( "@BIRIM1KATSAYIPARAMETRE", BIRIM1KATSAYIPARAMETRE ), parametre( "@BIRIM2KATSAYIPARAMETRE", BIRIM2KATSAYIPARAMETRE ),
                parametre( "@ACIKLAMA1PARAMETRE", ACIKLAMA1PARAMETRE ), parametre( "@ACIKLAMA2PARAMETRE", ACIKLAMA2PARAMETRE ), parametre( "@ACIKLAMA3PARAMETRE", ACIKLAMA3PARAMETRE ),
                parametre( "@PARTINOPARAMETRE", PARTINOPARAMETRE ), parametre( "@PLASIYERKODU", PLASIYERKODU ), parametre( "@MUSTERIKODU", MUSTERIKODU ),
                parametre( "@SEVKMUSTERIKODU", SEVKMUSTERIKODU ), parametre( "@ADRESNO", ADRESNO ), parametre( "@TARIH", TARIH ),
                parametre( "@EVRAKSERI", EVRAKSERI ), parametre( "@EVRAKSIRA", EVRAKSIRA ), parametre( "@MUSTERIKODUUZUNLUK", MUSTERIKODUUZUNLUK ),
                parametre( "@SEVKMUSTERIKODUUZUNLUK", SEVKMUSTERIKODUUZUNLUK ), parametre( "@SEVKIYATETIKETISABLON", SEVKIYATETIKETISABLON ), parametre( "@ADRESUZUNLUK", ADRESUZUNLUK ),
                parametre( "@UNVAN", UNVAN ), parametre( "@UNVANUZUNLUK", UNVANUZUNLUK ), parametre( "@URUNETIKETISERILISABLON", URUNETIKETISERILISABLON ),
                parametre( "@YAZICI2", YAZICI2 ), parametre( "@YAZICI3", YAZICI3 ), parametre( "@MIKTAR", MIKTAR ),
                parametre( "@KOLIMIKTAR", KOLIMIKTAR ), parametre( "@ILCE", ILCE ), parametre( "@IL", IL ),
                parametre( "@ADRES", ADRES ), parametre( "@ADRES2", ADRES2 ), parametre( "@SERINO", SERINO ),
                parametre( "@LOTNO", LOTNO )
            };

            // ETIKET_PARAMETRELERI_Varmi returns false on any error, which sends the save to the
            // INSERT.
            if ( !ETIKET_PARAMETRELERI_Varmi( PLASIYERKODU ) )
            {
                string sorguCumlesi = "INSERT INTO ETIKET_PARAMETRELERI (RAFETIKETISABLON,URUNETIKETISABLON,YAZICI,STOKKODUUZUNLUK,STOKADIUZUNLUK,BARKODUZUNLUK" +
                    ",STOKKODUPARAMETRE,STOKADIPARAMETRE,BARKOD1PARAMETRE,BARKOD2PARAMETRE,BARKOD3PARAMETRE,FIYAT1PARAMETRE,FIYAT2PARAMETRE,FIYAT3PARAMETRE,BIRIMFIYATPARAMETRE,TARIHPARAMETRE,BIRIM1PARAMETRE" +
                    ",BIRIM2PARAMETRE,BIRIM3PARAMETRE,BIRIM1KATSAYIPARAMETRE, BIRIM2KATSAYIPARAMETRE,ACIKLAMA1PARAMETRE,ACIKLAMA2PARAMETRE,ACIKLAMA3PARAMETRE,PARTINOPARAMETRE,PLASIYERKODU,MUSTERIKODU" +
                    ",SEVKMUSTERIKODU,ADRESNO,TARIH,EVRAKSERI,EVRAKSIRA,MUSTERIKODUUZUNLUK,SEVKMUSTERIKODUUZUNLUK,SEVKIYATETIKETISABLON,ADRESUZUNLUK,UNVAN,UNVANUZUNLUK,URUNETIKETISERILISABLON,YAZICI2,YAZICI3,MIKTAR,KOLIMIKTAR,ILCE,IL,ADRES,ADRES2,SERINO,LOTNO)"
                    + " VALUES (@RAFETIKETISABLON,@URUNETIKETISABLON,@YAZICI,@STOKKODUUZUNLUK,@STOKADIUZUNLUK,@BARKODUZUNLUK," +
                    "@STOKKODUPARAMETRE,@STOKADIPARAMETRE,@BARKOD1PARAMETRE,@BARKOD2PARAMETRE,@BARKOD3PARAMETRE,@FIYAT1PARAMETRE,@FIYAT2PARAMETRE,@FIYAT3PARAMETRE," +
                    "@BIRIMFIYATPARAMETRE,@TARIHPARAMETRE,@BIRIM1PARAMETRE" +
                    ",@BIRIM2PARAMETRE,@BIRIM3PARAMETRE,@BIRIM1KATSAYIPARAMETRE,@BIRIM2KATSAYIPARAMETRE,@ACIKLAMA1PARAMETRE,@ACIKLAMA2PARAMETRE,@ACIKLAMA3PARAMETRE," +
                    "@PARTINOPARAMETRE," +
                    "@PLASIYERKODU,@MUSTERIKODU,@SEVKMUSTERIKODU,@ADRESNO,@TARIH,@EVRAKSERI,@EVRAKSIRA," +
                    "@MUSTERIKODUUZUNLUK,@SEVKMUSTERIKODUUZUNLUK,@SEVKIYATETIKETISABLON,@ADRESUZUNLUK,@UNVAN,@UNVANUZUNLUK," +
                    "@URUNETIKETISERILISABLON,@YAZICI2,@YAZICI3,@MIKTAR,@KOLIMIKTAR,@ILCE,@IL,@ADRES,@ADRES2,@SERINO,@LOTNO)";
                SQLCalistir( sorguCumlesi, 0, parametreler );
            }
            else
            {
                // PLASIYERKODU appears only in the WHERE clause, so an update never changes the
                // key.
                string guncellemeCumlesi =
                    "UPDATE ETIKET_PARAMETRELERI SET RAFETIKETISABLON = @RAFETIKETISABLON,URUNETIKETISABLON = @URUNETIKETISABLON,YAZICI = @YAZICI" +
                    ",STOKKODUUZUNLUK = @STOKKODUUZUNLUK,STOKADIUZUNLUK = @STOKADIUZUNLUK,BARKODUZUNLUK = @BARKODUZUNLUK,STOKKODUPARAMETRE = @STOKKODUPARAMETRE" +
                    ",STOKADIPARAMETRE = @STOKADIPARAMETRE,BARKOD1PARAMETRE = @BARKOD1PARAMETRE,BARKOD2PARAMETRE = @BARKOD2PARAMETRE,BARKOD3PARAMETRE = @BARKOD3PARAMETRE,FIYAT1PARAMETRE = @FIYAT1PARAMETRE,FIYAT2PARAMETRE = @FIYAT2PARAMETRE" +
                    ",FIYAT3PARAMETRE = @FIYAT3PARAMETRE,BIRIMFIYATPARAMETRE = @BIRIMFIYATPARAMETRE" +
                    ",TARIHPARAMETRE = @TARIHPARAMETRE,BIRIM1PARAMETRE = @BIRIM1PARAMETRE" +
                    ",BIRIM2PARAMETRE = @BIRIM2PARAMETRE,BIRIM3PARAMETRE = @BIRIM3PARAMETRE,BIRIM1KATSAYIPARAMETRE = @BIRIM1KATSAYIPARAMETRE,BIRIM2KATSAYIPARAMETRE = @BIRIM2KATSAYIPARAMETRE,ACIKLAMA1PARAMETRE = @ACIKLAMA1PARAMETRE,ACIKLAMA2PARAMETRE = @ACIKLAMA2PARAMETRE,ACIKLAMA3PARAMETRE = @ACIKLAMA3PARAMETRE," +
                    "PARTINOPARAMETRE = @PARTINOPARAMETRE," +
                    "MUSTERIKODU=@MUSTERIKODU,SEVKMUSTERIKODU=@SEVKMUSTERIKODU,ADRESNO=@ADRESNO,TARIH=@TARIH,EVRAKSERI=@EVRAKSERI,EVRAKSIRA=@EVRAKSIRA,MUSTERIKODUUZUNLUK=@MUSTERIKODUUZUNLUK,SEVKMUSTERIKODUUZUNLUK=@SEVKMUSTERIKODUUZUNLUK,SEVKIYATETIKETISABLON=@SEVKIYATETIKETISABLON,ADRESUZUNLUK=@ADRESUZUNLUK,UNVAN=@UNVAN,UNVANUZUNLUK=@UNVANUZUNLUK,URUNETIKETISERILISABLON=@URUNETIKETISERILISABLON,YAZICI2=@YAZICI2,YAZICI3=@YAZICI3,MIKTAR=@MIKTAR,KOLIMIKTAR=@KOLIMIKTAR,ILCE=@ILCE,IL=@IL,ADRES=@ADRES,ADRES2=@ADRES2,SERINO=@SERINO,LOTNO=@LOTNO" +
                    " WHERE PLASIYERKODU = @PLASIYERKODU";

                SQLCalistir( guncellemeCumlesi, 0, parametreler );
            }

        }

        /// <summary>
        /// Counts KARMAKOLI rows with that ID. Any error returns false, which makes karmaKoliKaydet
        /// insert.
        /// </summary>
        public bool karmaKoliVarmi( string id )
        {
            bool varmi = false;
            int sayi = 0;
            try
            {
                connCls.Open();
                string sorgu = "SELECT COUNT(*) AS SAYI FROM KARMAKOLI WHERE ID=@id";
                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@id", id ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    sayi = int.Parse( oku[ "SAYI" ].ToString() );
                }
                if ( sayi > 0 )
                {
                    varmi = true;
                }
                else
                {
                    varmi = false;
                }
                connCls.Close();
            }
            catch
            {
                connCls.Close();
                varmi = false;
            }
            return varmi;
        }

        /// <summary>
        /// Returns the trimmed printer name of an active main category. An inactive or unknown
        /// category gives "", while an error returns "YAZICI TANIMLANMAMIS", so callers can tell a
        /// failure apart.
        /// </summary>
        public string stokYazicisiNe( string anaKategoriKodu )
        {
            try
            {
                connCls.Open();
                string sorgu = "SELECT YAZICIADI FROM KATEGORILER WHERE KATEGORIKODU=@anaKategoriKodu AND AKTIF=1";

                SqlDataReader oku;

                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@anaKategoriKodu", anaKategoriKodu ) );

                oku = komut.ExecuteReader();

                string donenYaziciAdi = "";


                if ( oku.Read() )
                {
                    donenYaziciAdi = oku[ "YAZICIADI" ].ToString().Trim();
                }
                else
                {
                    donenYaziciAdi = "";
                }
                oku.Close();
                connCls.Close();
                return donenYaziciAdi;
            }
            catch
            {
                connCls.Close();
                return "YAZICI TANIMLANMAMIS";
            }
        }

        /// <summary>
        /// Inserts a mixed parcel line when id is empty or unknown, and updates the row with that
        /// ID otherwise; both paths show a message. The id itself is not written on insert.
        /// </summary>
        public void karmaKoliKaydet( string id, string anaStokKodu, string detayStokKodu, string birim, string musteriKodu,
            float miktar, float kdv, float fiyat, bool aktif, bool kdvDahilmi, float listeFiyati, float iskontoOrani )
        {
            try
            {
                // karmaKoliVarmi runs before the id == "" test, so an empty id still costs a
                // query.
                if ( !karmaKoliVarmi( id.Trim() ) || id == "" )
                {
                    connCls.Open();
                    SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM KARMAKOLI WHERE 1=0", frmGiris.connString );
                    DataSet ds = new DataSet( "Norvelia" );

                    cmd.FillSchema( ds, SchemaType.Source, "KARMAKOLI" );
                    cmd.Fill( ds, "KARMAKOLI" );
                    DataTable KARMAKOLI_TABLE = ds.Tables[ "KARMAKOLI" ];
                    DataRow dr = KARMAKOLI_TABLE.NewRow();
                    dr[ "ANASTOKKODU" ] = anaStokKodu;
                    dr[ "STOKKODU" ] = detayStokKodu;
                    dr[ "BIRIM" ] = birim;
                    dr[ "MUSTERIKODU" ] = musteriKodu;
                    dr[ "MIKTAR" ] = miktar;
                    dr[ "KDV" ] = kdv;
                    dr[ "KDVDAHILMI" ] = kdvDahilmi;
                    dr[ "FIYATI" ] = fiyat;
                    dr[ "AKTIF" ] = aktif;
                    dr[ "LISTEFIYATI" ] = listeFiyati;
                    dr[ "ISKONTOORANI" ] = iskontoOrani;





                    KARMAKOLI_TABLE.Rows.Add( dr );

                    SqlCommandBuilder builder = new SqlCommandBuilder( cmd );

                    cmd.Update( ds, "KARMAKOLI" );
                    MyMessageBox.ShowBoxOkCancel( "Kayıt Tamamlandı.", "...:::Bilgilendirme:::...", 5 );

                    connCls.Close();

                }
                else if ( karmaKoliVarmi( id.Trim() ) )
                {
                    connCls.Open();

                    SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM KARMAKOLI WHERE ID=@id", frmGiris.connString );
                    cmd.SelectCommand.Parameters.Add( parametre( "@id", id ) );
                    DataSet ds = new DataSet( "Norvelia" );

                    cmd.FillSchema( ds, SchemaType.Source, "KARMAKOLI" );
                    cmd.Fill( ds, "KARMAKOLI" );
                    DataTable KARMAKOLI_TABLE = ds.Tables[ "KARMAKOLI" ];
                    // Find uses the primary key read by FillSchema.
                    DataRow dr = KARMAKOLI_TABLE.Rows.Find( id );
                    dr[ "ANASTOKKODU" ] = anaStokKodu;
                    dr[ "STOKKODU" ] = detayStokKodu;
                    dr[ "BIRIM" ] = birim;
                    dr[ "MUSTERIKODU" ] = musteriKodu;
                    dr[ "MIKTAR" ] = miktar;
                    dr[ "KDV" ] = kdv;
                    dr[ "KDVDAHILMI" ] = kdvDahilmi;
                    dr[ "FIYATI" ] = fiyat;
                    dr[ "AKTIF" ] = aktif;
                    dr[ "LISTEFIYATI" ] = listeFiyati;
                    dr[ "ISKONTOORANI" ] = iskontoOrani;

                    SqlCommandBuilder builder = new SqlCommandBuilder( cmd );

                    cmd.Update( ds, "KARMAKOLI" );
                    MyMessageBox.ShowBoxOkCancel( "Kayıt Güncellendi.", "...:::Bilgilendirme:::...", 5 );

                    connCls.Close();
                }
            }
            catch ( SqlException s )
            {
                connCls.Close();
                MessageBox.Show( "KARMAKOLI Kaydet" + s.Message );
            }
        }

        /// <summary>
        /// Fills lvList with every stock, its quantity in the warehouse at time tarih and its level
        /// unit, sorted by code. The time reaches dbo.DepodakiMiktarZamanli as the seconds DATEDIFF
        /// counts from the fixed start moment in the query, so a moment one day after it gives
        /// 86400.
        /// </summary>
        public static void stokListesiMiktarli( ListView lvList, string depoKodu, DateTime tarih )
        {
            SqlConnection conn = new SqlConnection( frmGiris.connString );

            lvList.Items.Clear();
            // The list is cleared and the connection opened before the try, so a failed Open
            // reaches the caller with the list already empty.
            conn.Open();

            try
            {
                // The warehouse code is a parameter, but the time is concatenated as yyyy-MM-dd
                // HH:mm:ss text for DATEDIFF.
                SqlCommand komut = new SqlCommand( "SELECT STOKKODU,STOKADI,dbo.DepodakiMiktarZamanli(STOKKODU,@depoKodu,0,DATEDIFF(SECOND,'1970-01-01 00:00:00','" + string.Format( "{0:yyyy-MM-dd HH:mm:ss}", tarih ) + "')) AS MIKTAR, STOKSEVIYESIBIRIMI AS BIRIM FROM STOK ORDER BY STOKKODU ASC", conn );
                komut.Parameters.Add( parametre( "@depoKodu", depoKodu ) );
                SqlDataReader oku = komut.ExecuteReader();


                while ( oku.Read() )
                {
                    ListViewItem li = new ListViewItem();
                    li.Text = oku[ "STOKKODU" ].ToString();
                    li.SubItems.Add( oku[ "STOKADI" ].ToString() );
                    li.SubItems.Add( oku[ "MIKTAR" ].ToString() );
                    li.SubItems.Add( oku[ "BIRIM" ].ToString() );
                    lvList.Items.Add( li );
                }
                oku.Close();
                conn.Close();
            }
            catch
            {
                conn.Close();
                // After a failure partway through, the list keeps the rows added so far.
                MessageBox.Show( "Stoklar listelenemedi!", "Hata", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1 );
            }
        }

        /// <summary>
        /// Returns the KDV-inclusive selling price (TIPI '1') for the unit whose BIRIMLER barcode
        /// matches, or 0 when there is none or on SqlException.
        /// </summary>
        public float stokSatisFiyatiNeKdvDahil( string barkod )
        {
            SqlConnection baglanti_metod = new SqlConnection( frmGiris.connString );
            float donenFiyat = 0;
            float fiyati = 0;
            try
            {
                baglanti_metod.Open();

                string sorgu = "SELECT SFL.FIYAT FROM STOK_FIYAT_LISTELERI SFL,STOK S,BIRIMLER B WHERE SFL.STOKKODU=S.STOKKODU AND SFL.BIRIMLER=B.BIRIMKODU AND SFL.TIPI='1' AND B.STOKKODU=SFL.STOKKODU AND SFL.KDVDAHIL=1 AND B.BARKOD=@barkod";
                SqlCommand komut = new SqlCommand( sorgu, baglanti_metod );
                komut.Parameters.Add( parametre( "@barkod", barkod ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    fiyati = float.Parse( oku[ "FIYAT" ].ToString() );
                }

                donenFiyat = fiyati;
                oku.Close();
                baglanti_metod.Close();
            }
            catch ( SqlException )
            {

                baglanti_metod.Close();
                donenFiyat = 0;
            }

            return donenFiyat;
        }

        /// <summary>
        /// Looks up the price for the unit at position kacinciBirim or at position 0, whichever row
        /// the server returns first.
        /// </summary>
        public float stokSatisFiyatiNeKdvDahil( string stokKodu, int kacinciBirim )
        {
            SqlConnection baglanti_metod = new SqlConnection(frmGiris.connString);
            float donenFiyat = 0;
            float fiyati = 0;
            try
            {
                baglanti_metod.Open();

                string sorgu = "SELECT SFL.FIYAT FROM STOK_FIYAT_LISTELERI SFL,STOK S,BIRIMLER B WHERE SFL.STOKKODU=S.STOKKODU AND SFL.BIRIMLER=B.BIRIMKODU AND SFL.TIPI='1' AND B.STOKKODU=SFL.STOKKODU AND B.STOKKODU=@stokKodu AND SFL.KDVDAHIL=1 AND B.SIRANO IN('" + kacinciBirim + "','0')";
                SqlCommand komut = new SqlCommand( sorgu, baglanti_metod );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    fiyati = float.Parse( oku[ "FIYAT" ].ToString() );
                }



                donenFiyat = fiyati;
                oku.Close();
                baglanti_metod.Close();
            }
            catch ( SqlException )
            {

                baglanti_metod.Close();
                donenFiyat = 0;
            }

            return donenFiyat;
        }

        /// <summary>
        /// KDV-exclusive selling price, with the same rule of position kacinciBirim or 0.
        /// </summary>
        public float stokSatisFiyatiNeKdvHaric(string stokKodu, int kacinciBirim)
        {
            SqlConnection baglanti_metod = new SqlConnection( frmGiris.connString );
            float donenFiyat = 0;
            float fiyati = 0;
            try
            {
                baglanti_metod.Open();

                string sorgu = "SELECT SFL.FIYAT FROM STOK_FIYAT_LISTELERI SFL,STOK S,BIRIMLER B WHERE SFL.STOKKODU=S.STOKKODU AND SFL.BIRIMLER=B.BIRIMKODU AND SFL.TIPI='1' AND B.STOKKODU=SFL.STOKKODU AND B.STOKKODU=@stokKodu AND SFL.KDVDAHIL=0 AND B.SIRANO IN('" + kacinciBirim + "','0')";
                SqlCommand komut = new SqlCommand( sorgu, baglanti_metod );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    fiyati = float.Parse( oku[ "FIYAT" ].ToString() );
                }
                donenFiyat = fiyati;
                oku.Close();
                baglanti_metod.Close();
            }
            catch ( SqlException )
            {

                baglanti_metod.Close();
                donenFiyat = 0;
            }

            return donenFiyat;
        }

        /// <summary>
        /// Purchase price (TIPI '0') without KDV, with the same position rule.
        /// </summary>
        public float stokAlisFiyatiNeKdvHaric( string stokKodu, int kacinciBirim )
        {
            SqlConnection baglanti_metod = new SqlConnection( frmGiris.connString );
            float donenFiyat = 0;
            float fiyati = 0;
            try
            {
                baglanti_metod.Open();

                string sorgu = "SELECT SFL.FIYAT FROM STOK_FIYAT_LISTELERI SFL,STOK S,BIRIMLER B WHERE SFL.STOKKODU=S.STOKKODU AND SFL.BIRIMLER=B.BIRIMKODU AND SFL.TIPI='0' AND B.STOKKODU=SFL.STOKKODU AND B.STOKKODU=@stokKodu AND SFL.KDVDAHIL=0 AND B.SIRANO IN('" + kacinciBirim + "','0')";
                SqlCommand komut = new SqlCommand( sorgu, baglanti_metod );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    fiyati = float.Parse( oku[ "FIYAT" ].ToString() );
                }
                donenFiyat = fiyati;
                oku.Close();
                baglanti_metod.Close();
            }
            catch ( SqlException )
            {

                baglanti_metod.Close();
                donenFiyat = 0;
            }

            return donenFiyat;
        }

        /// <summary>
        /// Adds a colour, size and kavala combination for a stock unless the exact combination
        /// already exists; mesajCiksinMi decides whether either outcome is announced.
        /// </summary>
        public void renkBedenKavalaKaydet( string stokKodu, string renkKodu, string bedenKodu, string kavalaKodu, Boolean mesajCiksinMi )
        {
            if ( !stokRenkBedenVarmi( stokKodu, renkKodu, bedenKodu, kavalaKodu ) )
            {
                SQLCalistir( "INSERT INTO STOK_BEDEN_TANIMLARI (STOKKODU, RENKKODU, BEDENKODU, KAVALAKODU) VALUES (@stokKodu,@renkKodu,@bedenKodu,@kavalaKodu)", 0,
                    parametre( "@stokKodu", stokKodu ), parametre( "@renkKodu", renkKodu ), parametre( "@bedenKodu", bedenKodu ), parametre( "@kavalaKodu", kavalaKodu ) );
                if ( mesajCiksinMi )
                {
                    MyMessageBox.ShowBoxOkCancel( "Kayıt başarıyla tamamlandı", "Bilgi", 5 );
                }
            }
            else
            {
                if ( mesajCiksinMi )
                {
                    MyMessageBox.ShowBoxOkCancel( "Bu kayıt zaten mevcut!", "Bilgi", 5 );
                }
            }
        }

        /// <summary>
        /// True when the four-part combination is defined. An error returns false after
        /// clsDiger.sqlExceptionGoster, so renkBedenKavalaKaydet then attempts the insert.
        /// </summary>
        private bool stokRenkBedenVarmi( string stokKodu, string renkKodu, string bedenKodu, string kavalaKodu )
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            bool dondurulenSonuc = false;
            string sorgu = "SELECT * FROM STOK_BEDEN_TANIMLARI WHERE STOKKODU=@stokKodu AND RENKKODU=@renkKodu AND BEDENKODU=@bedenKodu AND KAVALAKODU=@kavalaKodu";
            try
            {
                conn.Open();
                SqlCommand komut = new SqlCommand( sorgu, conn );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut.Parameters.Add( parametre( "@renkKodu", renkKodu ) );
                komut.Parameters.Add( parametre( "@bedenKodu", bedenKodu ) );
                komut.Parameters.Add( parametre( "@kavalaKodu", kavalaKodu ) );
                SqlDataReader oku = komut.ExecuteReader();
                if ( oku.Read() )
                {
                    dondurulenSonuc = true;
                }
                oku.Close();
                conn.Close();
            }
            catch ( SqlException s )
            {
                conn.Close();
                dondurulenSonuc = false;
                clsDiger.sqlExceptionGoster( s, sorgu, "Stok Renk/Beden/Kavala Varmı", "clsStok" );
            }
            return dondurulenSonuc;
        }
        /// <summary>
        /// True when any STOKHAR_BEDEN_HAREKETLERI line uses the combination.
        /// </summary>
        public bool stokRenkBedenKavalaHareketGormusmu( string stokKodu, string renkKodu, string bedenKodu, string kavalaKodu )
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            bool dondurulenSonuc = false;
            string sorgu = "SELECT * FROM STOKHAR_BEDEN_HAREKETLERI WHERE STOKKODU=@stokKodu AND RENKKODU=@renkKodu AND BEDENKODU=@bedenKodu AND KAVALAKODU=@kavalaKodu";
            try
            {
                conn.Open();
                SqlCommand komut = new SqlCommand( sorgu, conn );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                komut.Parameters.Add( parametre( "@renkKodu", renkKodu ) );
                komut.Parameters.Add( parametre( "@bedenKodu", bedenKodu ) );
                komut.Parameters.Add( parametre( "@kavalaKodu", kavalaKodu ) );
                SqlDataReader oku = komut.ExecuteReader();
                if ( oku.Read() )
                {
                    dondurulenSonuc = true;
                }
                oku.Close();
                conn.Close();
            }
            catch ( SqlException s )
            {
                conn.Close();
                dondurulenSonuc = false;
                clsDiger.sqlExceptionGoster( s, sorgu, "Stok Renk/Beden/Kavala Hareket Görmüşmü", "clsStok" );
            }
            return dondurulenSonuc;
        }

        /// <summary>
        /// Logs a label print row. Each value is quoted through metinDegeri, and the finished text
        /// goes to clsDiger.sqlCalistir with true as its second argument.
        /// </summary>
        public static void etiketBasimKaydet( string evrakSira, string tipi, string barkod, string stokKodu, string birimKodu, string renkKodu, string bedenKodu, string kavalaKodu, string miktar )
        {
            Norvelia.clsDiger.sqlCalistir( "INSERT INTO ETIKET_BASIM (EVRAKSIRA,TIPI,BARKOD,STOKKODU,BIRIMKODU,RENKKODU,BEDENKODU,KAVALAKODU,MIKTAR) VALUES('" + metinDegeri( evrakSira ) + "','" + metinDegeri( tipi ) + "','" + metinDegeri( barkod ) + "','" + metinDegeri( stokKodu ) + "','" + metinDegeri( birimKodu ) + "','" + metinDegeri( renkKodu ) + "','" + metinDegeri( bedenKodu ) + "','" + metinDegeri( kavalaKodu ) + "','" + metinDegeri( miktar ) + "')", true );
        }

        /// <summary>
        /// Returns BIRIMADI for a barcode from BARKODLAR on a new connection of its own, or "" when
        /// there is none.
        /// </summary>
        public static string birimKoduBulBorkoddan( string barkod )
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            string donenDeger = "";
            try
            {
                conn.Open();
                string sorgu = "SELECT BIRIMADI FROM BARKODLAR WHERE BARKOD=@barkod";
                SqlCommand komut = new SqlCommand( sorgu, conn );
                komut.Parameters.Add( parametre( "@barkod", barkod ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    donenDeger = oku[ "BIRIMADI" ].ToString();
                }

                conn.Close();
                return donenDeger;
            }
            catch ( SqlException s )
            {
                MessageBox.Show( "BIRIMLER bulma" + s.Message );
                return donenDeger;
            }
        }

        /// <summary>
        /// Returns SERITAKIP as text, with "0" as the default when the stock is missing. Unlike
        /// seriTakibiVarmi, it does not interpret the value.
        /// </summary>
        public static string stokSeriTakibiVarmi( string stokKodu )
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            string donenDeger = "0";
            try
            {
                conn.Open();
                string sorgu = "SELECT SERITAKIP FROM STOK WHERE STOKKODU=@stokKodu";
                SqlCommand komut = new SqlCommand( sorgu, conn );
                komut.Parameters.Add( parametre( "@stokKodu", stokKodu ) );
                SqlDataReader oku = komut.ExecuteReader();

                if ( oku.Read() )
                {
                    donenDeger = oku[ "SERITAKIP" ].ToString();
                }

                conn.Close();
                return donenDeger;
            }
            catch ( SqlException s )
            {
                MessageBox.Show( "BIRIMLER bulma" + s.Message );
                return donenDeger;
            }
        }

        /// <summary>
        /// Saves a work order keyed by series and number. A new key inserts a row with
        /// URETILENMIKTAR 0 and TARIH set to now. An existing key reloads the row and overwrites
        /// every field, so an update also resets URETILENMIKTAR to 0 and TARIH to the current time.
        /// </summary>
        public static void isEmriKaydet( string id, string evrakseri, string evrakSira, string evrakTipi, string normalIade,
            string musteriKodu, string hatNo, string plasiyerKodu, string stokKodu, string birimKodu,
            float uretilecekMiktar, DateTime baslangicTarihi, DateTime bitisTarihi, int acikKapali, string depoKodu )
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                // isEmriVarmi returns the ID of the first matching row, or 0 when there is none or
                // an error occurs, so 0 also means "not found".
                if ( isEmriVarmi( evrakseri, evrakSira ) == 0 )
                {
                    conn.Open();
                    SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM ISEMIRLERI WHERE 1=0", frmGiris.connString );
                    DataSet ds = new DataSet( "Norvelia" );

                    cmd.FillSchema( ds, SchemaType.Source, "ISEMIRLERI" );
                    cmd.Fill( ds, "ISEMIRLERI" );
                    DataTable dtSource = ds.Tables[ "ISEMIRLERI" ];
                    DataRow dr = dtSource.NewRow();
                    dr[ "EVRAKSERI" ] = evrakseri;
                    dr[ "EVRAKSIRA" ] = evrakSira;
                    dr[ "EVRAKTIPI" ] = evrakTipi;
                    dr[ "NORMALIADE" ] = normalIade;
                    dr[ "MUSTERIKODU" ] = musteriKodu;
                    dr[ "PLASIYERKODU" ] = plasiyerKodu;
                    dr[ "HATNO" ] = hatNo;
                    dr[ "STOKKODU" ] = stokKodu;
                    dr[ "BIRIMKODU" ] = birimKodu;
                    dr[ "URETILECEKMIKTAR" ] = uretilecekMiktar;
                    dr[ "URETILENMIKTAR" ] = 0;
                    dr[ "BASLANGICTARIHI" ] = baslangicTarihi;
                    dr[ "BITISTARIHI" ] = bitisTarihi;
                    dr[ "TARIH" ] = DateTime.Now;
                    dr[ "ACIK" ] = acikKapali;
                    dr[ "DEPOKODU" ] = depoKodu;

                    dtSource.Rows.Add( dr );

                    SqlCommandBuilder builder = new SqlCommandBuilder( cmd );
                    cmd.Update( ds, "ISEMIRLERI" );
                    // The message is shown before the local connection is closed.
                    MyMessageBox.ShowBoxOkCancel( "ISEMIRLERI Kayıt Tamamlandı.", "...:::Bilgilendirme:::...", 5 );
                    conn.Close();

                }
                else if ( isEmriVarmi( evrakseri, evrakSira ) > 0 )
                {
                    conn.Open();

                    // The reload also filters on NORMALIADE and EVRAKTIPI, so an existing series
                    // and number is updated only when those two values match as well.
                    SqlDataAdapter cmd = new SqlDataAdapter( "SELECT * FROM ISEMIRLERI WHERE EVRAKSERI=@evrakseri AND EVRAKSIRA=@evrakSira AND NORMALIADE=@normalIade AND EVRAKTIPI=@evrakTipi", frmGiris.connString );
                    cmd.SelectCommand.Parameters.Add( parametre( "@evrakseri", evrakseri ) );
                    cmd.SelectCommand.Parameters.Add( parametre( "@evrakSira", evrakSira ) );
                    cmd.SelectCommand.Parameters.Add( parametre( "@normalIade", normalIade ) );
                    cmd.SelectCommand.Parameters.Add( parametre( "@evrakTipi", evrakTipi ) );
                    DataSet ds = new DataSet( "Norvelia" );

                    cmd.FillSchema( ds, SchemaType.Source, "ISEMIRLERI" );
                    cmd.Fill( ds, "ISEMIRLERI" );
                    DataTable dtSource = ds.Tables[ "ISEMIRLERI" ];
                    DataRow dr;
                    // With id "0", the row is found by the ID that a fresh isEmriVarmi query
                    // returns; otherwise the caller's id is used.
                    if ( id == "0" )
                    {
                        dr = dtSource.Rows.Find( isEmriVarmi( evrakseri, evrakSira ) );
                    }
                    else
                    {
                        dr = dtSource.Rows.Find( id );
                    }


                    dr[ "EVRAKSERI" ] = evrakseri;
                    dr[ "EVRAKSIRA" ] = evrakSira;
                    dr[ "EVRAKTIPI" ] = evrakTipi;
                    dr[ "NORMALIADE" ] = normalIade;
                    dr[ "MUSTERIKODU" ] = musteriKodu;
                    dr[ "PLASIYERKODU" ] = plasiyerKodu;
                    dr[ "HATNO" ] = hatNo;
                    dr[ "STOKKODU" ] = stokKodu;
                    dr[ "BIRIMKODU" ] = birimKodu;
                    dr[ "URETILECEKMIKTAR" ] = uretilecekMiktar;
                    dr[ "URETILENMIKTAR" ] = 0;
                    dr[ "BASLANGICTARIHI" ] = baslangicTarihi;
                    dr[ "BITISTARIHI" ] = bitisTarihi;
                    dr[ "TARIH" ] = DateTime.Now;
                    dr[ "ACIK" ] = acikKapali;
                    dr[ "DEPOKODU" ] = depoKodu;

                    SqlCommandBuilder builder = new SqlCommandBuilder( cmd );

                    cmd.Update( ds, "ISEMIRLERI" );
                    MyMessageBox.ShowBoxOkCancel( "ISEMIRLERI Kayıt Güncellendi.", "...:::Bilgilendirme:::...", 5 );
                    conn.Close();
                }
            }
            catch ( SqlException s )
            {
                conn.Close();
                MessageBox.Show( "ISEMIRLERI Kaydet" + s.Message );
            }
        }

        /// <summary>
        /// Returns the next work order number for a series and type as MAX(EVRAKSIRA) + 1, with
        /// EVRAKSIRA cast to int; a highest number of 17 gives 18. GROUP BY returns no row when
        /// nothing matches, so the else gives 1. A failed cast or any other error returns 0.
        /// </summary>
        public int isEmirleriEvrakSiraNumaramiz( string evrakSeri, string evrakTipi )
        {
            try
            {
                connCls.Open();
                string sorgu = "SELECT DISTINCT EVRAKSERI, MAX(CAST(EVRAKSIRA AS INT)) AS EVRAKSIRA FROM ISEMIRLERI WHERE EVRAKSERI=@evrakSeri AND EVRAKTIPI=@evrakTipi  GROUP BY EVRAKSERI";

                SqlCommand komut = new SqlCommand( sorgu, connCls );
                komut.Parameters.Add( parametre( "@evrakSeri", evrakSeri ) );
                komut.Parameters.Add( parametre( "@evrakTipi", evrakTipi ) );
                SqlDataReader oku = komut.ExecuteReader();

                int evrakSiraNo = 0;

                if ( oku.Read() )
                {
                    if ( oku[ "EVRAKSIRA" ].ToString() == "" )
                    {
                        evrakSiraNo = 1;
                    }
                    else
                    {
                        evrakSiraNo = int.Parse( oku[ "EVRAKSIRA" ].ToString() ) + 1;
                    }
                }
                else
                {
                    evrakSiraNo = 1;
                }



                oku.Close();
                connCls.Close();
                return evrakSiraNo;
            }
            catch
            {
                connCls.Close();
                return 0;
            }
        }

        /// <summary>
        /// Returns the ID of the work order with that series and number, or 0.
        /// </summary>
        private static int isEmriVarmi( string evrakseri, string evrakSira )
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            int id = 0;
            string sorgu = "SELECT ID FROM ISEMIRLERI WHERE EVRAKSERI=@evrakseri AND EVRAKSIRA=@evrakSira";
            try
            {
                conn.Open();
                SqlCommand komut = new SqlCommand( sorgu, conn );
                komut.Parameters.Add( parametre( "@evrakseri", evrakseri ) );
                komut.Parameters.Add( parametre( "@evrakSira", evrakSira ) );
                SqlDataReader oku = komut.ExecuteReader();
                if ( oku.Read() )
                {
                    id = int.Parse( oku[ "ID" ].ToString() );
                }
                oku.Close();
                conn.Close();
            }
            catch ( SqlException s )
            {
                conn.Close();
                id = 0;
                clsDiger.sqlExceptionGoster( s, sorgu, "İŞ EMİRLERİ", "clsStok" );
            }
            return id;
        }

        /// <summary>
        /// Returns the warehouse code of a location, or "" when the location is unknown or the
        /// query fails.
        /// </summary>
        internal static string lokasyonunDepoKoduBul( string lokasyonKodu )
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string sorgu = "SELECT DEPOKODU FROM LOKASYONLAR WHERE KODU=@lokasyonKodu";
                SqlCommand komut = new SqlCommand( sorgu, conn );
                komut.Parameters.Add( parametre( "@lokasyonKodu", lokasyonKodu ) );
                SqlDataReader oku = komut.ExecuteReader();
                string depoKodu = "";

                if ( oku.Read() )
                {
                    depoKodu = oku[ "DEPOKODU" ].ToString();
                }


                oku.Close();
                conn.Close();
                return depoKodu;
            }
            catch
            {
                conn.Close();
                return "";
            }
        }

    }
}
