/*
 * Copies one stored warehouse-transfer record into the period's STFICHE/STLINE tables, replacing
 * any earlier copy with the same fiche number. The header row is read from IRSALIYEMASTER2 on the
 * main connection, matched by the form's series and sequence text plus the alisSatisTipi and
 * evrakTipimiz fields. Any existing fiche found by mob.evrakMasterLogodaVarmiSTFICHE is deleted,
 * lines first, on a second connection. A new STFICHE row is then inserted through a DataAdapter,
 * its reference is read back, and stokHareketleriYapDAT writes the line rows for it.
 */
namespace Norvelia
{
    using DevExpress.Utils;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Data.SqlClient;
    using System.Data;
    using BioteknoSmsXmlHelper;
    using DevExpress.XtraReports.UI;

    public partial class frmDAT : Form
    {


        /// <summary>
        /// Only one document is handled per call: the first IRSALIYEMASTER2 row that matches. If no
        /// row matches, nothing is written and the method just closes its connection.
        /// </summary>
        private void DepoTransferKaydet(string trCode)
        {
            SqlConnection con = new SqlConnection(frmGiris.connString);

            try
            {
                con.Open();
                // The target table names join the company prefix, the period prefix and a suffix.
                // For example, "LG_001_" + "01_" + "STFICHE" gives "LG_001_01_STFICHE".
                string sor = ""; string aktarimTablosuFiche = ""; string aktarimTablosuLine = "";

                aktarimTablosuFiche = frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STFICHE";
                aktarimTablosuLine = frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE";


                // The four filter values come from form state. Each null is replaced by an empty
                // string before it is bound.
                sor = "SELECT * FROM IRSALIYEMASTER2 WHERE EVRAKSERI=@evrakSeri AND EVRAKSIRA=@evrakSira AND TIPI=@tipi AND EVRAKTIPI=@evrakTipi";
                SqlCommand cmdal = new SqlCommand(sor, con);
                cmdal.Parameters.AddWithValue("@evrakSeri", txtEvrakSeri.Text ?? "");
                cmdal.Parameters.AddWithValue("@evrakSira", txtEvrakSira.Text ?? "");
                cmdal.Parameters.AddWithValue("@tipi", alisSatisTipi ?? "");
                cmdal.Parameters.AddWithValue("@evrakTipi", evrakTipimiz ?? "");
                SqlDataReader rdral = cmdal.ExecuteReader();

                // "where 1=0" returns no rows, only the column layout. The adapter then has an
                // empty table to add the new row to and a SELECT from which SqlCommandBuilder can
                // derive an INSERT.
                string strFicheLogoInsert = "SELECT * FROM " + aktarimTablosuFiche + " where 1=0";
                string strLineLogoInsert = "SELECT * FROM " + aktarimTablosuLine + " where 1=0";

                if (rdral.Read() == true)
                {
                    // The time is taken once and shared by the fiche's FTIME and the later line
                    // rows, so the header and its lines carry the same value.
                    string logodaZaman = mob.logodakiZaman(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                    // The lookup key is series text followed by sequence text, the same string
                    // written to FICHENO below. A result above zero means a fiche with that number
                    // is already in the table.
                    int evrakRefNo = mob.evrakMasterLogodaVarmiSTFICHE(txtEvrakSeri.Text + txtEvrakSira.Text);
                    //eğer aynı evrak numarası daha önceden logoya aktarılmışsa eski evrağı silen kısım
                    if (evrakRefNo > 0)
                    {
                        // The delete runs on the connection given by
                        // frmGiris.ulasilacakBaglantiSorgusuLogo, which is also used for the
                        // insert, not on the connection that reads IRSALIYEMASTER2.
                        SqlConnection baglaSilFiche = new SqlConnection(frmGiris.ulasilacakBaglantiSorgusuLogo);
                        baglaSilFiche.Open();
                        // evrakRefNo is an int from the lookup, so joining it into the SQL text
                        // gives only a plain number.
                        string sorFicheSil = "DELETE FROM " + frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STFICHE WHERE LOGICALREF=" + evrakRefNo;
                        string sorLineSil = "DELETE FROM " + frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE WHERE STFICHEREF=" + evrakRefNo;
                        SqlCommand cmdSilFiche = new SqlCommand();
                        cmdSilFiche.Connection = baglaSilFiche;
                        // The trigger name is derived from the same prefixes. "LG_001_" with "LG_"
                        // replaced becomes "LG_STLINE_DEL_001_", and "01_" loses its underscore to
                        // become "01", giving LG_STLINE_DEL_001_01 on LG_001_01_STLINE. The STLINE
                        // delete trigger is off only while these deletes run.
                        cmdSilFiche.CommandText = "DISABLE TRIGGER " + frmGiris.sirketDonemi.Replace("LG_", "LG_STLINE_DEL_") + frmGiris.calismaDonemi.Replace("_", "") + " ON " + frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE;";
                        cmdSilFiche.ExecuteNonQuery();
                        try
                        {
                            // Lines are deleted before their fiche, matched by STFICHEREF. If the
                            // second delete fails, no line is left pointing at a removed header.
                            cmdSilFiche.CommandText = sorLineSil;
                            cmdSilFiche.ExecuteNonQuery();
                            cmdSilFiche.CommandText = sorFicheSil;
                            cmdSilFiche.ExecuteNonQuery();
                        }
                        finally
                        {
                            // Re-enabling sits in finally so the trigger comes back on even when a
                            // delete throws; otherwise later STLINE deletes would run without it.
                            cmdSilFiche.CommandText = "ENABLE TRIGGER " + frmGiris.sirketDonemi.Replace("LG_", "LG_STLINE_DEL_") + frmGiris.calismaDonemi.Replace("_", "") + " ON " + frmGiris.sirketDonemi + frmGiris.calismaDonemi + "STLINE;";
                            cmdSilFiche.ExecuteNonQuery();
                            baglaSilFiche.Close();
                        }

                        evrakRefNo = 0;
                    }

                    // Existence is checked again instead of trusting the reset above. If the old
                    // fiche is still found, the insert is skipped, so the same fiche number is not
                    // written twice.
                    if (mob.evrakMasterLogodaVarmiSTFICHE(txtEvrakSeri.Text + txtEvrakSira.Text) == 0)
                    {
                        SqlConnection bagla2 = new SqlConnection(frmGiris.ulasilacakBaglantiSorgusuLogo);
                        bagla2.Open();

                        SqlDataAdapter da = new SqlDataAdapter(strFicheLogoInsert, bagla2);
                        DataSet ds = new DataSet("IRSALIYEMASTER2");
                        // FillSchema loads column types and keys from the table. The rows below
                        // are assigned against that schema, and the command builder uses it too.
                        da.FillSchema(ds, SchemaType.Source, aktarimTablosuFiche);
                        da.Fill(ds, aktarimTablosuFiche);
                        DataTable table = ds.Tables[aktarimTablosuFiche];

                        DataRow dr = table.NewRow();
                        // The header carries fixed codes. TRCODE 25 is the same value later passed
                        // as text to stokHareketleriYapDAT for the lines.
                        dr["GRPCODE"] = 3;
                        dr["TRCODE"] = 25;
                        dr["IOCODE"] = 2;
                        dr["FICHENO"] = rdral["EVRAKSERI"].ToString() + rdral["EVRAKSIRA"].ToString();
                        // The format keeps the date from TARIH and writes the time part as literal
                        // zeros, so the stored date is at midnight. The actual clock time goes to
                        // FTIME and the CAPIBLOCK hour, minute and second fields instead.
                        dr["DATE_"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", rdral["TARIH"]);
                        dr["FTIME"] = logodaZaman;
                        dr["DOCODE"] = rdral["EVRAKSERI"].ToString() + rdral["EVRAKSIRA"].ToString();
                        dr["INVNO"] = "";
                        dr["SPECODE"] = rdral["OZELKOD"].ToString();
                        dr["CYPHCODE"] = "";
                        dr["INVOICEREF"] = 0;
                        dr["CLIENTREF"] = 0;
                        dr["RECVREF"] = 0;
                        dr["ACCOUNTREF"] = 0;
                        dr["CENTERREF"] = 0;
                        dr["PRODORDERREF"] = 0;
                        dr["PORDERFICHENO"] = "";
                        dr["SOURCETYPE"] = 0;
                        // The source fields are filled from DEPOKODU and the destination fields
                        // from HEDEFDEPOKODU. Both index and cost group take the same code.
                        dr["SOURCEINDEX"] = rdral["DEPOKODU"].ToString();
                        dr["SOURCEWSREF"] = 0;
                        dr["SOURCEPOLNREF"] = 0;
                        dr["SOURCECOSTGRP"] = rdral["DEPOKODU"].ToString();
                        dr["DESTTYPE"] = 0;
                        dr["DESTINDEX"] = rdral["HEDEFDEPOKODU"].ToString();
                        dr["DESTWSREF"] = 0;
                        dr["DESTPOLNREF"] = 0;
                        dr["DESTCOSTGRP"] = rdral["HEDEFDEPOKODU"].ToString();
                        dr["FACTORYNR"] = 0;
                        dr["BRANCH"] = 0;
                        dr["DEPARTMENT"] = 0;
                        dr["COMPBRANCH"] = 0;
                        dr["COMPDEPARTMENT"] = 0;
                        dr["COMPFACTORY"] = 0;
                        dr["PRODSTAT"] = 0;
                        dr["DEVIR"] = 0;
                        dr["CANCELLED"] = 0;
                        dr["BILLED"] = 0;
                        dr["ACCOUNTED"] = 0;
                        dr["UPDCURR"] = 0;
                        dr["INUSE"] = 0;
                        dr["INVKIND"] = 0;
                        // Amounts are passed as text and converted to the column types loaded by
                        // FillSchema. GENELTOPLAM is used for TOTALDISCOUNTED, GROSSTOTAL and
                        // NETTOTAL alike.
                        dr["ADDDISCOUNTS"] = rdral["EVRAKISKONTOTOPLAMI"].ToString();
                        dr["TOTALDISCOUNTS"] = rdral["URUNISKONTOSUTOPLAMI"].ToString();
                        dr["TOTALDISCOUNTED"] = rdral["GENELTOPLAM"].ToString();
                        dr["ADDEXPENSES"] = 0;
                        dr["TOTALEXPENSES"] = 0;
                        dr["TOTALDEPOZITO"] = 0;
                        dr["TOTALPROMOTIONS"] = 0;
                        dr["TOTALVAT"] = rdral["KDVTUTARI"].ToString();
                        dr["GROSSTOTAL"] = rdral["GENELTOPLAM"].ToString();
                        dr["NETTOTAL"] = rdral["GENELTOPLAM"].ToString();
                        dr["GENEXP1"] = "";
                        dr["GENEXP2"] = "";
                        dr["GENEXP3"] = "";
                        dr["GENEXP4"] = "";
                        dr["REPORTRATE"] = 0;
                        dr["REPORTNET"] = 0;
                        dr["EXTENREF"] = 0;
                        dr["PAYDEFREF"] = 0;
                        dr["PRINTCNT"] = 0;
                        dr["FICHECNT"] = 0;
                        dr["ACCFICHEREF"] = 0;
                        dr["CAPIBLOCK_CREATEDBY"] = 1;
                        dr["CAPIBLOCK_CREADEDDATE"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", rdral["TARIH"]);
                        dr["CAPIBLOCK_CREATEDHOUR"] = DateTime.Now.Hour;
                        dr["CAPIBLOCK_CREATEDMIN"] = DateTime.Now.Minute;
                        dr["CAPIBLOCK_CREATEDSEC"] = DateTime.Now.Second;
                        dr["CAPIBLOCK_MODIFIEDBY"] = 0;
                        dr["CAPIBLOCK_MODIFIEDDATE"] = String.Format("{0:yyyy-MM-dd 00:00:00.000}", rdral["TARIH"]);
                        dr["CAPIBLOCK_MODIFIEDHOUR"] = DateTime.Now.Hour;
                        dr["CAPIBLOCK_MODIFIEDMIN"] = DateTime.Now.Minute;
                        dr["CAPIBLOCK_MODIFIEDSEC"] = DateTime.Now.Second;
                        // The salesman reference is looked up from the document's PLASIYERKODU
                        // within the current firm number.
                        dr["SALESMANREF"] = mob.salesManRefBul(rdral["PLASIYERKODU"].ToString(), frmGiris.firmNr);
                        dr["CANCELLEDACC"] = 0;
                        dr["SHPTYPCOD"] = "";
                        dr["SHPAGNCOD"] = "";
                        dr["TRACKNR"] = "";
                        dr["GENEXCTYP"] = 3;
                        dr["LINEEXCTYP"] = 0;
                        dr["TRADINGGRP"] = "";
                        dr["TEXTINC"] = 0;
                        dr["SITEID"] = 1;
                        dr["RECSTATUS"] = 1;
                        dr["ORGLOGICREF"] = 0;
                        dr["WFSTATUS"] = 0;
                        dr["SHIPINFOREF"] = 0;
                        dr["DISTORDERREF"] = 0;
                        dr["SENDCNT"] = 0;
                        dr["DLVCLIENT"] = 0;
                        dr["DOCTRACKINGNR"] = "";
                        dr["ADDTAXCALC"] = 0;
                        dr["TOTALADDTAX"] = 0;
                        dr["UGIRTRACKINGNO"] = "";
                        dr["QPRODFCREF"] = 0;
                        dr["VAACCREF"] = 0;
                        dr["VACENTERREF"] = 0;
                        dr["ORGLOGOID"] = "";
                        dr["FROMEXIM"] = 0;
                        dr["FRGTYPCOD"] = "";
                        dr["TRCURR"] = 0;
                        dr["TRRATE"] = 0;
                        dr["TRNET"] = 0;
                        dr["EXIMWHFCREF"] = 0;
                        dr["EXIMFCTYPE"] = 0;
                        dr["MAINSTFCREF"] = 0;
                        dr["FROMORDWITHPAY"] = 0;
                        dr["PROJECTREF"] = 0;
                        dr["WFLOWCRDREF"] = 0;
                        dr["STATUS"] = 0;
                        dr["UPDTRCURR"] = 0;
                        dr["DISPSTATUS"] = 0;
                        dr["AFFECTRISK"] = 0;
                        dr["APPROVE"] = 0;
                        dr["CANTCREDEDUCT"] = 0;
                        dr["AFFECTCOLLATRL"] = 0;
                        dr["TOTALEXADDTAX"] = 0;
                        dr["DEDUCTIONPART1"] = 2;
                        dr["GRPFIRMTRANS"] = 0;
                        dr["DEDUCTIONPART2"] = 3;
                        // A fresh upper-case GUID is generated for each insert, so a replaced
                        // fiche never keeps its old GUID.
                        dr["GUID"] = System.Guid.NewGuid().ToString().ToUpper();
                        table.Rows.Add(dr);
                        // The builder attaches to the adapter and supplies the INSERT that Update
                        // uses for the single Added row.
                        SqlCommandBuilder cb = new SqlCommandBuilder(da);
                        da.Update(ds, aktarimTablosuFiche);
                        bagla2.Close();

                        // The new fiche's reference is read back by the same series-plus-sequence
                        // key, here taken from the database row rather than the text boxes.
                        int evrakRefNoYeni = mob.evrakMasterLogodaVarmiSTFICHE(rdral["EVRAKSERI"].ToString() + rdral["EVRAKSIRA"].ToString());

                        // Line rows are written only after the header exists, because they need
                        // its reference. They get the same time string as the header.
                        stokHareketleriYapDAT(evrakRefNoYeni.ToString(), "25", frmDAT.evrakTipimiz, logodaZaman);
                    }
                }
                // The reader is closed only here. It stays open on con through the whole
                // delete-and-insert sequence above.
                rdral.Close();
                con.Close();
            }
            catch (SqlException)
            {
                // A SqlException ends the transfer silently: the main connection is closed and
                // nothing is rethrown. Any other exception type passes straight to the caller.
                con.Close();
            }
        }
    }
}
