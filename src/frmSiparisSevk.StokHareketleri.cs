/*
 * Copies the lines of the document open on this form into the period's STLINE table. STOKHAR2 rows
 * are read through one connection and written through a second. For each source row the method
 * inserts a main line (LINETYPE 0). It then updates the delivered quantity for a positive
 * BAGLISIPARISID, and inserts one ISKONTO line (LINETYPE 2) for each of ISKONTO1 to ISKONTO4 above
 * zero. Each insert runs through a data adapter that holds only the new row, with the INSERT built
 * by SqlCommandBuilder. Reference values come from helpers on mob, and each row is committed on
 * its own.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using DevExpress.XtraReports.UI;

namespace Norvelia
{
    public partial class frmSiparisSevk : Form
    {
        /// <summary>
        /// Most parameters are copied as they are into every line this call writes: invoiceRef into
        /// INVOICEREF, CLIENTREF into CLIENTREF, irsaliyeRef into STFICHEREF, trCode into TRCODE,
        /// stLineIocode into IOCODE and zaman into FTIME. invoiceRef also feeds the line-number
        /// lookups and the PARENTLNREF lookup. The source rows are not chosen by these parameters
        /// but by form state: txtEvrakSeri, txtEvrakSira, evrakTipimiz and alisSatisTipi must
        /// already describe the document before this runs.
        /// </summary>
        public void stokHareketleriYap(string invoiceRef,string CLIENTREF,string irsaliyeRef,string trCode,string stLineIocode,string evrakTipi,string zaman)
        {
            // The first connection reads the source rows. It is opened before the try block, so if
            // opening it fails the exception is not handled here and goes straight to the caller.
            SqlConnection baglanti = new SqlConnection(frmGiris.connString);
            baglanti.Open();
            try
            {
                // The 1=0 filter returns no rows but still gives full column metadata. FillSchema
                // and Fill therefore produce an empty table shaped like STLINE, and the only row
                // in it is the one added by this code, so each Update sends exactly one INSERT.
                // The table name joins the two frmGiris prefixes and "STLINE": prefixes "A_" and
                // "B_" would give "A_B_STLINE". The same joined name is used for FillSchema, Fill,
                // the Tables lookup and Update, so all four must stay identical.
                string sorgu = "SELECT * FROM " + frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE where 1=0";

                // Picks the source rows on four keys: series, sequence, EVRAKTIPI and TIPI. The
                // values are bound as parameters, while the table name in sorgu is built by
                // concatenation.
                string sorgu2 = "SELECT * FROM STOKHAR2 WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND EVRAKTIPI=@EVRAKTIPI AND TIPI=@TIPI";
                SqlCommand cmd = new SqlCommand(sorgu2, baglanti);
                // An empty series box is sent as an empty string. It then matches only source rows
                // whose EVRAKSERI is also empty.
                cmd.Parameters.AddWithValue("@EVRAKSERI", txtEvrakSeri.Text ?? "");
                cmd.Parameters.AddWithValue("@EVRAKSIRA", txtEvrakSira.Text ?? "");
                // evrakTipimiz and alisSatisTipi are form fields converted to text. They must
                // already hold the values of the current document, or the reader returns no rows
                // and nothing is written.
                cmd.Parameters.AddWithValue("@EVRAKTIPI", Convert.ToString(evrakTipimiz) ?? "");
                cmd.Parameters.AddWithValue("@TIPI", Convert.ToString(alisSatisTipi) ?? "");
                // The reader keeps baglanti in use until it is closed after the loop. Every insert
                // inside the loop goes through baglanti2, a separate connection built from
                // frmGiris.ulasilacakBaglantiSorgusuLogo.
                SqlDataReader oku = cmd.ExecuteReader();

                // Opened once here and shared by every adapter created in the loop. Because it is
                // already open, Fill and Update leave it open rather than opening and closing it
                // per call, and it stays open until after the loop.
                SqlConnection baglanti2 = new SqlConnection(frmGiris.ulasilacakBaglantiSorgusuLogo);
                    baglanti2.Open();

                // One pass per matching STOKHAR2 row, in this order: insert the main line; if
                // BAGLISIPARISID is positive, update the delivered quantity; look up PARENTLNREF;
                // then insert an ISKONTO line for each ISKONTO1 to ISKONTO4 value above zero. If
                // no rows match, nothing is inserted and the method only closes its connections.
                while (oku.Read())
                {
                    // STOKKODU is turned into the numeric reference that goes into STOCKREF. The
                    // same number is also passed to the unit-set lookup further down.
                    int stokRef = mob.stockRefBul(oku["STOKKODU"].ToString());
                    int PARENTLNREF = mob.siparisSatiriDahaOnceKaydedilmismiStline(invoiceRef.ToString(),stokRef.ToString());
                    
                    // Each source row gets its own adapter and DataSet built on sorgu and
                    // baglanti2. The command builder created after the row is added turns this
                    // SELECT into the INSERT.
                    SqlDataAdapter sda = new SqlDataAdapter(sorgu, baglanti2);
                    DataSet ds = new DataSet("STOKHAR2");
                    // SchemaType.Source copies the database's column types, lengths, nullability
                    // and key information into the table. As a result, each assignment below is
                    // converted to the real column type. A value that cannot be converted, or text
                    // longer than the column's MaxLength, throws at that assignment, before
                    // anything is sent.
                    sda.FillSchema(ds, SchemaType.Source, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                    // The 1=0 filter means this adds no rows. The table stays empty, so the new
                    // row is the only one Update will see.
                    sda.Fill(ds, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                    DataTable tablo = ds.Tables[frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE"];

                    // A detached row built from the table's schema. The INSERT later carries
                    // whatever each column holds, so columns not assigned below go out with the
                    // row's default for that column.
                    DataRow yeni = tablo.NewRow();
                    yeni["STOCKREF"] = stokRef;
                    // Main line: LINETYPE 0 with the real STOCKREF. The ISKONTO lines below
                    // instead use LINETYPE 2 and STOCKREF 0.
                    yeni["LINETYPE"] = 0;
                    yeni["PREVLINEREF"] = 0;
                    yeni["PREVLINENO"] = 0;
                    yeni["DETLINE"] = 0;
                    yeni["TRCODE"] = trCode;
                    // The time part is written as literal zeros, so DATE_ keeps only the day,
                    // while the time of day goes into FTIME from zaman. If TARIH is not a
                    // DateTime, the format text is ignored and the value's own ToString text is
                    // stored instead.
                    yeni["DATE_"] = string.Format("{0:yyyy-MM-dd 00:00:00.000}", oku["TARIH"]);
                    yeni["FTIME"] = zaman;
                    yeni["GLOBTRANS"] = 0;
                    yeni["CALCTYPE"] = 0;
                    yeni["PRODORDERREF"] = 0;
                    yeni["SOURCETYPE"] = 0;
                    // DEPOKODU fills both SOURCEINDEX and SOURCECOSTGRP, and every DEST column on
                    // this line is 0. The ISKONTO lines repeat the same DEPOKODU in their own
                    // source columns.
                    yeni["SOURCEINDEX"] = oku["DEPOKODU"].ToString();
                    yeni["SOURCECOSTGRP"] = oku["DEPOKODU"].ToString();
                    yeni["SOURCEWSREF"] = 0;
                    yeni["SOURCEPOLNREF"] = 0;
                    yeni["DESTTYPE"] = 0;
                    yeni["DESTINDEX"] = 0;
                    yeni["DESTCOSTGRP"] = 0;
                    yeni["DESTWSREF"] = 0;
                    yeni["DESTPOLNREF"] = 0;
                    yeni["FACTORYNR"] = 0;
                    // IOCODE and TRCODE come unchanged from the caller. The main line and every
                    // ISKONTO line of this call therefore carry the same values.
                    yeni["IOCODE"] = stLineIocode;
                    yeni["STFICHEREF"] = irsaliyeRef;
                    // Line numbers are looked up while the row is being built, after earlier rows
                    // of this call have already been inserted, so each lookup sees those rows. The
                    // main line takes STFICHELNNO from LogoSatirNoBulSTFICHEREF and INVOICELNNO
                    // from LogoSatirNoBulSTLINE. The ISKONTO lines take both from
                    // LogoSatirNoBulSTLINE.
                    yeni["STFICHELNNO"] = mob.LogoSatirNoBulSTFICHEREF(invoiceRef);
                    yeni["INVOICEREF"] = invoiceRef;
                    yeni["INVOICELNNO"] = mob.LogoSatirNoBulSTLINE(invoiceRef);
                    // CLIENTREF is already a string, and it is stored as given on this line and on
                    // every ISKONTO line.
                    yeni["CLIENTREF"] = CLIENTREF.ToString();

                    // Both start at 0, which is also the value written when the source row has no
                    // usable BAGLISIPARISID.
                    int BAGLISIPARISID = 0;
                    int BAGLISIPARISEVRAKREF = 0;

                    // int.Parse fails on DBNull (whose text is empty), on decimal text and on any
                    // other non-integer text. The catch turns every such failure into 0. Example:
                    // "125" gives 125, while "" or "12,5" gives 0, and a 0 skips both the
                    // ORDFICHEREF lookup and the quantity update below.
                    try
                    {
                        BAGLISIPARISID = int.Parse(oku["BAGLISIPARISID"].ToString());
                    }
                    catch
                    {
                        BAGLISIPARISID = 0;
                    }

                    // Only a positive id triggers the ORDFICHEREFBUL lookup. Zero or negative ids
                    // leave BAGLISIPARISEVRAKREF at 0.
                    if (BAGLISIPARISID > 0)
                    {
                        BAGLISIPARISEVRAKREF = mob.ORDFICHEREFBUL(BAGLISIPARISID.ToString());
                    }

                    // ORDTRANSREF gets the id itself and ORDFICHEREF gets the reference found for
                    // it. Without an id both are 0, and the ISKONTO lines always write "0" to
                    // both.
                    yeni["ORDTRANSREF"] = BAGLISIPARISID;
                    yeni["ORDFICHEREF"] = BAGLISIPARISEVRAKREF;

                    yeni["CENTERREF"] = 0;
                    int accountRef = 0;
                    int VATAccRef = 0;
                    int VATCENTERREF = 0;
                    yeni["ACCOUNTREF"] = accountRef;
                    yeni["VATACCREF"] = VATAccRef;
                    yeni["VATCENTERREF"] = 0;
                    yeni["PRACCREF"] = 0;
                    yeni["PRCENTERREF"] = 0;
                    yeni["PRVATACCREF"] = 0;
                    yeni["PRVATCENREF"] = 0;
                    yeni["PROMREF"] = 0;
                    yeni["PAYDEFREF"] = 0;
                    // OZELKOD is copied into SPECODE on every line of the row. It is also the key
                    // for the kampanyaREFBul lookups.
                    yeni["SPECODE"] = oku["OZELKOD"].ToString();
                    yeni["DELVRYCODE"] = "";
                    // AMOUNT and PRICE are assigned as text, and the DataRow converts the text to
                    // the column types on assignment.
                    yeni["AMOUNT"] = oku["MIKTAR"].ToString();
                    yeni["PRICE"] = oku["FIYAT"].ToString();
                    // Gross value = quantity × unit price, before any ISKONTO. For example, MIKTAR
                    // "4" and FIYAT "12" give 48. double.Parse follows the current culture, so a
                    // decimal separator in the text must match it. Empty or DBNull text throws
                    // FormatException, which the SqlException handler at the end does not catch,
                    // so it leaves the method with the rows already written in place.
                    double total = double.Parse(oku["MIKTAR"].ToString()) * double.Parse(oku["FIYAT"].ToString());
                    // The same gross value goes into TOTAL and into LINENET further down. The
                    // ISKONTO amounts are carried separately: in DISTCOST and DISTDISC on this
                    // line, and in the TOTAL of each ISKONTO line.
                    yeni["TOTAL"] = total;
                    // The same fixed PRCURR code is written as text on every ISKONTO line too.
                    yeni["PRCURR"] = 160;
                    // PRPRICE repeats FIYAT, the same text already written to PRICE.
                    yeni["PRPRICE"] = oku["FIYAT"].ToString();
                    yeni["TRCURR"] = 0;
                    yeni["TRRATE"] = 0;
                    yeni["REPORTRATE"] = 0;
                    // ISKONTOTOPLAMI is written to both DISTCOST and DISTDISC. On the ISKONTO
                    // lines both columns are "0".
                    yeni["DISTCOST"] = oku["ISKONTOTOPLAMI"].ToString();
                    yeni["DISTDISC"] = oku["ISKONTOTOPLAMI"].ToString();
                    yeni["DISTEXP"] = 0;
                    yeni["DISTPROM"] = 0;
                    yeni["DISCPER"] = 0;
                    yeni["LINEEXP"] = "";

                    // The unit-set reference must be found first, because the unit reference is
                    // looked up from it. Both are strings and are written as text into USREF and
                    // UOMREF, while the ISKONTO lines write "0" to both.
                    string USREF = mob.stokUNITSETREFBul(stokRef);
                    string UOMREF = mob.stokUOMREFBUL(USREF);

                    yeni["UOMREF"] = UOMREF;
                    yeni["USREF"] = USREF;
                    // UINFO1 and UINFO2 are 1 on the main line. Every ISKONTO line writes "0" to
                    // all eight UINFO columns.
                    yeni["UINFO1"] = 1;
                    yeni["UINFO2"] = 1;
                    yeni["UINFO3"] = 0;
                    yeni["UINFO4"] = 0;
                    yeni["UINFO5"] = 0;
                    yeni["UINFO6"] = 0;
                    yeni["UINFO7"] = 0;
                    yeni["UINFO8"] = 0;
                    yeni["PLNAMOUNT"] = 0;
                    yeni["VATINC"] = 0;
                    // KDVORANI, KDVTOPLAMI and ARATOPLAM are copied as they are into VAT, VATAMNT
                    // and VATMATRAH. The ISKONTO lines write "0" to all three.
                    yeni["VAT"] = oku["KDVORANI"].ToString();
                    yeni["VATAMNT"] = oku["KDVTOPLAMI"].ToString();
                    yeni["VATMATRAH"] = oku["ARATOPLAM"].ToString();
                    yeni["BILLEDITEM"] = 0;
                    yeni["BILLED"] = 0;
                    yeni["CPSTFLAG"] = 0;
                    yeni["RETCOSTTYPE"] = 0;
                    yeni["SOURCELINK"] = 0;
                    yeni["RETCOST"] = 0;
                    yeni["RETCOSTCURR"] = 0;
                    yeni["OUTCOST"] = 0;
                    yeni["OUTCOSTCURR"] = 0;
                    yeni["RETAMOUNT"] = 0;
                    yeni["FAREGREF"] = 0;
                    yeni["FAATTRIB"] = 0;
                    yeni["CANCELLED"] = 0;
                    // LINENET equals TOTAL here, the undiscounted quantity × price. On the ISKONTO
                    // lines LINENET is "0".
                    yeni["LINENET"] = total;
                    yeni["DISTADDEXP"] = 0;
                    yeni["FADACCREF"] = 0;
                    yeni["FADCENTERREF"] = 0;
                    yeni["FARACCREF"] = 0;
                    yeni["FARCENTERREF"] = 0;
                    yeni["DIFFPRICE"] = 0;
                    yeni["DIFFPRCOST"] = 0;
                    yeni["DECPRDIFF"] = 0;
                    yeni["LPRODSTAT"] = 0;
                    yeni["PRDEXPTOTAL"] = 0;
                    yeni["DIFFREPPRICE"] = 0;
                    yeni["DIFFPRCRCOST"] = 0;
                    // The SALESMANREF value comes from PLASIYERKODU together with frmGiris.firmNr.
                    // The same lookup is repeated with the same inputs for every ISKONTO line of
                    // the row.
                    yeni["SALESMANREF"] = mob.salesManRefBul(oku["PLASIYERKODU"].ToString(), frmGiris.firmNr);
                    yeni["FAPLACCREF"] = 0;
                    yeni["FAPLCENTERREF"] = 0;
                    yeni["OUTPUTIDCODE"] = "";
                    yeni["DREF"] = 0;
                    yeni["COSTRATE"] = 0;
                    yeni["XPRICEUPD"] = 0;
                    yeni["XPRICE"] = 0;
                    yeni["XREPRATE"] = 0;
                    yeni["DISTCOEF"] = 0;
                    yeni["TRANSQCOK"] = 0;
                    // SITEID is 1 on every line written here. RECSTATUS differs: 2 on the main
                    // line and "1" on the ISKONTO lines.
                    yeni["SITEID"] = 1;
                    yeni["RECSTATUS"] = 2;
                    yeni["ORGLOGICREF"] = 0;
                    yeni["WFSTATUS"] = 0;
                    yeni["POLINEREF"] = 0;
                    yeni["PLNSTTRANSREF"] = 0;
                    yeni["NETDISCFLAG"] = 0;
                    yeni["NETDISCPERC"] = 0;
                    yeni["NETDISCAMNT"] = 0;
                    yeni["VATCALCDIFF"] = 0;
                    yeni["CONDITIONREF"] = 0;
                    yeni["DISTORDERREF"] = 0;
                    yeni["DISTORDLINEREF"] = 0;

                    string kampanyaRef = mob.kampanyaREFBul(oku["OZELKOD"].ToString());
                    yeni["CAMPAIGNREFS1"] = 0;
                    yeni["CAMPAIGNREFS2"] = 0;
                    yeni["CAMPAIGNREFS3"] = 0;
                    yeni["CAMPAIGNREFS4"] = 0;
                    yeni["CAMPAIGNREFS5"] = 0;

                    yeni["POINTCAMPREF"] = 0;
                    yeni["CAMPPOINT"] = 0;
                    yeni["PROMCLASITEMREF"] = 0;
                    yeni["CMPGLINEREF"] = 0;
                    yeni["PLNSTTRANSPERNR"] = 0;
                    yeni["PORDCLSPLNAMNT"] = 0;
                    yeni["VENDCOMM"] = 0;
                    yeni["PREVIOUSOUTCOST"] = 0;
                    yeni["COSTOFSALEACCREF"] = 0;
                    yeni["PURCHACCREF"] = 0;
                    yeni["COSTOFSALECNTREF"] = 0;
                    yeni["PURCHCENTREF"] = 0;
                    yeni["PREVOUTCOSTCURR"] = 0;
                    yeni["ABVATAMOUNT"] = 0 ;
                    yeni["ABVATSTATUS"] = 0 ;
                    yeni["PRRATE"] = 0 ;
                    yeni["ADDTAXRATE"] = 0 ;
                    yeni["ADDTAXCONVFACT"] = 0 ;
                    yeni["ADDTAXAMOUNT"] = 0 ;
                    yeni["ADDTAXPRCOST"] = 0 ;
                    yeni["ADDTAXRETCOST"] = 0 ;
                    yeni["ADDTAXRETCOSTCURR"] = 0 ;
                    yeni["GROSSUINFO1"] = 0 ;
                    yeni["GROSSUINFO2"] = 0 ;
                    yeni["ADDTAXPRCOSTCURR"] = 0 ;
                    yeni["ADDTAXACCREF"] = 0 ;
                    yeni["ADDTAXCENTERREF"] = 0 ;
                    yeni["ADDTAXAMNTISUPD"] = 0 ;
                    yeni["INFIDX"] = 0 ;
                    yeni["ADDTAXCOSACCREF"] = 0 ;
                    yeni["ADDTAXCOSCNTREF"] = 0 ;
                    yeni["PREVIOUSATAXPRCOST"] = 0 ;
                    yeni["PREVATAXPRCOSTCURR"] = 0 ;
                    yeni["PRDORDTOTCOEF"] = 0 ;
                    yeni["DEMPEGGEDAMNT"] = 0 ;
                    yeni["STDUNITCOST"] = 0 ;
                    yeni["STDRPUNITCOST"] = 0 ;
                    yeni["COSTDIFFACCREF"] = 0 ;
                    yeni["COSTDIFFCENREF"] = 0 ;
                    yeni["TEXTINC"] = 0 ;
                    yeni["ADDTAXDISCAMOUNT"] = 0;
                    yeni["ORGLOGOID"] = "";
                    yeni["EXIMFICHENO"] = "" ;
                    yeni["EXIMFCTYPE"] = 0 ;
                    yeni["TRANSEXPLINE"] = 0 ;
                    yeni["INSEXPLINE"] = 0 ;
                    yeni["EXIMWHFCREF"] = 0 ;
                    yeni["EXIMWHLNREF"] = 0 ;
                    yeni["EXIMFILEREF"] = 0 ;
                    yeni["EXIMPROCNR"] = 0 ;
                    yeni["EISRVDSTTYP"] = 0 ;
                    yeni["MAINSTLNREF"] = 0 ;
                    yeni["MADEOFSHRED"] = 0 ;
                    yeni["FROMORDWITHPAY"] = 0 ;
                    yeni["PROJECTREF"] = 0 ;
                    yeni["STATUS"] = 0 ;
                    yeni["CMPGLINEREFS1"] = 0 ;
                    yeni["CAMPPOINTS4"] = 0 ;
                    yeni["CAMPPOINTS3"] = 0 ;
                    yeni["CMPGLINEREFS4"] = 0 ;
                    yeni["CMPGLINEREFS3"] = 0 ;
                    yeni["CMPGLINEREFS2"] = 0 ;
                    yeni["CAMPPOINTS2"] = 0 ;
                    yeni["POINTCAMPREFS2"] = 0 ;
                    yeni["POINTCAMPREFS1"] = 0 ;
                    yeni["DORESERVE"] = 0 ;
                    yeni["CAMPPOINTS1"] = 0 ;
                    yeni["POINTCAMPREFS4"] = 0 ;
                    yeni["POINTCAMPREFS3"] = 0 ;
                    yeni["PRCLISTREF"] = 0 ;
                    yeni["PORDSYMOUTLN"] = 0 ;
                    yeni["REFLVATOTHACCREF"] = 0 ;
                    // The main line is written with PARENTLNREF 0. The ISKONTO lines of the row
                    // carry the value from the lookup done after this line is inserted.
                    yeni["PARENTLNREF"] = 0 ;
                    yeni["OUTREMCOSTCURR"] = 0 ;
                    yeni["REFLVATACCREF"] = 0 ;
                    // AFFECTRISK is 1 here and "0" on the ISKONTO lines. DEDUCTIONPART1 and
                    // DEDUCTIONPART2 further down follow the same split: 2 and 3 here, "0" there.
                    yeni["AFFECTRISK"] = 1 ;
                    yeni["REFLACCREF"] = 0 ;
                    yeni["REFLOTHACCREF"] = 0 ;
                    yeni["INEFFECTIVECOST"] = 0 ;
                    yeni["ADDTAXVATMATRAH"] = 0 ;
                    yeni["OUTREMCOST"] = 0 ;
                    // YEAR_ and MONTH_ are written as 0 rather than taken from TARIH, on this line
                    // and on the ISKONTO lines.
                    yeni["YEAR_"] = 0 ;
                    yeni["EXADDTAXRATE"] = 0 ;
                    yeni["OTHRADDTAXCREF"] = 0 ;
                    yeni["MONTH_"] = 0 ;
                    yeni["EXADDTAXCREF"] = 0 ;
                    yeni["EXADDTAXAREF"] = 0 ;
                    yeni["EXADDTAXCONVF"] = 0 ;
                    yeni["OTHRADDTAXAREF"] = 0 ;
                    yeni["VARIANTREF"] = 0 ;
                    yeni["EXIMTYPE"] = 0 ;
                    yeni["OUTREMAMNT"] = 0 ;
                    yeni["CANDEDUCT"] = 0 ;
                    yeni["EIDISTFLNNR"] = 0 ;
                    yeni["EXADDTAXAMNT"] = 0 ;
                    yeni["AFFECTCOLLATRL"] = 0 ;
                    yeni["ALTPROMFLAG"] = 0 ;
                    // A fresh GUID in upper case, so the line gets a distinct GUID. Each ISKONTO
                    // line gets its own new one as well.
                    yeni["GUID"] = Guid.NewGuid().ToString().ToUpper();
                    yeni["OFFTRANSREF"] = 0;
                    yeni["OFFERREF"] = 0 ;
                    yeni["CAMPPAYDEFREF"] = 0 ;
                    // FAREGBINDDATE repeats the DATE_ text. None of the ISKONTO lines assign this
                    // column.
                    yeni["FAREGBINDDATE"] = string.Format("{0:yyyy-MM-dd 00:00:00.000}", oku["TARIH"]);
                    yeni["RELTRANSLNREF"] = 0 ;
                    yeni["FROMTRANSFER"] = 0 ;
                    yeni["COSTDISTPRICE"] = 0 ;
                    yeni["COSTDISTREPPRICE"] = 0 ;
                    yeni["DIFFPRICEUFRS"] = 0 ;
                    yeni["DIFFREPPRICEUFRS"] = 0 ;
                    yeni["OUTCOSTUFRS"] = 0 ;
                    yeni["OUTCOSTCURRUFRS"] = 0 ;
                    yeni["DIFFPRCOSTUFRS"] = 0 ;
                    yeni["DIFFPRCRCOSTUFRS"] = 0 ;
                    yeni["RETCOSTUFRS"] = 0 ;
                    yeni["RETCOSTCURRUFRS"] = 0 ;
                    yeni["OUTREMCOSTUFRS"] = 0 ;
                    yeni["OUTREMCOSTCURRUFRS"] = 0 ;
                    yeni["INFIDXUFRS"] = 0 ;
                    yeni["ADJPRICEUFRS"] = 0 ;
                    yeni["ADJREPPRICEUFRS"] = 0 ;
                    yeni["ADJPRCOSTUFRS"] = 0 ;
                    yeni["COSTDISTPRICEUFRS"] = 0 ;
                    yeni["COSTDISTREPPRICEUFRS"] = 0 ;
                    yeni["PURCHACCREFUFRS"] = 0 ;
                    yeni["PURCHCENTREFUFRS"] = 0 ;
                    yeni["COSACCREFUFRS"] = 0 ;
                    yeni["PROUTCOSTUFRSDIFF"] = 0 ;
                    yeni["PROUTCOSTCRUFRSDIFF"] = 0 ;
                    yeni["UNDERDEDUCTLIMIT"] = 0 ;
                    yeni["GLOBALID"] = "";
                    yeni["DEDUCTIONPART1"] = 2;
                    yeni["DEDUCTIONPART2"] = 3 ;
                    yeni["SPECODE2"] = "";
                    yeni["VATEXCEPTREASON"] = "";
                    yeni["PLNUNRSRVAMOUNT"] = 0;
                    yeni["PORDCLSPLNUNRSRVAMNT"] = 0;
                    yeni["LPRODRSRVSTAT"] = 0;
                    yeni["FALINKTYPE"] = 0;
                    yeni["DEDUCTCODE"] = "";
                    yeni["UPDTHISLINE"] = 0;
                    yeni["VATEXCEPTCODE"] = "";
                    yeni["PORDERFICHENO"] = "";
                    yeni["QPRODFCREF"] = 0;
                    yeni["RELTRANSFCREF"] = 0;
                    yeni["ATAXEXCEPTREASON"] = "";
                    yeni["ATAXEXCEPTCODE"] = "";
                    yeni["PRODORDERTYP"] = 0;
                    yeni["SUBCONTORDERREF"] = 0;

                    // Adding puts the row into the table in the Added state. Nothing is sent until
                    // Update runs.
                    tablo.Rows.Add(yeni);
                    // Creating the builder is enough for it to attach to sda. When Update runs,
                    // the builder supplies the INSERT built from sorgu's columns and the schema,
                    // so komut needs no further calls.
                    SqlCommandBuilder komut = new SqlCommandBuilder(sda);
                    // Sends the one Added row as an INSERT on baglanti2. No transaction is opened,
                    // so the row is committed at once. A database error here raises SqlException,
                    // which ends the loop; rows inserted earlier stay, and the remaining source
                    // rows are skipped.
                    sda.Update(ds, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");

                    float sevkedilmisMiktar;
                    // Runs only for a positive BAGLISIPARISID, after the main line is inserted and
                    // before any ISKONTO line. okutulanUrunEvraktaKactaneVar counts this STOKKODU
                    // on the document, and that count is passed with the id to
                    // SiparisTeslimMiktarGuncelle.
                    if (BAGLISIPARISID>0)
                    {
                        sevkedilmisMiktar = okutulanUrunEvraktaKactaneVar(oku["STOKKODU"].ToString());
                        mob.SiparisTeslimMiktarGuncelle(BAGLISIPARISID, sevkedilmisMiktar);
                    }
                    // Looked up again after the main line's Update, so the lookup for invoiceRef
                    // and stokRef runs against the table with that line already present. The
                    // result becomes PARENTLNREF on every ISKONTO line of this source row.
                    PARENTLNREF = mob.siparisSatiriDahaOnceKaydedilmismiStline(invoiceRef.ToString(), stokRef.ToString());
                    string DEPOKODUISKONTOSATIRI;

                    //1.ISKONTO
                    if (float.Parse(oku["ISKONTO1"].ToString()) > 0)
                    {
                        // Reached when ISKONTO1 parses to a value above zero. Empty or DBNull text
                        // makes float.Parse throw FormatException, which the closing handler does
                        // not catch. A fresh adapter and DataSet repeat the empty-schema fetch, so
                        // the table again holds only the row added below.
                        sda = new SqlDataAdapter(sorgu, baglanti2);
                        ds = new DataSet("STOKHAR");
                        sda.FillSchema(ds, SchemaType.Source, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                        sda.Fill(ds, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                        tablo = ds.Tables[frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE"];

                        yeni = tablo.NewRow();
                        // ISKONTO line: STOCKREF "0" and LINETYPE "2". In this block values are
                        // assigned as strings, and the DataRow converts each one to the column's
                        // type from FillSchema.
                        yeni["STOCKREF"] = "0";
                        yeni["LINETYPE"] = "2";
                        yeni["PREVLINEREF"] = "0";
                        yeni["PREVLINENO"] = "0";
                        yeni["DETLINE"] = "0";
                        yeni["TRCODE"] = trCode;
                        yeni["DATE_"] = string.Format("{0:yyyy-MM-dd 00:00:00.000}", oku["TARIH"]);
                        yeni["FTIME"] = zaman;
                        yeni["GLOBTRANS"] = "0";
                        yeni["CALCTYPE"] = "0";
                        yeni["PRODORDERREF"] = "0";
                        yeni["SOURCETYPE"] = "0";
                        DEPOKODUISKONTOSATIRI = oku["DEPOKODU"].ToString() ;
                        yeni["SOURCEINDEX"] = oku["DEPOKODU"].ToString();
                        yeni["SOURCECOSTGRP"] = oku["DEPOKODU"].ToString();
                        yeni["SOURCEWSREF"] = "0";
                        yeni["SOURCEPOLNREF"] = "0";
                        yeni["DESTTYPE"] = "0";
                        yeni["DESTINDEX"] = "0";
                        yeni["DESTCOSTGRP"] = "0";
                        yeni["DESTWSREF"] = "0";
                        yeni["DESTPOLNREF"] = "0";
                        yeni["FACTORYNR"] = "0";
                        yeni["IOCODE"] = stLineIocode;
                        yeni["STFICHEREF"] = irsaliyeRef;
                        // Both STFICHELNNO and INVOICELNNO come from LogoSatirNoBulSTLINE. The
                        // lookup runs after the main line is already in the table.
                        yeni["STFICHELNNO"] = mob.LogoSatirNoBulSTLINE(invoiceRef);
                        yeni["INVOICEREF"] = invoiceRef;
                        yeni["INVOICELNNO"] = mob.LogoSatirNoBulSTLINE(invoiceRef);
                        yeni["CLIENTREF"] = CLIENTREF.ToString();
                        yeni["ORDTRANSREF"] = "0";
                        yeni["ORDFICHEREF"] = "0";
                        yeni["CENTERREF"] = "0";
                        yeni["ACCOUNTREF"] = "0";
                        yeni["VATACCREF"] = "0";
                        yeni["VATCENTERREF"] = "0";
                        yeni["PRACCREF"] = "0";
                        yeni["PRCENTERREF"] = "0";
                        yeni["PRVATACCREF"] = "0";
                        yeni["PRVATCENREF"] = "0";
                        yeni["PROMREF"] = "0";
                        yeni["PAYDEFREF"] = "0";
                        yeni["SPECODE"] = oku["OZELKOD"].ToString();
                        yeni["DELVRYCODE"] = "";
                        // AMOUNT and PRICE are "0" on this line. Its amount is carried in TOTAL
                        // from ISKONTO1TUTAR, and its rate in DISCPER.
                        yeni["AMOUNT"] = "0";
                        yeni["PRICE"] = "0";
                        yeni["TOTAL"] = oku["ISKONTO1TUTAR"].ToString();
                        yeni["PRCURR"] = "160";
                        yeni["PRPRICE"] = "0";
                        yeni["TRCURR"] = "0";
                        yeni["TRRATE"] = "0";
                        yeni["REPORTRATE"] = "0";
                        yeni["DISTCOST"] = "0";
                        yeni["DISTDISC"] = "0";
                        yeni["DISTEXP"] = "0";
                        yeni["DISTPROM"] = "0";

                        // DISCPER takes the same ISKONTO1 text that the test above compared with
                        // zero. For example, "5" passes the test and is stored as 5.
                        yeni["DISCPER"]=oku["ISKONTO1"].ToString();

                        yeni["LINEEXP"]="";
                        yeni["UOMREF"]="0";
                        yeni["USREF"]="0";
                        yeni["UINFO1"]="0";
                        yeni["UINFO2"]="0";
                        yeni["UINFO3"]="0";
                        yeni["UINFO4"]="0";
                        yeni["UINFO5"]="0";
                        yeni["UINFO6"]="0";
                        yeni["UINFO7"]="0";
                        yeni["UINFO8"]="0";
                        yeni["PLNAMOUNT"]="0";
                        yeni["VATINC"]="0";
                        yeni["VAT"]="0";
                        yeni["VATAMNT"]="0";
                        yeni["VATMATRAH"]="0";
                        yeni["BILLEDITEM"]="0";
                        yeni["BILLED"]="0";
                        yeni["CPSTFLAG"]="0";
                        yeni["RETCOSTTYPE"]="0";
                        yeni["SOURCELINK"]="0";
                        yeni["RETCOST"]="0";
                        yeni["RETCOSTCURR"]="0";
                        yeni["OUTCOST"]="0";
                        yeni["OUTCOSTCURR"]="0";
                        yeni["RETAMOUNT"]="0";
                        yeni["FAREGREF"]="0";
                        yeni["FAATTRIB"]="0";
                        yeni["CANCELLED"]="0";
                        // LINENET is "0" here, while the main line holds the gross total in it.
                        yeni["LINENET"]="0";
                        yeni["DISTADDEXP"]="0";
                        yeni["FADACCREF"]="0";
                        yeni["FADCENTERREF"]="0";
                        yeni["FARACCREF"]="0";
                        yeni["FARCENTERREF"]="0";
                        yeni["DIFFPRICE"]="0";
                        yeni["DIFFPRCOST"]="0";
                        yeni["DECPRDIFF"]="0";
                        yeni["LPRODSTAT"]="0";
                        yeni["PRDEXPTOTAL"]="0";
                        yeni["DIFFREPPRICE"]="0";
                        yeni["DIFFPRCRCOST"]="0";
                        // Same SALESMANREF lookup as the main line, repeated with the same
                        // PLASIYERKODU and firm number.
                        yeni["SALESMANREF"] = mob.salesManRefBul(oku["PLASIYERKODU"].ToString(), frmGiris.firmNr);
                        yeni["FAPLACCREF"]="0";
                        yeni["FAPLCENTERREF"]="0";
                        yeni["OUTPUTIDCODE"] = "";
                        yeni["DREF"]="0";
                        yeni["COSTRATE"]="0";
                        yeni["XPRICEUPD"]="0";
                        yeni["XPRICE"]="0";
                        yeni["XREPRATE"]="0";
                        yeni["DISTCOEF"]="0";
                        yeni["TRANSQCOK"]="0";
                        yeni["SITEID"]="1";
                        // RECSTATUS "1" on this line, against 2 on the main line.
                        yeni["RECSTATUS"]="1";
                        yeni["ORGLOGICREF"]="0";
                        yeni["WFSTATUS"]="0";
                        yeni["POLINEREF"]="0";
                        yeni["PLNSTTRANSREF"]="0";
                        yeni["NETDISCFLAG"]="0";
                        yeni["NETDISCPERC"]="0";
                        yeni["NETDISCAMNT"]="0";
                        yeni["VATCALCDIFF"]="0";
                        yeni["CONDITIONREF"]="0";
                        yeni["DISTORDERREF"]="0";
                        yeni["DISTORDLINEREF"]="0";

                        // The kampanyaREFBul lookup is repeated from OZELKOD. CAMPAIGNREFS1 gets
                        // whatever clsDiger.degerBosIse returns for that result with "0" as the
                        // second argument, and CAMPAIGNREFS2 to CAMPAIGNREFS5 stay "0".
                        kampanyaRef = mob.kampanyaREFBul(oku["OZELKOD"].ToString());
                        yeni["CAMPAIGNREFS1"]=this.clsDiger.degerBosIse(kampanyaRef, "0");
                        yeni["CAMPAIGNREFS2"]="0";
                        yeni["CAMPAIGNREFS3"]="0";
                        yeni["CAMPAIGNREFS4"]="0";
                        yeni["CAMPAIGNREFS5"]="0";
                        yeni["POINTCAMPREF"]="0";
                        yeni["CAMPPOINT"]="0";
                        yeni["PROMCLASITEMREF"]="0";
                        yeni["CMPGLINEREF"]="0";
                        yeni["PLNSTTRANSPERNR"]="0";
                        yeni["PORDCLSPLNAMNT"]="0";
                        yeni["VENDCOMM"]="0";
                        yeni["PREVIOUSOUTCOST"]="0";
                        yeni["COSTOFSALEACCREF"]="0";
                        yeni["PURCHACCREF"]="0";
                        yeni["COSTOFSALECNTREF"]="0";
                        yeni["PURCHCENTREF"]="0";
                        yeni["PREVOUTCOSTCURR"]="0";
                        yeni["ABVATAMOUNT"]="0";
                        yeni["ABVATSTATUS"]="0";
                        yeni["PRRATE"]="0";
                        yeni["ADDTAXRATE"]="0";
                        yeni["ADDTAXCONVFACT"]="0";
                        yeni["ADDTAXAMOUNT"]="0";
                        yeni["ADDTAXPRCOST"]="0";
                        yeni["ADDTAXRETCOST"]="0";
                        yeni["ADDTAXRETCOSTCURR"]="0";
                        yeni["GROSSUINFO1"]="0";
                        yeni["GROSSUINFO2"]="0";
                        yeni["ADDTAXPRCOSTCURR"]="0";
                        yeni["ADDTAXACCREF"]="0";
                        yeni["ADDTAXCENTERREF"]="0";
                        yeni["ADDTAXAMNTISUPD"]="0";
                        yeni["INFIDX"]="0";
                        yeni["ADDTAXCOSACCREF"]="0";
                        yeni["ADDTAXCOSCNTREF"]="0";
                        yeni["PREVIOUSATAXPRCOST"]="0";
                        yeni["PREVATAXPRCOSTCURR"]="0";
                        yeni["PRDORDTOTCOEF"]="0";
                        yeni["DEMPEGGEDAMNT"]="0";
                        yeni["STDUNITCOST"]="0";
                        yeni["STDRPUNITCOST"]="0";
                        yeni["COSTDIFFACCREF"]="0";
                        yeni["COSTDIFFCENREF"]="0";
                        yeni["TEXTINC"]="0";
                        yeni["ADDTAXDISCAMOUNT"]="0";
                        yeni["ORGLOGOID"]="";
                        yeni["EXIMFICHENO"]="";
                        yeni["EXIMFCTYPE"]="0";
                        yeni["TRANSEXPLINE"]="0";
                        yeni["INSEXPLINE"]="0";
                        yeni["EXIMWHFCREF"]="0";
                        yeni["EXIMWHLNREF"]="0";
                        yeni["EXIMFILEREF"]="0";
                        yeni["EXIMPROCNR"]="0";
                        yeni["EISRVDSTTYP"]="0";
                        yeni["MAINSTLNREF"]="0";
                        yeni["MADEOFSHRED"]="0";
                        yeni["FROMORDWITHPAY"]="0";
                        yeni["PROJECTREF"]="0";
                        yeni["STATUS"]="0";
                        yeni["CMPGLINEREFS1"]="0";
                        yeni["CAMPPOINTS4"]="0";
                        yeni["CAMPPOINTS3"]="0";
                        yeni["CMPGLINEREFS4"]="0";
                        yeni["CMPGLINEREFS3"]="0";
                        yeni["CMPGLINEREFS2"]="0";
                        yeni["CAMPPOINTS2"]="0";
                        yeni["POINTCAMPREFS2"]="0";
                        yeni["POINTCAMPREFS1"]="0";
                        yeni["DORESERVE"]="0";
                        yeni["CAMPPOINTS1"]="0";
                        yeni["POINTCAMPREFS4"]="0";
                        yeni["POINTCAMPREFS3"]="0";
                        yeni["PRCLISTREF"]="0";
                        yeni["PORDSYMOUTLN"]="0";
                        yeni["REFLVATOTHACCREF"]="0";
                        // Uses the value from the lookup done after the main line's insert. All
                        // ISKONTO lines of one source row share it.
                        yeni["PARENTLNREF"] = PARENTLNREF;
                        yeni["OUTREMCOSTCURR"]="0";
                        yeni["REFLVATACCREF"]="0";
                        yeni["AFFECTRISK"]="0";
                        yeni["REFLACCREF"]="0";
                        yeni["REFLOTHACCREF"]="0";
                        yeni["INEFFECTIVECOST"]="0";
                        yeni["ADDTAXVATMATRAH"]="0";
                        yeni["OUTREMCOST"]="0";
                        yeni["YEAR_"]="0";
                        yeni["EXADDTAXRATE"]="0";
                        yeni["OTHRADDTAXCREF"]="0";
                        yeni["MONTH_"]="0";
                        yeni["EXADDTAXCREF"]="0";
                        yeni["EXADDTAXAREF"]="0";
                        yeni["EXADDTAXCONVF"]="0";
                        yeni["OTHRADDTAXAREF"]="0";
                        yeni["VARIANTREF"]="0";
                        yeni["EXIMTYPE"]="0";
                        yeni["OUTREMAMNT"]="0";
                        yeni["CANDEDUCT"]="0";
                        yeni["EIDISTFLNNR"]="0";
                        yeni["EXADDTAXAMNT"]="0";
                        yeni["AFFECTCOLLATRL"]="0";
                        yeni["ALTPROMFLAG"]="0";
                        // A new GUID for this line, distinct from the main line's and from the
                        // other ISKONTO lines'.
                        yeni["GUID"] = Guid.NewGuid().ToString().ToUpper();
                        yeni["OFFTRANSREF"]="0";
                        yeni["OFFERREF"]="0";
                        yeni["CAMPPAYDEFREF"]="0";
                        yeni["RELTRANSLNREF"]="0";
                        yeni["FROMTRANSFER"]="0";
                        yeni["COSTDISTPRICE"]="0";
                        yeni["COSTDISTREPPRICE"]="0";
                        yeni["DIFFPRICEUFRS"]="0";
                        yeni["DIFFREPPRICEUFRS"]="0";
                        yeni["OUTCOSTUFRS"]="0";
                        yeni["OUTCOSTCURRUFRS"]="0";
                        yeni["DIFFPRCOSTUFRS"]="0";
                        yeni["DIFFPRCRCOSTUFRS"]="0";
                        yeni["RETCOSTUFRS"]="0";
                        yeni["RETCOSTCURRUFRS"]="0";
                        yeni["OUTREMCOSTUFRS"]="0";
                        yeni["OUTREMCOSTCURRUFRS"]="0";
                        yeni["INFIDXUFRS"]="0";
                        yeni["ADJPRICEUFRS"]="0";
                        yeni["ADJREPPRICEUFRS"]="0";
                        yeni["ADJPRCOSTUFRS"]="0";
                        yeni["COSTDISTPRICEUFRS"]="0";
                        yeni["COSTDISTREPPRICEUFRS"]="0";
                        yeni["PURCHACCREFUFRS"]="0";
                        yeni["PURCHCENTREFUFRS"]="0";
                        yeni["COSACCREFUFRS"]="0";
                        yeni["PROUTCOSTUFRSDIFF"]="0";
                        yeni["PROUTCOSTCRUFRSDIFF"]="0";
                        yeni["UNDERDEDUCTLIMIT"]="0";
                        yeni["GLOBALID"]="";
                        yeni["DEDUCTIONPART1"]="0";
                        yeni["DEDUCTIONPART2"]="0";
                        yeni["SPECODE2"]="";
                        yeni["VATEXCEPTREASON"]="";
                        yeni["PLNUNRSRVAMOUNT"]="0";
                        yeni["PORDCLSPLNUNRSRVAMNT"]="0";
                        yeni["LPRODRSRVSTAT"]="0";
                        yeni["FALINKTYPE"]="0";
                        yeni["DEDUCTCODE"]="";
                        yeni["UPDTHISLINE"]="0";
                        yeni["VATEXCEPTCODE"]="";
                        yeni["PORDERFICHENO"]="";
                        yeni["QPRODFCREF"]="0";
                        yeni["RELTRANSFCREF"]="0";
                        yeni["ATAXEXCEPTREASON"]="";
                        yeni["ATAXEXCEPTCODE"]="";
                        yeni["PRODORDERTYP"]="0";
                        yeni["SUBCONTORDERREF"] = "0";
                        // Added and sent at once, so this line is committed before ISKONTO2 is
                        // tested. A later failure in the same source row leaves it in the table.
                        tablo.Rows.Add(yeni);
                        komut = new SqlCommandBuilder(sda);
                        sda.Update(ds, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                    }
                    //2.ISKONTO
                    if (float.Parse(oku["ISKONTO2"].ToString()) > 0)
                    {
                        // ISKONTO2 line, written only when ISKONTO2 parses above zero. It does not
                        // depend on whether an ISKONTO1 line was written. Like the first block, it
                        // builds its own adapter and empty table.
                        sda = new SqlDataAdapter(sorgu, baglanti2);
                        ds = new DataSet("STOKHAR2");
                        sda.FillSchema(ds, SchemaType.Source, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                        sda.Fill(ds, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                        tablo = ds.Tables[frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE"];

                        yeni = tablo.NewRow();
                        yeni["STOCKREF"] = "0";
                        yeni["LINETYPE"] = "2";
                        yeni["PREVLINEREF"] = "0";
                        yeni["PREVLINENO"] = "0";
                        yeni["DETLINE"] = "0";
                        yeni["TRCODE"] = trCode;
                        yeni["DATE_"] = string.Format("{0:yyyy-MM-dd 00:00:00.000}", oku["TARIH"]);
                        yeni["FTIME"] = zaman;
                        yeni["GLOBTRANS"] = "0";
                        yeni["CALCTYPE"] = "0";
                        yeni["PRODORDERREF"] = "0";
                        yeni["SOURCETYPE"] = "0";
                        DEPOKODUISKONTOSATIRI = oku["DEPOKODU"].ToString() ;
                        yeni["SOURCEINDEX"] = oku["DEPOKODU"].ToString();
                        yeni["SOURCECOSTGRP"] = oku["DEPOKODU"].ToString();
                        yeni["SOURCEWSREF"] = "0";
                        yeni["SOURCEPOLNREF"] = "0";
                        yeni["DESTTYPE"] = "0";
                        yeni["DESTINDEX"] = "0";
                        yeni["DESTCOSTGRP"] = "0";
                        yeni["DESTWSREF"] = "0";
                        yeni["DESTPOLNREF"] = "0";
                        yeni["FACTORYNR"] = "0";
                        yeni["IOCODE"] = stLineIocode;
                        yeni["STFICHEREF"] = irsaliyeRef;
                        // Looked up after the main line, and after the ISKONTO1 line when one was
                        // written, so the lookup sees both.
                        yeni["STFICHELNNO"] = mob.LogoSatirNoBulSTLINE(invoiceRef);
                        yeni["INVOICEREF"] = invoiceRef;
                        yeni["INVOICELNNO"] = mob.LogoSatirNoBulSTLINE(invoiceRef);
                        yeni["CLIENTREF"] = CLIENTREF.ToString();
                        yeni["ORDTRANSREF"] = "0";
                        yeni["ORDFICHEREF"] = "0";
                        yeni["CENTERREF"] = "0";
                        yeni["ACCOUNTREF"] = "0";
                        yeni["VATACCREF"] = "0";
                        yeni["VATCENTERREF"] = "0";
                        yeni["PRACCREF"] = "0";
                        yeni["PRCENTERREF"] = "0";
                        yeni["PRVATACCREF"] = "0";
                        yeni["PRVATCENREF"] = "0";
                        yeni["PROMREF"] = "0";
                        yeni["PAYDEFREF"] = "0";
                        yeni["SPECODE"] = oku["OZELKOD"].ToString();
                        yeni["DELVRYCODE"] = "";
                        yeni["AMOUNT"] = "0";
                        yeni["PRICE"] = "0";
                        // TOTAL comes from ISKONTO2TUTAR and DISCPER from ISKONTO2, while AMOUNT
                        // and PRICE stay "0".
                        yeni["TOTAL"] = oku["ISKONTO2TUTAR"].ToString();
                        yeni["PRCURR"] = "160";
                        yeni["PRPRICE"] = "0";
                        yeni["TRCURR"] = "0";
                        yeni["TRRATE"] = "0";
                        yeni["REPORTRATE"] = "0";
                        yeni["DISTCOST"] = "0";
                        yeni["DISTDISC"] = "0";
                        yeni["DISTEXP"] = "0";
                        yeni["DISTPROM"] = "0";

                        // Same ISKONTO2 text that the test above accepted, stored as the rate of
                        // this line.
                        yeni["DISCPER"]=oku["ISKONTO2"].ToString();

                        yeni["LINEEXP"]="";
                        yeni["UOMREF"]="0";
                        yeni["USREF"]="0";
                        yeni["UINFO1"]="0";
                        yeni["UINFO2"]="0";
                        yeni["UINFO3"]="0";
                        yeni["UINFO4"]="0";
                        yeni["UINFO5"]="0";
                        yeni["UINFO6"]="0";
                        yeni["UINFO7"]="0";
                        yeni["UINFO8"]="0";
                        yeni["PLNAMOUNT"]="0";
                        yeni["VATINC"]="0";
                        yeni["VAT"]="0";
                        yeni["VATAMNT"]="0";
                        yeni["VATMATRAH"]="0";
                        yeni["BILLEDITEM"]="0";
                        yeni["BILLED"]="0";
                        yeni["CPSTFLAG"]="0";
                        yeni["RETCOSTTYPE"]="0";
                        yeni["SOURCELINK"]="0";
                        yeni["RETCOST"]="0";
                        yeni["RETCOSTCURR"]="0";
                        yeni["OUTCOST"]="0";
                        yeni["OUTCOSTCURR"]="0";
                        yeni["RETAMOUNT"]="0";
                        yeni["FAREGREF"]="0";
                        yeni["FAATTRIB"]="0";
                        yeni["CANCELLED"]="0";
                        yeni["LINENET"]="0";
                        yeni["DISTADDEXP"]="0";
                        yeni["FADACCREF"]="0";
                        yeni["FADCENTERREF"]="0";
                        yeni["FARACCREF"]="0";
                        yeni["FARCENTERREF"]="0";
                        yeni["DIFFPRICE"]="0";
                        yeni["DIFFPRCOST"]="0";
                        yeni["DECPRDIFF"]="0";
                        yeni["LPRODSTAT"]="0";
                        yeni["PRDEXPTOTAL"]="0";
                        yeni["DIFFREPPRICE"]="0";
                        yeni["DIFFPRCRCOST"]="0";
                        yeni["SALESMANREF"] = mob.salesManRefBul(oku["PLASIYERKODU"].ToString(), frmGiris.firmNr);
                        yeni["FAPLACCREF"]="0";
                        yeni["FAPLCENTERREF"]="0";
                        yeni["OUTPUTIDCODE"] = "";
                        yeni["DREF"]="0";
                        yeni["COSTRATE"]="0";
                        yeni["XPRICEUPD"]="0";
                        yeni["XPRICE"]="0";
                        yeni["XREPRATE"]="0";
                        yeni["DISTCOEF"]="0";
                        yeni["TRANSQCOK"]="0";
                        yeni["SITEID"]="1";
                        yeni["RECSTATUS"]="1";
                        yeni["ORGLOGICREF"]="0";
                        yeni["WFSTATUS"]="0";
                        yeni["POLINEREF"]="0";
                        yeni["PLNSTTRANSREF"]="0";
                        yeni["NETDISCFLAG"]="0";
                        yeni["NETDISCPERC"]="0";
                        yeni["NETDISCAMNT"]="0";
                        yeni["VATCALCDIFF"]="0";
                        yeni["CONDITIONREF"]="0";
                        yeni["DISTORDERREF"]="0";
                        yeni["DISTORDLINEREF"]="0";

                        kampanyaRef = mob.kampanyaREFBul(oku["OZELKOD"].ToString());
                        // CAMPAIGNREFS1 comes from the same OZELKOD lookup and degerBosIse call as
                        // in the ISKONTO1 line.
                        yeni["CAMPAIGNREFS1"]=this.clsDiger.degerBosIse(kampanyaRef, "0");
                        yeni["CAMPAIGNREFS2"]="0";
                        yeni["CAMPAIGNREFS3"]="0";
                        yeni["CAMPAIGNREFS4"]="0";
                        yeni["CAMPAIGNREFS5"]="0";
                        yeni["POINTCAMPREF"]="0";
                        yeni["CAMPPOINT"]="0";
                        yeni["PROMCLASITEMREF"]="0";
                        yeni["CMPGLINEREF"]="0";
                        yeni["PLNSTTRANSPERNR"]="0";
                        yeni["PORDCLSPLNAMNT"]="0";
                        yeni["VENDCOMM"]="0";
                        yeni["PREVIOUSOUTCOST"]="0";
                        yeni["COSTOFSALEACCREF"]="0";
                        yeni["PURCHACCREF"]="0";
                        yeni["COSTOFSALECNTREF"]="0";
                        yeni["PURCHCENTREF"]="0";
                        yeni["PREVOUTCOSTCURR"]="0";
                        yeni["ABVATAMOUNT"]="0";
                        yeni["ABVATSTATUS"]="0";
                        yeni["PRRATE"]="0";
                        yeni["ADDTAXRATE"]="0";
                        yeni["ADDTAXCONVFACT"]="0";
                        yeni["ADDTAXAMOUNT"]="0";
                        yeni["ADDTAXPRCOST"]="0";
                        yeni["ADDTAXRETCOST"]="0";
                        yeni["ADDTAXRETCOSTCURR"]="0";
                        yeni["GROSSUINFO1"]="0";
                        yeni["GROSSUINFO2"]="0";
                        yeni["ADDTAXPRCOSTCURR"]="0";
                        yeni["ADDTAXACCREF"]="0";
                        yeni["ADDTAXCENTERREF"]="0";
                        yeni["ADDTAXAMNTISUPD"]="0";
                        yeni["INFIDX"]="0";
                        yeni["ADDTAXCOSACCREF"]="0";
                        yeni["ADDTAXCOSCNTREF"]="0";
                        yeni["PREVIOUSATAXPRCOST"]="0";
                        yeni["PREVATAXPRCOSTCURR"]="0";
                        yeni["PRDORDTOTCOEF"]="0";
                        yeni["DEMPEGGEDAMNT"]="0";
                        yeni["STDUNITCOST"]="0";
                        yeni["STDRPUNITCOST"]="0";
                        yeni["COSTDIFFACCREF"]="0";
                        yeni["COSTDIFFCENREF"]="0";
                        yeni["TEXTINC"]="0";
                        yeni["ADDTAXDISCAMOUNT"]="0";
                        yeni["ORGLOGOID"]="";
                        yeni["EXIMFICHENO"]="";
                        yeni["EXIMFCTYPE"]="0";
                        yeni["TRANSEXPLINE"]="0";
                        yeni["INSEXPLINE"]="0";
                        yeni["EXIMWHFCREF"]="0";
                        yeni["EXIMWHLNREF"]="0";
                        yeni["EXIMFILEREF"]="0";
                        yeni["EXIMPROCNR"]="0";
                        yeni["EISRVDSTTYP"]="0";
                        yeni["MAINSTLNREF"]="0";
                        yeni["MADEOFSHRED"]="0";
                        yeni["FROMORDWITHPAY"]="0";
                        yeni["PROJECTREF"]="0";
                        yeni["STATUS"]="0";
                        yeni["CMPGLINEREFS1"]="0";
                        yeni["CAMPPOINTS4"]="0";
                        yeni["CAMPPOINTS3"]="0";
                        yeni["CMPGLINEREFS4"]="0";
                        yeni["CMPGLINEREFS3"]="0";
                        yeni["CMPGLINEREFS2"]="0";
                        yeni["CAMPPOINTS2"]="0";
                        yeni["POINTCAMPREFS2"]="0";
                        yeni["POINTCAMPREFS1"]="0";
                        yeni["DORESERVE"]="0";
                        yeni["CAMPPOINTS1"]="0";
                        yeni["POINTCAMPREFS4"]="0";
                        yeni["POINTCAMPREFS3"]="0";
                        yeni["PRCLISTREF"]="0";
                        yeni["PORDSYMOUTLN"]="0";
                        yeni["REFLVATOTHACCREF"]="0";
                        // Same PARENTLNREF as the ISKONTO1 line of this row, since it is not
                        // looked up again between the two blocks.
                        yeni["PARENTLNREF"] = PARENTLNREF;
                        yeni["OUTREMCOSTCURR"]="0";
                        yeni["REFLVATACCREF"]="0";
                        yeni["AFFECTRISK"]="0";
                        yeni["REFLACCREF"]="0";
                        yeni["REFLOTHACCREF"]="0";
                        yeni["INEFFECTIVECOST"]="0";
                        yeni["ADDTAXVATMATRAH"]="0";
                        yeni["OUTREMCOST"]="0";
                        yeni["YEAR_"]="0";
                        yeni["EXADDTAXRATE"]="0";
                        yeni["OTHRADDTAXCREF"]="0";
                        yeni["MONTH_"]="0";
                        yeni["EXADDTAXCREF"]="0";
                        yeni["EXADDTAXAREF"]="0";
                        yeni["EXADDTAXCONVF"]="0";
                        yeni["OTHRADDTAXAREF"]="0";
                        yeni["VARIANTREF"]="0";
                        yeni["EXIMTYPE"]="0";
                        yeni["OUTREMAMNT"]="0";
                        yeni["CANDEDUCT"]="0";
                        yeni["EIDISTFLNNR"]="0";
                        yeni["EXADDTAXAMNT"]="0";
                        yeni["AFFECTCOLLATRL"]="0";
                        yeni["ALTPROMFLAG"]="0";
                        // A new GUID for this line as well.
                        yeni["GUID"] = Guid.NewGuid().ToString().ToUpper();
                        yeni["OFFTRANSREF"]="0";
                        yeni["OFFERREF"]="0";
                        yeni["CAMPPAYDEFREF"]="0";
                        yeni["RELTRANSLNREF"]="0";
                        yeni["FROMTRANSFER"]="0";
                        yeni["COSTDISTPRICE"]="0";
                        yeni["COSTDISTREPPRICE"]="0";
                        yeni["DIFFPRICEUFRS"]="0";
                        yeni["DIFFREPPRICEUFRS"]="0";
                        yeni["OUTCOSTUFRS"]="0";
                        yeni["OUTCOSTCURRUFRS"]="0";
                        yeni["DIFFPRCOSTUFRS"]="0";
                        yeni["DIFFPRCRCOSTUFRS"]="0";
                        yeni["RETCOSTUFRS"]="0";
                        yeni["RETCOSTCURRUFRS"]="0";
                        yeni["OUTREMCOSTUFRS"]="0";
                        yeni["OUTREMCOSTCURRUFRS"]="0";
                        yeni["INFIDXUFRS"]="0";
                        yeni["ADJPRICEUFRS"]="0";
                        yeni["ADJREPPRICEUFRS"]="0";
                        yeni["ADJPRCOSTUFRS"]="0";
                        yeni["COSTDISTPRICEUFRS"]="0";
                        yeni["COSTDISTREPPRICEUFRS"]="0";
                        yeni["PURCHACCREFUFRS"]="0";
                        yeni["PURCHCENTREFUFRS"]="0";
                        yeni["COSACCREFUFRS"]="0";
                        yeni["PROUTCOSTUFRSDIFF"]="0";
                        yeni["PROUTCOSTCRUFRSDIFF"]="0";
                        yeni["UNDERDEDUCTLIMIT"]="0";
                        yeni["GLOBALID"]="";
                        yeni["DEDUCTIONPART1"]="0";
                        yeni["DEDUCTIONPART2"]="0";
                        yeni["SPECODE2"]="";
                        yeni["VATEXCEPTREASON"]="";
                        yeni["PLNUNRSRVAMOUNT"]="0";
                        yeni["PORDCLSPLNUNRSRVAMNT"]="0";
                        yeni["LPRODRSRVSTAT"]="0";
                        yeni["FALINKTYPE"]="0";
                        yeni["DEDUCTCODE"]="";
                        yeni["UPDTHISLINE"]="0";
                        yeni["VATEXCEPTCODE"]="";
                        yeni["PORDERFICHENO"]="";
                        yeni["QPRODFCREF"]="0";
                        yeni["RELTRANSFCREF"]="0";
                        yeni["ATAXEXCEPTREASON"]="";
                        yeni["ATAXEXCEPTCODE"]="";
                        yeni["PRODORDERTYP"]="0";
                        yeni["SUBCONTORDERREF"] = "0";
                        tablo.Rows.Add(yeni);
                        komut = new SqlCommandBuilder(sda);
                        // Commits this line by itself before the ISKONTO3 test, on the still-open
                        // baglanti2.
                        sda.Update(ds, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                    }

                    //3. ISKONTO
                    if (float.Parse(oku["ISKONTO3"].ToString()) > 0)
                    {
                        // ISKONTO3 line: same shape again, written only when ISKONTO3 parses above
                        // zero. A value of zero or below skips the block, and text that does not
                        // parse throws FormatException before anything in the block runs.
                        sda = new SqlDataAdapter(sorgu, baglanti2);
                        ds = new DataSet("STOKHAR2");
                        sda.FillSchema(ds, SchemaType.Source, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                        sda.Fill(ds, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                        tablo = ds.Tables[frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE"];

                        yeni = tablo.NewRow();
                        yeni["STOCKREF"] = "0";
                        yeni["LINETYPE"] = "2";
                        yeni["PREVLINEREF"] = "0";
                        yeni["PREVLINENO"] = "0";
                        yeni["DETLINE"] = "0";
                        yeni["TRCODE"] = trCode;
                        yeni["DATE_"] = string.Format("{0:yyyy-MM-dd 00:00:00.000}", oku["TARIH"]);
                        yeni["FTIME"] = zaman;
                        yeni["GLOBTRANS"] = "0";
                        yeni["CALCTYPE"] = "0";
                        yeni["PRODORDERREF"] = "0";
                        yeni["SOURCETYPE"] = "0";
                        DEPOKODUISKONTOSATIRI = oku["DEPOKODU"].ToString() ;
                        yeni["SOURCEINDEX"] = oku["DEPOKODU"].ToString();
                        yeni["SOURCECOSTGRP"] = oku["DEPOKODU"].ToString();
                        yeni["SOURCEWSREF"] = "0";
                        yeni["SOURCEPOLNREF"] = "0";
                        yeni["DESTTYPE"] = "0";
                        yeni["DESTINDEX"] = "0";
                        yeni["DESTCOSTGRP"] = "0";
                        yeni["DESTWSREF"] = "0";
                        yeni["DESTPOLNREF"] = "0";
                        yeni["FACTORYNR"] = "0";
                        yeni["IOCODE"] = stLineIocode;
                        yeni["STFICHEREF"] = irsaliyeRef;
                        // The line-number lookup now also sees any ISKONTO1 and ISKONTO2 lines
                        // written for this row.
                        yeni["STFICHELNNO"] = mob.LogoSatirNoBulSTLINE(invoiceRef);
                        yeni["INVOICEREF"] = invoiceRef;
                        yeni["INVOICELNNO"] = mob.LogoSatirNoBulSTLINE(invoiceRef);
                        yeni["CLIENTREF"] = CLIENTREF.ToString();
                        yeni["ORDTRANSREF"] = "0";
                        yeni["ORDFICHEREF"] = "0";
                        yeni["CENTERREF"] = "0";
                        yeni["ACCOUNTREF"] = "0";
                        yeni["VATACCREF"] = "0";
                        yeni["VATCENTERREF"] = "0";
                        yeni["PRACCREF"] = "0";
                        yeni["PRCENTERREF"] = "0";
                        yeni["PRVATACCREF"] = "0";
                        yeni["PRVATCENREF"] = "0";
                        yeni["PROMREF"] = "0";
                        yeni["PAYDEFREF"] = "0";
                        yeni["SPECODE"] = oku["OZELKOD"].ToString();
                        yeni["DELVRYCODE"] = "";
                        yeni["AMOUNT"] = "0";
                        yeni["PRICE"] = "0";
                        // TOTAL comes from ISKONTO3TUTAR and DISCPER from ISKONTO3; quantity and
                        // price stay "0".
                        yeni["TOTAL"] = oku["ISKONTO3TUTAR"].ToString();
                        yeni["PRCURR"] = "160";
                        yeni["PRPRICE"] = "0";
                        yeni["TRCURR"] = "0";
                        yeni["TRRATE"] = "0";
                        yeni["REPORTRATE"] = "0";
                        yeni["DISTCOST"] = "0";
                        yeni["DISTDISC"] = "0";
                        yeni["DISTEXP"] = "0";
                        yeni["DISTPROM"] = "0";

                        // The ISKONTO3 text accepted by the test is stored as the rate.
                        yeni["DISCPER"]=oku["ISKONTO3"].ToString();

                        yeni["LINEEXP"]="";
                        yeni["UOMREF"]="0";
                        yeni["USREF"]="0";
                        yeni["UINFO1"]="0";
                        yeni["UINFO2"]="0";
                        yeni["UINFO3"]="0";
                        yeni["UINFO4"]="0";
                        yeni["UINFO5"]="0";
                        yeni["UINFO6"]="0";
                        yeni["UINFO7"]="0";
                        yeni["UINFO8"]="0";
                        yeni["PLNAMOUNT"]="0";
                        yeni["VATINC"]="0";
                        yeni["VAT"]="0";
                        yeni["VATAMNT"]="0";
                        yeni["VATMATRAH"]="0";
                        yeni["BILLEDITEM"]="0";
                        yeni["BILLED"]="0";
                        yeni["CPSTFLAG"]="0";
                        yeni["RETCOSTTYPE"]="0";
                        yeni["SOURCELINK"]="0";
                        yeni["RETCOST"]="0";
                        yeni["RETCOSTCURR"]="0";
                        yeni["OUTCOST"]="0";
                        yeni["OUTCOSTCURR"]="0";
                        yeni["RETAMOUNT"]="0";
                        yeni["FAREGREF"]="0";
                        yeni["FAATTRIB"]="0";
                        yeni["CANCELLED"]="0";
                        yeni["LINENET"]="0";
                        yeni["DISTADDEXP"]="0";
                        yeni["FADACCREF"]="0";
                        yeni["FADCENTERREF"]="0";
                        yeni["FARACCREF"]="0";
                        yeni["FARCENTERREF"]="0";
                        yeni["DIFFPRICE"]="0";
                        yeni["DIFFPRCOST"]="0";
                        yeni["DECPRDIFF"]="0";
                        yeni["LPRODSTAT"]="0";
                        yeni["PRDEXPTOTAL"]="0";
                        yeni["DIFFREPPRICE"]="0";
                        yeni["DIFFPRCRCOST"]="0";
                        yeni["SALESMANREF"] = mob.salesManRefBul(oku["PLASIYERKODU"].ToString(), frmGiris.firmNr);
                        yeni["FAPLACCREF"]="0";
                        yeni["FAPLCENTERREF"]="0";
                        yeni["OUTPUTIDCODE"] = "";
                        yeni["DREF"]="0";
                        yeni["COSTRATE"]="0";
                        yeni["XPRICEUPD"]="0";
                        yeni["XPRICE"]="0";
                        yeni["XREPRATE"]="0";
                        yeni["DISTCOEF"]="0";
                        yeni["TRANSQCOK"]="0";
                        yeni["SITEID"]="1";
                        yeni["RECSTATUS"]="1";
                        yeni["ORGLOGICREF"]="0";
                        yeni["WFSTATUS"]="0";
                        yeni["POLINEREF"]="0";
                        yeni["PLNSTTRANSREF"]="0";
                        yeni["NETDISCFLAG"]="0";
                        yeni["NETDISCPERC"]="0";
                        yeni["NETDISCAMNT"]="0";
                        yeni["VATCALCDIFF"]="0";
                        yeni["CONDITIONREF"]="0";
                        yeni["DISTORDERREF"]="0";
                        yeni["DISTORDLINEREF"]="0";

                        kampanyaRef = mob.kampanyaREFBul(oku["OZELKOD"].ToString());
                        // The same OZELKOD lookup is repeated once more for CAMPAIGNREFS1.
                        yeni["CAMPAIGNREFS1"]=this.clsDiger.degerBosIse(kampanyaRef, "0");
                        yeni["CAMPAIGNREFS2"]="0";
                        yeni["CAMPAIGNREFS3"]="0";
                        yeni["CAMPAIGNREFS4"]="0";
                        yeni["CAMPAIGNREFS5"]="0";
                        yeni["POINTCAMPREF"]="0";
                        yeni["CAMPPOINT"]="0";
                        yeni["PROMCLASITEMREF"]="0";
                        yeni["CMPGLINEREF"]="0";
                        yeni["PLNSTTRANSPERNR"]="0";
                        yeni["PORDCLSPLNAMNT"]="0";
                        yeni["VENDCOMM"]="0";
                        yeni["PREVIOUSOUTCOST"]="0";
                        yeni["COSTOFSALEACCREF"]="0";
                        yeni["PURCHACCREF"]="0";
                        yeni["COSTOFSALECNTREF"]="0";
                        yeni["PURCHCENTREF"]="0";
                        yeni["PREVOUTCOSTCURR"]="0";
                        yeni["ABVATAMOUNT"]="0";
                        yeni["ABVATSTATUS"]="0";
                        yeni["PRRATE"]="0";
                        yeni["ADDTAXRATE"]="0";
                        yeni["ADDTAXCONVFACT"]="0";
                        yeni["ADDTAXAMOUNT"]="0";
                        yeni["ADDTAXPRCOST"]="0";
                        yeni["ADDTAXRETCOST"]="0";
                        yeni["ADDTAXRETCOSTCURR"]="0";
                        yeni["GROSSUINFO1"]="0";
                        yeni["GROSSUINFO2"]="0";
                        yeni["ADDTAXPRCOSTCURR"]="0";
                        yeni["ADDTAXACCREF"]="0";
                        yeni["ADDTAXCENTERREF"]="0";
                        yeni["ADDTAXAMNTISUPD"]="0";
                        yeni["INFIDX"]="0";
                        yeni["ADDTAXCOSACCREF"]="0";
                        yeni["ADDTAXCOSCNTREF"]="0";
                        yeni["PREVIOUSATAXPRCOST"]="0";
                        yeni["PREVATAXPRCOSTCURR"]="0";
                        yeni["PRDORDTOTCOEF"]="0";
                        yeni["DEMPEGGEDAMNT"]="0";
                        yeni["STDUNITCOST"]="0";
                        yeni["STDRPUNITCOST"]="0";
                        yeni["COSTDIFFACCREF"]="0";
                        yeni["COSTDIFFCENREF"]="0";
                        yeni["TEXTINC"]="0";
                        yeni["ADDTAXDISCAMOUNT"]="0";
                        yeni["ORGLOGOID"]="";
                        yeni["EXIMFICHENO"]="";
                        yeni["EXIMFCTYPE"]="0";
                        yeni["TRANSEXPLINE"]="0";
                        yeni["INSEXPLINE"]="0";
                        yeni["EXIMWHFCREF"]="0";
                        yeni["EXIMWHLNREF"]="0";
                        yeni["EXIMFILEREF"]="0";
                        yeni["EXIMPROCNR"]="0";
                        yeni["EISRVDSTTYP"]="0";
                        yeni["MAINSTLNREF"]="0";
                        yeni["MADEOFSHRED"]="0";
                        yeni["FROMORDWITHPAY"]="0";
                        yeni["PROJECTREF"]="0";
                        yeni["STATUS"]="0";
                        yeni["CMPGLINEREFS1"]="0";
                        yeni["CAMPPOINTS4"]="0";
                        yeni["CAMPPOINTS3"]="0";
                        yeni["CMPGLINEREFS4"]="0";
                        yeni["CMPGLINEREFS3"]="0";
                        yeni["CMPGLINEREFS2"]="0";
                        yeni["CAMPPOINTS2"]="0";
                        yeni["POINTCAMPREFS2"]="0";
                        yeni["POINTCAMPREFS1"]="0";
                        yeni["DORESERVE"]="0";
                        yeni["CAMPPOINTS1"]="0";
                        yeni["POINTCAMPREFS4"]="0";
                        yeni["POINTCAMPREFS3"]="0";
                        yeni["PRCLISTREF"]="0";
                        yeni["PORDSYMOUTLN"]="0";
                        yeni["REFLVATOTHACCREF"]="0";
                        // Shares the PARENTLNREF of the other ISKONTO lines of this source row.
                        yeni["PARENTLNREF"] = PARENTLNREF;
                        yeni["OUTREMCOSTCURR"]="0";
                        yeni["REFLVATACCREF"]="0";
                        yeni["AFFECTRISK"]="0";
                        yeni["REFLACCREF"]="0";
                        yeni["REFLOTHACCREF"]="0";
                        yeni["INEFFECTIVECOST"]="0";
                        yeni["ADDTAXVATMATRAH"]="0";
                        yeni["OUTREMCOST"]="0";
                        yeni["YEAR_"]="0";
                        yeni["EXADDTAXRATE"]="0";
                        yeni["OTHRADDTAXCREF"]="0";
                        yeni["MONTH_"]="0";
                        yeni["EXADDTAXCREF"]="0";
                        yeni["EXADDTAXAREF"]="0";
                        yeni["EXADDTAXCONVF"]="0";
                        yeni["OTHRADDTAXAREF"]="0";
                        yeni["VARIANTREF"]="0";
                        yeni["EXIMTYPE"]="0";
                        yeni["OUTREMAMNT"]="0";
                        yeni["CANDEDUCT"]="0";
                        yeni["EIDISTFLNNR"]="0";
                        yeni["EXADDTAXAMNT"]="0";
                        yeni["AFFECTCOLLATRL"]="0";
                        yeni["ALTPROMFLAG"]="0";
                        // Fresh GUID for the ISKONTO3 line.
                        yeni["GUID"] = Guid.NewGuid().ToString().ToUpper();
                        yeni["OFFTRANSREF"]="0";
                        yeni["OFFERREF"]="0";
                        yeni["CAMPPAYDEFREF"]="0";
                        yeni["RELTRANSLNREF"]="0";
                        yeni["FROMTRANSFER"]="0";
                        yeni["COSTDISTPRICE"]="0";
                        yeni["COSTDISTREPPRICE"]="0";
                        yeni["DIFFPRICEUFRS"]="0";
                        yeni["DIFFREPPRICEUFRS"]="0";
                        yeni["OUTCOSTUFRS"]="0";
                        yeni["OUTCOSTCURRUFRS"]="0";
                        yeni["DIFFPRCOSTUFRS"]="0";
                        yeni["DIFFPRCRCOSTUFRS"]="0";
                        yeni["RETCOSTUFRS"]="0";
                        yeni["RETCOSTCURRUFRS"]="0";
                        yeni["OUTREMCOSTUFRS"]="0";
                        yeni["OUTREMCOSTCURRUFRS"]="0";
                        yeni["INFIDXUFRS"]="0";
                        yeni["ADJPRICEUFRS"]="0";
                        yeni["ADJREPPRICEUFRS"]="0";
                        yeni["ADJPRCOSTUFRS"]="0";
                        yeni["COSTDISTPRICEUFRS"]="0";
                        yeni["COSTDISTREPPRICEUFRS"]="0";
                        yeni["PURCHACCREFUFRS"]="0";
                        yeni["PURCHCENTREFUFRS"]="0";
                        yeni["COSACCREFUFRS"]="0";
                        yeni["PROUTCOSTUFRSDIFF"]="0";
                        yeni["PROUTCOSTCRUFRSDIFF"]="0";
                        yeni["UNDERDEDUCTLIMIT"]="0";
                        yeni["GLOBALID"]="";
                        yeni["DEDUCTIONPART1"]="0";
                        yeni["DEDUCTIONPART2"]="0";
                        yeni["SPECODE2"]="";
                        yeni["VATEXCEPTREASON"]="";
                        yeni["PLNUNRSRVAMOUNT"]="0";
                        yeni["PORDCLSPLNUNRSRVAMNT"]="0";
                        yeni["LPRODRSRVSTAT"]="0";
                        yeni["FALINKTYPE"]="0";
                        yeni["DEDUCTCODE"]="";
                        yeni["UPDTHISLINE"]="0";
                        yeni["VATEXCEPTCODE"]="";
                        yeni["PORDERFICHENO"]="";
                        yeni["QPRODFCREF"]="0";
                        yeni["RELTRANSFCREF"]="0";
                        yeni["ATAXEXCEPTREASON"]="";
                        yeni["ATAXEXCEPTCODE"]="";
                        yeni["PRODORDERTYP"]="0";
                        yeni["SUBCONTORDERREF"] = "0";
                        tablo.Rows.Add(yeni);
                        komut = new SqlCommandBuilder(sda);
                        // Commits the ISKONTO3 line before ISKONTO4 is tested.
                        sda.Update(ds, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                    }

                    //4. ISKONTO
                    if (float.Parse(oku["ISKONTO4"].ToString()) > 0)
                    {
                        // ISKONTO4 line, the last one checked. A source row can therefore produce
                        // at most five STLINE rows: one main line and up to four ISKONTO lines.
                        sda = new SqlDataAdapter(sorgu, baglanti2);
                        ds = new DataSet("STOKHAR2");
                        sda.FillSchema(ds, SchemaType.Source, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                        sda.Fill(ds, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                        tablo = ds.Tables[frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE"];

                        yeni = tablo.NewRow();
                        yeni["STOCKREF"] = "0";
                        yeni["LINETYPE"] = "2";
                        yeni["PREVLINEREF"] = "0";
                        yeni["PREVLINENO"] = "0";
                        yeni["DETLINE"] = "0";
                        yeni["TRCODE"] = trCode;
                        yeni["DATE_"] = string.Format("{0:yyyy-MM-dd 00:00:00.000}", oku["TARIH"]);
                        yeni["FTIME"] = zaman;
                        yeni["GLOBTRANS"] = "0";
                        yeni["CALCTYPE"] = "0";
                        yeni["PRODORDERREF"] = "0";
                        yeni["SOURCETYPE"] = "0";
                        DEPOKODUISKONTOSATIRI = oku["DEPOKODU"].ToString() ;
                        yeni["SOURCEINDEX"] = oku["DEPOKODU"].ToString();
                        yeni["SOURCECOSTGRP"] = oku["DEPOKODU"].ToString();
                        yeni["SOURCEWSREF"] = "0";
                        yeni["SOURCEPOLNREF"] = "0";
                        yeni["DESTTYPE"] = "0";
                        yeni["DESTINDEX"] = "0";
                        yeni["DESTCOSTGRP"] = "0";
                        yeni["DESTWSREF"] = "0";
                        yeni["DESTPOLNREF"] = "0";
                        yeni["FACTORYNR"] = "0";
                        yeni["IOCODE"] = stLineIocode;
                        yeni["STFICHEREF"] = irsaliyeRef;
                        // Both line numbers are again taken from LogoSatirNoBulSTLINE after every
                        // earlier insert of this row.
                        yeni["STFICHELNNO"] = mob.LogoSatirNoBulSTLINE(invoiceRef);
                        yeni["INVOICEREF"] = invoiceRef;
                        yeni["INVOICELNNO"] = mob.LogoSatirNoBulSTLINE(invoiceRef);
                        yeni["CLIENTREF"] = CLIENTREF.ToString();
                        yeni["ORDTRANSREF"] = "0";
                        yeni["ORDFICHEREF"] = "0";
                        yeni["CENTERREF"] = "0";
                        yeni["ACCOUNTREF"] = "0";
                        yeni["VATACCREF"] = "0";
                        yeni["VATCENTERREF"] = "0";
                        yeni["PRACCREF"] = "0";
                        yeni["PRCENTERREF"] = "0";
                        yeni["PRVATACCREF"] = "0";
                        yeni["PRVATCENREF"] = "0";
                        yeni["PROMREF"] = "0";
                        yeni["PAYDEFREF"] = "0";
                        yeni["SPECODE"] = oku["OZELKOD"].ToString();
                        yeni["DELVRYCODE"] = "";
                        yeni["AMOUNT"] = "0";
                        yeni["PRICE"] = "0";
                        // TOTAL comes from ISKONTO4TUTAR and DISCPER from ISKONTO4, with AMOUNT
                        // and PRICE "0".
                        yeni["TOTAL"] = oku["ISKONTO4TUTAR"].ToString();
                        yeni["PRCURR"] = "160";
                        yeni["PRPRICE"] = "0";
                        yeni["TRCURR"] = "0";
                        yeni["TRRATE"] = "0";
                        yeni["REPORTRATE"] = "0";
                        yeni["DISTCOST"] = "0";
                        yeni["DISTDISC"] = "0";
                        yeni["DISTEXP"] = "0";
                        yeni["DISTPROM"] = "0";

                        // The ISKONTO4 text that passed the test is stored as DISCPER.
                        yeni["DISCPER"]=oku["ISKONTO4"].ToString();

                        yeni["LINEEXP"]="";
                        yeni["UOMREF"]="0";
                        yeni["USREF"]="0";
                        yeni["UINFO1"]="0";
                        yeni["UINFO2"]="0";
                        yeni["UINFO3"]="0";
                        yeni["UINFO4"]="0";
                        yeni["UINFO5"]="0";
                        yeni["UINFO6"]="0";
                        yeni["UINFO7"]="0";
                        yeni["UINFO8"]="0";
                        yeni["PLNAMOUNT"]="0";
                        yeni["VATINC"]="0";
                        yeni["VAT"]="0";
                        yeni["VATAMNT"]="0";
                        yeni["VATMATRAH"]="0";
                        yeni["BILLEDITEM"]="0";
                        yeni["BILLED"]="0";
                        yeni["CPSTFLAG"]="0";
                        yeni["RETCOSTTYPE"]="0";
                        yeni["SOURCELINK"]="0";
                        yeni["RETCOST"]="0";
                        yeni["RETCOSTCURR"]="0";
                        yeni["OUTCOST"]="0";
                        yeni["OUTCOSTCURR"]="0";
                        yeni["RETAMOUNT"]="0";
                        yeni["FAREGREF"]="0";
                        yeni["FAATTRIB"]="0";
                        yeni["CANCELLED"]="0";
                        yeni["LINENET"]="0";
                        yeni["DISTADDEXP"]="0";
                        yeni["FADACCREF"]="0";
                        yeni["FADCENTERREF"]="0";
                        yeni["FARACCREF"]="0";
                        yeni["FARCENTERREF"]="0";
                        yeni["DIFFPRICE"]="0";
                        yeni["DIFFPRCOST"]="0";
                        yeni["DECPRDIFF"]="0";
                        yeni["LPRODSTAT"]="0";
                        yeni["PRDEXPTOTAL"]="0";
                        yeni["DIFFREPPRICE"]="0";
                        yeni["DIFFPRCRCOST"]="0";
                        yeni["SALESMANREF"] = mob.salesManRefBul(oku["PLASIYERKODU"].ToString(), frmGiris.firmNr);
                        yeni["FAPLACCREF"]="0";
                        yeni["FAPLCENTERREF"]="0";
                        yeni["OUTPUTIDCODE"] = "";
                        yeni["DREF"]="0";
                        yeni["COSTRATE"]="0";
                        yeni["XPRICEUPD"]="0";
                        yeni["XPRICE"]="0";
                        yeni["XREPRATE"]="0";
                        yeni["DISTCOEF"]="0";
                        yeni["TRANSQCOK"]="0";
                        yeni["SITEID"]="1";
                        yeni["RECSTATUS"]="1";
                        yeni["ORGLOGICREF"]="0";
                        yeni["WFSTATUS"]="0";
                        yeni["POLINEREF"]="0";
                        yeni["PLNSTTRANSREF"]="0";
                        yeni["NETDISCFLAG"]="0";
                        yeni["NETDISCPERC"]="0";
                        yeni["NETDISCAMNT"]="0";
                        yeni["VATCALCDIFF"]="0";
                        yeni["CONDITIONREF"]="0";
                        yeni["DISTORDERREF"]="0";
                        yeni["DISTORDLINEREF"]="0";

                        kampanyaRef = mob.kampanyaREFBul(oku["OZELKOD"].ToString());
                        // CAMPAIGNREFS1 is filled in the same way as on the other ISKONTO lines.
                        yeni["CAMPAIGNREFS1"]=this.clsDiger.degerBosIse(kampanyaRef, "0");
                        yeni["CAMPAIGNREFS2"]="0";
                        yeni["CAMPAIGNREFS3"]="0";
                        yeni["CAMPAIGNREFS4"]="0";
                        yeni["CAMPAIGNREFS5"]="0";
                        yeni["POINTCAMPREF"]="0";
                        yeni["CAMPPOINT"]="0";
                        yeni["PROMCLASITEMREF"]="0";
                        yeni["CMPGLINEREF"]="0";
                        yeni["PLNSTTRANSPERNR"]="0";
                        yeni["PORDCLSPLNAMNT"]="0";
                        yeni["VENDCOMM"]="0";
                        yeni["PREVIOUSOUTCOST"]="0";
                        yeni["COSTOFSALEACCREF"]="0";
                        yeni["PURCHACCREF"]="0";
                        yeni["COSTOFSALECNTREF"]="0";
                        yeni["PURCHCENTREF"]="0";
                        yeni["PREVOUTCOSTCURR"]="0";
                        yeni["ABVATAMOUNT"]="0";
                        yeni["ABVATSTATUS"]="0";
                        yeni["PRRATE"]="0";
                        yeni["ADDTAXRATE"]="0";
                        yeni["ADDTAXCONVFACT"]="0";
                        yeni["ADDTAXAMOUNT"]="0";
                        yeni["ADDTAXPRCOST"]="0";
                        yeni["ADDTAXRETCOST"]="0";
                        yeni["ADDTAXRETCOSTCURR"]="0";
                        yeni["GROSSUINFO1"]="0";
                        yeni["GROSSUINFO2"]="0";
                        yeni["ADDTAXPRCOSTCURR"]="0";
                        yeni["ADDTAXACCREF"]="0";
                        yeni["ADDTAXCENTERREF"]="0";
                        yeni["ADDTAXAMNTISUPD"]="0";
                        yeni["INFIDX"]="0";
                        yeni["ADDTAXCOSACCREF"]="0";
                        yeni["ADDTAXCOSCNTREF"]="0";
                        yeni["PREVIOUSATAXPRCOST"]="0";
                        yeni["PREVATAXPRCOSTCURR"]="0";
                        yeni["PRDORDTOTCOEF"]="0";
                        yeni["DEMPEGGEDAMNT"]="0";
                        yeni["STDUNITCOST"]="0";
                        yeni["STDRPUNITCOST"]="0";
                        yeni["COSTDIFFACCREF"]="0";
                        yeni["COSTDIFFCENREF"]="0";
                        yeni["TEXTINC"]="0";
                        yeni["ADDTAXDISCAMOUNT"]="0";
                        yeni["ORGLOGOID"]="";
                        yeni["EXIMFICHENO"]="";
                        yeni["EXIMFCTYPE"]="0";
                        yeni["TRANSEXPLINE"]="0";
                        yeni["INSEXPLINE"]="0";
                        yeni["EXIMWHFCREF"]="0";
                        yeni["EXIMWHLNREF"]="0";
                        yeni["EXIMFILEREF"]="0";
                        yeni["EXIMPROCNR"]="0";
                        yeni["EISRVDSTTYP"]="0";
                        yeni["MAINSTLNREF"]="0";
                        yeni["MADEOFSHRED"]="0";
                        yeni["FROMORDWITHPAY"]="0";
                        yeni["PROJECTREF"]="0";
                        yeni["STATUS"]="0";
                        yeni["CMPGLINEREFS1"]="0";
                        yeni["CAMPPOINTS4"]="0";
                        yeni["CAMPPOINTS3"]="0";
                        yeni["CMPGLINEREFS4"]="0";
                        yeni["CMPGLINEREFS3"]="0";
                        yeni["CMPGLINEREFS2"]="0";
                        yeni["CAMPPOINTS2"]="0";
                        yeni["POINTCAMPREFS2"]="0";
                        yeni["POINTCAMPREFS1"]="0";
                        yeni["DORESERVE"]="0";
                        yeni["CAMPPOINTS1"]="0";
                        yeni["POINTCAMPREFS4"]="0";
                        yeni["POINTCAMPREFS3"]="0";
                        yeni["PRCLISTREF"]="0";
                        yeni["PORDSYMOUTLN"]="0";
                        yeni["REFLVATOTHACCREF"]="0";
                        // Same PARENTLNREF as the other ISKONTO lines of this source row.
                        yeni["PARENTLNREF"] = PARENTLNREF;
                        yeni["OUTREMCOSTCURR"]="0";
                        yeni["REFLVATACCREF"]="0";
                        yeni["AFFECTRISK"]="0";
                        yeni["REFLACCREF"]="0";
                        yeni["REFLOTHACCREF"]="0";
                        yeni["INEFFECTIVECOST"]="0";
                        yeni["ADDTAXVATMATRAH"]="0";
                        yeni["OUTREMCOST"]="0";
                        yeni["YEAR_"]="0";
                        yeni["EXADDTAXRATE"]="0";
                        yeni["OTHRADDTAXCREF"]="0";
                        yeni["MONTH_"]="0";
                        yeni["EXADDTAXCREF"]="0";
                        yeni["EXADDTAXAREF"]="0";
                        yeni["EXADDTAXCONVF"]="0";
                        yeni["OTHRADDTAXAREF"]="0";
                        yeni["VARIANTREF"]="0";
                        yeni["EXIMTYPE"]="0";
                        yeni["OUTREMAMNT"]="0";
                        yeni["CANDEDUCT"]="0";
                        yeni["EIDISTFLNNR"]="0";
                        yeni["EXADDTAXAMNT"]="0";
                        yeni["AFFECTCOLLATRL"]="0";
                        yeni["ALTPROMFLAG"]="0";
                        // Fresh GUID for the ISKONTO4 line.
                        yeni["GUID"] = Guid.NewGuid().ToString().ToUpper();
                        yeni["OFFTRANSREF"]="0";
                        yeni["OFFERREF"]="0";
                        yeni["CAMPPAYDEFREF"]="0";
                        yeni["RELTRANSLNREF"]="0";
                        yeni["FROMTRANSFER"]="0";
                        yeni["COSTDISTPRICE"]="0";
                        yeni["COSTDISTREPPRICE"]="0";
                        yeni["DIFFPRICEUFRS"]="0";
                        yeni["DIFFREPPRICEUFRS"]="0";
                        yeni["OUTCOSTUFRS"]="0";
                        yeni["OUTCOSTCURRUFRS"]="0";
                        yeni["DIFFPRCOSTUFRS"]="0";
                        yeni["DIFFPRCRCOSTUFRS"]="0";
                        yeni["RETCOSTUFRS"]="0";
                        yeni["RETCOSTCURRUFRS"]="0";
                        yeni["OUTREMCOSTUFRS"]="0";
                        yeni["OUTREMCOSTCURRUFRS"]="0";
                        yeni["INFIDXUFRS"]="0";
                        yeni["ADJPRICEUFRS"]="0";
                        yeni["ADJREPPRICEUFRS"]="0";
                        yeni["ADJPRCOSTUFRS"]="0";
                        yeni["COSTDISTPRICEUFRS"]="0";
                        yeni["COSTDISTREPPRICEUFRS"]="0";
                        yeni["PURCHACCREFUFRS"]="0";
                        yeni["PURCHCENTREFUFRS"]="0";
                        yeni["COSACCREFUFRS"]="0";
                        yeni["PROUTCOSTUFRSDIFF"]="0";
                        yeni["PROUTCOSTCRUFRSDIFF"]="0";
                        yeni["UNDERDEDUCTLIMIT"]="0";
                        yeni["GLOBALID"]="";
                        yeni["DEDUCTIONPART1"]="0";
                        yeni["DEDUCTIONPART2"]="0";
                        yeni["SPECODE2"]="";
                        yeni["VATEXCEPTREASON"]="";
                        yeni["PLNUNRSRVAMOUNT"]="0";
                        yeni["PORDCLSPLNUNRSRVAMNT"]="0";
                        yeni["LPRODRSRVSTAT"]="0";
                        yeni["FALINKTYPE"]="0";
                        yeni["DEDUCTCODE"]="";
                        yeni["UPDTHISLINE"]="0";
                        yeni["VATEXCEPTCODE"]="";
                        yeni["PORDERFICHENO"]="";
                        yeni["QPRODFCREF"]="0";
                        yeni["RELTRANSFCREF"]="0";
                        yeni["ATAXEXCEPTREASON"]="";
                        yeni["ATAXEXCEPTCODE"]="";
                        yeni["PRODORDERTYP"]="0";
                        yeni["SUBCONTORDERREF"] = "0";
                        tablo.Rows.Add(yeni);
                        komut = new SqlCommandBuilder(sda);
                        // Last insert for this source row. The loop then moves to the next
                        // STOKHAR2 row and builds a new main line.
                        sda.Update(ds, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");

                    }
                }
                // Reached only when every row has been processed without an exception. The write
                // connection is closed first, then the reader, then baglanti.
                baglanti2.Close();
                oku.Close();

                baglanti.Close();
            }
            catch (SqlException ex)
            {
                // On a SqlException, baglanti is closed and the message is shown to the user. The
                // method then returns normally, and rows committed by earlier Update calls stay in
                // the table.
                baglanti.Close();
                MessageBox.Show(ex.Message);
            }
        }
    }
}
