/*
 * Reads and writes rows of CARIHAREKETLER (or CARIHAREKETLER2, or a table the caller names), adds
 * them up per KASAKODU, looks up single values in MUSTERI, KASAKODLARI, ODEMETIPLERI, PLASIYERLER
 * and STOKHAR, and hands out next sequence numbers. Methods that reach the database share the one
 * connCls connection each clsKasa instance holds: each opens it, runs one command or adapter, and
 * closes it again, so a method that needs another lookup makes that call before its own Open. Most
 * balance methods subtract an outgoing sum (HAREKETTURU 'B', column BORC) from an incoming sum
 * (HAREKETTURU 'A', column ALACAK), each taken by its own query. Save methods choose between
 * insert and update/delete through an existence check or, in one overload, through the id
 * argument. Most failures are caught inside the method and turned into a fixed return value such
 * as 0, -1, false or an empty string, or into a message box.
 */
namespace Norvelia
{
  using System;
  using System.Data.SqlClient;
  using System.Windows.Forms;
  using System.Data;
  class clsKasa
  {
    /// <summary>
    /// Instance of clsDiger used only for the log and error calls made after writes; it is created
    /// with each clsKasa instance.
    /// </summary>
    clsDiger clsDiger = new clsDiger();
    /// <summary>
    /// One connection per clsKasa instance, built from frmGiris.connString when the instance is
    /// constructed and reused by every database method here. SqlConnection.Open throws
    /// InvalidOperationException if the connection is already open, so no method may call another
    /// method of this class between its own Open and Close; the save methods therefore run their
    /// existence checks before opening.
    /// </summary>
    SqlConnection connCls = new SqlConnection(frmGiris.connString);
    /// <summary>
    /// Upsert keyed on evrakseri, evraksira, musteriKodu, aciklama and portFoyNumarasi: when no
    /// such row exists it inserts a full row, otherwise it deletes or updates the matching rows
    /// depending on alacak and borc. The fisno argument is not written; FISNO is always stored as
    /// 0. Errors in either branch are shown in a message box and not rethrown.
    /// </summary>
    public void cariHareketKaydet(string musteriKodu, System.DateTime tarih, System.DateTime vadetarihi, string fisno, string aciklama, float borc, float alacak, float bakiye, string hareketturu, float miktar, string plasiyerkodu, string doviztipi, float dovizkuru, float doviztutari, int iptal, int aktarildi, string evrakseri, string evraksira, string aciklama2, string kasaKodu, int portFoyNumarasi, string ozelKod, string kesideEden, string banka, string sube, string cekNo, System.DateTime vade, string kefil, string krediKartNo, string normalIade, string taksitlerEvrakSeri, string taksitlerEvrakSira, string evrakTipi)
        {
            // The check opens and closes connCls itself, so it has to finish before the Open
            // below. If the check fails it returns false, which sends the call into the insert
            // branch.
            if (!cariHareketKaydiVarmi(evrakseri, evraksira, musteriKodu, aciklama, portFoyNumarasi))
            {
                try
                {
                    this.connCls.Open();
                    // The WHERE 1=0 filter returns no rows, so the adapter loads only the column
                    // layout needed to build a new row, not the table's data.
                    SqlDataAdapter adaptor = new SqlDataAdapter("SELECT * FROM CARIHAREKETLER WHERE 1=0", this.connCls);
                    DataSet ds1 = new DataSet();
                    // FillSchema copies column types, constraints and the key from the source
                    // table, which lets the row below be typed and lets SqlCommandBuilder derive
                    // an INSERT statement.
                    adaptor.FillSchema(ds1, SchemaType.Source, "CARIHAREKETLER");
                    adaptor.Fill(ds1, "CARIHAREKETLER");
                    DataTable dt1 = ds1.Tables["CARIHAREKETLER"];

                    DataRow yeniSatir;
                    yeniSatir = dt1.NewRow();
                    yeniSatir["MUSTERIKODU"] = musteriKodu;
                    // Dates are put in as short date strings of the current culture and converted
                    // by the DataRow to the column type, so the conversion follows the machine's
                    // date format.
                    yeniSatir["TARIH"] = tarih.ToShortDateString();
                    yeniSatir["VADETARIHI"] = vadetarihi.ToShortDateString();
                    // Always 0 here, whatever fisno was passed.
                    yeniSatir["FISNO"] = 0;
                    yeniSatir["ACIKLAMA"] = aciklama;
                    yeniSatir["ACIKLAMA2"] = aciklama2;
                    yeniSatir["BORC"] = borc;
                    yeniSatir["BAKIYE"] = bakiye;
                    yeniSatir["ALACAK"] = alacak;
                    yeniSatir["EVRAKSERI"] = evrakseri;
                    yeniSatir["EVRAKSIRANO"] = evraksira;
                    yeniSatir["HAREKETTURU"] = hareketturu;
                    yeniSatir["MIKTAR"] = miktar;
                    yeniSatir["PLASIYERKODU"] = plasiyerkodu;
                    yeniSatir["DOVIZTIPI"] = doviztipi;
                    yeniSatir["DOVIZKURU"] = dovizkuru;
                    yeniSatir["DOVIZTUTARI"] = doviztutari;
                    yeniSatir["KASAKODU"] = kasaKodu;
                    // Both timestamps take the client clock at insert time, not the server's.
                    yeniSatir["KAYITZAMANI"] = System.DateTime.Now;
                    yeniSatir["GUNCELLEMEZAMANI"] = System.DateTime.Now;
                    yeniSatir["PORTFOYNO"] = portFoyNumarasi;
                    yeniSatir["OZELKOD"] = ozelKod;
                    yeniSatir["IPTAL"] = iptal;
                    yeniSatir["AKTARILDI"] = aktarildi;
                    yeniSatir["KESIDEEDEN"] = kesideEden;
                    yeniSatir["BANKA"] = banka;
                    yeniSatir["SUBE"] = sube;
                    yeniSatir["CEKNO"] = cekNo;
                    yeniSatir["VADE"] = vade;
                    yeniSatir["KEFIL"] = kefil;
                    yeniSatir["KREDIKARTNO"] = krediKartNo;
                    yeniSatir["NORMALIADE"] = normalIade;
                    yeniSatir["TAKSITLEREVRAKSERI"] = taksitlerEvrakSeri;
                    yeniSatir["TAKSITLEREVRAKSIRA"] = taksitlerEvrakSira;
                    yeniSatir["EVRAKTIPI"] = evrakTipi;
                    dt1.Rows.Add(yeniSatir);

                    // The builder hooks into the adapter and creates the INSERT from the SELECT
                    // above; Update then sends the one added row. Building it must come before
                    // Update, or the adapter would have no InsertCommand.
                    SqlCommandBuilder cb = new SqlCommandBuilder(adaptor);
                    adaptor.Update(ds1, "CARIHAREKETLER");
                    this.connCls.Close();

                    // Log entry is written only after a successful insert, as a dash-joined list
                    // of the key values and amounts.
                    clsDiger.logKaydet(""+evrakseri+"-"+evraksira+"-"+musteriKodu+"-"+aciklama+"-"+aciklama2+"-"+kasaKodu+"-"+alacak+"--"+borc+"- Carihareket Kaydı yapıldı", "clsKasa.cariHareketKaydet");
                }
                catch (Exception ex)
                {
                    // Any exception, including a failed insert, ends here; the method returns
                    // normally after showing the message, so callers cannot tell that nothing was
                    // saved.
                    this.connCls.Close();
                    MessageBox.Show("CARIHAREKETLER Kaydet" + ex.Message);
                }

            }
            else
            {
                try
                {
                    this.connCls.Open();
                    String SQL_myCommand;
                    // An existing row whose new alacak and borc are both 0 is removed instead of
                    // updated. Example: a document line edited from ALACAK 150 to 0 with BORC 0
                    // deletes every row that matches the five keys.
                    if (alacak == 0 && borc == 0)
                    {
                        SQL_myCommand = "DELETE FROM CARIHAREKETLER WHERE EVRAKSERI=@evrakseri AND EVRAKSIRANO=@evraksira AND MUSTERIKODU=@musteriKodu AND ACIKLAMA=@aciklama AND PORTFOYNO=" + portFoyNumarasi;
                    }
                    else
                    {
                        // Only IPTAL, ALACAK, BORC, KASAKODU, GUNCELLEMEZAMANI and ACIKLAMA2
                        // change; other columns keep their stored values. The amounts are inlined
                        // as text, and a comma decimal separator is turned into a dot so SQL
                        // Server reads them as numbers: 12,5 in a comma culture becomes 12.5.
                        // GUNCELLEMEZAMANI receives only today's date through CONVERT style 101
                        // (mm/dd/yyyy), without a time part. The WHERE clause can match more than
                        // one row, and all of them are changed.
                        SQL_myCommand = "UPDATE CARIHAREKETLER SET IPTAL=" + iptal + ",ALACAK=" + alacak.ToString().Replace(",", ".") + ",BORC=" + borc.ToString().Replace(",", ".") + ",KASAKODU=@kasaKodu,GUNCELLEMEZAMANI=CONVERT(DATETIME,'" + System.DateTime.Now.ToString("MM/dd/yyyy") + "',101),ACIKLAMA2=@aciklama2 WHERE EVRAKSERI=@evrakseri AND EVRAKSIRANO=@evraksira AND MUSTERIKODU=@musteriKodu AND ACIKLAMA=@aciklama AND PORTFOYNO="+portFoyNumarasi;
                    }

                    
                    // Both the DELETE and UPDATE texts share this parameter set; null strings are
                    // sent as empty strings, so a null key only matches rows whose column is an
                    // empty string.
                    SqlCommand myCommand = new SqlCommand(SQL_myCommand, connCls);
                    myCommand.Parameters.AddWithValue("@evrakseri", evrakseri ?? "");
                    myCommand.Parameters.AddWithValue("@evraksira", evraksira ?? "");
                    myCommand.Parameters.AddWithValue("@musteriKodu", musteriKodu ?? "");
                    myCommand.Parameters.AddWithValue("@aciklama", aciklama ?? "");
                    myCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu ?? "");
                    myCommand.Parameters.AddWithValue("@aciklama2", aciklama2 ?? "");
                    myCommand.ExecuteNonQuery();
                    this.connCls.Close();


                    // The log line includes the SQL text that ran, so it shows whether the row was
                    // deleted or updated.
                    clsDiger.logKaydet("" + evrakseri + "-" + evraksira + "-" + musteriKodu + "-" + aciklama + "-" + aciklama2 + "-" + kasaKodu + "-" + alacak + "--" + borc + "-"+SQL_myCommand+"- Carihareket Kaydı değiştirildi", "clsKasa.cariHareketKaydet");
                }
                catch (Exception ex)
                {
                    this.connCls.Close();
                    MessageBox.Show("CARIHAREKETLER Kaydet" + ex.Message);
                }
            }
        }


        /// <summary>
        /// Sums BORC divided by DOVIZKURU over non-cancelled 'B' rows of CARIHAREKETLER2 for one
        /// KASAKODU whose KAYITZAMANI lies between the two dates, both ends included. Example: rows
        /// BORC 300 at DOVIZKURU 30 and BORC 100 at DOVIZKURU 25 give 10 + 4 = 14. A row with
        /// DOVIZKURU 0 makes SQL Server raise a divide error, which is caught and turns the whole
        /// result into 0.
        /// </summary>
        public float kasadanCikanMiktarTariheGoreDovizliCHTerminal(string kasaKodu,string baslangicTarihi,string bitisTarihi)
        {
            try
            {
                this.connCls.Open();
                // The two dates are sent as strings and left to SQL Server to compare with
                // KAYITZAMANI, so their format must be one the server can convert.
                string SQL_myCommand = "SELECT SUM(BORC/DOVIZKURU) AS MIKTAR FROM CARIHAREKETLER2 WHERE KASAKODU=@kasaKodu AND KAYITZAMANI BETWEEN @baslangicTarihi AND @bitisTarihi AND HAREKETTURU='B' AND IPTAL=0";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu ?? "");
                myCommand.Parameters.AddWithValue("@baslangicTarihi", baslangicTarihi ?? "");
                myCommand.Parameters.AddWithValue("@bitisTarihi", bitisTarihi ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                float miktar = 0;
                if (myDataReader.Read())
                {
                    // SUM over no rows yields NULL, which the reader turns into DBNull whose
                    // ToString is empty; that case is mapped to 0 here rather than passed to
                    // float.Parse.
                    if (myDataReader["MIKTAR"].ToString() == "")
                        miktar = 0;
                    else
                        miktar = float.Parse(myDataReader["MIKTAR"].ToString());
                }
                else
                {
                    miktar = 0;
                }
                this.connCls.Close();
                return miktar;
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }
        /// <summary>
        /// Net of the two Terminal currency sums for the date range: incoming minus outgoing.
        /// Example: 500 in and 120 out give 380. Both helpers catch their own errors and return 0,
        /// so if only one query fails the result is just the other sum, negated when the incoming
        /// one failed.
        /// </summary>
        public float kasaBakiyeGetirTariheGoreDovizliCHTerminal(string kasaKodu, string baslangicTarihi, string bitisTarihi)
        {
            try
            {
                float miktar = 0;
                miktar = this.kasayaGirenMiktarTariheGoreDovizliCHTerminal(kasaKodu, baslangicTarihi,bitisTarihi) - this.kasadanCikanMiktarTariheGoreDovizliCHTerminal(kasaKodu, baslangicTarihi,bitisTarihi);
                return miktar;
            }
            catch
            {
                return 0;
            }

        }
        /// <summary>
        /// Counterpart of the outgoing query for 'A' rows and ALACAK; it reads the sum with
        /// ExecuteScalar instead of a reader.
        /// </summary>
        private float kasayaGirenMiktarTariheGoreDovizliCHTerminal(string kasaKodu, string baslangicTarihi, string bitisTarihi)
        {
            try
            {
                this.connCls.Open();
                SqlCommand myCommand = new SqlCommand("SELECT SUM(ALACAK/DOVIZKURU) AS MIKTAR FROM CARIHAREKETLER2 WHERE KASAKODU=@kasaKodu AND KAYITZAMANI BETWEEN @baslangicTarihi AND @bitisTarihi AND HAREKETTURU='A' AND IPTAL=0", this.connCls);
                myCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu ?? "");
                myCommand.Parameters.AddWithValue("@baslangicTarihi", baslangicTarihi ?? "");
                myCommand.Parameters.AddWithValue("@bitisTarihi", bitisTarihi ?? "");
                object sonuc = myCommand.ExecuteScalar();
                this.connCls.Close();
                // ExecuteScalar returns DBNull when SUM found no rows, and null when there is no
                // result row; both become 0.
                return (sonuc == null || sonuc == DBNull.Value) ? 0 : float.Parse(sonuc.ToString());
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }
        public float kasayaGirenMiktarTariheGoreCHTerminal(string kasaKodu, string baslangicTarihi, string bitisTarihi)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT SUM(ALACAK) AS MIKTAR FROM CARIHAREKETLER2 WHERE KASAKODU=@kasaKodu AND KAYITZAMANI BETWEEN @baslangicTarihi AND @bitisTarihi AND HAREKETTURU='A' AND IPTAL=0 AND KASAKODU<>'0'";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu ?? "");
                myCommand.Parameters.AddWithValue("@baslangicTarihi", baslangicTarihi ?? "");
                myCommand.Parameters.AddWithValue("@bitisTarihi", bitisTarihi ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                float miktar = 0;
                if (myDataReader.Read())
                {
                    if (myDataReader["MIKTAR"].ToString() == "")
                        miktar = 0;
                    else
                        miktar = float.Parse(myDataReader["MIKTAR"].ToString());
                }
                else
                {
                    miktar = 0;
                }

                myDataReader.Close();
                this.connCls.Close();
                return miktar;
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }
        /// <summary>
        /// Net amount in the local unit for the date range on CARIHAREKETLER2:
        /// kasayaGirenMiktarTariheGoreCHTerminal minus kasadanCikanMiktarTariheGoreCHTerminal.
        /// Example: 1000 in and 250 out give 750.
        /// </summary>
        public float kasaBakiyeGetirTariheGoreCHTerminal(string kasaKodu, string baslangicTarihi, string bitisTarihi)
        {
            try
            {
                float miktar = 0;
                miktar = this.kasayaGirenMiktarTariheGoreCHTerminal(kasaKodu, baslangicTarihi, bitisTarihi) - this.kasadanCikanMiktarTariheGoreCHTerminal(kasaKodu, baslangicTarihi, bitisTarihi);
                return miktar;
            }
            catch
            {
                return 0;
            }

        }
        /// <summary>
        /// All-time outgoing total in currency on CARIHAREKETLER2: SUM(BORC/DOVIZKURU) over
        /// non-cancelled 'B' rows of the given KASAKODU, with no date limit. A zero DOVIZKURU on
        /// any row leads to the catch and a result of 0.
        /// </summary>
        public float kasadanCikanMiktarDovizliCHTerminal(string kasaKodu)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT SUM(BORC/DOVIZKURU) AS MIKTAR FROM CARIHAREKETLER2 WHERE HAREKETTURU='B' AND KASAKODU=@kasaKodu AND IPTAL=0";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                float miktar = 0;
                if (myDataReader.Read())
                {
                    if (myDataReader["MIKTAR"].ToString() == "")
                        miktar = 0;
                    else
                        miktar = float.Parse(myDataReader["MIKTAR"].ToString());
                }
                else
                {
                    miktar = 0;
                }
                myDataReader.Close();
                this.connCls.Close();
                return miktar;
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }
        /// <summary>
        /// All-time currency balance on CARIHAREKETLER2, incoming minus outgoing, each taken by its
        /// own query and connection opening.
        /// </summary>
        public float kasaBakiyeGetirDovizliCHTerminal(string kasaKodu)
        {
            try
            {
                float miktar = 0;
                miktar = this.kasayaGirenMiktarDovizliCHTerminal(kasaKodu) - this.kasadanCikanMiktarDovizliCHTerminal(kasaKodu);
                return miktar;
            }
            catch
            {
                return 0;
            }

        }
        /// <summary>
        /// Outgoing BORC total for the date range on CARIHAREKETLER2, with the same
        /// KASAKODU&lt;&gt;'0' rule as the incoming query, so the two sides of the balance use the
        /// same row set apart from HAREKETTURU.
        /// </summary>
        public float kasadanCikanMiktarTariheGoreCHTerminal(string kasaKodu, string baslangicTarihi, string bitisTarihi)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT SUM(BORC) AS MIKTAR FROM CARIHAREKETLER2 WHERE KASAKODU=@kasaKodu AND KAYITZAMANI BETWEEN @baslangicTarihi AND @bitisTarihi AND HAREKETTURU='B' AND IPTAL=0 AND KASAKODU<>'0'";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu ?? "");
                myCommand.Parameters.AddWithValue("@baslangicTarihi", baslangicTarihi ?? "");
                myCommand.Parameters.AddWithValue("@bitisTarihi", bitisTarihi ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                float miktar = 0;
                if (myDataReader.Read())
                {
                    if (myDataReader["MIKTAR"].ToString() == "")
                        miktar = 0;
                    else
                        miktar = float.Parse(myDataReader["MIKTAR"].ToString());
                }
                else
                {
                    miktar = 0;
                }

                this.connCls.Close();
                return miktar;
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }
        /// <summary>
        /// All-time incoming ALACAK total on CARIHAREKETLER2 for one KASAKODU; "0" yields 0 because
        /// of the KASAKODU&lt;&gt;'0' filter.
        /// </summary>
        public float kasayaGirenMiktarCHTerminal(string kasaKodu)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT SUM(ALACAK) AS MIKTAR FROM CARIHAREKETLER2 WHERE HAREKETTURU='A' AND KASAKODU=@kasaKodu AND IPTAL=0 AND KASAKODU<>'0'";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                float miktar = 0;
                if (myDataReader.Read())
                {
                    if (myDataReader["MIKTAR"].ToString() == "")
                        miktar = 0;
                    else
                        miktar = float.Parse(myDataReader["MIKTAR"].ToString());
                }
                else
                {
                    miktar = 0;
                }

                myDataReader.Close();
                this.connCls.Close();
                return miktar;
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }
        /// <summary>
        /// All-time outgoing BORC total on CARIHAREKETLER2, mirroring kasayaGirenMiktarCHTerminal
        /// with HAREKETTURU 'B'.
        /// </summary>
        public float kasadanCikanMiktarCHTerminal(string kasaKodu)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT SUM(BORC) AS MIKTAR FROM CARIHAREKETLER2 WHERE HAREKETTURU='B' AND KASAKODU=@kasaKodu AND IPTAL=0 AND KASAKODU<>'0'";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                float miktar = 0;
                if (myDataReader.Read())
                {
                    if (myDataReader["MIKTAR"].ToString() == "")
                        miktar = 0;
                    else
                        miktar = float.Parse(myDataReader["MIKTAR"].ToString());
                }
                else
                {
                    miktar = 0;
                }
                myDataReader.Close();
                this.connCls.Close();
                return miktar;
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }
        /// <summary>
        /// All-time balance on CARIHAREKETLER2 in the local unit. Example: 2000 in and 1800 out
        /// give 200; a negative result means more went out than in.
        /// </summary>
        public float kasaBakiyeGetirCHTerminal(string kasaKodu)
        {
            try
            {
                float miktar = 0;
                miktar = this.kasayaGirenMiktarCHTerminal(kasaKodu) - this.kasadanCikanMiktarCHTerminal(kasaKodu);
                return miktar;
            }
            catch
            {
                return 0;
            }

        }
        /// <summary>
        /// Returns UNVAN for the first row the server returns for that MUSTERIKODU, the literal
        /// "MUSTERI BULUNAMADI" when no row matches, and an empty string on any error.
        /// musteriUnvanVer runs the same query but returns an empty string in the not-found case
        /// too.
        /// </summary>
        public string musteriUnvanNe(string musteriKodu)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT UNVAN FROM MUSTERI WHERE MUSTERIKODU=@musteriKodu";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@musteriKodu", musteriKodu ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                string unvan = "";
                if (myDataReader.Read())
                {
                    unvan = myDataReader["UNVAN"].ToString();
                }
                else
                {
                    unvan = "MUSTERI BULUNAMADI";
                }
                myDataReader.Close();
                this.connCls.Close();
                return unvan;
            }
            catch
            {
                this.connCls.Close();
                return "";
            }
        }
        /// <summary>
        /// Reads VADEORANI as text and parses it as a float in the current culture. No row leaves
        /// the default "0". A NULL VADEORANI turns into an empty string, float.Parse throws, and
        /// the catch returns 0, so NULL and missing both read as 0.
        /// </summary>
        public float musteriVadeOraniNe(string musteriKodu)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT VADEORANI FROM MUSTERI WHERE MUSTERIKODU=@musteriKodu";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@musteriKodu", musteriKodu ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                string vadeOrani = "0";
                if (myDataReader.Read())
                {
                    vadeOrani = myDataReader["VADEORANI"].ToString();
                }
                else
                {
                    vadeOrani = "0";
                }
                myDataReader.Close();
                this.connCls.Close();
                return float.Parse(vadeOrani);
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }
        /// <summary>
        /// Net figure for one customer up to a date: the result of dbo.musterininBorcu minus
        /// dbo.musterininAlacagi, both given the customer code and the date. A customer code with
        /// no MUSTERI row gives 0.
        /// </summary>
        public float musterininNetBorcuAlacagi(string musterikodu, string tarih)
        {
            try
            {
                this.connCls.Open();
                // tarih is parsed with the current culture and rewritten as MM/dd/yyyy for CONVERT
                // style 101 into smalldatetime. The parse runs after Open, so an unparseable tarih
                // throws inside the try, the catch closes the connection and 0 is returned.
                string SQL_myCommand = "SELECT (dbo.musterininBorcu(MUSTERIKODU,Convert(smalldatetime,'" + System.DateTime.Parse(tarih).ToString("MM/dd/yyyy") + "',101)) -dbo.musterininAlacagi(MUSTERIKODU,Convert(smalldatetime,'" + System.DateTime.Parse(tarih).ToString("MM/dd/yyyy") + "',101))) as TOPLAM FROM MUSTERI where MUSTERIKODU=@musterikodu";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@musterikodu", musterikodu ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                float miktar = 0;
                if (myDataReader.Read())
                {
                    if (myDataReader["TOPLAM"].ToString() == "")
                        miktar = 0;
                    else
                        miktar = float.Parse(myDataReader["TOPLAM"].ToString());
                }
                else
                {
                    miktar = 0;
                }
                myDataReader.Close();
                this.connCls.Close();
                return miktar;
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }
        /// <summary>
        /// Looks up ODEMETARIHI of a STOKHAR row for the given customer and document series/number.
        /// When no row exists, or anything fails, the parsed tarih is returned instead, so tarih
        /// must be a string DateTime.Parse accepts in every case.
        /// </summary>
        public System.DateTime evrakOdemetarihi(string evrakSeri, string evrakSira, string musteriKodu, string tarih)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT TOP 1 ODEMETARIHI FROM STOKHAR WHERE MUSTERIKODU=@musteriKodu AND EVRAKSERI=@evrakSeri AND EVRAKSIRA=@evrakSira";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@musteriKodu", musteriKodu ?? "");
                myCommand.Parameters.AddWithValue("@evrakSeri", evrakSeri ?? "");
                myCommand.Parameters.AddWithValue("@evrakSira", evrakSira ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                DateTime odemeTarihi = System.DateTime.Parse("01/01/1900");
                if (myDataReader.Read())
                {
                    // A NULL ODEMETARIHI becomes an empty string, DateTime.Parse throws, and the
                    // catch returns the parsed tarih.
                    odemeTarihi = System.DateTime.Parse(myDataReader["ODEMETARIHI"].ToString());
                }
                else
                {
                    odemeTarihi = System.DateTime.Parse(tarih);
                }
                myDataReader.Close();
                this.connCls.Close();
                return odemeTarihi;
            }
            catch
            {
                this.connCls.Close();
                return System.DateTime.Parse(tarih);
            }
        }
        /// <summary>
        /// Gets a whole-number day count from the database function dbo.ikigunFarki, passing both
        /// dates as strings. NULL from the function and any error both return 0, so 0 does not by
        /// itself mean the dates are equal.
        /// </summary>
        public int ikiGunFarki(string refTarih1,string refTarih2)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "";
                
                    SQL_myCommand = "SELECT dbo.ikigunFarki(@refTarih1,@refTarih2) AS GUNFARKI";
                    SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                    myCommand.Parameters.AddWithValue("@refTarih1", refTarih1 ?? "");
                    myCommand.Parameters.AddWithValue("@refTarih2", refTarih2 ?? "");
                    SqlDataReader myDataReader = myCommand.ExecuteReader();
                    int gunFarki = 0;
                    if (myDataReader.Read())
                    {
                        if (myDataReader["GUNFARKI"].ToString() == "")
                            gunFarki = 0;
                        else
                            gunFarki = int.Parse(myDataReader["GUNFARKI"].ToString());
                    }
                    else
                    {
                        gunFarki = 0;
                    }
                    myDataReader.Close();
                    this.connCls.Close();
                    return gunFarki;
               
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }
        /// <summary>
        /// True when at least one MUSTERI row has the code. Any error returns false silently,
        /// unlike musteriVarmi, which runs the same count but shows a message on SqlException.
        /// </summary>
        public bool cariVarmi(string musteriKodu)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT COUNT(*) AS SAYI FROM MUSTERI WHERE MUSTERIKODU=@musteriKodu";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@musteriKodu", musteriKodu ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                // COUNT(*) always returns exactly one row, so the result of Read is not checked.
                myDataReader.Read();
                int sayi = 0;
                sayi = int.Parse(myDataReader["SAYI"].ToString());
                myDataReader.Close();
                this.connCls.Close();
                if (sayi > 0)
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
                this.connCls.Close();
                return false;
            }
        }
        /// <summary>
        /// Currency balance on CARIHAREKETLER for the inclusive KAYITZAMANI range: incoming
        /// SUM(ALACAK/DOVIZKURU) minus outgoing SUM(BORC/DOVIZKURU). Example: 20 in and 5 out give
        /// 15.
        /// </summary>
        public float kasaBakiyeGetirTariheGoreDovizliCH(string kasaKodu, string baslangicTarihi, string bitisTarihi)
        {
            try
            {
                float miktar = 0;
                miktar = this.kasayaGirenMiktarTariheGoreDovizliCH(kasaKodu, baslangicTarihi, bitisTarihi) - this.kasadanCikanMiktarTariheGoreDovizliCH(kasaKodu, baslangicTarihi, bitisTarihi);
                return miktar;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Balance on a caller-named table: incoming ALACAK minus outgoing BORC. sqlEkTarih is
        /// appended as raw SQL after the fixed WHERE conditions, so it must be empty or begin with
        /// a condition such as AND ...; tabloCariHareketler is inserted as the table name.
        /// </summary>
        public float kasaBakiyeGetirCH(string kasaKodu, string sqlEkTarih,string tabloCariHareketler)
        {
            try
            {
                float miktar = 0;
                miktar = this.kasayaGirenMiktarCH(kasaKodu,sqlEkTarih,tabloCariHareketler) - this.kasadanCikanMiktarCH(kasaKodu, sqlEkTarih, tabloCariHareketler);
                return miktar;
            }
            catch
            {
                return 0;
            }

        }
        /// <summary>
        /// Same balance on CARIHAREKETLER, with the date condition (or any other condition) passed
        /// in as the raw SQL fragment sqlEkTarih.
        /// </summary>
        public float kasaBakiyeGetirCH(string kasaKodu, string sqlEkTarih)
        {
            try
            {
                float miktar = 0;
                miktar = this.kasayaGirenMiktarCH(kasaKodu, sqlEkTarih) - this.kasadanCikanMiktarCH(kasaKodu, sqlEkTarih);
                return miktar;
            }
            catch
            {
                return 0;
            }

        }
        /// <summary>
        /// Balance on CARIHAREKETLER with each amount multiplied by DOVIZKURU, unlike the
        /// date-range currency methods, which divide. Example: ALACAK 10 at rate 30 counts as 300.
        /// </summary>
        public float kasaBakiyeGetirDovizliCH(string kasaKodu, string sqlEkTarih)
        {
            try
            {
                float miktar = 0;
                miktar = this.kasayaGirenMiktarDovizliCH(kasaKodu, sqlEkTarih) - this.kasadanCikanMiktarDovizliCH(kasaKodu, sqlEkTarih);
                return miktar;
            }
            catch
            {
                return 0;
            }

        }
        /// <summary>
        /// Local-unit balance on CARIHAREKETLER for the inclusive KAYITZAMANI range; both sides
        /// skip KASAKODU "0".
        /// </summary>
        public float kasaBakiyeGetirTariheGoreCH(string kasaKodu, string baslangicTarihi, string bitisTarihi)
        {
            try
            {
                float miktar = 0;
                miktar = this.kasayaGirenMiktarTariheGoreCH(kasaKodu, baslangicTarihi, bitisTarihi) - this.kasadanCikanMiktarTariheGoreCH(kasaKodu, baslangicTarihi, bitisTarihi);
                return miktar;
            }
            catch
            {
                return 0;
            }

        }
        /// <summary>
        /// Normalises a numeric string and rounds it to uzunluk decimal places. The text is parsed
        /// as a float in the current culture, written back with up to ten fractional digits, then
        /// given both '.' and ',' replaced by frmGiris.clsParseDegeri before decimal.Parse and
        /// Math.Round. Anything float.Parse rejects, including null or empty, becomes "0.00" first.
        /// </summary>
        public static string sayiCevir(string sayi, int uzunluk)
        {

            float satirbirimfiyati = 0;

            try
            {
                satirbirimfiyati = float.Parse(sayi);
                // The custom format drops trailing zeros: a value of 4.5 prints as 4.5, and 4
                // prints as 4 with no separator.
                sayi = satirbirimfiyati.ToString("0.##########");

            }
            catch { sayi = "0.00"; }


            // Any text containing 'E' after a position 0 is reset to "0.00" before the later
            // parses.
            if (sayi.IndexOf('E') > 0) sayi = "0.00";
            // Values from 0 up to just below 0.00001 are forced to "0.00"; small negative values
            // are not, and keep their digits.
            if (float.Parse(sayi) >= 0 && float.Parse(sayi) < 0.00001) sayi = "0.00";

            // Math.Round on decimal rounds midpoints to even by default, so 2.665 with uzunluk 2
            // becomes 2.66 and 2.675 becomes 2.68. The result's text uses the current culture's
            // decimal separator. uzunluk must be between 0 and 28, or Math.Round throws, and that
            // throw is not caught here.
            return System.Math.Round(decimal.Parse(sayi.Replace(".", frmGiris.clsParseDegeri).Replace(",", frmGiris.clsParseDegeri)), uzunluk).ToString();
        }
        /// <summary>
        /// Cuts the part after the first comma to at most uzunluk digits, padding with zeros,
        /// without rounding. Example: "12,5" with uzunluk 2 is padded to "12,50000"; the integer
        /// part "12" gives a fraction length of 8 - 2 - 1 = 5, which is more than 2, so "50" is
        /// taken and "12,50" returned. Text without a comma just gets ",00" appended.
        /// </summary>
        public string sayiCevir_old(string sayi, int uzunluk)
        {
            string donensayi = "0";
            string kuruslar = "0";
            string sonuc = "0";
            int noktaYeri = sayi.IndexOf(",");
            int kusuratUzunlugu = 0;
            if (noktaYeri != -1)
            {
                try
                {
                    // Four zeros are appended so that a short fraction still has enough characters
                    // for the Substring below.
                    sayi = sayi + "0000";
                    donensayi = decimal.Parse(sayi.Substring(0, noktaYeri)).ToString();
                    // The fraction length is measured from the reparsed integer part, so leading
                    // zeros or a sign in the integer part change it.
                    kusuratUzunlugu = sayi.Length - donensayi.Length - 1;
                    if (kusuratUzunlugu > uzunluk)
                        kuruslar = sayi.Substring(noktaYeri + 1, uzunluk);
                    else
                        kuruslar = sayi.Substring(noktaYeri + 1, kusuratUzunlugu);

                    sonuc = donensayi + "," + kuruslar;
                }
                catch
                {
                    sonuc = "0,00";
                }
                return sonuc;
            }
            else if (noktaYeri == -1)
            {
                // Only a comma counts as the separator here: "3.75" gets the same ",00" suffix and
                // becomes "3.75,00".
                return sayi + ",00";
            }
            else
            {
                return sayi;
            }
        }
        /// <summary>
        /// True when KASAKODLARI has a row whose KODU equals Kodu. Any error returns false without
        /// a message; kasaKoduVarmi runs the same count but reports SqlException in a message box.
        /// </summary>
        public bool kasaVarmi(string Kodu)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT COUNT(*) AS SAYI FROM KASAKODLARI WHERE KODU=@Kodu";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@Kodu", Kodu ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                myDataReader.Read();
                int sayi = 0;
                sayi = int.Parse(myDataReader["SAYI"].ToString());
                myDataReader.Close();
                this.connCls.Close();
                if (sayi > 0)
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
                this.connCls.Close();
                return false;
            }
        }
        /// <summary>
        /// Executes any SQL text as given, with no parameters, on connCls. mesajCiksinmi equal to 1
        /// shows a confirmation after success; every other value shows nothing on success.
        /// </summary>
        public void SQLCalistir(String sql, int mesajCiksinmi)
        {
            try
            {
                this.connCls.Open();

                SqlCommand myCommand = new SqlCommand(sql, this.connCls);
                myCommand.ExecuteNonQuery();

                this.connCls.Close();

                if (mesajCiksinmi == 1)
                {
                    System.Windows.Forms.MessageBox.Show("İşlem Yapıldı", "ONAY", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }

            }
            catch
            {

                connCls.Close();
                // The error box is shown on every failure, whatever mesajCiksinmi is.
                System.Windows.Forms.MessageBox.Show("İşlem Yapılamadı", "HATA", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

            }
        }
        /// <summary>
        /// Outgoing currency total on CARIHAREKETLER for one KASAKODU in the inclusive KAYITZAMANI
        /// range: SUM(BORC/DOVIZKURU) over non-cancelled 'B' rows. Unlike the local-unit range
        /// queries it has no KASAKODU&lt;&gt;'0' filter.
        /// </summary>
        public float kasadanCikanMiktarTariheGoreDovizliCH(string kasaKodu, string baslangicTarihi, string bitisTarihi)
        {
            try
            {
                this.connCls.Open();
                // A DOVIZKURU of 0 on any matching row raises a divide error on the server, which
                // lands in the catch and returns 0 for the whole range.
                string SQL_myCommand = "SELECT SUM(BORC/DOVIZKURU) AS MIKTAR FROM CARIHAREKETLER WHERE KASAKODU=@kasaKodu AND KAYITZAMANI BETWEEN @baslangicTarihi AND @bitisTarihi AND HAREKETTURU='B' AND IPTAL=0";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu ?? "");
                myCommand.Parameters.AddWithValue("@baslangicTarihi", baslangicTarihi ?? "");
                myCommand.Parameters.AddWithValue("@bitisTarihi", bitisTarihi ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                float miktar = 0;
                if (myDataReader.Read())
                {
                    if (myDataReader["MIKTAR"].ToString() == "")
                        miktar = 0;
                    else
                        miktar = float.Parse(myDataReader["MIKTAR"].ToString());
                }
                else
                {
                    miktar = 0;
                }
                this.connCls.Close();
                return miktar;
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }
        /// <summary>
        /// Incoming currency total on CARIHAREKETLER for the range: SUM(ALACAK/DOVIZKURU) over
        /// non-cancelled 'A' rows. Example: ALACAK 600 at 30 and 200 at 40 give 20 + 5 = 25.
        /// </summary>
        public float kasayaGirenMiktarTariheGoreDovizliCH(string kasaKodu, string baslangicTarihi, string bitisTarihi)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT SUM(ALACAK/DOVIZKURU) AS MIKTAR FROM CARIHAREKETLER WHERE KASAKODU=@kasaKodu AND KAYITZAMANI BETWEEN @baslangicTarihi AND @bitisTarihi AND HAREKETTURU='A' AND IPTAL=0";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu ?? "");
                myCommand.Parameters.AddWithValue("@baslangicTarihi", baslangicTarihi ?? "");
                myCommand.Parameters.AddWithValue("@bitisTarihi", bitisTarihi ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                float miktar = 0;
                if (myDataReader.Read())
                {
                    if (myDataReader["MIKTAR"].ToString() == "")
                        miktar = 0;
                    else
                        miktar = float.Parse(myDataReader["MIKTAR"].ToString());
                }
                else
                {
                    miktar = 0;
                }

                myDataReader.Close();
                this.connCls.Close();
                return miktar;
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }
        /// <summary>
        /// Outgoing BORC total on CARIHAREKETLER for one KASAKODU in the inclusive KAYITZAMANI
        /// range, skipping KASAKODU "0" and cancelled rows.
        /// </summary>
        public float kasadanCikanMiktarTariheGoreCH(string kasaKodu, string baslangicTarihi, string bitisTarihi)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT SUM(BORC) AS MIKTAR FROM CARIHAREKETLER WHERE KASAKODU=@kasaKodu AND KAYITZAMANI BETWEEN @baslangicTarihi AND @bitisTarihi AND HAREKETTURU='B' AND IPTAL=0 AND KASAKODU<>'0'";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu ?? "");
                myCommand.Parameters.AddWithValue("@baslangicTarihi", baslangicTarihi ?? "");
                myCommand.Parameters.AddWithValue("@bitisTarihi", bitisTarihi ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                float miktar = 0;
                if (myDataReader.Read())
                {
                    if (myDataReader["MIKTAR"].ToString() == "")
                        miktar = 0;
                    else
                        miktar = float.Parse(myDataReader["MIKTAR"].ToString());
                }
                else
                {
                    miktar = 0;
                }

                myDataReader.Close();
                this.connCls.Close();
                return miktar;
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }
        /// <summary>
        /// Incoming ALACAK total on CARIHAREKETLER for the range, with the same filters as the
        /// outgoing query so both sides cover matching rows.
        /// </summary>
        public float kasayaGirenMiktarTariheGoreCH(string kasaKodu, string baslangicTarihi, string bitisTarihi)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT SUM(ALACAK) AS MIKTAR FROM CARIHAREKETLER WHERE KASAKODU=@kasaKodu AND KAYITZAMANI BETWEEN @baslangicTarihi AND @bitisTarihi AND HAREKETTURU='A' AND IPTAL=0 AND KASAKODU<>'0'";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu ?? "");
                myCommand.Parameters.AddWithValue("@baslangicTarihi", baslangicTarihi ?? "");
                myCommand.Parameters.AddWithValue("@bitisTarihi", bitisTarihi ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                float miktar = 0;
                if (myDataReader.Read())
                {
                    if (myDataReader["MIKTAR"].ToString() == "")
                        miktar = 0;
                    else
                        miktar = float.Parse(myDataReader["MIKTAR"].ToString());
                }
                else
                {
                    miktar = 0;
                }

                myDataReader.Close();
                this.connCls.Close();
                return miktar;
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }
        /// <summary>
        /// All-time incoming currency total on CARIHAREKETLER2: SUM(ALACAK/DOVIZKURU) over
        /// non-cancelled 'A' rows, used by kasaBakiyeGetirDovizliCHTerminal.
        /// </summary>
        public float kasayaGirenMiktarDovizliCHTerminal(string kasaKodu)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT SUM(ALACAK/DOVIZKURU) AS MIKTAR FROM CARIHAREKETLER2 WHERE HAREKETTURU='A' AND KASAKODU=@kasaKodu AND IPTAL=0";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                float miktar = 0;
                if (myDataReader.Read())
                {
                    if (myDataReader["MIKTAR"].ToString() == "")
                        miktar = 0;
                    else
                        miktar = float.Parse(myDataReader["MIKTAR"].ToString());
                }
                else
                {
                    miktar = 0;
                }

                myDataReader.Close();
                this.connCls.Close();
                return miktar;
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }
        /// <summary>
        /// Outgoing total on CARIHAREKETLER with BORC multiplied by DOVIZKURU, limited further by
        /// the raw fragment sqlEkTarih.
        /// </summary>
        public float kasadanCikanMiktarDovizliCH(string kasaKodu, string sqlEkTarih)
        {
            try
            {
                this.connCls.Open();
                // No space separates IPTAL=0 from sqlEkTarih, so the fragment must itself begin
                // with a space, for example " AND KAYITZAMANI>...", or the SQL text runs together.
                string SQL_myCommand = "SELECT SUM(BORC*DOVIZKURU) AS MIKTAR FROM CARIHAREKETLER WHERE HAREKETTURU='B' AND KASAKODU=@kasaKodu AND IPTAL=0" + sqlEkTarih;
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                float miktar = 0;
                if (myDataReader.Read())
                {
                    if (myDataReader["MIKTAR"].ToString() == "")
                        miktar = 0;
                    else
                        miktar = float.Parse(myDataReader["MIKTAR"].ToString());
                }
                else
                {
                    miktar = 0;
                }

                myDataReader.Close();
                this.connCls.Close();
                return miktar;
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }
        /// <summary>
        /// Incoming counterpart: SUM(ALACAK*DOVIZKURU) over non-cancelled 'A' rows plus the raw
        /// sqlEkTarih fragment, which again needs its own leading space.
        /// </summary>
        public float kasayaGirenMiktarDovizliCH(string kasaKodu, string sqlEkTarih)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT SUM(ALACAK*DOVIZKURU) AS MIKTAR FROM CARIHAREKETLER WHERE HAREKETTURU='A' AND KASAKODU=@kasaKodu AND IPTAL=0" + sqlEkTarih;
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                float miktar = 0;
                if (myDataReader.Read())
                {
                    if (myDataReader["MIKTAR"].ToString() == "")
                        miktar = 0;
                    else
                        miktar = float.Parse(myDataReader["MIKTAR"].ToString());
                }
                else
                {
                    miktar = 0;
                }

                myDataReader.Close();
                this.connCls.Close();
                return miktar;
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }
        /// <summary>
        /// Counts MUSTERI rows with the code and returns true when there is at least one. Only
        /// SqlException is caught, shown in a message box and turned into false; other exception
        /// types reach the caller.
        /// </summary>
        public bool musteriVarmi(string musteriKodu)
        {
            bool varmi = false;
            int sayi = 0;
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT COUNT(*) AS SAYI FROM MUSTERI WHERE MUSTERIKODU=@musteriKodu";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@musteriKodu", musteriKodu ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    sayi = int.Parse(myDataReader["SAYI"].ToString());
                }
                if (sayi > 0)
                {
                    varmi = true;
                }
                else
                {
                    varmi = false;
                }
                this.connCls.Close();
            }
            catch (SqlException ex)
            {
                this.connCls.Close();
                varmi = false;
                MessageBox.Show("Musteri Varmı Hatası" + ex.Message);
            }

            return varmi;
        }
        /// <summary>
        /// Returns how many CARIHAREKETLER rows have ACIKLAMA 'CEK', the given PORTFOYNO and the
        /// given KASAKODU, as a count rather than a yes/no. Example: an item entered into one
        /// KASAKODU and later moved out again through the same KASAKODU gives 2. Errors return 0,
        /// the same as no rows.
        /// </summary>
        public int portFoydenCikabilirmi(int portFoyNo, string kasaKodu)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT COUNT(*) AS SONUC  FROM CARIHAREKETLER WHERE ACIKLAMA='CEK'  AND PORTFOYNO=" + portFoyNo + " AND KASAKODU=@kasaKodu ";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                int miktar = 0;

                if (myDataReader.Read())
                {
                    miktar = int.Parse(myDataReader["SONUC"].ToString());
                }
                else
                {
                    miktar = 0;
                }

                myDataReader.Close();
                this.connCls.Close();
                return miktar;
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }
        /// <summary>
        /// Returns MUSTERIKODU of a 'CEK' row with the same PORTFOYNO but a different ID, or an
        /// empty string when there is none. Without ORDER BY the server picks which row comes first
        /// when several match. Errors return the literal text "HATA OLUSTU", so callers must
        /// compare against it as well as the empty string.
        /// </summary>
        public string cekNerede(int portFoyNo, int ID)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT MUSTERIKODU FROM CARIHAREKETLER WHERE ACIKLAMA='CEK'  AND PORTFOYNO=" + portFoyNo + " AND ID<>'" + ID + "'";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                string miktar;

                if (myDataReader.Read())
                {
                    miktar = myDataReader["MUSTERIKODU"].ToString();
                }
                else
                {
                    miktar = "";
                }

                myDataReader.Close();
                this.connCls.Close();
                return miktar;
            }
            catch
            {
                this.connCls.Close();
                return "HATA OLUSTU";
            }
        }
        /// <summary>
        /// Same count as portFoydenCikabilirmi, for rows whose ACIKLAMA is 'SENET'.
        /// </summary>
        public int portFoydenCikabilirmiSenet(int portFoyNo, string kasaKodu)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT COUNT(*) AS SONUC  FROM CARIHAREKETLER WHERE ACIKLAMA='SENET'  AND PORTFOYNO=" + portFoyNo + " AND KASAKODU=@kasaKodu ";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                int miktar = 0;

                if (myDataReader.Read())
                {
                    miktar = int.Parse(myDataReader["SONUC"].ToString());
                }
                else
                {
                    miktar = 0;
                }

                myDataReader.Close();
                this.connCls.Close();
                return miktar;
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }

        /// <summary>
        /// Computes ALACAK, BORC and ALACAK-BORC totals for one KASAKODU in one query over
        /// non-cancelled rows, whatever HAREKETTURU is, and returns the one named by KOLONADI.
        /// Example: rows (ALACAK 100, BORC 0) and (ALACAK 0, BORC 30) give 100, 30 and 70.
        /// </summary>
        public float kasayaDurumuNe(string kasaKodu, string KOLONADI)
        {
            float ALACAK = 0;
            float BORC = 0;
            float KASABAKIYE = 0;
            try
            {
                this.connCls.Open();
                // ISNULL turns the NULL sums of an empty row set into 0, so float.Parse below
                // always gets a number. Rows where ALACAK or BORC is NULL add nothing to the
                // KASABAKIYE sum, because ALACAK-BORC is NULL for them.
                string SQL_myCommand = "SELECT ISNULL(SUM(ALACAK),0) AS ALACAK,ISNULL(SUM(BORC),0) AS BORC,ISNULL(SUM(ALACAK-BORC),0) AS KASABAKIYE" +
                    " FROM CARIHAREKETLER WHERE KASAKODU=@kasaKodu AND IPTAL=0 ";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();


                if (myDataReader.Read())
                {
                    ALACAK = float.Parse(myDataReader["ALACAK"].ToString());
                    BORC = float.Parse(myDataReader["BORC"].ToString());
                    KASABAKIYE = float.Parse(myDataReader["KASABAKIYE"].ToString());
                }
                else
                {
                    ALACAK = 0;
                    BORC = 0;
                    KASABAKIYE = 0;
                }
                myDataReader.Close();
                this.connCls.Close();

                // KOLONADI is compared case-sensitively; any value other than the three exact
                // names returns -1, the same value returned on error.
                if (KOLONADI == "ALACAK")
                    return ALACAK;
                if (KOLONADI == "BORC")
                    return BORC;
                if (KOLONADI == "KASABAKIYE")
                    return KASABAKIYE;

                return -1;
            }
            catch
            {
                this.connCls.Close();
                return -1;
            }
        }
        /// <summary>
        /// Same three totals as kasayaDurumuNe, further limited by ekSorgu, raw SQL appended after
        /// IPTAL=0 that must be empty or start with a condition such as AND ....
        /// </summary>
        public float kasayaDurumuNeEkSorguyaGore(string kasaKodu, string KOLONADI, string ekSorgu)
        {
            float ALACAK = 0;
            float BORC = 0;
            float KASABAKIYE = 0;
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT ISNULL(SUM(ALACAK),0) AS ALACAK,ISNULL(SUM(BORC),0) AS BORC,ISNULL(SUM(ALACAK-BORC),0) AS KASABAKIYE" +
                    " FROM CARIHAREKETLER WHERE KASAKODU=@kasaKodu AND IPTAL=0 " + ekSorgu;
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();


                if (myDataReader.Read())
                {
                    ALACAK = float.Parse(myDataReader["ALACAK"].ToString());
                    BORC = float.Parse(myDataReader["BORC"].ToString());
                    KASABAKIYE = float.Parse(myDataReader["KASABAKIYE"].ToString());
                }
                else
                {
                    ALACAK = 0;
                    BORC = 0;
                    KASABAKIYE = 0;
                }
                myDataReader.Close();
                this.connCls.Close();

                if (KOLONADI == "ALACAK")
                    return ALACAK;
                if (KOLONADI == "BORC")
                    return BORC;
                if (KOLONADI == "KASABAKIYE")
                    return KASABAKIYE;

                return -1;
            }
            catch
            {
                this.connCls.Close();
                return -1;
            }
        }
        /// <summary>
        /// All-time or filtered incoming ALACAK total on CARIHAREKETLER: 'A' rows, not cancelled,
        /// plus the raw sqlEkTarih fragment.
        /// </summary>
        public float kasayaGirenMiktarCH(string kasaKodu, string sqlEkTarih)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT SUM(ALACAK) AS MIKTAR FROM CARIHAREKETLER WHERE HAREKETTURU='A' AND KASAKODU=@kasaKodu AND IPTAL=0 " + sqlEkTarih;
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                float miktar = 0;
                if (myDataReader.Read())
                {
                    if (myDataReader["MIKTAR"].ToString() == "")
                        miktar = 0;
                    else
                        miktar = float.Parse(myDataReader["MIKTAR"].ToString());
                }
                else
                {
                    miktar = 0;
                }

                myDataReader.Close();
                this.connCls.Close();
                return miktar;
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }
        /// <summary>
        /// Outgoing BORC total on CARIHAREKETLER for 'B' rows, not cancelled, plus the raw
        /// sqlEkTarih fragment; paired with kasayaGirenMiktarCH in kasaBakiyeGetirCH.
        /// </summary>
        public float kasadanCikanMiktarCH(string kasaKodu, string sqlEkTarih)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT SUM(BORC) AS MIKTAR FROM CARIHAREKETLER WHERE HAREKETTURU='B' AND KASAKODU=@kasaKodu AND IPTAL=0 " + sqlEkTarih;
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                float miktar = 0;
                if (myDataReader.Read())
                {
                    if (myDataReader["MIKTAR"].ToString() == "")
                        miktar = 0;
                    else
                        miktar = float.Parse(myDataReader["MIKTAR"].ToString());
                }
                else
                {
                    miktar = 0;
                }

                myDataReader.Close();
                this.connCls.Close();
                return miktar;
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }
        /// <summary>
        /// Sums ALACAK, as a double, over non-cancelled 'A' rows of the named table for one
        /// KASAKODU whose EVRAKTIPI is 'TAHSILAT' and whose EVRAKSERI contains ZAMAN_TAGI. No match
        /// gives 0, and so does any error.
        /// </summary>
        public double kasadakiMiktarZRaporu(string kasaKodu, string ZAMAN_TAGI,string tabloCariHareketler)
        {
            try
            {
                this.connCls.Open();
                // The tag is wrapped in % on both sides, so it matches anywhere in EVRAKSERI; an
                // empty tag matches every non-NULL EVRAKSERI, and % or _ inside the tag act as
                // LIKE wildcards.
                string SQL_myCommand = "SELECT SUM(ALACAK) AS MIKTAR FROM " + tabloCariHareketler + " WHERE HAREKETTURU='A' AND KASAKODU=@kasaKodu AND IPTAL=0 AND EVRAKSERI LIKE '%' + @zamanTagi + '%' AND EVRAKTIPI='TAHSILAT'";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu ?? "");
                myCommand.Parameters.AddWithValue("@zamanTagi", ZAMAN_TAGI ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                double miktar = 0;
                if (myDataReader.Read())
                {
                    if (myDataReader["MIKTAR"].ToString() == "")
                        miktar = 0;
                    else
                        miktar = double.Parse(myDataReader["MIKTAR"].ToString());
                }
                else
                {
                    miktar = 0;
                }

                myDataReader.Close();
                this.connCls.Close();
                return miktar;
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }
        /// <summary>
        /// Incoming ALACAK total on a caller-named table; both tabloCariHareketler and sqlEkTarih
        /// go into the SQL text unchanged.
        /// </summary>
        public float kasayaGirenMiktarCH(string kasaKodu, string sqlEkTarih,string tabloCariHareketler)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT SUM(ALACAK) AS MIKTAR FROM "+tabloCariHareketler+" WHERE HAREKETTURU='A' AND KASAKODU=@kasaKodu AND IPTAL=0 " + sqlEkTarih;
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                float miktar = 0;
                if (myDataReader.Read())
                {
                    if (myDataReader["MIKTAR"].ToString() == "")
                        miktar = 0;
                    else
                        miktar = float.Parse(myDataReader["MIKTAR"].ToString());
                }
                else
                {
                    miktar = 0;
                }

                myDataReader.Close();
                this.connCls.Close();
                return miktar;
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }
        /// <summary>
        /// Outgoing BORC total on a caller-named table, matching kasayaGirenMiktarCH's
        /// three-argument overload so the two can be subtracted.
        /// </summary>
        public float kasadanCikanMiktarCH(string kasaKodu, string sqlEkTarih, string tabloCariHareketler)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT SUM(BORC) AS MIKTAR FROM "+tabloCariHareketler+" WHERE HAREKETTURU='B' AND KASAKODU=@kasaKodu AND IPTAL=0 " + sqlEkTarih;
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                float miktar = 0;
                if (myDataReader.Read())
                {
                    if (myDataReader["MIKTAR"].ToString() == "")
                        miktar = 0;
                    else
                        miktar = float.Parse(myDataReader["MIKTAR"].ToString());
                }
                else
                {
                    miktar = 0;
                }

                myDataReader.Close();
                this.connCls.Close();
                return miktar;
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }
        /// <summary>
        /// Next PORTFOYNO: the largest one in CARIHAREKETLER plus 1. Example: a highest value of 41
        /// gives 42. An empty table and any error both give 1. The value is only read, not
        /// reserved, so two callers reading before either saves receive the same number.
        /// </summary>
        public int sonPortFoyNo()
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT MAX(PORTFOYNO) AS PORTFOYNO FROM CARIHAREKETLER";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                SqlDataReader myDataReader = myCommand.ExecuteReader();

                int miktar = 0;

                if (myDataReader.Read())
                {
                    if (myDataReader["PORTFOYNO"].ToString() == "")
                        miktar = 1;
                    else
                        miktar = int.Parse(myDataReader["PORTFOYNO"].ToString()) + 1;
                }
                else
                {
                    miktar = 1;
                }
                myDataReader.Close();
                this.connCls.Close();
                return miktar;
            }
            catch
            {
                this.connCls.Close();
                return 1;
            }
        }
        /// <summary>
        /// Next EVRAKSIRANO for a series in the named table: the largest numeric value plus 1, or 1
        /// when the series has no rows. Errors return 0, which callers can tell apart from a real
        /// number because real ones start at 1.
        /// </summary>
        public int evrakSiraNumaramiz(string evrakSeri, string tabloIsmi)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "";
                // Casting to INT makes the maximum numeric: for '7' and '12' it is 12, giving 13,
                // where a text maximum would be '7'. A non-numeric EVRAKSIRANO anywhere in the
                // series makes the cast fail, and the method returns 0.
                SQL_myCommand = "SELECT MAX(CAST(EVRAKSIRANO AS INT)) AS EVRAKSIRANO FROM " + tabloIsmi + " WHERE EVRAKSERI=@evrakSeri";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@evrakSeri", evrakSeri ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();

                int sayi = 0;

                if (myDataReader.Read())
                {
                    if (myDataReader["EVRAKSIRANO"].ToString() == "")
                        sayi = 1;
                    else
                        sayi = int.Parse(myDataReader["EVRAKSIRANO"].ToString()) + 1;
                }
                else
                {
                    sayi = 1;
                }
                myDataReader.Close();
                this.connCls.Close();
                return sayi;
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }
        /// <summary>
        /// Builds and runs the same query as the two-argument overload, filtering only on
        /// EVRAKSERI, and returns the next number in the same way.
        /// </summary>
        public int evrakSiraNumaramiz(string evrakSeri, string tabloIsmi, string tipiAciklama)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "";
                SQL_myCommand = "SELECT MAX(CAST(EVRAKSIRANO AS INT)) AS EVRAKSIRANO FROM " + tabloIsmi + " WHERE EVRAKSERI=@evrakSeri" ;
               
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@evrakSeri", evrakSeri ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();

                int sayi = 0;

                if (myDataReader.Read())
                {
                    if (myDataReader["EVRAKSIRANO"].ToString() == "")
                        sayi = 1;
                    else
                        sayi = int.Parse(myDataReader["EVRAKSIRANO"].ToString()) + 1;
                }
                else
                {
                    sayi = 1;
                }
                myDataReader.Close();
                this.connCls.Close();
                return sayi;
            }
            catch
            {
                this.connCls.Close();
                return 0;
            }
        }
        /// <summary>
        /// Inserts or updates a KASAKODLARI row keyed on KODU and sets AKTIF to 1 in both cases.
        /// The existence check runs before connCls is opened, since it opens and closes the
        /// connection itself. A message box reports the outcome; only SqlException is caught.
        /// </summary>
        public void kasaKodlariKaydet(string kasaKodu, string kasaAdi, string aciklama, string dovizTipi, string muhasebeKodu, string odemeTipiKodu, string plasiyerKodu, string ozelKod, string huginDosyaYolu, string subeKodu)
        {
            try
            {
                // The check uses the trimmed code, while the row below is written and searched
                // with kasaKodu exactly as passed.
                if (!this.kasaKoduVarmi(kasaKodu.Trim()))
                {
                    this.connCls.Open();
                    // The adapter gets the connection string, not connCls, so it opens and closes
                    // its own connection during Fill and Update. This SELECT has no filter, so the
                    // whole table is loaded before the single row is added.
                    SqlDataAdapter adaptor = new SqlDataAdapter("SELECT * FROM KASAKODLARI", frmGiris.connString);
                    DataSet ds1 = new DataSet("Norvelia");
                    adaptor.FillSchema(ds1, SchemaType.Source, "KASAKODLARI");
                    adaptor.Fill(ds1, "KASAKODLARI");
                    DataTable dt1 = ds1.Tables["KASAKODLARI"];

                    DataRow yeniSatir;
                    yeniSatir = dt1.NewRow();
                    yeniSatir["KODU"] = kasaKodu;
                    yeniSatir["ADI"] = kasaAdi;
                    yeniSatir["ACIKLAMA"] = aciklama;
                    yeniSatir["DOVIZTIPI"] = dovizTipi;
                    yeniSatir["MUHASEBEKODU"] = muhasebeKodu;
                    yeniSatir["ODEMETIPIKODU"] = odemeTipiKodu;
                    yeniSatir["PLASIYERKODU"] = plasiyerKodu;
                    yeniSatir["OZELKOD"] = ozelKod;
                    yeniSatir["SUBEKODU"] = subeKodu;
                    yeniSatir["HUGINDOSYAYOLU"] = huginDosyaYolu;
                    yeniSatir["AKTIF"] = 1;
                    dt1.Rows.Add(yeniSatir);
                    SqlCommandBuilder cb = new SqlCommandBuilder(adaptor);
                    adaptor.Update(ds1, "KASAKODLARI");

                    System.Windows.Forms.MessageBox.Show("Kayıt Tamamlandı.", "...:::Bilgilendirme:::...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.connCls.Close();
                }
                else if (this.kasaKoduVarmi(kasaKodu.Trim()))
                {
                    this.connCls.Open();
                    // The update path loads only the row for this code, and the parameter added to
                    // SelectCommand is reused by the command builder's generated statements'
                    // source query.
                    SqlDataAdapter adaptor = new SqlDataAdapter("SELECT * FROM KASAKODLARI WHERE KODU=@kasaKodu", frmGiris.connString);
                    adaptor.SelectCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu);
                    DataSet ds1 = new DataSet("Norvelia");
                    adaptor.FillSchema(ds1, SchemaType.Source, "KASAKODLARI");
                    adaptor.Fill(ds1, "KASAKODLARI");
                    DataTable dt1 = ds1.Tables["KASAKODLARI"];

                    // Rows.Find searches by the primary key that FillSchema copied from the table
                    // and returns null when no loaded row has that key, for instance when the
                    // trimmed check matched but the untrimmed code does not.
                    DataRow yeniSatir = dt1.Rows.Find(kasaKodu);

                    yeniSatir["ADI"] = kasaAdi;
                    yeniSatir["ACIKLAMA"] = aciklama;
                    yeniSatir["DOVIZTIPI"] = dovizTipi;
                    yeniSatir["MUHASEBEKODU"] = muhasebeKodu;
                    yeniSatir["ODEMETIPIKODU"] = odemeTipiKodu;
                    yeniSatir["PLASIYERKODU"] = plasiyerKodu;
                    yeniSatir["OZELKOD"] = ozelKod;
                    yeniSatir["SUBEKODU"] = subeKodu;
                    yeniSatir["HUGINDOSYAYOLU"] = huginDosyaYolu;
                    yeniSatir["AKTIF"] = 1;
                    SqlCommandBuilder cb = new SqlCommandBuilder(adaptor);
                    adaptor.Update(ds1, "KASAKODLARI");
                    System.Windows.Forms.MessageBox.Show("Kayıt Güncellendi.", "...:::Bilgilendirme:::...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.connCls.Close();
                }
            }
            catch (SqlException ex)
            {
                this.connCls.Close();
                MessageBox.Show("KASAKODLARI Kaydet" + ex.Message);
            }
        }
        /// <summary>
        /// Counts KASAKODLARI rows with KODU equal to kasaKodu; at least one means true.
        /// SqlException is reported in a message box and turned into false.
        /// </summary>
        public bool kasaKoduVarmi(string kasaKodu)
        {
            bool varmi = false;
            int sayi = 0;
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT COUNT(*) AS SAYI FROM KASAKODLARI WHERE KODU=@kasaKodu";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@kasaKodu", kasaKodu ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    sayi = int.Parse(myDataReader["SAYI"].ToString());
                }
                if (sayi > 0)
                {
                    varmi = true;
                }
                else
                {
                    varmi = false;
                }

                this.connCls.Close();
            }
            catch (SqlException ex)
            {
                this.connCls.Close();
                varmi = false;
                MessageBox.Show("KASAKODLARI Varmı Hatası" + ex.Message);
            }

            return varmi;
        }
        /// <summary>
        /// Inserts or updates an ODEMETIPLERI row keyed on KODU, following the same
        /// check-then-adapter sequence as kasaKodlariKaydet. The check opens and closes connCls
        /// before this method opens it.
        /// </summary>
        public void odemeTipleriKaydet(string odemeKodu, string odemeAdi, string kasaKodu, int siraNumarasi, bool kasaCalissin, string plasiyerKodu)
        {
            try
            {
                if (!this.odemeTipleriVarmi(odemeKodu.Trim()))
                {
                    this.connCls.Open();
                    SqlDataAdapter adaptor = new SqlDataAdapter("SELECT * FROM ODEMETIPLERI", frmGiris.connString);
                    DataSet ds1 = new DataSet("Norvelia");
                    adaptor.FillSchema(ds1, SchemaType.Source, "ODEMETIPLERI");
                    adaptor.Fill(ds1, "ODEMETIPLERI");
                    DataTable dt1 = ds1.Tables["ODEMETIPLERI"];

                    DataRow yeniSatir;
                    yeniSatir = dt1.NewRow();
                    yeniSatir["KODU"] = odemeKodu;
                    yeniSatir["ADI"] = odemeAdi;
                    yeniSatir["KASAKODU"] = kasaKodu;
                    yeniSatir["SIRANO"] = siraNumarasi;
                    yeniSatir["KASACALISACAK"] = kasaCalissin;
                    yeniSatir["PLASIYERKODU"] = plasiyerKodu;
                    dt1.Rows.Add(yeniSatir);
                    SqlCommandBuilder cb = new SqlCommandBuilder(adaptor);
                    adaptor.Update(ds1, "ODEMETIPLERI");

                    System.Windows.Forms.MessageBox.Show("Kayıt Tamamlandı.", "...:::Bilgilendirme:::...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.connCls.Close();
                }
                else if (this.odemeTipleriVarmi(odemeKodu.Trim()))
                {
                    this.connCls.Open();
                    SqlDataAdapter adaptor = new SqlDataAdapter("SELECT * FROM ODEMETIPLERI WHERE KODU=@odemeKodu", frmGiris.connString);
                    adaptor.SelectCommand.Parameters.AddWithValue("@odemeKodu", odemeKodu);
                    DataSet ds1 = new DataSet("Norvelia");
                    adaptor.FillSchema(ds1, SchemaType.Source, "ODEMETIPLERI");
                    adaptor.Fill(ds1, "ODEMETIPLERI");
                    DataTable dt1 = ds1.Tables["ODEMETIPLERI"];

                    // Found by primary key from FillSchema; the later assignments need a row, so
                    // the code must exist as given, not only in trimmed form.
                    DataRow yeniSatir = dt1.Rows.Find(odemeKodu);

                    yeniSatir["ADI"] = odemeAdi;
                    yeniSatir["KASAKODU"] = kasaKodu;
                    yeniSatir["SIRANO"] = siraNumarasi;
                    yeniSatir["KASACALISACAK"] = kasaCalissin;
                    yeniSatir["PLASIYERKODU"] = plasiyerKodu;
                    SqlCommandBuilder cb = new SqlCommandBuilder(adaptor);
                    adaptor.Update(ds1, "ODEMETIPLERI");
                    System.Windows.Forms.MessageBox.Show("Kayıt Güncellendi.", "...:::Bilgilendirme:::...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.connCls.Close();
                }
            }
            catch (SqlException ex)
            {
                this.connCls.Close();
                MessageBox.Show("ODEMETIPLERI Kaydet" + ex.Message);
            }
        }
        /// <summary>
        /// True when CARIHAREKETLER has a row with all five values; tipi is matched against
        /// ACIKLAMA. portFoyNo is written into the SQL text as a number, the rest go as parameters.
        /// Errors return false, which makes cariHareketKaydet take its insert branch.
        /// </summary>
        public bool cariHareketKaydiVarmi(string evrakSeri, string evrakSiraNo, string musteriKodu, string tipi, int portFoyNo)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT COUNT(*) AS SAYI FROM CARIHAREKETLER WHERE (MUSTERIKODU=@musteriKodu AND EVRAKSERI=@evrakSeri AND EVRAKSIRANO=@evrakSiraNo AND ACIKLAMA=@tipi AND PORTFOYNO=" + portFoyNo + ")";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@musteriKodu", musteriKodu ?? "");
                myCommand.Parameters.AddWithValue("@evrakSeri", evrakSeri ?? "");
                myCommand.Parameters.AddWithValue("@evrakSiraNo", evrakSiraNo ?? "");
                myCommand.Parameters.AddWithValue("@tipi", tipi ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                int sayi = 0;
                if (myDataReader.Read())
                {
                    sayi = int.Parse(myDataReader["SAYI"].ToString());
                }
                myDataReader.Close();
                this.connCls.Close();

                if (sayi > 0)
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
                this.connCls.Close();
                return false;
            }

        }
        /// <summary>
        /// Same five-key count as cariHareketKaydiVarmi, but on the named table and limited to
        /// EVRAKTIPI 'TAHSILAT'.
        /// </summary>
        public bool tahsilatKaydiVarmi(string evrakSeri, string evrakSiraNo, string musteriKodu, string tipi,string tabloMaster,int portFoyNo)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT COUNT(*) AS SAYI FROM " + tabloMaster + " WHERE MUSTERIKODU=@musteriKodu AND EVRAKSERI=@evrakSeri AND EVRAKSIRANO=@evrakSiraNo AND ACIKLAMA=@tipi AND PORTFOYNO=" + portFoyNo + " AND EVRAKTIPI='TAHSILAT'";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@musteriKodu", musteriKodu ?? "");
                myCommand.Parameters.AddWithValue("@evrakSeri", evrakSeri ?? "");
                myCommand.Parameters.AddWithValue("@evrakSiraNo", evrakSiraNo ?? "");
                myCommand.Parameters.AddWithValue("@tipi", tipi ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                int sayi = 0;
                if (myDataReader.Read())
                {
                    sayi = int.Parse(myDataReader["SAYI"].ToString());
                }
                myDataReader.Close();
                this.connCls.Close();

                if (sayi > 0)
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
                this.connCls.Close();
                return false;
            }

        }
        /// <summary>
        /// Looser check on the named table: any 'TAHSILAT' row for the customer and document
        /// series/number, whatever ACIKLAMA or PORTFOYNO is.
        /// </summary>
        public bool tahsilatKaydiVarmi(string evrakSeri, string evrakSiraNo, string musteriKodu,  string tabloMaster)
        {
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT COUNT(*) AS SAYI FROM " + tabloMaster + " WHERE MUSTERIKODU=@musteriKodu AND EVRAKSERI=@evrakSeri AND EVRAKSIRANO=@evrakSiraNo AND EVRAKTIPI='TAHSILAT'";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@musteriKodu", musteriKodu ?? "");
                myCommand.Parameters.AddWithValue("@evrakSeri", evrakSeri ?? "");
                myCommand.Parameters.AddWithValue("@evrakSiraNo", evrakSiraNo ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                int sayi = 0;
                if (myDataReader.Read())
                {
                    sayi = int.Parse(myDataReader["SAYI"].ToString());
                }
                myDataReader.Close();
                this.connCls.Close();

                if (sayi > 0)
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
                this.connCls.Close();
                return false;
            }

        }
        /// <summary>
        /// Sums one amount column over 'TAHSILAT' rows of a document: BORC when alisSatisTipi
        /// equals the name of AlisSatisTipileri.ALIS, ALACAK for any other value. Cancelled rows
        /// and HAREKETTURU are not filtered. Errors return -1.
        /// </summary>
        public float alinanTahsilatTutari_(string tabloMaster, string evrakSeri, string evrakSiraNo, string musteriKodu, string alisSatisTipi, string tipi)
        {
            try
            {
                string alanAdi = "";
                if (alisSatisTipi == clsNorveliaEnum.AlisSatisTipileri.ALIS.ToString())
                {
                    alanAdi = "BORC";
                }
                else
                {
                    alanAdi = "ALACAK";
                }
                this.connCls.Open();
                // The ACIKLAMA filter is added only when tipi is not the empty string. A null tipi
                // is not equal to "", so the filter is added and @tipi is sent as "", matching
                // only rows with an empty ACIKLAMA.
                string SQL_myCommand = "SELECT ISNULL(SUM(" + alanAdi + "),0) AS SAYI FROM " + tabloMaster + " WHERE MUSTERIKODU=@musteriKodu AND EVRAKSERI=@evrakSeri AND EVRAKSIRANO=@evrakSiraNo" + (tipi != "" ? " AND ACIKLAMA=@tipi" : "") + " AND EVRAKTIPI='TAHSILAT'";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@musteriKodu", musteriKodu ?? "");
                myCommand.Parameters.AddWithValue("@evrakSeri", evrakSeri ?? "");
                myCommand.Parameters.AddWithValue("@evrakSiraNo", evrakSiraNo ?? "");
                myCommand.Parameters.AddWithValue("@tipi", tipi ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                float basinTutari = 0;
                if (myDataReader.Read())
                {
                    basinTutari = float.Parse(myDataReader["SAYI"].ToString());
                }
                myDataReader.Close();
                this.connCls.Close();
                return basinTutari;
            }
            catch
            {
                this.connCls.Close();
                return -1;
            }

        }
        /// <summary>
        /// Net amount collected against a document: for ALIS it sums BORC-ALACAK over 'B' rows,
        /// otherwise ALACAK-BORC over 'A' rows, counting only non-cancelled 'TAHSILAT' rows.
        /// Example for ALIS: rows (BORC 100, ALACAK 20) and (BORC 50, ALACAK 0) give 80 + 50 = 130.
        /// Errors return -1.
        /// </summary>
        public float alinanTahsilatTutari(string tabloMaster, string evrakSeri, string evrakSiraNo, string musteriKodu, string alisSatisTipi, string tipi)
        {
            try
            {
                string alanAdi = "";
                string HAREKETTURU = "A";
                if (alisSatisTipi == clsNorveliaEnum.AlisSatisTipileri.ALIS.ToString())
                {
                    alanAdi = "BORC-ALACAK";
                    HAREKETTURU = "B";
                }
                else
                {
                    alanAdi = "ALACAK-BORC";
                    HAREKETTURU = "A";
                }
                this.connCls.Open();
                // ISNULL makes an empty row set return 0, so -1 is left to mean an error; the tipi
                // rule is the same as in alinanTahsilatTutari_.
                string SQL_myCommand = "SELECT ISNULL(SUM(" + alanAdi + "),0) AS SAYI FROM " + tabloMaster + " WHERE MUSTERIKODU=@musteriKodu AND EVRAKSERI=@evrakSeri AND EVRAKSIRANO=@evrakSiraNo" + (tipi != "" ? " AND ACIKLAMA=@tipi" : "") + " AND EVRAKTIPI='TAHSILAT' AND IPTAL=0 AND HAREKETTURU='"+HAREKETTURU+"'";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@musteriKodu", musteriKodu ?? "");
                myCommand.Parameters.AddWithValue("@evrakSeri", evrakSeri ?? "");
                myCommand.Parameters.AddWithValue("@evrakSiraNo", evrakSiraNo ?? "");
                myCommand.Parameters.AddWithValue("@tipi", tipi ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                float basinTutari = 0;
                if (myDataReader.Read())
                {
                    basinTutari = float.Parse(myDataReader["SAYI"].ToString());
                }
                myDataReader.Close();
                this.connCls.Close();
                return basinTutari;
            }
            catch
            {
                this.connCls.Close();
                return -1;
            }

        }
        /// <summary>
        /// Returns UNVAN for the code, or an empty string both when no row exists and when an error
        /// occurs.
        /// </summary>
        public string musteriUnvanVer(string musteriKodu)
        {
            string musteriUnvani = "";
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT UNVAN FROM MUSTERI WHERE MUSTERIKODU=@musteriKodu ";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@musteriKodu", musteriKodu ?? "");

                SqlDataReader myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    musteriUnvani = myDataReader["UNVAN"].ToString();
                }

                myDataReader.Close();
                this.connCls.Close();
            }
            catch
            {
                this.connCls.Close();
            }
            return musteriUnvani;

        }
        /// <summary>
        /// Returns PLASIYERKODU of the first row the server returns for that PLASIYERADI; several
        /// salespeople with the same name give whichever row comes first. No match or an error
        /// gives an empty string.
        /// </summary>
        public string plasiyerKoduVer(string plasiyerAdi)
        {
            string plasiyerKoduGetir = "";
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT * FROM PLASIYERLER WHERE PLASIYERADI=@plasiyerAdi ";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@plasiyerAdi", plasiyerAdi ?? "");

                SqlDataReader myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    plasiyerKoduGetir = myDataReader["PLASIYERKODU"].ToString();
                }

                myDataReader.Close();
                this.connCls.Close();
            }
            catch
            {
                this.connCls.Close();
            }
            return plasiyerKoduGetir;

        }
        /// <summary>
        /// Reverse lookup of plasiyerKoduVer: PLASIYERADI for a PLASIYERKODU, with an empty string
        /// for no match or an error.
        /// </summary>
        public string plasiyerAdiVer(string plasiyerKodu)
        {
            string plasiyerAdi = "";
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT * FROM PLASIYERLER WHERE PLASIYERKODU=@plasiyerKodu ";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@plasiyerKodu", plasiyerKodu ?? "");

                SqlDataReader myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    plasiyerAdi = myDataReader["PLASIYERADI"].ToString();
                }

                myDataReader.Close();
                this.connCls.Close();
            }
            catch
            {
                this.connCls.Close();
            }
            return plasiyerAdi;

        }
        /// <summary>
        /// Writes one full row to the table named by tabloCarihareket: id 0 inserts a new row, any
        /// other id loads and overwrites the row with that ID. Unlike the first overload it uses no
        /// existence check on document keys, also stores EVRAKTIPI, FATURAEVRAKSERI,
        /// FATURAEVRAKSIRA and ODENENTUTAR, and logs through clsDiger.kayitKaydet.
        /// </summary>
        public void cariHareketKaydet(string tabloCarihareket, string musteriKodu, System.DateTime tarih, System.DateTime vadetarihi, string fisno, string aciklama, float borc, float alacak, float bakiye, string hareketturu, float miktar, string plasiyerkodu, string doviztipi, float dovizkuru, float doviztutari, int iptal, int aktarildi, string evrakseri, string evraksira, string aciklama2, string kasaKodu, int portFoyNumarasi, string ozelKod, string kesideEden, string banka, string sube, string cekNo, System.DateTime vade, string kefil, string krediKartNo, int id, string evrakTipimiz, string normalIade, string taksitlerEvrakSeri, string taksitlerEvrakSira, string faturaKapamaEvrakSeri, string faturaKapamaEvrakSira, float odenenTutar)
        {
            // An id of 0 is the only value that creates a row; callers that want a new record must
            // pass 0.
            if (id == 0)
            {
                try
                {
                    this.connCls.Open();
                    // Empty result used only to load the named table's schema, as in the first
                    // overload.
                    SqlDataAdapter adaptor = new SqlDataAdapter("SELECT * FROM "+tabloCarihareket+" WHERE 1=0", this.connCls);
                    DataSet ds1 = new DataSet();
                    adaptor.FillSchema(ds1, SchemaType.Source, tabloCarihareket);
                    adaptor.Fill(ds1, tabloCarihareket);
                    DataTable dt1 = ds1.Tables[tabloCarihareket];

                    DataRow yeniSatir;
                    yeniSatir = dt1.NewRow();
                    yeniSatir["MUSTERIKODU"] = musteriKodu;
                    yeniSatir["TARIH"] = tarih.ToShortDateString();
                    yeniSatir["VADETARIHI"] = vadetarihi.ToShortDateString();
                    yeniSatir["FISNO"] = 0;
                    yeniSatir["ACIKLAMA"] = aciklama;
                    yeniSatir["ACIKLAMA2"] = aciklama2;
                    yeniSatir["BORC"] = borc;
                    yeniSatir["BAKIYE"] = bakiye;
                    yeniSatir["ALACAK"] = alacak;
                    yeniSatir["EVRAKSERI"] = evrakseri;
                    yeniSatir["EVRAKSIRANO"] = evraksira;
                    yeniSatir["HAREKETTURU"] = hareketturu;
                    yeniSatir["MIKTAR"] = miktar;
                    yeniSatir["PLASIYERKODU"] = plasiyerkodu;
                    yeniSatir["DOVIZTIPI"] = doviztipi;
                    yeniSatir["DOVIZKURU"] = dovizkuru;
                    yeniSatir["DOVIZTUTARI"] = doviztutari;
                    yeniSatir["KASAKODU"] = kasaKodu;
                    yeniSatir["KAYITZAMANI"] = System.DateTime.Now;
                    yeniSatir["GUNCELLEMEZAMANI"] = System.DateTime.Now;
                    // portFoyNumarasi -2 leaves PORTFOYNO unassigned: on insert the column gets
                    // whatever the DataRow default is, and on update the stored value is kept.
                    if(portFoyNumarasi != -2) yeniSatir["PORTFOYNO"] = portFoyNumarasi;
                    yeniSatir["OZELKOD"] = ozelKod;
                    yeniSatir["IPTAL"] = iptal;
                    yeniSatir["AKTARILDI"] = aktarildi;
                    yeniSatir["KESIDEEDEN"] = kesideEden;
                    yeniSatir["BANKA"] = banka;
                    yeniSatir["SUBE"] = sube;
                    yeniSatir["CEKNO"] = cekNo;
                    yeniSatir["VADE"] = vade.ToShortDateString();
                    yeniSatir["KEFIL"] = kefil;
                    yeniSatir["KREDIKARTNO"] = krediKartNo;
                    yeniSatir["EVRAKTIPI"] = evrakTipimiz;
                    yeniSatir["NORMALIADE"] = normalIade;
                    yeniSatir["TAKSITLEREVRAKSERI"] = taksitlerEvrakSeri;
                    yeniSatir["TAKSITLEREVRAKSIRA"] = taksitlerEvrakSira;
                    yeniSatir["FATURAEVRAKSERI"] = faturaKapamaEvrakSeri;
                    // The text document number goes through clsDiger.isNullToInt with 0 before
                    // being stored in FATURAEVRAKSIRA.
                    yeniSatir["FATURAEVRAKSIRA"] = clsDiger.isNullToInt(faturaKapamaEvrakSira, 0);
                    yeniSatir["ODENENTUTAR"] = odenenTutar;
                    
                    dt1.Rows.Add(yeniSatir);

                    SqlCommandBuilder cb = new SqlCommandBuilder(adaptor);
                    adaptor.Update(ds1, tabloCarihareket);
                    
                    this.connCls.Close();

                    // Called only after Update succeeds; evrakTipimiz is passed as the second
                    // argument.
                    clsDiger.kayitKaydet(evrakseri + "-" + evraksira + "-" + aciklama + "-" + musteriKodu + "-" + normalIade + "-A:" + alacak + "-B:" + borc +"HT:" + hareketturu + "-Kasa:" + kasaKodu + "-DT:" + doviztipi + ".Kayıt Edildi", evrakTipimiz);
                }
                catch (SqlException ex)
                {
                    // Only SqlException is caught on the insert path; it is handed to
                    // clsDiger.sqlExceptionGoster with the method name.
                    connCls.Close();
                    clsDiger.sqlExceptionGoster(ex, "", "clsKasa.cariHareketKaydet", "");
                }

            }
            else
            {
                try
                {
                    this.connCls.Open();
                    // The id is an int and is written into the WHERE clause as a quoted literal;
                    // the adapter uses its own connection built from frmGiris.connString.
                    SqlDataAdapter adaptor = new SqlDataAdapter("SELECT * FROM " + tabloCarihareket + " WHERE ID='" + id + "'", frmGiris.connString);
                    DataSet ds1 = new DataSet("Norvelia");
                    adaptor.FillSchema(ds1, SchemaType.Source, tabloCarihareket);
                    adaptor.Fill(ds1, tabloCarihareket);
                    DataTable dt1 = ds1.Tables[tabloCarihareket];

                    // Find uses the ID primary key loaded by FillSchema and returns null when no
                    // row with that ID was loaded.
                    DataRow yeniSatir = dt1.Rows.Find(id);

                    yeniSatir["MUSTERIKODU"] = musteriKodu;
                    yeniSatir["TARIH"] = tarih.ToShortDateString();
                    yeniSatir["VADETARIHI"] = vadetarihi.ToShortDateString();
                    yeniSatir["FISNO"] = 0;
                    yeniSatir["ACIKLAMA"] = aciklama;
                    yeniSatir["ACIKLAMA2"] = aciklama2;
                    yeniSatir["BORC"] = borc;
                    yeniSatir["BAKIYE"] = bakiye;
                    yeniSatir["ALACAK"] = alacak;
                    yeniSatir["EVRAKSERI"] = evrakseri;
                    yeniSatir["EVRAKSIRANO"] = evraksira;
                    yeniSatir["HAREKETTURU"] = hareketturu;
                    yeniSatir["MIKTAR"] = miktar;
                    yeniSatir["PLASIYERKODU"] = plasiyerkodu;
                    yeniSatir["DOVIZTIPI"] = doviztipi;
                    yeniSatir["DOVIZKURU"] = dovizkuru;
                    yeniSatir["DOVIZTUTARI"] = doviztutari;
                    yeniSatir["KASAKODU"] = kasaKodu;
                    // On update KAYITZAMANI is overwritten with the current time as well, not only
                    // GUNCELLEMEZAMANI.
                    yeniSatir["KAYITZAMANI"] = System.DateTime.Now;
                    yeniSatir["GUNCELLEMEZAMANI"] = System.DateTime.Now;
                    if (portFoyNumarasi != -2) yeniSatir["PORTFOYNO"] = portFoyNumarasi;
                    yeniSatir["OZELKOD"] = ozelKod;
                    yeniSatir["IPTAL"] = iptal;
                    yeniSatir["AKTARILDI"] = aktarildi;
                    yeniSatir["KESIDEEDEN"] = kesideEden;
                    yeniSatir["BANKA"] = banka;
                    yeniSatir["SUBE"] = sube;
                    yeniSatir["CEKNO"] = cekNo;
                    yeniSatir["VADE"] = vade.ToShortDateString();
                    yeniSatir["KEFIL"] = kefil;
                    yeniSatir["KREDIKARTNO"] = krediKartNo;
                    yeniSatir["EVRAKTIPI"] = evrakTipimiz;
                    yeniSatir["NORMALIADE"] = normalIade;
                    yeniSatir["TAKSITLEREVRAKSERI"] = taksitlerEvrakSeri;
                    yeniSatir["TAKSITLEREVRAKSIRA"] = taksitlerEvrakSira;
                    yeniSatir["FATURAEVRAKSERI"] = faturaKapamaEvrakSeri;
                    yeniSatir["FATURAEVRAKSIRA"] = clsDiger.isNullToInt(faturaKapamaEvrakSira, 0);
                    yeniSatir["ODENENTUTAR"] = odenenTutar;

                    SqlCommandBuilder cb = new SqlCommandBuilder(adaptor);
                    adaptor.Update(ds1, tabloCarihareket);
                    System.Windows.Forms.MessageBox.Show("Kayıt Güncellendi.", "...:::Bilgilendirme:::...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.connCls.Close();

                    clsDiger.kayitKaydet(evrakseri + "-" + evraksira + "-" + aciklama + "-" + musteriKodu + "-" + normalIade + "-A:" + alacak + "-B:" + borc + "HT:" + hareketturu + "-Kasa:" + kasaKodu + "-DT:" + doviztipi + ".Kayıt Değiltirildi.", evrakTipimiz);
                }
                catch
                {
                    // Every exception on the update path is swallowed after closing the
                    // connection: no message and no log entry.
                    this.connCls.Close();
                    
                }
            }
        }
     
        /// <summary>
        /// Counts ODEMETIPLERI rows whose KODU equals the code; true for one or more. SqlException
        /// shows a message box and yields false.
        /// </summary>
        public bool odemeTipleriVarmi(string odemeTipiKodu)
        {
            bool varmi = false;
            int sayi = 0;
            try
            {
                this.connCls.Open();
                string SQL_myCommand = "SELECT COUNT(*) AS SAYI FROM ODEMETIPLERI WHERE KODU=@odemeTipiKodu";
                SqlCommand myCommand = new SqlCommand(SQL_myCommand, this.connCls);
                myCommand.Parameters.AddWithValue("@odemeTipiKodu", odemeTipiKodu ?? "");
                SqlDataReader myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    sayi = int.Parse(myDataReader["SAYI"].ToString());
                }
                if (sayi > 0)
                {
                    varmi = true;
                }
                else
                {
                    varmi = false;
                }

                this.connCls.Close();
            }
            catch (SqlException ex)
            {
                this.connCls.Close();
                varmi = false;
                MessageBox.Show("KASAKODLARI Varmı Hatası" + ex.Message);
            }

            return varmi;
        }
        /// <summary>
        /// Same as SQLCalistir, except that the success and failure texts are supplied by the
        /// caller; mesajTrue appears only when mesajCiksinmi is 1, while mesajFalse appears on
        /// every failure.
        /// </summary>
        public void SQLCalistirMesajli(String sql, int mesajCiksinmi,String mesajTrue,String mesajFalse)
        {
            try
            {
                this.connCls.Open();

                SqlCommand myCommand = new SqlCommand(sql, this.connCls);
                myCommand.ExecuteNonQuery();

                this.connCls.Close();

                if (mesajCiksinmi == 1)
                {
                    System.Windows.Forms.MessageBox.Show(mesajTrue, "ONAY", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }

            }
            catch
            {

                connCls.Close();
                System.Windows.Forms.MessageBox.Show(mesajFalse, "HATA", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

            }
        }
    }
}
