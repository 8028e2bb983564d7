/*
 * Copies the lines of one document from the STOKHAR2 table into a period-specific STLINE table,
 * writing a pair of rows for each line. Lines are read through a data reader on one connection,
 * and the rows are written through a second connection. Each row is built on an empty DataTable
 * that carries only the STLINE schema, then inserted by an adapter whose INSERT command comes from
 * a SqlCommandBuilder. In each pair, the first row has DEPOKODU as source and HEDEFDEPO as
 * destination with IOCODE 3, and the second row swaps the two warehouses and uses IOCODE 2. Stock,
 * unit set, unit and salesman references come from helper methods on mob, while the table name
 * prefix and both connection strings come from static members of frmGiris that must already hold
 * values.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using DevExpress.XtraEditors;
using Microsoft.Win32;

namespace Norvelia
{
    public partial class frmDAT : Form
    {
        /// <summary>
        /// Writes two STLINE rows for every STOKHAR2 row that matches the form's txtEvrakSeri and
        /// txtEvrakSira text and the evrakTipimiz and alisSatisTipi fields. irsaliyeRef becomes
        /// STFICHEREF of every row written, and zaman is stored unchanged in FTIME. Nothing is
        /// returned, and when no STOKHAR2 row matches, nothing is written and both connections are
        /// closed.
        /// </summary>
        public void stokHareketleriYapDAT(string irsaliyeRef,string trCode,string evrakTipi,string zaman)
        {
            // This connection is opened before the try block, so if opening it fails the exception
            // goes straight to the caller, with no message box shown.
            SqlConnection kalemlerc = new SqlConnection(frmGiris.connString);
            kalemlerc.Open();

            try
            {
                // The condition 1=0 matches no rows, so this query only supplies STLINE's column
                // schema to FillSchema, Fill and the SqlCommandBuilder. The table name joins
                // frmGiris.sirketDonemi, frmGiris.calismaDonemi and STLINE with no separator, so
                // values "A" and "B" would address table ABSTLINE.
                string go = "SELECT * FROM " + frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE where 1=0";
                // All four filters are parameters. Each value is prefixed with "" so it is sent as
                // a string, and a null field becomes an empty string rather than a null parameter.
                string ssonStok = "SELECT * FROM STOKHAR2 WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND EVRAKTIPI=@EVRAKTIPI AND TIPI=@TIPI";
                SqlCommand GetirssonStok = new SqlCommand(ssonStok, kalemlerc);
                GetirssonStok.Parameters.AddWithValue("@EVRAKSERI", "" + txtEvrakSeri.Text);
                GetirssonStok.Parameters.AddWithValue("@EVRAKSIRA", "" + txtEvrakSira.Text);
                GetirssonStok.Parameters.AddWithValue("@EVRAKTIPI", "" + evrakTipimiz);
                GetirssonStok.Parameters.AddWithValue("@TIPI", "" + alisSatisTipi);
                // The reader keeps kalemlerc busy until it is closed after the loop. An adapter on
                // kalemlerc could not run while the reader is open unless the connection string
                // enables multiple active result sets, which is why the inserts go through giris.
                SqlDataReader sonStokOku = GetirssonStok.ExecuteReader();

                // A second connection, built from a separate connection string, carries every
                // schema read and insert in the loop.
                SqlConnection giris = new SqlConnection(frmGiris.ulasilacakBaglantiSorgusuLogo);
                giris.Open();
                // Each pass handles one STOKHAR2 line and commits both of its inserts before the
                // next line is read.
                while (sonStokOku.Read())
                {
                    // The stock reference found from STOKKODU is used for STOCKREF on both rows
                    // and as the key for the unit set lookup below.
                    int stokRef = mob.stockRefBul(sonStokOku["STOKKODU"].ToString());
                    int ltsayi = mob.IrsaliyeSatiriDahaOnceKaydedilmismiStline(irsaliyeRef.ToString(),stokRef.ToString());
                    // A fresh adapter and DataSet are created for each row, so every Update sends
                    // only the one row added to that DataSet.
                    SqlDataAdapter dar = new SqlDataAdapter(go, giris);
                    DataSet dsr = new DataSet("STOKHAR2");
                    // SchemaType.Source reads column types and key information from the server, so
                    // values assigned below are converted to the real column types.
                    dar.FillSchema(dsr, System.Data.SchemaType.Source, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                    // Because of the 1=0 condition, Fill adds no rows; the table exists only to
                    // shape the new row.
                    dar.Fill(dsr, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                    DataTable dtr = dsr.Tables[frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE"];
                    // The new row stays detached until Rows.Add. Each assignment below converts
                    // the value to the column type, and a string that cannot be converted throws
                    // ArgumentException, which the SqlException handler does not catch.
                    DataRow dr = dtr.NewRow();

                    dr["STOCKREF"] = stokRef;
                    dr["LINETYPE"] = 0;
                    dr["PREVLINEREF"] = 0;
                    dr["PREVLINENO"] = 0;
                    dr["DETLINE"] = 0;
                    // TRCODE is fixed at 25 for both rows of every pair.
                    dr["TRCODE"] = 25;
                    // The time part of the format is literal zeros, so any time of day in TARIH is
                    // dropped and only the date is kept. The mirror row uses the same format.
                    dr["DATE_"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", sonStokOku["TARIH"]);
                    dr["FTIME"] = zaman;
                    dr["GLOBTRANS"] = 0;
                    dr["CALCTYPE"] = 0;
                    dr["PRODORDERREF"] = 0;
                    dr["SOURCETYPE"] = 0;
                    // In this first row, DEPOKODU fills both source fields and HEDEFDEPO fills
                    // both destination fields; the mirror row reverses them.
                    dr["SOURCEINDEX"] = sonStokOku["DEPOKODU"].ToString();
                    dr["SOURCECOSTGRP"] = sonStokOku["DEPOKODU"].ToString();
                    dr["SOURCEWSREF"] = 0;
                    dr["SOURCEPOLNREF"] = 0;
                    dr["DESTTYPE"] = 0;
                    dr["DESTINDEX"] = sonStokOku["HEDEFDEPO"].ToString();
                    dr["DESTCOSTGRP"] = sonStokOku["HEDEFDEPO"].ToString();
                    dr["DESTWSREF"] = 0;
                    dr["DESTPOLNREF"] = 0;
                    dr["FACTORYNR"] = 0;
                    // IOCODE 3 marks this row. The mirror row uses 2, and together with the
                    // swapped warehouses and its own GUID, that is the only difference between the
                    // two rows.
                    dr["IOCODE"] = 3;
                    dr["STFICHEREF"] = irsaliyeRef;
                    // The line number is looked up once per source line, after the previous line's
                    // pair has already been inserted, and is reused for the mirror row, so both
                    // rows of a pair share STFICHELNNO.
                    int lns = mob.LogoSatirNoBulSTFICHEREF_IRSALIYE(irsaliyeRef);
                    dr["STFICHELNNO"] = lns;
                    dr["INVOICEREF"] = 0;
                    dr["INVOICELNNO"] = 0;
                    dr["CLIENTREF"] = 0;
                    dr["ORDTRANSREF"] = 0;
                    dr["ORDFICHEREF"] = 0;
                    dr["CENTERREF"] = 0;
                    // Both locals stay 0 and feed ACCOUNTREF and VATACCREF on both rows of the
                    // pair.
                    int actrefler = 0;
                    int actrefs = 0;

                    dr["ACCOUNTREF"] = actrefler;
                    dr["VATACCREF"] = actrefs;
                    dr["VATCENTERREF"] = 0;
                    dr["PRACCREF"] = 0;
                    dr["PRCENTERREF"] = 0;
                    dr["PRVATACCREF"] = 0;
                    dr["PRVATCENREF"] = 0;
                    dr["PROMREF"] = 0;
                    dr["PAYDEFREF"] = 0;
                    dr["SPECODE"] = sonStokOku["OZELKOD"].ToString();
                    dr["DELVRYCODE"] = "";
                    // Amounts are copied as strings and converted back by the column types. With
                    // MIKTAR 5 and ARATOPLAM 50, both rows get AMOUNT 5, and TOTAL, VATMATRAH and
                    // LINENET are all 50; the quantity is not negated on either row.
                    dr["AMOUNT"] = sonStokOku["MIKTAR"].ToString();
                    dr["PRICE"] = sonStokOku["FIYAT"].ToString();
                    dr["TOTAL"] = sonStokOku["ARATOPLAM"].ToString();
                    dr["PRCURR"] = 160;
                    dr["PRPRICE"] = sonStokOku["FIYAT"].ToString();
                    dr["TRCURR"] = 0;
                    dr["TRRATE"] = 0;
                    dr["REPORTRATE"] = 0;
                    // The same ISKONTOTOPLAMI value goes into both DISTCOST and DISTDISC.
                    dr["DISTCOST"] = sonStokOku["ISKONTOTOPLAMI"].ToString();
                    dr["DISTDISC"] = sonStokOku["ISKONTOTOPLAMI"].ToString();
                    dr["DISTEXP"] = 0;
                    dr["DISTPROM"] = 0;
                    dr["DISCPER"] = 0;
                    dr["LINEEXP"] = "";

                    // The unit set must be found first, because the unit reference is looked up
                    // from it. Both values are reused for the mirror row without a second lookup.
                    string usetB = mob.stokUNITSETREFBul(stokRef);
                    string uomtB = mob.stokUOMREFBUL(usetB);
                    dr["UOMREF"] = uomtB;
                    dr["USREF"] = usetB;
                    // UINFO1 and UINFO2 are both 1, and the other UINFO columns are 0.
                    dr["UINFO1"] = 1;
                    dr["UINFO2"] = 1;
                    dr["UINFO3"] = 0;
                    dr["UINFO4"] = 0;
                    dr["UINFO5"] = 0;
                    dr["UINFO6"] = 0;
                    dr["UINFO7"] = 0;
                    dr["UINFO8"] = 0;
                    dr["PLNAMOUNT"] = 0;
                    dr["VATINC"] = 0;
                    // The VAT rate and VAT amount come straight from KDVORANI and KDVTOPLAMI. The
                    // VAT base reuses ARATOPLAM, the same value as TOTAL.
                    dr["VAT"] = sonStokOku["KDVORANI"].ToString();
                    dr["VATAMNT"] = sonStokOku["KDVTOPLAMI"].ToString();
                    dr["VATMATRAH"] = sonStokOku["ARATOPLAM"].ToString();
                    dr["BILLEDITEM"] = 0;
                    dr["BILLED"] = 0;
                    dr["CPSTFLAG"] = 0;
                    dr["RETCOSTTYPE"] = 0;
                    dr["SOURCELINK"] = 0;
                    dr["RETCOST"] = 0;
                    dr["RETCOSTCURR"] = 0;
                    dr["OUTCOST"] = 0;
                    dr["OUTCOSTCURR"] = 0;
                    dr["RETAMOUNT"] = 0;
                    dr["FAREGREF"] = 0;
                    dr["FAATTRIB"] = 0;
                    dr["CANCELLED"] = 0;
                    dr["LINENET"] = sonStokOku["ARATOPLAM"].ToString();
                    dr["DISTADDEXP"] = 0;
                    dr["FADACCREF"] = 0;
                    dr["FADCENTERREF"] = 0;
                    dr["FARACCREF"] = 0;
                    dr["FARCENTERREF"] = 0;
                    dr["DIFFPRICE"] = 0;
                    dr["DIFFPRCOST"] = 0;
                    dr["DECPRDIFF"] = 0;
                    dr["LPRODSTAT"] = 0;
                    dr["PRDEXPTOTAL"] = 0;
                    dr["DIFFREPPRICE"] = 0;
                    dr["DIFFPRCRCOST"] = 0;
                    // The salesman reference is looked up from PLASIYERKODU within
                    // frmGiris.firmNr. The same call runs again, with the same arguments, for the
                    // mirror row.
                    dr["SALESMANREF"] = mob.salesManRefBul(sonStokOku["PLASIYERKODU"].ToString(),frmGiris.firmNr);
                    dr["FAPLACCREF"] = 0;
                    dr["FAPLCENTERREF"] = 0;
                    dr["OUTPUTIDCODE"] = "";
                    dr["DREF"] = 0;
                    dr["COSTRATE"] = 0;
                    dr["XPRICEUPD"] = 0;
                    dr["XPRICE"] = 0;
                    dr["XREPRATE"] = 0;
                    dr["DISTCOEF"] = 0;
                    dr["TRANSQCOK"] = 0;
                    // SITEID and RECSTATUS are the only constants of 1 in this stretch; the other
                    // columns through SALESMANREF are 0, except LINENET.
                    dr["SITEID"] = 1;
                    dr["RECSTATUS"] = 1;
                    // From here down to SUBCONTORDERREF, every column gets a literal 0 or empty
                    // string except GUID. The mirror block repeats exactly the same constants.
                    dr["ORGLOGICREF"] = 0;
                    dr["WFSTATUS"] = 0;
                    dr["POLINEREF"] = 0;
                    dr["PLNSTTRANSREF"] = 0;
                    dr["NETDISCFLAG"] = 0;
                    dr["NETDISCPERC"] = 0;
                    dr["NETDISCAMNT"] = 0;
                    dr["VATCALCDIFF"] = 0;
                    dr["CONDITIONREF"] = 0;
                    dr["DISTORDERREF"] = 0;
                    dr["DISTORDLINEREF"] = 0;
                    dr["CAMPAIGNREFS1"] = 0;
                    dr["CAMPAIGNREFS2"] = 0;
                    dr["CAMPAIGNREFS3"] = 0;
                    dr["CAMPAIGNREFS4"] = 0;
                    dr["CAMPAIGNREFS5"] = 0;
                    dr["POINTCAMPREF"] = 0;
                    dr["CAMPPOINT"] = 0;
                    dr["PROMCLASITEMREF"] = 0;
                    dr["CMPGLINEREF"] = 0;
                    dr["PLNSTTRANSPERNR"] = 0;
                    dr["PORDCLSPLNAMNT"] = 0;
                    dr["VENDCOMM"] = 0;
                    dr["PREVIOUSOUTCOST"] = 0;
                    dr["COSTOFSALEACCREF"] = 0;
                    dr["PURCHACCREF"] = 0;
                    dr["COSTOFSALECNTREF"] = 0;
                    dr["PURCHCENTREF"] = 0;
                    dr["PREVOUTCOSTCURR"] = 0;
                    dr["ABVATAMOUNT"] = 0;
                    dr["ABVATSTATUS"] = 0;
                    dr["PRRATE"] = 0;
                    dr["ADDTAXRATE"] = 0;
                    dr["ADDTAXCONVFACT"] = 0;
                    dr["ADDTAXAMOUNT"] = 0;
                    dr["ADDTAXPRCOST"] = 0;
                    dr["ADDTAXRETCOST"] = 0;
                    dr["ADDTAXRETCOSTCURR"] = 0;
                    dr["GROSSUINFO1"] = 0;
                    dr["GROSSUINFO2"] = 0;
                    dr["ADDTAXPRCOSTCURR"] = 0;
                    dr["ADDTAXACCREF"] = 0;
                    dr["ADDTAXCENTERREF"] = 0;
                    dr["ADDTAXAMNTISUPD"] = 0;
                    dr["INFIDX"] = 0;
                    dr["ADDTAXCOSACCREF"] = 0;
                    dr["ADDTAXCOSCNTREF"] = 0;
                    dr["PREVIOUSATAXPRCOST"] = 0;
                    dr["PREVATAXPRCOSTCURR"] = 0;
                    dr["PRDORDTOTCOEF"] = 0;
                    dr["DEMPEGGEDAMNT"] = 0;
                    dr["STDUNITCOST"] = 0;
                    dr["STDRPUNITCOST"] = 0;
                    dr["COSTDIFFACCREF"] = 0;
                    dr["COSTDIFFCENREF"] = 0;
                    dr["TEXTINC"] = 0;
                    dr["ADDTAXDISCAMOUNT"] = 0;
                    dr["ORGLOGOID"] = "";
                    dr["EXIMFICHENO"] = "";
                    dr["EXIMFCTYPE"] = 0;
                    dr["TRANSEXPLINE"] = 0;
                    dr["INSEXPLINE"] = 0;
                    dr["EXIMWHFCREF"] = 0;
                    dr["EXIMWHLNREF"] = 0;
                    dr["EXIMFILEREF"] = 0;
                    dr["EXIMPROCNR"] = 0;
                    dr["EISRVDSTTYP"] = 0;
                    dr["MAINSTLNREF"] = 0;
                    dr["MADEOFSHRED"] = 0;
                    dr["FROMORDWITHPAY"] = 0;
                    dr["PROJECTREF"] = 0;
                    dr["STATUS"] = 0;
                    dr["CMPGLINEREFS1"] = 0;
                    dr["CAMPPOINTS4"] = 0;
                    dr["CAMPPOINTS3"] = 0;
                    dr["CMPGLINEREFS4"] = 0;
                    dr["CMPGLINEREFS3"] = 0;
                    dr["CMPGLINEREFS2"] = 0;
                    dr["CAMPPOINTS2"] = 0;
                    dr["POINTCAMPREFS2"] = 0;
                    dr["POINTCAMPREFS1"] = 0;
                    dr["DORESERVE"] = 0;
                    dr["CAMPPOINTS1"] = 0;
                    dr["POINTCAMPREFS4"] = 0;
                    dr["POINTCAMPREFS3"] = 0;
                    dr["PRCLISTREF"] = 0;
                    dr["PORDSYMOUTLN"] = 0;
                    dr["REFLVATOTHACCREF"] = 0;
                    dr["PARENTLNREF"] = 0;
                    dr["OUTREMCOSTCURR"] = 0;
                    dr["REFLVATACCREF"] = 0;
                    dr["AFFECTRISK"] = 0;
                    dr["REFLACCREF"] = 0;
                    dr["REFLOTHACCREF"] = 0;
                    dr["INEFFECTIVECOST"] = 0;
                    dr["ADDTAXVATMATRAH"] = 0;
                    dr["OUTREMCOST"] = 0;
                    dr["YEAR_"] = 0;
                    dr["EXADDTAXRATE"] = 0;
                    dr["OTHRADDTAXCREF"] = 0;
                    dr["MONTH_"] = 0;
                    dr["EXADDTAXCREF"] = 0;
                    dr["EXADDTAXAREF"] = 0;
                    dr["EXADDTAXCONVF"] = 0;
                    dr["OTHRADDTAXAREF"] = 0;
                    dr["VARIANTREF"] = 0;
                    dr["EXIMTYPE"] = 0;
                    dr["OUTREMAMNT"] = 0;
                    dr["CANDEDUCT"] = 0;
                    dr["EIDISTFLNNR"] = 0;
                    dr["EXADDTAXAMNT"] = 0;
                    dr["AFFECTCOLLATRL"] = 0;
                    dr["ALTPROMFLAG"] = 0;
                    // NewGuid formatted with ToString gives 36 characters with hyphens, and
                    // ToUpper makes the hex letters uppercase. A new value is made for each row,
                    // so the two rows of a pair never share a GUID.
                    dr["GUID"] = System.Guid.NewGuid().ToString().ToUpper();
                    dr["OFFTRANSREF"] = 0;
                    dr["OFFERREF"] = 0;
                    dr["CAMPPAYDEFREF"] = 0;
                    dr["RELTRANSLNREF"] = 0;
                    dr["FROMTRANSFER"] = 0;
                    dr["COSTDISTPRICE"] = 0;
                    dr["COSTDISTREPPRICE"] = 0;
                    dr["DIFFPRICEUFRS"] = 0;
                    dr["DIFFREPPRICEUFRS"] = 0;
                    dr["OUTCOSTUFRS"] = 0;
                    dr["OUTCOSTCURRUFRS"] = 0;
                    dr["DIFFPRCOSTUFRS"] = 0;
                    dr["DIFFPRCRCOSTUFRS"] = 0;
                    dr["RETCOSTUFRS"] = 0;
                    dr["RETCOSTCURRUFRS"] = 0;
                    dr["OUTREMCOSTUFRS"] = 0;
                    dr["OUTREMCOSTCURRUFRS"] = 0;
                    dr["INFIDXUFRS"] = 0;
                    dr["ADJPRICEUFRS"] = 0;
                    dr["ADJREPPRICEUFRS"] = 0;
                    dr["ADJPRCOSTUFRS"] = 0;
                    dr["COSTDISTPRICEUFRS"] = 0;
                    dr["COSTDISTREPPRICEUFRS"] = 0;
                    dr["PURCHACCREFUFRS"] = 0;
                    dr["PURCHCENTREFUFRS"] = 0;
                    dr["COSACCREFUFRS"] = 0;
                    dr["PROUTCOSTUFRSDIFF"] = 0;
                    dr["PROUTCOSTCRUFRSDIFF"] = 0;
                    dr["UNDERDEDUCTLIMIT"] = 0;
                    dr["GLOBALID"] = "";
                    dr["DEDUCTIONPART1"] = 0;
                    dr["DEDUCTIONPART2"] = 0;
                    dr["SPECODE2"] = "";
                    dr["VATEXCEPTREASON"] = "";
                    dr["PLNUNRSRVAMOUNT"] = 0;
                    dr["PORDCLSPLNUNRSRVAMNT"] = 0;
                    dr["LPRODRSRVSTAT"] = 0;
                    dr["FALINKTYPE"] = 0;
                    dr["DEDUCTCODE"] = "";
                    dr["UPDTHISLINE"] = 0;
                    dr["VATEXCEPTCODE"] = "";
                    dr["PORDERFICHENO"] = "";
                    dr["QPRODFCREF"] = 0;
                    dr["RELTRANSFCREF"] = 0;
                    dr["ATAXEXCEPTREASON"] = "";
                    dr["ATAXEXCEPTCODE"] = "";
                    dr["PRODORDERTYP"] = 0;
                    dr["SUBCONTORDERREF"] = 0;

                    // Rows.Add marks the row as Added, which is the state Update turns into an
                    // INSERT.
                    dtr.Rows.Add(dr);
                    // Constructing the builder attaches it to dar, and the builder derives the
                    // INSERT statement from the SELECT's schema. It must exist before Update is
                    // called.
                    SqlCommandBuilder unis = new SqlCommandBuilder(dar);
                    // The insert runs on giris with no surrounding transaction, so this row is
                    // committed before the mirror row is even built.
                    dar.Update(dsr, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");

                    // The mirror row is built from scratch on its own adapter and DataSet, using
                    // the same schema-only query.
                    SqlDataAdapter dar2 = new SqlDataAdapter(go, giris);
                    DataSet dsr2 = new DataSet("STOKHAR2_2");
                    dar2.FillSchema(dsr2, System.Data.SchemaType.Source, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                    dar2.Fill(dsr2, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                    DataTable dtr2 = dsr2.Tables[frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE"];
                    DataRow dr2 = dtr2.NewRow();

                    dr2["STOCKREF"] = stokRef;
                    dr2["LINETYPE"] = 0;
                    dr2["PREVLINEREF"] = 0;
                    dr2["PREVLINENO"] = 0;
                    dr2["DETLINE"] = 0;
                    dr2["TRCODE"] = 25;
                    dr2["DATE_"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", sonStokOku["TARIH"]);
                    dr2["FTIME"] = zaman;
                    dr2["GLOBTRANS"] = 0;
                    dr2["CALCTYPE"] = 0;
                    dr2["PRODORDERREF"] = 0;
                    dr2["SOURCETYPE"] = 0;
                    // Source and destination are swapped relative to the first row: HEDEFDEPO is
                    // now the source and DEPOKODU the destination.
                    dr2["SOURCEINDEX"] = sonStokOku["HEDEFDEPO"].ToString();
                    dr2["SOURCECOSTGRP"] = sonStokOku["HEDEFDEPO"].ToString();
                    dr2["SOURCEWSREF"] = 0;
                    dr2["SOURCEPOLNREF"] = 0;
                    dr2["DESTTYPE"] = 0;
                    dr2["DESTINDEX"] = sonStokOku["DEPOKODU"].ToString();
                    dr2["DESTCOSTGRP"] = sonStokOku["DEPOKODU"].ToString();
                    dr2["DESTWSREF"] = 0;
                    dr2["DESTPOLNREF"] = 0;
                    dr2["FACTORYNR"] = 0;
                    // IOCODE 2 is what distinguishes this mirror row from the IOCODE 3 row above.
                    dr2["IOCODE"] = 2;
                    dr2["STFICHEREF"] = irsaliyeRef;
                    // This reuses the line number found for the first row, so the pair shares
                    // STFICHELNNO under the same STFICHEREF.
                    dr2["STFICHELNNO"] = lns;
                    dr2["INVOICEREF"] = 0;
                    dr2["INVOICELNNO"] = 0;
                    dr2["CLIENTREF"] = 0;
                    dr2["ORDTRANSREF"] = 0;
                    dr2["ORDFICHEREF"] = 0;
                    dr2["CENTERREF"] = 0;
                    // These are the same zero account references as on the first row.
                    dr2["ACCOUNTREF"] = actrefler;
                    dr2["VATACCREF"] = actrefs;
                    dr2["VATCENTERREF"] = 0;
                    dr2["PRACCREF"] = 0;
                    dr2["PRCENTERREF"] = 0;
                    dr2["PRVATACCREF"] = 0;
                    dr2["PRVATCENREF"] = 0;
                    dr2["PROMREF"] = 0;
                    dr2["PAYDEFREF"] = 0;
                    dr2["SPECODE"] = sonStokOku["OZELKOD"].ToString();
                    dr2["DELVRYCODE"] = "";
                    // The same MIKTAR, FIYAT and ARATOPLAM values as the first row are used here,
                    // again unchanged in sign.
                    dr2["AMOUNT"] = sonStokOku["MIKTAR"].ToString();
                    dr2["PRICE"] = sonStokOku["FIYAT"].ToString();
                    dr2["TOTAL"] = sonStokOku["ARATOPLAM"].ToString();
                    dr2["PRCURR"] = 160;
                    dr2["PRPRICE"] = sonStokOku["FIYAT"].ToString();
                    dr2["TRCURR"] = 0;
                    dr2["TRRATE"] = 0;
                    dr2["REPORTRATE"] = 0;
                    dr2["DISTCOST"] = sonStokOku["ISKONTOTOPLAMI"].ToString();
                    dr2["DISTDISC"] = sonStokOku["ISKONTOTOPLAMI"].ToString();
                    dr2["DISTEXP"] = 0;
                    dr2["DISTPROM"] = 0;
                    dr2["DISCPER"] = 0;
                    dr2["LINEEXP"] = "";
                    // These unit references were looked up for the first row and are reused
                    // unchanged.
                    dr2["UOMREF"] = uomtB;
                    dr2["USREF"] = usetB;
                    dr2["UINFO1"] = 1;
                    dr2["UINFO2"] = 1;
                    dr2["UINFO3"] = 0;
                    dr2["UINFO4"] = 0;
                    dr2["UINFO5"] = 0;
                    dr2["UINFO6"] = 0;
                    dr2["UINFO7"] = 0;
                    dr2["UINFO8"] = 0;
                    dr2["PLNAMOUNT"] = 0;
                    dr2["VATINC"] = 0;
                    dr2["VAT"] = sonStokOku["KDVORANI"].ToString();
                    dr2["VATAMNT"] = sonStokOku["KDVTOPLAMI"].ToString();
                    dr2["VATMATRAH"] = sonStokOku["ARATOPLAM"].ToString();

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
                    dr2["LINENET"] = sonStokOku["ARATOPLAM"].ToString();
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
                    // This second lookup uses the same PLASIYERKODU and firmNr as the first row.
                    dr2["SALESMANREF"] = mob.salesManRefBul(sonStokOku["PLASIYERKODU"].ToString(),frmGiris.firmNr);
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
                    dr2["RECSTATUS"] = 1;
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
                    dr2["CAMPAIGNREFS1"] = 0;
                    dr2["CAMPAIGNREFS2"] = 0;
                    dr2["CAMPAIGNREFS3"] = 0;
                    dr2["CAMPAIGNREFS4"] = 0;
                    dr2["CAMPAIGNREFS5"] = 0;
                    dr2["POINTCAMPREF"] = 0;
                    dr2["CAMPPOINT"] = 0;
                    dr2["PROMCLASITEMREF"] = 0;
                    dr2["CMPGLINEREF"] = 0;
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
                    dr2["PARENTLNREF"] = 0;
                    dr2["OUTREMCOSTCURR"] = 0;
                    dr2["REFLVATACCREF"] = 0;
                    dr2["AFFECTRISK"] = 0;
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
                    // A fresh GUID is made here, separate from the first row's.
                    dr2["GUID"] = System.Guid.NewGuid().ToString().ToUpper();
                    dr2["OFFTRANSREF"] = 0;
                    dr2["OFFERREF"] = 0;
                    dr2["CAMPPAYDEFREF"] = 0;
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
                    dr2["DEDUCTIONPART1"] = 0;
                    dr2["DEDUCTIONPART2"] = 0;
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

                    // Adding the row and building a new command builder for dar2 repeats the
                    // insert steps used for the first row.
                    dtr2.Rows.Add(dr2);
                    SqlCommandBuilder unis2 = new SqlCommandBuilder(dar2);
                    // The mirror row is committed here; only then does the loop read the next
                    // STOKHAR2 line.
                    dar2.Update(dsr2, frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE");
                }
                // These closes run only when the loop ends without an exception. The reader is
                // closed first because it holds kalemlerc.
                sonStokOku.Close();
                kalemlerc.Close();
                giris.Close();
            }
            catch (SqlException se)
            {
                // Only SqlException is caught here. Any other exception leaves this method with
                // both connections still open. After a SQL error, rows already inserted for
                // earlier lines stay in STLINE; the server message is shown and the error is
                // passed on to the caller.
                kalemlerc.Close();
                // The message box is modal, so the rethrow below waits until the user dismisses
                // it.
                MessageBox.Show(se.Message);
                // A bare throw rethrows the same SqlException with its original stack trace.
                throw;
            }
        }
    }
}
