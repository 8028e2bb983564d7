/*
 * Saves one scanned stock line onto a purchase or sales document, then rebuilds the document's
 * header totals and, for invoices, its customer account movement. evrakKaydetTekSatir reads the
 * line from the form's controls and looks up any stored line for the same stock code so the
 * quantities merge. It works out the cascading line discounts and VAT, validates the input, then
 * hands the line to clsFaturaTek.evrakDetayKaydet. After that it recomputes the document-level
 * discount and writes it into text boxes, and those boxes are parsed back to fill the header save,
 * so that block must run first. Form fields such as gelenTabloDetay, gelenTabloMaster,
 * evrakTipimiz, alisSatisTipi and normalIade pick the tables and keys for every query;
 * sqlMetinKacis is used by the one SQL statement built as text.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Data.SqlClient;
using Microsoft.Office.Interop.Excel;
using System.Web;
using System.Net.NetworkInformation;
using System.Web.UI;

namespace Norvelia
{
    public partial class frmSiparisSevk : Form
    {        


        /// <summary>
        /// Turns null into an empty string and doubles every single quote, so a value such as
        /// O'Neil is written as O''Neil inside a quoted SQL literal. Its only caller here is the
        /// WHERE clause of the VAT rescaling UPDATE.
        /// </summary>
        private static string sqlMetinKacis(string deger)
        {
            return (deger ?? "").Replace("'", "''");
        }

        /// <summary>
        /// bagliSiparisID is not read here and goes unchanged to evrakDetayKaydet as the linked
        /// order ID. The database lookup and all line arithmetic run before validation, so a
        /// rejected entry still costs one query but writes nothing. A failed check shows a message
        /// and returns before any save.
        /// </summary>
        public void evrakKaydetTekSatir(string bagliSiparisID)
        {
            // i is never changed, so it is passed as 0 to evrakDetayKaydet. In the messages, i + 1
            // is added as numbers before the text joins, so each message begins with "1".
            int i = 0;
            string barkod = "", stokkodu = "", stokadi = "", birimKodu = "", mevcutSatirID = "";
            // All amounts are single-precision float, which holds about seven significant digits,
            // so a value such as 123456.78 is already near the limit of exact cents.
            float miktar = 0, fiyat = 0, birimFiyat = 0, iskonto1 = 0, iskonto2 = 0, iskonto3 = 0, iskonto4 = 0, iskonto5 = 0, kdv = 0;
            float iskontotutari = 0, iskontotutari2 = 0, iskontotutari3 = 0, iskontotutari4 = 0, iskonto5Tutari = 0, kdvtutar = 0, iskontoToplami = 0, ilkDortIskontoToplami = 0;

            // Joins today's date with the current time as text and parses it back, so the value is
            // the current local time with the fraction of a second dropped. evrakTarihi,
            // siparisTarihiSiparisFormu and the first odemeTarihi are built the same way.
            DateTime teslimTarihi = DateTime.Parse(String.Format("{0:yyyy-MM-dd}", DateTime.Today) + " " + String.Format("{0:HH:mm:ss}", DateTime.Now));
            DateTime evrakTarihi = DateTime.Parse(String.Format("{0:yyyy-MM-dd}", DateTime.Today) + " " + String.Format("{0:HH:mm:ss}", DateTime.Now));
            float tutar = 0, araToplam = 0, iskontosuzTutar = 0;

            //parametreler
            string evrakseri = "", evrakno = "", musteriKodu = "", subeKodu = "", hareketcinsi = "GIRIS";
            string doviztipi = "YTL";
            string fisNo = "";
            float toplam = 0;
            float dovizKuru = 0;
            float satirDovizTutari = 0;
            int iptal = 0;
            string siparisSerisiSiparisFormu = "";
            string siparisSirasiSiparisFormu = "";
            DateTime siparisTarihiSiparisFormu = DateTime.Parse(String.Format("{0:yyyy-MM-dd}", DateTime.Today) + " " + String.Format("{0:HH:mm:ss}", DateTime.Now));

            // FATURA and IRSALIYE both link the line to the form's order series and sequence. Any
            // other document type gets an empty series and sequence "0". The same choice is made
            // again before the header save.
            if (evrakTipimiz == "FATURA")
            {
                siparisSerisiSiparisFormu = siparisSerisi;
                siparisSirasiSiparisFormu = siparisSirasi;
            }
            else if (evrakTipimiz == "IRSALIYE")
            {
                siparisSerisiSiparisFormu = siparisSerisi;
                siparisSirasiSiparisFormu = siparisSirasi;
            }
            else
            {
                siparisSerisiSiparisFormu = "";
                siparisSirasiSiparisFormu = "0";
            }

            //other variables
            string evrakAciklamasi = "", depokodu = "", satirAciklamasi = "", projeKodu = "0";
            string hedefDepoKodu = "", muhasebeKodu = "", anaStokKodu = "";
            float iadeFiyat = 0;
            int cariAktarildi = 0, yazdirmaSayisi = 0;
            DateTime odemeTarihi = DateTime.Parse(String.Format("{0:yyyy-MM-dd}", DateTime.Today) + " " + String.Format("{0:HH:mm:ss}", DateTime.Now));
            bool acik = false;
            bool aktarildi = false;
            bool mamulmu = true;
            bool uretimKontrol = false;
            bool adsStokIptal = false;
            bool KDVDahilmi = false;
            aktarildi = false;
            cariAktarildi = 0;

            int faturalastimi = 0;
            // 1 only for invoices; the same flag goes to both the detail save and the header save.
            if (evrakTipimiz == clsNorveliaEnum.EvrakTipleri.FATURA.ToString()) { faturalastimi = 1; } else { faturalastimi = 0; }

            fisNo = txtFisNo.Text;
            evrakseri = txtEvrakSeri.Text;
            evrakno = txtEvrakSira.Text;
            musteriKodu = gelenMusteriKodu;
            subeKodu = "0";
            depokodu = cmbDepoKodu.Text;
            projeKodu = "";
            string sevkMusteriKodu = "";
            evrakAciklamasi = "";
            // Only ALIS counts as incoming. Every other value of alisSatisTipi, including null,
            // gives CIKIS, and that later decides whether the invoice total is booked as borc or
            // alacak.
            if (alisSatisTipi == clsNorveliaEnum.AlisSatisTipileri.ALIS.ToString())
            {
                hareketcinsi = "GIRIS";
            }
            else
            {
                hareketcinsi = "CIKIS";
            }
            doviztipi = frmGiris.sirketDovizTipi;
            if (txtGenelToplam.Text != "")
            {
                toplam = float.Parse(txtGenelToplam.Text);
            }
            // Gets the rate for the company currency from clsFaturaTek.dovizKuru and parses its
            // text with the current culture.
            dovizKuru = float.Parse(clsFaturaTek.dovizKuru(frmGiris.sirketDovizTipi).ToString());
            iptal = 0;
            mevcutSatirID = "";

            SqlConnection sconn = new SqlConnection(frmGiris.connString);
            sconn.Open();
            // Looks for a line already stored for this stock code on the same document and
            // customer. If one is found, its ID goes into mevcutSatirID and its quantity is added to the
            // new entry, so a repeated scan grows one line instead of adding a second.
            string sSQLCumle = "SELECT ID,MIKTAR FROM " + gelenTabloDetay + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND NORMALIADE=@NORMALIADE AND TIPI=@TIPI AND EVRAKTIPI=@EVRAKTIPI AND MUSTERIKODU=@MUSTERIKODU AND STOKKODU=@STOKKODU";
            // Only the table name is spliced into the text; every compared value goes as a
            // parameter. The ?? "" fallbacks make a null form field compare against an empty
            // string.
            SqlCommand scmd = new SqlCommand(sSQLCumle, sconn);
            scmd.Parameters.AddWithValue("@EVRAKSERI", txtEvrakSeri.Text);
            scmd.Parameters.AddWithValue("@EVRAKSIRA", txtEvrakSira.Text);
            scmd.Parameters.AddWithValue("@NORMALIADE", normalIade ?? "");
            scmd.Parameters.AddWithValue("@TIPI", alisSatisTipi ?? "");
            scmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipimiz ?? "");
            scmd.Parameters.AddWithValue("@MUSTERIKODU", gelenMusteriKodu ?? "");
            scmd.Parameters.AddWithValue("@STOKKODU", lblStokKodu.Text);
            SqlDataReader sdr = scmd.ExecuteReader();
            float mikMevcut = 0;
            // Only the first returned row is used, and the query has no ORDER BY. With no match,
            // mevcutSatirID stays empty and mikMevcut stays 0.
            if (sdr.Read())
            {
                mevcutSatirID = sdr["ID"].ToString();
                mikMevcut = float.Parse(sdr["MIKTAR"].ToString());
            }
            sdr.Close();
            sconn.Close();
            barkod = txtBarkod.Text;
            stokkodu = lblStokKodu.Text;
            stokadi = lblStokAdi.Text;
            // Dots become commas before clsDiger.sayiCevirFormatli formats the text with
            // frmGiris.virguldenSonraOkunacakMiktarUzunluk. The stored quantity is added on top.
            // Example: a stored 3 and a typed 2 give 5, which becomes the line's whole quantity.
            miktar = float.Parse(clsDiger.sayiCevirFormatli(txtMiktar.Text.Replace(".", ","), frmGiris.virguldenSonraOkunacakMiktarUzunluk)) + mikMevcut;
            birimKodu = cmbBirim.Text;
            float birim2Miktar = 0;
            string birim2Kodu = "";
            // fiyat and birimFiyat are parsed the same way from the same text box, so they are
            // always equal.
            fiyat = float.Parse(clsDiger.sayiCevirFormatli(txtFiyat.Text.Replace(".", ","), frmGiris.virguldenSonraKacHaneFiyat));
            kdv = float.Parse(txtKdvOrani.Text.Replace(".", ","));
            birimFiyat = float.Parse(clsDiger.sayiCevirFormatli(txtFiyat.Text.Replace(".", ","), frmGiris.virguldenSonraKacHaneFiyat));
            // float.Parse throws FormatException on empty or non-numeric text, so every discount
            // box must hold a number, 0 included, or the method stops before validation runs.
            iskonto1 = float.Parse(txtIskonto1.Text.Replace(".", ","));
            iskonto2 = float.Parse(txtIskonto2.Text.Replace(".", ","));
            iskonto3 = float.Parse(txtIskonto3.Text.Replace(".", ","));
            iskonto4 = float.Parse(txtIskonto4.Text.Replace(".", ","));
            iskonto5 = 0;
            tutar = 0;
            satirAciklamasi = "";
            string stokVadeMetni = "0";
            stokVadeMetni = clsDiger.sayininTamKismi(stokVadeMetni.Replace(",", "."));
            // The vade text starts as the constant "0" and goes through clsDiger.sayininTamKismi,
            // with clsStok.degerBosIse using "0" as the fallback for an empty result, before
            // int.Parse.
            int stokVade = int.Parse(clsStok.degerBosIse(stokVadeMetni, "0"));
            string kampanyaKodu = "";
            string iskontoKodu = "", kosulKodu = "";
            float teslimMiktar = 0;
            string teslimMiktarMetni = "";
            // The incoming discount code also serves as the campaign code here, and again as the
            // special code for the detail save.
            kampanyaKodu = gelenIskontoKodu;
            iskontoKodu = gelenIskontoKodu;
            kosulKodu = "";
            teslimMiktarMetni = "0";
            teslimMiktar = float.Parse(clsStok.degerBosIse(teslimMiktarMetni, "0"));

            // Line discounts cascade, each taken from what the previous ones left. Example: price
            // 10 and quantity 5 give 50. A 10% first discount removes 5, and a 20% second discount
            // removes 9 of the remaining 45, leaving 36. iskonto5 is fixed at 0 above, so
            // iskonto5Tutari adds nothing.
            tutar = fiyat * miktar;
            iskontotutari += tutar * iskonto1 / 100;
            iskontotutari2 = (tutar - iskontotutari) * iskonto2 / 100;            
            iskontotutari3 = (tutar - iskontotutari - iskontotutari2) * iskonto3 / 100;
            iskontotutari4 = (tutar - iskontotutari - iskontotutari2 - iskontotutari3) * iskonto4 / 100;
            ilkDortIskontoToplami = ilkDortIskontoToplami + iskontotutari + iskontotutari2 + iskontotutari3 + iskontotutari4;
            iskonto5Tutari = (tutar - iskontotutari - iskontotutari2 - iskontotutari3 - iskontotutari4) * iskonto5 / 100;
            iskontoToplami = ilkDortIskontoToplami + iskonto5Tutari;
            tutar = tutar - iskontoToplami;
            // Both branches do the same thing. Whatever frmGiris.kdvDahilmi holds, kdvtutar is the
            // net times the rate and tutar gains it.
            if (frmGiris.kdvDahilmi == 0)
            {                
                kdvtutar = tutar * kdv / 100;
                tutar = tutar + kdvtutar;                
            }
            else
            {                
                kdvtutar = tutar * kdv / 100;
                tutar = tutar + kdvtutar;
            }
            if (iskonto5 > 0)
            {
                iskonto5Tutari = fiyat * iskonto5 / 100;
            }            
            // araToplam is the net amount before VAT and toplam adds the VAT to it. Example: a net
            // of 36 at 18% VAT gives 6.48 VAT and a total of 42.48. This replaces any value read
            // from txtGenelToplam. satirDovizTutari is that total times the exchange rate.
            iskontosuzTutar = fiyat * miktar;
            araToplam = iskontosuzTutar - iskontoToplami;
            toplam = araToplam + kdvtutar;
            satirDovizTutari = dovizKuru * toplam;
            // Checks run in a fixed order: series, sequence, customer, stock code, quantity, unit,
            // price. Only the first failure is reported, and focus moves to its control where one
            // is named.
            if (txtEvrakSeri.Text == "")
            {
                MessageBox.Show("Evrak Seri Giriniz", "...:::Uyarı:::...");
                txtEvrakSeri.Focus();
                return;
            }
            else if (txtEvrakSira.Text == "")
            {
                MessageBox.Show("Evrak Sıra Giriniz", "...:::Uyarı:::...");
                txtEvrakSira.Focus();
                return;
            }
            else if (gelenMusteriKodu == "")
            {
                MessageBox.Show("Musteri Kodu Giriniz", "...:::Uyarı:::...");
                return;
            }
            else if (stokkodu == "")
            {
                MessageBox.Show(i + 1 + " Satıra Stok Kodu Belirtmeniz Gerekli. Kayıt Yapılamadı.", "...:::Bilgilendirme:::...");
                txtBarkod.Focus();
                return;
            }
            else if (miktar <= 0)
            {
                MessageBox.Show(i + 1 + " Satıra Miktar En Az 1 olarak Belirtmeniz Gerekli. Kayıt Yapılamadı.", "...:::Bilgilendirme:::...");
                txtMiktar.Focus();
                return;
            }
            else if (birimKodu == "")
            {
                MessageBox.Show(i + 1 + " Satıra Birim Belirtmeniz Gerekli. Kayıt Yapılamadı.", "...:::Bilgilendirme:::...");
                cmbBirim.Focus();
                return;
            }
            else if (txtFiyat.Text == "")
            {
                MessageBox.Show(i + 1 + " Satıra Fiyat Belirtmeniz Gerekli. Kayıt Yapılamadı.", "...:::Bilgilendirme:::...");
                txtFiyat.Focus();
                return;
            }

            else
            {
                hedefDepoKodu = "0";
                muhasebeKodu = "";
                anaStokKodu = stokkodu;
                iadeFiyat = 0;
                yazdirmaSayisi = 0;
                DateTime satirdakisonislemtarihi;
                try
                {
                    // DateTime.Today has midnight as its time, so odemeTarihi ends up as today's
                    // date at 00:00, replacing the current-time value set earlier.
                    satirdakisonislemtarihi = DateTime.Today;
                }
                catch
                {
                    satirdakisonislemtarihi = DateTime.Parse(String.Format("{0:yyyy-MM-dd}", DateTime.Today) + " " + String.Format("{0:HH:mm:ss}", DateTime.Now));
                }
                odemeTarihi = satirdakisonislemtarihi;
                // Only the exact value 1 counts as VAT-included. KDVDahilmiTipi later maps this to
                // 1 or 0 for the header save.
                if (frmGiris.kdvDahilmi == 1)
                {
                    KDVDahilmi = true;
                }
                string satirTipi = "STOK";
                string ozelKod = gelenIskontoKodu;
                string plasiyerKodu = frmGiris.kullaniciKodu;
                // The salesperson is the logged-in user's code unless the form received a
                // non-empty gelenPlasiyerKodu.
                if (gelenPlasiyerKodu != "") { plasiyerKodu = gelenPlasiyerKodu; }
                // mevcutSatirID holds the ID found by the lookup above, or stays empty when no matching
                // line exists.
                clsFaturaTek.evrakDetayKaydet(gelenTabloDetay, satirTipi, evrakseri, evrakno, musteriKodu, depokodu, plasiyerKodu, i, toplam, alisSatisTipi, hareketcinsi, doviztipi, dovizKuru, satirDovizTutari, iptal, mevcutSatirID, stokkodu, stokadi, birimKodu, miktar, fiyat, birimFiyat, iskonto1, iskonto2, iskonto3, iskonto4, iskonto5, evrakTarihi, teslimTarihi, iskontotutari, iskontotutari2, iskontotutari3, iskontotutari4, iskonto5Tutari, kdvtutar, iskontoToplami, araToplam, kdv, siparisSerisiSiparisFormu, siparisSirasiSiparisFormu, siparisTarihiSiparisFormu, evrakTipimiz, ozelKod, KDVDahilmi, fisNo, odemeTarihi, hedefDepoKodu, iadeFiyat, satirAciklamasi, muhasebeKodu, acik, aktarildi, faturalastimi, mamulmu, anaStokKodu, uretimKontrol, adsStokIptal, yazdirmaSayisi, normalIade, sevkMusteriKodu, subeKodu, projeKodu, stokVade, kampanyaKodu, iskontoKodu, kosulKodu, teslimMiktar, birim2Miktar, birim2Kodu, bagliSiparisID, "0");

                // Runs after the detail save and passes the line's price with its stock code,
                // unit, customer, direction, return flag and currency.
                clsFaturaTek.stokFiyatDegisiklikleriTablosunaKaydet(stokkodu, birimKodu, gelenMusteriKodu, alisSatisTipi, fiyat, normalIade, doviztipi);

                //fatura master bilgileri aktariliyor
                try
                {                    
                    // genisk2 and genisk3 stay 0, so only the percentage in txtGIsk1 has any
                    // effect. The second and third steps below return their input unchanged.
                    float genisk = 0, genisk2 = 0, genisk3 = 0;
                    float genel_iskonto_toplam1 = 0, faturaAltiIskontoToplam = 0;
                    // These sums are read after the detail save, so they already include the line
                    // just written.
                    float iskontosuzAraToplam = clsFaturaTek.araToplamHesapla(gelenTabloDetay, gelenMusteriKodu, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade);
                    float iskontosuzKdvToplam = clsFaturaTek.kdvToplamFatura(gelenTabloDetay, gelenMusteriKodu, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade);
                    float iskontosuzGenelToplam = clsFaturaTek.genelToplamFatura(gelenTabloDetay, gelenMusteriKodu, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade);

                    // Any exception in this block lands in the empty catch. txtGIsk1Toplam,
                    // txtFaturaAltiiskontoToplam, txtGenelIskontoUygulanmisAraToplam and
                    // txtGenelKDV then keep their earlier text, and txtSonFaturaToplam does too.
                    // The header save later parses them.
                    genisk =float.Parse(txtGIsk1.Text);
                    genel_iskonto_toplam1 = iskontosuzAraToplam * genisk / 100;
                    txtGIsk1Toplam.Text =string.Format("{0:#,##0.00}", genel_iskonto_toplam1) ;

                    // Example: a pre-discount subtotal of 200 with genisk 5 gives 190, so
                    // faturaAltiIskontoToplam is 10.
                    float gIsk1SonrasiAraToplam = iskontosuzAraToplam - iskontosuzAraToplam * genisk / 100;
                    float gIsk2SonrasiAraToplam = gIsk1SonrasiAraToplam - gIsk1SonrasiAraToplam * genisk2 / 100;
                    float genelIskontoluAraToplam = gIsk2SonrasiAraToplam - gIsk2SonrasiAraToplam * genisk3 / 100;
                    faturaAltiIskontoToplam = iskontosuzAraToplam - genelIskontoluAraToplam;
                    txtFaturaAltiiskontoToplam.Text = string.Format("{0:#,##0.00}", faturaAltiIskontoToplam);

                    // The VAT total shrinks by the same factor as the subtotal. Example: 36 of VAT
                    // with genisk 5 gives 34.2.
                    iskontosuzKdvToplam = iskontosuzKdvToplam * (100 - genisk) / 100;
                    iskontosuzKdvToplam = iskontosuzKdvToplam * (100 - genisk2) / 100;
                    iskontosuzKdvToplam = iskontosuzKdvToplam * (100 - genisk3) / 100;
                    // Ratio of discounted to undiscounted subtotal, 190 / 200 = 0.95 in the
                    // example above. A zero subtotal gives 0 / 0 = NaN, and the text replacement
                    // below turns that into 0.
                    float kdvTemp = genelIskontoluAraToplam / iskontosuzAraToplam;
                    string sqlCumle = "UPDATE " + gelenTabloMaster;
                    // Commas become dots so the number reads as a SQL decimal literal. The
                    // statement multiplies each stored column in place rather than setting it, so
                    // the result depends on what the columns hold when it runs.
                    sqlCumle += " SET KDV1TOPLAM=KDV1TOPLAM*" + kdvTemp.ToString().Replace(",", ".").Replace("NaN", "0");
                    sqlCumle += ",KDV2TOPLAM=KDV2TOPLAM*" + kdvTemp.ToString().Replace(",", ".").Replace("NaN", "0");
                    sqlCumle += ",KDV3TOPLAM=KDV3TOPLAM*" + kdvTemp.ToString().Replace(",", ".").Replace("NaN", "0");
                    sqlCumle += ",KDV4TOPLAM=KDV4TOPLAM*" + kdvTemp.ToString().Replace(",", ".").Replace("NaN", "0");
                    sqlCumle += ",KDV5TOPLAM=KDV5TOPLAM*" + kdvTemp.ToString().Replace(",", ".").Replace("NaN", "0");
                    // The header row is matched on series, sequence, type, document type and
                    // return flag; the customer code is not part of this WHERE clause.
                    sqlCumle += " WHERE EVRAKSERI='" + sqlMetinKacis(evrakseri) + "' AND EVRAKSIRA='" + sqlMetinKacis(evrakno) + "' AND TIPI='" + sqlMetinKacis(alisSatisTipi) + "' AND EVRAKTIPI='" + sqlMetinKacis(evrakTipimiz) + "' AND NORMALIADE='" + sqlMetinKacis(normalIade) + "'";
                    clsFaturaTek.sqlCalistir(sqlCumle, false);

                    float kdv1Toplam = clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, "KDV1TOPLAM");
                    float kdv2Toplam = clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, "KDV2TOPLAM");
                    float kdv3Toplam = clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, "KDV3TOPLAM");
                    float kdv4Toplam = clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, "KDV4TOPLAM");
                    float kdv5Toplam = clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, "KDV5TOPLAM");

                    // These boxes carry values to the header save: they are parsed back there. The
                    // "#,##0.00" format rounds to two decimals, so 42.4849 becomes 42.48.
                    // float.Parse's default style accepts the group separator this format inserts.
                    txtGenelIskontoUygulanmisAraToplam.Text = string.Format("{0:#,##0.00}", genelIskontoluAraToplam);
                    txtGenelKDV.Text = string.Format("{0:#,##0.00}", iskontosuzKdvToplam);
                    float genelToplamTemp = 0;
                    genelToplamTemp = genelIskontoluAraToplam + iskontosuzKdvToplam;
                    txtSonFaturaToplam.Text = string.Format("{0:#,##0.00}", genelToplamTemp);
                }
                catch (Exception)
                {
                }

                //faturamaster kayit
                float kdv1orani1 = 0, kdv2orani1 = 0, kdv3orani1 = 0, kdv4orani1 = 0, kdv5orani1 = 0;
                float kdv1orani1Toplam = 0, kdv2orani1Toplam = 0, kdv3orani1Toplam = 0, kdv4orani1Toplam = 0, kdv5orani1Toplam = 0;

                int KDVDahilmiTipi = 0;
                if (KDVDahilmi) { KDVDahilmiTipi = 1; }
                //KDV oranlarini ayir
                int satirsayisi = clsFaturaTek.kalemAdedi(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade);

                this.Text = alisSatisTipi + " " + evrakTipimiz + " " + normalIade + " Kalem Adedi:" + satirsayisi;
                SqlConnection sconn3 = new SqlConnection(frmGiris.connString);
                try
                {
                    sconn3.Open();
                    // Reads the first header row for the document. The sequence is taken straight
                    // from txtEvrakSira.Text, which equals evrakno here.
                    string sqlCumlesi = "SELECT * FROM " + gelenTabloMaster + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND TIPI=@TIPI AND NORMALIADE=@NORMALIADE AND EVRAKTIPI=@EVRAKTIPI";
                    SqlCommand scmd3 = new SqlCommand(sqlCumlesi, sconn3);
                    scmd3.Parameters.AddWithValue("@EVRAKSERI", evrakseri);
                    scmd3.Parameters.AddWithValue("@EVRAKSIRA", txtEvrakSira.Text);
                    scmd3.Parameters.AddWithValue("@TIPI", alisSatisTipi ?? "");
                    scmd3.Parameters.AddWithValue("@NORMALIADE", normalIade ?? "");
                    scmd3.Parameters.AddWithValue("@EVRAKTIPI", evrakTipimiz ?? "");
                    SqlDataReader sdr3 = scmd3.ExecuteReader();
                    if (sdr3.Read())
                    {
                        kdv1orani1 = float.Parse(sdr3["KDV1"].ToString());
                        kdv1orani1Toplam = float.Parse(sdr3["KDV1TOPLAM"].ToString());
                        kdv2orani1 = float.Parse(sdr3["KDV2"].ToString());
                        kdv2orani1Toplam = float.Parse(sdr3["KDV2TOPLAM"].ToString());
                        kdv3orani1 = float.Parse(sdr3["KDV3"].ToString());
                        kdv3orani1Toplam = float.Parse(sdr3["KDV3TOPLAM"].ToString());
                        kdv4orani1 = float.Parse(sdr3["KDV4"].ToString());
                        kdv4orani1Toplam = float.Parse(sdr3["KDV4TOPLAM"].ToString());
                        kdv5orani1 = float.Parse(sdr3["KDV5"].ToString());
                        kdv5orani1Toplam = float.Parse(sdr3["KDV5TOPLAM"].ToString());
                    }
                    sdr3.Close();
                    sconn3.Close();
                }
                catch
                {
                    // On any failure the connection is closed and every rate and rate total read
                    // above stays 0.
                    sconn3.Close();
                }
              
                int adresNo = 0;

                int ZamanDamgasi;
                // Uses the date and time from the dtTarih picker, not the current time used for
                // evrakTarihi, and casts clsFaturaTek.TimeStamp's result to int.
                ZamanDamgasi = (int)clsFaturaTek.TimeStamp(DateTime.Parse(String.Format("{0:yyyy-MM-dd}", dtTarih.Value) + " " + String.Format("{0:HH:mm:ss}", dtTarih.Value)));
                float gIsk1 = 0;
                // Unlike the block above, this parse and the four below run outside any try. Bad
                // text throws out of the method after the detail line and price record are already
                // written.
                gIsk1 =float.Parse(txtGIsk1.Text);
                float gIsk2 = 0;
                float gIsk3 = 0;
                float gIsk1Toplam = 0;
                gIsk1Toplam = float.Parse(txtGIsk1Toplam.Text);
                float gIsk2Toplam = 0;
                float gIsk3Toplam = 0;

                float gAraToplam = 0;
                float gKdvToplam = 0;
                float gGenelToplam = 0;
                float gIskAraToplam = 0;

                // These read back the rounded strings written earlier, so the header receives
                // two-decimal values alongside the freshly computed sums passed next to them.
                gAraToplam = float.Parse(txtGenelIskontoUygulanmisAraToplam.Text);
                gKdvToplam = float.Parse(txtGenelKDV.Text);
                gGenelToplam = float.Parse(txtSonFaturaToplam.Text);
                gIskAraToplam = float.Parse(txtFaturaAltiiskontoToplam.Text);

                
                if (evrakTipimiz == "FATURA")
                {
                    siparisSerisiSiparisFormu = siparisSerisi;
                    siparisSirasiSiparisFormu = siparisSirasi;
                }
                else if (evrakTipimiz == "IRSALIYE")
                {
                    siparisSerisiSiparisFormu = siparisSerisi;
                    siparisSirasiSiparisFormu = siparisSirasi;
                }
                else
                {
                    siparisSerisiSiparisFormu = "";
                    siparisSirasiSiparisFormu = "0";
                }

                // Each on-screen total goes next to a fresh sum from the detail table. Only this
                // invoice branch fills the line-discount total with urunIskontoToplami; the other
                // branch passes 0 in that place.
                if (evrakTipimiz == clsNorveliaEnum.EvrakTipleri.FATURA.ToString())
                {
                    clsFaturaTek.faturaMasterKaydet(gelenTabloMaster, gelenTabloDetay, evrakseri, evrakno, musteriKodu, alisSatisTipi, fisNo, evrakTarihi, gAraToplam, clsFaturaTek.araToplamHesapla(gelenTabloDetay, musteriKodu, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), 0, gIskAraToplam, clsFaturaTek.urunIskontoToplami(gelenTabloDetay, musteriKodu, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), gKdvToplam, clsFaturaTek.kdvToplamFatura(gelenTabloDetay, musteriKodu, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), odemeTarihi, clsFaturaTek.iskontosuzAraToplamHesapla(gelenTabloDetay, musteriKodu, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), 0, gGenelToplam, clsFaturaTek.genelToplamFatura(gelenTabloDetay, musteriKodu, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), clsFaturaTek.iskontosuzKdvToplami(gelenTabloDetay, musteriKodu, evrakseri, evrakno, evrakTipimiz, KDVDahilmiTipi, normalIade, alisSatisTipi), clsFaturaTek.iskontosuzGenelToplam(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), evrakAciklamasi, doviztipi, dovizKuru, clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), 0, 0, kdvOrani1, kdvOrani2, kdvOrani3, kdvOrani4, kdvOrani5, clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani1), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani2), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani3), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani4), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani5), evrakTipimiz, frmGiris.kullaniciKodu, gelenIskontoKodu, depokodu, hedefDepoKodu, normalIade, sevkMusteriKodu, adresNo, gIsk1, gIsk2, gIsk3, gIsk1Toplam, gIsk2Toplam, gIsk3Toplam, siparisSerisiSiparisFormu, siparisSirasiSiparisFormu, satirsayisi, ZamanDamgasi, teslimTarihi, KDVDahilmiTipi, lblOdemePlani.Text, faturalastimi, subeKodu, projeKodu, 0, 0);
                    // Enum ToString returns the member name, so this inner test is always true
                    // inside the outer one.
                    if (evrakTipimiz == "FATURA")
                    {
                        // Writes a second header into the table whose name has FATURA replaced by
                        // IRSALIYE, with the same totals and detail table. If the name contains no
                        // FATURA, String.Replace returns it unchanged and the same table is
                        // written twice.
                        clsFaturaTek.faturaMasterKaydet(gelenTabloMaster.Replace("FATURA", "IRSALIYE"), gelenTabloDetay, evrakseri, evrakno, musteriKodu, alisSatisTipi, fisNo, evrakTarihi, gAraToplam, clsFaturaTek.araToplamHesapla(gelenTabloDetay, musteriKodu, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), 0, gIskAraToplam, clsFaturaTek.urunIskontoToplami(gelenTabloDetay, musteriKodu, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), gKdvToplam, clsFaturaTek.kdvToplamFatura(gelenTabloDetay, musteriKodu, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), odemeTarihi, clsFaturaTek.iskontosuzAraToplamHesapla(gelenTabloDetay, musteriKodu, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), 0, gGenelToplam, clsFaturaTek.genelToplamFatura(gelenTabloDetay, musteriKodu, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), clsFaturaTek.iskontosuzKdvToplami(gelenTabloDetay, musteriKodu, evrakseri, evrakno, evrakTipimiz, KDVDahilmiTipi, normalIade, alisSatisTipi), clsFaturaTek.iskontosuzGenelToplam(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), evrakAciklamasi, doviztipi, dovizKuru, clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), 0, 0, kdvOrani1, kdvOrani2, kdvOrani3, kdvOrani4, kdvOrani5, clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani1), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani2), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani3), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani4), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani5), evrakTipimiz, frmGiris.kullaniciKodu, gelenIskontoKodu, depokodu, hedefDepoKodu, normalIade, sevkMusteriKodu, adresNo, gIsk1, gIsk2, gIsk3, gIsk1Toplam, gIsk2Toplam, gIsk3Toplam, siparisSerisiSiparisFormu, siparisSirasiSiparisFormu, satirsayisi, ZamanDamgasi, teslimTarihi, KDVDahilmiTipi, lblOdemePlani.Text, faturalastimi, subeKodu, projeKodu, 0, 0);
                        // Runs only for invoices, after both header saves. It links the document
                        // to the order series and sequence chosen above, passing IRSALIYE as the
                        // linked type.
                        clsFaturaTek.bagliEvrakKaydet(evrakseri, evrakno, "IRSALIYE", siparisSerisiSiparisFormu, siparisSirasiSiparisFormu, gelenMusteriKodu,evrakTipimiz, normalIade,0f);
                        clsFaturaTek.stokTeslimMiktarlariniYaz(evrakseri, evrakno, "IRSALIYE", siparisSerisiSiparisFormu, siparisSirasiSiparisFormu, gelenMusteriKodu,evrakTipimiz, normalIade);
                    }

                }
                else
                {
                    // Covers waybills and any other type. The call is the same as the invoice one
                    // except that the line-discount total is 0, and no second header or order link
                    // is written.
                    clsFaturaTek.faturaMasterKaydet(gelenTabloMaster, gelenTabloDetay, evrakseri, evrakno, musteriKodu, alisSatisTipi, fisNo, evrakTarihi, gAraToplam, clsFaturaTek.araToplamHesapla(gelenTabloDetay, musteriKodu, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), 0, gIskAraToplam, 0, gKdvToplam, clsFaturaTek.kdvToplamFatura(gelenTabloDetay, musteriKodu, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), odemeTarihi, clsFaturaTek.iskontosuzAraToplamHesapla(gelenTabloDetay, musteriKodu, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), 0, gGenelToplam, clsFaturaTek.genelToplamFatura(gelenTabloDetay, musteriKodu, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), clsFaturaTek.iskontosuzKdvToplami(gelenTabloDetay, musteriKodu, evrakseri, evrakno, evrakTipimiz, KDVDahilmiTipi, normalIade, alisSatisTipi), clsFaturaTek.iskontosuzGenelToplam(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), evrakAciklamasi, doviztipi, dovizKuru, clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), 0, 0, kdvOrani1, kdvOrani2, kdvOrani3, kdvOrani4, kdvOrani5, clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani1), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani2), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani3), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani4), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani5), evrakTipimiz, frmGiris.kullaniciKodu, gelenIskontoKodu, depokodu, hedefDepoKodu, normalIade, sevkMusteriKodu, adresNo, gIsk1, gIsk2, gIsk3, gIsk1Toplam, gIsk2Toplam, gIsk3Toplam, siparisSerisiSiparisFormu, siparisSirasiSiparisFormu, satirsayisi, ZamanDamgasi, teslimTarihi, KDVDahilmiTipi, lblOdemePlani.Text, faturalastimi, subeKodu, projeKodu, 0, 0);
                }

                string envantertipi = alisSatisTipi;
                string cariHareketTuru = "";
                string aciklama2 = "";
                string kasaKodu = "0";
                string kesideEden = "", banka = "";
                string bankaSubesi = "";
                string kefil = "";
                string cekNo = "";
                string krediKartNo = "";
                DateTime sonrakisonodemetarihi = DateTime.Today;
                DateTime vadeTarihi = DateTime.Today;
                float borc = 0;
                float alacak = 0;
                float bakiye = 0;
                float cariMiktar = 0;
                int portfoyNumarasi = 0;
                string karsiMusteriKodu = "", karsiRef = "";
                string tabloCari = "";
                karsiMusteriKodu = musteriKodu;
                karsiRef = "0";
                tabloCari = "CARIHAREKETLER";
                // Any header table name containing the character 2 routes the movement to
                // CARIHAREKETLER2; otherwise CARIHAREKETLER is used.
                if (gelenTabloMaster.IndexOf("2") != -1)
                {
                    tabloCari = "CARIHAREKETLER2";
                }

                // A default only; both invoice branches below set the type again.
                cariHareketTuru = clsNorveliaEnum.cariHareketTuru.A.ToString();
                // Only invoices book a customer account movement; waybills and other document
                // types skip it. A sale (CIKIS) puts the total in borc with type B, and a
                // purchase puts it in alacak with type A. The amount is the rounded
                // on-screen total, not a fresh sum.
                if (evrakTipimiz == clsNorveliaEnum.EvrakTipleri.FATURA.ToString())
                {
                    // The foreign-currency amount is summed from the detail table again rather
                    // than taken from satirDovizTutari, which covered only this line.
                    float dovizTutari = clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade);
                    if (hareketcinsi == "CIKIS")
                    {
                        cariHareketTuru = clsNorveliaEnum.cariHareketTuru.B.ToString();
                        borc = gGenelToplam;
                        clsCariHareket.cariHareketKaydet(tabloCari, musteriKodu, evrakTarihi, vadeTarihi, fisNo, envantertipi, borc, alacak, bakiye, cariHareketTuru, cariMiktar, frmGiris.kullaniciKodu, doviztipi, dovizKuru, dovizTutari, iptal, cariAktarildi, evrakseri, evrakno, aciklama2, kasaKodu, portfoyNumarasi, gelenIskontoKodu, kesideEden, banka, bankaSubesi, cekNo, sonrakisonodemetarihi, kefil, krediKartNo, evrakTipimiz, karsiMusteriKodu, karsiRef, normalIade, 0, 0);
                    }
                    else
                    {
                        cariHareketTuru = clsNorveliaEnum.cariHareketTuru.A.ToString();
                        alacak = gGenelToplam;
                        clsCariHareket.cariHareketKaydet(tabloCari, musteriKodu, evrakTarihi, vadeTarihi, fisNo, envantertipi, borc, alacak, bakiye, cariHareketTuru, cariMiktar, frmGiris.kullaniciKodu, doviztipi, dovizKuru, dovizTutari, iptal, cariAktarildi, evrakseri, evrakno, aciklama2, kasaKodu, portfoyNumarasi, gelenIskontoKodu, kesideEden, banka, bankaSubesi, cekNo, sonrakisonodemetarihi, kefil, krediKartNo, evrakTipimiz, karsiMusteriKodu, karsiRef, normalIade, 0, 0);
                    }
                }
                //cari hareket bitti
                faturaAltiIskontolariHesapla("YUZDE");
                // These form methods run only after every write above, in this order;
                // faturaAltiIskontolariHesapla is passed the text YUZDE.
                evrakMasterBilgileriYaz();
                toplamlar();               
                faturaHesapToplamlariYeni();
                genelIskontoEkran();
                
                // Sets the same title text again after the refresh calls, so it is the last value
                // this method writes, using the count taken before them.
                this.Text = alisSatisTipi + " " + evrakTipimiz + " " + normalIade + " Kalem Adedi:" + satirsayisi;
            }
        }

    }
}
