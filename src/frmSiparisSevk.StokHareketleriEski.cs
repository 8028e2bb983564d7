/*
 * Copies each STOKHAR2 row into a STLINE table whose name is built from frmGiris.sirketDonemi and
 * frmGiris.calismaDonemi. Rows are selected by the form's series and sequence text boxes and by
 * evrakTipimiz and alisSatisTipi. Each source row gives one main line, followed by up to four
 * iskonto lines, one for each ISKONTO1 to ISKONTO4 value above zero. Each iskonto line carries a
 * PARENTLNREF that is looked up after the main line is saved. Source rows are read over one
 * connection and inserts go over a second. Each insert builds an empty table from a zero-row
 * query, adds one DataRow and lets SqlCommandBuilder generate the INSERT.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace Norvelia
{
    public partial class frmSiparisSevk : Form
    {
        #region stokHareketleriYap_OLD
        /// <summary>
        /// All reference arguments arrive as strings and are written into the new rows. invoiceRef
        /// fills INVOICEREF and drives the line-number and PARENTLNREF lookups. CLIENTREF fills
        /// CLIENTREF and drives the PAYDEFREF lookup. irsaliyeRef goes to STFICHEREF and
        /// stlineIoCode to IOCODE, but only on the main line and the first iskonto line. trCode
        /// fills TRCODE and zaman fills FTIME on every line. Nothing is returned; a SqlException
        /// ends the run with a message box rather than reaching the caller.
        /// </summary>
        public void stokHareketleriYap_OLD(string invoiceRef, 
            string CLIENTREF, 
            string irsaliyeRef, 
            string trCode, 
            string stficheIocode, 
            string stlineIoCode, 
            string evrakTipi, 
            string zaman)
        {
            // The connection is opened before the try block starts. If opening it fails, the
            // handler below never sees that exception and it passes straight to the caller. con3
            // is used only to read the STOKHAR2 rows.
            SqlConnection con3 = new SqlConnection(frmGiris.connString);
            con3.Open();

            // Only SqlException is caught here. Any other exception raised inside passes to the
            // caller without reaching the Close calls at the end of this block. One example is a
            // FormatException from int or float parsing outside the BAGLISIPARISID try.
            try
            {
                // stok hareketlerini stline tablosuna yaz
                string sql4 = "SELECT * FROM " + frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE where 1=0";

                // All four filter values come from this form's state. The method therefore relies
                // on txtEvrakSeri, txtEvrakSira, evrakTipimiz and alisSatisTipi describing the
                // current document when it is called. SELECT * is used because the loop reads
                // about twenty columns by name. These include STOKKODU, TARIH, DEPOKODU, MIKTAR,
                // FIYAT, ARATOPLAM, the ISKONTO and KDV columns, OZELKOD, PLASIYERKODU and
                // BAGLISIPARISID.
                string sqlTable = "SELECT * FROM STOKHAR2 WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND EVRAKTIPI=@EVRAKTIPI AND TIPI=@TIPI";
                SqlCommand cmdTable = new SqlCommand(sqlTable, con3);
                // Concatenating with an empty string turns every value into text, so AddWithValue
                // types all four parameters as strings. A null becomes an empty string instead of
                // an unsupplied parameter. For example, if one of the fields held the number 3,
                // the parameter would be sent as the text "3", and SQL Server would convert it
                // when comparing against the column.
                cmdTable.Parameters.AddWithValue("@EVRAKSERI", "" + txtEvrakSeri.Text);
                cmdTable.Parameters.AddWithValue("@EVRAKSIRA", "" + txtEvrakSira.Text);
                // evrakTipimiz and alisSatisTipi are fields of this form, not arguments of this
                // method. Their values at call time decide which STOKHAR2 rows are copied.
                cmdTable.Parameters.AddWithValue("@EVRAKTIPI", "" + evrakTipimiz);
                cmdTable.Parameters.AddWithValue("@TIPI", "" + alisSatisTipi);
                // The reader keeps con3 busy until dr.Close after the loop. That is why every
                // insert below goes through a separate connection, con4, rather than con3.
                SqlDataReader dr = cmdTable.ExecuteReader();

                // con4 is opened once, before the loop, and is shared by every adapter created for
                // the main and iskonto lines of every source row. It is closed after the loop
                // finishes.
                SqlConnection con4 = new SqlConnection(frmGiris.ulasilacakBaglantiSorgusuLogo);
                con4.Open();
                // The loop makes one pass per matching STOKHAR2 row. If the query returns no rows,
                // nothing is inserted and control goes straight to closing the reader and both
                // connections. Within a pass the order is fixed: main line first, then iskonto 1,
                // 2, 3 and 4, each saved before the next is built.
                while (dr.Read() == true)
                {
                    // STOKKODU from the source row is turned into stockRefID. That value is
                    // written to STOCKREF on the main line and, together with invoiceRef, is the
                    // key for the PARENTLNREF lookups.
                    int stockRefID = mob.stockRefBul(dr["STOKKODU"].ToString());
                    // This first lookup runs before the main line has been stored. The main line
                    // itself is written with PARENTLNREF 0. The value the iskonto lines receive
                    // comes from a second call with the same arguments, made right after the main
                    // line is saved.
                    int PARENTLNREF = mob.siparisSatiriDahaOnceKaydedilmismiStline(invoiceRef.ToString(), stockRefID.ToString());

                    // sql4 selects from the STLINE table with the condition 1=0, so it yields the
                    // table's columns and never any rows. A fresh adapter on con4 is created for
                    // each line, so each insert works on its own empty DataSet.
                    SqlDataAdapter da4 = new SqlDataAdapter(sql4, con4);

                    // "STOKHAR2" is only the DataSet's own name. The table inside it takes the
                    // STLINE name, and the code looks it up under that same concatenated name.
                    DataSet dsMqOrders = new DataSet("STOKHAR2");
                    // FillSchema copies column names, types and key, read-only and auto-increment
                    // information from the server. Fill then adds no rows because of the 1=0
                    // condition. Every column assigned below must exist in that schema, otherwise
                    // the DataRow indexer throws before anything is sent.
                    da4.FillSchema(dsMqOrders, SchemaType.Source, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                    da4.Fill(dsMqOrders, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");

                    // dtOrders starts empty and receives exactly one row, the main line, before it
                    // is pushed to the server.
                    DataTable dtOrders = dsMqOrders.Tables[frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE"];

                    /**************************************** Ticari satiri *************/
                    DataRow drOrders = dtOrders.NewRow();

                    // STOCKREF is set only on the main line; the iskonto lines store 0. LINETYPE
                    // is 0 here and 2 on the iskonto lines, which is how the two kinds of row
                    // differ in the table.
                    drOrders["STOCKREF"] = stockRefID;
                    // PREVLINEREF, PREVLINENO and DETLINE are 0 on every line this method writes.
                    // Most of the long run of constant assignments below is identical across the
                    // five kinds of line. Only the columns commented on differ.
                    drOrders["LINETYPE"] = 0;
                    drOrders["PREVLINEREF"] = 0;
                    drOrders["PREVLINENO"] = 0;
                    drOrders["DETLINE"] = 0;
                    // The same trCode goes to TRCODE on every row inserted for the document, main
                    // and iskonto lines alike.
                    drOrders["TRCODE"] = trCode;
                    // The custom format keeps only the date part of TARIH and writes a fixed
                    // midnight time. A TARIH holding any time of day therefore becomes that day at
                    // 00:00:00.000, as text the DataTable converts to the DATE_ column type. The
                    // yyyy, MM and dd parts apply only when TARIH is a DateTime, and the ':' is
                    // the current culture's time separator.
                    drOrders["DATE_"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", dr["TARIH"]);
                    // FTIME gets the zaman argument unchanged on every line, so the caller alone
                    // decides its value and its format.
                    drOrders["FTIME"] = zaman;
                    drOrders["GLOBTRANS"] = 0;
                    drOrders["CALCTYPE"] = 0;
                    drOrders["PRODORDERREF"] = 0;
                    drOrders["SOURCETYPE"] = 0;
                    // DEPOKODU fills both SOURCEINDEX and SOURCECOSTGRP on every line. It is
                    // passed as text, and the DataTable converts it to the column type; a value
                    // that cannot be converted throws before the row is added.
                    drOrders["SOURCEINDEX"] = dr["DEPOKODU"].ToString();
                    drOrders["SOURCECOSTGRP"] = dr["DEPOKODU"].ToString();
                    drOrders["SOURCEWSREF"] = 0;
                    drOrders["SOURCEPOLNREF"] = 0;
                    drOrders["DESTTYPE"] = 0;
                    drOrders["DESTINDEX"] = 0;
                    drOrders["DESTCOSTGRP"] = 0;
                    drOrders["DESTWSREF"] = 0;
                    drOrders["DESTPOLNREF"] = 0;
                    drOrders["FACTORYNR"] = 0;
                    // stlineIoCode goes to IOCODE here and on the first iskonto line only. The
                    // second, third and fourth iskonto lines write 0 instead.
                    drOrders["IOCODE"] = stlineIoCode;
                    // irsaliyeRef is written as STFICHEREF on the main line and the first iskonto
                    // line. The other iskonto lines store 0, leaving them tied to the document
                    // only through INVOICEREF.
                    drOrders["STFICHEREF"] = irsaliyeRef;
                    // STFICHELNNO and INVOICELNNO are both looked up by invoiceRef alone, before
                    // this row is stored, but through two different calls.
                    // LogoSatirNoBulSTFICHEREF supplies the slip line number here.
                    // LogoSatirNoBulSTLINE supplies INVOICELNNO below, and the iskonto lines use
                    // it for both numbers.
                    drOrders["STFICHELNNO"] = mob.LogoSatirNoBulSTFICHEREF(invoiceRef);
                    drOrders["INVOICEREF"] = invoiceRef;
                    drOrders["INVOICELNNO"] = mob.LogoSatirNoBulSTLINE(invoiceRef);
                    // CLIENTREF is already a string, so ToString returns the same text. The
                    // DataTable converts it to the CLIENTREF column type when the value is
                    // assigned.
                    drOrders["CLIENTREF"] = CLIENTREF.ToString();
                    //siparişe bağlı ise aşağıdakileri yap
                    int BAGLISIPARISID = 0;
                    // Both values start at 0, which the > 0 tests below treat as no
                    // BAGLISIPARISID. In that case 0 is what ORDTRANSREF and ORDFICHEREF receive.
                    int ORDFICHEREF = 0;

                    try
                    {
                       // The id is read as text and parsed. A DBNull gives an empty string, and
                       // text such as "12.0" or "abc" makes int.Parse throw, so the catch falls
                       // back to 0. Negative text such as "-5" parses to -5. It then fails both >
                       // 0 tests, skipping the lookups, but is still written to ORDTRANSREF.
                       BAGLISIPARISID = int.Parse(dr["BAGLISIPARISID"].ToString());
                    }
                    catch
                    {
                        // The bare catch absorbs every parse failure, so an empty or malformed
                        // BAGLISIPARISID behaves exactly like a row with the value 0.
                        BAGLISIPARISID = 0;
                    }

                    #region "siparise bagli ise aç"
                    // Only a positive id triggers the ORDFICHEREFBUL lookup, whose result is
                    // written to ORDFICHEREF. For any other value ORDFICHEREF stays 0.
                    if (BAGLISIPARISID > 0)
                    {
                        ORDFICHEREF = mob.ORDFICHEREFBUL(BAGLISIPARISID.ToString());
                    }
                    #endregion

                    #region "siparisin teslim gecmişini aç"
                    // The variable is declared without a value. The compiler accepts this because
                    // it is read only inside the same if block that assigns it.
                    float evrakTeslimMiktari;
                    // The same > 0 test as above guards this step, so rows without a positive
                    // BAGLISIPARISID never reach SiparisTeslimMiktarGuncelle.
                    if (BAGLISIPARISID > 0)
                    {
                        // The quantity for this STOKKODU comes from okutulanUrunEvraktaKactaneVar
                        // on this form, as a float.
                        evrakTeslimMiktari = okutulanUrunEvraktaKactaneVar(dr["STOKKODU"].ToString());
                        // The update runs before the main line is inserted. Nothing in this method
                        // reverses it if a later insert or parse throws.
                        mob.SiparisTeslimMiktarGuncelle(BAGLISIPARISID, evrakTeslimMiktari);
                    }                    
                    #endregion


                    // ORDTRANSREF receives the parsed BAGLISIPARISID as it stands. All four
                    // iskonto lines store 0 here and in ORDFICHEREF.
                    drOrders["ORDTRANSREF"] = BAGLISIPARISID;
                    drOrders["ORDFICHEREF"] = ORDFICHEREF;
                    drOrders["CENTERREF"] = 0;
                    // These three locals are 0 here and are set back to 0 before each iskonto
                    // line. As a result ACCOUNTREF, VATACCREF and VATCENTERREF are 0 on every row
                    // this method inserts.
                    int ACCOUNTREF = 0;
                    int VATACCREF = 0;
                    int VATCENTERREF = 0;
                    drOrders["ACCOUNTREF"] = ACCOUNTREF;
                    drOrders["VATACCREF"] = VATACCREF;
                    drOrders["VATCENTERREF"] = VATCENTERREF;
                    drOrders["PRACCREF"] = 0;
                    drOrders["PRCENTERREF"] = 0;
                    drOrders["PRVATACCREF"] = 0;
                    drOrders["PRVATCENREF"] = 0;
                    drOrders["PROMREF"] = 0;
                    // PAYDEFREF is looked up from CLIENTREF for the main line only; every iskonto
                    // line writes 0.
                    drOrders["PAYDEFREF"] = mob.odemeVadesiBul(CLIENTREF.ToString());
                    // OZELKOD fills SPECODE on every line. It is also the input to kampanyaREFBul
                    // further down.
                    drOrders["SPECODE"] = dr["OZELKOD"].ToString();
                    drOrders["DELVRYCODE"] = "";
                    // MIKTAR and FIYAT are passed as text and converted by the DataTable to the
                    // AMOUNT and PRICE column types. PRPRICE repeats FIYAT a few lines below.
                    drOrders["AMOUNT"] = dr["MIKTAR"].ToString();
                    drOrders["PRICE"] = dr["FIYAT"].ToString();   
                    // ARATOPLAM is written to TOTAL here and again to VATMATRAH and LINENET. On
                    // the main line all three columns hold the same value.
                    drOrders["TOTAL"] = dr["ARATOPLAM"].ToString();
                    // PRCURR is the fixed value 160 on this line and on every iskonto line.
                    // TRCURR, TRRATE and REPORTRATE stay 0 everywhere.
                    drOrders["PRCURR"] = 160;
                    drOrders["PRPRICE"] = dr["FIYAT"].ToString();
                    drOrders["TRCURR"] = 0;
                    drOrders["TRRATE"] = 0;
                    drOrders["REPORTRATE"] = 0;
                    // DISTCOST and DISTDISC both get ISKONTOTOPLAMI. Each iskonto line instead
                    // carries its own ISKONTOnTUTAR value in TOTAL and leaves these two columns at
                    // 0.
                    drOrders["DISTCOST"] = dr["ISKONTOTOPLAMI"].ToString();
                    drOrders["DISTDISC"] = dr["ISKONTOTOPLAMI"].ToString();
                    drOrders["DISTEXP"] = 0;
                    drOrders["DISTPROM"] = 0;
                    drOrders["DISCPER"] = 0;
                    drOrders["LINEEXP"] = "";
                    // The unit set reference must be found first, because stokUOMREFBUL takes it
                    // as its input. Both results are kept as strings and written to USREF and
                    // UOMREF. The iskonto lines store 0 in both.
                    string USREF = mob.stokUNITSETREFBul(stockRefID);
                    string UOMREF = mob.stokUOMREFBUL(USREF);
                    drOrders["UOMREF"] = UOMREF;
                    drOrders["USREF"] = USREF;
                    // UINFO1 and UINFO2 are 1 only on the main line. The iskonto lines leave every
                    // UINFO column at 0.
                    drOrders["UINFO1"] = 1;
                    drOrders["UINFO2"] = 1;
                    drOrders["UINFO3"] = 0;
                    drOrders["UINFO4"] = 0;
                    drOrders["UINFO5"] = 0;
                    drOrders["UINFO6"] = 0;
                    drOrders["UINFO7"] = 0;
                    drOrders["UINFO8"] = 0;
                    drOrders["PLNAMOUNT"] = 0;
                    drOrders["VATINC"] = 0;
                    // VAT and VATAMNT come straight from KDVORANI and KDVTOPLAMI, with VATINC
                    // fixed at 0. The iskonto lines write 0 to all of these.
                    drOrders["VAT"] = dr["KDVORANI"].ToString();
                    drOrders["VATAMNT"] = dr["KDVTOPLAMI"].ToString();
                    drOrders["VATMATRAH"] =  dr["ARATOPLAM"].ToString();

                    drOrders["BILLEDITEM"] = 0;
                    drOrders["BILLED"] = 0;
                    drOrders["CPSTFLAG"] = 0;
                    drOrders["RETCOSTTYPE"] = 0;
                    drOrders["SOURCELINK"] = 0;
                    drOrders["RETCOST"] = 0;
                    drOrders["RETCOSTCURR"] = 0;
                    drOrders["OUTCOST"] = 0;
                    drOrders["OUTCOSTCURR"] = 0;
                    drOrders["RETAMOUNT"] = 0;
                    drOrders["FAREGREF"] = 0;
                    drOrders["FAATTRIB"] = 0;
                    drOrders["CANCELLED"] = 0;
                    // LINENET is the third column to receive ARATOPLAM on this line. On the
                    // iskonto lines LINENET is 0.
                    drOrders["LINENET"] = dr["ARATOPLAM"].ToString();
                    drOrders["DISTADDEXP"] = 0;
                    drOrders["FADACCREF"] = 0;
                    drOrders["FADCENTERREF"] = 0;
                    drOrders["FARACCREF"] = 0;
                    drOrders["FARCENTERREF"] = 0;
                    drOrders["DIFFPRICE"] = 0;
                    drOrders["DIFFPRCOST"] = 0;
                    drOrders["DECPRDIFF"] = 0;
                    drOrders["LPRODSTAT"] = 0;
                    drOrders["PRDEXPTOTAL"] = 0;
                    drOrders["DIFFREPPRICE"] = 0;
                    drOrders["DIFFPRCRCOST"] = 0;
                    // SALESMANREF is looked up from PLASIYERKODU and frmGiris.firmNr. Each iskonto
                    // line repeats the same call with the same arguments.
                    drOrders["SALESMANREF"] = mob.salesManRefBul(dr["PLASIYERKODU"].ToString(),frmGiris.firmNr);
                    drOrders["FAPLACCREF"] = 0;
                    drOrders["FAPLCENTERREF"] = 0;
                    drOrders["OUTPUTIDCODE"] = "";
                    drOrders["DREF"] = 0;
                    drOrders["COSTRATE"] = 0;
                    drOrders["XPRICEUPD"] = 0;
                    drOrders["XPRICE"] = 0;
                    drOrders["XREPRATE"] = 0;
                    drOrders["DISTCOEF"] = 0;
                    drOrders["TRANSQCOK"] = 0;
                    // SITEID 1 and RECSTATUS 2 are fixed, and every kind of line written here
                    // repeats them.
                    drOrders["SITEID"] = 1;
                    drOrders["RECSTATUS"] = 2;
                    drOrders["ORGLOGICREF"] = 0;
                    drOrders["WFSTATUS"] = 0;
                    drOrders["POLINEREF"] = 0;
                    drOrders["PLNSTTRANSREF"] = 0;
                    drOrders["NETDISCFLAG"] = 0;
                    drOrders["NETDISCPERC"] = 0;
                    drOrders["NETDISCAMNT"] = 0;
                    drOrders["VATCALCDIFF"] = 0;
                    drOrders["CONDITIONREF"] = 0;
                    drOrders["DISTORDERREF"] = 0;
                    drOrders["DISTORDLINEREF"] = 0;
                    string kampanyaRefID = mob.kampanyaREFBul(dr["OZELKOD"].ToString());
                    // The kampanyaREFBul result and the fallback "0" are passed to
                    // clsDiger.degerBosIse, and its result becomes CAMPAIGNREFS1. CAMPAIGNREFS2 to
                    // CAMPAIGNREFS5 stay 0.
                    drOrders["CAMPAIGNREFS1"] = clsDiger.degerBosIse(kampanyaRefID,"0");
                    drOrders["CAMPAIGNREFS2"] = 0;
                    drOrders["CAMPAIGNREFS3"] = 0;
                    drOrders["CAMPAIGNREFS4"] = 0;
                    drOrders["CAMPAIGNREFS5"] = 0;
                    drOrders["POINTCAMPREF"] = 0;
                    drOrders["CAMPPOINT"] = 0;
                    drOrders["PROMCLASITEMREF"] = 0; 
                    drOrders["CMPGLINEREF"] = 0;
                    drOrders["PLNSTTRANSPERNR"] = 0;
                    drOrders["PORDCLSPLNAMNT"] = 0;
                    drOrders["VENDCOMM"] = 0;
                    drOrders["PREVIOUSOUTCOST"] = 0;
                    drOrders["COSTOFSALEACCREF"] = 0;
                    drOrders["PURCHACCREF"] = 0;
                    drOrders["COSTOFSALECNTREF"] = 0;
                    drOrders["PURCHCENTREF"] = 0;
                    drOrders["PREVOUTCOSTCURR"] = 0;
                    drOrders["ABVATAMOUNT"] = 0;
                    drOrders["ABVATSTATUS"] = 0;
                    drOrders["PRRATE"] = 0;
                    drOrders["ADDTAXRATE"] = 0;
                    drOrders["ADDTAXCONVFACT"] = 0;
                    drOrders["ADDTAXAMOUNT"] = 0;
                    drOrders["ADDTAXPRCOST"] = 0;
                    drOrders["ADDTAXRETCOST"] = 0;
                    drOrders["ADDTAXRETCOSTCURR"] = 0;
                    drOrders["GROSSUINFO1"] = 0;
                    drOrders["GROSSUINFO2"] = 0;
                    drOrders["ADDTAXPRCOSTCURR"] = 0;
                    drOrders["ADDTAXACCREF"] = 0;
                    drOrders["ADDTAXCENTERREF"] = 0;
                    drOrders["ADDTAXAMNTISUPD"] = 0;
                    drOrders["INFIDX"] = 0;
                    drOrders["ADDTAXCOSACCREF"] = 0;
                    drOrders["ADDTAXCOSCNTREF"] = 0;
                    drOrders["PREVIOUSATAXPRCOST"] = 0;
                    drOrders["PREVATAXPRCOSTCURR"] = 0;
                    drOrders["PRDORDTOTCOEF"] = 0;
                    drOrders["DEMPEGGEDAMNT"] = 0;
                    drOrders["STDUNITCOST"] = 0;
                    drOrders["STDRPUNITCOST"] = 0;
                    drOrders["COSTDIFFACCREF"] = 0;
                    drOrders["COSTDIFFCENREF"] = 0;
                    drOrders["TEXTINC"] = 0;
                    drOrders["ADDTAXDISCAMOUNT"] = 0;
                    drOrders["ORGLOGOID"] = "";
                    drOrders["EXIMFICHENO"] = "";
                    drOrders["EXIMFCTYPE"] = 0;
                    drOrders["TRANSEXPLINE"] = 0;
                    drOrders["INSEXPLINE"] = 0;
                    drOrders["EXIMWHFCREF"] = 0;
                    drOrders["EXIMWHLNREF"] = 0;
                    drOrders["EXIMFILEREF"] = 0;
                    drOrders["EXIMPROCNR"] = 0;
                    drOrders["EISRVDSTTYP"] = 0;
                    drOrders["MAINSTLNREF"] = 0;
                    drOrders["MADEOFSHRED"] = 0;
                    drOrders["FROMORDWITHPAY"] = 0;
                    drOrders["PROJECTREF"] = 0;
                    drOrders["STATUS"] = 0;
                    drOrders["CMPGLINEREFS1"] = 0;
                    drOrders["CAMPPOINTS4"] = 0;
                    drOrders["CAMPPOINTS3"] = 0;
                    drOrders["CMPGLINEREFS4"] = 0;
                    drOrders["CMPGLINEREFS3"] = 0;
                    drOrders["CMPGLINEREFS2"] = 0;
                    drOrders["CAMPPOINTS2"] = 0;
                    drOrders["POINTCAMPREFS2"] = 0;
                    drOrders["POINTCAMPREFS1"] = 0;
                    drOrders["DORESERVE"] = 0;
                    drOrders["CAMPPOINTS1"] = 0;
                    drOrders["POINTCAMPREFS4"] = 0;
                    drOrders["POINTCAMPREFS3"] = 0;
                    drOrders["PRCLISTREF"] = 0;
                    drOrders["PORDSYMOUTLN"] = 0;
                    drOrders["REFLVATOTHACCREF"] = 0;
                    // The main line is stored with PARENTLNREF 0. Only iskonto lines point to a
                    // parent, using the value found after this row is saved.
                    drOrders["PARENTLNREF"] = 0;
                    drOrders["OUTREMCOSTCURR"] = 0;
                    drOrders["REFLVATACCREF"] = 0;
                    // AFFECTRISK is 1 on this line and on the second, third and fourth iskonto
                    // lines, and 0 on the first iskonto line.
                    drOrders["AFFECTRISK"] = 1;
                    drOrders["REFLACCREF"] = 0;
                    drOrders["REFLOTHACCREF"] = 0;
                    drOrders["INEFFECTIVECOST"] = 0;
                    drOrders["ADDTAXVATMATRAH"] = 0;
                    drOrders["OUTREMCOST"] = 0;
                    drOrders["YEAR_"] = 0;
                    drOrders["EXADDTAXRATE"] = 0;
                    drOrders["OTHRADDTAXCREF"] = 0;
                    drOrders["MONTH_"] = 0;
                    drOrders["EXADDTAXCREF"] = 0;
                    drOrders["EXADDTAXAREF"] = 0;
                    drOrders["EXADDTAXCONVF"] = 0;
                    drOrders["OTHRADDTAXAREF"] = 0;
                    drOrders["VARIANTREF"] = 0;
                    drOrders["EXIMTYPE"] = 0;
                    drOrders["OUTREMAMNT"] = 0;
                    drOrders["CANDEDUCT"] = 0;
                    drOrders["EIDISTFLNNR"] = 0;
                    drOrders["EXADDTAXAMNT"] = 0;
                    drOrders["AFFECTCOLLATRL"] = 0;
                    drOrders["ALTPROMFLAG"] = 0;
                    // Every inserted row gets a newly generated GUID, formatted as hyphenated hex
                    // text with the letters upper-cased. No two rows from one call share a value.
                    drOrders["GUID"] = System.Guid.NewGuid().ToString().ToUpper();
                    drOrders["OFFTRANSREF"] = 0;
                    drOrders["OFFERREF"] = 0;
                    drOrders["CAMPPAYDEFREF"] = 0;
                    // FAREGBINDDATE uses the same midnight format as DATE_. Among the iskonto
                    // lines only the second also sets it; the others leave the column at its
                    // DataRow default.
                    drOrders["FAREGBINDDATE"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", dr["TARIH"]);
                    drOrders["RELTRANSLNREF"] = 0;
                    drOrders["FROMTRANSFER"] = 0;
                    drOrders["COSTDISTPRICE"] = 0;
                    drOrders["COSTDISTREPPRICE"] = 0;
                    drOrders["DIFFPRICEUFRS"] = 0;
                    drOrders["DIFFREPPRICEUFRS"] = 0;
                    drOrders["OUTCOSTUFRS"] = 0;
                    drOrders["OUTCOSTCURRUFRS"] = 0;
                    drOrders["DIFFPRCOSTUFRS"] = 0;
                    drOrders["DIFFPRCRCOSTUFRS"] = 0;
                    drOrders["RETCOSTUFRS"] = 0;
                    drOrders["RETCOSTCURRUFRS"] = 0;
                    drOrders["OUTREMCOSTUFRS"] = 0;
                    drOrders["OUTREMCOSTCURRUFRS"] = 0;
                    drOrders["INFIDXUFRS"] = 0;
                    drOrders["ADJPRICEUFRS"] = 0;
                    drOrders["ADJREPPRICEUFRS"] = 0;
                    drOrders["ADJPRCOSTUFRS"] = 0;
                    drOrders["COSTDISTPRICEUFRS"] = 0;
                    drOrders["COSTDISTREPPRICEUFRS"] = 0;
                    drOrders["PURCHACCREFUFRS"] = 0;
                    drOrders["PURCHCENTREFUFRS"] = 0;
                    drOrders["COSACCREFUFRS"] = 0;
                    drOrders["PROUTCOSTUFRSDIFF"] = 0;
                    drOrders["PROUTCOSTCRUFRSDIFF"] = 0;
                    drOrders["UNDERDEDUCTLIMIT"] = 0;
                    drOrders["GLOBALID"] = "";
                    // DEDUCTIONPART1 and DEDUCTIONPART2 are fixed at 2 and 3 here and on the
                    // second, third and fourth iskonto lines. The first iskonto line writes 0 to
                    // both.
                    drOrders["DEDUCTIONPART1"] = 2;
                    drOrders["DEDUCTIONPART2"] = 3;
                    drOrders["SPECODE2"] = "";
                    drOrders["VATEXCEPTREASON"] = "";
                    drOrders["PLNUNRSRVAMOUNT"] = 0;
                    drOrders["PORDCLSPLNUNRSRVAMNT"] = 0;
                    drOrders["LPRODRSRVSTAT"] = 0;
                    drOrders["FALINKTYPE"] = 0;
                    drOrders["DEDUCTCODE"] = "";
                    drOrders["UPDTHISLINE"] = 0;
                    drOrders["VATEXCEPTCODE"] = "";
                    drOrders["PORDERFICHENO"] = "";
                    drOrders["QPRODFCREF"] = 0;
                    drOrders["RELTRANSFCREF"] = 0;
                    drOrders["ATAXEXCEPTREASON"] = "";
                    drOrders["ATAXEXCEPTCODE"] = "";
                    drOrders["PRODORDERTYP"] = 0;
                    drOrders["SUBCONTORDERREF"] = 0;

                    // Adding the row marks it as Added, the state that the adapter's Update turns
                    // into an INSERT.
                    dtOrders.Rows.Add(drOrders);

                    // Creating the builder attaches it to da4, so the Update below uses an INSERT
                    // generated from the adapter's SELECT. Auto-increment, row-version and
                    // read-only columns are left out of that statement and filled by the server.
                    SqlCommandBuilder cbBuilder = new SqlCommandBuilder(da4);
                    // The main line is stored here, before any iskonto line is built. The
                    // PARENTLNREF lookup that follows therefore searches a table that already
                    // holds this row. No transaction is opened in this method, so each Update
                    // commits on its own.
                    da4.Update(dsMqOrders, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");

                    /**************************************** iskonto 1 *************/
                    PARENTLNREF = mob.siparisSatiriDahaOnceKaydedilmismiStline(invoiceRef.ToString(), stockRefID.ToString());
                    // The first iskonto line is written only when ISKONTO1 parses above zero. For
                    // example, "0" skips it, while "5" writes a line with DISCPER 5 and
                    // ISKONTO1TUTAR in TOTAL. float.Parse follows the current culture's number
                    // format. An empty or non-numeric value throws a FormatException that the
                    // SqlException handler does not catch. PARENTLNREF was refreshed just above
                    // this test.
                    if (float.Parse(dr["ISKONTO1"].ToString()) > 0)
                    {
                        // The same pattern as the main line applies: a new adapter on con4, an
                        // empty table from the zero-row query, one new row and a generated INSERT.
                        SqlDataAdapter da1 = new SqlDataAdapter(sql4, con4);

                        DataSet ds1 = new DataSet("STOKHAR2");
                        da1.FillSchema(ds1, SchemaType.Source, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                        da1.Fill(ds1, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");

                        DataTable dt1 = ds1.Tables[frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE"];

                        DataRow dr1 = dt1.NewRow();

                        // STOCKREF 0 with LINETYPE 2 sets this row apart from the main line. Its
                        // connection to that line is kept only through PARENTLNREF.
                        dr1["STOCKREF"] = 0;
                        dr1["LINETYPE"] = 2;
                        dr1["PREVLINEREF"] = 0;
                        dr1["PREVLINENO"] = 0;
                        dr1["DETLINE"] = 0;
                        dr1["TRCODE"] = trCode;
                        dr1["DATE_"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", dr["TARIH"]);
                        dr1["FTIME"] = zaman;
                        dr1["GLOBTRANS"] = 0;
                        dr1["CALCTYPE"] = 0;
                        dr1["PRODORDERREF"] = 0;
                        dr1["SOURCETYPE"] = 0;
                        dr1["SOURCEINDEX"] = dr["DEPOKODU"].ToString();
                        dr1["SOURCECOSTGRP"] = dr["DEPOKODU"].ToString();
                        dr1["SOURCEWSREF"] = 0;
                        dr1["SOURCEPOLNREF"] = 0;
                        dr1["DESTTYPE"] = 0;
                        dr1["DESTINDEX"] = 0;
                        dr1["DESTCOSTGRP"] = 0;
                        dr1["DESTWSREF"] = 0;
                        dr1["DESTPOLNREF"] = 0;
                        dr1["FACTORYNR"] = 0;
                        // Of the four iskonto lines, only this first one repeats the main line's
                        // IOCODE and STFICHEREF.
                        dr1["IOCODE"] = stlineIoCode;
                        dr1["STFICHEREF"] = irsaliyeRef;
                        // Both line numbers here come from LogoSatirNoBulSTLINE(invoiceRef),
                        // called after the main line was stored. The main line took its
                        // STFICHELNNO from LogoSatirNoBulSTFICHEREF instead.
                        dr1["STFICHELNNO"] = mob.LogoSatirNoBulSTLINE(invoiceRef);
                        dr1["INVOICEREF"] = invoiceRef;
                        dr1["INVOICELNNO"] = mob.LogoSatirNoBulSTLINE(invoiceRef);
                        dr1["CLIENTREF"] = CLIENTREF.ToString();
                        dr1["ORDTRANSREF"] = 0;
                        dr1["ORDFICHEREF"] = 0;
                        dr1["CENTERREF"] = 0;
                        ACCOUNTREF = 0;
                        VATACCREF = 0;
                        VATCENTERREF = 0;
                        dr1["ACCOUNTREF"] = ACCOUNTREF;
                        dr1["VATACCREF"] = VATACCREF;
                        dr1["VATCENTERREF"] = VATCENTERREF;
                        dr1["PRACCREF"] = 0;
                        dr1["PRCENTERREF"] = 0;
                        dr1["PRVATACCREF"] = 0;
                        dr1["PRVATCENREF"] = 0;
                        dr1["PROMREF"] = 0;
                        // PAYDEFREF, AMOUNT, PRICE and PRPRICE are 0 on an iskonto line. Only
                        // TOTAL and DISCPER take numbers from the source row.
                        dr1["PAYDEFREF"] = 0;
                        dr1["SPECODE"] = dr["OZELKOD"].ToString();
                        dr1["DELVRYCODE"] = "";
                        dr1["AMOUNT"] = 0;
                        dr1["PRICE"] = 0;
                        // TOTAL takes ISKONTO1TUTAR and DISCPER takes ISKONTO1, the value that
                        // passed the > 0 test. Both are passed as text and converted to the column
                        // types.
                        dr1["TOTAL"] = dr["ISKONTO1TUTAR"].ToString();
                        dr1["PRCURR"] = 160;
                        dr1["PRPRICE"] = 0;
                        dr1["TRCURR"] = 0;
                        dr1["TRRATE"] = 0;
                        dr1["REPORTRATE"] = 0;
                        dr1["DISTCOST"] = 0;
                        dr1["DISTDISC"] = 0;
                        dr1["DISTEXP"] = 0;
                        dr1["DISTPROM"] = 0;
                        dr1["DISCPER"] = dr["ISKONTO1"].ToString();
                        dr1["LINEEXP"] = "";
                        dr1["UOMREF"] = 0;
                        dr1["USREF"] = 0;
                        dr1["UINFO1"] = 0;
                        dr1["UINFO2"] = 0;
                        dr1["UINFO3"] = 0;
                        dr1["UINFO4"] = 0;
                        dr1["UINFO5"] = 0;
                        dr1["UINFO6"] = 0;
                        dr1["UINFO7"] = 0;
                        dr1["UINFO8"] = 0;
                        dr1["PLNAMOUNT"] = 0;
                        dr1["VATINC"] = 0;
                        // VAT, VATAMNT and VATMATRAH are 0 on every iskonto line, unlike the main
                        // line, which copies KDVORANI, KDVTOPLAMI and ARATOPLAM.
                        dr1["VAT"] = 0;
                        dr1["VATAMNT"] = 0;
                        dr1["VATMATRAH"] = 0;
                        dr1["BILLEDITEM"] = 0;
                        dr1["BILLED"] = 0;
                        dr1["CPSTFLAG"] = 0;
                        dr1["RETCOSTTYPE"] = 0;
                        dr1["SOURCELINK"] = 0;
                        dr1["RETCOST"] = 0;
                        dr1["RETCOSTCURR"] = 0;
                        dr1["OUTCOST"] = 0;
                        dr1["OUTCOSTCURR"] = 0;
                        dr1["RETAMOUNT"] = 0;
                        dr1["FAREGREF"] = 0;
                        dr1["FAATTRIB"] = 0;
                        dr1["CANCELLED"] = 0;
                        dr1["LINENET"] = 0;
                        dr1["DISTADDEXP"] = 0;
                        dr1["FADACCREF"] = 0;
                        dr1["FADCENTERREF"] = 0;
                        dr1["FARACCREF"] = 0;
                        dr1["FARCENTERREF"] = 0;
                        dr1["DIFFPRICE"] = 0;
                        dr1["DIFFPRCOST"] = 0;
                        dr1["DECPRDIFF"] = 0;
                        dr1["LPRODSTAT"] = 0;
                        dr1["PRDEXPTOTAL"] = 0;
                        dr1["DIFFREPPRICE"] = 0;
                        dr1["DIFFPRCRCOST"] = 0;
                        // SALESMANREF is looked up again with the same PLASIYERKODU and firm
                        // number as for the main line.
                        dr1["SALESMANREF"] = mob.salesManRefBul(dr["PLASIYERKODU"].ToString(),frmGiris.firmNr);
                        dr1["FAPLACCREF"] = 0;
                        dr1["FAPLCENTERREF"] = 0;
                        dr1["OUTPUTIDCODE"] = "";
                        dr1["DREF"] = 0;
                        dr1["COSTRATE"] = 0;
                        dr1["XPRICEUPD"] = 0;
                        dr1["XPRICE"] = 0;
                        dr1["XREPRATE"] = 0;
                        dr1["DISTCOEF"] = 0;
                        dr1["TRANSQCOK"] = 0;
                        dr1["SITEID"] = 1;
                        dr1["RECSTATUS"] = 2;
                        dr1["ORGLOGICREF"] = 0;
                        dr1["WFSTATUS"] = 0;
                        dr1["POLINEREF"] = 0;
                        dr1["PLNSTTRANSREF"] = 0;
                        dr1["NETDISCFLAG"] = 0;
                        dr1["NETDISCPERC"] = 0;
                        dr1["NETDISCAMNT"] = 0;
                        dr1["VATCALCDIFF"] = 0;
                        dr1["CONDITIONREF"] = 0;
                        dr1["DISTORDERREF"] = 0;
                        dr1["DISTORDLINEREF"] = 0;
                        kampanyaRefID = mob.kampanyaREFBul(dr["OZELKOD"].ToString());
                        // As on the main line, CAMPAIGNREFS1 takes the clsDiger.degerBosIse result
                        // for the kampanyaREFBul lookup of OZELKOD.
                        dr1["CAMPAIGNREFS1"] = clsDiger.degerBosIse(kampanyaRefID,"0");
                        dr1["CAMPAIGNREFS2"] = 0;
                        dr1["CAMPAIGNREFS3"] = 0;
                        dr1["CAMPAIGNREFS4"] = 0;
                        dr1["CAMPAIGNREFS5"] = 0;
                        dr1["POINTCAMPREF"] = 0;
                        dr1["CAMPPOINT"] = 0;
                        dr1["PROMCLASITEMREF"] = 0;
                        dr1["CMPGLINEREF"] = 0;
                        dr1["PLNSTTRANSPERNR"] = 0;
                        dr1["PORDCLSPLNAMNT"] = 0;
                        dr1["VENDCOMM"] = 0;
                        dr1["PREVIOUSOUTCOST"] = 0;
                        dr1["COSTOFSALEACCREF"] = 0;
                        dr1["PURCHACCREF"] = 0;
                        dr1["COSTOFSALECNTREF"] = 0;
                        dr1["PURCHCENTREF"] = 0;
                        dr1["PREVOUTCOSTCURR"] = 0;
                        dr1["ABVATAMOUNT"] = 0;
                        dr1["ABVATSTATUS"] = 0;
                        dr1["PRRATE"] = 0;
                        dr1["ADDTAXRATE"] = 0;
                        dr1["ADDTAXCONVFACT"] = 0;
                        dr1["ADDTAXAMOUNT"] = 0;
                        dr1["ADDTAXPRCOST"] = 0;
                        dr1["ADDTAXRETCOST"] = 0;
                        dr1["ADDTAXRETCOSTCURR"] = 0;
                        dr1["GROSSUINFO1"] = 0;
                        dr1["GROSSUINFO2"] = 0;
                        dr1["ADDTAXPRCOSTCURR"] = 0;
                        dr1["ADDTAXACCREF"] = 0;
                        dr1["ADDTAXCENTERREF"] = 0;
                        dr1["ADDTAXAMNTISUPD"] = 0;
                        dr1["INFIDX"] = 0;
                        dr1["ADDTAXCOSACCREF"] = 0;
                        dr1["ADDTAXCOSCNTREF"] = 0;
                        dr1["PREVIOUSATAXPRCOST"] = 0;
                        dr1["PREVATAXPRCOSTCURR"] = 0;
                        dr1["PRDORDTOTCOEF"] = 0;
                        dr1["DEMPEGGEDAMNT"] = 0;
                        dr1["STDUNITCOST"] = 0;
                        dr1["STDRPUNITCOST"] = 0;
                        dr1["COSTDIFFACCREF"] = 0;
                        dr1["COSTDIFFCENREF"] = 0;
                        dr1["TEXTINC"] = 0;
                        dr1["ADDTAXDISCAMOUNT"] = 0;
                        dr1["ORGLOGOID"] = "";
                        dr1["EXIMFICHENO"] = "";
                        dr1["EXIMFCTYPE"] = 0;
                        dr1["TRANSEXPLINE"] = 0;
                        dr1["INSEXPLINE"] = 0;
                        dr1["EXIMWHFCREF"] = 0;
                        dr1["EXIMWHLNREF"] = 0;
                        dr1["EXIMFILEREF"] = 0;
                        dr1["EXIMPROCNR"] = 0;
                        dr1["EISRVDSTTYP"] = 0;
                        dr1["MAINSTLNREF"] = 0;
                        dr1["MADEOFSHRED"] = 0;
                        dr1["FROMORDWITHPAY"] = 0;
                        dr1["PROJECTREF"] = 0;
                        dr1["STATUS"] = 0;
                        dr1["CMPGLINEREFS1"] = 0;
                        dr1["CAMPPOINTS4"] = 0;
                        dr1["CAMPPOINTS3"] = 0;
                        dr1["CMPGLINEREFS4"] = 0;
                        dr1["CMPGLINEREFS3"] = 0;
                        dr1["CMPGLINEREFS2"] = 0;
                        dr1["CAMPPOINTS2"] = 0;
                        dr1["POINTCAMPREFS2"] = 0;
                        dr1["POINTCAMPREFS1"] = 0;
                        dr1["DORESERVE"] = 0;
                        dr1["CAMPPOINTS1"] = 0;
                        dr1["POINTCAMPREFS4"] = 0;
                        dr1["POINTCAMPREFS3"] = 0;
                        dr1["PRCLISTREF"] = 0;
                        dr1["PORDSYMOUTLN"] = 0;
                        dr1["REFLVATOTHACCREF"] = 0;
                        // PARENTLNREF holds the value looked up after the main line was saved.
                        // Every iskonto line of the same source row stores this same value.
                        dr1["PARENTLNREF"] = PARENTLNREF;
                        dr1["OUTREMCOSTCURR"] = 0;
                        dr1["REFLVATACCREF"] = 0;
                        // AFFECTRISK is 0 on this first iskonto line only; the main line and the
                        // other iskonto lines use 1.
                        dr1["AFFECTRISK"] = 0;
                        dr1["REFLACCREF"] = 0;
                        dr1["REFLOTHACCREF"] = 0;
                        dr1["INEFFECTIVECOST"] = 0;
                        dr1["ADDTAXVATMATRAH"] = 0;
                        dr1["OUTREMCOST"] = 0;
                        dr1["YEAR_"] = 0;
                        dr1["EXADDTAXRATE"] = 0;
                        dr1["OTHRADDTAXCREF"] = 0;
                        dr1["MONTH_"] = 0;
                        dr1["EXADDTAXCREF"] = 0;
                        dr1["EXADDTAXAREF"] = 0;
                        dr1["EXADDTAXCONVF"] = 0;
                        dr1["OTHRADDTAXAREF"] = 0;
                        dr1["VARIANTREF"] = 0;
                        dr1["EXIMTYPE"] = 0;
                        dr1["OUTREMAMNT"] = 0;
                        dr1["CANDEDUCT"] = 0;
                        dr1["EIDISTFLNNR"] = 0;
                        dr1["EXADDTAXAMNT"] = 0;
                        dr1["AFFECTCOLLATRL"] = 0;
                        dr1["ALTPROMFLAG"] = 0;
                        // The GUID is generated anew, so this row never shares a GUID with its
                        // main line.
                        dr1["GUID"] = System.Guid.NewGuid().ToString().ToUpper();
                        dr1["OFFTRANSREF"] = 0;
                        dr1["OFFERREF"] = 0;
                        dr1["CAMPPAYDEFREF"] = 0;
                        dr1["RELTRANSLNREF"] = 0;
                        dr1["FROMTRANSFER"] = 0;
                        dr1["COSTDISTPRICE"] = 0;
                        dr1["COSTDISTREPPRICE"] = 0;
                        dr1["DIFFPRICEUFRS"] = 0;
                        dr1["DIFFREPPRICEUFRS"] = 0;
                        dr1["OUTCOSTUFRS"] = 0;
                        dr1["OUTCOSTCURRUFRS"] = 0;
                        dr1["DIFFPRCOSTUFRS"] = 0;
                        dr1["DIFFPRCRCOSTUFRS"] = 0;
                        dr1["RETCOSTUFRS"] = 0;
                        dr1["RETCOSTCURRUFRS"] = 0;
                        dr1["OUTREMCOSTUFRS"] = 0;
                        dr1["OUTREMCOSTCURRUFRS"] = 0;
                        dr1["INFIDXUFRS"] = 0;
                        dr1["ADJPRICEUFRS"] = 0;
                        dr1["ADJREPPRICEUFRS"] = 0;
                        dr1["ADJPRCOSTUFRS"] = 0;
                        dr1["COSTDISTPRICEUFRS"] = 0;
                        dr1["COSTDISTREPPRICEUFRS"] = 0;
                        dr1["PURCHACCREFUFRS"] = 0;
                        dr1["PURCHCENTREFUFRS"] = 0;
                        dr1["COSACCREFUFRS"] = 0;
                        dr1["PROUTCOSTUFRSDIFF"] = 0;
                        dr1["PROUTCOSTCRUFRSDIFF"] = 0;
                        dr1["UNDERDEDUCTLIMIT"] = 0;
                        dr1["GLOBALID"] = "";
                        // DEDUCTIONPART1 and DEDUCTIONPART2 are 0 here, unlike the 2 and 3 written
                        // on the main line and the later iskonto lines.
                        dr1["DEDUCTIONPART1"] = 0;
                        dr1["DEDUCTIONPART2"] = 0;
                        dr1["SPECODE2"] = "";
                        dr1["VATEXCEPTREASON"] = "";
                        dr1["PLNUNRSRVAMOUNT"] = 0;
                        dr1["PORDCLSPLNUNRSRVAMNT"] = 0;
                        dr1["LPRODRSRVSTAT"] = 0;
                        dr1["FALINKTYPE"] = 0;
                        dr1["DEDUCTCODE"] = "";
                        dr1["UPDTHISLINE"] = 0;
                        dr1["VATEXCEPTCODE"] = "";
                        dr1["PORDERFICHENO"] = "";
                        dr1["QPRODFCREF"] = 0;
                        dr1["RELTRANSFCREF"] = 0;
                        dr1["ATAXEXCEPTREASON"] = "";
                        dr1["ATAXEXCEPTCODE"] = "";
                        dr1["PRODORDERTYP"] = 0;
                        dr1["SUBCONTORDERREF"] = 0;

                        // The row joins dt1, the empty table just built, so the Update below
                        // inserts exactly this one row.
                        dt1.Rows.Add(dr1);

                        // The builder is tied to da1 alone. Each line gets its own builder because
                        // each has its own adapter.
                        SqlCommandBuilder cbBuilder1 = new SqlCommandBuilder(da1);
                        // This line is committed at once. An exception on a later iskonto line
                        // leaves it in the table.
                        da1.Update(ds1, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                    }
                    /**************************************** iskonto 2 *************/
                    if (float.Parse(dr["ISKONTO2"].ToString()) > 0)
                    {
                        // The second iskonto line is built with its own adapter and DataSet when
                        // ISKONTO2 parses above zero. It shares the PARENTLNREF used by the first.
                        SqlDataAdapter da2 = new SqlDataAdapter(sql4, con4);

                        DataSet ds2 = new DataSet("STOKHAR2");
                        da2.FillSchema(ds2, SchemaType.Source, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                        da2.Fill(ds2, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");

                        DataTable dt2 = ds2.Tables[frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE"];

                        DataRow dr2 = dt2.NewRow();

                        dr2["STOCKREF"] = 0;
                        dr2["LINETYPE"] = 2;
                        dr2["PREVLINEREF"] = 0;
                        dr2["PREVLINENO"] = 0;
                        dr2["DETLINE"] = 0;
                        dr2["TRCODE"] = trCode;
                        dr2["DATE_"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", dr["TARIH"]);
                        dr2["FTIME"] = zaman;
                        dr2["GLOBTRANS"] = 0;
                        dr2["CALCTYPE"] = 0;
                        dr2["PRODORDERREF"] = 0;
                        dr2["SOURCETYPE"] = 0;
                        dr2["SOURCEINDEX"] = dr["DEPOKODU"].ToString();
                        dr2["SOURCECOSTGRP"] = dr["DEPOKODU"].ToString();
                        dr2["SOURCEWSREF"] = 0;
                        dr2["SOURCEPOLNREF"] = 0;
                        dr2["DESTTYPE"] = 0;
                        dr2["DESTINDEX"] = 0;
                        dr2["DESTCOSTGRP"] = 0;
                        dr2["DESTWSREF"] = 0;
                        dr2["DESTPOLNREF"] = 0;
                        dr2["FACTORYNR"] = 0;
                        // Unlike the first iskonto line, IOCODE, STFICHEREF and STFICHELNNO are 0
                        // here. Only INVOICEREF and INVOICELNNO link the row to the document.
                        dr2["IOCODE"] = 0;
                        dr2["STFICHEREF"] = 0;
                        dr2["STFICHELNNO"] = 0;
                        dr2["INVOICEREF"] = invoiceRef;
                        dr2["INVOICELNNO"] = mob.LogoSatirNoBulSTLINE(invoiceRef);
                        dr2["CLIENTREF"] = CLIENTREF.ToString();
                        dr2["ORDTRANSREF"] = 0;
                        dr2["ORDFICHEREF"] = 0;
                        dr2["CENTERREF"] = 0;
                        ACCOUNTREF = 0;
                        VATACCREF = 0;
                        VATCENTERREF = 0;
                        dr2["ACCOUNTREF"] = ACCOUNTREF;
                        dr2["VATACCREF"] = VATACCREF;
                        dr2["VATCENTERREF"] = VATCENTERREF;
                        dr2["PRACCREF"] = 0;
                        dr2["PRCENTERREF"] = 0;
                        dr2["PRVATACCREF"] = 0;
                        dr2["PRVATCENREF"] = 0;
                        dr2["PROMREF"] = 0;
                        dr2["PAYDEFREF"] = 0;
                        dr2["SPECODE"] = dr["OZELKOD"].ToString();
                        dr2["DELVRYCODE"] = "";
                        dr2["AMOUNT"] = 0;
                        dr2["PRICE"] = 0;
                        // TOTAL and DISCPER take ISKONTO2TUTAR and ISKONTO2, passed as text.
                        dr2["TOTAL"] = dr["ISKONTO2TUTAR"].ToString();
                        dr2["PRCURR"] = 160;
                        dr2["PRPRICE"] = 0;
                        dr2["TRCURR"] = 0;
                        dr2["TRRATE"] = 0;
                        dr2["REPORTRATE"] = 0;
                        dr2["DISTCOST"] = 0;
                        dr2["DISTDISC"] = 0;
                        dr2["DISTEXP"] = 0;
                        dr2["DISTPROM"] = 0;
                        dr2["DISCPER"] = dr["ISKONTO2"].ToString();
                        dr2["LINEEXP"] = "";
                        dr2["UOMREF"] = 0;
                        dr2["USREF"] = 0;
                        dr2["UINFO1"] = 0;
                        dr2["UINFO2"] = 0;
                        dr2["UINFO3"] = 0;
                        dr2["UINFO4"] = 0;
                        dr2["UINFO5"] = 0;
                        dr2["UINFO6"] = 0;
                        dr2["UINFO7"] = 0;
                        dr2["UINFO8"] = 0;
                        dr2["PLNAMOUNT"] = 0;
                        dr2["VATINC"] = 0;
                        dr2["VAT"] = 0;
                        dr2["VATAMNT"] = 0;
                        dr2["VATMATRAH"] = 0;
                        dr2["BILLEDITEM"] = 0;
                        dr2["BILLED"] = 0;
                        dr2["CPSTFLAG"] = 0;
                        dr2["RETCOSTTYPE"] = 0;
                        dr2["SOURCELINK"] = 0;
                        dr2["RETCOST"] = 0;
                        dr2["RETCOSTCURR"] = 0;
                        dr2["OUTCOST"] = 0;
                        dr2["OUTCOSTCURR"] = 0;
                        dr2["RETAMOUNT"] = 0;
                        dr2["FAREGREF"] = 0;
                        dr2["FAATTRIB"] = 0;
                        dr2["CANCELLED"] = 0;
                        dr2["LINENET"] = 0;
                        dr2["DISTADDEXP"] = 0;
                        dr2["FADACCREF"] = 0;
                        dr2["FADCENTERREF"] = 0;
                        dr2["FARACCREF"] = 0;
                        dr2["FARCENTERREF"] = 0;
                        dr2["DIFFPRICE"] = 0;
                        dr2["DIFFPRCOST"] = 0;
                        dr2["DECPRDIFF"] = 0;
                        dr2["LPRODSTAT"] = 0;
                        dr2["PRDEXPTOTAL"] = 0;
                        dr2["DIFFREPPRICE"] = 0;
                        dr2["DIFFPRCRCOST"] = 0;
                        dr2["SALESMANREF"] = mob.salesManRefBul(dr["PLASIYERKODU"].ToString(),frmGiris.firmNr);
                        dr2["FAPLACCREF"] = 0;
                        dr2["FAPLCENTERREF"] = 0;
                        dr2["OUTPUTIDCODE"] = "";
                        dr2["DREF"] = 0;
                        dr2["COSTRATE"] = 0;
                        dr2["XPRICEUPD"] = 0;
                        dr2["XPRICE"] = 0;
                        dr2["XREPRATE"] = 0;
                        dr2["DISTCOEF"] = 0;
                        dr2["TRANSQCOK"] = 0;
                        dr2["SITEID"] = 1;
                        dr2["RECSTATUS"] = 2;
                        dr2["ORGLOGICREF"] = 0;
                        dr2["WFSTATUS"] = 0;
                        dr2["POLINEREF"] = 0;
                        dr2["PLNSTTRANSREF"] = 0;
                        dr2["NETDISCFLAG"] = 0;
                        dr2["NETDISCPERC"] = 0;
                        dr2["NETDISCAMNT"] = 0;
                        dr2["VATCALCDIFF"] = 0;
                        dr2["CONDITIONREF"] = 0;
                        dr2["DISTORDERREF"] = 0;
                        dr2["DISTORDLINEREF"] = 0;
                        kampanyaRefID = mob.kampanyaREFBul(dr["OZELKOD"].ToString());
                        dr2["CAMPAIGNREFS1"] = 0;
                        dr2["CAMPAIGNREFS2"] = 0;
                        dr2["CAMPAIGNREFS3"] = 0;
                        dr2["CAMPAIGNREFS4"] = 0;
                        dr2["CAMPAIGNREFS5"] = 0;
                        dr2["POINTCAMPREF"] = 0;
                        dr2["CAMPPOINT"] = 0;
                        dr2["PROMCLASITEMREF"] = 0;
                        // CMPGLINEREF is 2 on the second and third iskonto lines. It is 0 on the
                        // main line and on the first and fourth iskonto lines.
                        dr2["CMPGLINEREF"] = 2;
                        dr2["PLNSTTRANSPERNR"] = 0;
                        dr2["PORDCLSPLNAMNT"] = 0;
                        dr2["VENDCOMM"] = 0;
                        dr2["PREVIOUSOUTCOST"] = 0;
                        dr2["COSTOFSALEACCREF"] = 0;
                        dr2["PURCHACCREF"] = 0;
                        dr2["COSTOFSALECNTREF"] = 0;
                        dr2["PURCHCENTREF"] = 0;
                        dr2["PREVOUTCOSTCURR"] = 0;
                        dr2["ABVATAMOUNT"] = 0;
                        dr2["ABVATSTATUS"] = 0;
                        dr2["PRRATE"] = 0;
                        dr2["ADDTAXRATE"] = 0;
                        dr2["ADDTAXCONVFACT"] = 0;
                        dr2["ADDTAXAMOUNT"] = 0;
                        dr2["ADDTAXPRCOST"] = 0;
                        dr2["ADDTAXRETCOST"] = 0;
                        dr2["ADDTAXRETCOSTCURR"] = 0;
                        dr2["GROSSUINFO1"] = 0;
                        dr2["GROSSUINFO2"] = 0;
                        dr2["ADDTAXPRCOSTCURR"] = 0;
                        dr2["ADDTAXACCREF"] = 0;
                        dr2["ADDTAXCENTERREF"] = 0;
                        dr2["ADDTAXAMNTISUPD"] = 0;
                        dr2["INFIDX"] = 0;
                        dr2["ADDTAXCOSACCREF"] = 0;
                        dr2["ADDTAXCOSCNTREF"] = 0;
                        dr2["PREVIOUSATAXPRCOST"] = 0;
                        dr2["PREVATAXPRCOSTCURR"] = 0;
                        dr2["PRDORDTOTCOEF"] = 0;
                        dr2["DEMPEGGEDAMNT"] = 0;
                        dr2["STDUNITCOST"] = 0;
                        dr2["STDRPUNITCOST"] = 0;
                        dr2["COSTDIFFACCREF"] = 0;
                        dr2["COSTDIFFCENREF"] = 0;
                        dr2["TEXTINC"] = 0;
                        dr2["ADDTAXDISCAMOUNT"] = 0;
                        dr2["ORGLOGOID"] = "";
                        dr2["EXIMFICHENO"] = "";
                        dr2["EXIMFCTYPE"] = 0;
                        dr2["TRANSEXPLINE"] = 0;
                        dr2["INSEXPLINE"] = 0;
                        dr2["EXIMWHFCREF"] = 0;
                        dr2["EXIMWHLNREF"] = 0;
                        dr2["EXIMFILEREF"] = 0;
                        dr2["EXIMPROCNR"] = 0;
                        dr2["EISRVDSTTYP"] = 0;
                        dr2["MAINSTLNREF"] = 0;
                        dr2["MADEOFSHRED"] = 0;
                        dr2["FROMORDWITHPAY"] = 0;
                        dr2["PROJECTREF"] = 0;
                        dr2["STATUS"] = 0;
                        dr2["CMPGLINEREFS1"] = 0;
                        dr2["CAMPPOINTS4"] = 0;
                        dr2["CAMPPOINTS3"] = 0;
                        dr2["CMPGLINEREFS4"] = 0;
                        dr2["CMPGLINEREFS3"] = 0;
                        dr2["CMPGLINEREFS2"] = 0;
                        dr2["CAMPPOINTS2"] = 0;
                        dr2["POINTCAMPREFS2"] = 0;
                        dr2["POINTCAMPREFS1"] = 0;
                        dr2["DORESERVE"] = 0;
                        dr2["CAMPPOINTS1"] = 0;
                        dr2["POINTCAMPREFS4"] = 0;
                        dr2["POINTCAMPREFS3"] = 0;
                        dr2["PRCLISTREF"] = 0;
                        dr2["PORDSYMOUTLN"] = 0;
                        dr2["REFLVATOTHACCREF"] = 0;
                        // This is the same PARENTLNREF as on the first iskonto line, found after
                        // the main line was stored.
                        dr2["PARENTLNREF"] = PARENTLNREF;
                        dr2["OUTREMCOSTCURR"] = 0;
                        dr2["REFLVATACCREF"] = 0;
                        // AFFECTRISK is 1 here, matching the main line.
                        dr2["AFFECTRISK"] = 1;
                        dr2["REFLACCREF"] = 0;
                        dr2["REFLOTHACCREF"] = 0;
                        dr2["INEFFECTIVECOST"] = 0;
                        dr2["ADDTAXVATMATRAH"] = 0;
                        dr2["OUTREMCOST"] = 0;
                        dr2["YEAR_"] = 0;
                        dr2["EXADDTAXRATE"] = 0;
                        dr2["OTHRADDTAXCREF"] = 0;
                        dr2["MONTH_"] = 0;
                        dr2["EXADDTAXCREF"] = 0;
                        dr2["EXADDTAXAREF"] = 0;
                        dr2["EXADDTAXCONVF"] = 0;
                        dr2["OTHRADDTAXAREF"] = 0;
                        dr2["VARIANTREF"] = 0;
                        dr2["EXIMTYPE"] = 0;
                        dr2["OUTREMAMNT"] = 0;
                        dr2["CANDEDUCT"] = 0;
                        dr2["EIDISTFLNNR"] = 0;
                        dr2["EXADDTAXAMNT"] = 0;
                        dr2["AFFECTCOLLATRL"] = 0;
                        dr2["ALTPROMFLAG"] = 0;
                        dr2["GUID"] = System.Guid.NewGuid().ToString().ToUpper();
                        dr2["OFFTRANSREF"] = 0;
                        dr2["OFFERREF"] = 0;
                        dr2["CAMPPAYDEFREF"] = 0;
                        // Among the iskonto lines, only this one sets FAREGBINDDATE, using the
                        // same midnight format as DATE_.
                        dr2["FAREGBINDDATE"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", dr["TARIH"]);
                        dr2["RELTRANSLNREF"] = 0;
                        dr2["FROMTRANSFER"] = 0;
                        dr2["COSTDISTPRICE"] = 0;
                        dr2["COSTDISTREPPRICE"] = 0;
                        dr2["DIFFPRICEUFRS"] = 0;
                        dr2["DIFFREPPRICEUFRS"] = 0;
                        dr2["OUTCOSTUFRS"] = 0;
                        dr2["OUTCOSTCURRUFRS"] = 0;
                        dr2["DIFFPRCOSTUFRS"] = 0;
                        dr2["DIFFPRCRCOSTUFRS"] = 0;
                        dr2["RETCOSTUFRS"] = 0;
                        dr2["RETCOSTCURRUFRS"] = 0;
                        dr2["OUTREMCOSTUFRS"] = 0;
                        dr2["OUTREMCOSTCURRUFRS"] = 0;
                        dr2["INFIDXUFRS"] = 0;
                        dr2["ADJPRICEUFRS"] = 0;
                        dr2["ADJREPPRICEUFRS"] = 0;
                        dr2["ADJPRCOSTUFRS"] = 0;
                        dr2["COSTDISTPRICEUFRS"] = 0;
                        dr2["COSTDISTREPPRICEUFRS"] = 0;
                        dr2["PURCHACCREFUFRS"] = 0;
                        dr2["PURCHCENTREFUFRS"] = 0;
                        dr2["COSACCREFUFRS"] = 0;
                        dr2["PROUTCOSTUFRSDIFF"] = 0;
                        dr2["PROUTCOSTCRUFRSDIFF"] = 0;
                        dr2["UNDERDEDUCTLIMIT"] = 0;
                        dr2["GLOBALID"] = "";
                        // DEDUCTIONPART1 and DEDUCTIONPART2 take the same fixed 2 and 3 as the
                        // main line.
                        dr2["DEDUCTIONPART1"] = 2;
                        dr2["DEDUCTIONPART2"] = 3;
                        dr2["SPECODE2"] = "";
                        dr2["VATEXCEPTREASON"] = "";
                        dr2["PLNUNRSRVAMOUNT"] = 0;
                        dr2["PORDCLSPLNUNRSRVAMNT"] = 0;
                        dr2["LPRODRSRVSTAT"] = 0;
                        dr2["FALINKTYPE"] = 0;
                        dr2["DEDUCTCODE"] = "";
                        dr2["UPDTHISLINE"] = 0;
                        dr2["VATEXCEPTCODE"] = "";
                        dr2["PORDERFICHENO"] = "";
                        dr2["QPRODFCREF"] = 0;
                        dr2["RELTRANSFCREF"] = 0;
                        dr2["ATAXEXCEPTREASON"] = "";
                        dr2["ATAXEXCEPTCODE"] = "";
                        dr2["PRODORDERTYP"] = 0;
                        dr2["SUBCONTORDERREF"] = 0;

                        dt2.Rows.Add(dr2);

                        SqlCommandBuilder cbBuilder2 = new SqlCommandBuilder(da2);
                        // Stored immediately through con4, independently of the other lines.
                        da2.Update(ds2, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                    }
                    /**************************************** iskonto 3 *************/
                    if (float.Parse(dr["ISKONTO3"].ToString()) > 0)
                    {
                        // The third iskonto line is written when ISKONTO3 parses above zero. It
                        // differs from the second in two ways: CAMPAIGNREFS1 comes from the
                        // lookup, and FAREGBINDDATE is left unset.
                        SqlDataAdapter da3 = new SqlDataAdapter(sql4, con4);

                        DataSet ds3 = new DataSet("STOKHAR2");
                        da3.FillSchema(ds3, SchemaType.Source, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                        da3.Fill(ds3, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");

                        DataTable dt3 = ds3.Tables[frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE"];

                        DataRow dr3 = dt3.NewRow();

                        dr3["STOCKREF"] = 0;
                        dr3["LINETYPE"] = 2;
                        dr3["PREVLINEREF"] = 0;
                        dr3["PREVLINENO"] = 0;
                        dr3["DETLINE"] = 0;
                        dr3["TRCODE"] = trCode;
                        dr3["DATE_"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", dr["TARIH"]);
                        dr3["FTIME"] = zaman;
                        dr3["GLOBTRANS"] = 0;
                        dr3["CALCTYPE"] = 0;
                        dr3["PRODORDERREF"] = 0;
                        dr3["SOURCETYPE"] = 0;
                        dr3["SOURCEINDEX"] = dr["DEPOKODU"].ToString();
                        dr3["SOURCECOSTGRP"] = dr["DEPOKODU"].ToString();
                        dr3["SOURCEWSREF"] = 0;
                        dr3["SOURCEPOLNREF"] = 0;
                        dr3["DESTTYPE"] = 0;
                        dr3["DESTINDEX"] = 0;
                        dr3["DESTCOSTGRP"] = 0;
                        dr3["DESTWSREF"] = 0;
                        dr3["DESTPOLNREF"] = 0;
                        dr3["FACTORYNR"] = 0;
                        // IOCODE, STFICHEREF and STFICHELNNO are 0, as on the second iskonto line.
                        dr3["IOCODE"] = 0;
                        dr3["STFICHEREF"] = 0;
                        dr3["STFICHELNNO"] = 0;
                        dr3["INVOICEREF"] = invoiceRef;
                        dr3["INVOICELNNO"] = mob.LogoSatirNoBulSTLINE(invoiceRef);
                        dr3["CLIENTREF"] = CLIENTREF.ToString();
                        dr3["ORDTRANSREF"] = 0;
                        dr3["ORDFICHEREF"] = 0;
                        dr3["CENTERREF"] = 0;
                        ACCOUNTREF = 0;
                        VATACCREF = 0;
                        VATCENTERREF = 0;
                        dr3["ACCOUNTREF"] = ACCOUNTREF;
                        dr3["VATACCREF"] = VATACCREF;
                        dr3["VATCENTERREF"] = VATCENTERREF;
                        dr3["PRACCREF"] = 0;
                        dr3["PRCENTERREF"] = 0;
                        dr3["PRVATACCREF"] = 0;
                        dr3["PRVATCENREF"] = 0;
                        dr3["PROMREF"] = 0;
                        dr3["PAYDEFREF"] = 0;
                        dr3["SPECODE"] = dr["OZELKOD"].ToString();
                        dr3["DELVRYCODE"] = "";
                        dr3["AMOUNT"] = 0;
                        dr3["PRICE"] = 0;
                        // TOTAL and DISCPER take ISKONTO3TUTAR and ISKONTO3.
                        dr3["TOTAL"] = dr["ISKONTO3TUTAR"].ToString();
                        dr3["PRCURR"] = 160;
                        dr3["PRPRICE"] = 0;
                        dr3["TRCURR"] = 0;
                        dr3["TRRATE"] = 0;
                        dr3["REPORTRATE"] = 0;
                        dr3["DISTCOST"] = 0;
                        dr3["DISTDISC"] = 0;
                        dr3["DISTEXP"] = 0;
                        dr3["DISTPROM"] = 0;
                        dr3["DISCPER"] = dr["ISKONTO3"].ToString();
                        dr3["LINEEXP"] = "";
                        dr3["UOMREF"] = 0;
                        dr3["USREF"] = 0;
                        dr3["UINFO1"] = 0;
                        dr3["UINFO2"] = 0;
                        dr3["UINFO3"] = 0;
                        dr3["UINFO4"] = 0;
                        dr3["UINFO5"] = 0;
                        dr3["UINFO6"] = 0;
                        dr3["UINFO7"] = 0;
                        dr3["UINFO8"] = 0;
                        dr3["PLNAMOUNT"] = 0;
                        dr3["VATINC"] = 0;
                        dr3["VAT"] = 0;
                        dr3["VATAMNT"] = 0;
                        dr3["VATMATRAH"] = 0;
                        dr3["BILLEDITEM"] = 0;
                        dr3["BILLED"] = 0;
                        dr3["CPSTFLAG"] = 0;
                        dr3["RETCOSTTYPE"] = 0;
                        dr3["SOURCELINK"] = 0;
                        dr3["RETCOST"] = 0;
                        dr3["RETCOSTCURR"] = 0;
                        dr3["OUTCOST"] = 0;
                        dr3["OUTCOSTCURR"] = 0;
                        dr3["RETAMOUNT"] = 0;
                        dr3["FAREGREF"] = 0;
                        dr3["FAATTRIB"] = 0;
                        dr3["CANCELLED"] = 0;
                        dr3["LINENET"] = 0;
                        dr3["DISTADDEXP"] = 0;
                        dr3["FADACCREF"] = 0;
                        dr3["FADCENTERREF"] = 0;
                        dr3["FARACCREF"] = 0;
                        dr3["FARCENTERREF"] = 0;
                        dr3["DIFFPRICE"] = 0;
                        dr3["DIFFPRCOST"] = 0;
                        dr3["DECPRDIFF"] = 0;
                        dr3["LPRODSTAT"] = 0;
                        dr3["PRDEXPTOTAL"] = 0;
                        dr3["DIFFREPPRICE"] = 0;
                        dr3["DIFFPRCRCOST"] = 0;
                        dr3["SALESMANREF"] = mob.salesManRefBul(dr["PLASIYERKODU"].ToString(),frmGiris.firmNr);
                        dr3["FAPLACCREF"] = 0;
                        dr3["FAPLCENTERREF"] = 0;
                        dr3["OUTPUTIDCODE"] = "";
                        dr3["DREF"] = 0;
                        dr3["COSTRATE"] = 0;
                        dr3["XPRICEUPD"] = 0;
                        dr3["XPRICE"] = 0;
                        dr3["XREPRATE"] = 0;
                        dr3["DISTCOEF"] = 0;
                        dr3["TRANSQCOK"] = 0;
                        dr3["SITEID"] = 1;
                        dr3["RECSTATUS"] = 2;
                        dr3["ORGLOGICREF"] = 0;
                        dr3["WFSTATUS"] = 0;
                        dr3["POLINEREF"] = 0;
                        dr3["PLNSTTRANSREF"] = 0;
                        dr3["NETDISCFLAG"] = 0;
                        dr3["NETDISCPERC"] = 0;
                        dr3["NETDISCAMNT"] = 0;
                        dr3["VATCALCDIFF"] = 0;
                        dr3["CONDITIONREF"] = 0;
                        dr3["DISTORDERREF"] = 0;
                        dr3["DISTORDLINEREF"] = 0;
                        kampanyaRefID = mob.kampanyaREFBul(dr["OZELKOD"].ToString());
                        // CAMPAIGNREFS1 receives the clsDiger.degerBosIse result for the
                        // kampanyaREFBul lookup, as on the main line and the first iskonto line.
                        dr3["CAMPAIGNREFS1"] = clsDiger.degerBosIse(kampanyaRefID,"0");
                        dr3["CAMPAIGNREFS2"] = 0;
                        dr3["CAMPAIGNREFS3"] = 0;
                        dr3["CAMPAIGNREFS4"] = 0;
                        dr3["CAMPAIGNREFS5"] = 0;
                        dr3["POINTCAMPREF"] = 0;
                        dr3["CAMPPOINT"] = 0;
                        dr3["PROMCLASITEMREF"] = 0;
                        // CMPGLINEREF is 2, the same as on the second iskonto line.
                        dr3["CMPGLINEREF"] = 2;
                        dr3["PLNSTTRANSPERNR"] = 0;
                        dr3["PORDCLSPLNAMNT"] = 0;
                        dr3["VENDCOMM"] = 0;
                        dr3["PREVIOUSOUTCOST"] = 0;
                        dr3["COSTOFSALEACCREF"] = 0;
                        dr3["PURCHACCREF"] = 0;
                        dr3["COSTOFSALECNTREF"] = 0;
                        dr3["PURCHCENTREF"] = 0;
                        dr3["PREVOUTCOSTCURR"] = 0;
                        dr3["ABVATAMOUNT"] = 0;
                        dr3["ABVATSTATUS"] = 0;
                        dr3["PRRATE"] = 0;
                        dr3["ADDTAXRATE"] = 0;
                        dr3["ADDTAXCONVFACT"] = 0;
                        dr3["ADDTAXAMOUNT"] = 0;
                        dr3["ADDTAXPRCOST"] = 0;
                        dr3["ADDTAXRETCOST"] = 0;
                        dr3["ADDTAXRETCOSTCURR"] = 0;
                        dr3["GROSSUINFO1"] = 0;
                        dr3["GROSSUINFO2"] = 0;
                        dr3["ADDTAXPRCOSTCURR"] = 0;
                        dr3["ADDTAXACCREF"] = 0;
                        dr3["ADDTAXCENTERREF"] = 0;
                        dr3["ADDTAXAMNTISUPD"] = 0;
                        dr3["INFIDX"] = 0;
                        dr3["ADDTAXCOSACCREF"] = 0;
                        dr3["ADDTAXCOSCNTREF"] = 0;
                        dr3["PREVIOUSATAXPRCOST"] = 0;
                        dr3["PREVATAXPRCOSTCURR"] = 0;
                        dr3["PRDORDTOTCOEF"] = 0;
                        dr3["DEMPEGGEDAMNT"] = 0;
                        dr3["STDUNITCOST"] = 0;
                        dr3["STDRPUNITCOST"] = 0;
                        dr3["COSTDIFFACCREF"] = 0;
                        dr3["COSTDIFFCENREF"] = 0;
                        dr3["TEXTINC"] = 0;
                        dr3["ADDTAXDISCAMOUNT"] = 0;
                        dr3["ORGLOGOID"] = "";
                        dr3["EXIMFICHENO"] = "";
                        dr3["EXIMFCTYPE"] = 0;
                        dr3["TRANSEXPLINE"] = 0;
                        dr3["INSEXPLINE"] = 0;
                        dr3["EXIMWHFCREF"] = 0;
                        dr3["EXIMWHLNREF"] = 0;
                        dr3["EXIMFILEREF"] = 0;
                        dr3["EXIMPROCNR"] = 0;
                        dr3["EISRVDSTTYP"] = 0;
                        dr3["MAINSTLNREF"] = 0;
                        dr3["MADEOFSHRED"] = 0;
                        dr3["FROMORDWITHPAY"] = 0;
                        dr3["PROJECTREF"] = 0;
                        dr3["STATUS"] = 0;
                        dr3["CMPGLINEREFS1"] = 0;
                        dr3["CAMPPOINTS4"] = 0;
                        dr3["CAMPPOINTS3"] = 0;
                        dr3["CMPGLINEREFS4"] = 0;
                        dr3["CMPGLINEREFS3"] = 0;
                        dr3["CMPGLINEREFS2"] = 0;
                        dr3["CAMPPOINTS2"] = 0;
                        dr3["POINTCAMPREFS2"] = 0;
                        dr3["POINTCAMPREFS1"] = 0;
                        dr3["DORESERVE"] = 0;
                        dr3["CAMPPOINTS1"] = 0;
                        dr3["POINTCAMPREFS4"] = 0;
                        dr3["POINTCAMPREFS3"] = 0;
                        dr3["PRCLISTREF"] = 0;
                        dr3["PORDSYMOUTLN"] = 0;
                        dr3["REFLVATOTHACCREF"] = 0;
                        // The same PARENTLNREF as the other iskonto lines of this source row.
                        dr3["PARENTLNREF"] = PARENTLNREF;
                        dr3["OUTREMCOSTCURR"] = 0;
                        dr3["REFLVATACCREF"] = 0;
                        // AFFECTRISK is 1.
                        dr3["AFFECTRISK"] = 1;
                        dr3["REFLACCREF"] = 0;
                        dr3["REFLOTHACCREF"] = 0;
                        dr3["INEFFECTIVECOST"] = 0;
                        dr3["ADDTAXVATMATRAH"] = 0;
                        dr3["OUTREMCOST"] = 0;
                        dr3["YEAR_"] = 0;
                        dr3["EXADDTAXRATE"] = 0;
                        dr3["OTHRADDTAXCREF"] = 0;
                        dr3["MONTH_"] = 0;
                        dr3["EXADDTAXCREF"] = 0;
                        dr3["EXADDTAXAREF"] = 0;
                        dr3["EXADDTAXCONVF"] = 0;
                        dr3["OTHRADDTAXAREF"] = 0;
                        dr3["VARIANTREF"] = 0;
                        dr3["EXIMTYPE"] = 0;
                        dr3["OUTREMAMNT"] = 0;
                        dr3["CANDEDUCT"] = 0;
                        dr3["EIDISTFLNNR"] = 0;
                        dr3["EXADDTAXAMNT"] = 0;
                        dr3["AFFECTCOLLATRL"] = 0;
                        dr3["ALTPROMFLAG"] = 0;
                        dr3["GUID"] = System.Guid.NewGuid().ToString().ToUpper();
                        dr3["OFFTRANSREF"] = 0;
                        dr3["OFFERREF"] = 0;
                        dr3["CAMPPAYDEFREF"] = 0;
                        dr3["RELTRANSLNREF"] = 0;
                        dr3["FROMTRANSFER"] = 0;
                        dr3["COSTDISTPRICE"] = 0;
                        dr3["COSTDISTREPPRICE"] = 0;
                        dr3["DIFFPRICEUFRS"] = 0;
                        dr3["DIFFREPPRICEUFRS"] = 0;
                        dr3["OUTCOSTUFRS"] = 0;
                        dr3["OUTCOSTCURRUFRS"] = 0;
                        dr3["DIFFPRCOSTUFRS"] = 0;
                        dr3["DIFFPRCRCOSTUFRS"] = 0;
                        dr3["RETCOSTUFRS"] = 0;
                        dr3["RETCOSTCURRUFRS"] = 0;
                        dr3["OUTREMCOSTUFRS"] = 0;
                        dr3["OUTREMCOSTCURRUFRS"] = 0;
                        dr3["INFIDXUFRS"] = 0;
                        dr3["ADJPRICEUFRS"] = 0;
                        dr3["ADJREPPRICEUFRS"] = 0;
                        dr3["ADJPRCOSTUFRS"] = 0;
                        dr3["COSTDISTPRICEUFRS"] = 0;
                        dr3["COSTDISTREPPRICEUFRS"] = 0;
                        dr3["PURCHACCREFUFRS"] = 0;
                        dr3["PURCHCENTREFUFRS"] = 0;
                        dr3["COSACCREFUFRS"] = 0;
                        dr3["PROUTCOSTUFRSDIFF"] = 0;
                        dr3["PROUTCOSTCRUFRSDIFF"] = 0;
                        dr3["UNDERDEDUCTLIMIT"] = 0;
                        dr3["GLOBALID"] = "";
                        dr3["DEDUCTIONPART1"] = 2;
                        dr3["DEDUCTIONPART2"] = 3;
                        dr3["SPECODE2"] = "";
                        dr3["VATEXCEPTREASON"] = "";
                        dr3["PLNUNRSRVAMOUNT"] = 0;
                        dr3["PORDCLSPLNUNRSRVAMNT"] = 0;
                        dr3["LPRODRSRVSTAT"] = 0;
                        dr3["FALINKTYPE"] = 0;
                        dr3["DEDUCTCODE"] = "";
                        dr3["UPDTHISLINE"] = 0;
                        dr3["VATEXCEPTCODE"] = "";
                        dr3["PORDERFICHENO"] = "";
                        dr3["QPRODFCREF"] = 0;
                        dr3["RELTRANSFCREF"] = 0;
                        dr3["ATAXEXCEPTREASON"] = "";
                        dr3["ATAXEXCEPTCODE"] = "";
                        dr3["PRODORDERTYP"] = 0;
                        dr3["SUBCONTORDERREF"] = 0;

                        dt3.Rows.Add(dr3);

                        SqlCommandBuilder cbBuilder3 = new SqlCommandBuilder(da3);
                        // Committed on its own through con4.
                        da3.Update(ds3, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                    }
                    /**************************************** iskonto 4 *************/
                    if (float.Parse(dr["ISKONTO4"].ToString()) > 0)
                    {
                        // The fourth iskonto line's adapter is named da4a because da4 already
                        // names the main line's adapter in this pass. The line matches the third
                        // iskonto line except for CMPGLINEREF, which is 0 here.
                        SqlDataAdapter da4a = new SqlDataAdapter(sql4, con4);

                        DataSet ds4a = new DataSet("STOKHAR2");
                        da4a.FillSchema(ds4a, SchemaType.Source, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                        da4a.Fill(ds4a, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");

                        DataTable dt4a = ds4a.Tables[frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE"];

                        DataRow dr4a = dt4a.NewRow();

                        dr4a["STOCKREF"] = 0;
                        dr4a["LINETYPE"] = 2;
                        dr4a["PREVLINEREF"] = 0;
                        dr4a["PREVLINENO"] = 0;
                        dr4a["DETLINE"] = 0;
                        dr4a["TRCODE"] = trCode;
                        dr4a["DATE_"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", dr["TARIH"]);
                        dr4a["FTIME"] = zaman;
                        dr4a["GLOBTRANS"] = 0;
                        dr4a["CALCTYPE"] = 0;
                        dr4a["PRODORDERREF"] = 0;
                        dr4a["SOURCETYPE"] = 0;
                        dr4a["SOURCEINDEX"] = dr["DEPOKODU"].ToString();
                        dr4a["SOURCECOSTGRP"] = dr["DEPOKODU"].ToString();
                        dr4a["SOURCEWSREF"] = 0;
                        dr4a["SOURCEPOLNREF"] = 0;
                        dr4a["DESTTYPE"] = 0;
                        dr4a["DESTINDEX"] = 0;
                        dr4a["DESTCOSTGRP"] = 0;
                        dr4a["DESTWSREF"] = 0;
                        dr4a["DESTPOLNREF"] = 0;
                        dr4a["FACTORYNR"] = 0;
                        // IOCODE, STFICHEREF and STFICHELNNO are 0, as on the second and third
                        // iskonto lines.
                        dr4a["IOCODE"] = 0;
                        dr4a["STFICHEREF"] = 0;
                        dr4a["STFICHELNNO"] = 0;
                        dr4a["INVOICEREF"] = invoiceRef;
                        dr4a["INVOICELNNO"] = mob.LogoSatirNoBulSTLINE(invoiceRef);
                        dr4a["CLIENTREF"] = CLIENTREF.ToString();
                        dr4a["ORDTRANSREF"] = 0;
                        dr4a["ORDFICHEREF"] = 0;
                        dr4a["CENTERREF"] = 0;
                        ACCOUNTREF = 0;
                        VATACCREF = 0;
                        VATCENTERREF = 0;
                        dr4a["ACCOUNTREF"] = ACCOUNTREF;
                        dr4a["VATACCREF"] = VATACCREF;
                        dr4a["VATCENTERREF"] = VATCENTERREF;
                        dr4a["PRACCREF"] = 0;
                        dr4a["PRCENTERREF"] = 0;
                        dr4a["PRVATACCREF"] = 0;
                        dr4a["PRVATCENREF"] = 0;
                        dr4a["PROMREF"] = 0;
                        dr4a["PAYDEFREF"] = 0;
                        dr4a["SPECODE"] = dr["OZELKOD"].ToString();
                        dr4a["DELVRYCODE"] = "";
                        dr4a["AMOUNT"] = 0;
                        dr4a["PRICE"] = 0;
                        // TOTAL and DISCPER take ISKONTO4TUTAR and ISKONTO4.
                        dr4a["TOTAL"] = dr["ISKONTO4TUTAR"].ToString();
                        dr4a["PRCURR"] = 160;
                        dr4a["PRPRICE"] = 0;
                        dr4a["TRCURR"] = 0;
                        dr4a["TRRATE"] = 0;
                        dr4a["REPORTRATE"] = 0;
                        dr4a["DISTCOST"] = 0;
                        dr4a["DISTDISC"] = 0;
                        dr4a["DISTEXP"] = 0;
                        dr4a["DISTPROM"] = 0;
                        dr4a["DISCPER"] = dr["ISKONTO4"].ToString();
                        dr4a["LINEEXP"] = "";
                        dr4a["UOMREF"] = 0;
                        dr4a["USREF"] = 0;
                        dr4a["UINFO1"] = 0;
                        dr4a["UINFO2"] = 0;
                        dr4a["UINFO3"] = 0;
                        dr4a["UINFO4"] = 0;
                        dr4a["UINFO5"] = 0;
                        dr4a["UINFO6"] = 0;
                        dr4a["UINFO7"] = 0;
                        dr4a["UINFO8"] = 0;
                        dr4a["PLNAMOUNT"] = 0;
                        dr4a["VATINC"] = 0;
                        dr4a["VAT"] = 0;
                        dr4a["VATAMNT"] = 0;
                        dr4a["VATMATRAH"] = 0;
                        dr4a["BILLEDITEM"] = 0;
                        dr4a["BILLED"] = 0;
                        dr4a["CPSTFLAG"] = 0;
                        dr4a["RETCOSTTYPE"] = 0;
                        dr4a["SOURCELINK"] = 0;
                        dr4a["RETCOST"] = 0;
                        dr4a["RETCOSTCURR"] = 0;
                        dr4a["OUTCOST"] = 0;
                        dr4a["OUTCOSTCURR"] = 0;
                        dr4a["RETAMOUNT"] = 0;
                        dr4a["FAREGREF"] = 0;
                        dr4a["FAATTRIB"] = 0;
                        dr4a["CANCELLED"] = 0;
                        dr4a["LINENET"] = 0;
                        dr4a["DISTADDEXP"] = 0;
                        dr4a["FADACCREF"] = 0;
                        dr4a["FADCENTERREF"] = 0;
                        dr4a["FARACCREF"] = 0;
                        dr4a["FARCENTERREF"] = 0;
                        dr4a["DIFFPRICE"] = 0;
                        dr4a["DIFFPRCOST"] = 0;
                        dr4a["DECPRDIFF"] = 0;
                        dr4a["LPRODSTAT"] = 0;
                        dr4a["PRDEXPTOTAL"] = 0;
                        dr4a["DIFFREPPRICE"] = 0;
                        dr4a["DIFFPRCRCOST"] = 0;
                        dr4a["SALESMANREF"] = mob.salesManRefBul(dr["PLASIYERKODU"].ToString(),frmGiris.firmNr);
                        dr4a["FAPLACCREF"] = 0;
                        dr4a["FAPLCENTERREF"] = 0;
                        dr4a["OUTPUTIDCODE"] = "";
                        dr4a["DREF"] = 0;
                        dr4a["COSTRATE"] = 0;
                        dr4a["XPRICEUPD"] = 0;
                        dr4a["XPRICE"] = 0;
                        dr4a["XREPRATE"] = 0;
                        dr4a["DISTCOEF"] = 0;
                        dr4a["TRANSQCOK"] = 0;
                        dr4a["SITEID"] = 1;
                        dr4a["RECSTATUS"] = 2;
                        dr4a["ORGLOGICREF"] = 0;
                        dr4a["WFSTATUS"] = 0;
                        dr4a["POLINEREF"] = 0;
                        dr4a["PLNSTTRANSREF"] = 0;
                        dr4a["NETDISCFLAG"] = 0;
                        dr4a["NETDISCPERC"] = 0;
                        dr4a["NETDISCAMNT"] = 0;
                        dr4a["VATCALCDIFF"] = 0;
                        dr4a["CONDITIONREF"] = 0;
                        dr4a["DISTORDERREF"] = 0;
                        dr4a["DISTORDLINEREF"] = 0;
                        kampanyaRefID = mob.kampanyaREFBul(dr["OZELKOD"].ToString());
                        // CAMPAIGNREFS1 is set from the lookup, as on the third iskonto line.
                        dr4a["CAMPAIGNREFS1"] = clsDiger.degerBosIse(kampanyaRefID,"0");
                        dr4a["CAMPAIGNREFS2"] = 0;
                        dr4a["CAMPAIGNREFS3"] = 0;
                        dr4a["CAMPAIGNREFS4"] = 0;
                        dr4a["CAMPAIGNREFS5"] = 0;
                        dr4a["POINTCAMPREF"] = 0;
                        dr4a["CAMPPOINT"] = 0;
                        dr4a["PROMCLASITEMREF"] = 0;
                        // CMPGLINEREF is 0 here, unlike the 2 on the second and third iskonto
                        // lines.
                        dr4a["CMPGLINEREF"] = 0;
                        dr4a["PLNSTTRANSPERNR"] = 0;
                        dr4a["PORDCLSPLNAMNT"] = 0;
                        dr4a["VENDCOMM"] = 0;
                        dr4a["PREVIOUSOUTCOST"] = 0;
                        dr4a["COSTOFSALEACCREF"] = 0;
                        dr4a["PURCHACCREF"] = 0;
                        dr4a["COSTOFSALECNTREF"] = 0;
                        dr4a["PURCHCENTREF"] = 0;
                        dr4a["PREVOUTCOSTCURR"] = 0;
                        dr4a["ABVATAMOUNT"] = 0;
                        dr4a["ABVATSTATUS"] = 0;
                        dr4a["PRRATE"] = 0;
                        dr4a["ADDTAXRATE"] = 0;
                        dr4a["ADDTAXCONVFACT"] = 0;
                        dr4a["ADDTAXAMOUNT"] = 0;
                        dr4a["ADDTAXPRCOST"] = 0;
                        dr4a["ADDTAXRETCOST"] = 0;
                        dr4a["ADDTAXRETCOSTCURR"] = 0;
                        dr4a["GROSSUINFO1"] = 0;
                        dr4a["GROSSUINFO2"] = 0;
                        dr4a["ADDTAXPRCOSTCURR"] = 0;
                        dr4a["ADDTAXACCREF"] = 0;
                        dr4a["ADDTAXCENTERREF"] = 0;
                        dr4a["ADDTAXAMNTISUPD"] = 0;
                        dr4a["INFIDX"] = 0;
                        dr4a["ADDTAXCOSACCREF"] = 0;
                        dr4a["ADDTAXCOSCNTREF"] = 0;
                        dr4a["PREVIOUSATAXPRCOST"] = 0;
                        dr4a["PREVATAXPRCOSTCURR"] = 0;
                        dr4a["PRDORDTOTCOEF"] = 0;
                        dr4a["DEMPEGGEDAMNT"] = 0;
                        dr4a["STDUNITCOST"] = 0;
                        dr4a["STDRPUNITCOST"] = 0;
                        dr4a["COSTDIFFACCREF"] = 0;
                        dr4a["COSTDIFFCENREF"] = 0;
                        dr4a["TEXTINC"] = 0;
                        dr4a["ADDTAXDISCAMOUNT"] = 0;
                        dr4a["ORGLOGOID"] = "";
                        dr4a["EXIMFICHENO"] = "";
                        dr4a["EXIMFCTYPE"] = 0;
                        dr4a["TRANSEXPLINE"] = 0;
                        dr4a["INSEXPLINE"] = 0;
                        dr4a["EXIMWHFCREF"] = 0;
                        dr4a["EXIMWHLNREF"] = 0;
                        dr4a["EXIMFILEREF"] = 0;
                        dr4a["EXIMPROCNR"] = 0;
                        dr4a["EISRVDSTTYP"] = 0;
                        dr4a["MAINSTLNREF"] = 0;
                        dr4a["MADEOFSHRED"] = 0;
                        dr4a["FROMORDWITHPAY"] = 0;
                        dr4a["PROJECTREF"] = 0;
                        dr4a["STATUS"] = 0;
                        dr4a["CMPGLINEREFS1"] = 0;
                        dr4a["CAMPPOINTS4"] = 0;
                        dr4a["CAMPPOINTS3"] = 0;
                        dr4a["CMPGLINEREFS4"] = 0;
                        dr4a["CMPGLINEREFS3"] = 0;
                        dr4a["CMPGLINEREFS2"] = 0;
                        dr4a["CAMPPOINTS2"] = 0;
                        dr4a["POINTCAMPREFS2"] = 0;
                        dr4a["POINTCAMPREFS1"] = 0;
                        dr4a["DORESERVE"] = 0;
                        dr4a["CAMPPOINTS1"] = 0;
                        dr4a["POINTCAMPREFS4"] = 0;
                        dr4a["POINTCAMPREFS3"] = 0;
                        dr4a["PRCLISTREF"] = 0;
                        dr4a["PORDSYMOUTLN"] = 0;
                        dr4a["REFLVATOTHACCREF"] = 0;
                        // The same PARENTLNREF as the other iskonto lines.
                        dr4a["PARENTLNREF"] = PARENTLNREF;
                        dr4a["OUTREMCOSTCURR"] = 0;
                        dr4a["REFLVATACCREF"] = 0;
                        dr4a["AFFECTRISK"] = 1;
                        dr4a["REFLACCREF"] = 0;
                        dr4a["REFLOTHACCREF"] = 0;
                        dr4a["INEFFECTIVECOST"] = 0;
                        dr4a["ADDTAXVATMATRAH"] = 0;
                        dr4a["OUTREMCOST"] = 0;
                        dr4a["YEAR_"] = 0;
                        dr4a["EXADDTAXRATE"] = 0;
                        dr4a["OTHRADDTAXCREF"] = 0;
                        dr4a["MONTH_"] = 0;
                        dr4a["EXADDTAXCREF"] = 0;
                        dr4a["EXADDTAXAREF"] = 0;
                        dr4a["EXADDTAXCONVF"] = 0;
                        dr4a["OTHRADDTAXAREF"] = 0;
                        dr4a["VARIANTREF"] = 0;
                        dr4a["EXIMTYPE"] = 0;
                        dr4a["OUTREMAMNT"] = 0;
                        dr4a["CANDEDUCT"] = 0;
                        dr4a["EIDISTFLNNR"] = 0;
                        dr4a["EXADDTAXAMNT"] = 0;
                        dr4a["AFFECTCOLLATRL"] = 0;
                        dr4a["ALTPROMFLAG"] = 0;
                        dr4a["GUID"] = System.Guid.NewGuid().ToString().ToUpper();
                        dr4a["OFFTRANSREF"] = 0;
                        dr4a["OFFERREF"] = 0;
                        dr4a["CAMPPAYDEFREF"] = 0;
                        dr4a["RELTRANSLNREF"] = 0;
                        dr4a["FROMTRANSFER"] = 0;
                        dr4a["COSTDISTPRICE"] = 0;
                        dr4a["COSTDISTREPPRICE"] = 0;
                        dr4a["DIFFPRICEUFRS"] = 0;
                        dr4a["DIFFREPPRICEUFRS"] = 0;
                        dr4a["OUTCOSTUFRS"] = 0;
                        dr4a["OUTCOSTCURRUFRS"] = 0;
                        dr4a["DIFFPRCOSTUFRS"] = 0;
                        dr4a["DIFFPRCRCOSTUFRS"] = 0;
                        dr4a["RETCOSTUFRS"] = 0;
                        dr4a["RETCOSTCURRUFRS"] = 0;
                        dr4a["OUTREMCOSTUFRS"] = 0;
                        dr4a["OUTREMCOSTCURRUFRS"] = 0;
                        dr4a["INFIDXUFRS"] = 0;
                        dr4a["ADJPRICEUFRS"] = 0;
                        dr4a["ADJREPPRICEUFRS"] = 0;
                        dr4a["ADJPRCOSTUFRS"] = 0;
                        dr4a["COSTDISTPRICEUFRS"] = 0;
                        dr4a["COSTDISTREPPRICEUFRS"] = 0;
                        dr4a["PURCHACCREFUFRS"] = 0;
                        dr4a["PURCHCENTREFUFRS"] = 0;
                        dr4a["COSACCREFUFRS"] = 0;
                        dr4a["PROUTCOSTUFRSDIFF"] = 0;
                        dr4a["PROUTCOSTCRUFRSDIFF"] = 0;
                        dr4a["UNDERDEDUCTLIMIT"] = 0;
                        dr4a["GLOBALID"] = "";
                        dr4a["DEDUCTIONPART1"] = 2;
                        dr4a["DEDUCTIONPART2"] = 3;
                        dr4a["SPECODE2"] = "";
                        dr4a["VATEXCEPTREASON"] = "";
                        dr4a["PLNUNRSRVAMOUNT"] = 0;
                        dr4a["PORDCLSPLNUNRSRVAMNT"] = 0;
                        dr4a["LPRODRSRVSTAT"] = 0;
                        dr4a["FALINKTYPE"] = 0;
                        dr4a["DEDUCTCODE"] = "";
                        dr4a["UPDTHISLINE"] = 0;
                        dr4a["VATEXCEPTCODE"] = "";
                        dr4a["PORDERFICHENO"] = "";
                        dr4a["QPRODFCREF"] = 0;
                        dr4a["RELTRANSFCREF"] = 0;
                        dr4a["ATAXEXCEPTREASON"] = "";
                        dr4a["ATAXEXCEPTCODE"] = "";
                        dr4a["PRODORDERTYP"] = 0;
                        dr4a["SUBCONTORDERREF"] = 0;

                        dt4a.Rows.Add(dr4a);

                        SqlCommandBuilder cbBuilder4a = new SqlCommandBuilder(da4a);
                        // The last possible insert for this source row. The loop then advances the
                        // reader to the next STOKHAR2 row.
                        da4a.Update(ds4a, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                    }
                }

                // This point is reached only after every source row has been processed without an
                // exception. The reader is closed before its connection.
                dr.Close();
                con3.Close();
                // con4 stays open across all rows and is closed here once, after the last insert.
                con4.Close();
            }
            catch (SqlException err1)
            {
                // On a SqlException, con3 is closed, the message is shown, and the method returns
                // normally. Lines stored by earlier Update calls stay in the table, because each
                // committed separately.
                con3.Close();
                // The message box blocks until the user dismisses it. It is the only report of the
                // failure; the caller gets no result telling it whether every line was written.
                MessageBox.Show(err1.Message);
            }            
        }
        #endregion
    }
}
