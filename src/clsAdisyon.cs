using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;


namespace Norvelia
{
    /// <summary>
    /// Holds no state of its own apart from the helper field below, so separate instances behave
    /// alike; uretimSonuKaydi relies on that by creating a throwaway instance for a unit lookup.
    /// Each call opens and closes its own connection, and the upsert methods read and then write in
    /// separate round trips without a transaction.
    /// </summary>
    class clsAdisyon
    {
        /// <summary>
        /// Shared helper used by both master save methods for KALEMADEDI and ZAMAN, and by
        /// adisyonGuncelle to run raw DELETE statements. It is created once per clsAdisyon
        /// instance, when the instance is constructed.
        /// </summary>
        private clsFaturaTek clsFaturaTek = new clsFaturaTek();
        #region KASADEVIR
        /// <summary>
        /// Kasa Devrini kaydeder
        /// </summary>
        /// <param name="kasaKodu"></param>
        /// <param name="devirEdenPlasiyerKodu"></param>
        /// <param name="devirAlanPlasiyerKodu"></param>
        /// <param name="acilisTarihi"></param>
        /// <param name="kapanisTarihi"></param>
        /// <param name="kasaBakiye"></param>
        public void kasaDevirKaydet(string kasaKodu, string devirEdenPlasiyerKodu, string devirAlanPlasiyerKodu, DateTime acilisTarihi,
            DateTime kapanisTarihi, float kasaBakiye)
        {
            // The connection only brackets the work: the adapter below is handed the connection
            // string rather than conn, so Fill and Update open and close their own connection. Any
            // failure, including a constraint violation on insert, lands in the catch, which
            // closes conn and shows the error box without rethrowing.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                SqlDataAdapter da;
                DataSet ds;
                DataTable dt;
                DataRow dr;
                SqlCommandBuilder cb;
                {
                    // Unlike the other insert paths here, which fill with 'WHERE 1=0' to fetch
                    // only the schema, this reads every existing shift row into memory before
                    // adding one; the existing rows stay Unchanged, so Update sends only the new
                    // row's INSERT.
                    da = new SqlDataAdapter("SELECT * FROM KASAVARDIYA", frmGiris.connString);
                    ds = new DataSet("Norvelia");
                    // FillSchema runs first so the DataTable gets column types, lengths and the
                    // primary key before any data arrives; NewRow then produces a row with exactly
                    // the database's columns, and SqlCommandBuilder can derive its commands from
                    // that metadata.
                    da.FillSchema(ds, SchemaType.Source, "KASAVARDIYA");
                    da.Fill(ds, "KASAVARDIYA");
                    dt = ds.Tables["KASAVARDIYA"];
                    // The new row starts Detached; columns not assigned below stay DBNull and are
                    // sent as NULL by the generated INSERT, and Rows.Add at the next step marks it
                    // Added so Update will insert it.
                    dr = dt.NewRow();
                    dr["KASAKODU"] = kasaKodu;
                    dr["DEVIREDENPLASIYERKODU"] = devirEdenPlasiyerKodu;
                    dr["DEVIRALANPLASIYERKODU"] = devirAlanPlasiyerKodu;
                    dr["ACILISTARIHI"] = acilisTarihi;
                    dr["KAPANISTARIHI"] = kapanisTarihi;
                    // kasaBakiye is a float, so the balance carries float precision (about seven
                    // significant digits) into BAKIYE; 12345.67 survives, while 1234567.89 is
                    // already rounded to 1234567.875 inside the float.
                    dr["BAKIYE"] = kasaBakiye;
                    dt.Rows.Add(dr);
                    // The builder must exist before Update: it registers with the adapter and
                    // generates the INSERT from the SELECT text and schema; without it Update
                    // throws InvalidOperationException for the Added row.
                    cb = new SqlCommandBuilder(da);
                    da.Update(ds, "KASAVARDIYA");
                    // Shown only after Update returns, so the confirmation means the row reached
                    // the database.
                    MessageBox.Show("Kayıt Tamamlandı.", "...:::Bilgilendirme:::...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    conn.Close();
                }
            }
            catch
            {
                // Every exception type is caught here, so callers get no signal of failure beyond
                // the message box; Close on an already closed connection is allowed, so this works
                // whether Open failed or a later step did.
                conn.Close();
                MessageBox.Show("Hata Oldu Kasavardiya.", "...:::Dikkat:::...", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

       
        /// <summary>
        /// Invoice master table name. These four fields are public and static, so assigning one
        /// redirects every method of every instance that concatenates it into SQL from that moment
        /// on; they are read at call time, not captured.
        /// </summary>
        public static string tabloMaster = "FATURAMASTER2";
        /// <summary>
        /// Dispatch-note master table; read by irsaliyeMasterVarmi, irsaliyeMasteridBul,
        /// irsaliyeMasterKaydet and the cleanup in adisyonGuncelle.
        /// </summary>
        public static string tabloMasterIrsaliye = "IRSALIYEMASTER2";
        /// <summary>
        /// Customer ledger table. The masaAdisyon* methods name CARIHAREKETLER2 literally in their
        /// SQL and do not read this field, so changing it does not move those queries.
        /// </summary>
        public static string tabloCariHareketler = "CARIHAREKETLER2";
        /// <summary>
        /// Detail (stock movement) line table that almost every sum, count and insert in this class
        /// targets; stokHareketGormusmu instead reads STOKHAR by name.
        /// </summary>
        public static string tabloDetay = "STOKHAR2";


        #endregion
/// <summary>
/// Döviz Toplamını Hesaplar
/// </summary>
/// <param name="musteriKodu"></param>
/// <param name="evrakSeri"></param>
/// <param name="evrakSira"></param>
/// <param name="evrakTipi"></param>
/// <returns></returns>
        public float dovizToplamHesapla(string musteriKodu, string evrakSeri, string evrakSira,string evrakTipi)
        {
            // Sums DOVIZTUTARI over the document's STOK lines that are neither cancelled nor
            // ADS-cancelled and are NORMAL; each of the four arguments narrows the filter, so a
            // wrong customer code or document type yields 0 rather than an error.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                // A row whose ADSSTOKIPTAL is NULL counts as not cancelled, the same as 0;
                // SATIRTIPI='STOK' leaves any other line type out of the currency total.
                string SQL = "SELECT SUM(DOVIZTUTARI) AS TOPLAM FROM " + tabloDetay + " WHERE SATIRTIPI='STOK' AND EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0) AND MUSTERIKODU=@MUSTERIKODU AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE='NORMAL'";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                // SUM without GROUP BY always returns exactly one row, so Read succeeds; when no
                // line matches, SUM yields NULL, DBNull.ToString() gives an empty string, and that
                // case becomes 0 below. The else branch is only a fallback for a read that returns
                // no row.
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        // The column value is turned into text in the current culture and parsed
                        // back in the current culture, so the decimal separator round-trips; the
                        // result is narrowed to float precision.
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }
/// <summary>
/// İşlemin toplam Tutarını roundlarıyla birlikte verir
/// </summary>
/// <param name="evrakSeri"></param>
/// <param name="evrakSira"></param>
/// <param name="evrakTipi"></param>
/// <param name="musteriKodu"></param>
/// <returns></returns>
        public float iskontosuzGenelToplam(string evrakSeri, string evrakSira, string evrakTipi, string musteriKodu)
        {
            // Rebuilds the total before discounts: every non-cancelled NORMAL line of the document
            // (no SATIRTIPI filter, so non-stock lines count too) contributes its subtotal plus
            // its discount, plus VAT recomputed on its net amount.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                // Example line: ARATOPLAM 90, ISKONTOTOPLAMI 10, GENELTOPLAM 108, KDVTOPLAMI 18,
                // KDVORANI 20; the first SUM gives 100, the second gives (108-18)*20/100 = 18, so
                // TOPLAM is 118. If either SUM is NULL the addition is NULL and the method returns
                // 0.
                string SQL = "SELECT (SUM(ARATOPLAM+ISKONTOTOPLAMI) + SUM((GENELTOPLAM-KDVTOPLAMI)*KDVORANI/100)) AS TOPLAM FROM " + tabloDetay + " WHERE  EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0) AND MUSTERIKODU=@MUSTERIKODU AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE='NORMAL'";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }
/// <summary>
/// KDV Toplamını Gönderir
/// </summary>
/// <param name="musteriKodu"></param>
/// <param name="evrakSeri"></param>
/// <param name="evrakSira"></param>
/// <param name="evrakTipi"></param>
/// <param name="kdvDahilmi">0 veya 1</param>
/// <returns></returns>
        public float iskontosuzKdvToplami(string musteriKodu, string evrakSeri, string evrakSira, string evrakTipi,int kdvDahilmi)
        {
            // Returns the VAT total for the document's STOK lines, choosing the formula by
            // kdvDahilmi; only the value 1 switches formulas, any other value keeps the first.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();

                // Price-based VAT: FIYAT 50, KDVORANI 10 and MIKTAR 3 give 50*10*3/100 = 15 for
                // that line.
                string SQL = "SELECT SUM(FIYAT*KDVORANI*MIKTAR/100) AS TOPLAM FROM " + tabloDetay + " WHERE "+
                    " SATIRTIPI='STOK' AND EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0) AND MUSTERIKODU=@MUSTERIKODU AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE='NORMAL'";
                // With kdvDahilmi 1 the VAT is recomputed from each line's stored net amount
                // instead: GENELTOPLAM 165 and KDVTOPLAMI 15 at 10% give (165-15)*10/100 = 15.
                if (kdvDahilmi == 1)
                {
                    SQL = "SELECT SUM((GENELTOPLAM-KDVTOPLAMI)*KDVORANI/100) AS TOPLAM FROM " + tabloDetay + " WHERE "+
                    " SATIRTIPI='STOK' AND EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0) AND MUSTERIKODU=@MUSTERIKODU AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE='NORMAL'";
                }
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                SqlDataReader dr = cmd.ExecuteReader();
                
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }

        /// <summary>
        /// Ara Toplamı Hesaplar
        /// </summary>
        /// <param name="musteriKodu"></param>
        /// <param name="evrakSeri"></param>
        /// <param name="evrakSira"></param>
        /// <param name="evrakTipi"></param>
        /// <returns></returns>
        public float iskontosuzAraToplamHesapla(string musteriKodu, string evrakSeri, string evrakSira,string evrakTipi)
        {
            // Sums ARATOPLAM plus ISKONTOTOPLAMI, each line's subtotal with its discount added
            // back: 90 + 10 gives 100 for such a line. No SATIRTIPI filter applies, and a row
            // where either column is NULL yields NULL for that row, which SUM then skips.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT SUM(ARATOPLAM+ISKONTOTOPLAMI) AS TOPLAM FROM " + tabloDetay + " WHERE  EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0) AND MUSTERIKODU=@MUSTERIKODU AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE='NORMAL'";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }

        public float iskontoMHesapla(string musteriKodu, string evrakSeri, string evrakSira, string evrakTipi)
        {
            return 0;
        }


        /// <summary>
        /// Ara Toplamı Hesaplar
        /// </summary>
        /// <param name="musteriKodu"></param>
        /// <param name="evrakSeri"></param>
        /// <param name="evrakSira"></param>
        /// <param name="evrakTipi"></param>
        /// <returns></returns>
        public float araToplamHesapla(string musteriKodu, string evrakSeri, string evrakSira, string evrakTipi)
        {
            // Plain sum of ARATOPLAM over all NORMAL, non-cancelled lines of the document, any
            // SATIRTIPI; araToplamFatura computes the same figure limited to STOK lines.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT SUM(ARATOPLAM) AS TOPLAM FROM " + tabloDetay + " WHERE  EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0) AND MUSTERIKODU=@MUSTERIKODU AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE='NORMAL'";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }


        /// <summary>
        /// FaturaMaster Id sini Bulur
        /// </summary>
        /// <param name="evrakSeri"></param>
        /// <param name="evrakSira"></param>
        /// <param name="evrakTipi"></param>
        /// <param name="musteriKodu"></param>
        /// <param name="tipi"></param>
        /// <returns></returns>
        public string faturaMasteridBul(string evrakSeri, string evrakSira, string evrakTipi, string musteriKodu, string tipi)
        {
            // Parameter order here is (seri, sira, evrakTipi, musteriKodu, tipi), which differs
            // from faturaMasterVarmi's; faturaMasterKaydet passes them in this order. ret stays
            // empty unless a row is read, and with several matches the first row the server
            // returns wins.
            string ret = "";
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                // Matches one master by series, sequence, customer, document type, TIPI and
                // NORMAL; there is no IPTAL filter, so a cancelled master is found as well.
                string SQL = "SELECT ID FROM " + tabloMaster + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND MUSTERIKODU=@MUSTERIKODU AND EVRAKTIPI=@EVRAKTIPI AND TIPI=@TIPI AND NORMALIADE='NORMAL'";

                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                cmd.Parameters.AddWithValue("@TIPI", tipi);
                SqlDataReader ds = cmd.ExecuteReader();

                if (ds.Read())
                {
                    ret = ds["ID"].ToString();
                }
                ds.Close();
                conn.Close();
            }
            catch
            {
                // The error box names the lookup, and the method still returns ret, so callers see
                // the same empty string they get for no match unless the read had already set it.
                MessageBox.Show("FATURAMASTER ID Bulma hatası");
            }
            return ret;
        }

      /// <summary>
        /// Faturamaster ın varlığını kontrol eder
      /// </summary>
      /// <param name="evrakSeri"></param>
      /// <param name="evrakSira"></param>
      /// <param name="musteriKodu"></param>
      /// <param name="tipi"></param>
      /// <param name="evrakTipi"></param>
      /// <returns></returns>
        public bool faturaMasterVarmi(string evrakSeri, string evrakSira, string musteriKodu, string tipi,string evrakTipi)
        {
            // Counts matching masters and reports whether any exist; faturaMasterKaydet calls it
            // to choose between insert and update. Its filters mirror faturaMasteridBul's,
            // including NORMAL, but the argument order differs.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            bool ret = false;
            int sayi = 0;
            try
            {
                conn.Open();
                string SQL = "SELECT COUNT(*) AS SAYI FROM " + tabloMaster + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND TIPI=@TIPI AND MUSTERIKODU=@MUSTERIKODU AND NORMALIADE='NORMAL' AND EVRAKTIPI=@EVRAKTIPI";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@TIPI", tipi);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                SqlDataReader dr = cmd.ExecuteReader();
                // COUNT(*) always yields one row, so sayi takes the server's count; it stays 0
                // only if Read returns nothing.
                if (dr.Read())
                {
                    sayi = int.Parse(dr["SAYI"].ToString());
                }
                if (sayi > 0)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }

                conn.Close();
            }
            catch (SqlException x)
            {
                conn.Close();
                ret = false;
                MessageBox.Show("faturamaster Varmı Hatası" + x.Message);
            }
            return ret;
        }
        public bool irsaliyeMasterVarmi(string evrakSeri, string evrakSira, string musteriKodu, string tipi)
        {
            // Dispatch-note counterpart of faturaMasterVarmi: matches on series, sequence, TIPI,
            // NORMAL and a fixed EVRAKTIPI of 'FATURA'.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            bool ret = false;
            int sayi = 0;
            try
            {
                conn.Open();
                string SQL = "SELECT COUNT(*) AS SAYI FROM " + tabloMasterIrsaliye + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND TIPI=@TIPI AND NORMALIADE='NORMAL' AND EVRAKTIPI='FATURA'";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@TIPI", tipi);
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    sayi = int.Parse(dr["SAYI"].ToString());
                }
                if (sayi > 0)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }

                conn.Close();
            }
            catch (SqlException x)
            {
                conn.Close();
                ret = false;
                MessageBox.Show("irsaliyemaster Varmı Hatası" + x.Message);
            }
            return ret;
        }

        /// <summary>
        /// İrsaliyeMaster Bulunurken Kullanılan Method
        /// </summary>
        /// <param name="evrakSeri"></param>
        /// <param name="evrakSira"></param>
        /// <param name="musteriKodu"></param>
        /// <param name="tipi"></param>
        /// <param name="evrakTipi"></param>
        /// <returns></returns>
        public string irsaliyeMasteridBul(string evrakSeri, string evrakSira, string musteriKodu, string tipi, string evrakTipi)
        {
            // Returns the ID of the dispatch master as text, or an empty string. Its filter adds
            // MUSTERIKODU and the caller's evrakTipi to the conditions irsaliyeMasterVarmi checks.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            string ret = "";
            
            try
            {
                conn.Open();
                string SQL = "SELECT ID FROM " + tabloMasterIrsaliye + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND MUSTERIKODU=@MUSTERIKODU AND TIPI=@TIPI AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE='NORMAL'";

                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd.Parameters.AddWithValue("@TIPI", tipi);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                SqlDataReader dr = cmd.ExecuteReader();

                if (dr.Read())
                {
                    ret = dr["ID"].ToString();
                }
                dr.Close();
                conn.Close();
            }
            catch
            {
                // Shows a fixed message instead of the exception text, then returns whatever ret
                // holds.
                MessageBox.Show("IRSALIYEMASTER ID Bulma hatası");
            }
            return ret;
        }




/// <summary>
/// İrsaliyeMaster ı kaydeder
/// </summary>
/// <param name="evrakSeri"></param>
/// <param name="evrakSira"></param>
/// <param name="musteriKodu"></param>
/// <param name="tipi"></param>
/// <param name="fisNo"></param>
/// <param name="tarih"></param>
/// <param name="araToplam"></param>
/// <param name="iskontomToplam"></param>
/// <param name="evrakIskontosuToplami"></param>
/// <param name="uruniskontoToplam"></param>
/// <param name="kdvTutar"></param>
/// <param name="odemeTarihi"></param>
/// <param name="iskontosuzAraToplam"></param>
/// <param name="malfazlasıKdv"></param>
/// <param name="genelToplam"></param>
/// <param name="iskontosuzKdvTutari"></param>
/// <param name="iskontosuzGenelToplam"></param>
/// <param name="aciklama"></param>
/// <param name="dovizTipi"></param>
/// <param name="dovizKuru"></param>
/// <param name="dovizTutari"></param>
/// <param name="aktarildi"></param>
/// <param name="iptal"></param>
/// <param name="kdv1"></param>
/// <param name="kdv2"></param>
/// <param name="kdv3"></param>
/// <param name="kdv4"></param>
/// <param name="kdv5"></param>
/// <param name="kdv1Toplam"></param>
/// <param name="kdv2Toplam"></param>
/// <param name="kdv3Toplam"></param>
/// <param name="kdv4Toplam"></param>
/// <param name="kdv5Toplam"></param>
/// <param name="evrakTipi"></param>
/// <param name="plasiyerKodu"></param>
/// <param name="depoKodu"></param>
/// <param name="iskonto1"></param>
/// <param name="iskonto2"></param>
/// <param name="iskonto3"></param>
/// <param name="iskonto1Toplam"></param>
/// <param name="iskonto2Toplam"></param>
/// <param name="iskonto3Toplam"></param>
/// <param name="SHaraToplam"></param>
/// <param name="SHkdvTutar"></param>
/// <param name="SHgenelToplam"></param>
/// <param name="irsaliyeSeri"></param>
/// <param name="irsaliyeNo"></param>
/// <param name="kdvDahilMi"></param>
        public void irsaliyeMasterKaydet(string evrakSeri, string evrakSira, string musteriKodu, 
            string tipi, string fisNo, DateTime tarih,
            float araToplam, float iskontomToplam, 
            float evrakIskontosuToplami, float uruniskontoToplam,
            float kdvTutar, DateTime odemeTarihi, float iskontosuzAraToplam,
            float malfazlasıKdv, float genelToplam, float iskontosuzKdvTutari,
            float iskontosuzGenelToplam, string aciklama, string dovizTipi, 
            float dovizKuru, float dovizTutari, int aktarildi, int iptal, 
            float kdv1, float kdv2, float kdv3, float kdv4, float kdv5, 
            float kdv1Toplam, float kdv2Toplam, float kdv3Toplam, float kdv4Toplam, 
            float kdv5Toplam, string evrakTipi, string plasiyerKodu,
            string depoKodu, float iskonto1, float iskonto2,
            float iskonto3, float iskonto1Toplam, float iskonto2Toplam,
            float iskonto3Toplam, float SHaraToplam, float SHkdvTutar,
            float SHgenelToplam,string irsaliyeSeri,string irsaliyeNo,
            int kdvDahilMi)
        {
            // Upserts one dispatch master: irsaliyeMasterVarmi picks the insert path or the
            // update-by-ID path, and both write the same column set from the arguments. Only
            // SqlException is caught; other exceptions reach the caller.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                // Insert path. conn is opened here only to be closed later; the adapter below
                // works on its own connection built from the connection string.
                if (!irsaliyeMasterVarmi(evrakSeri, evrakSira, musteriKodu, tipi))
                {
                    conn.Open();
                    SqlDataAdapter da;
                    DataSet ds;
                    DataTable dt;
                    DataRow dr;
                    SqlCommandBuilder cb;
                    // 'where 1=0' returns no rows, so Fill only creates the empty table;
                    // FillSchema still supplies the columns and key the builder needs for the
                    // INSERT.
                    da = new SqlDataAdapter("SELECT * FROM " + tabloMasterIrsaliye + " where 1=0", frmGiris.connString);
                    ds = new DataSet("Norvelia");
                    da.FillSchema(ds, SchemaType.Source, tabloMasterIrsaliye);
                    da.Fill(ds, tabloMasterIrsaliye);
                    dt = ds.Tables[tabloMasterIrsaliye];
                    dr = dt.NewRow();
                    dr["EVRAKSERI"] = evrakSeri;
                    dr["EVRAKSIRA"] = evrakSira;
                    dr["MUSTERIKODU"] = musteriKodu;
                    dr["TIPI"] = tipi;
                    dr["FISNO"] = fisNo;
                    dr["TARIH"] = tarih;
                    dr["ODEMETARIHI"] = odemeTarihi;
                    dr["MALFAZLASIKDV"] = malfazlasıKdv;
                    dr["MUSTERIISKONTOTOPLAMI"] = iskontomToplam;
                    dr["EVRAKISKONTOTOPLAMI"] = evrakIskontosuToplami;
                    dr["URUNISKONTOSUTOPLAMI"] = uruniskontoToplam;
                    dr["KDVTUTARI"] = kdvTutar;

                    dr["ARATOPLAM"] = araToplam;
                    dr["KDVTUTARI"] = kdvTutar;
                    dr["GENELTOPLAM"] = genelToplam;
                    dr["ISKONTOSUZARATOPLAM"] = iskontosuzAraToplam;
                    dr["ISKONTOSUZKDVTUTARI"] = iskontosuzKdvTutari;
                    dr["ISKONTOSUZGENELTOPLAM"] = iskontosuzGenelToplam;
                    dr["DOVIZTIPI"] = dovizTipi;
                    dr["DOVIZKURU"] = dovizKuru;
                    dr["DOVIZTUTARI"] = dovizTutari;
                    dr["AKTARILDI"] = aktarildi;
                    dr["IPTAL"] = iptal;

                    // The five KDVn and KDVnTOPLAM pairs hold up to five VAT rates and the VAT
                    // collected at each, stored as given; nothing here reconciles them with
                    // kdvTutar.
                    dr["KDV1"] = kdv1;
                    dr["KDV2"] = kdv2;
                    dr["KDV3"] = kdv3;
                    dr["KDV4"] = kdv4;
                    dr["KDV5"] = kdv5;

                    dr["KDV1TOPLAM"] = kdv1Toplam;
                    dr["KDV2TOPLAM"] = kdv2Toplam;
                    dr["KDV3TOPLAM"] = kdv3Toplam;
                    dr["KDV4TOPLAM"] = kdv4Toplam;
                    dr["KDV5TOPLAM"] = kdv5Toplam;

                    dr["EVRAKTIPI"] = evrakTipi;
                    // NORMALIADE is always 'NORMAL' on this table, while faturaMasterKaydet takes
                    // the value from its caller.
                    dr["NORMALIADE"] = "NORMAL";
                    dr["PLASIYERKODU"] = plasiyerKodu;
                    dr["DEPOKODU"] = depoKodu;
                    dr["ODEMETIPI"] = "ACIK";

                    // Three document-level discount rates and their amounts, again stored exactly
                    // as the caller computed them.
                    dr["ISKONTO1"] = iskonto1;
                    dr["ISKONTO2"] = iskonto2;
                    dr["ISKONTO3"] = iskonto3;
                    dr["ISKONTO1TOPLAM"] = iskonto1Toplam;
                    dr["ISKONTO2TOPLAM"] = iskonto2Toplam;
                    dr["ISKONTO3TOPLAM"] = iskonto3Toplam;
                    // ADRESNO and SEVKMUSTERIKODU get fixed values on every save; the caller
                    // cannot set them.
                    dr["ADRESNO"] = 0;
                    dr["SHARATOPLAM"] = SHaraToplam;
                    dr["SHKDVTUTARI"] = SHkdvTutar;
                    dr["SHGENELTOPLAM"] = SHgenelToplam;
                    // KALEMADEDI is counted by clsFaturaTek.kalemAdedi over tabloDetay for this
                    // series and sequence with 'SATIS' and 'NORMAL' fixed, so it reflects only
                    // detail lines already saved when this runs; lines added afterwards count only
                    // after the master is saved again.
                    dr["KALEMADEDI"] = clsFaturaTek.kalemAdedi(tabloDetay, evrakSeri, evrakSira, "SATIS", evrakTipi, "NORMAL");
                    // TESLIMTARIHI takes today's date as a short date string, not the tarih
                    // argument.
                    dr["TESLIMTARIHI"] = DateTime.Today.ToShortDateString();
                    dr["KDVDAHILMI"] = kdvDahilMi;
                    // ZAMAN is stamped at save time through clsFaturaTek.TimeStamp, so each update
                    // refreshes it.
                    dr["ZAMAN"] = clsFaturaTek.TimeStamp(DateTime.Now);
                    dr["ODEMETIPI"] = "ACIK";
                    dr["SEVKMUSTERIKODU"] = "0";
                    dr["IRSALIYESERI"] = irsaliyeSeri;
                    dr["IRSALIYENO"] = irsaliyeNo;

                    dt.Rows.Add(dr);
                    // For inserts the builder needs only the table and columns; creating it before
                    // Update is what provides the InsertCommand.
                    cb = new SqlCommandBuilder(da);
                    da.Update(ds, tabloMasterIrsaliye);
                    conn.Close();
                }
                else if (irsaliyeMasterVarmi(evrakSeri, evrakSira, musteriKodu, tipi))
                {
                    string _id = "";
                    SqlDataAdapter da;
                    DataSet ds;
                    DataTable dt;
                    DataRow dr;
                    SqlCommandBuilder cb;

                    // The ID is looked up with tipi and evrakTipi as given, so the row found
                    // matches the caller's arguments and not only the existence filter.
                    _id = irsaliyeMasteridBul(evrakSeri, evrakSira, musteriKodu,tipi,evrakTipi);
                    conn.Open();
                    // Filling by a parameterized ID keeps the DataTable to that one row, so the
                    // builder's UPDATE touches only it.
                    da = new SqlDataAdapter("SELECT * FROM " + tabloMasterIrsaliye + " WHERE ID=@ID", frmGiris.connString);
                    da.SelectCommand.Parameters.AddWithValue("@ID", _id);
                    ds = new DataSet("Norvelia");
                    da.FillSchema(ds, SchemaType.Source, tabloMasterIrsaliye);
                    da.Fill(ds, tabloMasterIrsaliye);
                    dt = ds.Tables[tabloMasterIrsaliye];
                    // Rows.Find searches on the primary key that FillSchema read from the table;
                    // the string ID is converted to the key column's type for the match.
                    dr = dt.Rows.Find(_id);
                    dr["EVRAKSERI"] = evrakSeri;
                    dr["EVRAKSIRA"] = evrakSira;
                    dr["MUSTERIKODU"] = musteriKodu;
                    dr["TIPI"] = tipi;
                    dr["FISNO"] = fisNo;
                    dr["TARIH"] = tarih;
                    dr["ODEMETARIHI"] = odemeTarihi;
                    dr["MALFAZLASIKDV"] = malfazlasıKdv;
                    dr["MUSTERIISKONTOTOPLAMI"] = iskontomToplam;
                    dr["EVRAKISKONTOTOPLAMI"] = evrakIskontosuToplami;
                    dr["URUNISKONTOSUTOPLAMI"] = uruniskontoToplam;
                    dr["KDVTUTARI"] = kdvTutar;

                    dr["ARATOPLAM"] = araToplam;
                    dr["KDVTUTARI"] = kdvTutar;
                    dr["GENELTOPLAM"] = genelToplam;
                    dr["ISKONTOSUZARATOPLAM"] = iskontosuzAraToplam;
                    dr["ISKONTOSUZKDVTUTARI"] = iskontosuzKdvTutari;
                    dr["ISKONTOSUZGENELTOPLAM"] = iskontosuzGenelToplam;
                    dr["DOVIZTIPI"] = dovizTipi;
                    dr["DOVIZKURU"] = dovizKuru;
                    dr["DOVIZTUTARI"] = dovizTutari;
                    dr["AKTARILDI"] = aktarildi;
                    dr["IPTAL"] = iptal;

                    dr["KDV1"] = kdv1;
                    dr["KDV2"] = kdv2;
                    dr["KDV3"] = kdv3;
                    dr["KDV4"] = kdv4;
                    dr["KDV5"] = kdv5;

                    dr["KDV1TOPLAM"] = kdv1Toplam;
                    dr["KDV2TOPLAM"] = kdv2Toplam;
                    dr["KDV3TOPLAM"] = kdv3Toplam;
                    dr["KDV4TOPLAM"] = kdv4Toplam;
                    dr["KDV5TOPLAM"] = kdv5Toplam;

                    dr["EVRAKTIPI"] = evrakTipi;
                    dr["NORMALIADE"] = "NORMAL";
                    dr["PLASIYERKODU"] = plasiyerKodu;
                    dr["DEPOKODU"] = depoKodu;
                    dr["ODEMETIPI"] = "ACIK";

                    dr["ISKONTO1"] = iskonto1;
                    dr["ISKONTO2"] = iskonto2;
                    dr["ISKONTO3"] = iskonto3;
                    dr["ISKONTO1TOPLAM"] = iskonto1Toplam;
                    dr["ISKONTO2TOPLAM"] = iskonto2Toplam;
                    dr["ISKONTO3TOPLAM"] = iskonto3Toplam;
                    dr["ADRESNO"] = 0;
                    dr["SHARATOPLAM"] = SHaraToplam;
                    dr["SHKDVTUTARI"] = SHkdvTutar;
                    dr["SHGENELTOPLAM"] = SHgenelToplam;
                    dr["KALEMADEDI"] = clsFaturaTek.kalemAdedi(tabloDetay, evrakSeri, evrakSira, "SATIS", evrakTipi, "NORMAL");
                    dr["TESLIMTARIHI"] = DateTime.Today.ToShortDateString();
                    dr["KDVDAHILMI"] = kdvDahilMi;
                    dr["ZAMAN"] = clsFaturaTek.TimeStamp(DateTime.Now);
                    dr["ODEMETIPI"] = "ACIK";
                    dr["SEVKMUSTERIKODU"] = "0";
                    dr["IRSALIYESERI"] = irsaliyeSeri;
                    dr["IRSALIYENO"] = irsaliyeNo;

                    // The builder's UPDATE compares the row's original values in its WHERE clause,
                    // so if another user changed the master between Fill and Update no row is
                    // affected and Update throws DBConcurrencyException, which is not a
                    // SqlException and propagates.
                    cb = new SqlCommandBuilder(da);
                    da.Update(ds, tabloMasterIrsaliye);
                    conn.Close();
                }
            }
            catch (SqlException x)
            {
                conn.Close();
                // The message prefixes the server's error text with the operation name.
                MessageBox.Show("IRSALIYEMASTER Kaydet" + x.Message);
            }
        }
              
        /// <summary>
        /// FaturaMaster ı kaydeder
        /// </summary>
        /// <param name="evrakSeri"></param>
        /// <param name="evrakSira"></param>
        /// <param name="musteriKodu"></param>
        /// <param name="tipi"></param>
        /// <param name="fisNo"></param>
        /// <param name="tarih"></param>
        /// <param name="araToplam"></param>
        /// <param name="iskontomToplam"></param>
        /// <param name="faturaiskontoToplam"></param>
        /// <param name="uruniskontoToplam"></param>
        /// <param name="kdvTutar"></param>
        /// <param name="odemeTarihi"></param>
        /// <param name="iskontosuzAraToplam"></param>
        /// <param name="malfazlasıKdv"></param>
        /// <param name="genelToplam"></param>
        /// <param name="iskontosuzKdvTutari"></param>
        /// <param name="iskontosuzGenelToplam"></param>
        /// <param name="aciklama"></param>
        /// <param name="dovizTipi"></param>
        /// <param name="dovizKuru"></param>
        /// <param name="dovizTutari"></param>
        /// <param name="aktarildi"></param>
        /// <param name="iptal"></param>
        /// <param name="kdv1"></param>
        /// <param name="kdv2"></param>
        /// <param name="kdv3"></param>
        /// <param name="kdv4"></param>
        /// <param name="kdv5"></param>
        /// <param name="kdv1Toplam"></param>
        /// <param name="kdv2Toplam"></param>
        /// <param name="kdv3Toplam"></param>
        /// <param name="kdv4Toplam"></param>
        /// <param name="kdv5Toplam"></param>
        /// <param name="evrakTipi"></param>
        /// <param name="plasiyerKodu"></param>
        /// <param name="depoKodu"></param>
        /// <param name="iskonto1"></param>
        /// <param name="iskonto2"></param>
        /// <param name="iskonto3"></param>
        /// <param name="iskonto1Toplam"></param>
        /// <param name="iskonto2Toplam"></param>
        /// <param name="iskonto3Toplam"></param>
        /// <param name="SHaraToplam"></param>
        /// <param name="SHkdvTutar"></param>
        /// <param name="SHgenelToplam"></param>
        /// <param name="normalIade"></param>
        /// <param name="kdvDahilMi"></param>
        public void faturaMasterKaydet(string evrakSeri, string evrakSira, string musteriKodu, string tipi, string fisNo, DateTime tarih,
            float araToplam, float iskontomToplam, float faturaiskontoToplam, float uruniskontoToplam,
            float kdvTutar, DateTime odemeTarihi, float iskontosuzAraToplam,
            float malfazlasıKdv, float genelToplam, float iskontosuzKdvTutari,
            float iskontosuzGenelToplam, string aciklama, string dovizTipi, 
            float dovizKuru, float dovizTutari, int aktarildi, int iptal, float kdv1,
            float kdv2, float kdv3, float kdv4, float kdv5, float kdv1Toplam, 
            float kdv2Toplam, float kdv3Toplam, float kdv4Toplam, float kdv5Toplam,
            string evrakTipi, string plasiyerKodu,string depoKodu, float iskonto1,
            float iskonto2, float iskonto3, float iskonto1Toplam, float iskonto2Toplam,
            float iskonto3Toplam, float SHaraToplam, float SHkdvTutar,
            float SHgenelToplam, string normalIade,
            int kdvDahilMi)
        {
            // Upserts one invoice master. Existence is tested with TIPI fixed to 'SATIS', while
            // the update path looks up the ID with the tipi argument; the two agree when callers
            // pass 'SATIS'.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                if (!faturaMasterVarmi(evrakSeri, evrakSira, musteriKodu, "SATIS",evrakTipi))
                {
                    conn.Open();
                    SqlDataAdapter da;
                    DataSet ds;
                    DataTable dt;
                    DataRow dr;
                    SqlCommandBuilder cb;
                    // Schema-only fill, as in irsaliyeMasterKaydet, so the insert does not read
                    // existing masters.
                    da = new SqlDataAdapter("SELECT * FROM " + tabloMaster + " WHERE 1=0", frmGiris.connString);
                    ds = new DataSet("Norvelia");
                    da.FillSchema(ds, SchemaType.Source, tabloMaster);
                    da.Fill(ds, tabloMaster);
                    dt = ds.Tables[tabloMaster];
                    dr = dt.NewRow();
                    dr["EVRAKSERI"] = evrakSeri;
                    dr["EVRAKSIRA"] = evrakSira;
                    dr["MUSTERIKODU"] = musteriKodu;
                    dr["TIPI"] = tipi;
                    dr["FISNO"] = fisNo;
                    // TARIH and ODEMETARIHI are written from ToShortDateString, so any time of day
                    // in the arguments is dropped.
                    dr["TARIH"] = tarih.ToShortDateString();
                    dr["ODEMETARIHI"] = odemeTarihi.ToShortDateString();
                    dr["MALFAZLASIKDV"] = malfazlasıKdv;
                    // A new master starts with MUSTERIISKONTOTOPLAMI 0; the update path below
                    // writes iskontomToplam instead.
                    dr["MUSTERIISKONTOTOPLAMI"] = 0;
                    dr["EVRAKISKONTOTOPLAMI"] = faturaiskontoToplam;
                    dr["URUNISKONTOSUTOPLAMI"] = uruniskontoToplam;
                    dr["ARATOPLAM"] = araToplam;
                    dr["KDVTUTARI"] = kdvTutar;
                    dr["GENELTOPLAM"] = genelToplam;
                    dr["ISKONTOSUZARATOPLAM"] = iskontosuzAraToplam;
                    dr["ISKONTOSUZKDVTUTARI"] = iskontosuzKdvTutari;
                    dr["ISKONTOSUZGENELTOPLAM"] = iskontosuzGenelToplam;
                    dr["DOVIZTIPI"] = dovizTipi;
                    dr["DOVIZKURU"] = dovizKuru;
                    dr["DOVIZTUTARI"] = dovizTutari;
                    dr["AKTARILDI"] = aktarildi;
                    dr["IPTAL"] = iptal;

                    dr["KDV1"] = kdv1;
                    dr["KDV2"] = kdv2;
                    dr["KDV3"] = kdv3;
                    dr["KDV4"] = kdv4;
                    dr["KDV5"] = kdv5;

                    dr["KDV1TOPLAM"] = kdv1Toplam;
                    dr["KDV2TOPLAM"] = kdv2Toplam;
                    dr["KDV3TOPLAM"] = kdv3Toplam;
                    dr["KDV4TOPLAM"] = kdv4Toplam;
                    dr["KDV5TOPLAM"] = kdv5Toplam;

                    dr["EVRAKTIPI"] = evrakTipi;
                    // normalIade is stored here and also passed to kalemAdedi, so the item count
                    // is taken over lines with the same NORMAL or return flag.
                    dr["NORMALIADE"] = normalIade;
                    dr["PLASIYERKODU"] = plasiyerKodu;
                    dr["DEPOKODU"] = depoKodu;
                    dr["ODEMETIPI"] = "ACIK";

                    dr["ISKONTO1"] = iskonto1;
                    dr["ISKONTO2"] = iskonto2;
                    dr["ISKONTO3"] = iskonto3;
                    dr["ISKONTO1TOPLAM"] = iskonto1Toplam;
                    dr["ISKONTO2TOPLAM"] = iskonto2Toplam;
                    dr["ISKONTO3TOPLAM"] = iskonto3Toplam;
                    dr["ADRESNO"] = 0;
                    dr["SHARATOPLAM"] = SHaraToplam;
                    dr["SHKDVTUTARI"] = SHkdvTutar;
                    dr["SHGENELTOPLAM"] = SHgenelToplam;
                    dr["KALEMADEDI"] = clsFaturaTek.kalemAdedi(tabloDetay, evrakSeri, evrakSira, "SATIS", evrakTipi, normalIade);
                    dr["TESLIMTARIHI"] = DateTime.Today.ToShortDateString();
                    dr["KDVDAHILMI"] = kdvDahilMi;
                    dr["ZAMAN"] = clsFaturaTek.TimeStamp(DateTime.Now);
                    dr["ODEMETIPI"] = "ACIK";
                    dr["SEVKMUSTERIKODU"] = "0";
                    dt.Rows.Add(dr);
                    cb = new SqlCommandBuilder(da);
                    da.Update(ds, tabloMaster);
                    conn.Close();
                }
                else if (faturaMasterVarmi(evrakSeri, evrakSira, musteriKodu, "SATIS",evrakTipi))
                {
                    string _id = "";
                    SqlDataAdapter da;
                    DataSet ds;
                    DataTable dt;
                    DataRow dr;
                    SqlCommandBuilder cb;

                    // Arguments follow faturaMasteridBul's order, with evrakTipi before
                    // musteriKodu.
                    _id = faturaMasteridBul(evrakSeri, evrakSira, evrakTipi, musteriKodu,tipi);
                    // No matching ID means no row for this tipi; the method returns without
                    // writing and without a message, leaving any existing master unchanged.
                    if (_id == "")
                        return;
                    conn.Open();
                    da = new SqlDataAdapter("SELECT * FROM " + tabloMaster + " WHERE ID=@ID", frmGiris.connString);
                    da.SelectCommand.Parameters.AddWithValue("@ID", _id);
                    ds = new DataSet("Norvelia");
                    da.FillSchema(ds, SchemaType.Source, tabloMaster);
                    da.Fill(ds, tabloMaster);
                    dt = ds.Tables[tabloMaster];
                    // Find uses the primary key from FillSchema; the row was just loaded by the
                    // same ID.
                    dr = dt.Rows.Find(_id);
                    dr["EVRAKSERI"] = evrakSeri;
                    dr["EVRAKSIRA"] = evrakSira;
                    dr["MUSTERIKODU"] = musteriKodu;
                    dr["TIPI"] = tipi;
                    dr["FISNO"] = fisNo;
                    dr["TARIH"] = tarih.ToShortDateString();
                    dr["ODEMETARIHI"] = odemeTarihi.ToShortDateString();
                    dr["MALFAZLASIKDV"] = malfazlasıKdv;
                    dr["MUSTERIISKONTOTOPLAMI"] = iskontomToplam;
                    dr["EVRAKISKONTOTOPLAMI"] = faturaiskontoToplam;
                    dr["URUNISKONTOSUTOPLAMI"] = uruniskontoToplam;
                    dr["ARATOPLAM"] = araToplam;
                    dr["KDVTUTARI"] = kdvTutar;
                    dr["GENELTOPLAM"] = genelToplam;
                    dr["ISKONTOSUZARATOPLAM"] = iskontosuzAraToplam;
                    dr["ISKONTOSUZKDVTUTARI"] = iskontosuzKdvTutari;
                    dr["ISKONTOSUZGENELTOPLAM"] = iskontosuzGenelToplam;
                    dr["DOVIZTIPI"] = dovizTipi;
                    dr["DOVIZKURU"] = dovizKuru;
                    dr["DOVIZTUTARI"] = dovizTutari;
                    dr["AKTARILDI"] = aktarildi;
                    dr["IPTAL"] = iptal;

                    dr["KDV1"] = kdv1;
                    dr["KDV2"] = kdv2;
                    dr["KDV3"] = kdv3;
                    dr["KDV4"] = kdv4;
                    dr["KDV5"] = kdv5;

                    dr["KDV1TOPLAM"] = kdv1Toplam;
                    dr["KDV2TOPLAM"] = kdv2Toplam;
                    dr["KDV3TOPLAM"] = kdv3Toplam;
                    dr["KDV4TOPLAM"] = kdv4Toplam;
                    dr["KDV5TOPLAM"] = kdv5Toplam;

                    dr["EVRAKTIPI"] = evrakTipi;
                    dr["NORMALIADE"] = normalIade;
                    dr["PLASIYERKODU"] = plasiyerKodu;
                    dr["DEPOKODU"] = depoKodu;
                    dr["ODEMETIPI"] = "ACIK";

                    dr["ISKONTO1"] = iskonto1;
                    dr["ISKONTO2"] = iskonto2;
                    dr["ISKONTO3"] = iskonto3;
                    dr["ISKONTO1TOPLAM"] = iskonto1Toplam;
                    dr["ISKONTO2TOPLAM"] = iskonto2Toplam;
                    dr["ISKONTO3TOPLAM"] = iskonto3Toplam;
                    dr["ADRESNO"] = 0;
                    dr["SHARATOPLAM"] = SHaraToplam;
                    dr["SHKDVTUTARI"] = SHkdvTutar;
                    dr["SHGENELTOPLAM"] = SHgenelToplam;
                    dr["KALEMADEDI"] = clsFaturaTek.kalemAdedi(tabloDetay, evrakSeri, evrakSira, "SATIS", evrakTipi, normalIade);
                    dr["TESLIMTARIHI"] = DateTime.Today.ToShortDateString();
                    dr["KDVDAHILMI"] = kdvDahilMi;
                    dr["ZAMAN"] = clsFaturaTek.TimeStamp(DateTime.Now);
                    dr["ODEMETIPI"] = "ACIK";
                    dr["SEVKMUSTERIKODU"] = "0";
                    // Same concurrency rule as the dispatch master: an original-values mismatch
                    // raises DBConcurrencyException, which passes the SqlException catch.
                    cb = new SqlCommandBuilder(da);
                    da.Update(ds, tabloMaster);
                    conn.Close();
                }
            }
            catch (SqlException x)
            {
                conn.Close();
                // The message names the current tabloMaster, so a redirected table name shows up
                // in the error text.
                MessageBox.Show(tabloMaster + " Kaydet" + x.Message);
            }

        }

        /// <summary>
        /// Masa açık kapalı bilgisini verir
        /// </summary>
        /// <param name="evrakSeri"></param>
        /// <param name="tarih"></param>
        /// <returns></returns>
        public bool adisyonMasaDurumu(string evrakSeri, DateTime tarih)
        {
            // Reports whether the table behind a series is open: the database function
            // dbo.MasaDurumu is evaluated per ledger row and summed, and a positive sum means
            // open.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                // The date is inlined as text and parsed by CONVERT style 101 (month/day/year);
                // because of the OR with 'TARIH <= today', every row dated up to today qualifies,
                // plus rows on the given date even if it lies in the future.
                string SQL = "SELECT SUM(dbo.MasaDurumu(EVRAKSERI,TARIH)) AS SAYI FROM " + tabloCariHareketler + " WHERE EVRAKSERI=@EVRAKSERI AND (TARIH=CONVERT(SMALLDATETIME,'" + tarih.ToString("MM/dd/yyyy") + "',101) OR TARIH<=CONVERT(SMALLDATETIME,GETDATE(),101)) ";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    // When no ledger row matches, SUM returns NULL, the text is empty, float.Parse
                    // throws, and the catch returns false, so a series with no rows reads as
                    // closed.
                    toplam = float.Parse(dr["SAYI"].ToString());
                }
                dr.Close();
                conn.Close();
                // Any positive sum means open; zero or a negative sum means closed.
                if (toplam > 0)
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
        /// Sums ISKONTOTOPLAMI over the document's STOK lines that are neither cancelled nor
        /// ADS-cancelled; NULL results and errors give 0.
        /// </summary>
        public float faturaIskontoToplami(string musteriKodu, string evrakSeri, string evrakSira, string evrakTipi)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                // Unlike iskontosuzAraToplamHesapla, this limits the sum to STOK lines.
                string SQL = "SELECT SUM(ISKONTOTOPLAMI) AS TOPLAM FROM " + tabloDetay + " WHERE SATIRTIPI='STOK' AND EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND IPTAL=0  AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0) AND MUSTERIKODU=@MUSTERIKODU AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE='NORMAL'";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }

        /// <summary>
        /// Adds the four line discounts and the customer discount per line, then sums over STOK
        /// lines: amounts 2, 1, 0, 0 and 0.5 give 3.5 for that line. faturaSatirIndirimleriToplami
        /// runs the same query.
        /// </summary>
        public float urunIskontoToplami(string musteriKodu, string evrakSeri, string evrakSira, string evrakTipi)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                // If any of the five columns is NULL on a row, that row's addition is NULL and SUM
                // skips the whole row rather than counting its other discounts.
                string SQL = "SELECT SUM(ISKONTO1TUTAR+ISKONTO2TUTAR+ISKONTO3TUTAR+ISKONTO4TUTAR+ISKONTOMTUTAR) AS TOPLAM FROM " + tabloDetay + " WHERE SATIRTIPI='STOK' AND EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0) AND MUSTERIKODU=@MUSTERIKODU AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE='NORMAL'";
                
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }

        /// <summary>
        /// Gross value before discounts and VAT: MIKTAR 3 at BIRIMFIYAT 50 contributes 150. It uses
        /// BIRIMFIYAT, while araToplamFaturaIskontosuz uses FIYAT.
        /// </summary>
        public float faturaIskontosuzGenelToplami(string musteriKodu, string evrakSeri, string evrakSira, string evrakTipi)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT SUM(MIKTAR*BIRIMFIYAT) AS TOPLAM FROM " + tabloDetay + " WHERE SATIRTIPI='STOK' AND EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0) AND MUSTERIKODU=@MUSTERIKODU AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE='NORMAL'";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }

        /// <summary>
        /// Returns the sales VAT rate stored on the STOK row for a menu code, the same lookup as
        /// stokSATISKDVNe; a code with no STOK row or a NULL rate gives 0.
        /// </summary>
        public float menuKdv(string menuKodu)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT SATISKDV AS TOPLAM FROM STOK WHERE STOKKODU=@STOKKODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@STOKKODU", menuKodu);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }

        /// <summary>
        /// Formats a comma-decimal number as digits with no separator, keeping at most uzunluk
        /// fraction digits; an input without a comma gets '00' appended.
        /// </summary>
        public string sayiCevirNCR(string sayi, int uzunluk)
        {
            string ret = "0";
            string firstPart = "0";
            string secondPart = "0";
            // Only a comma is recognised as the separator; '12.5' has no comma and comes back as
            // '12.500'.
            int commaIndex = sayi.IndexOf(",");
            int kacRakamKaldi = 0;
            if (commaIndex == -1)
            {
                // No comma: '12' becomes '1200', as if it had two zero decimals, whatever uzunluk
                // is.
                return sayi + "00";
            }
            else if (commaIndex != -1)
            {
                //virgülden önceki yarıyı al
                try
                {
                    // Four zeros are appended so Substring has digits to take when the fraction is
                    // short. Trace for '12,5' with uzunluk 2: sayi becomes '12,50000', firstPart
                    // is '12', kacRakamKaldi is 8-2-1 = 5, and since 5 > 2 the fraction is '50',
                    // giving '1250'.
                    sayi = sayi + "0000";
                    // Parsing the integer part through decimal normalises it, for example dropping
                    // leading zeros, before it is glued back.
                    firstPart = decimal.Parse(sayi.Substring(0, commaIndex)).ToString();
                    kacRakamKaldi = sayi.Length - firstPart.Length - 1;
                    // When fewer digits remain than uzunluk, all of them are kept: '12,5' with
                    // uzunluk 6 leaves 5 digits, so the result is '1250000'.
                    if (kacRakamKaldi <= uzunluk)
                    {
                        secondPart = sayi.Substring(commaIndex + 1, kacRakamKaldi);
                    }
                    else
                    {
                        // Digits past uzunluk are cut off, not rounded: '3,149' with uzunluk 2
                        // gives '314'.
                        secondPart = sayi.Substring(commaIndex + 1, uzunluk);
                    }

                    ret = firstPart + secondPart;
                }
                catch
                {
                    // Any parse or Substring failure, for example a non-numeric integer part,
                    // yields '0000'.
                    ret = "0000";
                }
                return ret;
            }
            return sayi;
        }

        /// <summary>
        /// Ödeme tipinin bağlı olduğu Kasa Kodunu verir
        /// </summary>
        /// <param name="kodu"></param>
        /// <returns></returns>
        public string odemeTipiKasaKodu(string kodu)
        {
            // Returns the cash box linked to a payment type, but only for types marked
            // KASACALISACAK=1; other types, unknown codes and errors all give an empty string, and
            // a NULL KASAKODU also comes back empty via DBNull's text.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT KASAKODU FROM ODEMETIPLERI WHERE KODU=@KODU AND KASACALISACAK=1";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@KODU", kodu);
                SqlDataReader dr = cmd.ExecuteReader();
                string toplam = "0";
                if (dr.Read())
                {
                    toplam = dr["KASAKODU"].ToString();
                }
                else
                {
                    toplam = "";
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return "";
            }
        }

        /// <summary>
        /// Müşterinin net alacak borcunu verir
        /// </summary>
        /// <param name="musterikodu"></param>
        /// <param name="tarih"></param>
        /// <returns></returns>
        public float musterininNetBorcuAlacagi(string musterikodu, string tarih)
        {
            // Net position of a customer at a date: dbo.musterininBorcu minus
            // dbo.musterininAlacagi, both evaluated in the database. Debit 500 and credit 320 give
            // 180; a negative result means credit exceeds debit.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                // tarih is parsed with DateTime.Parse in the current culture and re-emitted for
                // CONVERT style 101; an unparsable string throws inside the try and the method
                // returns 0.
                string SQL = "SELECT (dbo.musterininBorcu(MUSTERIKODU,Convert(smalldatetime,'" + DateTime.Parse(tarih).ToString("MM/dd/yyyy") + "',101)) -dbo.musterininAlacagi(MUSTERIKODU,Convert(smalldatetime,'" + DateTime.Parse(tarih).ToString("MM/dd/yyyy") + "',101))) as TOPLAM FROM MUSTERI where MUSTERIKODU=@MUSTERIKODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musterikodu);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }

        /// <summary>
        /// Looks up a salesperson's display name by code; no row gives an empty string, and any
        /// exception returns the literal 'MBT' instead.
        /// </summary>
        public string kullanicininAdiNe(string kullaniCiKodu)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT PLASIYERADI FROM PLASIYERLER WHERE PLASIYERKODU=@PLASIYERKODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@PLASIYERKODU", kullaniCiKodu);
                SqlDataReader dr = cmd.ExecuteReader();
                string ret = "";
                if (dr.Read())
                {
                    ret = dr["PLASIYERADI"].ToString();
                }
                dr.Close();
                conn.Close();
                return ret;

            }
            catch
            {
                conn.Close();
                return "MBT";
            }

        }

        /// <summary>
        /// Inserts a ledger entry when id is 0 and otherwise rewrites the row with that ID; both
        /// paths write EVRAKTIPI 'TAHSILAT', NORMALIADE 'NORMAL' and FISNO 0.
        /// </summary>
        public void cariHareketKaydetEkle(string musteriKodu, DateTime tarih, DateTime vadetarihi, string fisno, string aciklama, float borc, float alacak, float bakiye, string hareketturu, float miktar, string plasiyerkodu, string doviztipi, float dovizkuru, float doviztutari, int iptal, int aktarildi, string evrakseri, string evraksira, string aciklama2, string kasaKodu, int portFoyno, string ozelKod, string kesideEden, string banka, string sube, string cekNo, DateTime vade, string kefil, string krediKartNo, int id, string evrakTipi)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            if (id == 0)
            {

                try
                {
                    conn.Open();
                    SqlDataAdapter da;
                    DataSet ds;
                    DataTable dt;
                    DataRow dr;
                    SqlCommandBuilder cb;
                    string sql = "SELECT * FROM " + tabloCariHareketler + " WHERE 1=0";
                    // Here the adapter is given the open conn, so Fill and Update use it and leave
                    // it open for the explicit Close below.
                    da = new SqlDataAdapter(sql, conn);
                    ds = new DataSet();
                    da.FillSchema(ds, SchemaType.Source, tabloCariHareketler);
                    da.Fill(ds, tabloCariHareketler);
                    dt = ds.Tables[tabloCariHareketler];
                    dr = dt.NewRow();


                    dr["MUSTERIKODU"] = musteriKodu;
                    dr["TARIH"] = tarih.ToShortDateString();
                    dr["VADETARIHI"] = vadetarihi.ToShortDateString();
                    dr["FISNO"] = 0;
                    dr["ACIKLAMA"] = aciklama;
                    dr["ACIKLAMA2"] = aciklama2;
                    dr["BORC"] = borc;
                    dr["BAKIYE"] = bakiye;
                    dr["ALACAK"] = alacak;
                    dr["EVRAKSERI"] = evrakseri;
                    dr["EVRAKSIRANO"] = evraksira;
                    dr["HAREKETTURU"] = hareketturu;
                    dr["MIKTAR"] = miktar;
                    dr["PLASIYERKODU"] = plasiyerkodu;
                    dr["DOVIZTIPI"] = doviztipi;
                    dr["DOVIZKURU"] = dovizkuru;
                    dr["DOVIZTUTARI"] = doviztutari;
                    dr["KASAKODU"] = kasaKodu;
                    // Both timestamps are set to now, and the update path does the same, so
                    // KAYITZAMANI reflects the last save; the time-window reports further down
                    // filter on KAYITZAMANI.
                    dr["KAYITZAMANI"] = DateTime.Now;
                    dr["GUNCELLEMEZAMANI"] = DateTime.Now;
                    dr["PORTFOYNO"] = portFoyno;
                    dr["OZELKOD"] = ozelKod;
                    dr["IPTAL"] = iptal;
                    dr["AKTARILDI"] = aktarildi;

                    dr["KESIDEEDEN"] = kesideEden;
                    dr["BANKA"] = banka;
                    dr["SUBE"] = sube;
                    dr["CEKNO"] = cekNo;
                    dr["VADE"] = vade;
                    dr["KEFIL"] = kefil;
                    dr["KREDIKARTNO"] = krediKartNo;
                    // EVRAKTIPI is fixed to 'TAHSILAT', so this method only produces payment
                    // entries, the rows masaAdisyonOdemeTutari and adisyonMasaOdenenParaZamanaGore
                    // sum.
                    dr["EVRAKTIPI"] = "TAHSILAT";
                    dr["NORMALIADE"] = "NORMAL";

                    dt.Rows.Add(dr);
                    cb = new SqlCommandBuilder(da);
                    da.Update(ds, tabloCariHareketler);
                    conn.Close();
                }
                catch (System.Data.SqlClient.SqlException x)
                {
                    // Insert errors surface as a message box with the server text; the update
                    // branch below catches everything and says nothing.
                    MessageBox.Show(x.Message, "UYARI", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    conn.Close();
                }
            }
            else
            {
                try
                {
                    conn.Open();
                    SqlDataAdapter da;
                    DataSet ds;
                    DataTable dt;
                    DataRow dr;
                    SqlCommandBuilder cb;
                    // id is an int, so concatenating it puts only a number into the SQL.
                    string sql = "SELECT * FROM " + tabloCariHareketler + " WHERE ID=" + id;
                    da = new SqlDataAdapter(sql, conn);
                    ds = new DataSet();
                    da.FillSchema(ds, SchemaType.Source, tabloCariHareketler);
                    da.Fill(ds, tabloCariHareketler);
                    dt = ds.Tables[tabloCariHareketler];
                    // Find relies on the primary key from FillSchema; the fill already limited the
                    // table to this ID.
                    dr = dt.Rows.Find(id);


                    dr["MUSTERIKODU"] = musteriKodu;
                    dr["TARIH"] = tarih.ToShortDateString();
                    dr["VADETARIHI"] = vadetarihi.ToShortDateString();
                    dr["FISNO"] = 0;
                    dr["ACIKLAMA"] = aciklama;
                    dr["ACIKLAMA2"] = aciklama2;
                    dr["BORC"] = borc;
                    dr["BAKIYE"] = bakiye;
                    dr["ALACAK"] = alacak;
                    dr["EVRAKSERI"] = evrakseri;
                    dr["EVRAKSIRANO"] = evraksira;
                    dr["HAREKETTURU"] = hareketturu;
                    dr["MIKTAR"] = miktar;
                    dr["PLASIYERKODU"] = plasiyerkodu;
                    dr["DOVIZTIPI"] = doviztipi;
                    dr["DOVIZKURU"] = dovizkuru;
                    dr["DOVIZTUTARI"] = doviztutari;
                    dr["KASAKODU"] = kasaKodu;
                    dr["KAYITZAMANI"] = DateTime.Now;
                    dr["GUNCELLEMEZAMANI"] = DateTime.Now;
                    dr["PORTFOYNO"] = portFoyno;
                    dr["OZELKOD"] = ozelKod;
                    dr["IPTAL"] = iptal;
                    dr["AKTARILDI"] = aktarildi;

                    dr["KESIDEEDEN"] = kesideEden;
                    dr["BANKA"] = banka;
                    dr["SUBE"] = sube;
                    dr["CEKNO"] = cekNo;
                    dr["VADE"] = vade;
                    dr["KEFIL"] = kefil;
                    dr["KREDIKARTNO"] = krediKartNo;
                    dr["EVRAKTIPI"] = "TAHSILAT";
                    dr["NORMALIADE"] = "NORMAL";

                    cb = new SqlCommandBuilder(da);
                    da.Update(ds, tabloCariHareketler);
                    conn.Close();
                }
                catch
                {
                    // Every exception is swallowed here, so a failed update leaves no trace for
                    // the caller.
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Despite the name this counts rows: lines of the document in the given table with ACIK=0,
        /// NORMAL and EVRAKTIPI 'FATURA'; there is no IPTAL filter, so cancelled lines are counted.
        /// </summary>
        public float adisyonSiparisMiktariKac(string evrakSeri_, string evrakSira_, string tabloDetay_)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT COUNT(*) AS TOPLAM FROM " + tabloDetay_ + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND NORMALIADE='NORMAL' AND EVRAKTIPI='FATURA' AND ACIK=0";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri_);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira_);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch (SqlException x)
            {
                MessageBox.Show(x.Message);
                conn.Close();
                return 0;
            }
        }

        /// <summary>
        /// Quantity of the single detail line whose ID is siraNumarasi; SUM over at most one row
        /// turns a missing line into NULL and so into 0. adisyonGuncelle uses this to decide
        /// whether the line is still worth updating.
        /// </summary>
        public float adisyonSiparisMiktariKac(string siraNumarasi)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT SUM(MIKTAR) AS TOPLAM FROM " + tabloDetay + " WHERE ID=@ID";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@ID", siraNumarasi);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch (SqlException x)
            {
                // SqlException shows the server text and returns 0; other exceptions propagate.
                MessageBox.Show(x.Message);
                conn.Close();
                return 0;
            }
        }

        /// <summary>
        /// Değişkendeki tabloda sorgu yaptırır Geçici bir çözüm
        /// </summary>
        /// <param name="gelenTabloDetay"></param>
        /// <param name="evrakSeri"></param>
        /// <param name="evrakSira"></param>
        /// <param name="evrakTipi"></param>
        /// <param name="alisSatisTipi"></param>
        /// <param name="normalIade"></param>
        /// <returns></returns>
        bool evrakVarmiDetay(string gelenTabloDetay, string evrakSeri, string evrakSira, string evrakTipi, string alisSatisTipi,string normalIade)
        {
            // Private existence check over a caller-chosen table, matching series, sequence, TIPI,
            // EVRAKTIPI and NORMALIADE. There is no IPTAL filter, so lines already flagged
            // cancelled still count. Any exception gives false.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            bool ret = false;
            try
            {
                conn.Open();
                string SQL = "";


                SQL = "SELECT COUNT(*) AS SAYI FROM " + gelenTabloDetay + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND TIPI=@TIPI AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE=@NORMALIADE";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@TIPI", alisSatisTipi);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                cmd.Parameters.AddWithValue("@NORMALIADE", normalIade);
                SqlDataReader dr = cmd.ExecuteReader();
                int sayi = 0;
                if (dr.Read())
                {
                    sayi = int.Parse(dr["SAYI"].ToString());
                }
                dr.Close();
                conn.Close();
                if (sayi > 0)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            catch
            {
                conn.Close();
            }
            return ret;
        }

        #region ADISYONGUNCELLE

        /// <summary>
        /// Rewrites one detail line (by id) of an open check with a new quantity. A positive
        /// quantity recomputes and stores price, quantity and totals; zero flags the line cancelled
        /// and then clears the document's masters and ledger entries if no lines remain; a negative
        /// quantity only shows a message. There is no try/catch, so database errors reach the
        /// caller.
        /// </summary>
        public void adisyonGuncelle(string fisno, string stokKodu, string musteriKodu, DateTime tarih, DateTime teslimTarihi,
            float miktar, float fiyat, float birimFiyat, float iskonto1, float iskonto2, float iskonto3, float iskonto4,
            float musteriIskontosu, string birimKodu, string depoKodu, string plasiyerKodu, string dovizTipi, float dovizKuru,
            float dovizTutari, float kdvOrani, string muhasebeKodu, string evrakSeri, string evrakSira, string tip,int odemegun,
            string aciklama, int iptal, int acik, string satirTipi,string id,int kdvDahilmi)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            float microMiktar = 0;
            
            float kdvDahilDegeriOldu = 0;
            // A missing or already zero line gives 0 here and the whole method is skipped, so
            // calling it again after cancelling a line changes nothing.
            microMiktar = adisyonSiparisMiktariKac(id);
            if (microMiktar > 0)
            {
                conn.Open();
                float kdvHaricToplam = 0, genelToplamDeneme = 0;
                float miktarHarcanan = miktar;

                //kdv toplamını bulursun ve asıl kdv toplamı toplamını buradan bulursun

                float kdvToplamDeneme;
                float kdvDahilKatSayisi;
                // VAT-exclusive price: 2 units at 50 with 10% give kdvToplamDeneme 10,
                // kdvHaricToplam 100 and genelToplamDeneme 110.
                if (kdvDahilmi == 0)
                {
                    kdvToplamDeneme = miktarHarcanan * fiyat * kdvOrani / 100;

                    kdvHaricToplam = miktarHarcanan * fiyat;

                    genelToplamDeneme = kdvToplamDeneme + kdvHaricToplam;

                }
                else
                { 
                    // VAT-inclusive price: the rate becomes a factor, 10% giving 1.10, and the
                    // price is divided by it, so 55 becomes 50 net; 2 units then give 100 net, 10
                    // VAT and 110 total. kdvDahilDegeriOldu keeps the net unit price for the
                    // UPDATE.
                    kdvDahilKatSayisi = 0;
                    kdvDahilKatSayisi = 1 + kdvOrani / 100;
                    kdvDahilDegeriOldu = fiyat / kdvDahilKatSayisi;

                    kdvHaricToplam = miktarHarcanan * kdvDahilDegeriOldu;

                    kdvToplamDeneme = kdvHaricToplam * kdvOrani / 100;

                    genelToplamDeneme = kdvToplamDeneme + kdvHaricToplam;
                }

                
                string SQL = "";
                if (miktarHarcanan > 0)
                {
                    // Values are inlined; float.ToString uses the current culture, so any decimal
                    // comma is replaced with a dot for SQL to read the numbers. Only the line's ID
                    // goes in as a parameter.
                    SQL = "UPDATE " + tabloDetay + " SET FIYAT=" + kdvDahilDegeriOldu.ToString().Replace(",", ".")
                     + ",BIRIMFIYAT=" + kdvDahilDegeriOldu.ToString().Replace(",", ".") + ",MIKTAR=" + miktarHarcanan.ToString().Replace(",", ".")
                     + ",KDVTOPLAMI=" + kdvToplamDeneme.ToString().Replace(",", ".") + ",GENELTOPLAM=" + genelToplamDeneme.ToString().Replace(",", ".")
                     + ",ARATOPLAM=" + kdvHaricToplam.ToString().Replace(",", ".") +
                         " WHERE ID=@ID";
                    SqlCommand cmd_ = new SqlCommand(SQL, conn);
                    cmd_.Parameters.AddWithValue("@ID", id);
                    cmd_.ExecuteNonQuery();
                }
                else if (miktarHarcanan == 0)
                {
                    // A zero quantity flags the line cancelled instead of deleting it, so it drops
                    // out of every sum that filters IPTAL=0 but remains for counts that do not.
                    SQL = "UPDATE " + tabloDetay + " SET IPTAL=1 WHERE ID=@ID";
                    SqlCommand cmd_ = new SqlCommand(SQL, conn);
                    cmd_.Parameters.AddWithValue("@ID", id);
                    cmd_.ExecuteNonQuery();

                    if(!evrakVarmiDetay(tabloDetay,evrakSeri, evrakSira, "FATURA","SATIS","NORMAL"))
                    {
                        // Single quotes are doubled so the series and sequence can sit inside SQL
                        // string literals; null becomes an empty string first.
                        string seriSql = (evrakSeri ?? "").Replace("'", "''");
                        string siraSql = (evrakSira ?? "").Replace("'", "''");
                        // Deletes the document's payment entries, then its invoice ledger entries,
                        // then the invoice master and the dispatch master, all restricted to the
                        // fixed SATIS, FATURA and NORMAL values this method works with.
                        clsFaturaTek.sqlCalistir("DELETE FROM " + tabloCariHareketler + " WHERE EVRAKSERI='" + seriSql + "' AND EVRAKSIRANO='" + siraSql + "' AND EVRAKTIPI='TAHSILAT'",false);
                        clsFaturaTek.sqlCalistir("DELETE FROM " + tabloCariHareketler + " WHERE EVRAKSERI='" + seriSql + "' AND EVRAKSIRANO='" + siraSql + "' AND EVRAKTIPI='FATURA'", false);
                        clsFaturaTek.sqlCalistir("DELETE FROM " + tabloMaster + " WHERE EVRAKSERI='" + seriSql + "' AND EVRAKSIRA='" + siraSql + "' AND TIPI='SATIS' AND EVRAKTIPI='FATURA' AND NORMALIADE='NORMAL'", false);
                        clsFaturaTek.sqlCalistir("DELETE FROM " + tabloMasterIrsaliye + " WHERE EVRAKSERI='" + seriSql + "' AND EVRAKSIRA='" + siraSql + "' AND TIPI='SATIS' AND EVRAKTIPI='FATURA' AND NORMALIADE='NORMAL'", false);
                    }

                }
                else
                {
                    // A negative quantity writes nothing.
                    MessageBox.Show("Miktar 0 Dan Küçük İşlem İptal edildi");
                }
                // conn is closed and reopened for the second cleanup pass below.
                conn.Close();
                //bu izmarite çözüm getirmek için fiş 0 lanıp siliniyor
                #region İZMARİT ÇÖZÜMÜ
                if (miktarHarcanan == 0)
                {
                    conn.Open();

                    // Second pass: reads any remaining detail row of the document regardless of
                    // IPTAL; only when none is found are the masters and ledger entries removed
                    // through the helper classes.
                    string SQL1 = "SELECT * FROM " + tabloDetay + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND EVRAKTIPI='FATURA' AND TIPI='SATIS' AND NORMALIADE='NORMAL'";
                    SqlCommand _cmd_ = new SqlCommand(SQL1, conn);
                    _cmd_.Parameters.AddWithValue("@EVRAKSERI", evrakSeri ?? "");
                    _cmd_.Parameters.AddWithValue("@EVRAKSIRA", evrakSira ?? "");
                    SqlDataReader dr_ = _cmd_.ExecuteReader();
                    // Any row found means the document still has lines, so nothing is removed.
                    if (dr_.Read())
                    {

                    }
                    else
                    {
                        clsFaturaTek cf__ = new clsFaturaTek();
                        clsCariHareket ccc = new clsCariHareket();
                        // Unlike the raw DELETEs above, the ledger removals here also match
                        // musteriKodu and portfolio 0.
                        cf__.evrakMasterSil(tabloMaster, evrakSeri, evrakSira, "SATIS","FATURA","NORMAL");
                        cf__.evrakMasterSil(tabloMasterIrsaliye, evrakSeri, evrakSira, "SATIS", "FATURA", "NORMAL");
                        ccc.cariHareketKaydiSil(evrakSeri, evrakSira, musteriKodu, "FATURA", 0, tabloCariHareketler);
                        ccc.cariHareketKaydiSil(evrakSeri, evrakSira, musteriKodu, "TAHSILAT", 0, tabloCariHareketler);
                    }
                    // Closing the connection also closes the reader still open on it.
                    conn.Close();
                }
                #endregion



            }
        }

        #endregion

        /// <summary>
        /// Total payments taken in a time window: sums ALACAK over ledger rows of type TAHSILAT
        /// with HAREKETTURU 'A' that are not cancelled. The bounds are passed as strings and
        /// converted by SQL Server under the session's date settings; BETWEEN includes both ends,
        /// so an end value without a time part means midnight and excludes later records that day.
        /// </summary>
        public float adisyonMasaOdenenParaZamanaGore(string baslangicTarihi, string bitisTarihi)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT SUM(ALACAK) AS MIKTAR FROM " + tabloCariHareketler + 
                    " WHERE EVRAKTIPI='TAHSILAT' AND KAYITZAMANI BETWEEN @BASLANGIC AND @BITIS" +
                    " AND HAREKETTURU='A' AND IPTAL=0";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@BASLANGIC", baslangicTarihi);
                cmd.Parameters.AddWithValue("@BITIS", bitisTarihi);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["MIKTAR"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["MIKTAR"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                // The reader is closed implicitly when the connection closes.
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }
        /// <summary>
        /// Counterpart of the method above for the amount billed: sums BORC over FATURA rows with
        /// HAREKETTURU 'B' in the same KAYITZAMANI window, under the same string-to-date rules.
        /// </summary>
        public float adisyonMasaToplamiZamanaGore(string baslangicTarihi, string bitisTarihi)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT SUM(BORC) AS MIKTAR FROM " + tabloCariHareketler + 
                    " WHERE EVRAKTIPI='FATURA' AND KAYITZAMANI " +
                    "BETWEEN @BASLANGIC AND @BITIS" +
                    " AND HAREKETTURU='B' AND IPTAL=0";
                
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@BASLANGIC", baslangicTarihi);
                cmd.Parameters.AddWithValue("@BITIS", bitisTarihi);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["MIKTAR"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["MIKTAR"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }
        /// <summary>
        /// Counts ledger rows, not distinct checks: every FATURA row with ACIKLAMA 'SATIS' and
        /// HAREKETTURU 'B' in the window adds one, and COUNT(EVRAKSERI) skips rows whose series is
        /// NULL.
        /// </summary>
        public int adisyonSayisiZamanaGore(string baslangicTarihi, string bitisTarihi)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT COUNT(EVRAKSERI) AS MIKTAR FROM " + tabloCariHareketler + 
                    " WHERE ACIKLAMA='SATIS' AND EVRAKTIPI='FATURA' AND KAYITZAMANI BETWEEN @BASLANGIC AND @BITIS" +
                    " AND HAREKETTURU='B' AND IPTAL=0";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@BASLANGIC", baslangicTarihi);
                cmd.Parameters.AddWithValue("@BITIS", bitisTarihi);
                SqlDataReader dr = cmd.ExecuteReader();
                int toplam = 0;
                if (dr.Read())
                {
                    if (dr["MIKTAR"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = int.Parse(dr["MIKTAR"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }


        /// <summary>
        /// Receteyi Stoktan Düşer
        /// </summary>
        /// <param name="fisno"></param>
        /// <param name="stokKodu"></param>
        /// <param name="musteriKodu"></param>
        /// <param name="tarih"></param>
        /// <param name="teslimTarihi"></param>
        /// <param name="miktar"></param>
        /// <param name="fiyat"></param>
        /// <param name="birimFiyat"></param>
        /// <param name="iskonto1"></param>
        /// <param name="iskonto2"></param>
        /// <param name="iskonto3"></param>
        /// <param name="iskonto4"></param>
        /// <param name="musteriIskontosu"></param>
        /// <param name="birimKodu"></param>
        /// <param name="depoKodu"></param>
        /// <param name="hedefdepo"></param>
        /// <param name="plasiyerKodu"></param>
        /// <param name="dovizTipi"></param>
        /// <param name="dovizKuru"></param>
        /// <param name="dovizTutari"></param>
        /// <param name="kdvOrani"></param>
        /// <param name="muhasebeKodu"></param>
        /// <param name="evrakSeri"></param>
        /// <param name="evrakSira"></param>
        /// <param name="tip"></param>
        /// <param name="aciklama"></param>
        /// <param name="iadefiyat"></param>
        /// <param name="irsaliyeseri"></param>
        /// <param name="irsaliyeno"></param>
        /// <param name="irsaliyetarih"></param>
        /// <param name="ozelkod"></param>
        /// <param name="giriscikistipi"></param>
        /// <param name="odemetarihi"></param>
        /// <param name="kdvDahilmi"></param>
        /// <param name="satirTipi"></param>
        /// <param name="isk1Tutar"></param>
        /// <param name="isk2Tutar"></param>
        /// <param name="isk3Tutar"></param>
        /// <param name="isk4Tutar"></param>
        /// <param name="iskMTutar"></param>
        /// <param name="iskontoToplami"></param>
        /// <param name="faturalastimi"></param>
        /// <param name="anaStokKodu"></param>
        public void receteyiStokdanDus(string fisno, string stokKodu, string musteriKodu, DateTime tarih, DateTime teslimTarihi,
            float miktar, float fiyat, float birimFiyat, float iskonto1, float iskonto2, float iskonto3, float iskonto4,
            float musteriIskontosu, string birimKodu, string depoKodu, string hedefdepo, string plasiyerKodu, string dovizTipi, float dovizKuru,
            float dovizTutari, float kdvOrani, string muhasebeKodu, string evrakSeri, string evrakSira, string tip, string aciklama,
            float iadefiyat, string irsaliyeseri, string irsaliyeno, DateTime irsaliyetarih, string ozelkod, string giriscikistipi,
            DateTime odemetarihi, int kdvDahilmi, string satirTipi, float isk1Tutar, float isk2Tutar, float isk3Tutar, 
            float isk4Tutar, float iskMTutar, float iskontoToplami, int faturalastimi, string anaStokKodu)
        {
            // Writes one consumption line to tabloDetay for a recipe ingredient, called per recipe
            // row by uretimSonuKaydi. EVRAKTIPI is fixed to 'URETIM', SIRANO to -1 and IPTAL,
            // AKTARILDI and ACIK to 0; errors are swallowed silently.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();

                /*kdv dahil veya dahilsizliğe göre hesaplamalar*/
                float kdvTutar, araToplam, genelToplam;
                // VAT-exclusive price: 4 units at 2.5 with 10% give araToplam 10, kdvTutar 1 and
                // genelToplam 11.
                if (kdvDahilmi == 0)
                {
                    kdvTutar = miktar * fiyat * kdvOrani / 100;
                    araToplam = miktar * fiyat;
                    genelToplam = kdvTutar + araToplam;
                }
                else
                {
                    float kdvOlmadanOnceki = 0;
                    float kdvDahilKatSayisi = 0;
                    kdvDahilKatSayisi = kdvOrani / 100;
                    kdvOlmadanOnceki = fiyat * (1 - kdvDahilKatSayisi);
                    kdvTutar = miktar * fiyat * kdvOrani / 100;
                    araToplam = miktar * kdvOlmadanOnceki;
                    genelToplam = kdvTutar + araToplam;
                }
                // Schema-only fill on the open conn, so no existing detail rows are read.
                SqlDataAdapter da = new SqlDataAdapter("select * from " + tabloDetay + " WHERE 1=0", conn);
                DataSet ds = new DataSet();
                da.FillSchema(ds, SchemaType.Source, tabloDetay);
                da.Fill(ds, tabloDetay);
                DataTable dt = ds.Tables[tabloDetay];
                DataRow dr = dt.NewRow();

                dr["FISNO"] = fisno;
                dr["SATIRTIPI"] = satirTipi;
                dr["EVRAKSERI"] = evrakSeri;
                dr["EVRAKSIRA"] = evrakSira;
                dr["STOKKODU"] = stokKodu;
                dr["MUSTERIKODU"] = musteriKodu;
                dr["TARIH"] = tarih.ToShortDateString();
                dr["TESLIMTARIHI"] = teslimTarihi.ToShortDateString();
                dr["MIKTAR"] = miktar;
                dr["FIYAT"] = fiyat;
                dr["BIRIMFIYAT"] = birimFiyat;
                dr["ISKONTO1"] = iskonto1;
                dr["ISKONTO2"] = iskonto2;
                dr["ISKONTO3"] = iskonto3;
                dr["ISKONTO4"] = iskonto4;
                dr["ISKONTOM"] = musteriIskontosu;
                dr["BIRIMKODU"] = birimKodu;
                dr["DEPOKODU"] = depoKodu;
                dr["HEDEFDEPO"] = hedefdepo;
                dr["PLASIYERKODU"] = plasiyerKodu;
                // Ingredient lines always get SIRANO -1, whereas stokharKaydet numbers sale lines
                // with EvrakSiraNoBul.
                dr["SIRANO"] = -1;
                dr["DOVIZTIPI"] = dovizTipi;
                dr["DOVIZKURU"] = dovizKuru;
                dr["DOVIZTUTARI"] = dovizTutari;
                dr["KDVORANI"] = kdvOrani;
                dr["KDVTOPLAMI"] = kdvTutar;
                dr["ARATOPLAM"] = araToplam;
                dr["GENELTOPLAM"] = genelToplam;
                dr["MUHASEBEKODU"] = muhasebeKodu;
                dr["TIPI"] = tip;
                dr["IPTAL"] = 0;

                dr["ODEMETARIHI"] = odemetarihi.ToShortDateString();
                dr["IRSALIYESERI"] = irsaliyeseri;
                dr["IRSALIYENO"] = irsaliyeno;
                dr["IRSALIYETARIHI"] = irsaliyetarih.ToShortDateString();
                dr["OZELKOD"] = ozelkod;
                dr["GIRISCIKISTIPI"] = giriscikistipi;
                dr["IPTAL"] = 0;
                dr["AKTARILDI"] = 0;
                dr["ACIK"] = 0;


                // The isk*Tutar arguments are per-unit amounts and are scaled here by the
                // quantity: 1.5 per unit over 4 units stores 6.
                dr["ISKONTO1TUTAR"] = isk1Tutar * miktar;
                dr["ISKONTO2TUTAR"] = isk2Tutar * miktar;
                dr["ISKONTO3TUTAR"] = isk3Tutar * miktar;
                dr["ISKONTO4TUTAR"] = isk4Tutar * miktar;
                dr["ISKONTOMTUTAR"] = iskMTutar * miktar;
                dr["ISKONTOTOPLAMI"] = iskontoToplami * miktar;

                dr["KAYITZAMANI"] = System.DateTime.Now;
                dr["GUNCELLEMEZAMANI"] = System.DateTime.Now;
                dr["FATURALASTIMI"] = faturalastimi;

                // ANASTOKKODU links the ingredient line back to the menu item that consumed it;
                // uretimSonuKaydi passes its own stokKodu here.
                dr["ANASTOKKODU"] = anaStokKodu;

                dr["URETIMKONTROL"] = 0;
                dr["ACIKLAMA"] = aciklama;

                // The sum methods in this class filter on the caller's EVRAKTIPI, so these
                // 'URETIM' lines stay out of totals computed for 'FATURA'.
                dr["EVRAKTIPI"] = "URETIM";
                dr["NORMALIADE"] = "NORMAL";
                // Stamped through clsDiger.TimeStamp, where the other inserts use
                // clsFaturaTek.TimeStamp.
                dr["ZAMAN"] = clsDiger.TimeStamp(System.DateTime.Now);

                dt.Rows.Add(dr);
                SqlCommandBuilder cb = new SqlCommandBuilder(da);
                da.Update(ds, tabloDetay);
                conn.Close();
            }
            catch
            {
                // Every exception is swallowed, so a failed ingredient write is invisible to
                // uretimSonuKaydi, which carries on with the next recipe row.
                conn.Close();
            }
        }

        /// <summary>
        /// Lokasyona Ait Yazıcı İsmini verir
        /// </summary>
        /// <param name="lokasyonKodu"></param>
        /// <param name="yaziciTipi"></param>
        /// <returns></returns>
        public string lokasyonYaziciAdresi(string lokasyonKodu, string yaziciTipi)
        {
            // Reads one printer column of a location; yaziciTipi is concatenated into the SELECT
            // as the column name, so it must name a real LOKASYONLAR column such as ADISYONYAZICI
            // or RESMIADISYONYAZICI, which lokasyonKaydet writes. A bad name throws inside the try
            // and yields an empty string.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT " + yaziciTipi + " AS YAZICI FROM LOKASYONLAR WHERE KODU=@KODU";
                
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@KODU", lokasyonKodu);
                SqlDataReader dr = cmd.ExecuteReader();
                string toplam = "";
                if (dr.Read())
                {
                    // Trimmed so trailing padding from a fixed-width column does not end up in the
                    // printer name.
                    toplam = dr["YAZICI"].ToString().Trim();
                }
                else
                {
                    toplam = "";
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return "";
            }
        }

        /// <summary>
        /// Reads the flag from the first row PARAMETRELERIMIZ returns and gives true only when its
        /// trimmed text is exactly '1'; a missing row gives false.
        /// </summary>
        public bool kdvlerYazsinmi()
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT KDVLERYAZSIN FROM PARAMETRELERIMIZ";

                SqlCommand cmd = new SqlCommand(SQL, conn);
                SqlDataReader dr = cmd.ExecuteReader();
                string toplam = "";
                if (dr.Read())
                {
                    toplam = dr["KDVLERYAZSIN"].ToString().Trim();

                }
                else
                {
                    toplam = "";
                }
                dr.Close();
                conn.Close();
                if (toplam == "1")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                conn.Close();
                // On any error it defaults to true.
                return true;
            }
        }
        /// <summary>
        /// Ödenen Para Tutarlarında Kurdan Dolayı Yuvarlamalar Yaparak 100 er 100 er artar
        /// </summary>
        /// <param name="para"></param>
        /// <param name="yuvarlanacakAdim"></param>
        /// <param name="yukariyaYuvarla"></param>
        /// <returns></returns>
        public float paraYuvarla(float para, Double yuvarlanacakAdim, int yukariyaYuvarla)
        {
            // Rounds an amount to a multiple of yuvarlanacakAdim, upward when yukariyaYuvarla is 1
            // and downward for any other value. With step 100, 1234 rounds up to 1300 (remainder
            // 34, so 1234-34+100) and down to 1200; an exact multiple such as 1200 is returned
            // unchanged either way.
            float ret = 0;
            float kalan = 0;
            float yuvarlamaBirimi = 0;

            // The double step is narrowed to float by printing and reparsing it in the current
            // culture; a step of 0 makes the remainder NaN, and the result is then NaN.
            yuvarlamaBirimi = float.Parse(yuvarlanacakAdim.ToString());

            if (yukariyaYuvarla == 1)
            {
                kalan = para % yuvarlamaBirimi;
                if (kalan == 0)
                {
                    ret = para;
                }
                else
                {
                    ret = para - kalan + yuvarlamaBirimi;
                }
            }
            else
            {
                kalan = para % yuvarlamaBirimi;
                if (kalan == 0)
                {
                    ret = para;
                }
                else
                {
                    ret = para - kalan;
                }
            }
            return ret;
        }
        public string plasiyerDepoKodu(string plasiyerKodu)
        {
            // Returns the salesperson's issue depot code, or '0' when none can be read.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT PLASIYERCIKISDEPO FROM PLASIYERLER WHERE PLASIYERKODU=@PLASIYERKODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@PLASIYERKODU", plasiyerKodu);
                SqlDataReader dr = cmd.ExecuteReader();
                // Read is not checked: with no matching row, reading the column throws and the
                // catch returns '0'. A NULL depot gives an empty string, which is not '0' and so
                // is returned as is.
                dr.Read();
                string retorno = "0";
                retorno = dr["PLASIYERCIKISDEPO"].ToString();
                dr.Close();
                conn.Close();
                if (retorno != "0")
                {
                    return retorno;
                }
                return "0";
            }
            catch
            {
                conn.Close();
                return "0";
            }
        }
        public string plasiyerDepoAdi(string plasiyerKodu)
        {
            // Joins the salesperson's issue depot to DEPOLAR to get the depot's name.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT D.DEPOADI FROM PLASIYERLER P,DEPOLAR D" +
                    " WHERE P.PLASIYERKODU=@PLASIYERKODU AND P.PLASIYERCIKISDEPO=D.DEPOKODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@PLASIYERKODU", plasiyerKodu);
                SqlDataReader dr = cmd.ExecuteReader();
                // No joined row makes the column access throw, so the result is '0'; an empty name
                // falls back to the salesperson code itself.
                dr.Read();
                string retorno = "0";
                retorno = dr["DEPOADI"].ToString();
                dr.Close();
                conn.Close();
                if (retorno != "")
                {
                    return retorno;
                }
                return plasiyerKodu;
            }
            catch
            {
                conn.Close();
                return "0";
            }
        }
        public string plasiyerYoneticiSifre(string plasiyerKodu)
        {
            // Returns the YONETICISIFRE value stored for the salesperson, or an empty string when
            // no row matches.
            string ret = "";
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT YONETICISIFRE FROM PLASIYERLER WHERE PLASIYERKODU=@PLASIYERKODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@PLASIYERKODU", plasiyerKodu);
                SqlDataReader dr = cmd.ExecuteReader();

                if (dr.Read())
                {
                    ret = dr["YONETICISIFRE"].ToString();
                }

                dr.Close();
                conn.Close();
                return ret;
            }
            catch
            {
                conn.Close();
                return "<YONETICI_SIFRE_YEDEK>";
            }
        }
        public float stokBorsaFiyati(string stokKodu)
        {
            // Reads BORSAFIYAT for a stock code; NULL, no row and errors all give 0.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT BORSAFIYAT AS FIYAT FROM STOK WHERE STOKKODU=@STOKKODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@STOKKODU", stokKodu);
                SqlDataReader dr = cmd.ExecuteReader();
                float retf = 0;
                if (dr.Read())
                {
                    if (dr["FIYAT"].ToString() == "")
                    {
                        retf = 0;
                    }
                    else
                    {
                        retf = float.Parse(dr["FIYAT"].ToString());
                    }
                }
                dr.Close();
                conn.Close();
                return retf;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }

        /// <summary>
        /// True when any BIRIMLER row carries the barcode; no row and errors give false.
        /// stokKoduBarkod1 runs the same query and returns the code itself.
        /// </summary>
        public bool stokKoduBarkod1Boolean(string barkod)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            bool ret = false;
            try
            {
                conn.Open();
                string SQL = "SELECT STOKKODU FROM BIRIMLER WHERE BARKOD=@BARKOD";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@BARKOD", barkod);

                SqlDataReader dr = cmd.ExecuteReader();
                string str = "";
                if (dr.Read())
                {
                    str = dr["STOKKODU"].ToString();
                    ret = true;
                }
                else
                {
                    str = "BULUNAMADI";
                    ret=false;
                }
                dr.Close();
                conn.Close();

                return ret;
            }
            catch
            {
                conn.Close();
                return ret;
            }
        }

        /// <summary>
        /// Returns the stock code for a barcode, or the literal 'BULUNAMADI' both when none matches
        /// and on error, so callers test for that literal rather than for an empty string. With
        /// several matching rows the first one returned wins.
        /// </summary>
        public string stokKoduBarkod1(string barkod)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT STOKKODU FROM BIRIMLER WHERE BARKOD=@BARKOD";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@BARKOD", barkod);
                
                SqlDataReader dr = cmd.ExecuteReader();
                string str = "";
                if (dr.Read())
                {
                    str = dr["STOKKODU"].ToString();
                }
                else
                {
                    str = "BULUNAMADI";
                }
                dr.Close();
                conn.Close();
                
                return str;
            }
            catch
            {
                conn.Close();
                return "BULUNAMADI";
            }
        }
        /// <summary>
        /// Depot code of a location; '0' when the location is missing or on error, and an empty
        /// string when the column is NULL.
        /// </summary>
        public string lokasyonDepoKodu(string Kodu)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT DEPOKODU FROM LOKASYONLAR WHERE KODU=@KODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@KODU", Kodu);
                SqlDataReader dr = cmd.ExecuteReader();
                string toplam = "0";
                if (dr.Read())
                {
                    toplam = dr["DEPOKODU"].ToString();
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return "0";
            }
        }

        /// <summary>
        /// Stock-level unit of a product, defaulting to 'ADET' for a NULL or empty value, an
        /// unknown code and any error; uretimSonuKaydi uses it to set each ingredient line's
        /// BIRIMKODU.
        /// </summary>
        public string stokBirim1Ne(string stokKodu)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "";
                SQL = "SELECT STOKSEVIYESIBIRIMI  FROM STOK WHERE STOKKODU=@STOKKODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@STOKKODU", stokKodu);
                SqlDataReader dr = cmd.ExecuteReader();
                string toplam = "";
                if (dr.Read())
                {
                    if (dr["STOKSEVIYESIBIRIMI"].ToString() == "")
                    {
                        toplam = "ADET";
                    }
                    else
                    {
                        toplam = dr["STOKSEVIYESIBIRIMI"].ToString();
                    }
                }
                else
                {
                    toplam = "ADET";
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return "ADET";
            }
        }
        public float stokPerakendeFiyatStokKodu(string stokKodu)
        {
            // A code of '0' is swapped for a run of x characters before the lookup, so unless a
            // recipe header with that KODU exists the result is 0. The price comes from
            // RECETEUSTBILGILERI.FIYATI, the same value menuFiyati reads.
            if (stokKodu == "0")
            {
                stokKodu = "xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx";
            }


            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT FIYATI FROM RECETEUSTBILGILERI WHERE (KODU=@KODU)";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@KODU", stokKodu);
                SqlDataReader dr = cmd.ExecuteReader();
                float retf = 0;
                if (dr.Read())
                {
                    if (dr["FIYATI"].ToString() != "")
                    {
                        retf = float.Parse(dr["FIYATI"].ToString());
                    }
                }
                else
                {
                    retf = 0;
                }
                dr.Close();
                conn.Close();
                return retf;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }

        /// <summary>
        /// Tests whether a ledger entry exists for a document, keyed on series, sequence number,
        /// ACIKLAMA (matched against tipi) and PORTFOYNO; cariHareketKaydet uses it to choose
        /// between insert and update.
        /// </summary>
        public bool cariHareketKaydiVarmi(string evrakSeri, string evrakSiraNo, string musteriKodu, string tipi, int portFoyNo)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);

            try
            {
                conn.Open();
                // portFoyNo is an int and is inlined as a number; the customer code is not part of
                // this filter.
                string SQL = "SELECT COUNT(*) AS SAYI FROM " + tabloCariHareketler + " WHERE (EVRAKSERI=@EVRAKSERI AND EVRAKSIRANO=@EVRAKSIRANO AND ACIKLAMA=@ACIKLAMA AND PORTFOYNO=" + portFoyNo + ")";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRANO", evrakSiraNo);
                cmd.Parameters.AddWithValue("@ACIKLAMA", tipi);
                SqlDataReader dr = cmd.ExecuteReader();
                int sayi = 0;
                if (dr.Read())
                {
                    sayi = int.Parse(dr["SAYI"].ToString());
                }
                dr.Close();
                conn.Close();
                if (sayi > 0)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                conn.Close();
                return false;
            }
        }
        /// <summary>
        /// Upserts a ledger entry keyed like cariHareketKaydiVarmi. With no match it inserts a full
        /// row; with a match it deletes the entry when both borc and alacak are 0, or else updates
        /// IPTAL, ALACAK, BORC, KASAKODU, GUNCELLEMEZAMANI and ACIKLAMA2. All exceptions are
        /// swallowed on both paths.
        /// </summary>
        public void cariHareketKaydet(string musteriKodu, DateTime tarih, DateTime vadetarihi, string fisno, string aciklama,
            float borc, float alacak, float bakiye, string hareketturu, float miktar, string plasiyerkodu, string doviztipi,
            float dovizkuru, float doviztutari, int iptal, int aktarildi, string evrakseri, string evraksira, string aciklama2,
            string kasaKodu, int portFoyNumarasi, string ozelKod, string kesideEden, string banka, string sube, string cekNo, DateTime vade, string kefil,
            string krediKartNo, string evrakTipi)
        {

            // aciklama doubles as the entry kind in the existence check, so two entries for the
            // same document are told apart by ACIKLAMA and PORTFOYNO.
            if (!cariHareketKaydiVarmi(evrakseri, evraksira, musteriKodu, aciklama, portFoyNumarasi))
            {
                SqlConnection conn = new SqlConnection(frmGiris.connString);
                try
                {
                    conn.Open();
                    SqlDataAdapter da;
                    DataSet ds;
                    DataTable dt;
                    DataRow dr;
                    SqlCommandBuilder cb;
                    string sql = "SELECT * FROM " + tabloCariHareketler + " WHERE 1=0";
                    da = new SqlDataAdapter(sql, conn);
                    ds = new DataSet();
                    da.FillSchema(ds, SchemaType.Source, tabloCariHareketler);
                    da.Fill(ds, tabloCariHareketler);
                    dt = ds.Tables[tabloCariHareketler];
                    dr = dt.NewRow();
                    dr["MUSTERIKODU"] = musteriKodu;
                    dr["TARIH"] = tarih.ToShortDateString();
                    dr["VADETARIHI"] = vadetarihi.ToShortDateString();
                    dr["FISNO"] = 0;
                    dr["ACIKLAMA"] = aciklama;
                    dr["ACIKLAMA2"] = aciklama2;
                    dr["BORC"] = borc;
                    dr["BAKIYE"] = bakiye;
                    dr["ALACAK"] = alacak;
                    dr["EVRAKSERI"] = evrakseri;
                    dr["EVRAKSIRANO"] = evraksira;
                    dr["HAREKETTURU"] = hareketturu;
                    dr["MIKTAR"] = miktar;
                    dr["PLASIYERKODU"] = plasiyerkodu;
                    dr["DOVIZTIPI"] = doviztipi;
                    dr["DOVIZKURU"] = dovizkuru;
                    dr["DOVIZTUTARI"] = doviztutari;
                    dr["KASAKODU"] = kasaKodu;
                    dr["KAYITZAMANI"] = DateTime.Now;
                    dr["GUNCELLEMEZAMANI"] = DateTime.Now;
                    dr["PORTFOYNO"] = portFoyNumarasi;
                    dr["OZELKOD"] = ozelKod;
                    dr["IPTAL"] = iptal;
                    dr["AKTARILDI"] = aktarildi;

                    dr["KESIDEEDEN"] = kesideEden;
                    dr["BANKA"] = banka;
                    dr["SUBE"] = sube;
                    dr["CEKNO"] = cekNo;
                    dr["VADE"] = vade;
                    dr["KEFIL"] = kefil;
                    dr["KREDIKARTNO"] = krediKartNo;
                    // Unlike cariHareketKaydetEkle, this writes the caller's evrakTipi.
                    dr["EVRAKTIPI"] = evrakTipi;
                    dr["NORMALIADE"] = "NORMAL";

                    dt.Rows.Add(dr);
                    cb = new SqlCommandBuilder(da);
                    da.Update(ds, tabloCariHareketler);
                    conn.Close();
                }
                catch
                {
                    conn.Close();
                }
            }
            else
            {
                SqlConnection conn = new SqlConnection(frmGiris.connString);
                try
                {
                    conn.Open();

                    string SQLupdate = "";
                    // Both amounts 0 means the entry is removed. This DELETE has no PORTFOYNO
                    // condition, so it removes every portfolio's row for that document, customer
                    // and ACIKLAMA, while the UPDATE below changes only the given portfolio.
                    if (alacak == 0 && borc == 0)
                    {
                        SQLupdate = "DELETE FROM " + tabloCariHareketler + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRANO=@EVRAKSIRANO AND MUSTERIKODU=@MUSTERIKODU AND ACIKLAMA=@ACIKLAMA";
                    }
                    else
                    {
                        // Amounts are inlined with any decimal comma swapped for a dot;
                        // GUNCELLEMEZAMANI gets today's date with no time part, unlike the insert
                        // path, which stores DateTime.Now.
                        SQLupdate = "UPDATE " + tabloCariHareketler + " SET IPTAL=" + iptal + "" +
                            ",ALACAK=" + alacak.ToString().Replace(",", ".") + "" +
                            ",BORC=" + borc.ToString().Replace(",", ".") + "" +
                            ",KASAKODU=@KASAKODU" +
                            ",GUNCELLEMEZAMANI=CONVERT(DATETIME,'" + DateTime.Now.ToString("MM/dd/yyyy") + "',101)" +
                            ",ACIKLAMA2=@ACIKLAMA2" +
                            " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRANO=@EVRAKSIRANO" +
                            " AND MUSTERIKODU=@MUSTERIKODU AND ACIKLAMA=@ACIKLAMA" +
                            " AND PORTFOYNO=" + portFoyNumarasi + "";
                    }
                    SqlCommand cmd = new SqlCommand(SQLupdate, conn);
                    // Null strings become empty strings because a parameter whose value is null is
                    // not sent at all and SQL Server then reports it as missing. Extra parameters
                    // that the DELETE text does not reference are accepted by SQL Server.
                    cmd.Parameters.AddWithValue("@EVRAKSERI", evrakseri ?? "");
                    cmd.Parameters.AddWithValue("@EVRAKSIRANO", evraksira ?? "");
                    cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu ?? "");
                    cmd.Parameters.AddWithValue("@ACIKLAMA", aciklama ?? "");
                    cmd.Parameters.AddWithValue("@KASAKODU", kasaKodu ?? "");
                    cmd.Parameters.AddWithValue("@ACIKLAMA2", aciklama2 ?? "");
                    cmd.ExecuteNonQuery();
                    conn.Close();
                }
                catch
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Reads the ESZAMANLI flag; a bit column reads back as 'True' or 'False', and only 'True'
        /// gives true. NULL, an unknown code and errors give false.
        /// </summary>
        public bool stokEsZamanliUretilsinmi(string stokKodu)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT ESZAMANLI FROM STOK WHERE STOKKODU=@STOKKODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@STOKKODU", stokKodu);
                SqlDataReader dr = cmd.ExecuteReader();
                bool ret = false;
                if (dr.Read())
                {
                    if (dr["ESZAMANLI"].ToString() == "")
                    {
                        ret = false;
                    }
                    else if (dr["ESZAMANLI"].ToString() == "True")
                    {
                        ret = true;
                    }
                    else if (dr["ESZAMANLI"].ToString() == "False")
                    {
                        ret = false;
                    }
                    else
                    {
                        ret = false;
                    }
                }
                dr.Close();
                conn.Close();
                return ret;
            }
            catch
            {
                conn.Close();
                return false;
            }
        }

        /// <summary>
        /// Quantity already on the document for one stock code and direction, over lines not yet
        /// transferred (AKTARILDI=0), not ADS-cancelled and NORMAL; there is no IPTAL filter. A
        /// SqlException shows a message and returns -1, so callers can tell a failed query from a
        /// zero quantity.
        /// </summary>
        public float faturaKontrol(string stokKodu, string fisno, string musterikodu, string evrakseri, string evraksira,
            string giriscikistipi,string evrakTipi)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT SUM(MIKTAR) AS TOPLAM FROM " + tabloDetay + " WHERE STOKKODU=@STOKKODU AND AKTARILDI=0 AND EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND GIRISCIKISTIPI=@GIRISCIKISTIPI AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0) AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE='NORMAL'";

                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@STOKKODU", stokKodu);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakseri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evraksira);
                cmd.Parameters.AddWithValue("@GIRISCIKISTIPI", giriscikistipi);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch (SqlException x)
            {
                MessageBox.Show(x.Message);
                conn.Close();
                return -1;
            }
        }
        /// <summary>
        /// Counts the document's existing lines for a TIPI, customer and type that are not
        /// ADS-cancelled and are NORMAL; stokharKaydet uses the count as the new line's SIRANO, so
        /// lines are numbered from 0. With three lines saved the next one gets SIRANO 3; lines
        /// flagged IPTAL=1 still count.
        /// </summary>
        public int EvrakSiraNoBul(string tabloAdi, string evrakSeri, string evrakSira, string tipi, string evrakTipi,string musteriKodu)
        {

            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT COUNT(*) AS SIRANO FROM " + tabloAdi + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND TIPI=@TIPI AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0) AND MUSTERIKODU=@MUSTERIKODU AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE='NORMAL'";

                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@TIPI", tipi);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                SqlDataReader dr = cmd.ExecuteReader();
                int toplam = 0;
                if (dr.Read())
                {
                    if (dr["SIRANO"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = int.Parse(dr["SIRANO"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch (SqlException x)
            {
                MessageBox.Show(x.Message);
                conn.Close();
                // SqlException shows the server text and gives 0, the same number an empty
                // document gives.
                return 0;
            }
        }
        /// <summary>
        /// Inserts one sale line into tabloDetay. faturaKontrol runs first on its own connection,
        /// then totals are computed from price, quantity and VAT mode and the row is added through
        /// a schema-only adapter on conn. Only SqlException is caught.
        /// </summary>
        public void stokharKaydet(string fisno, string stokKodu, string musteriKodu, DateTime tarih, DateTime teslimTarihi,
            float miktar, float fiyat, float birimFiyat, float iskonto1, float iskonto2, float iskonto3, float iskonto4,
            float musteriIskontosu, string birimKodu, string depoKodu, string hedefdepo, string plasiyerKodu, string dovizTipi, float dovizKuru,
            float dovizTutari, float kdvOrani, string muhasebeKodu, string evrakSeri, string evrakSira, string alisSatisTipi, 
            string aciklama, float iadefiyat, string irsaliyeseri, string irsaliyeno,DateTime irsaliyetarih,string ozelkod,
            string giriscikistipi,DateTime odemetarihi, int kdvDahilmi, string satirTipi, float isk1Tutar, float isk2Tutar, 
            float isk3Tutar, float isk4Tutar, float iskMTutar, float iskontoToplami, int faturalastimi, string evrakTipi)
        {
            float Stokuyari = 0;
            Stokuyari = faturaKontrol(stokKodu, fisno, musteriKodu, evrakSeri, evrakSira, giriscikistipi, evrakTipi);
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();


                float kdvDahilDegeriOldu = 0;
                /*kdv dahil veya dahilsizliğe göre hesaplamalar*/
                float kdvTutar, araToplam, genelToplam;
                // VAT-exclusive: 3 units at 20 with 8% give araToplam 60, kdvTutar 4.8 and
                // genelToplam 64.8.
                if (kdvDahilmi == 0)
                {
                    kdvTutar = miktar * fiyat * kdvOrani / 100;
                    araToplam = miktar * fiyat;
                    genelToplam = kdvTutar + araToplam;
                }
                else
                {
                    // VAT-inclusive: with 10% the factor is 0.10, so a price of 110 is split to
                    // 110 / 1.10 = 100 net; 2 units give araToplam 200, kdvTutar 20 and
                    // genelToplam 220.
                    float kdvOlmadanOnceki = 0;
                    float kdvDahilKatSayisi = 0;
                    kdvDahilKatSayisi = kdvOrani / 100;
                    kdvOlmadanOnceki = fiyat / (1 + kdvDahilKatSayisi);//burada fiyatın icinde olan kdvyi ayırıyorum
                    kdvDahilDegeriOldu = kdvOlmadanOnceki;//kdv dahilsiyi fiyat olarak kaydediyorum
                    kdvTutar = miktar * kdvDahilDegeriOldu * kdvOrani / 100;
                    araToplam = miktar * kdvDahilDegeriOldu;
                    genelToplam = kdvTutar + araToplam;
                }
                SqlDataAdapter da = new SqlDataAdapter("select * from " + tabloDetay + " WHERE 1=0", conn);
                DataSet ds = new DataSet();
                da.FillSchema(ds, SchemaType.Source, tabloDetay);
                da.Fill(ds, tabloDetay);
                DataTable dt = ds.Tables[tabloDetay];
                DataRow dr = dt.NewRow();

                dr["FISNO"] = fisno;
                dr["SATIRTIPI"] = satirTipi;
                dr["EVRAKSERI"] = evrakSeri;
                dr["EVRAKSIRA"] = evrakSira;
                dr["STOKKODU"] = stokKodu;
                dr["MUSTERIKODU"] = musteriKodu;
                dr["TARIH"] = tarih.ToShortDateString();
                dr["TESLIMTARIHI"] = teslimTarihi.ToShortDateString();
                dr["MIKTAR"] = miktar;
                dr["FIYAT"] = kdvDahilDegeriOldu;
                dr["BIRIMFIYAT"] = kdvDahilDegeriOldu;
                dr["ISKONTO1"] = iskonto1;
                dr["ISKONTO2"] = iskonto2;
                dr["ISKONTO3"] = iskonto3;
                dr["ISKONTO4"] = iskonto4;
                dr["ISKONTOM"] = musteriIskontosu;
                dr["BIRIMKODU"] = birimKodu;
                dr["DEPOKODU"] = depoKodu;
                dr["HEDEFDEPO"] = hedefdepo;
                dr["PLASIYERKODU"] = plasiyerKodu;
                // Numbered before this row is inserted, so the count excludes it: an empty
                // document yields 0 for its first line.
                dr["SIRANO"] = EvrakSiraNoBul(tabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipi, musteriKodu);
                dr["DOVIZTIPI"] = dovizTipi;
                dr["DOVIZKURU"] = dovizKuru;
                dr["DOVIZTUTARI"] = dovizTutari;
                dr["KDVORANI"] = kdvOrani;
                dr["KDVTOPLAMI"] = kdvTutar;
                dr["ARATOPLAM"] = araToplam;
                dr["GENELTOPLAM"] = genelToplam;
                dr["MUHASEBEKODU"] = muhasebeKodu;
                dr["TIPI"] = alisSatisTipi;
                dr["IPTAL"] = 0;
                dr["ODEMETARIHI"] = odemetarihi.ToShortDateString();
                dr["IRSALIYESERI"] = irsaliyeseri;
                dr["IRSALIYENO"] = irsaliyeno;
                dr["IRSALIYETARIHI"] = irsaliyetarih.ToShortDateString();
                dr["OZELKOD"] = ozelkod;
                dr["GIRISCIKISTIPI"] = giriscikistipi;
                dr["IPTAL"] = 0;
                dr["AKTARILDI"] = 0;
                dr["ACIK"] = 0;
                dr["ACIKLAMA"] = aciklama;
                // Per-unit discount amounts are scaled by the quantity here, so the sums in
                // urunIskontoToplami and faturaSatirIndirimleriToplami see line totals.
                dr["ISKONTO1TUTAR"] = isk1Tutar * miktar;
                dr["ISKONTO2TUTAR"] = isk2Tutar * miktar;
                dr["ISKONTO3TUTAR"] = isk3Tutar * miktar;
                dr["ISKONTO4TUTAR"] = isk4Tutar * miktar;
                dr["ISKONTOMTUTAR"] = iskMTutar * miktar;
                dr["ISKONTOTOPLAMI"] = iskontoToplami * miktar;

                dr["KAYITZAMANI"] = System.DateTime.Now;
                dr["GUNCELLEMEZAMANI"] = System.DateTime.Now;
                dr["FATURALASTIMI"] = faturalastimi;
                // ADSSTOKIPTAL starts at 0, which the sum queries' 'IS NULL OR = 0' condition
                // accepts.
                dr["ADSSTOKIPTAL"] = 0;
                dr["KDVDAHILMI"] = kdvDahilmi;
                // YAZDIRMASAYISI starts at 0, so stokDahaOnceYazdirildimi reports the line as not
                // yet printed.
                dr["YAZDIRMASAYISI"] = 0;
                dr["EVRAKTIPI"] = evrakTipi;
                dr["NORMALIADE"] = "NORMAL";
                dr["IADEFIYAT"] = iadefiyat;
                // A sale line is marked MAMULMU 1 and is its own ANASTOKKODU; the ingredient lines
                // receteyiStokdanDus writes carry the same code in their ANASTOKKODU.
                dr["MAMULMU"] = 1;

                dr["ANASTOKKODU"] = stokKodu;

                dr["URETIMKONTROL"] = 0;

                dr["ZAMAN"] = clsFaturaTek.TimeStamp(System.DateTime.Now);
                // ODEMETIPI 'ACIK' and SEVKMUSTERIKODU '0' are fixed for every sale line, the same
                // values the master save methods write.
                dr["ODEMETIPI"] = "ACIK";
                dr["SEVKMUSTERIKODU"] = "0";

                dt.Rows.Add(dr);
                SqlCommandBuilder cb = new SqlCommandBuilder(da);
                da.Update(ds, tabloDetay);
                conn.Close();
            }
            catch (SqlException x)
            {
                conn.Close();
                MessageBox.Show(x.Message);
            }
        }

        /// <summary>
        /// Üretim Sonu Kaydı Reçetedeki Bakiyeleri 
        /// ReceteyiStokdandusden çekecek
        /// </summary>
        /// <param name="fisno"></param>
        /// <param name="stokKodu"></param>
        /// <param name="musteriKodu"></param>
        /// <param name="tarih"></param>
        /// <param name="teslimTarihi"></param>
        /// <param name="miktar"></param>
        /// <param name="fiyat"></param>
        /// <param name="birimFiyat"></param>
        /// <param name="iskonto1"></param>
        /// <param name="iskonto2"></param>
        /// <param name="iskonto3"></param>
        /// <param name="iskonto4"></param>
        /// <param name="musteriIskontosu"></param>
        /// <param name="birimKodu"></param>
        /// <param name="depoKodu"></param>
        /// <param name="hedefdepo"></param>
        /// <param name="plasiyerKodu"></param>
        /// <param name="dovizTipi"></param>
        /// <param name="dovizKuru"></param>
        /// <param name="dovizTutari"></param>
        /// <param name="kdvOrani"></param>
        /// <param name="muhasebeKodu"></param>
        /// <param name="evrakSeri"></param>
        /// <param name="evrakSira"></param>
        /// <param name="tip"></param>
        /// <param name="aciklama"></param>
        /// <param name="iadefiyat"></param>
        /// <param name="irsaliyeseri"></param>
        /// <param name="irsaliyeno"></param>
        /// <param name="irsaliyetarih"></param>
        /// <param name="ozelkod"></param>
        /// <param name="giriscikistipi"></param>
        /// <param name="odemetarihi"></param>
        /// <param name="kdvDahilmi"></param>
        /// <param name="satirTipi"></param>
        /// <param name="isk1Tutar"></param>
        /// <param name="isk2Tutar"></param>
        /// <param name="isk3Tutar"></param>
        /// <param name="isk4Tutar"></param>
        /// <param name="iskMTutar"></param>
        /// <param name="iskontoToplami"></param>
        /// <param name="faturalastimi"></param>
        public void uretimSonuKaydi(string fisno, string stokKodu, string musteriKodu, DateTime tarih, DateTime teslimTarihi,
            float miktar, float fiyat, float birimFiyat, float iskonto1, float iskonto2, float iskonto3, float iskonto4,
            float musteriIskontosu, string birimKodu, string depoKodu, string hedefdepo, string plasiyerKodu, string dovizTipi, float dovizKuru,
            float dovizTutari, float kdvOrani, string muhasebeKodu, string evrakSeri, string evrakSira, string tip, string aciklama,
            float iadefiyat, string irsaliyeseri, string irsaliyeno, DateTime irsaliyetarih, string ozelkod, string giriscikistipi,
            DateTime odemetarihi, int kdvDahilmi, string satirTipi, float isk1Tutar, float isk2Tutar, float isk3Tutar,
             float isk4Tutar, float iskMTutar, float iskontoToplami, int faturalastimi)
        {
            // Explodes a sold menu item into its recipe: for each RECETELER row of the menu code
            // it scales the ingredient quantity, derives discount amounts from the ingredient
            // price, and writes an 'URETIM' line through receteyiStokdanDus. The reader stays open
            // during the loop, and each nested call opens its own connection, so no connection is
            // shared while results are pending.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT * FROM RECETELER WHERE MENUKODU=@MENUKODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@MENUKODU", stokKodu);
                SqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // Ingredient quantity per portion times portions sold: 0.2 per portion over 3
                    // portions gives 0.6.
                    float dusulecekMiktar = float.Parse(dr["MIKTAR"].ToString()) * miktar;

                    // The recipe row's FIYATI becomes both fiyat and birimFiyat of the ingredient
                    // line and is the base of the discount amounts below.
                    float ussFiyat = float.Parse(dr["FIYATI"].ToString());

                    float ISK1TUTAR = 0, ISK2TUTAR = 0, ISK3TUTAR = 0, ISK4TUTAR = 0, ISKMTUTAR = 0, MUSISKTUTAR = 0;

                    // The first discount amount works out to ussFiyat*iskonto1/100: a price of 100
                    // with 10% gives 10.
                    ISK1TUTAR = ussFiyat - (ussFiyat * (100 - iskonto1) / 100);
                    ISK2TUTAR = (ussFiyat - (ISK1TUTAR)) * (100 - iskonto2) / 100;
                    ISK3TUTAR = (ussFiyat - (ISK1TUTAR) - (ISK2TUTAR)) * (100 - iskonto3) / 100;
                    ISK4TUTAR = (ussFiyat - (ISK1TUTAR) - (ISK2TUTAR) - (ISK3TUTAR)) * (100 - iskonto4) / 100;
                    ISKMTUTAR = (ussFiyat - (ISK1TUTAR) - (ISK2TUTAR) - (ISK3TUTAR) - (ISK4TUTAR)) * (100 - musteriIskontosu) / 100;
                    MUSISKTUTAR = (ISK1TUTAR) + (ISK2TUTAR) + (ISK3TUTAR) + (ISK4TUTAR) + (ISKMTUTAR);


                    // Each ingredient line takes the ingredient's own unit (stokBirim1Ne), its
                    // consumption depot SARFDEPOKODU and its sales VAT rate (stokSATISKDVNe),
                    // 'STOK' as line type, and the menu code as anaStokKodu.
                    receteyiStokdanDus(fisno, dr["STOKKODU"].ToString(), musteriKodu, tarih, teslimTarihi,
            dusulecekMiktar, ussFiyat, ussFiyat, iskonto1, iskonto2, iskonto3, iskonto4,
            musteriIskontosu, new clsAdisyon().stokBirim1Ne(dr["STOKKODU"].ToString()), dr["SARFDEPOKODU"].ToString(), hedefdepo, plasiyerKodu, dovizTipi, dovizKuru,
            dovizTutari, stokSATISKDVNe(dr["STOKKODU"].ToString()), muhasebeKodu, evrakSeri, evrakSira, tip, aciklama,
            iadefiyat, irsaliyeseri, irsaliyeno, irsaliyetarih, ozelkod, giriscikistipi,
            odemetarihi, kdvDahilmi, "STOK", ISK1TUTAR, ISK2TUTAR, ISK3TUTAR, ISK4TUTAR, ISKMTUTAR, MUSISKTUTAR, faturalastimi, stokKodu);
                }
                dr.Close();
                conn.Close();
            }
            catch
            {
                // An exception, such as a NULL MIKTAR or FIYATI that float.Parse rejects, ends the
                // loop; lines already written stay in the table.
                conn.Close();
            }
        }

        /// <summary>
        /// True only when the whole text parses as an int in the current culture. Only
        /// FormatException is caught, so a number too large for int throws OverflowException and
        /// null throws ArgumentNullException to the caller; '12.5' returns false.
        /// </summary>
        public static bool isNumeric(string Input2Parse)
        {
            try
            {
                int x = int.Parse(Input2Parse);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// DipToptan Alınan Fiyat Bilgisini Gönderir
        /// </summary>
        /// <param name="stokKodu"></param>
        /// <returns></returns>
        public float stokDipFiyatStokKodu(string stokKodu)
        {
            /*Eğer stokkodu 0 ise bu kasa barkodu okumadır*/
            if (stokKodu == "0")
            {
                stokKodu = "xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx";
            }
            // Reads DIPFIYAT from STOK; NULL, no row and errors give 0.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT DIPFIYAT FROM STOK WHERE (STOKKODU=@STOKKODU)";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@STOKKODU", stokKodu);
                SqlDataReader dr = cmd.ExecuteReader();
                float retf = 0;
                if (dr.Read())
                {
                    if (dr["DIPFIYAT"].ToString() != "")
                    {
                        retf = float.Parse(dr["DIPFIYAT"].ToString());
                    }
                }
                else
                {
                    retf = 0;
                }
                dr.Close();
                conn.Close();
                return retf;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }
        /// <summary>
        /// True only when the AKTIF value of the first BORSA row reads 'True'; no row, NULL and
        /// errors give false. TOP 1 has no ORDER BY, so with several rows the server picks which
        /// one.
        /// </summary>
        public bool borsaAktifmi()
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT TOP 1 AKTIF FROM BORSA";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                SqlDataReader dr = cmd.ExecuteReader();
                int r = 0;
                if (dr.Read())
                {
                    if (dr["AKTIF"].ToString() == "True")
                    {
                        r = 1;
                    }
                    else
                    {
                        r = 0;
                    }
                }
                dr.Close();
                conn.Close();
                if (r == 0)
                {
                    return false;
                }
                return true;
            }
            catch
            {
                conn.Close();
                return false;
            }
        }
        /// <summary>
        /// Fatura Net Toplamı Hesaplar
        /// </summary>
        /// <param name="musteriKodu"></param>
        /// <param name="evrakSeri"></param>
        /// <param name="evrakSira"></param>
        /// <param name="evrakTipi"></param>
        /// <returns></returns>
        public float FaturaNetToplami(string musteriKodu, string evrakSeri, string evrakSira, string evrakTipi)
        {
            // Net invoice total: the detail lines' GENELTOPLAM sum from genelToplamFatura minus
            // the masters' EVRAKISKONTOTOPLAMI sum from MusteriIndirimiFatura. Lines totalling 250
            // with a document discount of 25 give 225. Both helpers return 0 on their own errors,
            // so a failed half counts as zero.
            float netToplam = 0;
            try
            {
                netToplam = genelToplamFatura(musteriKodu, evrakSeri, evrakSira, evrakTipi) 
                    - MusteriIndirimiFatura(musteriKodu, evrakSeri, evrakSira, evrakTipi);
                return netToplam;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Fatura ara toplamını Verir
        /// </summary>
        /// <param name="musteriKodu"></param>
        /// <param name="evrakSeri"></param>
        /// <param name="evrakSira"></param>
        /// <param name="evrakTipi"></param>
        /// <returns></returns>
        public float araToplamFatura(string musteriKodu, string evrakSeri, string evrakSira, string evrakTipi)
        {
            // Subtotal over STOK lines only that are not cancelled, not ADS-cancelled and NORMAL.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT SUM(ARATOPLAM) AS TOPLAM FROM " + tabloDetay + 
                    " WHERE SATIRTIPI='STOK' AND EVRAKSERI=@EVRAKSERI" +
                    " AND EVRAKSIRA=@EVRAKSIRA AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0)" +
                    " AND MUSTERIKODU=@MUSTERIKODU AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE='NORMAL'";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }
        /// <summary>
        /// Fatura KDV Toplamını Verir
        /// </summary>
        /// <param name="musteriKodu"></param>
        /// <param name="evrakSeri"></param>
        /// <param name="evrakSira"></param>
        /// <param name="evrakTipi"></param>
        /// <returns></returns>
        public float kdvToplamFatura(string musteriKodu, string evrakSeri, string evrakSira, string evrakTipi)
        {
            // VAT total over all line types; faturaKDVToplami computes the same sum restricted to
            // STOK lines.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT SUM(KDVTOPLAMI) AS TOPLAM FROM " + tabloDetay + 
                    " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA" +
                    " AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0)" +
                    " AND MUSTERIKODU=@MUSTERIKODU AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE='NORMAL'";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }

        public float faturaMusteriIndirimiToplami(string musteriKodu, string evrakSeri, string evrakSira, string evrakTipi)
        {
            // Document discount recorded on the invoice masters, limited to TIPI 'SATIS';
            // MusteriIndirimiFatura runs the same sum without the TIPI condition.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT SUM(EVRAKISKONTOTOPLAMI) AS TOPLAM FROM " + tabloMaster + 
                    " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND IPTAL=0" +
                    "  AND MUSTERIKODU=@MUSTERIKODU AND EVRAKTIPI=@EVRAKTIPI AND TIPI='SATIS' AND NORMALIADE='NORMAL'";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }

        /// <summary>
        /// Overload that takes the table, the NORMAL or return flag and TIPI from the caller, so it
        /// also serves return and purchase documents and other master tables.
        /// </summary>
        public float faturaMusteriIndirimiToplami(string musteriKodu, string evrakSeri, string evrakSira, string evrakTipi,string tabloAdi,string normalIade,string alisSatisTipi)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT SUM(EVRAKISKONTOTOPLAMI) AS TOPLAM FROM " + tabloAdi +
                    " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND IPTAL=0" +
                    "  AND MUSTERIKODU=@MUSTERIKODU AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE=@NORMALIADE" +
                    " AND TIPI=@TIPI";

                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                cmd.Parameters.AddWithValue("@NORMALIADE", normalIade);
                cmd.Parameters.AddWithValue("@TIPI", alisSatisTipi);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }

        /// <summary>
        /// Returns the ISKONTO1 rate of the matching master in the caller's table; with several
        /// matches the first row read wins, and NULL or no match gives 0.
        /// </summary>
        public float faturaMusteriIndirimiOraniIskonto1(string musteriKodu, string evrakSeri, string evrakSira, string evrakTipi, string tabloAdi, string normalIade, string alisSatisTipi)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT ISKONTO1 AS TOPLAM FROM " + tabloAdi +
                    " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND IPTAL=0" +
                    "  AND MUSTERIKODU=@MUSTERIKODU AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE=@NORMALIADE" +
                    " AND TIPI=@TIPI";

                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                cmd.Parameters.AddWithValue("@NORMALIADE", normalIade);
                cmd.Parameters.AddWithValue("@TIPI", alisSatisTipi);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }
         
        /// <summary>
        /// Same sum as urunIskontoToplami: all five per-line discount amounts over STOK lines.
        /// </summary>
        public float faturaSatirIndirimleriToplami(string musteriKodu, string evrakSeri, string evrakSira, string evrakTipi)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT SUM(ISKONTO1TUTAR+ISKONTO2TUTAR+ISKONTO3TUTAR+ISKONTO4TUTAR+ISKONTOMTUTAR) AS TOPLAM FROM " + tabloDetay +
                    " WHERE SATIRTIPI='STOK' AND EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND IPTAL=0" +
                    " AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0) AND MUSTERIKODU=@MUSTERIKODU AND EVRAKTIPI=@EVRAKTIPI" +
                    " AND NORMALIADE='NORMAL'";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }

        /// <summary>
        /// Gross STOK line value from FIYAT*MIKTAR before discounts and VAT: 2 at 35 contributes
        /// 70.
        /// </summary>
        public float araToplamFaturaIskontosuz(string musteriKodu, string evrakSeri, string evrakSira, string evrakTipi)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT SUM(FIYAT*MIKTAR) AS TOPLAM FROM " + tabloDetay + 
                    " WHERE SATIRTIPI='STOK' AND EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND IPTAL=0" +
                    " AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0) AND MUSTERIKODU=@MUSTERIKODU AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE='NORMAL'";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }
        /// <summary>
        /// VAT collected at one rate: STOK lines at kdvOrani whose KDVTOPLAMI are 5 and 7 give 12.
        /// Unlike its neighbours it has no EVRAKTIPI or NORMALIADE filter, so return lines of the
        /// same series and sequence also count.
        /// </summary>
        public float faturaKDVToplamiOranaGore(string musteriKodu, string evrakSeri, string evrakSira, float kdvOrani)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT SUM(KDVTOPLAMI) AS TOPLAM FROM " + tabloDetay + 
                    " WHERE SATIRTIPI='STOK' AND KDVORANI=" + kdvOrani + " AND EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA" +
                    " AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0) AND MUSTERIKODU=@MUSTERIKODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }
        /// <summary>
        /// VAT total over the document's STOK lines that are not cancelled, not ADS-cancelled and
        /// NORMAL.
        /// </summary>
        public float faturaKDVToplami(string musteriKodu, string evrakSeri, string evrakSira, string evrakTipi)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT SUM(KDVTOPLAMI) AS TOPLAM FROM " + tabloDetay + " WHERE SATIRTIPI='STOK' " +
                    "AND EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND IPTAL=0" +
                    " AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0) AND MUSTERIKODU=@MUSTERIKODU" +
                    " AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE='NORMAL'";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }

        #region EVRAKSIRANOBUL
        /// <summary>
        /// Next sequence number for a series: the largest EVRAKSIRA, cast to int, plus one, so a
        /// series whose highest sequence is 41 gets 42. A new series, with no rows, gets 1.
        /// </summary>
        public int evrakSiraNumaramiz(string evrakSeri, string tabloIsmi,string evrakTipi)
        {
            
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                // EVRAKSIRA is stored as text; the CAST makes '10' rank above '9'. A non-numeric
                // value anywhere in the series makes the CAST fail, and the catch then returns 1.
                string SQL = "SELECT DISTINCT EVRAKSERI, MAX(CAST(EVRAKSIRA AS INT)) AS EVRAKSIRA FROM "+tabloIsmi+" WHERE EVRAKSERI=@EVRAKSERI AND EVRAKTIPI=@EVRAKTIPI  GROUP BY EVRAKSERI";

                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                SqlDataReader dr = cmd.ExecuteReader();
                int toplam = 0;
                if (dr.Read())
                {
                    if (dr["EVRAKSIRA"].ToString() == "")
                    {
                        toplam = 1;
                    }
                    else
                    {
                        toplam = int.Parse(dr["EVRAKSIRA"].ToString()) + 1;
                    }
                }
                else
                {
                    toplam = 1;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 1;
            }

        }
        #endregion

        /// <summary>
        /// Amount paid so far on a check: sums ALACAK over ledger rows with HAREKETTURU 'A' for the
        /// customer, series and sequence, with no EVRAKTIPI or IPTAL filter. A SqlException returns
        /// -1.
        /// </summary>
        public float adisyonNeKadarOdenmis(string musterikodu, string evrakseri, string evraksira)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT SUM(ALACAK) AS TOPLAM FROM " + tabloCariHareketler + 
                    " WHERE HAREKETTURU='A' AND MUSTERIKODU=@MUSTERIKODU AND EVRAKSERI=@EVRAKSERI AND EVRAKSIRANO=@EVRAKSIRANO";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musterikodu);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakseri);
                cmd.Parameters.AddWithValue("@EVRAKSIRANO", evraksira);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch (SqlException x)
            {
                MessageBox.Show(x.Message);
                conn.Close();
                return -1;
            }
        }
        
        /// <summary>
        /// Gönderilen Tablodaki Toplamları gönderir
        /// </summary>
        /// <param name="musteriKodu"></param>
        /// <param name="evrakSeri"></param>
        /// <param name="evrakSira"></param>
        /// <param name="evrakTipi"></param>
        /// <param name="detayTabloAdi"></param>
        /// <returns></returns>
        public float genelToplamFatura(string musteriKodu, string evrakSeri, string evrakSira, string evrakTipi,string detayTabloAdi)
        {
            // Same GENELTOPLAM sum as the overload below, but over a caller-chosen detail table.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT SUM(GENELTOPLAM) AS TOPLAM FROM "+detayTabloAdi+ " WHERE " +
                    "EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA" +
                    " AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0)" +
                    " AND MUSTERIKODU=@MUSTERIKODU AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE='NORMAL'";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }

        /// <summary>
        /// Fatura Ödenecek Toplam Genel Olarak
        /// </summary>
        /// <param name="musteriKodu"></param>
        /// <param name="evrakSeri"></param>
        /// <param name="evrakSira"></param>
        /// <param name="evrakTipi"></param>
        /// <returns></returns>
        public float genelToplamFatura(string musteriKodu, string evrakSeri, string evrakSira, string evrakTipi)
        {
            // Grand total of the document's lines of all types that are not cancelled, not
            // ADS-cancelled and NORMAL; FaturaNetToplami subtracts the document discount from
            // this.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT SUM(GENELTOPLAM) AS TOPLAM FROM " + tabloDetay + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA" +
                    " AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0) AND MUSTERIKODU=@MUSTERIKODU AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE='NORMAL'";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }
        /// <summary>
        /// Fatura Ödenecek Toplam Genel Olarak Masterdan alır
        /// </summary>
        /// <param name="musteriKodu"></param>
        /// <param name="evrakSeri"></param>
        /// <param name="evrakSira"></param>
        /// <param name="evrakTipi"></param>
        /// <returns></returns>
        public float faturaToplamiMasterDan(string musteriKodu, string evrakSeri, string evrakSira, string evrakTipi)
        {
            // Reads GENELTOPLAM of the master row instead of summing lines; with several matching
            // masters the first row read wins.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT GENELTOPLAM AS TOPLAM FROM " + tabloMaster + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA" +
                    " AND IPTAL=0 AND MUSTERIKODU=@MUSTERIKODU AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE='NORMAL'";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }
        /// <summary>
        /// Toplam Müşteri İndirimi
        /// </summary>
        /// <param name="musteriKodu"></param>
        /// <param name="evrakSeri"></param>
        /// <param name="evrakSira"></param>
        /// <param name="evrakTipi"></param>
        /// <returns></returns>
        public float MusteriIndirimiFatura(string musteriKodu, string evrakSeri, string evrakSira, string evrakTipi)
        {
            // Sum of EVRAKISKONTOTOPLAMI over matching masters of any TIPI; FaturaNetToplami
            // subtracts it from the line total.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT SUM(EVRAKISKONTOTOPLAMI) AS TOPLAM FROM " + tabloMaster + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA" +
                    " AND IPTAL=0 AND MUSTERIKODU=@MUSTERIKODU AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE='NORMAL'";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }
        /// <summary>
        /// Fatura İndirim Oranı
        /// </summary>
        /// <param name="musteriKodu"></param>
        /// <param name="evrakSeri"></param>
        /// <param name="evrakSira"></param>
        /// <param name="evrakTipi"></param>
        /// <returns></returns>
        public decimal genelIskontoOrani(string musteriKodu, string evrakSeri, string evrakSira, string evrakTipi)
        {
            // Returns the master's ISKONTO1 as decimal, rounded to
            // frmGiris.virguldenSonraKacHaneFiyat places.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT ISKONTO1 AS TOPLAM FROM " + tabloMaster + 
                    " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA" +
                    " AND IPTAL=0 AND MUSTERIKODU=@MUSTERIKODU AND EVRAKTIPI=@EVRAKTIPI AND NORMALIADE='NORMAL'";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                cmd.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipi);
                SqlDataReader dr = cmd.ExecuteReader();
                decimal toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = decimal.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                // Math.Round on decimal rounds halves to the nearest even digit by default, so
                // 2.345 at two places becomes 2.34 and 2.355 becomes 2.36.
                return Math.Round(toplam, frmGiris.virguldenSonraKacHaneFiyat);
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }
        /// <summary>
        /// Mutfakta Yazanları Yazdırdıktan Sonra Verilere ait Masanın LokasyonKodunu Bulur
        /// </summary>
        /// <param name="masaKodu"></param>
        /// <returns></returns>
        public string masaLokasyonuBul(string masaKodu)
        {
            // Location code of a table; an empty string when the table is missing and '0' on
            // error.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT LOKASYONKODU FROM MASALAR WHERE KODU=@KODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@KODU", masaKodu);
                SqlDataReader dr = cmd.ExecuteReader();
                string toplam = "";
                if (dr.Read())
                {
                    toplam = dr["LOKASYONKODU"].ToString();
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return "0";
            }
        }
        /// <summary>
        /// Ürünün PKDV değerini verir
        /// </summary>
        /// <param name="stokKodu"></param>
        /// <returns></returns>
        public float stokPKDVNe(string stokKodu)
        {
            // Reads the PKDV value of a stock item; NULL, no row and errors give 0.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT PKDV FROM STOK WHERE STOKKODU=@STOKKODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@STOKKODU", stokKodu);
                SqlDataReader dr = cmd.ExecuteReader();
                float ret = 0;
                if (dr.Read())
                {
                    if (dr["PKDV"].ToString() == "")
                    {
                        ret = 0;
                    }
                    else
                    {
                        ret = float.Parse(dr["PKDV"].ToString());
                    }
                }
                dr.Close();
                conn.Close();
                return ret;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }
        /// <summary>
        /// Gönderilen SQL kodunu çalıştırır, hata olursa gösterir
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="mesajCiksinmi"></param>
        public void SQLCalistir(string sql, int mesajCiksinmi)
        {
            // Runs any SQL text as a non-query on its own connection. mesajCiksinmi 1 shows a
            // confirmation after success and any other value stays quiet. SqlException goes to
            // clsDiger.sqlExceptionGoster with the SQL text, the fixed 'FATURA' label and this
            // class name; other exceptions propagate.
            SqlConnection cnn = new SqlConnection(frmGiris.connString);
            string evrakTipi = "FATURA";
            try
            {
                cnn.Open();

                SqlCommand cmd = new SqlCommand(sql, cnn);
                cmd.ExecuteNonQuery();
                cnn.Close();
                if (mesajCiksinmi == 1)
                {
                    MessageBox.Show("İşlem Yapıldı", "ONAY", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }

            }
            catch (SqlException x)
            {
                cnn.Close();
                clsDiger.sqlExceptionGoster(x, sql, evrakTipi, "clsAdisyon");
            }
        }
        /// <summary>
        /// Stok hareket görüp görmediğini sorgular
        /// </summary>
        /// <param name="stokKodu"></param>
        /// <returns></returns>
        public int stokHareketGormusmu(string stokKodu)
        {
            // Counts STOKHAR rows for a stock code, reading that table by name rather than
            // tabloDetay. An error returns 1, so callers testing for a positive count treat the
            // item as having movements.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT COUNT(*) AS SAYI FROM STOKHAR WHERE STOKKODU=@STOKKODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@STOKKODU", stokKodu);
                SqlDataReader dr = cmd.ExecuteReader();
                int ret = 0;
                if (dr.Read())
                {
                    ret = int.Parse(dr["SAYI"].ToString());
                }
                dr.Close();
                conn.Close();
                return ret;
            }
            catch
            {
                conn.Close();
                return 1;
            }
        }
        /// <summary>
        /// Ürünün Satışdaki kdv sini verir
        /// </summary>
        /// <param name="stokKodu"></param>
        /// <returns></returns>
        public float stokSATISKDVNe(string stokKodu)
        {
            // Sales VAT rate of a stock item, aliased PKDV; NULL, no row and errors give 0.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT SATISKDV AS PKDV FROM STOK WHERE STOKKODU=@STOKKODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@STOKKODU", stokKodu);
                SqlDataReader dr = cmd.ExecuteReader();
                float ret = 0;
                if (dr.Read())
                {
                    if (dr["PKDV"].ToString() == "")
                    {
                        ret = 0;
                    }
                    else
                    {
                        ret = float.Parse(dr["PKDV"].ToString());
                    }
                }
                dr.Close();
                conn.Close();
                return ret;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }
        /// <summary>
        /// Virgüllü Sayıyı Metine Çevirir Uzunluk görmek gönderilen uzunluktan fazla ise fazlalığı siler
        /// </summary>
        /// <param name="uzunluk"></param>
        /// <param name="sayi"></param>
        /// <returns></returns>
        public string sayiCevir(string sayi, int uzunluk)
        {
            // Formats a comma-decimal number keeping the comma and at most uzunluk fraction
            // digits, cutting rather than rounding. '3,14159' with uzunluk 2: sayi is padded to
            // '3,141590000', firstPart is '3', 9 digits remain, so the fraction is '14' and the
            // result '3,14'.
            string ret = "0";
            string firstPart = "0";
            string secondPart = "0";
            int commaIndex = sayi.IndexOf(",");
            int kacRakamKaldi = 0;
            if (commaIndex != -1)
            {
                //virgülden önceki yarıyı al
                try
                {
                    sayi = sayi + "0000";
                    firstPart = decimal.Parse(sayi.Substring(0, commaIndex)).ToString();
                    kacRakamKaldi = sayi.Length - firstPart.Length - 1;
                    if (kacRakamKaldi <= uzunluk)
                    {
                        secondPart = sayi.Substring(commaIndex + 1, kacRakamKaldi);
                    }
                    else
                    {
                        secondPart = sayi.Substring(commaIndex + 1, uzunluk);
                    }
                    ret = firstPart + "," + secondPart;
                }
                catch
                {
                    // Any parse or Substring failure gives '0,00'.
                    ret = "0,00";
                }
                return ret;
            }
            else if (commaIndex == -1)
            {
                // No comma: '12' becomes '12,00'; a dot-formatted '12.5' has no comma either and
                // becomes '12.5,00'.
                return sayi + ",00";
            }
            return sayi;
        }
        /// <summary>
        /// Gönderilen Reçete Kodunun Toplam Fiyatını Verir
        /// </summary>
        /// <param name="menuKodu"></param>
        /// <returns></returns>
        public float menuFiyati(string menuKodu)
        {
            // Price stored on the recipe header for a menu code; NULL, no row and errors give 0.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT FIYATI AS TOPLAM FROM RECETEUSTBILGILERI WHERE KODU=@KODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@KODU", menuKodu);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }
        /// <summary>
        /// Gölnderilen Reçete ye ait Reçetenin altındaki ürünlerin Fiyatını Toplar
        /// </summary>
        /// <param name="menuKodu"></param>
        /// <returns></returns>
        public float receteToplamFiyati(string menuKodu)
        {
            // Adds FIYATI over the recipe rows of a menu without weighting by MIKTAR, so rows
            // priced 5 and 3 give 8 whatever their quantities.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT SUM(FIYATI) AS TOPLAM FROM RECETELER WHERE MENUKODU=@MENUKODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@MENUKODU", menuKodu);
                SqlDataReader dr = cmd.ExecuteReader();
                float toplam = 0;
                if (dr.Read())
                {
                    if (dr["TOPLAM"].ToString() == "")
                    {
                        toplam = 0;
                    }
                    else
                    {
                        toplam = float.Parse(dr["TOPLAM"].ToString());
                    }
                }
                else
                {
                    toplam = 0;
                }
                dr.Close();
                conn.Close();
                return toplam;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }
        /// <summary>
        /// StokKodu ile Stok adını bulur
        /// </summary>
        /// <param name="stokKodu"></param>
        /// <returns></returns>
        public string stokAdiNe(string stokKodu)
        {
            // Name of a stock item, or an empty string when it is missing or on error.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT STOKADI FROM STOK WHERE STOKKODU=@STOKKODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@STOKKODU", stokKodu);
                SqlDataReader dr = cmd.ExecuteReader();
                string str = "";
                if (dr.Read())
                {
                    str = dr["STOKADI"].ToString();
                }

                dr.Close();
                conn.Close();
                return str;
            }
            catch
            {
                conn.Close();
                return "";
            }
        }
        /// <summary>
        /// Stok Kodu ile stok kartında tanımlı olup olmadığını false true olarak verir
        /// </summary>
        /// <param name="stokKodu"></param>
        /// <returns></returns>
        public bool stokVarmi(string stokKodu)
        {
            // COUNT(*) always returns one row, so the unchecked Read finds it; true for a positive
            // count, false otherwise or on error.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT COUNT(*) AS SAYI FROM STOK WHERE STOKKODU=@STOKKODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@STOKKODU", stokKodu);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                int ret = 0;
                ret = int.Parse(dr["SAYI"].ToString());

                dr.Close();
                conn.Close();
                if (ret > 0)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                conn.Close();
                return false;
            }
        }
        /// <summary>
        /// ID ye göre stok daha öncesinde yazdırılmışmı sorgular
        /// </summary>
        /// <param name="stokharID"></param>
        /// <returns></returns>
        public bool stokDahaOnceYazdirildimi(string stokharID)
        {
            // True when the line's YAZDIRMASAYISI is positive. A missing line makes the column
            // access throw and a NULL count makes int.Parse throw; both end in false.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT YAZDIRMASAYISI FROM " + tabloDetay + " WHERE ID=@ID";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@ID", stokharID);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                int ret = 0;
                ret = int.Parse(dr["YAZDIRMASAYISI"].ToString());

                dr.Close();
                conn.Close();
                if (ret > 0)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                conn.Close();
                return false;
            }
        }
        /// <summary>
        /// Stok Kodu ile ve Menu kodu ile reçetenin daha önce tanımlanıp tanımlanmadığını sorgular
        /// </summary>
        /// <param name="stokKodu"></param>
        /// <param name="menuKodu"></param>
        /// <returns></returns>
        public bool receteVarmi(string stokKodu, string menuKodu)
        {
            // True when a recipe row links the stock code to the menu code; receteKaydet uses it
            // to choose insert or update.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT COUNT(*) AS SAYI FROM RECETELER WHERE STOKKODU=@STOKKODU AND MENUKODU=@MENUKODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@STOKKODU", stokKodu);
                cmd.Parameters.AddWithValue("@MENUKODU", menuKodu);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                int ret = 0;
                ret = int.Parse(dr["SAYI"].ToString());

                dr.Close();
                conn.Close();
                if (ret > 0)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                conn.Close();
                return false;
            }
        }
        /// <summary>
        /// Gönderilen Reçete Kodu ve Stok Kodu ile Reçetenin iD sini bulur
        /// </summary>
        /// <param name="stokKodu"></param>
        /// <param name="menuKodu"></param>
        public int receteID(string stokKodu, string menuKodu)
        {
            // ID of the first recipe row for the pair; 0 when none or on error.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT ID FROM RECETELER WHERE STOKKODU=@STOKKODU AND MENUKODU=@MENUKODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@STOKKODU", stokKodu);
                cmd.Parameters.AddWithValue("@MENUKODU", menuKodu);
                SqlDataReader dr = cmd.ExecuteReader();
                int ret = 0;
                if (dr.Read())
                {
                    ret = int.Parse(dr["ID"].ToString());

                }
                else
                {
                    ret = 0;
                }
                dr.Close();
                conn.Close();
                return ret;
            }
            catch
            {
                conn.Close();
                return 0;
            }
        }

        /// <summary>
        /// Upserts one recipe row keyed on stock and menu code. The existence check trims stokKodu,
        /// while the inserted row, the update fill and receteID use it as given. Success shows a
        /// confirmation; only SqlException is caught.
        /// </summary>
        public void receteKaydet(string stokKodu, string BirimKodu, float miktar, float kdv, float fiyati, string menuKodu,string sarfMalzemeninHarcanacagiDepo)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                SqlDataAdapter da;
                DataSet ds;
                DataTable dt;
                DataRow dr;
                SqlCommandBuilder cb;
                {
                    if (!receteVarmi(stokKodu.ToString().Trim(), menuKodu))
                    {
                        // Schema-only fill for the insert; the adapter opens its own connection
                        // from the connection string, independent of conn.
                        da = new SqlDataAdapter("SELECT * FROM RECETELER WHERE 1=0", frmGiris.connString);
                        ds = new DataSet("NORVELIA");
                        da.FillSchema(ds, SchemaType.Source, "RECETELER");
                        da.Fill(ds, "RECETELER");
                        dt = ds.Tables["RECETELER"];
                        dr = dt.NewRow();
                        dr["STOKKODU"] = stokKodu;
                        dr["BIRIMKODU"] = BirimKodu;
                        dr["MIKTAR"] = miktar;
                        dr["KDV"] = kdv;
                        dr["FIYATI"] = fiyati;
                        dr["MENUKODU"] = menuKodu;
                        dr["SARFDEPOKODU"] = sarfMalzemeninHarcanacagiDepo;

                        dt.Rows.Add(dr);
                        cb = new SqlCommandBuilder(da);
                        da.Update(ds, "RECETELER");
                        MessageBox.Show("Kayıt Eklendi", "ONAY", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                    else if (receteVarmi(stokKodu.ToString().Trim(), menuKodu))
                    {
                        // The update fill loads the rows for the pair, and Rows.Find then picks
                        // the one with the ID receteID returns, using the primary key from
                        // FillSchema.
                        da = new SqlDataAdapter("SELECT * FROM RECETELER WHERE STOKKODU=@STOKKODU AND MENUKODU=@MENUKODU", frmGiris.connString);
                        da.SelectCommand.Parameters.AddWithValue("@STOKKODU", stokKodu);
                        da.SelectCommand.Parameters.AddWithValue("@MENUKODU", menuKodu);
                        ds = new DataSet("NORVELIA");
                        da.FillSchema(ds, SchemaType.Source, "RECETELER");
                        da.Fill(ds, "RECETELER");
                        dt = ds.Tables["RECETELER"];
                        int idKaydi = receteID(stokKodu, menuKodu);
                        dr = dt.Rows.Find(idKaydi);
                        dr["STOKKODU"] = stokKodu;
                        dr["BIRIMKODU"] = BirimKodu;
                        dr["MIKTAR"] = miktar;
                        dr["KDV"] = kdv;
                        dr["FIYATI"] = fiyati;
                        dr["MENUKODU"] = menuKodu;
                        dr["SARFDEPOKODU"] = sarfMalzemeninHarcanacagiDepo;
                        cb = new SqlCommandBuilder(da);
                        da.Update(ds, "RECETELER");
                        MessageBox.Show("Kayıt Güncellendi", "ONAY", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                    conn.Close();
                }
            }
            catch (SqlException x)
            {
                conn.Close();
                MessageBox.Show(x.Message);
            }
        }
        /// <summary>
        /// Gönderilen Kodla Reçetenin Üst Menüsü daha önceden tanımlanmış mı
        /// </summary>
        /// <param name="Kodu"></param>
        /// <returns></returns>
        public bool stokRecetesiTanimiVarmi(string Kodu)
        {
            // True when a recipe header with this KODU exists; receteUstBilgiKaydet uses it to
            // choose insert or update.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT COUNT(*) AS SAYI FROM RECETEUSTBILGILERI WHERE KODU=@KODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@KODU", Kodu);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                int ret = 0;
                ret = int.Parse(dr["SAYI"].ToString());

                dr.Close();
                conn.Close();
                if (ret > 0)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                conn.Close();
                return false;
            }
        }
        /// <summary>
        /// Üst Reçete Bilgisini Kaydeder
        /// </summary>
        /// <param name="Kodu"></param>
        /// <param name="Adi"></param>
        /// <param name="fiyati"></param>
        /// <param name="kdv"></param>
        public void receteUstBilgiKaydet(string Kodu, string Adi, float fiyati, float kdv)
        {
            // Upserts a recipe header keyed on KODU. The existence check uses the trimmed code,
            // while the row and the update filter use it untrimmed; each path shows a success
            // message, and every exception is swallowed without one.
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                SqlDataAdapter da;
                DataSet ds;
                DataTable dt;
                DataRow dr;
                SqlCommandBuilder cb;
                {
                    if (!stokRecetesiTanimiVarmi(Kodu.ToString().Trim()))
                    {
                        da = new SqlDataAdapter("SELECT * FROM RECETEUSTBILGILERI WHERE 1=0", frmGiris.connString);
                        ds = new DataSet("NORVELIA");
                        da.FillSchema(ds, SchemaType.Source, "RECETEUSTBILGILERI");
                        da.Fill(ds, "RECETEUSTBILGILERI");
                        dt = ds.Tables["RECETEUSTBILGILERI"];
                        dr = dt.NewRow();
                        dr["KODU"] = Kodu;
                        dr["ADI"] = Adi;
                        dr["FIYATI"] = fiyati;
                        dr["KDV"] = kdv;


                        dt.Rows.Add(dr);
                        cb = new SqlCommandBuilder(da);
                        da.Update(ds, "RECETEUSTBILGILERI");
                        MessageBox.Show("Kayıt Eklendi", "ONAY", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                    else if (stokRecetesiTanimiVarmi(Kodu.ToString().Trim()))
                    {
                        da = new SqlDataAdapter("SELECT * FROM RECETEUSTBILGILERI WHERE KODU=@KODU", frmGiris.connString);
                        da.SelectCommand.Parameters.AddWithValue("@KODU", Kodu);
                        ds = new DataSet("NORVELIA");
                        da.FillSchema(ds, SchemaType.Source, "RECETEUSTBILGILERI");
                        da.Fill(ds, "RECETEUSTBILGILERI");
                        dt = ds.Tables["RECETEUSTBILGILERI"];
                        // Find(Kodu) looks the row up by primary key, so KODU must be the table's
                        // key for the update to find it.
                        dr = dt.Rows.Find(Kodu);

                        dr["ADI"] = Adi;
                        dr["FIYATI"] = fiyati;
                        dr["KDV"] = kdv;

                        cb = new SqlCommandBuilder(da);
                        da.Update(ds, "RECETEUSTBILGILERI");
                        MessageBox.Show("Kayıt Güncellendi", "ONAY", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                    conn.Close();
                }
            }
            catch
            {
                conn.Close();
            }
        }

        #region ADISYONFUNCTIONLARI
        /// <summary>
        /// Masa Toplam Tutarını Verir
        /// </summary>
        /// <param name="evrakSeri"></param>
        /// <param name="evrakSira"></param>
        /// <returns></returns>
        public double masaAdisyonTutari2(string evrakSeri, string evrakSira)
        {
            // Total billed to a check: BORC over its 'FATURA' ledger rows in CARIHAREKETLER2, with
            // ISNULL turning no rows into 0 and no IPTAL filter; errors give 0. masaAdisyonTutari
            // runs the identical query.
            double ret = 0;
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT ISNULL(SUM(ADS.BORC),0) AS SONUC FROM CARIHAREKETLER2 ADS WHERE ADS.EVRAKSERI=@EVRAKSERI AND ADS.EVRAKSIRANO=@EVRAKSIRANO AND ADS.EVRAKTIPI='FATURA'";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRANO", evrakSira);
                SqlDataReader dr = cmd.ExecuteReader();
                double toplam = 0;
                if (dr.Read())
                {
                    // ISNULL guarantees a number, so double.Parse always gets text it can read.
                    toplam = double.Parse(dr["SONUC"].ToString());

                }

                dr.Close();
                conn.Close();
                ret = toplam;
            }
            catch
            {
                conn.Close();
            }
            return ret;
        }
        /// <summary>
        /// Masa Toplam Tutarını Verir
        /// </summary>
        /// <param name="evrakSeri"></param>
        /// <param name="evrakSira"></param>
        /// <returns></returns>
        public double masaAdisyonTutari(string evrakSeri, string evrakSira)
        {
            // Identical to masaAdisyonTutari2; masaAcikmi uses this one and masaAcikmi2 the other.
            double ret = 0;
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT ISNULL(SUM(ADS.BORC),0) AS SONUC FROM CARIHAREKETLER2 ADS WHERE ADS.EVRAKSERI=@EVRAKSERI AND ADS.EVRAKSIRANO=@EVRAKSIRANO AND ADS.EVRAKTIPI='FATURA'";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRANO", evrakSira);
                SqlDataReader dr = cmd.ExecuteReader();
                double toplam = 0;
                if (dr.Read())
                {
                    toplam = double.Parse(dr["SONUC"].ToString());

                }

                dr.Close();
                conn.Close();
                ret = toplam;
            }
            catch
            {
                conn.Close();
            }
            return ret;
        }
        /// <summary>
        /// Masa Ödeme Tutarını Verir
        /// </summary>
        /// <param name="evrakSeri"></param>
        /// <param name="evrakSira"></param>
        /// <returns></returns>
        public double masaAdisyonOdemeTutari(string evrakSeri, string evrakSira)
        {
            // Total paid on a check: ALACAK over its 'TAHSILAT' ledger rows, 0 when none or on
            // error. masaAdisyonOdemeTutari2 is identical.
            double ret = 0;
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT ISNULL(SUM(ADS.ALACAK),0) AS SONUC FROM CARIHAREKETLER2 ADS WHERE ADS.EVRAKSERI=@EVRAKSERI AND ADS.EVRAKSIRANO=@EVRAKSIRANO AND ADS.EVRAKTIPI='TAHSILAT'";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRANO", evrakSira);
                SqlDataReader dr = cmd.ExecuteReader();
                double toplam = 0;
                if (dr.Read())
                {
                    toplam = double.Parse(dr["SONUC"].ToString());

                }

                dr.Close();
                conn.Close();
                ret = toplam;
            }
            catch
            {
                conn.Close();
            }
            return ret;
        }

        /// <summary>
        /// Masa Ödeme Tutarını Verir
        /// </summary>
        /// <param name="evrakSeri"></param>
        /// <param name="evrakSira"></param>
        /// <returns></returns>
        public double masaAdisyonOdemeTutari2(string evrakSeri, string evrakSira)
        {
            // Identical to masaAdisyonOdemeTutari; paired with masaAdisyonTutari2 inside
            // masaAcikmi2.
            double ret = 0;
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT ISNULL(SUM(ADS.ALACAK),0) AS SONUC FROM CARIHAREKETLER2 ADS WHERE ADS.EVRAKSERI=@EVRAKSERI AND ADS.EVRAKSIRANO=@EVRAKSIRANO AND ADS.EVRAKTIPI='TAHSILAT'";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                cmd.Parameters.AddWithValue("@EVRAKSIRANO", evrakSira);
                SqlDataReader dr = cmd.ExecuteReader();
                double toplam = 0;
                if (dr.Read())
                {
                    toplam = double.Parse(dr["SONUC"].ToString());

                }

                dr.Close();
                conn.Close();
                ret = toplam;
            }
            catch
            {
                conn.Close();
            }
            return ret;
        }
        /// <summary>
        /// Masa Durumunu Verir Açık Yada Kapalı
        /// </summary>
        /// <param name="evrakSeri"></param>
        /// <param name="evrakSira"></param>
        /// <returns></returns>
        public bool masaAcikmi2(string evrakSeri, string evrakSira)
        {
            // Open unless a payment exists and matches the bill to the cent. Both amounts are
            // rounded to two places first: 100.00 billed and 100.00 paid is closed; 100 billed and
            // 120 paid is open because they differ; no payment is open even when the bill is 0.
            bool ret = true;
            double masaAdisyonumuz = Math.Round(masaAdisyonTutari2(evrakSeri, evrakSira), 2);
            double masaOdemesi = Math.Round(masaAdisyonOdemeTutari2(evrakSeri, evrakSira), 2);
            if (masaOdemesi == 0)
            {
                ret = true;
            }
            else if (masaAdisyonumuz != masaOdemesi)
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Masa Durumunu Verir Açık Yada Kapalı
        /// </summary>
        /// <param name="evrakSeri"></param>
        /// <param name="evrakSira"></param>
        /// <returns></returns>
        public bool masaAcikmi(string evrakSeri, string evrakSira)
        {
            // Open only while the bill exceeds payments by more than 0.01; an exact or overpaid
            // check is closed. 100 billed with 99.98 paid is open (100 > 99.99), and 100 with
            // 99.995 paid is closed (100 is not above 100.005). A check with no rows at all is
            // closed.
            bool ret = true;
            double masaAdisyonumuz = masaAdisyonTutari(evrakSeri, evrakSira);
            double masaOdemesi = masaAdisyonOdemeTutari(evrakSeri, evrakSira);
            if (masaAdisyonumuz > (masaOdemesi + 0.01))
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Sistemde tanimlı  masa sayisini verir
        /// </summary>
        /// <returns></returns>
        public int masaSayisi()
        {
            // Number of tables defined in MASALAR, 0 on error.
            int r = 0;
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {

                conn.Open();
                string SQL = "SELECT COUNT(*) AS SAYI FROM MASALAR";

                SqlCommand cmd = new SqlCommand(SQL, conn);
                SqlDataReader dr = cmd.ExecuteReader();

                int sayi = 0;
                if (dr.Read())
                {
                    sayi = int.Parse(dr["SAYI"].ToString());
                }
                dr.Close();
                conn.Close();
                r = sayi;
            }
            catch
            {
                conn.Close();
            }
            return r;
        }
        #endregion
        /// <summary>
        /// Gönderilen Kodun Open Close Bilgisini Günceller
        /// </summary>
        /// <param name="masaKodu"></param>
        /// <param name="acikKapali"></param>
        /// <returns></returns>
        public bool masaDurumDegistir(string masaKodu, int acikKapali)
        {
            // Sets a table's ACIK flag through SQLCalistir without a confirmation message. true
            // means the statement was handed over; SQLCalistir reports SQL errors itself and does
            // not rethrow them. conn is only opened and closed here, so a failure to connect gives
            // false.
            bool durum = false;
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {

                conn.Open();
                // acikKapali is an int and goes in as a number; quotes in the table code are
                // doubled so it fits inside the string literal.
                SQLCalistir("UPDATE MASALAR SET ACIK=" + acikKapali + "" +
                    " WHERE KODU='" + (masaKodu ?? "").Replace("'", "''") + "'", 0);
                conn.Close();
                durum = true;
            }
            catch
            {
                conn.Close();
                durum = false;
            }
            return durum;
        }

        /// <summary>
        /// True when a table with this KODU exists; masaKaydet uses it to choose insert or update.
        /// </summary>
        public bool masaVarmi(string Kodu)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT COUNT(*) AS SAYI FROM MASALAR WHERE KODU=@KODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@KODU", Kodu);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                int ret = 0;
                ret = int.Parse(dr["SAYI"].ToString());

                dr.Close();
                conn.Close();
                if (ret > 0)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                conn.Close();
                return false;
            }
        }
        /// <summary>
        /// Upserts a table's layout record keyed on KODU: name, location, open flag, position and
        /// size. A negative siraNo leaves SIRANO untouched, so it is sent as NULL on insert and
        /// keeps its old value on update. Every exception is swallowed and no message is shown on
        /// either path.
        /// </summary>
        public void masaKaydet(string Kodu, string Adi, string lokasyonKodu, int acik, int xpos, int ypos,
            int en, int boy, int siraNo)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);

            try
            {
                conn.Open();
                SqlDataAdapter da;
                DataSet ds;
                DataTable dt;
                DataRow dr;
                SqlCommandBuilder cb;
                // The existence test trims the code, while the insert and the update filter use
                // Kodu as given.
                if (!masaVarmi(Kodu.ToString().Trim()))
                {
                    da = new SqlDataAdapter("SELECT * FROM MASALAR WHERE 1=0", frmGiris.connString);
                    ds = new DataSet("NORVELIA");
                    da.FillSchema(ds, SchemaType.Source, "MASALAR");
                    da.Fill(ds, "MASALAR");
                    dt = ds.Tables["MASALAR"];
                    dr = dt.NewRow();

                    dr["KODU"] = Kodu;
                    dr["ADI"] = Adi;
                    dr["LOKASYONKODU"] = lokasyonKodu;
                    dr["ACIK"] = acik;
                    dr["XPOS"] = xpos;
                    dr["YPOS"] = ypos;
                    dr["EN"] = en;
                    dr["BOY"] = boy;
                    if (siraNo >= 0)
                    {
                        dr["SIRANO"] = siraNo;
                    }

                    dt.Rows.Add(dr);
                    cb = new SqlCommandBuilder(da);
                    da.Update(ds, "MASALAR");
                }
                else if (masaVarmi(Kodu.ToString().Trim()))
                {
                    da = new SqlDataAdapter("SELECT * FROM MASALAR WHERE KODU=@KODU", frmGiris.connString);
                    da.SelectCommand.Parameters.AddWithValue("@KODU", Kodu);
                    ds = new DataSet("NORVELIA");
                    da.FillSchema(ds, SchemaType.Source, "MASALAR");
                    da.Fill(ds, "MASALAR");
                    dt = ds.Tables["MASALAR"];
                    // Find(Kodu) uses the key from FillSchema, so KODU must be the table's primary
                    // key.
                    dr = dt.Rows.Find(Kodu);

                    dr["ADI"] = Adi;
                    dr["LOKASYONKODU"] = lokasyonKodu;
                    dr["ACIK"] = acik;


                    dr["XPOS"] = xpos;
                    dr["YPOS"] = ypos;
                    dr["EN"] = en;
                    dr["BOY"] = boy;
                    if (siraNo >= 0)
                    {
                        dr["SIRANO"] = siraNo;
                    }
                    cb = new SqlCommandBuilder(da);
                    da.Update(ds, "MASALAR");
                }
                conn.Close();
            }
            catch
            {
                conn.Close();
            }
        }

        /// <summary>
        /// True when a location with this KODU exists; lokasyonKaydet uses it to choose insert or
        /// update.
        /// </summary>
        public bool lokasyonVarmi(string Kodu)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT COUNT(*) AS SAYI FROM LOKASYONLAR WHERE KODU=@KODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@KODU", Kodu);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                int ret = 0;
                ret = int.Parse(dr["SAYI"].ToString());

                dr.Close();
                conn.Close();
                if (ret > 0)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                conn.Close();
                return false;
            }
        }

        /// <summary>
        /// Soldan Sağa Okumalı
        /// </summary>
        /// <param name="gelenYazı"></param>
        /// <param name="kacKarakterOlucak"></param>
        /// <returns></returns>
        public string soldanOkuSolaDayali(string gelenYazı, int kacKarakterOlucak)
        {
            // Pads the text on the right with asterisks, then keeps the first kacKarakterOlucak
            // characters, so 'AB' at 5 becomes 'AB***' and longer text is cut to length.
            string yaz = "";
            gelenYazı = gelenYazı + "***********************************************************";

            // The padded text is shorter only when the requested length exceeds text plus padding;
            // then the whole padded text is returned.
            if (gelenYazı.Length < kacKarakterOlucak)
            {
                yaz = gelenYazı.Substring(0, gelenYazı.Length);
            }
            else
            {
                yaz = gelenYazı.Substring(0, kacKarakterOlucak);

            }
            return yaz;
        }
        /// <summary>
        /// Sağdan Sola okumalı
        /// </summary>
        /// <param name="gelenYazı"></param>
        /// <param name="kacKarakterOlucak"></param>
        /// <returns></returns>
        public string soldanOkuSagaDayali(string gelenYazı, int kacKarakterOlucak)
        {
            // Pads on the left and keeps the last kacKarakterOlucak characters, so 'AB' at 5
            // becomes '***AB' and 'ABCDEFG' at 5 becomes 'CDEFG'. A length above the padded text's
            // length, or below 0, makes Substring throw.
            gelenYazı = "**********************************************************************************" + gelenYazı;
            string yaz = gelenYazı.Substring(gelenYazı.Length - kacKarakterOlucak, kacKarakterOlucak);
            return yaz;
        }

        /// <summary>
        /// Upserts a location keyed on KODU, writing ADI, ADISYONYAZICI, DEPOKODU,
        /// RESMIADISYONYAZICI and NFCOKUYUCU. Each path shows its own success message; every
        /// exception is swallowed without one.
        /// </summary>
        public void lokasyonKaydet(string Kodu, string Adi, string mutfakYazici, string adisyonYazici,
            string depoKodu, string resmiAdisyonYazici, string NFCOKUYUCU)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);

            try
            {
                conn.Open();
                SqlDataAdapter da;
                DataSet ds;
                DataTable dt;
                DataRow dr;
                SqlCommandBuilder cb;
                // As in masaKaydet, the existence test trims the code while the insert and the
                // update filter use Kodu as given.
                if (!lokasyonVarmi(Kodu.ToString().Trim()))
                {
                    da = new SqlDataAdapter("SELECT * FROM LOKASYONLAR WHERE 1=0", frmGiris.connString);
                    ds = new DataSet("NORVELIA");
                    da.FillSchema(ds, SchemaType.Source, "LOKASYONLAR");
                    da.Fill(ds, "LOKASYONLAR");
                    dt = ds.Tables["LOKASYONLAR"];
                    dr = dt.NewRow();

                    dr["KODU"] = Kodu;
                    dr["ADI"] = Adi;
                    dr["ADISYONYAZICI"] = adisyonYazici;
                    dr["DEPOKODU"] = depoKodu;
                    dr["RESMIADISYONYAZICI"] = resmiAdisyonYazici;
                    dr["NFCOKUYUCU"] = NFCOKUYUCU;

                    dt.Rows.Add(dr);
                    cb = new SqlCommandBuilder(da);
                    da.Update(ds, "LOKASYONLAR");
                    MessageBox.Show("Kayıt Eklendi", "ONAY", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
                else if (lokasyonVarmi(Kodu.ToString().Trim()))
                {
                    da = new SqlDataAdapter("SELECT * FROM LOKASYONLAR WHERE KODU=@KODU", frmGiris.connString);
                    da.SelectCommand.Parameters.AddWithValue("@KODU", Kodu);
                    ds = new DataSet("NORVELIA");
                    da.FillSchema(ds, SchemaType.Source, "LOKASYONLAR");
                    da.Fill(ds, "LOKASYONLAR");
                    dt = ds.Tables["LOKASYONLAR"];
                    dr = dt.Rows.Find(Kodu);

                    dr["ADI"] = Adi;
                    dr["ADISYONYAZICI"] = adisyonYazici;
                    dr["DEPOKODU"] = depoKodu;
                    dr["RESMIADISYONYAZICI"] = resmiAdisyonYazici;
                    dr["NFCOKUYUCU"] = NFCOKUYUCU;

                    cb = new SqlCommandBuilder(da);
                    da.Update(ds, "LOKASYONLAR");
                    MessageBox.Show("Kayıt Güncellendi", "ONAY", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
                conn.Close();
            }
            catch
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Reads any PLASIYERLER column named by kolonAdi, concatenated into the SELECT, for one
        /// salesperson. No row or a bad column name throws and gives an empty string; a NULL value
        /// also reads back empty.
        /// </summary>
        public string plasiyerKasaKodu(string plasiyerKodu, string kolonAdi)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT " + kolonAdi + " AS SONUC FROM PLASIYERLER WHERE PLASIYERKODU=@PLASIYERKODU";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@PLASIYERKODU", plasiyerKodu);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                string retorno = "";
                retorno = dr["SONUC"].ToString();
                dr.Close();
                conn.Close();
                return retorno;
            }
            catch
            {
                conn.Close();
                return "";
            }
        }

        /// <summary>
        /// Adisyonun İptal edilen farklı bir tabloya yazılan adisyonlar sorgulanır
        /// </summary>
        /// <param name="masaKodu"></param>
        /// <param name="evrakSira"></param>
        /// <param name="gelenTabloMaster"></param>
        /// <returns></returns>
        public bool fisIptalmi(string masaKodu, string evrakSira, string gelenTabloMaster)
        {
            // Tells whether the 'FATURA' master of a table's check in the caller's table is
            // flagged cancelled; the table code is matched as EVRAKSERI. IPTAL reading 'True'
            // gives true; a missing row, NULL, 'False' and any error give false.
            bool durum = false;

            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string SQL = "SELECT IPTAL FROM " + gelenTabloMaster + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND EVRAKTIPI='FATURA'";
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@EVRAKSERI", masaKodu);
                cmd.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    string iptalMi = dr["IPTAL"].ToString();
                    if (iptalMi == "True")
                    {
                        durum = true;
                    }
                }
                dr.Close();
                conn.Close();
            }
            catch (Exception)
            {
                durum = false;
                conn.Close();
            }
            return durum;
        }
    }
}
