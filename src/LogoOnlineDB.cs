/*
 * Reads from and writes to the commercial system's database over
 * frmGiris.ulasilacakBaglantiSorgusuLogo. Most members are one-line lookups: each builds a query
 * on a firm-level or period-level table name and hands it to one parameterised scalar helper. That
 * helper maps a missing row, a NULL column and a logged SqlException all to null, which the
 * wrappers turn into 0, "" or "0", so callers cannot tell "not found" from "failed". Table
 * prefixes come from static frmGiris fields read on every call, so they must be set before
 * anything here runs.
 */
using System;
using System.Data.SqlClient;

namespace Norvelia
{
    /// <summary>
    /// Ticari sistemin (Logo) veritabanı: müşteri aktarımı, SQL çalıştırma ve sevk/transfer
    /// ekranlarının referans aramaları. Tablolar LG_firma_ ve LG_firma_dönem_ önekleriyle.
    /// </summary>
    public class LogoOnlineDB
    {
        /// <summary>
        /// Firm-level table name: sirketDonemi is prepended with no separator, so firma("ITEMS") is
        /// that prefix immediately followed by ITEMS.
        /// </summary>
        static string firma(string tablo) { return frmGiris.sirketDonemi + tablo; }
        /// <summary>
        /// Period-level table name: calismaDonemi sits between the firm prefix and the table, so
        /// the same call reaches another physical table when the working period changes.
        /// </summary>
        static string donem(string tablo) { return frmGiris.sirketDonemi + frmGiris.calismaDonemi + tablo; }

        /// <summary>Tek değer okur (@p0, @p1 ...); kayıt yoksa ya da hata olursa null.</summary>
        static object deger(string baglanti, string sql, params object[] degerler)
        {
            SqlConnection conn = new SqlConnection(baglanti);
            try
            {
                conn.Open();
                SqlCommand komut = new SqlCommand(sql, conn);
                // Values are bound by position, the first as @p0 and the second as @p1, so the SQL
                // must use exactly these names in this order. A null value is sent as an empty
                // string, so a null key matches rows holding '' rather than NULL.
                for (int i = 0; i < degerler.Length; i++)
                    komut.Parameters.AddWithValue("@p" + i, degerler[i] ?? "");
                object sonuc = komut.ExecuteScalar();
                // A NULL result is returned as null, the same as no row, so the wrappers need only
                // one check.
                return sonuc == DBNull.Value ? null : sonuc;
            }
            catch (SqlException hata)
            {
                // The error is logged without a dialog and the caller just sees null; exceptions
                // other than SqlException reach the caller, with the finally still closing the
                // connection.
                clsDiger.sqlExceptionGoster(hata, sql, "LogoOnlineDB", "LogoOnlineDB", false);
                return null;
            }
            finally { conn.Close(); }
        }

        /// <summary>
        /// Every lookup below goes through here, so all of them hit the commercial database, not
        /// the program's own one.
        /// </summary>
        static object logo(string sql, params object[] degerler) { return deger(frmGiris.ulasilacakBaglantiSorgusuLogo, sql, degerler); }
        /// <summary>
        /// null becomes 0; a non-numeric value makes Convert.ToInt32 throw.
        /// </summary>
        static int sayi(object d) { return d == null ? 0 : Convert.ToInt32(d); }
        /// <summary>
        /// The fallback differs between callers: "" for codes, "0" for references that are passed
        /// on to further lookups.
        /// </summary>
        static string metin(object d, string yoksa) { return d == null ? yoksa : d.ToString(); }

        public static void sqlCalistir(string sql, bool mesaj)
        {
            SqlConnection conn = new SqlConnection(frmGiris.ulasilacakBaglantiSorgusuLogo);
            try
            {
                conn.Open();
                new SqlCommand(sql, conn).ExecuteNonQuery();
                // Only a successful statement is logged to KAYITLAR; on failure mesaj decides
                // whether the error dialog appears, and success shows no message.
                clsDiger.logKaydet(sql, "LogoOnlineDB");
            }
            catch (SqlException hata)
            {
                clsDiger.sqlExceptionGoster(hata, sql, "Logo SQL Çalıştır", "LogoOnlineDB", mesaj);
            }
            finally { conn.Close(); }
        }

        /// <summary>Logo cari kartını (CLCARD) MUSTERI tablosuna yazar ya da günceller.</summary>
        public void musteriKaydet(string musteriKodu)
        {
            // The correlated subquery gives the payment plan's code for the card's PAYMENTREF, or
            // NULL when there is none, which ToString below turns into an empty string.
            string sql = "SELECT C.*,(SELECT PP.CODE FROM " + firma("PAYPLANS") + " PP WHERE PP.LOGICALREF=C.PAYMENTREF) AS ODEMEPLANI FROM " + firma("CLCARD") + " C WHERE C.CODE=@kod";
            SqlConnection conn = new SqlConnection(frmGiris.ulasilacakBaglantiSorgusuLogo);
            try
            {
                conn.Open();
                SqlCommand komut = new SqlCommand(sql, conn);
                komut.Parameters.AddWithValue("@kod", musteriKodu ?? "");
                SqlDataReader dr = komut.ExecuteReader();
                // Only the first matching card is used; if the code matches none, nothing is
                // written and the method returns silently.
                if (dr.Read())
                {
                    // Açılış/kapanış/teslim saatleri, güncellemenin boş kayıtlara yazdığı değerle.
                    string kod = dr["CODE"].ToString(), saat = "1919-05-19 00:00:00";
                    // ACTIVE is inverted on the way: a card with ACTIVE 0 is passed as 1, any
                    // other value as 0. The card code fills two positions and LOGICALREF goes in
                    // as a string.
                    new clsMusteri().musteriKaydet(kod, "", dr["DEFINITION_"].ToString(), dr["ACTIVE"].ToString() == "0" ? 1 : 0,
                        dr["ADDR1"].ToString(), dr["CITY"].ToString(), dr["TOWN"].ToString(), "TR", "", dr["TELNRS1"].ToString(), dr["FAXNR"].ToString(),
                        "ALICI", "", dr["EMAILADDR"].ToString(), "", kod, dr["LOGICALREF"].ToString(), 0, dr["TAXNR"].ToString(), dr["TAXOFFICE"].ToString(),
                        "TL", dr["ODEMEPLANI"].ToString(), "", 0, 0, 0, 0, 0, "", 0, dr["SPECODE"].ToString(),
                        "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "",
                        0, "", dr["SPECODE5"].ToString(), 0, kod, "", "", "", "", 0, "", 0, 0, "", 0, 0, 0, 0, saat, saat, saat, "");
                }
                dr.Close();
            }
            catch (SqlException hata)
            {
                clsDiger.sqlExceptionGoster(hata, sql, "Logo Müşteri Kaydet", "LogoOnlineDB", false);
            }
            finally { conn.Close(); }
        }

        public int musteriClientrefbul(string musteriKodu) { return sayi(logo("SELECT LOGICALREF FROM " + firma("CLCARD") + " WHERE CODE=@p0", musteriKodu)); }
        public int odemeVadesiBul(string clientRef) { return sayi(logo("SELECT PAYMENTREF FROM " + firma("CLCARD") + " WHERE LOGICALREF=@p0", clientRef)); }
        public string MusteriTicariIslemKodu(string clientRef) { return metin(logo("SELECT TRADINGGRP FROM " + firma("CLCARD") + " WHERE LOGICALREF=@p0", clientRef), ""); }
        /// <summary>
        /// All three of card, transaction code and type must match, else the result is 0.
        /// </summary>
        public int muhasebeHesabiReferansiMusteri(string cardRef, string trCode, string typ) { return sayi(logo("SELECT ACCOUNTREF FROM " + firma("CRDACREF") + " WHERE CARDREF=@p0 AND TRCODE=@p1 AND TYP=@p2", cardRef, trCode, typ)); }
        /// <summary>
        /// LG_SLSMAN is not built with firma(); salespeople are filtered by FIRMNR instead of a
        /// table prefix.
        /// </summary>
        public int salesManRefBul(string plasiyerKodu, int firmNr) { return sayi(logo("SELECT LOGICALREF FROM LG_SLSMAN WHERE CODE=@p0 AND FIRMNR=@p1", plasiyerKodu, firmNr)); }
        public int stockRefBul(string stokKodu) { return sayi(logo("SELECT LOGICALREF FROM " + firma("ITEMS") + " WHERE CODE=@p0", stokKodu)); }
        /// <summary>
        /// stockRefBul, this and stokUOMREFBUL chain from item code to the main unit's line
        /// (MAINUNIT=1); a missing link yields "0", which finds nothing at the next step and passes
        /// "0" on.
        /// </summary>
        public string stokUNITSETREFBul(int stockRef) { return metin(logo("SELECT UNITSETREF FROM " + firma("ITEMS") + " WHERE LOGICALREF=@p0", stockRef), "0"); }
        public string stokUOMREFBUL(string unitSetRef) { return metin(logo("SELECT LOGICALREF FROM " + firma("UNITSETL") + " WHERE UNITSETREF=@p0 AND MAINUNIT=1", unitSetRef), "0"); }
        public string kampanyaREFBul(string kampanyaKodu) { return metin(logo("SELECT LOGICALREF FROM " + firma("CAMPAIGN") + " WHERE CODE=@p0", kampanyaKodu), ""); }

        /// <summary>
        /// MAX gives the highest reference when several slips share the number and NULL when none
        /// does, so 0 means the slip is not there yet.
        /// </summary>
        public int evrakMasterLogodaVarmiFatura(string ficheNo) { return sayi(logo("SELECT MAX(LOGICALREF) FROM " + donem("INVOICE") + " WHERE FICHENO=@p0", ficheNo)); }
        public int evrakMasterLogodaVarmiSTFICHE(string ficheNo) { return sayi(logo("SELECT MAX(LOGICALREF) FROM " + donem("STFICHE") + " WHERE FICHENO=@p0", ficheNo)); }
        /// <summary>
        /// Narrows the lookup to the slip linked to the given invoice, so the same number under
        /// another invoice is not counted.
        /// </summary>
        public int evrakMasterLogodaVarmiIRSALIYE(string ficheNo, string invoiceRef) { return sayi(logo("SELECT MAX(LOGICALREF) FROM " + donem("STFICHE") + " WHERE FICHENO=@p0 AND INVOICEREF=@p1", ficheNo, invoiceRef)); }
        public int ORDFICHEREFBUL(string orflineRef) { return sayi(logo("SELECT ORDFICHEREF FROM " + donem("ORFLINE") + " WHERE LOGICALREF=@p0", orflineRef)); }
        /// <summary>
        /// COUNT never yields NULL; 0 means either no matching ledger line or a failed query.
        /// </summary>
        public int BorcBilgisiLKS(string invoiceRef, string clientRef, string ficheNo) { return sayi(logo("SELECT COUNT(*) FROM " + donem("CLFLINE") + " WHERE SOURCEFREF=@p0 AND CLIENTREF=@p1 AND TRANNO=@p2", invoiceRef, clientRef, ficheNo)); }
        public int OdemeBilgisiLKS(string invoiceRef, string clientRef) { return sayi(logo("SELECT COUNT(*) FROM " + donem("PAYTRANS") + " WHERE FICHEREF=@p0 AND CARDREF=@p1", invoiceRef, clientRef)); }

        /// <summary>Faturanın bir sonraki satır numarası (INVOICELNNO).</summary>
        public int LogoSatirNoBulSTLINE(string invoiceRef) { return sayi(logo("SELECT ISNULL(MAX(INVOICELNNO),0)+1 FROM " + donem("STLINE") + " WHERE INVOICEREF=@p0", invoiceRef)); }
        /// <summary>Fişin bir sonraki satır numarası (STFICHELNNO).</summary>
        public int LogoSatirNoBulSTFICHEREF(string stficheRef) { return sayi(logo("SELECT ISNULL(MAX(STFICHELNNO),0)+1 FROM " + donem("STLINE") + " WHERE STFICHEREF=@p0", stficheRef)); }
        /// <summary>
        /// Waybill lines are numbered on STFICHEREF like any slip: lines holding STFICHELNNO 1 to 3
        /// give 4, and a waybill with none gives 1 through ISNULL(...,0)+1.
        /// </summary>
        public int LogoSatirNoBulSTFICHEREF_IRSALIYE(string irsaliyeRef) { return LogoSatirNoBulSTFICHEREF(irsaliyeRef); }
        /// <summary>
        /// Gives the existing line of this item on the invoice, or 0 if none is saved yet; with
        /// several lines of the same item, the highest reference wins.
        /// </summary>
        public int siparisSatiriDahaOnceKaydedilmismiStline(string invoiceRef, string stockRef) { return sayi(logo("SELECT MAX(LOGICALREF) FROM " + donem("STLINE") + " WHERE INVOICEREF=@p0 AND STOCKREF=@p1", invoiceRef, stockRef)); }
        public int IrsaliyeSatiriDahaOnceKaydedilmismiStline(string irsaliyeRef, string stockRef) { return sayi(logo("SELECT MAX(LOGICALREF) FROM " + donem("STLINE") + " WHERE STFICHEREF=@p0 AND STOCKREF=@p1", irsaliyeRef, stockRef)); }

        /// <summary>Saati Logo'nun FTIME/TIME_ biçimine çevirir (şirket veritabanındaki dbo.logodakiZaman).</summary>
        public string logodakiZaman(int saat, int dakika, int saniye) { return sayi(deger(frmGiris.connString, "SELECT dbo.logodakiZaman(@p0,@p1,@p2)", saat, dakika, saniye)).ToString(); }

        /// <summary>
        /// Sipariş satırının sevk edilen miktarı (SHIPPEDAMOUNT): aktarılmış bütün belgelerin bu satıra
        /// bağlı (ORDTRANSREF) stok satırlarının toplamı. Belgenin satırı STLINE'a yazıldıktan sonra
        /// çağrılır, miktar (bu belgedeki) o toplamın içindedir; belge yeniden aktarılınca bir kez sayılır.
        /// </summary>
        public void SiparisTeslimMiktarGuncelle(int orflineRef, float miktar) { logo("UPDATE " + donem("ORFLINE") + " SET SHIPPEDAMOUNT=(SELECT ISNULL(SUM(AMOUNT),0) FROM " + donem("STLINE") + " WHERE ORDTRANSREF=@p0 AND LINETYPE=0) WHERE LOGICALREF=@p0", orflineRef); }
    }
}
