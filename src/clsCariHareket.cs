/*
 * Reads and writes instalment rows and account movement rows in SQL Server, and reports most
 * outcomes through message boxes. Instance methods share one connection field: each opens it at
 * the start and closes it on both the success and the failure path, so calls must run one after
 * another. Static methods build their own connection from the same connection string. Inserts and
 * single-row updates load the table schema into a data adapter and let a command builder generate
 * the write, while deletes, counts and sums use parameterized commands. cariHareketKaydet checks
 * for an existing row first and then inserts, updates or deletes.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace Norvelia
{
    class clsCariHareket
    {
        /// <summary>
        /// Shared by every instance method. SqlConnection.Open throws if the connection is already
        /// open, so one method must close it before another opens it. bakiyeGetir relies on this by
        /// calling musteriBorc and then musteriAlacak.
        /// </summary>
        SqlConnection connCls = new SqlConnection(frmGiris.connString);
        /// <summary>
        /// After a movement is inserted, changed or deleted, a text describing it and the document
        /// type are passed to clsDiger.kayitKaydet. clsFaturaTek supplies the line count that
        /// cariHareketKaydet checks.
        /// </summary>
        clsDiger clsDiger = new clsDiger();
        clsFaturaTek clsFaturaTek = new clsFaturaTek();


        /// <summary>
        /// Records the running paid total and the payment date on one instalment row found by ID.
        /// Any failure is shown to the user in a message, so it is clear when the update did not
        /// happen.
        /// </summary>
        public void taksitOde(string id, float toplamOdenen, DateTime tarihBugun)
        {
            // Open is called before the try, so an exception thrown while opening goes to the
            // caller instead of the message box.
            connCls.Open();
            try
            {
                // The adapter opens and closes its own connection from the connection string, so
                // connCls plays no part in the read or the write.
                SqlDataAdapter vAdapter = new SqlDataAdapter("SELECT * FROM TAKSITLER WHERE ID=@ID", frmGiris.connString);
                vAdapter.SelectCommand.Parameters.AddWithValue("@ID", id);
                DataSet vDataSet = new DataSet("lanvafen");
                // FillSchema copies the table's primary key into the DataTable. Rows.Find needs
                // that key to look up the ID, and the command builder needs it to generate the
                // UPDATE.
                vAdapter.FillSchema(vDataSet, SchemaType.Source, "TAKSITLER");
                vAdapter.Fill(vDataSet, "TAKSITLER");

                DataTable vDataTable = vDataSet.Tables["TAKSITLER"];
                // Find returns null when no row has this ID. The indexer on the next line then
                // throws, and the catch shows the error message.
                DataRow vDataRow = vDataTable.Rows.Find(id);
                vDataRow["ODENEN"] = toplamOdenen;
                // ToShortDateString keeps only the date part, formatted by the current culture.
                vDataRow["TARIHBUGUN"] = tarihBugun.ToShortDateString();
                // The builder attaches to the adapter and supplies the UPDATE command, which
                // Update runs for the one modified row.
                SqlCommandBuilder vCommandBuilder = new SqlCommandBuilder(vAdapter);
                vAdapter.Update(vDataSet, "TAKSITLER");
                MessageBox.Show("Taksit Ödemesi Tamamlandı !!! ", "...:::Bilgilendirme:::...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                connCls.Close();
            }
            catch (System.Exception excep)
            {
                connCls.Close();
                MessageBox.Show("TAKSITLER Odeme " + excep.Message);
            }
        }
        /// <summary>
        /// Deletes every instalment row that matches all five values, which is the whole instalment
        /// set of one document for a customer, entry/exit type and payment type. No matching rows
        /// is not an error. Only a SqlException is caught: it closes the connection and shows the
        /// message, and any other exception goes to the caller.
        /// </summary>
        public void taksitSil(string evrakSeri, string evrakSira, string musteriKodu, string girisCikisTipi, string odemeTipi)
        {
            try
            {
                connCls.Open();
                string silSql = "DELETE FROM TAKSITLER WHERE EVRAKSERI=@EVRAKSERI" +
                    " AND EVRAKSIRA=@EVRAKSIRA" +
                    " AND MUSTERIKODU=@MUSTERIKODU" +
                    " AND GIRISCIKISTIPI=@GIRISCIKISTIPI" +
                    " AND ODEMETIPI=@ODEMETIPI ";

                SqlCommand vCommand = new SqlCommand(silSql, connCls);
                vCommand.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                vCommand.Parameters.AddWithValue("@EVRAKSIRA", evrakSira);
                vCommand.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                vCommand.Parameters.AddWithValue("@GIRISCIKISTIPI", girisCikisTipi);
                vCommand.Parameters.AddWithValue("@ODEMETIPI", odemeTipi);
                vCommand.ExecuteNonQuery();
                connCls.Close();
            }
            catch (SqlException SQLExp)
            {
                connCls.Close();
                MessageBox.Show("TAKSITLER Sil" + SQLExp.Message);

            }

        }
        /// <summary>
        /// Deletes the single instalment row with this ID. An ID that does not exist deletes
        /// nothing and shows no message.
        /// </summary>
        public void taksitSatirSil(string ID)
        {
            try
            {
                connCls.Open();
                string silSql = "DELETE FROM TAKSITLER WHERE ID=@ID";

                SqlCommand vCommand = new SqlCommand(silSql, connCls);
                vCommand.Parameters.AddWithValue("@ID", ID);
                vCommand.ExecuteNonQuery();
                connCls.Close();
            }
            catch (SqlException SQLExp)
            {
                connCls.Close();
                MessageBox.Show("TAKSITLER SATIR Sil" + SQLExp.Message);
            }

        }

        /// <summary>
        /// Returns the next document number for one series and payment type in the given table,
        /// which is the highest EVRAKSIRA plus one. Example: rows numbered '3' and '7' give 8, and
        /// a series with no rows gives 1. Any exception closes the connection and returns 0.
        /// </summary>
        public int taksitEvrakSiraNumaramiz(string evrakSeri, string tabloIsmi, string tipi)
        {
            try
            {
                connCls.Open();
                // The table name is concatenated into the text because SQL parameters cannot name
                // tables, so tabloIsmi must name a table with EVRAKSERI, EVRAKSIRA and ODEMETIPI
                // columns. ISNULL turns null numbers into 0. The CAST makes MAX compare
                // numerically, so '10' ranks above '9'. The WHERE fixes one series, so the GROUP
                // BY yields at most one row.
                string Sql = "SELECT DISTINCT EVRAKSERI, MAX(CAST(ISNULL(EVRAKSIRA,0) AS INT)) AS EVRAKSIRA FROM " + tabloIsmi + " WHERE EVRAKSERI=@EVRAKSERI AND ODEMETIPI=@ODEMETIPI  GROUP BY EVRAKSERI";
                SqlCommand vCommand = new SqlCommand(Sql, connCls);
                vCommand.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                vCommand.Parameters.AddWithValue("@ODEMETIPI", tipi);
                SqlDataReader vDataReader = vCommand.ExecuteReader();
                int evrakSiraNo = 0;
                if (vDataReader.Read())
                {
                    // A DBNull value reads back as an empty string and also starts the numbering
                    // at 1.
                    if (vDataReader["EVRAKSIRA"].ToString() == "")
                    {
                        evrakSiraNo = 1;
                    }
                    else
                    {
                        evrakSiraNo = int.Parse(vDataReader["EVRAKSIRA"].ToString()) + 1;
                    }

                }
                else
                {
                    // No row means the series has no documents for this payment type yet.
                    evrakSiraNo = 1;
                }

                vDataReader.Close();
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
        /// Inserts one instalment row that starts unpaid: ODENEN is 0, DURUM is true and TARIHBUGUN
        /// is the current time. The due date is stored without its time part. Only a SqlException
        /// is caught and shown, and other exceptions go to the caller.
        /// </summary>
        public void taksitKaydet(string evrakSeri, string evrakSira, string musteriKodu, string girisCikisTipi, string taksitNo, DateTime vadeTarihi, float tutar, string odemeTipi)
        {
            try
            {
                connCls.Open();
                // WHERE 1=0 returns no rows, so Fill loads only the column layout needed to build
                // a typed new row.
                SqlDataAdapter vAdapter = new SqlDataAdapter("SELECT * FROM TAKSITLER WHERE 1=0", frmGiris.connString);
                DataSet vDataSet = new DataSet("TAKSITLER");
                vAdapter.FillSchema(vDataSet, SchemaType.Source, "TAKSITLER");
                vAdapter.Fill(vDataSet, "TAKSITLER");
                DataTable vDataTable = vDataSet.Tables["TAKSITLER"];
                DataRow vDataRow = vDataTable.NewRow();
                vDataRow["EVRAKSERI"] = evrakSeri;
                vDataRow["EVRAKSIRA"] = evrakSira;
                vDataRow["MUSTERIKODU"] = musteriKodu;
                vDataRow["GIRISCIKISTIPI"] = girisCikisTipi;
                vDataRow["TAKSITNO"] = taksitNo;
                vDataRow["VADETARIHI"] = vadeTarihi.ToShortDateString();
                vDataRow["TUTAR"] = tutar;
                vDataRow["ODENEN"] = "0";
                vDataRow["DURUM"] = true;
                vDataRow["TARIHBUGUN"] = DateTime.Now;
                vDataRow["ODEMETIPI"] = odemeTipi;
                vDataTable.Rows.Add(vDataRow);
                // The builder derives the INSERT from the adapter's SELECT, and Update sends the
                // one added row.
                SqlCommandBuilder vCommandBuilder = new SqlCommandBuilder(vAdapter);
                vAdapter.Update(vDataSet, "TAKSITLER");
                connCls.Close();
            }
            catch (SqlException SQLExp)
            {
                connCls.Close();
                MessageBox.Show("TAKSITLER" + SQLExp.Message);

            }

        }
        /// <summary>
        /// Changes the number, due date and amount of one instalment found by ID, loading, finding
        /// and updating the row the same way taksitOde does. Any exception only closes the
        /// connection and shows no message, so a missing ID or a failed write produces no feedback.
        /// </summary>
        public void taksitGuncelle(string id, string taksitNo, float tutar, DateTime vadeTarihi)
        {
            connCls.Open();
            try
            {
                SqlDataAdapter vAdapter = new SqlDataAdapter("SELECT * FROM TAKSITLER WHERE ID=@ID", frmGiris.connString);
                vAdapter.SelectCommand.Parameters.AddWithValue("@ID", id);
                DataSet vDataSet = new DataSet("lanvafen");
                vAdapter.FillSchema(vDataSet, SchemaType.Source, "TAKSITLER");
                vAdapter.Fill(vDataSet, "TAKSITLER");

                DataTable vDataTable = vDataSet.Tables["TAKSITLER"];
                // A missing ID makes Find return null. The assignment on the next line then throws
                // and lands in the catch.
                DataRow vDataRow = vDataTable.Rows.Find(id);
                vDataRow["TAKSITNO"] = taksitNo;
                vDataRow["VADETARIHI"] = vadeTarihi.ToShortDateString();
                vDataRow["TUTAR"] = tutar;
                SqlCommandBuilder vCommandBuilder = new SqlCommandBuilder(vAdapter);
                vAdapter.Update(vDataSet, "TAKSITLER");
                MessageBox.Show("Taksit Güncelleme Tamamlandı !!! ", "...:::Bilgilendirme:::...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                connCls.Close();
            }
            catch (System.Exception excep) { connCls.Close(); }
        }
        /// <summary>
        /// Deletes one movement by ID from the given table and then passes a description of it to
        /// clsDiger.kayitKaydet. The row's fields are read before the DELETE because they cannot be
        /// read once the row is gone. If no row has the ID, the fields stay empty and the DELETE
        /// removes nothing, but the message and the kayitKaydet call still happen. Any exception
        /// closes the connection and shows nothing.
        /// </summary>
        public void cariHareketSil(string id, string tabloCariharetler)
        {
            try
            {
                connCls.Open();
                string evrakSeri = "";
                string evrakSira = "";
                string evrakTipi = "";
                string normalIade = "";
                string musteriKodu = "";
                string Sql = "SELECT * FROM " + tabloCariharetler + " where ID=@ID";
                SqlCommand vCommand = new SqlCommand(Sql, connCls);
                vCommand.Parameters.AddWithValue("@ID", id);
                SqlDataReader vDataReader = vCommand.ExecuteReader();
                if (vDataReader.Read())
                {
                    evrakSeri = vDataReader["EVRAKSERI"].ToString();
                    evrakSira = vDataReader["EVRAKSIRANO"].ToString();
                    evrakTipi = vDataReader["EVRAKTIPI"].ToString();
                    normalIade = vDataReader["NORMALIADE"].ToString();
                    musteriKodu = vDataReader["MUSTERIKODU"].ToString();

                }
                // The reader must be closed before the DELETE runs, because a connection allows
                // only one open reader unless multiple active result sets are enabled.
                vDataReader.Close();
                Sql = "DELETE FROM " + tabloCariharetler + " WHERE ID=@ID";
                vCommand = new SqlCommand(Sql, connCls);
                vCommand.Parameters.AddWithValue("@ID", id);
                vCommand.ExecuteNonQuery();
                MessageBox.Show("Kayıt Silindi", "...:::Bilgi:::...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                connCls.Close();

              
                // The text joins series, number, document type, the NORMALIADE value, customer
                // code, machine name and user code, and evrakTipi is also passed on its own.
                // Example: series A, number 5 and type FATURA begin the text with 'A-5-FATURA-'.
                clsDiger.kayitKaydet(evrakSeri +
                    "-" + evrakSira +
                    "-" + evrakTipi +
                    "-" + normalIade + " " +
                    musteriKodu + " . Kayıt Silindi. " +
                    frmGiris.bilgisayarAdi +
                   " " + frmGiris.kullaniciKodu, evrakTipi);
            }
            catch { connCls.Close(); }
        }
        /// <summary>
        /// Deletes every CARIHAREKETLER row of one document for a customer and document type,
        /// always shows the confirmation, and then passes a description to kayitKaydet. The
        /// confirmation appears even when no row matched. Any exception closes the connection and
        /// shows nothing.
        /// </summary>
        public void cariHareketVirmanSil(string evrakSeri, string evrakSira, string musteriKodu,string evrakTipimiz)
        {
            try
            {
                connCls.Open();


                string silSql = "DELETE FROM CARIHAREKETLER WHERE EVRAKSERI=@EVRAKSERI" +
                     " AND EVRAKSIRANO=@EVRAKSIRANO" +
                     " AND MUSTERIKODU=@MUSTERIKODU" +
                     " AND EVRAKTIPI=@EVRAKTIPI" +
                     " ";

                SqlCommand vCommand = new SqlCommand(silSql, connCls);
                vCommand.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                vCommand.Parameters.AddWithValue("@EVRAKSIRANO", evrakSira);
                vCommand.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                vCommand.Parameters.AddWithValue("@EVRAKTIPI", evrakTipimiz);
                vCommand.ExecuteNonQuery();
                MessageBox.Show("Kayıt Silindi", "...:::Bilgi:::...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                connCls.Close();


                
                clsDiger.kayitKaydet(evrakSeri +
                   "-" + evrakSira + "-" + evrakTipimiz + "- "
                   + musteriKodu + " . Kayıt Silindi. " +
                   frmGiris.bilgisayarAdi +
                   " " + frmGiris.kullaniciKodu, evrakTipimiz);
            }
            catch { connCls.Close(); }
        }
        /// <summary>
        /// Performs the same deletion as cariHareketVirmanSil, but on the table named by
        /// tabloCariHareketler. The confirmation appears only when mesajCiksinmi is 1, so any other
        /// value, such as 0, deletes without a message.
        /// </summary>
        public void cariHareketKaydiSil(string evrakSeri, string evrakSira, string musteriKodu, string evrakTipimiz, int mesajCiksinmi, string tabloCariHareketler)
        {
            try
            {
                connCls.Open();
                string silSql = "DELETE FROM " + tabloCariHareketler + " WHERE EVRAKSERI=@EVRAKSERI" +
                   " AND EVRAKSIRANO=@EVRAKSIRANO" +
                   " AND MUSTERIKODU=@MUSTERIKODU" +
                   " AND EVRAKTIPI=@EVRAKTIPI" +
                   " ";

                SqlCommand vCommand = new SqlCommand(silSql, connCls);
                vCommand.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                vCommand.Parameters.AddWithValue("@EVRAKSIRANO", evrakSira);
                vCommand.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                vCommand.Parameters.AddWithValue("@EVRAKTIPI", evrakTipimiz);
                vCommand.ExecuteNonQuery();
                if (mesajCiksinmi == 1)
                    MessageBox.Show("Kayıt Silindi", "...:::Bilgi:::...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                connCls.Close();



                clsDiger.kayitKaydet(evrakSeri +
                   "-" + evrakSira + "-" + evrakTipimiz + "- "
                    + musteriKodu + " . Kayıt Silindi. " +
                    frmGiris.bilgisayarAdi +
                    " " + frmGiris.kullaniciKodu, evrakTipimiz);
            }
            catch { connCls.Close(); }
        }

        /// <summary>
        /// Writes one movement row identified by series, number, customer, ACIKLAMA, portfolio
        /// number and movement type. If no such row exists, it inserts all the given fields. If one
        /// does, it either deletes the document's rows or updates their amounts, dates and
        /// withholding values. Each path then passes a description to kayitKaydet, and on the
        /// change path that description includes the executed SQL.
        /// </summary>
        public void cariHareketKaydet(string tabloAdi, string musteriKodu, DateTime tarih, DateTime vadetarihi, string fisno, string aciklama, float borc, float alacak, float bakiye, string hareketturu, float miktar, string plasiyerkodu, string doviztipi, float dovizkuru, float doviztutari, int iptal, int aktarildi, string evrakseri, string evraksira, string aciklama2, string kasaKodu, int portFoyNumarasi, string ozelKod, string kesideEden, string banka, string sube, string cekNo, DateTime vade, string kefil, string krediKartNo, string evrakTipimiz, string karisiKodu, string karsiRef, string normalIade, float tevkifatOrani, float tevkifatTutari)
        {

            // cariHareketKaydiVarmi opens and closes the shared connection itself, so it must run
            // before the Open below. It returns false on an exception, which sends the call to the
            // insert path.
            if (!cariHareketKaydiVarmi(tabloAdi, evrakseri, evraksira, musteriKodu, aciklama, portFoyNumarasi, hareketturu))/////////////////////Ekleme
            {
                try
                {
                    connCls.Open();
                    // This adapter uses connCls, which is already open, so Fill leaves it open for
                    // Update and the Close that follows.
                    SqlDataAdapter vAdapter = new SqlDataAdapter("SELECT * FROM " + tabloAdi + " WHERE 1=0", connCls);
                    DataSet vDataSet = new DataSet();
                    vAdapter.FillSchema(vDataSet, SchemaType.Source, tabloAdi);
                    vAdapter.Fill(vDataSet, tabloAdi);
                    DataTable vDataTable = vDataSet.Tables[tabloAdi];
                    DataRow vDataRow = vDataTable.NewRow();
                    vDataRow["MUSTERIKODU"] = musteriKodu;
                    vDataRow["TARIH"] = tarih.ToShortDateString();
                    vDataRow["VADETARIHI"] = vadetarihi.ToShortDateString();
                    vDataRow["FISNO"] = 0;
                    vDataRow["ACIKLAMA"] = aciklama;
                    vDataRow["ACIKLAMA2"] = aciklama2;
                    vDataRow["BORC"] = borc;
                    vDataRow["BAKIYE"] = bakiye;
                    vDataRow["ALACAK"] = alacak;
                    vDataRow["EVRAKSERI"] = evrakseri;
                    vDataRow["EVRAKSIRANO"] = evraksira;
                    vDataRow["HAREKETTURU"] = hareketturu;
                    vDataRow["MIKTAR"] = miktar;
                    vDataRow["PLASIYERKODU"] = plasiyerkodu;
                    vDataRow["DOVIZTIPI"] = doviztipi;
                    vDataRow["DOVIZKURU"] = dovizkuru;
                    vDataRow["DOVIZTUTARI"] = doviztutari;
                    vDataRow["KASAKODU"] = kasaKodu;
                    // The insert stamps both the creation time and the update time with the full
                    // current time. The update path stores only today's date in GUNCELLEMEZAMANI.
                    vDataRow["KAYITZAMANI"] = DateTime.Now;
                    vDataRow["GUNCELLEMEZAMANI"] = DateTime.Now;
                    vDataRow["PORTFOYNO"] = portFoyNumarasi;
                    vDataRow["OZELKOD"] = ozelKod;
                    vDataRow["IPTAL"] = iptal;
                    vDataRow["AKTARILDI"] = aktarildi;
                    vDataRow["KESIDEEDEN"] = kesideEden;
                    vDataRow["BANKA"] = banka;
                    vDataRow["SUBE"] = sube;
                    vDataRow["CEKNO"] = cekNo;
                    vDataRow["VADE"] = vade;
                    vDataRow["KEFIL"] = kefil;
                    vDataRow["KREDIKARTNO"] = krediKartNo;
                    vDataRow["EVRAKTIPI"] = evrakTipimiz;
                    vDataRow["KARSIMUSTERIKODU"] = karisiKodu;
                    vDataRow["KARSIREF"] = karsiRef;
                    vDataRow["NORMALIADE"] = normalIade;
                    // A new movement starts with nothing paid against it.
                    vDataRow["ODENENTUTAR"] = 0;
                    vDataRow["TEVKIFATORANI"] = tevkifatOrani;
                    vDataRow["TEVKIFATTUTARI"] = tevkifatTutari;
                    vDataTable.Rows.Add(vDataRow);
                    SqlCommandBuilder vCommandBuilder = new SqlCommandBuilder(vAdapter);
                    vAdapter.Update(vDataSet, tabloAdi);
                    connCls.Close();



                    // Example: series A, number 12, ACIKLAMA X, customer C1, NORMALIADE N, alacak
                    // 0, borc 250, movement type B, kasa K and currency TL give
                    // 'A-12-X-C1-N-A:0-B:250HT:B-Kasa:K-DT:TL.Kayıt Edildi'.
                    clsDiger.kayitKaydet(evrakseri + "-" + evraksira + "-" +
                        aciklama + "-" + musteriKodu + "-" + normalIade + "-A:" +
                        alacak + "-B:" + borc + "HT:" + hareketturu + "-Kasa:" +
                        kasaKodu + "-DT:" + doviztipi + ".Kayıt Edildi", evrakTipimiz);



                }
                catch (System.Exception excep)
                {
                    // Only the insert path shows the failure text. The change path below closes
                    // the connection and shows nothing.
                    connCls.Close();
                    MessageBox.Show("CARIHAREKET Kaydet " + excep.Message);
                }

            }
            else//////////////////Degısım
            {

                try
                {

                    connCls.Open();

                    string musteriKaydiSql = "";
                    string tabloSTOKHAR = "STOKHAR";
                    string tabloEvrakTipi = "SATIS";

                    // The line count uses STOKHAR2 for any table name containing '2', such as
                    // CARIHAREKETLER2, and STOKHAR for every other name.
                    if (tabloAdi.Contains("2"))
                    {
                        tabloSTOKHAR = "STOKHAR2";
                    }

                    // A movement type equal to cariHareketTuru.A counts lines under ALIS, and
                    // every other type counts under SATIS.
                    if (hareketturu == clsNorveliaEnum.cariHareketTuru.A.ToString())
                    {
                        tabloEvrakTipi = "ALIS";
                    }

                    SqlCommand vCommand = new SqlCommand();
                    vCommand.Connection = connCls;
                    // These four parameters serve both the DELETE and the UPDATE. The update-only
                    // parameters are added in the else branch, and CommandText is set afterwards,
                    // which SqlCommand allows.
                    vCommand.Parameters.AddWithValue("@EVRAKSERI", evrakseri);
                    vCommand.Parameters.AddWithValue("@EVRAKSIRANO", evraksira);
                    vCommand.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                    vCommand.Parameters.AddWithValue("@ACIKLAMA", aciklama);

                    // Both amounts must be exactly 0, and kalemAdedi must report no FATURA lines
                    // for the document, for the movement to be removed instead of kept at zero.
                    // Because && stops early, kalemAdedi is called only when both amounts are 0.
                    if (alacak == 0 && borc == 0 && this.clsFaturaTek.kalemAdedi(tabloSTOKHAR, evrakseri, evraksira, tabloEvrakTipi, "FATURA", normalIade) == 0)
                    {

                        // The match uses only series, number, customer and ACIKLAMA, so every row
                        // with those four values is removed, whatever its PORTFOYNO or
                        // HAREKETTURU.
                        musteriKaydiSql = "DELETE FROM " + tabloAdi + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRANO=@EVRAKSIRANO AND MUSTERIKODU=@MUSTERIKODU AND ACIKLAMA=@ACIKLAMA";

                    }
                    else
                    {
                        // The UPDATE also filters on PORTFOYNO. It leaves the identifying columns,
                        // currency type and rate, quantity and the cheque and card fields
                        // unchanged.
                        musteriKaydiSql = "UPDATE " + tabloAdi + " SET IPTAL=@IPTAL" +
                            ",ALACAK=@ALACAK" +
                            ",BORC=@BORC" +
                            ",KASAKODU=@KASAKODU" +
                            ", TARIH=@TARIH" +
                            ", VADETARIHI=@VADETARIHI" +
                            ", GUNCELLEMEZAMANI=@GUNCELLEMEZAMANI,ACIKLAMA2=@ACIKLAMA2" +
                            ",DOVIZTUTARI=@DOVIZTUTARI" +
                            ",TEVKIFATORANI=@TEVKIFATORANI" +
                            ",TEVKIFATTUTARI=@TEVKIFATTUTARI" +
                            " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRANO=@EVRAKSIRANO AND MUSTERIKODU=@MUSTERIKODU AND ACIKLAMA=@ACIKLAMA AND PORTFOYNO=@PORTFOYNO";

                        vCommand.Parameters.AddWithValue("@IPTAL", iptal);
                        vCommand.Parameters.AddWithValue("@ALACAK", alacak);
                        vCommand.Parameters.AddWithValue("@BORC", borc);
                        vCommand.Parameters.AddWithValue("@KASAKODU", kasaKodu);
                        // .Date drops the time, so both dates are stored at midnight.
                        vCommand.Parameters.AddWithValue("@TARIH", tarih.Date);
                        vCommand.Parameters.AddWithValue("@VADETARIHI", vadetarihi.Date);
                        vCommand.Parameters.AddWithValue("@GUNCELLEMEZAMANI", DateTime.Now.Date);
                        vCommand.Parameters.AddWithValue("@ACIKLAMA2", aciklama2);
                        vCommand.Parameters.AddWithValue("@DOVIZTUTARI", doviztutari);
                        vCommand.Parameters.AddWithValue("@TEVKIFATORANI", tevkifatOrani);
                        vCommand.Parameters.AddWithValue("@TEVKIFATTUTARI", tevkifatTutari);
                        vCommand.Parameters.AddWithValue("@PORTFOYNO", portFoyNumarasi);
                    }

                    vCommand.CommandText = musteriKaydiSql;
                    vCommand.ExecuteNonQuery();
                    connCls.Close();



                    // Appending the executed SQL makes the description show whether the rows were
                    // deleted or updated.
                    clsDiger.kayitKaydet(evrakseri + "-" + evraksira + "-" +
                                aciklama + "-" + musteriKodu + "-" + normalIade +
                                "-A:" + alacak + "-B:" + borc + "HT:" + hareketturu +
                                "-Kasa:" + kasaKodu + "-DT:" + doviztipi +
                                ".Kayıt Değiştirildi. Sql:" + musteriKaydiSql, evrakTipimiz);


                }
                catch { connCls.Close(); }

            }
        }

        /// <summary>
        /// Counts the rows in the given table that match all six values, with tipi compared against
        /// ACIKLAMA, and returns true for any count above 0. Any exception closes the connection
        /// and returns false.
        /// </summary>
        public bool cariHareketKaydiVarmi(string tabloAdi, string evrakSeri, string evrakSiraNo, string musteriKodu, string tipi, int portFoyNo, string hareketTuru)
        {
            try
            {


                connCls.Open();
                // The table name is concatenated into the text, so tabloAdi must name a table that
                // has all six columns.
                string Sql = "SELECT COUNT(*) AS SAYI FROM " + tabloAdi + " WHERE (MUSTERIKODU=@MUSTERIKODU AND EVRAKSERI=@EVRAKSERI AND EVRAKSIRANO=@EVRAKSIRANO AND ACIKLAMA=@ACIKLAMA AND PORTFOYNO=@PORTFOYNO AND HAREKETTURU=@HAREKETTURU)";
                SqlCommand vCommand = new SqlCommand(Sql, connCls);
                vCommand.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                vCommand.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                vCommand.Parameters.AddWithValue("@EVRAKSIRANO", evrakSiraNo);
                vCommand.Parameters.AddWithValue("@ACIKLAMA", tipi);
                vCommand.Parameters.AddWithValue("@PORTFOYNO", portFoyNo);
                vCommand.Parameters.AddWithValue("@HAREKETTURU", hareketTuru);
                SqlDataReader vDataReader = vCommand.ExecuteReader();
                int kayitSayisi = 0;
                if (vDataReader.Read())
                {
                    // COUNT(*) always yields one row, so Read succeeds whenever the query runs.
                    kayitSayisi = int.Parse(vDataReader["SAYI"].ToString());
                }

                vDataReader.Close();
                connCls.Close();

                if (kayitSayisi > 0)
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
        /// The balance is the sum of BORC over cariHareketTuru.B rows minus the sum of ALACAK over
        /// cariHareketTuru.A rows, counting only rows that are not cancelled. Example: debits of
        /// 500 and 300 against a credit of 200 give 600. Each helper returns 0 on its own failure,
        /// including a customer with no rows of that type.
        /// </summary>
        public float bakiyeGetir(String musteriKodu)
        {

            float bakiye = 0;

            try
            {

                // C# evaluates left to right, so musteriBorc opens and closes the shared
                // connection before musteriAlacak opens it again.
                bakiye = musteriBorc(musteriKodu, clsNorveliaEnum.cariHareketTuru.B.ToString()) - musteriAlacak(musteriKodu, clsNorveliaEnum.cariHareketTuru.A.ToString());
                return bakiye;
            }
            catch
            {
                return 0;
            }

        }

        /// <summary>
        /// Being static, it opens a connection of its own. It returns the KASAKODU of the first
        /// VIRMAN row of the document whose KASAKODU differs from the one given. Example: rows with
        /// K1 and K2, queried with K1, return K2. No match, or a SqlException, returns an empty
        /// string.
        /// </summary>
        public static string virmanKasaKoduBul(string evrakSeri, string evrakSira, string tipi, string kasaKodu)
        {
            SqlConnection connCls =new SqlConnection(frmGiris.connString);
            string kasaKoduD = "";
            try
            {
                connCls.Open();
                string Sql = "SELECT KASAKODU FROM CARIHAREKETLER WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRANO=@EVRAKSIRANO AND ACIKLAMA=@ACIKLAMA AND EVRAKTIPI='VIRMAN' AND NOT KASAKODU=@KASAKODU";
                SqlCommand vCommand = new SqlCommand(Sql, connCls);
                vCommand.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                vCommand.Parameters.AddWithValue("@EVRAKSIRANO", evrakSira);
                vCommand.Parameters.AddWithValue("@ACIKLAMA", tipi);
                vCommand.Parameters.AddWithValue("@KASAKODU", kasaKodu);
                SqlDataReader vDataReader = vCommand.ExecuteReader();
                if (vDataReader.Read())
                {
                    kasaKoduD = vDataReader["KASAKODU"].ToString();
                }
                vDataReader.Close();
                connCls.Close();
            }
            catch (SqlException SQLExp)
            {
                connCls.Close();
                kasaKoduD = "";

            }
            return kasaKoduD;
        }

        /// <summary>
        /// Returns cariHareketVarmi's answer as text: '1' when a matching row exists and '0'
        /// otherwise.
        /// </summary>
        public static string cariHareketVarmiCevapStrin(string evrakSeri, string evrakSira, string tipi, string evrakTipimiz)
        {
            string cevap = "0";
            if (clsCariHareket.cariHareketVarmi(evrakSeri, evrakSira, tipi, evrakTipimiz))
            {
                cevap = "1";
            }

            return cevap;
        }

        /// <summary>
        /// Looks only in CARIHAREKETLER and matches series, number, ACIKLAMA and document type,
        /// with the count compared as text against '0'. A SqlException shows a message and returns
        /// false, and other exceptions go to the caller.
        /// </summary>
        public static bool cariHareketVarmi(string evrakSeri, string evrakSira, string tipi, string evrakTipimiz)
        {
            SqlConnection connCls = new SqlConnection(frmGiris.connString);
            bool varmi = false;
            try
            {
                connCls.Open();
                string Sql = "SELECT COUNT(*) AS SAYI FROM CARIHAREKETLER WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRANO=@EVRAKSIRANO AND ACIKLAMA=@ACIKLAMA AND EVRAKTIPI=@EVRAKTIPI";
                SqlCommand vCommand = new SqlCommand(Sql, connCls);
                vCommand.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                vCommand.Parameters.AddWithValue("@EVRAKSIRANO", evrakSira);
                vCommand.Parameters.AddWithValue("@ACIKLAMA", tipi);
                vCommand.Parameters.AddWithValue("@EVRAKTIPI", evrakTipimiz);
                SqlDataReader vDataReader = vCommand.ExecuteReader();
                if (vDataReader.Read())
                {
                    if (vDataReader["SAYI"].ToString() != "0")
                    {
                        varmi = true;
                    }
                }
                vDataReader.Close();
                connCls.Close();
            }
            catch (SqlException SQLExp)
            {
                connCls.Close();
                varmi = false;
                MessageBox.Show("Carihareket  Varmı Hatası" + SQLExp.Message);
            }
            return varmi;
        }

        /// <summary>
        /// Answers 'Evet' when the non-cancelled TAHSILAT rows linked to the invoice through
        /// FATURAEVRAKSERI and FATURAEVRAKSIRA sum to at least faturaToplami, and 'Hayır'
        /// otherwise. ALACAK is summed when hareketTuru equals cariHareketTuru.A, and BORC is
        /// summed for any other type. Example: a total of 1000 with payments of 600 and 400 gives
        /// 'Evet', while 600 alone gives 'Hayır'.
        /// </summary>
        public static string faturaKapanmismiCevapString(string musteriKodu, string hareketTuru, string evrakSeri, string evrakSira, float faturaToplami, string tabloCariHareketler)
        {
            string cevap ="Hayır";
            SqlConnection connCls = new SqlConnection(frmGiris.connString);
            try
            {
                connCls.Open();
                // SUM returns NULL when no payment matches. ToString then yields an empty string,
                // float.Parse throws, and the catch leaves the answer at 'Hayır'.
                string Sql = "SELECT SUM(ALACAK) AS ALACAK,SUM(BORC) AS BORC  FROM " + tabloCariHareketler + " WHERE MUSTERIKODU=@MUSTERIKODU AND HAREKETTURU=@HAREKETTURU AND IPTAL=0 AND FATURAEVRAKSERI=@FATURAEVRAKSERI AND FATURAEVRAKSIRA=@FATURAEVRAKSIRA AND EVRAKTIPI='" + clsNorveliaEnum.EvrakTipleri.TAHSILAT.ToString() + "'";
                SqlCommand vCommand = new SqlCommand(Sql, connCls);
                vCommand.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                vCommand.Parameters.AddWithValue("@HAREKETTURU", hareketTuru);
                vCommand.Parameters.AddWithValue("@FATURAEVRAKSERI", evrakSeri);
                vCommand.Parameters.AddWithValue("@FATURAEVRAKSIRA", evrakSira);
                SqlDataReader vDataReader = vCommand.ExecuteReader();
                if (vDataReader.Read())
                {
                    float toplamOdenen = 0;
                    if (hareketTuru == clsNorveliaEnum.cariHareketTuru.A.ToString())
                    {
                        toplamOdenen = float.Parse(vDataReader["ALACAK"].ToString());
                    }
                    else
                    {
                        toplamOdenen = float.Parse(vDataReader["BORC"].ToString());
                    }



                    // Because the test is >=, a payment above the total also counts as closed.
                    if (toplamOdenen >= faturaToplami)
                    {
                         cevap ="Evet";
                    }
                    else
                    {
                        cevap ="Hayır";
                    }
                }
                connCls.Close();
            }
            catch 
            {
                connCls.Close();
            }
            return cevap;
        }
        /// <summary>
        /// Runs the same test as faturaKapanmismiCevapString but returns a bool, and ISNULL turns a
        /// missing sum into 0. As a result, an invoice with no payments counts as closed only when
        /// faturaToplami is 0 or less. Example: a total of 0 with no payments gives true, and a
        /// total of 150 with 100 paid gives false.
        /// </summary>
        public static bool faturaOdemeIleKapatilmismi(string musteriKodu, string hareketTuru, string evrakSeri, string evrakSira, float faturaToplami, string tabloCarihareketler)
        {
            bool cevap = false;
            SqlConnection connCls = new SqlConnection(frmGiris.connString);
            try
            {
                connCls.Open();
                string Sql = "SELECT ISNULL(SUM(ALACAK),0) AS ALACAK,ISNULL(SUM(BORC),0) AS BORC  FROM " + tabloCarihareketler + " WHERE MUSTERIKODU=@MUSTERIKODU AND HAREKETTURU=@HAREKETTURU AND IPTAL=0 AND FATURAEVRAKSERI=@FATURAEVRAKSERI AND FATURAEVRAKSIRA=@FATURAEVRAKSIRA AND EVRAKTIPI='" + clsNorveliaEnum.EvrakTipleri.TAHSILAT.ToString()+"'";
                SqlCommand vCommand = new SqlCommand(Sql, connCls);
                vCommand.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                vCommand.Parameters.AddWithValue("@HAREKETTURU", hareketTuru);
                vCommand.Parameters.AddWithValue("@FATURAEVRAKSERI", evrakSeri);
                vCommand.Parameters.AddWithValue("@FATURAEVRAKSIRA", evrakSira);
                SqlDataReader vDataReader = vCommand.ExecuteReader();
                if (vDataReader.Read())
                {
                    float toplamOdenen = 0;
                    if (hareketTuru == clsNorveliaEnum.cariHareketTuru.A.ToString())
                    {
                        toplamOdenen = float.Parse(vDataReader["ALACAK"].ToString());
                    }
                    else
                    {
                        toplamOdenen = float.Parse(vDataReader["BORC"].ToString());
                    }



                    if (toplamOdenen >= faturaToplami)
                    {
                        cevap = true;
                    }
                    else
                    {
                        cevap = false;
                    }
                }
                vDataReader.Close();
                connCls.Close();
            }
            catch 
            {
                connCls.Close();
            }
            return cevap;
        }
        /// <summary>
        /// Returns the summed payment amount for the invoice, choosing ALACAK or BORC the same way
        /// as faturaKapanmismiCevapString. With no payments, the NULL sum makes float.Parse throw,
        /// and the result stays 0.
        /// </summary>
        public static float faturaIcinAlinanTahsilatTutari(string musteriKodu, string hareketTuru, string evrakSeri, string evrakSira, float faturaToplami, string tabloCarihareketler)
        {
            float cevap = 0;
            SqlConnection connCls = new SqlConnection(frmGiris.connString);
            try
            {
                connCls.Open();
                string Sql = "SELECT SUM(ALACAK) AS ALACAK,SUM(BORC) AS BORC  FROM " + tabloCarihareketler + " WHERE MUSTERIKODU=@MUSTERIKODU AND HAREKETTURU=@HAREKETTURU AND IPTAL=0 AND FATURAEVRAKSERI=@FATURAEVRAKSERI AND FATURAEVRAKSIRA=@FATURAEVRAKSIRA AND EVRAKTIPI='" + clsNorveliaEnum.EvrakTipleri.TAHSILAT.ToString()+"'";
                SqlCommand vCommand = new SqlCommand(Sql, connCls);
                vCommand.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                vCommand.Parameters.AddWithValue("@HAREKETTURU", hareketTuru);
                vCommand.Parameters.AddWithValue("@FATURAEVRAKSERI", evrakSeri);
                vCommand.Parameters.AddWithValue("@FATURAEVRAKSIRA", evrakSira);
                SqlDataReader vDataReader = vCommand.ExecuteReader();
                if (vDataReader.Read())
                {
                    float toplamOdenen = 0;
                    if (hareketTuru == clsNorveliaEnum.cariHareketTuru.A.ToString())
                    {
                        toplamOdenen = float.Parse(vDataReader["ALACAK"].ToString());
                    }
                    else
                    {
                        toplamOdenen = float.Parse(vDataReader["BORC"].ToString());
                    }
                    cevap = toplamOdenen;
                }
                connCls.Close();
            }
            catch 
            {
                connCls.Close();
            }
            return cevap;
        }
        /// <summary>
        /// Sums ALACAK over the non-cancelled CARIHAREKETLER rows of one customer and movement
        /// type. With no such rows the sum is NULL, float.Parse throws on the empty string, and the
        /// catch returns 0.
        /// </summary>
        public float musteriAlacak(String musteriKodu, String hareketTuru)
        {
            float MusteriAlacak = 0;

            try
            {
                connCls.Open();
                string Sql;
                Sql = "SELECT SUM(ALACAK) AS ALACAK FROM CARIHAREKETLER WHERE MUSTERIKODU=@MUSTERIKODU AND HAREKETTURU=@HAREKETTURU AND IPTAL=0";
                SqlCommand vCommand = new SqlCommand(Sql, connCls);
                vCommand.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                vCommand.Parameters.AddWithValue("@HAREKETTURU", hareketTuru);
                SqlDataReader vDataReader = vCommand.ExecuteReader(); ;
                if (vDataReader.Read())
                {
                    MusteriAlacak = float.Parse(vDataReader["ALACAK"].ToString());
                }

                connCls.Close();

            }
            catch { connCls.Close(); }


            return MusteriAlacak;
        }
        /// <summary>
        /// Works like musteriAlacak but sums BORC, and gives the same 0 when there are no rows or
        /// any failure occurs.
        /// </summary>
        public float musteriBorc(String musteriKodu, String hareketTuru)
        {
            float MusteriBorc = 0;

            try
            {
                connCls.Open();
                string Sql;
                Sql = "SELECT SUM(BORC) AS BORC FROM CARIHAREKETLER WHERE MUSTERIKODU=@MUSTERIKODU AND HAREKETTURU=@HAREKETTURU AND IPTAL=0";
                SqlCommand vCommand = new SqlCommand(Sql, connCls);
                vCommand.Parameters.AddWithValue("@MUSTERIKODU", musteriKodu);
                vCommand.Parameters.AddWithValue("@HAREKETTURU", hareketTuru);
                SqlDataReader vDataReader = vCommand.ExecuteReader(); ;
                if (vDataReader.Read())
                {
                    MusteriBorc = float.Parse(vDataReader["BORC"].ToString());
                }

                connCls.Close();

            }
            catch { connCls.Close(); }

            return MusteriBorc;

        }

        /// <summary>
        /// Runs the given SQL text as a non-query on the shared connection. The success message
        /// appears only when mesajCiksinmi is 1. A failure always shows the error message, without
        /// the exception's details.
        /// </summary>
        public void SQLCalistir(string sql, int mesajCiksinmi, string mesaj)
        {

            try
            {
                connCls.Open();
                SqlCommand vCommand = new SqlCommand(sql, connCls);
                vCommand.ExecuteNonQuery();
                // Close comes before the message box, so the connection is not held open while the
                // dialog waits for the user.
                connCls.Close();
                if (mesajCiksinmi == 1)
                {
                    MessageBox.Show("İşlem Yapıldı"
                                , "ONAY"
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Information
                                , MessageBoxDefaultButton.Button1);
                }
            }
            catch
            {
                connCls.Close();
                MessageBox.Show("İşlem Yapılamadı"
                        , "HATA"
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Error
                        , MessageBoxDefaultButton.Button1);
            }

        }
    }
}
