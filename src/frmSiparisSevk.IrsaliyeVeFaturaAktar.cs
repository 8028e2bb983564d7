using System;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using System.Data.SqlClient;
using System.Data;

namespace Norvelia
{
    #region Norvelia Sipariş Sevk Ekranı Kodları
    public partial class frmSiparisSevk : Form
    {
        /// <summary>
        /// Copies the order header that matches the form's series, number, sale/purchase type and
        /// document type into the accounting tables. It writes the invoice, then the stock slip,
        /// the client ledger line and the payment line, and then calls stokHareketleriYap. The
        /// header lookup uses the alisSatisTipi and evrakTipimiz fields, while evrakTipi is only
        /// passed on to stokHareketleriYap. trcode and grpCode go to both the invoice and the slip.
        /// ioCode goes to the slip and to the stock movements.
        /// </summary>
        public void IrsaliyeVeFaturaAktar(string trcode, int grpCode, int ioCode, int stficheIocode, string stlineIocode, string evrakTipi)
        {
            // This connection reads the order header. It stays open, with its reader, until the
            // end of the method, while all accounting writes use separate connections.
            SqlConnection sqlCon = new SqlConnection(frmGiris.connString);

            try
            {
                sqlCon.Open();

                // Each table name is the company prefix, then the period prefix, then the table.
                // The delete statements and the trigger name below are built from the same two
                // prefixes, so all of them must change together.
                String sqlFaturaInvoice = frmGiris.sirketDonemi+frmGiris.calismaDonemi+"INVOICE";
                String sqlFaturaStFiche = frmGiris.sirketDonemi+frmGiris.calismaDonemi+"STFICHE";
                String sqlFaturaClfLine = frmGiris.sirketDonemi+frmGiris.calismaDonemi+"CLFLINE";
                String sqlFaturaPayTrans = frmGiris.sirketDonemi+frmGiris.calismaDonemi+"PAYTRANS";
                string sqlFaturaSiparis = "SELECT * FROM FATURAMASTER2 WHERE EVRAKSERI=@evrakSeri AND EVRAKSIRA=@evrakSira AND TIPI=@tipi AND EVRAKTIPI=@evrakTipi";
                SqlCommand sqlComFaturaSiparis = new SqlCommand(sqlFaturaSiparis, sqlCon);
                // AddWithValue with a null value sends no parameter and the query fails, so each
                // value falls back to "".
                sqlComFaturaSiparis.Parameters.AddWithValue("@evrakSeri", txtEvrakSeri.Text ?? "");
                sqlComFaturaSiparis.Parameters.AddWithValue("@evrakSira", txtEvrakSira.Text ?? "");
                sqlComFaturaSiparis.Parameters.AddWithValue("@tipi", alisSatisTipi ?? "");
                sqlComFaturaSiparis.Parameters.AddWithValue("@evrakTipi", evrakTipimiz ?? "");
                // Only the first matching header row is used. When none matches, nothing is
                // deleted or written and the method just closes the connection.
                SqlDataReader sqlReaderFaturaSiparis = sqlComFaturaSiparis.ExecuteReader();

                // "where 1=0" returns no rows. The adapters only need the column layout, so that
                // SqlCommandBuilder can generate the INSERT for the one new row each table gets.
                string sqlStFiche = "SELECT * FROM " + sqlFaturaStFiche + " where 1=0";
                string sqlInvoice = "SELECT * FROM " + sqlFaturaInvoice + " where 1=0";
                string sqlClfLine = "SELECT * FROM " + sqlFaturaClfLine + " where 1=0";
                string sqlPayTrans = "SELECT * FROM " + sqlFaturaPayTrans + " where 1=0";

                //Sipariş Fatura ekleme
                if (sqlReaderFaturaSiparis.Read())
                {
                    // The time is computed once, so the invoice TIME_ and the slip FTIME carry the
                    // same value.
                    string zaman = mob.logodakiZaman(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                    int fiche_cliRefCode = mob.musteriClientrefbul(sqlReaderFaturaSiparis["MUSTERIKODU"].ToString());
                    // The key is the series and number joined without a separator, which is the
                    // same text later written to FICHENO. For example, series "A" and number "123"
                    // give "A123". A result above 0 is taken as the earlier invoice's LOGICALREF
                    // and drives the deletes below.
                    int ficheir_logo = mob.evrakMasterLogodaVarmiFatura(txtEvrakSeri.Text + txtEvrakSira.Text);
                    if (ficheir_logo > 0)
                    {
                        // Deletes and inserts go through ulasilacakBaglantiSorgusuLogo, not
                        // through the connection the order header was read from.
                        using (SqlConnection connLogo = new SqlConnection(frmGiris.ulasilacakBaglantiSorgusuLogo))
                        {
                            connLogo.Open();

                            string sqlFaturaDel = "DELETE FROM " + frmGiris.sirketDonemi + frmGiris.calismaDonemi + "INVOICE WHERE LOGICALREF=" + ficheir_logo + "";
                            string sqlFaturaStFicheDel = "DELETE FROM " + frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STFICHE WHERE INVOICEREF=" + ficheir_logo + "";
                            string sqlFaturaStLineDel = "DELETE FROM " + frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE WHERE INVOICEREF=" + ficheir_logo + "";
                            // CLFLINE and PAYTRANS rows are removed where the invoice ref matches
                            // in the invoice module (4), under whichever client they were written.
                            string sqlFaturaClfLineDel = "DELETE FROM " + frmGiris.sirketDonemi + frmGiris.calismaDonemi + "CLFLINE WHERE SOURCEFREF=" + ficheir_logo + " AND MODULENR=4";
                            string sqlFaturaPayTransDel = "DELETE FROM " + frmGiris.sirketDonemi + frmGiris.calismaDonemi + "PAYTRANS WHERE FICHEREF=" + ficheir_logo + " AND MODULENR=4";

                            SqlCommand cmdFaturaTriggerDisable = new SqlCommand();
                            cmdFaturaTriggerDisable.Connection = connLogo;
                            // The STLINE delete trigger is switched off for the whole delete block
                            // and switched on again at its end. Its name is built from the same
                            // prefixes as the tables. "LG_" in sirketDonemi becomes
                            // "LG_STLINE_DEL_", and the underscores are dropped from
                            // calismaDonemi. So the prefixes "LG_001_" and "01_" give trigger
                            // LG_STLINE_DEL_001_01 on table LG_001_01_STLINE. A company prefix
                            // without "LG_" is used unchanged.
                            string sqlFaturaTriggerDisable = "DISABLE TRIGGER " + frmGiris.sirketDonemi.Replace("LG_", "LG_" + "STLINE_DEL_") + frmGiris.calismaDonemi.Replace("_", "") + " ON " + frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE;";
                            cmdFaturaTriggerDisable.CommandText = sqlFaturaTriggerDisable;
                            cmdFaturaTriggerDisable.ExecuteNonQuery();
                            try
                            {

                            // Stock lines are deleted first, while the trigger is off, so removing
                            // them does not fire it. The invoice, slip, ledger and payment rows
                            // follow. Every statement from here up to the ENABLE runs with the
                            // trigger disabled.
                            cmdFaturaTriggerDisable.CommandText = sqlFaturaStLineDel;
                            cmdFaturaTriggerDisable.ExecuteNonQuery();

                            cmdFaturaTriggerDisable.CommandText = sqlFaturaDel;
                            cmdFaturaTriggerDisable.ExecuteNonQuery();

                            cmdFaturaTriggerDisable.CommandText = sqlFaturaStFicheDel;
                            cmdFaturaTriggerDisable.ExecuteNonQuery();

                            cmdFaturaTriggerDisable.CommandText = sqlFaturaClfLineDel;
                            cmdFaturaTriggerDisable.ExecuteNonQuery();

                            cmdFaturaTriggerDisable.CommandText = sqlFaturaPayTransDel;
                            cmdFaturaTriggerDisable.ExecuteNonQuery();
                            }
                            finally
                            {

                            // This must build exactly the same trigger name as the DISABLE
                            // statement. Otherwise the trigger that was switched off stays off for
                            // every later session.
                            string sqlFaturaTriggerEnable = "ENABLE TRIGGER " + frmGiris.sirketDonemi.Replace("LG_", "LG_" + "STLINE_DEL_") + frmGiris.calismaDonemi.Replace("_", "") + " ON " + frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE;";
                            cmdFaturaTriggerDisable.CommandText = sqlFaturaTriggerEnable;
                            cmdFaturaTriggerDisable.ExecuteNonQuery();
                            }

                            connLogo.Close();
                        }
                        // This reset keeps the deleted invoice's ref out of the new rows. The ref
                        // of the new invoice is read again after it has been inserted.
                        ficheir_logo = 0;
                    }
                    // The lookup runs again after the delete, so rows are written only when no
                    // invoice with this number is found. If an earlier copy is still there, the
                    // whole write is skipped rather than adding a second invoice.
                    if (mob.evrakMasterLogodaVarmiFatura(txtEvrakSeri.Text + txtEvrakSira.Text) == 0)
                    {
                        SqlConnection conn = new SqlConnection(frmGiris.ulasilacakBaglantiSorgusuLogo);
                        conn.Open();

                        SqlDataAdapter fadpMaster = new SqlDataAdapter(sqlInvoice, conn);

                        DataSet dtsMaster = new DataSet("FATURAMASTER2");
                        // FillSchema with SchemaType.Source gives the DataTable the source column
                        // definitions before any row is built. The DataTable is named after the
                        // full table name, so the Tables lookup and the Update call below find it
                        // by that same string.
                        fadpMaster.FillSchema(dtsMaster, SchemaType.Source, sqlFaturaInvoice);
                        fadpMaster.Fill(dtsMaster, sqlFaturaInvoice);
                        DataTable dtInvoice = dtsMaster.Tables[sqlFaturaInvoice];

                        DataRow rowMaster = dtInvoice.NewRow();
                        rowMaster["GRPCODE"] = grpCode;
                        rowMaster["TRCODE"] = trcode;
                        // FICHENO must be built exactly like the lookup key, series then number
                        // with nothing between them. Otherwise the existence checks above and the
                        // ref lookup after the insert would not find this invoice.
                        rowMaster["FICHENO"] = sqlReaderFaturaSiparis["EVRAKSERI"].ToString() + sqlReaderFaturaSiparis["EVRAKSIRA"].ToString(); ;
                        // The time of day is cut from TARIH, and the clock time goes to TIME_
                        // instead. Every date column below uses the same format from the same
                        // TARIH.
                        rowMaster["DATE_"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", sqlReaderFaturaSiparis["TARIH"]);
                        rowMaster["TIME_"] = zaman;
                        rowMaster["DOCODE"] = sqlReaderFaturaSiparis["EVRAKSERI"].ToString() + sqlReaderFaturaSiparis["EVRAKSIRA"].ToString();
                        rowMaster["SPECODE"] = sqlReaderFaturaSiparis["OZELKOD"].ToString();
                        rowMaster["CYPHCODE"] = "";
                        rowMaster["CLIENTREF"] = fiche_cliRefCode;
                        rowMaster["RECVREF"] = 0;
                        rowMaster["CENTERREF"] = 0;
                        // The stock slip below takes its ACCOUNTREF from the same call with the
                        // same arguments, so both documents point at one account.
                        rowMaster["ACCOUNTREF"] = mob.muhasebeHesabiReferansiMusteri(fiche_cliRefCode.ToString(), "5", "1");
                        rowMaster["SOURCEINDEX"] = sqlReaderFaturaSiparis["DEPOKODU"].ToString();
                        rowMaster["SOURCECOSTGRP"] = sqlReaderFaturaSiparis["DEPOKODU"].ToString();
                        rowMaster["CANCELLED"] = 0;
                        rowMaster["ACCOUNTED"] = 0;
                        rowMaster["PAIDINCASH"] = 0;
                        rowMaster["FROMKASA"] = 0;
                        rowMaster["ENTEGSET"] = 247;
                        rowMaster["VAT"] = sqlReaderFaturaSiparis["KDVTUTARI"].ToString();
                        rowMaster["ADDDISCOUNTS"] = sqlReaderFaturaSiparis["EVRAKISKONTOTOPLAMI"].ToString();
                        rowMaster["TOTALDISCOUNTS"] = sqlReaderFaturaSiparis["EVRAKISKONTOTOPLAMI"].ToString();
                        rowMaster["TOTALDISCOUNTED"] = sqlReaderFaturaSiparis["ISKONTOSUZGENELTOPLAM"].ToString();
                        rowMaster["ADDEXPENSES"] = 0;
                        rowMaster["TOTALEXPENSES"] = 0;
                        rowMaster["DISTEXPENSE"] = 0;
                        rowMaster["TOTALDEPOZITO"] = 0;
                        rowMaster["TOTALPROMOTIONS"] = 0;
                        rowMaster["VATINCGROSS"] = sqlReaderFaturaSiparis["GENELTOPLAM"].ToString();
                        rowMaster["TOTALVAT"] = sqlReaderFaturaSiparis["KDVTUTARI"].ToString();
                        rowMaster["GROSSTOTAL"] = sqlReaderFaturaSiparis["ISKONTOSUZGENELTOPLAM"].ToString();
                        rowMaster["NETTOTAL"] = sqlReaderFaturaSiparis["GENELTOPLAM"].ToString();
                        rowMaster["GENEXP1"] = "";
                        rowMaster["GENEXP2"] = "";
                        rowMaster["GENEXP3"] = "";
                        rowMaster["GENEXP4"] = "";
                        rowMaster["INTERESTAPP"] = 0;
                        rowMaster["TRCURR"] = 0;
                        rowMaster["TRRATE"] = 0;
                        rowMaster["TRNET"] = sqlReaderFaturaSiparis["GENELTOPLAM"].ToString();
                        rowMaster["REPORTRATE"] = 0;
                        rowMaster["REPORTNET"] = 0;
                        rowMaster["ONLYONEPAYLINE"] = 0;
                        rowMaster["KASTRANSREF"] = 0;
                        // The same payment terms ref is repeated on the slip and the ledger line.
                        // All three come from one odemeVadesiBul call per row.
                        rowMaster["PAYDEFREF"] = mob.odemeVadesiBul(fiche_cliRefCode.ToString());
                        rowMaster["PRINTCNT"] = 0;
                        rowMaster["GVATINC"] = 0;
                        rowMaster["BRANCH"] = 0;
                        rowMaster["DEPARTMENT"] = 0;
                        rowMaster["ACCFICHEREF"] = 0;
                        rowMaster["ADDEXPACCREF"] = 0;
                        rowMaster["ADDEXPCENTREF"] = 0;
                        rowMaster["DECPRDIFF"] = 0;
                        rowMaster["CAPIBLOCK_CREATEDBY"] = 1;
                        rowMaster["CAPIBLOCK_CREADEDDATE"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", sqlReaderFaturaSiparis["TARIH"]);
                        rowMaster["CAPIBLOCK_CREATEDHOUR"] = DateTime.Now.Hour;
                        rowMaster["CAPIBLOCK_CREATEDMIN"] = DateTime.Now.Minute;
                        rowMaster["CAPIBLOCK_CREATEDSEC"] = DateTime.Now.Second;
                        rowMaster["CAPIBLOCK_MODIFIEDBY"] = 0;
                        rowMaster["CAPIBLOCK_MODIFIEDDATE"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", sqlReaderFaturaSiparis["TARIH"]);
                        rowMaster["CAPIBLOCK_MODIFIEDHOUR"] = DateTime.Now.Hour;
                        rowMaster["CAPIBLOCK_MODIFIEDMIN"] = DateTime.Now.Minute;
                        rowMaster["CAPIBLOCK_MODIFIEDSEC"] = DateTime.Now.Second;
                        // The salesman ref is resolved from PLASIYERKODU within frmGiris.firmNr.
                        // The slip repeats the same lookup.
                        rowMaster["SALESMANREF"] = mob.salesManRefBul(sqlReaderFaturaSiparis["PLASIYERKODU"].ToString(), frmGiris.firmNr);
                        rowMaster["CANCELLEDACC"] = 0;
                        rowMaster["SHPTYPCOD"] = "";
                        rowMaster["SHPAGNCOD"] = "";
                        rowMaster["TRACKNR"] = "";
                        rowMaster["GENEXCTYP"] = 2;
                        rowMaster["LINEEXCTYP"] = 0;
                        rowMaster["TRADINGGRP"] = mob.MusteriTicariIslemKodu(fiche_cliRefCode.ToString());
                        rowMaster["TEXTINC"] = 0;
                        rowMaster["SITEID"] = 1;
                        rowMaster["RECSTATUS"] = 1;
                        rowMaster["ORGLOGICREF"] = 0;
                        rowMaster["FACTORYNR"] = 0;
                        rowMaster["WFSTATUS"] = 0;
                        rowMaster["SHIPINFOREF"] = 0;
                        rowMaster["DISTORDERREF"] = 0;
                        rowMaster["SENDCNT"] = 0;
                        rowMaster["DLVCLIENT"] = 0;
                        rowMaster["COSTOFSALEFCREF"] = 0;
                        rowMaster["OPSTAT"] = 0;
                        rowMaster["DOCTRACKINGNR"] = "";
                        rowMaster["TOTALADDTAX"] = 0;
                        rowMaster["PAYMENTTYPE"] = 0;
                        rowMaster["INFIDX"] = 0;
                        rowMaster["ACCOUNTEDCNT"] = 0;
                        rowMaster["ORGLOGOID"] = "";
                        rowMaster["FROMEXIM"] = 0;
                        rowMaster["FRGTYPCOD"] = "";
                        rowMaster["EXIMFCTYPE"] = 0;
                        rowMaster["FROMORDWITHPAY"] = 0;
                        rowMaster["PROJECTREF"] = 0;
                        rowMaster["WFLOWCRDREF"] = 0;
                        rowMaster["STATUS"] = 0;
                        rowMaster["DEDUCTIONPART1"] = 2;
                        rowMaster["DEDUCTIONPART2"] = 3;
                        rowMaster["REFLECTED"] = 0;
                        rowMaster["REFLACCFICHEREF"] = 0;
                        rowMaster["INEFFECTIVECOST"] = 0;
                        rowMaster["PASSPORTNO"] = "";
                        rowMaster["CREDITCARDNO"] = "";
                        rowMaster["CANTCREDEDUCT"] = 0;
                        rowMaster["APPROVE"] = 0;
                        rowMaster["CANCELLEDREFLACC"] = 0;
                        rowMaster["CREDITCARDNUM"] = 0;
                        rowMaster["BNTRANSREF"] = 0;
                        rowMaster["AFFECTCOLLATRL"] = 0;
                        rowMaster["FROMBANK"] = 0;
                        rowMaster["TOTALEXADDTAX"] = 0;
                        rowMaster["EXACCOUNTED"] = 0;
                        rowMaster["POSTRANSFERINFO"] = 0;
                        rowMaster["TAXFREECHX"] = 0;
                        rowMaster["CONTROLINFO"] = 0;
                        rowMaster["GRPFIRMTRANS"] = 0;
                        rowMaster["AFFECTRISK"] = 1;
                        rowMaster["EINVOICE"] = 0;
                        rowMaster["ESTATUS"] = 0;
                        rowMaster["DOCDATE"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", sqlReaderFaturaSiparis["TARIH"]);
                        // The GUID is a new uppercase value on each assignment, so only the last
                        // one reaches the row.
                        rowMaster["GUID"] = Guid.NewGuid().ToString().ToUpper();
                        rowMaster["EINVOICE"] = 0;
                        rowMaster["ESTATUS"] = 0;
                        rowMaster["DOCDATE"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", sqlReaderFaturaSiparis["TARIH"]);
                        rowMaster["GUID"] = Guid.NewGuid().ToString().ToUpper();
                        rowMaster["APPROVEDATE"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", sqlReaderFaturaSiparis["TARIH"]);
                        rowMaster["ENTRUST"] = 0;
                        rowMaster["PROFILEID"] = 0;
                        rowMaster["ESTARTDATE"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", sqlReaderFaturaSiparis["TARIH"]);
                        rowMaster["EENDDATE"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", sqlReaderFaturaSiparis["TARIH"]);
                        rowMaster["EDESCRIPTION"] = "";
                        rowMaster["EDURATION"] = 0;
                        rowMaster["EDURATIONTYPE"] = 0;
                        rowMaster["DEVIR"] = 0;
                        rowMaster["DISTADJPRICEUFRS"] = 0;
                        rowMaster["COSFCREFUFRS"] = 0;
                        rowMaster["GLOBALID"] = "";
                        rowMaster["TOTALSERVICES"] = 0;
                        rowMaster["FROMLEASING"] = 0;
                        rowMaster["CANCELEXP"] = "";
                        rowMaster["UNDOEXP"] = "";
                        rowMaster["VATEXCEPTREASON"] = "";
                        rowMaster["CAMPAIGNCODE"] = "";
                        rowMaster["CANCELDESPSINV"] = 0;
                        rowMaster["FROMEXCHDIFF"] = 0;
                        rowMaster["EXIMVAT"] = 0;
                        rowMaster["SERIALCODE"] = "";
                        rowMaster["APPCLDEDUCTLIM"] = 0;
                        rowMaster["EINVOICETYP"] = 0;
                        rowMaster["VATEXCEPTCODE"] = "";
                        rowMaster["OFFERREF"] = 0;
                        rowMaster["ATAXEXCEPTREASON"] = "";
                        rowMaster["ATAXEXCEPTCODE"] = "";
                        rowMaster["FROMSTAFFOTHEREX"] = 0;
                        rowMaster["NOCALCULATE"] = 0;
                        rowMaster["INSTEADOFDESP"] = 0;
                        rowMaster["OKCFICHE"] = 0;
                        rowMaster["CANCELDATE"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", sqlReaderFaturaSiparis["TARIH"]);
                        dtInvoice.Rows.Add(rowMaster);

                        SqlCommandBuilder cmdMaster = new SqlCommandBuilder(fadpMaster);
                        // Each adapter Update commits on its own, and no transaction spans them.
                        // An exception after this point leaves the invoice and any rows written
                        // before it in place.
                        fadpMaster.Update(dtsMaster, sqlFaturaInvoice);

                        SqlDataAdapter fadp = new SqlDataAdapter(sqlStFiche, conn);

                        DataSet dts = new DataSet("IRSALIYEMASTER2");
                        fadp.FillSchema(dts, SchemaType.Source, sqlFaturaStFiche);
                        fadp.Fill(dts, sqlFaturaStFiche);
                        DataTable dt = dts.Tables[sqlFaturaStFiche];

                        DataRow row = dt.NewRow();
                        row["GRPCODE"] = grpCode;
                        row["TRCODE"] = trcode;
                        row["IOCODE"] = ioCode;
                        row["FICHENO"] = sqlReaderFaturaSiparis["EVRAKSERI"].ToString() + sqlReaderFaturaSiparis["EVRAKSIRA"].ToString();
                        row["DATE_"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", sqlReaderFaturaSiparis["TARIH"]);
                        row["FTIME"] = zaman;
                        row["DOCODE"] = sqlReaderFaturaSiparis["EVRAKSERI"].ToString() + sqlReaderFaturaSiparis["EVRAKSIRA"].ToString();
                        row["INVNO"] = sqlReaderFaturaSiparis["EVRAKSERI"].ToString() + sqlReaderFaturaSiparis["EVRAKSIRA"].ToString();
                        row["SPECODE"] = sqlReaderFaturaSiparis["OZELKOD"].ToString();
                        row["CYPHCODE"] = "";
                        // The invoice ref is read back only after fadpMaster.Update has inserted
                        // the invoice, because the database assigns LOGICALREF. This value links
                        // the stock slip (INVOICEREF), the ledger line (SOURCEFREF) and the
                        // payment line (FICHEREF). These are the same columns the delete block
                        // filters on. Read before the insert, the lookup would still report no
                        // invoice for this number, and every link would carry that value instead.
                        ficheir_logo = mob.evrakMasterLogodaVarmiFatura(sqlReaderFaturaSiparis["EVRAKSERI"].ToString() + sqlReaderFaturaSiparis["EVRAKSIRA"].ToString());
                        // This ref must be the newly inserted invoice. It ties the slip to it and
                        // is the column the STLINE and STFICHE deletes match on next time.
                        row["INVOICEREF"] = ficheir_logo;
                        row["CLIENTREF"] = fiche_cliRefCode;
                        row["RECVREF"] = 0;
                        row["ACCOUNTREF"] = mob.muhasebeHesabiReferansiMusteri(fiche_cliRefCode.ToString(), "5", "1");
                        row["CENTERREF"] = 0;
                        row["PRODORDERREF"] = 0;
                        row["PORDERFICHENO"] = "";
                        row["SOURCETYPE"] = 0;
                        row["SOURCEINDEX"] = sqlReaderFaturaSiparis["DEPOKODU"].ToString();
                        row["SOURCEWSREF"] = 0;
                        row["SOURCEPOLNREF"] = 0;
                        row["SOURCECOSTGRP"] = sqlReaderFaturaSiparis["DEPOKODU"].ToString();
                        row["DESTTYPE"] = 0;
                        row["DESTINDEX"] = 0;
                        row["DESTWSREF"] = 0;
                        row["DESTPOLNREF"] = 0;
                        row["DESTCOSTGRP"] = 0;
                        row["FACTORYNR"] = 0;
                        row["BRANCH"] = 0;
                        row["DEPARTMENT"] = 0;
                        row["COMPBRANCH"] = 0;
                        row["COMPDEPARTMENT"] = 0;
                        row["COMPFACTORY"] = 0;
                        row["PRODSTAT"] = 0;
                        row["DEVIR"] = 0;
                        row["CANCELLED"] = 0;
                        row["BILLED"] = 1;
                        row["ACCOUNTED"] = 0;
                        row["UPDCURR"] = 0;
                        row["INUSE"] = 0;
                        row["INVKIND"] = 0;
                        row["ADDDISCOUNTS"] = sqlReaderFaturaSiparis["EVRAKISKONTOTOPLAMI"].ToString();
                        row["TOTALDISCOUNTS"] = sqlReaderFaturaSiparis["EVRAKISKONTOTOPLAMI"].ToString();
                        row["TOTALDISCOUNTED"] = sqlReaderFaturaSiparis["GENELTOPLAM"].ToString();
                        row["ADDEXPENSES"] = 0;
                        row["TOTALEXPENSES"] = 0;
                        row["TOTALDEPOZITO"] = 0;
                        row["TOTALPROMOTIONS"] = 0;
                        row["TOTALVAT"] = sqlReaderFaturaSiparis["KDVTUTARI"].ToString();
                        row["GROSSTOTAL"] = sqlReaderFaturaSiparis["GENELTOPLAM"].ToString();
                        row["NETTOTAL"] = sqlReaderFaturaSiparis["GENELTOPLAM"].ToString();
                        row["GENEXP1"] = "";
                        row["GENEXP2"] = "";
                        row["GENEXP3"] = "";
                        row["GENEXP4"] = "";
                        row["REPORTRATE"] = 0;
                        row["REPORTNET"] =0;
                        row["EXTENREF"] = 0;
                        row["PAYDEFREF"] = mob.odemeVadesiBul(fiche_cliRefCode.ToString());
                        row["PRINTCNT"] = 0;
                        row["FICHECNT"] = 1;
                        row["ACCFICHEREF"] = 0;
                        row["CAPIBLOCK_CREATEDBY"] = 1;
                        row["CAPIBLOCK_CREADEDDATE"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", sqlReaderFaturaSiparis["TARIH"]);
                        row["CAPIBLOCK_CREATEDHOUR"] = DateTime.Now.Hour;
                        row["CAPIBLOCK_CREATEDMIN"] = DateTime.Now.Minute;
                        row["CAPIBLOCK_CREATEDSEC"] = DateTime.Now.Second;
                        row["CAPIBLOCK_MODIFIEDBY"] = 0;
                        row["CAPIBLOCK_MODIFIEDDATE"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", sqlReaderFaturaSiparis["TARIH"]);
                        row["CAPIBLOCK_MODIFIEDHOUR"] = DateTime.Now.Hour;
                        row["CAPIBLOCK_MODIFIEDMIN"] = DateTime.Now.Minute;
                        row["CAPIBLOCK_MODIFIEDSEC"] = DateTime.Now.Second;
                        row["SALESMANREF"] = mob.salesManRefBul(sqlReaderFaturaSiparis["PLASIYERKODU"].ToString(), frmGiris.firmNr);
                        row["CANCELLEDACC"] = 0;
                        row["SHPTYPCOD"] = "";
                        row["SHPAGNCOD"] = "";
                        row["TRACKNR"] = "";
                        row["GENEXCTYP"] = 2;
                        row["LINEEXCTYP"] = 0;
                        row["TRADINGGRP"] = "";
                        row["TEXTINC"] = 0;
                        row["SITEID"] = 0;
                        row["RECSTATUS"] = 0;
                        row["ORGLOGICREF"] = 0;
                        row["WFSTATUS"] = 0;
                        row["SHIPINFOREF"] = 0;
                        row["DISTORDERREF"] = 0;
                        row["SENDCNT"] = 0;
                        row["DLVCLIENT"] = 0;
                        row["DOCTRACKINGNR"] = "";
                        row["ADDTAXCALC"] = 0;
                        row["TOTALADDTAX"] = 0;
                        row["UGIRTRACKINGNO"] = "";
                        row["QPRODFCREF"] = 0;
                        row["VAACCREF"] = 0;
                        row["VACENTERREF"] = 0;
                        row["ORGLOGOID"] = "";
                        row["FROMEXIM"] = 0;
                        row["FRGTYPCOD"] = "";
                        row["TRCURR"] = 0;
                        row["TRRATE"] = 0;
                        row["TRNET"] = 0;
                        row["EXIMWHFCREF"] = 0;
                        row["EXIMFCTYPE"] = 0;
                        row["MAINSTFCREF"] = 0;
                        row["FROMORDWITHPAY"] = 0;
                        row["PROJECTREF"] = 0;
                        row["WFLOWCRDREF"] = 0;
                        row["STATUS"] = 0;
                        row["UPDTRCURR"] = 0;
                        row["DISPSTATUS"] = 1;
                        row["AFFECTRISK"] = 1;
                        row["APPROVE"] = 0;
                        row["CANTCREDEDUCT"] = 0;
                        row["AFFECTCOLLATRL"] = 0;
                        row["TOTALEXADDTAX"] = 0;
                        row["DEDUCTIONPART1"] = 2;
                        row["GRPFIRMTRANS"] = 0;
                        row["DEDUCTIONPART2"] = 3;
                        row["GUID"] = Guid.NewGuid().ToString().ToUpper();
                        dt.Rows.Add(row);
                        SqlCommandBuilder cmd = new SqlCommandBuilder(fadp);
                        // The slip is written before the ledger and payment rows, and after the
                        // invoice whose ref it carries.
                        fadp.Update(dts, sqlFaturaStFiche);

                        #region Cari Hareketleri
                        // A ledger line is written only when BorcBilgisiLKS returns 0 for this
                        // invoice ref, client and number. If it finds an existing entry, no second
                        // one is added.
                        int pos_ClfCount = mob.BorcBilgisiLKS(ficheir_logo.ToString(), fiche_cliRefCode.ToString(), sqlReaderFaturaSiparis["EVRAKSERI"].ToString() + sqlReaderFaturaSiparis["EVRAKSIRA"].ToString());
                        if (pos_ClfCount == 0)
                        {
                            SqlDataAdapter fadpclf = new SqlDataAdapter(sqlClfLine, conn);

                        DataSet dtsclf = new DataSet("CARIHAREKETLER2");
                        fadpclf.FillSchema(dtsclf, SchemaType.Source, sqlFaturaClfLine);
                        fadpclf.Fill(dtsclf, sqlFaturaClfLine);
                        DataTable dtclf = dtsclf.Tables[sqlFaturaClfLine];
                    
                        DataRow rowclf = dtclf.NewRow();

                        rowclf["CLIENTREF"] = fiche_cliRefCode;
                        rowclf["CLACCREF"] = 0;
                        rowclf["CLCENTERREF"] = 0;
                        rowclf["CASHCENTERREF"] = 0;
                        rowclf["CASHACCOUNTREF"] = 0;
                        rowclf["VIRMANREF"] = 0;
                        // SOURCEFREF together with MODULENR is what the CLFLINE delete matches,
                        // so a rerun removes this line first.
                        rowclf["SOURCEFREF"] = ficheir_logo;
                        rowclf["DATE_"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", sqlReaderFaturaSiparis["TARIH"]);
                        rowclf["DEPARTMENT"] = 0;
                        rowclf["BRANCH"] = 0;
                        rowclf["MODULENR"] = 4;
                        rowclf["TRCODE"] = 38;
                        rowclf["LINENR"] = 0;
                        rowclf["SPECODE"] = sqlReaderFaturaSiparis["OZELKOD"].ToString();
                        rowclf["CYPHCODE"] = "";
                        rowclf["TRANNO"] = sqlReaderFaturaSiparis["EVRAKSERI"].ToString() + sqlReaderFaturaSiparis["EVRAKSIRA"].ToString();
                        rowclf["DOCODE"] = sqlReaderFaturaSiparis["EVRAKSERI"].ToString() + sqlReaderFaturaSiparis["EVRAKSIRA"].ToString();
                        rowclf["LINEEXP"] = "";
                        rowclf["ACCOUNTED"] = 0;
                        rowclf["SIGN"] = 0;
                        double odenenTutar = double.Parse(sqlReaderFaturaSiparis["GENELTOPLAM"].ToString());
                        double invoiceCari;
                        double.TryParse(txtSonFaturaToplam.Text, out invoiceCari);
                        // AMOUNT and TRNET both take GENELTOPLAM, the total that already includes
                        // VAT and discounts from the order header.
                        rowclf["AMOUNT"] = sqlReaderFaturaSiparis["GENELTOPLAM"].ToString();
                        rowclf["TRCURR"] = 0;
                        rowclf["TRRATE"] = 0;
                        rowclf["TRNET"] = sqlReaderFaturaSiparis["GENELTOPLAM"].ToString();
                        rowclf["REPORTRATE"] = 0;
                        rowclf["REPORTNET"] = 0;
                        rowclf["EXTENREF"] = 0;
                        rowclf["PAYDEFREF"] = mob.odemeVadesiBul(fiche_cliRefCode.ToString());
                        rowclf["ACCFICHEREF"] = 0;
                        rowclf["PRINTCNT"] = 0;
                        rowclf["CAPIBLOCK_CREATEDBY"] = 1;
                        rowclf["CAPIBLOCK_CREADEDDATE"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", sqlReaderFaturaSiparis["TARIH"]);
                        rowclf["CAPIBLOCK_CREATEDHOUR"] = DateTime.Now.Hour;
                        rowclf["CAPIBLOCK_CREATEDMIN"] = DateTime.Now.Minute;
                        rowclf["CAPIBLOCK_CREATEDSEC"] = DateTime.Now.Second;
                        rowclf["CAPIBLOCK_MODIFIEDBY"] = 0;
                        rowclf["CAPIBLOCK_MODIFIEDDATE"] =String.Format("{0:yyyy-MM-dd 00:00:00.000}", sqlReaderFaturaSiparis["TARIH"]);
                        rowclf["CAPIBLOCK_MODIFIEDHOUR"] = DateTime.Now.Hour;
                        rowclf["CAPIBLOCK_MODIFIEDMIN"] = DateTime.Now.Minute;
                        rowclf["CAPIBLOCK_MODIFIEDSEC"] = DateTime.Now.Second;
                        rowclf["CANCELLED"] = 0;
                        rowclf["TRGFLAG"] = 0;
                        rowclf["TRADINGGRP"] = " ";
                        rowclf["LINEEXCTYP"] = 0;
                        rowclf["ONLYONEPAYLINE"] = 0;
                        rowclf["DISCFLAG"] = 0;
                        rowclf["DISCRATE"] = 0;
                        rowclf["VATRATE"] = 0;

                        rowclf["CASHAMOUNT"] = 0;
                        rowclf["DISCACCREF"] = 0;
                        rowclf["DISCCENREF"] = 0;
                        rowclf["VATRACCREF"] = 0;
                        rowclf["VATRCENREF"] = 0;
                        rowclf["PAYMENTREF"] = 0;
                        rowclf["VATAMOUNT"] = 0;
                        rowclf["SITEID"] = 0;
                        rowclf["RECSTATUS"] = 0;
                        rowclf["ORGLOGICREF"] = 0;
                        rowclf["INFIDX"] = 0;
                        rowclf["POSCOMMACCREF"] = 0;
                        rowclf["POSCOMMCENREF"] = 0;
                        rowclf["POINTCOMMACCREF"] = 0;
                        rowclf["POINTCOMMCENREF"] = 0;
                        rowclf["CHEQINFO"] = "";
                        rowclf["CREDITCNO"] = "";
                        rowclf["CLPRJREF"] = 0;
                        rowclf["STATUS"] = 0;
                        dtclf.Rows.Add(rowclf);
                        SqlCommandBuilder cmdclf = new SqlCommandBuilder(fadpclf);
                        fadpclf.Update(dtsclf, sqlFaturaClfLine);
                        }
                        #endregion

                        #region odeme planı

                        #region ÖDEME virman hareketleri ekleme
                     
                        // The payment plan uses the same guard. It is a single line, PAYNO 1, for
                        // the whole GENELTOPLAM. It is written only when OdemeBilgisiLKS returns 0
                        // for this invoice and client.
                        int posTahsilat_Count = mob.OdemeBilgisiLKS(ficheir_logo.ToString(), fiche_cliRefCode.ToString());
                        if (posTahsilat_Count == 0)
                        {
                            SqlDataAdapter fadppay = new SqlDataAdapter(sqlPayTrans, conn);

                            DataSet dtspay = new DataSet("CARIHAREKETLER");
                            fadppay.FillSchema(dtspay, SchemaType.Source, sqlFaturaPayTrans);
                            fadppay.Fill(dtspay, sqlFaturaPayTrans);
                            DataTable dtpay = dtspay.Tables[sqlFaturaPayTrans];

                            DataRow rowpay = dtpay.NewRow();

                            rowpay["CARDREF"] = fiche_cliRefCode;
                            rowpay["DATE_"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", sqlReaderFaturaSiparis["TARIH"]);
                            rowpay["MODULENR"] = 4;
                            rowpay["SIGN"] = 0;
                            // FICHEREF together with MODULENR is what the PAYTRANS delete matches.
                            // The payment line's TOTAL equals the ledger AMOUNT.
                            rowpay["FICHEREF"] = ficheir_logo;
                            rowpay["FICHELINEREF"] = 0;
                            rowpay["TRCODE"] = trcode;
                            rowpay["TOTAL"] = sqlReaderFaturaSiparis["GENELTOPLAM"].ToString();
                            rowpay["PAID"] = 0;
                            rowpay["EARLYINTRATE"] = 0;
                            rowpay["LATELYINTRATE"] = 0;
                            rowpay["CROSSREF"] = 0;
                            rowpay["PAIDINCASH"] = 0;
                            rowpay["CANCELLED"] = 0;
                            rowpay["PROCDATE"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", sqlReaderFaturaSiparis["TARIH"]);
                            rowpay["TRCURR"] = 0;
                            rowpay["TRRATE"] = 0;
                            rowpay["REPORTRATE"] = 0;
                            rowpay["MODIFIED"] = 0;
                            rowpay["REMINDLEV"] = 0;
                            rowpay["REMINDSENT"] = 0;
                            rowpay["CROSSCURR"] = 0;
                            rowpay["CROSSTOTAL"] = 0;
                            rowpay["DISCFLAG"] = 0;
                            rowpay["SITEID"] = 0;
                            rowpay["ORGLOGICREF"] = 0;
                            rowpay["WFSTATUS"] = 0;
                            rowpay["CLOSINGRATE"] = 0;
                            rowpay["DISCDUEDATE"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", sqlReaderFaturaSiparis["TARIH"]);
                            rowpay["OPSTAT"] = 0;
                            rowpay["RECSTATUS"] = 0;
                            rowpay["INFIDX"] = 0;
                            rowpay["PAYNO"] = 1;
                            rowpay["DELAYTOTAL"] = 0;
                            rowpay["LASTSENDREMLEV"] = 0;
                            rowpay["POINTTRANS"] = 0;
                            rowpay["POSCOMSN"] = 0;
                            rowpay["POINTCOMSN"] = 0;
                            rowpay["BANKACCREF"] = 0;
                            rowpay["PAYMENTTYPE"] = 0;
                            rowpay["CASHACCREF"] = 0;
                            rowpay["TRNET"] = 0;
                            rowpay["REPAYPLANREF"] = 0;
                            rowpay["DUEDIFFCOMSN"] = 0;
                            rowpay["CALCTYPE"] = 0;
                            rowpay["NETTOTAL"] = 0;
                            rowpay["REPYPLNAPPLIED"] = 0;
                            rowpay["PAYTRCURR"] = 0;
                            rowpay["PAYTRRATE"] = 0;
                            rowpay["PAYTRNET"] = 0;
                            rowpay["BNTRCREATED"] = 0;
                            rowpay["BNFCHREF"] = 0;
                            rowpay["BNFLNREF"] = 0;
                            rowpay["INSTALTYPE"] = 0;
                            rowpay["INSTALREF"] = 0;
                            rowpay["MAININSTALREF"] = 0;

                            dtpay.Rows.Add(rowpay);
                            SqlCommandBuilder cmdpay = new SqlCommandBuilder(fadppay);
                            fadppay.Update(dtspay, sqlFaturaPayTrans);
                        }
                        #endregion

                        #endregion

                        // The accounting connection is closed before the stock movements run. The
                        // slip just written is found again by its number and the invoice ref, and
                        // both refs go to stokHareketleriYap as strings.
                        conn.Close();
                        int fiche_ir_logo = mob.evrakMasterLogodaVarmiIRSALIYE(sqlReaderFaturaSiparis["EVRAKSERI"].ToString() + sqlReaderFaturaSiparis["EVRAKSIRA"].ToString(), ficheir_logo.ToString());
                        stokHareketleriYap(ficheir_logo.ToString(), fiche_cliRefCode.ToString(), fiche_ir_logo.ToString(), trcode.ToString(), ioCode.ToString(), evrakTipi, zaman);
                    }
                }
                // On the normal path the reader and the order connection are closed here. On
                // SqlException only the connection is closed, which also closes its reader.
                // Exceptions of any other type are not caught in this method.
                sqlReaderFaturaSiparis.Close();
                sqlCon.Close();
            }
            catch (SqlException ex)
            {
                // A SqlException ends the transfer and its message is shown. Rows committed
                // before the failing statement remain.
                sqlCon.Close();
                MessageBox.Show(ex.Message);
            }
        }
    }
    #endregion
}
