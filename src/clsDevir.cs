/*
 * Writes stock, price-list and barcode rows to the database. Stock cards are passed on to clsStok.
 * Price rows go through fiyatListesiKaydet, which asks stokFiyatKaydiVarmi whether a row exists
 * and then inserts or updates STOK_FIYAT_LISTELERI. Because the date columns are matched and
 * written as text, the price methods try more than one date layout and fall back to the next when
 * the first attempt throws. Barcodes are written through the private, parameterised SQLCalistir
 * overload. Each database method builds its own SqlConnection from frmGiris.connString, so no
 * connection is shared between calls.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace Norvelia
{
    /// <summary>
    /// Apart from the clsStok helper, the class keeps no state, and frmGiris.connString is read on
    /// every call, so a change to it applies from the next call.
    /// </summary>
    class clsDevir
    {
        #region DEVİR CEKME
        /// <summary>
        /// The helper is created with each clsDevir and, in this class, only stokKaydet uses it.
        /// </summary>
        clsStok clsStok = new clsStok();

        /// <summary>
        /// Passes a stock card straight to clsStok.stokKaydet and does no database work of its own,
        /// so any validation or error handling is whatever that method does.
        /// </summary>
        public void stokKaydet(string stokKodu, string stokAdi, string anaKatagoriKodu, string altKatagoriKodu1, string altKatagoriKodu2, string markaKodu, string ureticiKodu, string aciklama, int yorum,
            string kResim, string bResim, string karsiKodu, string yaziciKodu, string stokSeviyesiBirim, float pKdv,
            float piadeKdv, float maksimumiskonto, float alisKdv, float satisKdv, float iadeKdv, float minimumSipMiktari,
            float miktar, int hit, float primOrani, float iskonto1, float iskonto2, float iskonto3, float iskonto4,
            float iskonto5, float borsaFiyat, float stokSeviyesi, int mamulmu, int aktif, int sanalMagaza, int karsiRef,
            int esZamanli, int borsadaYerAlsinmi, int satisDursun, int stokDusme, int anaSayfa, int dipFiyat,
            int karmaKoliMi, int seriTakipZorunlumu, int lotTakipZorunlumu, int mesajCiksinmi,
            int sitedekiSirano, string kampanyaKodu, string iskontoKodu, int terazi, int anaSayfadakiYeri, string ozelKod1,
            string ozelKod2, string ozelKod3, string ozelKod4, string ozelKod5, string ozelKod6, string ozelKod7, string ozelKod8, string ozelKod9,
            string ozelKod10, string etiket, string B2BB2CKODU, bool eticaretGuncellemesi,int renkTakip,int bedenTakip,string renkKodu,string bedenKodu,string modelKodu,string sezonKodu,int stokVade,int kavalaTakip,int negatifSatis)
        {
            // The argument order is not this method's own order. An empty string goes in after
            // stokKodu, anaSayfa moves ahead of karsiRef, anaSayfadakiYeri moves ahead of
            // sitedekiSirano, and 0f, 0, etiket, "", "" come before terazi. etiket is passed
            // twice. A change to either signature has to be checked position by position.
            clsStok.stokKaydet(stokKodu, "", stokAdi, anaKatagoriKodu, altKatagoriKodu1, altKatagoriKodu2, markaKodu, ureticiKodu,
                aciklama, yorum, kResim, bResim, karsiKodu, yaziciKodu, stokSeviyesiBirim, pKdv,
                piadeKdv, maksimumiskonto, alisKdv, satisKdv, iadeKdv, minimumSipMiktari,
                miktar, hit, primOrani, iskonto1, iskonto2, iskonto3, iskonto4,
                iskonto5, borsaFiyat, stokSeviyesi, mamulmu, aktif, sanalMagaza, anaSayfa, karsiRef,
                esZamanli, borsadaYerAlsinmi, satisDursun, stokDusme, dipFiyat,
                karmaKoliMi, seriTakipZorunlumu, lotTakipZorunlumu, mesajCiksinmi,
                anaSayfadakiYeri, sitedekiSirano, kampanyaKodu, iskontoKodu, 0f, 0, etiket, "", "", terazi, ozelKod1,
                ozelKod2, ozelKod3, ozelKod4, ozelKod5, ozelKod6, ozelKod7, ozelKod8, ozelKod9,
                ozelKod10, etiket, B2BB2CKODU, eticaretGuncellemesi,
                renkTakip, bedenTakip, renkKodu, bedenKodu,modelKodu,sezonKodu,stokVade,kavalaTakip,negatifSatis);
        }

        /// <summary>
        /// Writes a single price row. If stokFiyatKaydiVarmi finds no row for these keys and
        /// ozelKod, it inserts one. Otherwise it updates FIYAT on the rows that match. Each write
        /// is tried first with one date layout, then again with a day-first layout after any
        /// exception. Only some failures are reported, and the method returns nothing to the
        /// caller.
        /// </summary>
        public void fiyatListesiKaydet(string stokKodu, float fiyat, string birimAdi, string subeKodu, int kdvDahilmi, string ozelKod, string musteriKodu, DateTime baslangicTarihi, DateTime bitisTarihi, int tipi, string dovizTipi, string siraNo, string odemeTipi)
        {
            // Colour, size and the kavala code are always inserted as empty strings. No caller can
            // set them through this method.
            string renk = "", beden = "", kavala = "";

            // A blank branch code becomes "0" before the lookup and both writes. For example, a
            // subeKodu of "" and one of "0" reach the same row.
            if (subeKodu == "")
                subeKodu = "0"; 

            // One connection object serves every attempt below. Each catch closes it before the
            // retry opens it again, so Open never runs on a connection that is already open.
            SqlConnection baglanti = new SqlConnection(frmGiris.connString);
            // komut always holds the text of the last command built, so the error reports below
            // show that SQL.
            string komut = ""; ;

            try
            {
                // The check matches on every key column plus OZELKOD, but not FIYAT. A row that
                // differs only in price is treated as present, and the update path is taken.
                if (!stokFiyatKaydiVarmi(stokKodu, birimAdi, subeKodu, kdvDahilmi, musteriKodu, baslangicTarihi, bitisTarihi, tipi, dovizTipi, siraNo, ozelKod))
                {
                    try
                    {
                        // This first insert attempt sends the dates as year-first text. Any
                        // exception from Open or ExecuteNonQuery, not only a SqlException, falls
                        // through to the day-first retry.
                        baglanti.Open();
                        komut = "INSERT INTO [STOK_FIYAT_LISTELERI]([STOKKODU],[FIYAT],[BIRIMLER],[SUBEKODU],[KDVDAHIL],[OZELKOD],[MUSTERIKODU],[BASLANGICTARIHI],[BITISTARIHI],[TIPI],[DOVIZTIPI],[SIRANO],[ODEMETIPI],[RENKKODU],[BEDENKODU],[KAVALAKODU]) VALUES (@stokKodu,@fiyat,@birimAdi,@subeKodu,@kdvDahil,@ozelKod,@musteriKodu,@baslangic,@bitis,@tipi,@dovizTipi,@siraNo,@odemeTipi,@renk,@beden,@kavala)";
                        SqlCommand cmd = new SqlCommand(komut, baglanti);
                        cmd.Parameters.AddWithValue("@stokKodu", stokKodu);
                        // The price goes in as text. On a culture with a comma decimal separator,
                        // 12.5f formats as "12,5" and is sent as "12.5".
                        cmd.Parameters.AddWithValue("@fiyat", fiyat.ToString().Replace(",", "."));
                        cmd.Parameters.AddWithValue("@birimAdi", birimAdi);
                        cmd.Parameters.AddWithValue("@subeKodu", subeKodu);
                        cmd.Parameters.AddWithValue("@kdvDahil", kdvDahilmi);
                        cmd.Parameters.AddWithValue("@ozelKod", ozelKod);
                        cmd.Parameters.AddWithValue("@musteriKodu", musteriKodu);
                        // The start date always carries a 00:00:00 time, so the time part of
                        // baslangicTarihi is dropped.
                        cmd.Parameters.AddWithValue("@baslangic", string.Format("{0:yyyy-MM-dd 00:00:00}", baslangicTarihi));
                        cmd.Parameters.AddWithValue("@bitis", string.Format("{0:yyyy-MM-dd 23:59:29}", bitisTarihi));
                        cmd.Parameters.AddWithValue("@tipi", tipi);
                        cmd.Parameters.AddWithValue("@dovizTipi", dovizTipi);
                        cmd.Parameters.AddWithValue("@siraNo", siraNo);
                        cmd.Parameters.AddWithValue("@odemeTipi", odemeTipi);
                        cmd.Parameters.AddWithValue("@renk", renk);
                        cmd.Parameters.AddWithValue("@beden", beden);
                        cmd.Parameters.AddWithValue("@kavala", kavala);
                        cmd.ExecuteNonQuery();
                        baglanti.Close();
                    }
                    catch
                    {
                        // The second insert keeps the same columns and values. Only the date text
                        // changes, to day-first.
                        baglanti.Close();
                        try
                        {
                            baglanti.Open();
                            komut = "INSERT INTO [STOK_FIYAT_LISTELERI]([STOKKODU],[FIYAT],[BIRIMLER],[SUBEKODU],[KDVDAHIL],[OZELKOD],[MUSTERIKODU],[BASLANGICTARIHI],[BITISTARIHI],[TIPI],[DOVIZTIPI],[SIRANO],[ODEMETIPI],[RENKKODU],[BEDENKODU],[KAVALAKODU]) VALUES (@stokKodu,@fiyat,@birimAdi,@subeKodu,@kdvDahil,@ozelKod,@musteriKodu,@baslangic,@bitis,@tipi,@dovizTipi,@siraNo,@odemeTipi,@renk,@beden,@kavala)";
                            SqlCommand cmd = new SqlCommand(komut, baglanti);
                            cmd.Parameters.AddWithValue("@stokKodu", stokKodu);
                            cmd.Parameters.AddWithValue("@fiyat", fiyat.ToString().Replace(",", "."));
                            cmd.Parameters.AddWithValue("@birimAdi", birimAdi);
                            cmd.Parameters.AddWithValue("@subeKodu", subeKodu);
                            cmd.Parameters.AddWithValue("@kdvDahil", kdvDahilmi);
                            cmd.Parameters.AddWithValue("@ozelKod", ozelKod);
                            cmd.Parameters.AddWithValue("@musteriKodu", musteriKodu);
                            // Day-first layout, for example "dd-MM-yyyy 00:00:00".
                            // stokFiyatiVarmiTurkceTarihFormati and the second pass of
                            // stokFiyatKaydiVarmi use the same order.
                            cmd.Parameters.AddWithValue("@baslangic", string.Format("{0:dd-MM-yyyy 00:00:00}", baslangicTarihi));
                            cmd.Parameters.AddWithValue("@bitis", string.Format("{0:dd-MM-yyyy 23:59:29}", bitisTarihi));
                            cmd.Parameters.AddWithValue("@tipi", tipi);
                            cmd.Parameters.AddWithValue("@dovizTipi", dovizTipi);
                            cmd.Parameters.AddWithValue("@siraNo", siraNo);
                            cmd.Parameters.AddWithValue("@odemeTipi", odemeTipi);
                            cmd.Parameters.AddWithValue("@renk", renk);
                            cmd.Parameters.AddWithValue("@beden", beden);
                            cmd.Parameters.AddWithValue("@kavala", kavala);
                            cmd.ExecuteNonQuery();
                            baglanti.Close();
                        }
                        catch (SqlException ex)
                        {
                            baglanti.Close();
                            // A SqlException from the retry is shown through
                            // clsDiger.sqlExceptionGoster with the insert text. Other exceptions
                            // are caught below and dropped, so the caller cannot tell that no row
                            // was written.
                            clsDiger.sqlExceptionGoster(ex, komut, "Stok fiyat listesi kaydet", "clsDevir");
                        }
                        catch
                        {
                            baglanti.Close();
                        }
                    }
                }
                else
                {
                    // The same lookup runs again with the same arguments. The update goes ahead
                    // only if it still reports a row.
                    if (stokFiyatKaydiVarmi(stokKodu, birimAdi, subeKodu, kdvDahilmi, musteriKodu, baslangicTarihi, bitisTarihi, tipi, dovizTipi, siraNo, ozelKod))
                    {
                        try
                        {
                            baglanti.Open();
                            // The WHERE clause has no SIRANO, OZELKOD or ODEMETIPI. Every row that
                            // matches the remaining keys gets the new price, even if its sequence
                            // number or special code differs from the arguments.
                            komut = "UPDATE STOK_FIYAT_LISTELERI SET FIYAT=@fiyat WHERE STOKKODU=@stokKodu AND BIRIMLER=@birimAdi AND SUBEKODU=@subeKodu AND KDVDAHIL=@kdvDahil AND MUSTERIKODU=@musteriKodu AND BASLANGICTARIHI=@baslangic AND BITISTARIHI=@bitis AND TIPI=@tipi AND DOVIZTIPI=@dovizTipi";

                            SqlCommand cmd = new SqlCommand(komut, baglanti);
                            // The price gets the same comma-to-dot swap used in the insert path.
                            cmd.Parameters.AddWithValue("@fiyat", fiyat.ToString().Replace(",", "."));
                            cmd.Parameters.AddWithValue("@stokKodu", stokKodu);
                            cmd.Parameters.AddWithValue("@birimAdi", birimAdi);
                            cmd.Parameters.AddWithValue("@subeKodu", subeKodu);
                            // KDVDAHIL and TIPI are sent as text here, while the insert sends them
                            // as int. The comparison depends on the server converting the text.
                            cmd.Parameters.AddWithValue("@kdvDahil", kdvDahilmi.ToString());
                            cmd.Parameters.AddWithValue("@musteriKodu", musteriKodu);
                            // Both dates use month-first text; the end date carries the 23:59:29
                            // time that the insert writes.
                            cmd.Parameters.AddWithValue("@baslangic", baslangicTarihi.ToString("MM/dd/yyyy  00:00:00"));
                            // In these formats "/" stands for the current culture's date
                            // separator, and there are two spaces before the time. The resulting
                            // text therefore depends on the thread culture and differs from the
                            // insert's layout.
                            cmd.Parameters.AddWithValue("@bitis", bitisTarihi.ToString("MM/dd/yyyy  23:59:29"));
                            cmd.Parameters.AddWithValue("@tipi", tipi.ToString());
                            cmd.Parameters.AddWithValue("@dovizTipi", dovizTipi);
                            cmd.ExecuteNonQuery();

                            baglanti.Close();
                        }
                        catch
                        {
                            // The retry uses day-first text, again with two spaces before the
                            // time.
                            baglanti.Close();
                            try
                            {
                                baglanti.Open();
                                komut = "UPDATE STOK_FIYAT_LISTELERI SET FIYAT=@fiyat WHERE STOKKODU=@stokKodu AND BIRIMLER=@birimAdi AND SUBEKODU=@subeKodu AND KDVDAHIL=@kdvDahil AND MUSTERIKODU=@musteriKodu AND BASLANGICTARIHI=@baslangic AND BITISTARIHI=@bitis AND TIPI=@tipi AND DOVIZTIPI=@dovizTipi";
                                SqlCommand cmd = new SqlCommand(komut, baglanti);
                                cmd.Parameters.AddWithValue("@fiyat", fiyat.ToString().Replace(",", "."));
                                cmd.Parameters.AddWithValue("@stokKodu", stokKodu);
                                cmd.Parameters.AddWithValue("@birimAdi", birimAdi);
                                cmd.Parameters.AddWithValue("@subeKodu", subeKodu);
                                cmd.Parameters.AddWithValue("@kdvDahil", kdvDahilmi.ToString());
                                cmd.Parameters.AddWithValue("@musteriKodu", musteriKodu);
                                cmd.Parameters.AddWithValue("@baslangic", baslangicTarihi.ToString("dd-MM-yyyy  00:00:00"));
                                cmd.Parameters.AddWithValue("@bitis", bitisTarihi.ToString("dd-MM-yyyy  23:59:29"));
                                cmd.Parameters.AddWithValue("@tipi", tipi.ToString());
                                cmd.Parameters.AddWithValue("@dovizTipi", dovizTipi);
                                cmd.ExecuteNonQuery();

                                baglanti.Close();
                            }
                            catch
                            {
                                // If the day-first update also fails, the error is dropped and
                                // nothing is reported.
                                baglanti.Close();
                            }
                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                baglanti.Close();
                // Shows the SqlException together with the last SQL text that was built. The inner
                // blocks catch their own errors, so this handler gets only what escapes them.
                clsDiger.sqlExceptionGoster(ex, komut, "Stok fiyat listesi kaydet", "clsDevir");
            }
        }

        /// <summary>
        /// Returns true when some row matches every key column as well as FIYAT and OZELKOD. If the
        /// query throws a SqlException, the result comes from stokFiyatiVarmiTurkceTarihFormati
        /// instead. Exceptions of other types reach the caller.
        /// </summary>
        public bool stokFiyatiVarmi(string stokKodu, string birimler, string subeKodu, int kdvDahilmi, string musteriKodu, DateTime baslangicTarihi, DateTime bitisTarihi, int tipi, string dovizTipi, string siraNo, float fiyat, string ozelKod)
        {
            bool cevap = false;
            SqlConnection baglanti = new SqlConnection(frmGiris.connString);
            try
            {
                baglanti.Open();
                // Unlike stokFiyatKaydiVarmi, this count also filters on FIYAT. A row with the
                // same keys but a different price gives false here.
                string sorgu = "SELECT COUNT(*) AS SONUC FROM STOK_FIYAT_LISTELERI WHERE STOKKODU=@stokKodu AND BIRIMLER=@birimler AND SUBEKODU=@subeKodu AND KDVDAHIL=@kdvDahil AND MUSTERIKODU=@musteriKodu AND BASLANGICTARIHI=@baslangic AND BITISTARIHI=@bitis AND TIPI=@tipi AND DOVIZTIPI=@dovizTipi AND SIRANO=@siraNo AND FIYAT=@fiyat AND OZELKOD=@ozelKod";
                SqlCommand komut = new SqlCommand(sorgu, baglanti);
                komut.Parameters.AddWithValue("@stokKodu", stokKodu);
                komut.Parameters.AddWithValue("@birimler", birimler);
                komut.Parameters.AddWithValue("@subeKodu", subeKodu);
                komut.Parameters.AddWithValue("@kdvDahil", kdvDahilmi.ToString());
                komut.Parameters.AddWithValue("@musteriKodu", musteriKodu);
                komut.Parameters.AddWithValue("@baslangic", string.Format("{0:yyyy-MM-dd 00:00:00}", baslangicTarihi));
                // The end time is 23:59:29, the one fiyatListesiKaydet's insert writes.
                komut.Parameters.AddWithValue("@bitis", string.Format("{0:yyyy-MM-dd 23:59:29}", bitisTarihi));
                komut.Parameters.AddWithValue("@tipi", tipi.ToString());
                komut.Parameters.AddWithValue("@dovizTipi", dovizTipi);
                komut.Parameters.AddWithValue("@siraNo", siraNo);
                komut.Parameters.AddWithValue("@fiyat", fiyat.ToString().Replace(",", "."));
                komut.Parameters.AddWithValue("@ozelKod", ozelKod);

                SqlDataReader oku = komut.ExecuteReader();
                if (oku.Read())
                {
                    // The count is read as text, so any non-zero value, whether 1 or 3, gives
                    // true.
                    if (oku["SONUC"].ToString() != "0")
                    {
                        cevap = true;
                    }
                }
               
                oku.Close();
                baglanti.Close();
            }
            catch (SqlException)
            {
                baglanti.Close();
                // The fallback has no OZELKOD filter. A row whose special code differs can make
                // the answer true, and if the fallback also fails the answer is false.
                cevap = stokFiyatiVarmiTurkceTarihFormati(stokKodu, birimler, subeKodu, kdvDahilmi, musteriKodu, baslangicTarihi, bitisTarihi, tipi, dovizTipi, siraNo, fiyat);
            }

            return cevap;
        }

        /// <summary>
        /// The same count as stokFiyatiVarmi, but the dates are sent as day-first strings and
        /// OZELKOD is left out. A SqlException yields false.
        /// </summary>
        public bool stokFiyatiVarmiTurkceTarihFormati(string stokKodu, string birimler, string subeKodu, int kdvDahilmi, string musteriKodu, DateTime baslangicTarihi, DateTime bitisTarihi, int tipi, string dovizTipi, string siraNo, float fiyat)
        {
            bool cevap = false;
            SqlConnection baglanti = new SqlConnection(frmGiris.connString);
            try
            {
                baglanti.Open();
                string sorgu = "SELECT COUNT(*) AS SONUC FROM STOK_FIYAT_LISTELERI WHERE STOKKODU=@stokKodu AND BIRIMLER=@birimler AND SUBEKODU=@subeKodu AND KDVDAHIL=@kdvDahil AND MUSTERIKODU=@musteriKodu AND BASLANGICTARIHI=@baslangic AND BITISTARIHI=@bitis AND TIPI=@tipi AND DOVIZTIPI=@dovizTipi AND SIRANO=@siraNo AND FIYAT=@fiyat";
                SqlCommand komut = new SqlCommand(sorgu, baglanti);
                komut.Parameters.AddWithValue("@stokKodu", stokKodu);
                komut.Parameters.AddWithValue("@birimler", birimler);
                komut.Parameters.AddWithValue("@subeKodu", subeKodu);
                komut.Parameters.AddWithValue("@kdvDahil", kdvDahilmi.ToString());
                komut.Parameters.AddWithValue("@musteriKodu", musteriKodu);
                // The start date is sent without a time part, although the end date keeps
                // 23:59:29. This comparison therefore uses a different text from the insert's
                // "00:00:00" start.
                komut.Parameters.AddWithValue("@baslangic", string.Format("{0:dd-MM-yyyy}", baslangicTarihi));
                komut.Parameters.AddWithValue("@bitis", string.Format("{0:dd-MM-yyyy 23:59:29}", bitisTarihi));
                komut.Parameters.AddWithValue("@tipi", tipi.ToString());
                komut.Parameters.AddWithValue("@dovizTipi", dovizTipi);
                komut.Parameters.AddWithValue("@siraNo", siraNo);
                komut.Parameters.AddWithValue("@fiyat", fiyat.ToString().Replace(",", "."));

                SqlDataReader oku = komut.ExecuteReader();
                if (oku.Read())
                {
                    if (oku["SONUC"].ToString() != "0")
                    {
                        cevap = true;
                    }
                }
               
                baglanti.Close();
            }
            catch (SqlException)
            {
                baglanti.Close();
            }

            return cevap;
        }

        /// <summary>
        /// Returns true when a price row exists for the key columns and OZELKOD, whatever its
        /// price. Year-first date text is tried first, then day-first.
        /// </summary>
        private bool stokFiyatKaydiVarmi(string stokKodu, string birimler, string subeKodu, int kdvDahilmi, string musteriKodu, DateTime baslangicTarihi, DateTime bitisTarihi, int tipi, string dovizTipi, string siraNo, string ozelKod)
        {
            // The day-first layout is tried only if the year-first query throws a SqlException. If
            // the first query succeeds with a count of zero, the method returns false straight
            // away.
            foreach (string bicim in new string[] { "yyyy-MM-dd", "dd-MM-yyyy" })
            {
                // Each attempt gets a fresh connection, which the finally block closes whether the
                // attempt returns, throws or falls through to the next layout.
                SqlConnection baglanti = new SqlConnection(frmGiris.connString);
                try
                {
                    baglanti.Open();
                    SqlCommand komut = new SqlCommand("SELECT COUNT(*) FROM STOK_FIYAT_LISTELERI WHERE STOKKODU=@stokKodu AND BIRIMLER=@birimler AND SUBEKODU=@subeKodu AND KDVDAHIL=@kdvDahil AND MUSTERIKODU=@musteriKodu AND BASLANGICTARIHI=@baslangic AND BITISTARIHI=@bitis AND TIPI=@tipi AND DOVIZTIPI=@dovizTipi AND SIRANO=@siraNo AND OZELKOD=@ozelKod", baglanti);
                    komut.Parameters.AddWithValue("@stokKodu", stokKodu);
                    komut.Parameters.AddWithValue("@birimler", birimler);
                    komut.Parameters.AddWithValue("@subeKodu", subeKodu);
                    komut.Parameters.AddWithValue("@kdvDahil", kdvDahilmi.ToString());
                    komut.Parameters.AddWithValue("@musteriKodu", musteriKodu);
                    komut.Parameters.AddWithValue("@baslangic", baslangicTarihi.ToString(bicim + " 00:00:00"));
                    komut.Parameters.AddWithValue("@bitis", bitisTarihi.ToString(bicim + " 23:59:29"));
                    komut.Parameters.AddWithValue("@tipi", tipi.ToString());
                    komut.Parameters.AddWithValue("@dovizTipi", dovizTipi);
                    komut.Parameters.AddWithValue("@siraNo", siraNo);
                    komut.Parameters.AddWithValue("@ozelKod", ozelKod);
                    // ExecuteScalar returns the single COUNT value. Any count above zero means the
                    // row exists, and finally still closes the connection after this return.
                    return Convert.ToInt32(komut.ExecuteScalar()) != 0;
                }
                catch (SqlException)
                {
                }
                finally
                {
                    baglanti.Close();
                }
            }
            // False is reached only when both layouts threw a SqlException. The caller then treats
            // the row as missing and takes the insert path.
            return false;
        }

        /// <summary>
        /// Runs the given SQL text as it is, with no parameters. Any values must already be in the
        /// string.
        /// </summary>
        public void SQLCalistir(string sql, int mesajCiksinmi, string gelenForm)
        {
            SqlConnection baglanti = new SqlConnection(frmGiris.connString);
            try
            {

                baglanti.Open();

                SqlCommand komut = new SqlCommand(sql, baglanti);
                komut.ExecuteNonQuery();

                baglanti.Close();


                // The confirmation box appears only after the command succeeds and only when
                // mesajCiksinmi is 1. Any other value stays silent.
                if (mesajCiksinmi == 1)
                {
                    MessageBox.Show("İşlem Yapıldı", "ONAY", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (SqlException ex)
            {
                baglanti.Close();
                // The failing SQL, the class name and the calling form's name are passed to
                // clsDiger.sqlExceptionGoster. This order differs from the one fiyatListesiKaydet
                // uses.
                clsDiger.sqlExceptionGoster(ex, sql, "clsDevir", gelenForm);
            }
        }

        /// <summary>
        /// Private overload for parameterised statements. It behaves the same way: optional
        /// confirmation on success and a SqlException report with the SQL text.
        /// </summary>
        private void SQLCalistir(string sql, int mesajCiksinmi, string gelenForm, params SqlParameter[] parametreler)
        {
            SqlConnection baglanti = new SqlConnection(frmGiris.connString);
            try
            {
                baglanti.Open();

                SqlCommand komut = new SqlCommand(sql, baglanti);
                // A SqlParameter can belong to only one command's collection at a time, so callers
                // build new parameter objects for each call.
                komut.Parameters.AddRange(parametreler);
                komut.ExecuteNonQuery();

                baglanti.Close();

                if (mesajCiksinmi == 1)
                {
                    MessageBox.Show("İşlem Yapıldı", "ONAY", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (SqlException ex)
            {
                baglanti.Close();
                clsDiger.sqlExceptionGoster(ex, sql, "clsDevir", gelenForm);
            }
        }
        #endregion

        /// <summary>
        /// Adds one barcode row. DESI is written only when barkod is empty, and a non-empty or null
        /// barkod gets a row without DESI.
        /// </summary>
        public void barkodKaydetYeniLogo(string barkod, string stokKodu, string birimAdi, float desi)
        {
            // SQLCalistir already handles SqlException. Any other exception that reaches this try
            // is dropped silently.
            try
            {
                string sql = "";
                // Only the exact empty string takes this branch. A null barkod is not equal to ""
                // and goes to the else branch.
                if (barkod == "")
                {
                     sql = "INSERT INTO BARKODLAR (BARKOD,STOKKODU,BIRIMADI,DESI) VALUES (@barkod,@stokKodu,@birimAdi,@desi)";
                    // A null stokKodu or birimAdi is sent as DBNull. Here BARKOD is the empty
                    // string rather than NULL, and desi goes as text with a dot, for example 1,5
                    // becomes "1.5".
                    SQLCalistir(sql, 0, "barkodKaydetYeni",
                        new SqlParameter("@barkod", (object)barkod ?? DBNull.Value),
                        new SqlParameter("@stokKodu", (object)stokKodu ?? DBNull.Value),
                        new SqlParameter("@birimAdi", (object)birimAdi ?? DBNull.Value),
                        new SqlParameter("@desi", desi.ToString().Replace(",", ".")));
                }
                else
                {
                    // A null barkod reaches this branch, and the ?? turns it into DBNull, so the
                    // row is stored with a NULL BARKOD.
                    sql = "INSERT INTO BARKODLAR (BARKOD,STOKKODU,BIRIMADI) VALUES (@barkod,@stokKodu,@birimAdi)";
                    SQLCalistir(sql, 0, "barkodKaydetYeni",
                        new SqlParameter("@barkod", (object)barkod ?? DBNull.Value),
                        new SqlParameter("@stokKodu", (object)stokKodu ?? DBNull.Value),
                        new SqlParameter("@birimAdi", (object)birimAdi ?? DBNull.Value));
                }
            }
            catch
            {
            }
        }
    }
}
