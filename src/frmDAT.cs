/*
 * Saves the single stock line typed into the form into the current document, then brings the
 * document's header totals, master records and customer account into line with it. The line is
 * first looked up in the detail table by series, number, type and stock code; if one exists, the
 * typed quantity is added to it and the row's ID is passed on. The line totals are computed in
 * memory, the required fields are checked, and only then is the detail row written. Header figures
 * are then re-read from the detail table, the first general discount is applied, and master rows
 * and, for invoices, a dispatch copy, document link and account movement are written. The order
 * matters: totals are read back from the database after the detail row is saved, and the header
 * textboxes filled in the middle step are parsed again when the masters are written.
 */
using System;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using excel = Microsoft.Office.Interop.Excel;

namespace Norvelia
{
    using DevExpress.XtraReports.UI;
    using System.Data.SqlClient;

    public partial class frmDAT : System.Windows.Forms.Form
    {

        #region Tek Satır Kaydet
        /// <summary>
        /// Runs the whole single-line save for the form. It reads the form's gelen* fields,
        /// evrakTipimiz, alisSatisTipi and normalIade to pick the tables and the document key, and
        /// it writes to the detail table, the price-change table, the master table (and the
        /// IRSALIYE master for invoices) and the account table. It returns nothing; any validation
        /// failure shows a message, moves focus to the offending control and stops before anything
        /// is written.
        /// </summary>
        public void evrakKaydetTekSatir()
        {
            // Stays 0 for the whole method, so every row-numbered warning below reports row 1.
            int intSatirSayisi = 0;
            string stokKodu = "";
            string stokAdi = "";
            string birim = "";
            string kayitId = "";
            string barkod = "";
            float miktar = 0f;
            float fiyat = 0f;
            float dovizFiyat = 0f;
            float iskonto1 = 0f;
            float iskonto2 = 0f;
            float iskonto3 = 0f;
            float iskonto4 = 0f;
            float iskonto5 = 0f;
            float kdvOrani = 0f;
            float iskonto1Tutar = 0f;
            float iskonto2Tutar = 0f;
            float iskonto3Tutar = 0f;
            float iskonto4Tutar = 0f;
            float iskonto5Tutar = 0f;
            float kdvTutar = 0f;
            float toplamIskonto = 0f;
            float araIskontoToplam = 0f;
            float satirToplam = 0f;
            // Formatting today's date and the current time, then parsing them back, gives the
            // present moment with the fractional seconds dropped. The same pattern sets the
            // document, dispatch and payment dates.
            DateTime teslimTarihi = DateTime.Parse(string.Format("{0:yyyy-MM-dd}", DateTime.Today) + " " + string.Format("{0:HH:mm:ss}", DateTime.Now));
            DateTime evrakTarihi = DateTime.Parse(string.Format("{0:yyyy-MM-dd}", DateTime.Today) + " " + string.Format("{0:HH:mm:ss}", DateTime.Now));
            float netTutar = 0f;
            float iskontoluTutar = 0f;
            float brutTutar = 0f;
            float dovizliKdvliToplam = 0f;
            string evrakSeri = "";
            string evrakSira = "";
            string musteriKodu = "";
            string subeKodu = "";
            string depoKodu = "";
            string girisCikis = "";
            string dovizTipi = "";
            string fisNo = "";
            float genelToplam = 0f;
            float dovizKuru = 0f;
            float dovizliToplam = 0f;
            int iptal = 0;
            string bagliSeri = "";
            string bagliSira = "";
            DateTime irsaliyeTarihi = DateTime.Parse(string.Format("{0:yyyy-MM-dd}", DateTime.Today) + " " + string.Format("{0:HH:mm:ss}", DateTime.Now));
            // Only an invoice links to its own series and number; any other document type gets an
            // empty series and number "0". The same rule is repeated later for faturaSeri and
            // faturaSira.
            if (evrakTipimiz == Norvelia.clsNorveliaEnum.EvrakTipleri.FATURA.ToString())
            {
                bagliSeri = this.txtEvrakSeri.Text;
                bagliSira = this.txtEvrakSira.Text;
            }
            else
            {
                bagliSeri = "";
                bagliSira = "0";
            }
            string proje = "";
            string evrakAciklama = "";
            string aciklama = "";
            string hedefDepoKodu = "";
            string muhasebeKodu = "";
            string anaStokKodu = "";
            float iadeFiyat = 0f;
            int cariAktarildi = 0;
            int yazdirmaSayisi = 0;
            int faturaMi = 0;
            DateTime odemeTarihi = DateTime.Parse(string.Format("{0:yyyy-MM-dd}", DateTime.Today) + " " + string.Format("{0:HH:mm:ss}", DateTime.Now));
            bool acik = false;
            bool aktarildi = false;
            bool mamulMu = true;
            bool uretimKontrol = false;
            bool adsStokIptal = false;
            bool kdvDahil = false;
            aktarildi = false;
            cariAktarildi = 0;
            // faturaMi is passed to the detail and master saves as an integer flag: 1 for
            // invoices, 0 otherwise.
            if (evrakTipimiz == Norvelia.clsNorveliaEnum.EvrakTipleri.FATURA.ToString())
            {
                faturaMi = 1;
            }
            else
            {
                faturaMi = 0;
            }
            fisNo = this.txtFisNo.Text;
            evrakSeri = this.txtEvrakSeri.Text;
            evrakSira = this.txtEvrakSira.Text;
            musteriKodu = gelenMusteriKodu;
            subeKodu = "0";
            depoKodu = this.cmbDepoKodu.Text;
            proje = "";
            string sevkMusteriKodu = "";
            evrakAciklama = "";
            // A purchase moves stock in (GIRIS); every other type moves it out (CIKIS). This value
            // later decides whether the account entry is a debit or a credit.
            if (alisSatisTipi == Norvelia.clsNorveliaEnum.AlisSatisTipileri.ALIS.ToString())
            {
                girisCikis = "GIRIS";
            }
            else
            {
                girisCikis = "CIKIS";
            }
            dovizTipi = frmGiris.sirketDovizTipi;
            // A blank grand-total box leaves the value at 0 rather than failing the parse. The
            // value is recomputed from the line figures further down anyway.
            if (this.txtGenelToplam.Text != "")
            {
                genelToplam = float.Parse(this.txtGenelToplam.Text);
            }
            // The company's currency rate is converted to text and parsed back to a float, so the
            // parse runs under the current culture.
            dovizKuru = float.Parse(this.clsFaturaTek.dovizKuru(frmGiris.sirketDovizTipi).ToString());
            iptal = 0;
            kayitId = "";


            SqlConnection conn = new SqlConnection(frmGiris.connString);
            conn.Open();

            // Finds any line already saved for the same stock code in this exact document. The
            // document is identified by series, number, return flag, purchase/sale type, document
            // type and customer. Null form values are sent as empty strings so the parameters are
            // never null.
            string cmdStr = "SELECT ID,MIKTAR FROM " + gelenTabloDetay + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND NORMALIADE=@NORMALIADE AND TIPI=@TIPI AND EVRAKTIPI=@EVRAKTIPI AND MUSTERIKODU=@MUSTERIKODU AND STOKKODU=@STOKKODU";

            SqlCommand cmd = new SqlCommand(cmdStr, conn);
            cmd.Parameters.AddWithValue("@EVRAKSERI", this.txtEvrakSeri.Text);
            cmd.Parameters.AddWithValue("@EVRAKSIRA", this.txtEvrakSira.Text);
            cmd.Parameters.AddWithValue("@NORMALIADE", normalIade ?? "");
            cmd.Parameters.AddWithValue("@TIPI", alisSatisTipi ?? "");
            cmd.Parameters.AddWithValue("@EVRAKTIPI", evrakTipimiz ?? "");
            cmd.Parameters.AddWithValue("@MUSTERIKODU", gelenMusteriKodu ?? "");
            cmd.Parameters.AddWithValue("@STOKKODU", this.lblStokKodu.Text);
            SqlDataReader rdr = cmd.ExecuteReader();

            float miktarBefore = 0;
            // Only the first matching row is read. When one exists, its ID is kept so the save can
            // target that row, and its quantity is kept so it can be merged with the typed
            // quantity.
            if (rdr.Read())
            {
                kayitId = rdr["ID"].ToString();
                miktarBefore = float.Parse(rdr["MIKTAR"].ToString());
            }
            rdr.Close();
            conn.Close();

            barkod = this.txtBarkod.Text;
            stokKodu = this.lblStokKodu.Text;
            stokAdi = this.lblStokAdi.Text;
            // Dots in the typed quantity become commas before it goes to the formatting helper,
            // using the configured number of decimals. The result is parsed and added to the
            // existing quantity, so 3 already saved plus 2 typed saves the line as 5.
            miktar = float.Parse(this.clsDiger.sayiCevirFormatli(this.txtMiktar.Text.Replace(".", ","), frmGiris.virguldenSonraOkunacakMiktarUzunluk)) + miktarBefore;
            birim = this.cmbBirim.Text;


            float birim2Miktar = 0f;
            string birim2Kodu = "";
            // Price and foreign-currency price are read from the same box in the same way, so on
            // this path the two are always equal.
            fiyat = float.Parse(this.clsDiger.sayiCevirFormatli(this.txtFiyat.Text.Replace(".", ","), frmGiris.virguldenSonraKacHaneFiyat));
            // The KDV rate is parsed directly from the text box. A blank or non-numeric rate
            // throws FormatException here, before any of the warning messages below are reached.
            kdvOrani = float.Parse(this.txtKdvOrani.Text.Replace(".", ","));
            dovizFiyat = float.Parse(this.clsDiger.sayiCevirFormatli(this.txtFiyat.Text.Replace(".", ","), frmGiris.virguldenSonraKacHaneFiyat));
            // All five line discount rates are fixed at 0 on this path. As a result every discount
            // amount computed below is 0, and the net amount equals price times quantity.
            iskonto1 = 0f;
            iskonto2 = 0f;
            iskonto3 = 0f;
            iskonto4 = 0f;
            iskonto5 = 0f;
            netTutar = 0f;
            aciklama = "";
            int stokVade = 0;
            float teslimMiktar = 0f;
            string stokVadeStr = "0";
            // The maturity text is the constant "0", so stokVade always ends up as 0 here.
            stokVadeStr = this.clsDiger.sayininTamKismi(stokVadeStr.Replace(",", "."));
            stokVade = int.Parse(this.clsStok.degerBosIse(stokVadeStr, "0"));
            string kampanyaKodu = "";
            string iskontoKodu = "";
            string kosulKodu = "";
            string teslimMiktarStr = "";
            // The incoming discount code is used as both the campaign code and the discount code.
            // The condition code and the delivered quantity stay empty and 0.
            kampanyaKodu = gelenIskontoKodu;
            iskontoKodu = gelenIskontoKodu;
            kosulKodu = "";
            teslimMiktarStr = "0";
            teslimMiktar = float.Parse(this.clsStok.degerBosIse(teslimMiktarStr, "0"));
            // The discounts cascade, with each rate applied to what is left after the earlier
            // ones. With a net of 100 and rates of 10 and 5, the first amount is 10 and the second
            // is 90 × 5 / 100 = 4.5. The fifth amount is computed after the first four are summed
            // into araIskontoToplam.
            netTutar = fiyat * miktar;
            iskonto1Tutar = (netTutar * iskonto1) / 100f;
            iskonto2Tutar = ((netTutar - iskonto1Tutar) * iskonto2) / 100f;
            iskonto3Tutar = (((netTutar - iskonto1Tutar) - iskonto2Tutar) * iskonto3) / 100f;
            iskonto4Tutar = ((((netTutar - iskonto1Tutar) - iskonto2Tutar) - iskonto3Tutar) * iskonto4) / 100f;
            araIskontoToplam = (((araIskontoToplam + iskonto1Tutar) + iskonto2Tutar) + iskonto3Tutar) + iskonto4Tutar;
            iskonto5Tutar = ((((netTutar - iskonto1Tutar) - iskonto2Tutar) - iskonto3Tutar) - iskonto4Tutar) * iskonto5 / 100f;
            toplamIskonto = araIskontoToplam + iskonto5Tutar;
            netTutar -= toplamIskonto; //Net tutar
            if (kdvOrani > 0)
            {
                // The foreign-currency total with KDV adds the rate on top of price times
                // quantity. For example, 10 × 2 at 20% gives 24; with a zero rate it is just 20.
                dovizliKdvliToplam += dovizFiyat * miktar * (1 + (kdvOrani / 100)); //dövizli kdv'li TOPLAM
            }
            else
            {
                dovizliKdvliToplam += dovizFiyat * miktar;
            }

            // VAT is computed on the discounted net and added to it. With a price of 12.5, a
            // quantity of 4 and 18% KDV, the net is 50, the KDV is 9 and the net becomes 59.
            if (frmGiris.kdvDahilmi == 0) //KDV DAHIL DEĞİLSE KDV hesaplamasını yap 
            {
                kdvTutar = (netTutar * kdvOrani) / 100f;
                netTutar += kdvTutar;
            }
            else
            {
                kdvTutar = (netTutar * kdvOrani) / 100f;
                netTutar += kdvTutar;
            }

            if (iskonto5 > 0)
            {
                iskonto5Tutar = (fiyat * iskonto5) / 100f;
            }

            // The gross is price times quantity; the discounted amount is the gross minus the
            // total discount. The line grand total is the discounted amount plus KDV, so in the
            // example above it is 50 − 0 + 9 = 59. The currency total is that figure multiplied by
            // the rate.
            brutTutar = fiyat * miktar;
            iskontoluTutar = brutTutar - toplamIskonto;
            genelToplam = iskontoluTutar + kdvTutar;
            dovizliToplam = dovizKuru * genelToplam;

            satirToplam = genelToplam;

            // The checks run one after another: series, number, customer, stock code, quantity,
            // unit, then price. The first failure shows its message, and for most checks moves
            // focus to the matching control, then stops. Nothing is written to the database until
            // every check has passed.
            if (this.txtEvrakSeri.Text == "")
            {
                MessageBox.Show("Evrak Seri Giriniz", "...:::Uyarı:::...");
                this.txtEvrakSeri.Focus();
            }
            else
            {
                if (this.txtEvrakSira.Text == "")
                {
                    MessageBox.Show("Evrak Sıra Giriniz", "...:::Uyarı:::...");
                    this.txtEvrakSira.Focus();
                }
                else
                {
                    if (gelenMusteriKodu == "")
                    {
                        MessageBox.Show("Musteri Kodu Giriniz", "...:::Uyarı:::...");
                    }
                    else
                    {
                        if (stokKodu == "")
                        {
                            MessageBox.Show((intSatirSayisi + 1) + " Satıra Stok Kodu Belirtmeniz Gerekli. Kayıt Yapılamadı.", "...:::Bilgilendirme:::...");
                            this.txtBarkod.Focus();
                        }
                        else
                        {
                            // This checks the merged quantity, so a row already in the document
                            // can make a zero or negative typed quantity pass, as long as the
                            // total stays above 0.
                            if (miktar <= 0f)
                            {
                                MessageBox.Show((intSatirSayisi + 1) + " Satıra Miktar En Az 1 olarak Belirtmeniz Gerekli. Kayıt Yapılamadı.", "...:::Bilgilendirme:::...");
                                this.txtMiktar.Focus();
                            }
                            else
                            {
                                if (birim == "")
                                {
                                    MessageBox.Show((intSatirSayisi + 1) + " Satıra Birim Belirtmeniz Gerekli. Kayıt Yapılamadı.", "...:::Bilgilendirme:::...");
                                    this.cmbBirim.Focus();
                                }
                                else
                                {
                                    if (this.txtFiyat.Text == "")
                                    {
                                        MessageBox.Show((intSatirSayisi + 1) + " Satıra Fiyat Belirtmeniz Gerekli. Kayıt Yapılamadı.", "...:::Bilgilendirme:::...");
                                        this.txtFiyat.Focus();
                                    }
                                    else
                                    {
                                        hedefDepoKodu = this.cmbHedefDepoKodu.Text;
                                        muhasebeKodu = "";
                                        anaStokKodu = stokKodu;
                                        iadeFiyat = 0f;
                                        yazdirmaSayisi = 0;
                                        DateTime faturaTarihi;
                                        // The payment date is set to the invoice date, which is
                                        // today's date at midnight.
                                        try
                                        {
                                            faturaTarihi = DateTime.Today;
                                        }
                                        catch
                                        {
                                            faturaTarihi = DateTime.Parse(string.Format("{0:yyyy-MM-dd}", DateTime.Today) + " " + string.Format("{0:HH:mm:ss}", DateTime.Now));
                                        }
                                        odemeTarihi = faturaTarihi;
                                        // kdvDahil is true only when the global setting is 1. It
                                        // is later turned into kdvDahilInt for the master and
                                        // account saves.
                                        if (frmGiris.kdvDahilmi == 1)
                                        {
                                            kdvDahil = true;
                                        }

                                        string satirTipi = "STOK";

                                        string ozelKod = gelenIskontoKodu;

                                        string kullanici = frmGiris.kullaniciKodu;

                                        // Writes the detail row with every line figure computed
                                        // above. The ID found by the lookup, or an empty string
                                        // when there was none, goes in as kayitId, and the last
                                        // two arguments are fixed at "" and "0".
                                        this.clsFaturaTek.evrakDetayKaydet(gelenTabloDetay, satirTipi, evrakSeri, evrakSira, musteriKodu, depoKodu, kullanici, intSatirSayisi, genelToplam, alisSatisTipi, girisCikis, dovizTipi, dovizKuru, dovizliToplam, iptal, kayitId, stokKodu, stokAdi, birim, miktar, fiyat, dovizFiyat, iskonto1, iskonto2, iskonto3, iskonto4, iskonto5, evrakTarihi, teslimTarihi, iskonto1Tutar, iskonto2Tutar, iskonto3Tutar, iskonto4Tutar, iskonto5Tutar, kdvTutar, toplamIskonto, iskontoluTutar, kdvOrani, bagliSeri, bagliSira, irsaliyeTarihi, evrakTipimiz, ozelKod, kdvDahil, fisNo, odemeTarihi, hedefDepoKodu, iadeFiyat, aciklama, muhasebeKodu, acik, aktarildi, faturaMi, mamulMu, anaStokKodu, uretimKontrol, adsStokIptal, yazdirmaSayisi, normalIade, sevkMusteriKodu, subeKodu, proje, stokVade, kampanyaKodu, iskontoKodu, kosulKodu, teslimMiktar, birim2Miktar, birim2Kodu, "", "0");
                                        // Records the saved price for this stock, unit, customer,
                                        // purchase/sale type, return flag and currency.
                                        Norvelia.clsFaturaTek.stokFiyatDegisiklikleriTablosunaKaydet(stokKodu, birim, musteriKodu, alisSatisTipi, fiyat, normalIade, dovizTipi);
                                        // Reloads the grid so the screen shows the row that was
                                        // just written.
                                        satirlariListele();
                                        try
                                        {
                                            float gIsk1Tutar = 0f;
                                            float gIsk2Tutar = 0f;
                                            float gIsk3Tutar = 0f;
                                            float faturaAltiIskonto = 0f;
                                            float dipIskonto = 0f;

                                            // The sub-total, KDV total and grand total are read
                                            // back from the detail table after the save, so they
                                            // include the line just written or merged.
                                            float araToplam = this.clsFaturaTek.araToplamHesapla(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade);
                                            float faturaKdvToplami = this.clsFaturaTek.kdvToplamFatura(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade);
                                            float faturaGenelToplami = this.clsFaturaTek.genelToplamFatura(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade);

                                            // Only the first general discount comes from the form;
                                            // the second and third rates are fixed at 0. A
                                            // non-numeric txtGIsk1 throws, and the catch below
                                            // then skips the whole header VAT update and shows
                                            // the error.
                                            float gIsk1Orani = float.Parse(this.txtGIsk1.Text);
                                            // With a sub-total of 200 and a first general discount
                                            // of 10%, the discount is 20 and the amount after it
                                            // is 180. Because the other two rates are 0, the
                                            // amounts after the second and third discounts are
                                            // also 180, and the bottom-of-invoice discount is 20.
                                            gIsk1Tutar = (araToplam * gIsk1Orani) / 100.0f;
                                            this.txtGIsk1Toplam.Text = string.Format("{0:#,##0.00}", gIsk1Tutar);
                                            float gIsk2Orani = 0.0f;
                                            gIsk2Tutar = ((araToplam - gIsk1Tutar) * gIsk2Orani) / 100.0f;
                                            float gIsk3Orani = 0.0f;
                                            gIsk3Tutar = (((araToplam - gIsk1Tutar) - gIsk2Tutar) * gIsk3Orani) / 100.0f;
                                            float isk1Sonrasi = araToplam - ((araToplam * gIsk1Orani) / 100.0f);
                                            float isk2Sonrasi = isk1Sonrasi - ((isk1Sonrasi * gIsk2Orani) / 100.0f);
                                            float isk3Sonrasi = isk2Sonrasi - ((isk2Sonrasi * gIsk3Orani) / 100.0f);
                                            float iskontoluAraToplam = isk3Sonrasi;
                                            faturaAltiIskonto = araToplam - isk3Sonrasi;
                                            this.txtFaturaAltiiskontoToplam.Text = string.Format("{0:#,##0.00}", faturaAltiIskonto);
                                            // The document's KDV total is reduced by each general
                                            // discount rate in turn. With 36 KDV and a 10%
                                            // discount it becomes 32.4; the 0% second and third
                                            // steps leave it unchanged.
                                            faturaKdvToplami = (faturaKdvToplami * (100.0f - gIsk1Orani)) / 100.0f;
                                            faturaKdvToplami = (faturaKdvToplami * (100.0f - gIsk2Orani)) / 100.0f;
                                            faturaKdvToplami = (faturaKdvToplami * (100.0f - gIsk3Orani)) / 100.0f;
                                            // The share of the sub-total left after the discounts,
                                            // which is 180 / 200 = 0.9 in the example above. If
                                            // the sub-total is 0, this is 0/0 = NaN.
                                            float iskontoSonrasiOran = isk3Sonrasi / araToplam;

                                            //Evrak Master KDV Toplamları Günceleniyor.
                                            Norvelia.clsFaturaTek.sqlCalistir("UPDATE " + gelenTabloMaster + " SET KDV1TOPLAM=KDV1TOPLAM*" + iskontoSonrasiOran.ToString().Replace(",", ".").Replace("NaN", "0") + ",KDV2TOPLAM=KDV2TOPLAM*" + iskontoSonrasiOran.ToString().Replace(",", ".").Replace("NaN", "0") + ",KDV3TOPLAM=KDV3TOPLAM*" + iskontoSonrasiOran.ToString().Replace(",", ".").Replace("NaN", "0") + ",KDV4TOPLAM=KDV4TOPLAM*" + iskontoSonrasiOran.ToString().Replace(",", ".").Replace("NaN", "0") + ",KDV5TOPLAM=KDV5TOPLAM*" + iskontoSonrasiOran.ToString().Replace(",", ".").Replace("NaN", "0") + " WHERE EVRAKSERI='" + evrakSeri.Replace("'", "''") + "' AND EVRAKSIRA='" + evrakSira.Replace("'", "''") + "' AND TIPI='" + alisSatisTipi + "' AND EVRAKTIPI='" + evrakTipimiz + "' AND NORMALIADE='" + normalIade + "'", false);

                                            // Reads each of the five KDV total columns back from
                                            // the master row after the update.
                                            float guncelKdv1Toplam = this.clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "KDV1TOPLAM");
                                            float guncelKdv2Toplam = this.clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "KDV2TOPLAM");
                                            float guncelKdv3Toplam = this.clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "KDV3TOPLAM");
                                            float guncelKdv4Toplam = this.clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "KDV4TOPLAM");
                                            float guncelKdv5Toplam = this.clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "KDV5TOPLAM");

                                            dipIskonto *= iskontoSonrasiOran;
                                            // These three boxes, together with the general
                                            // discount boxes filled above, are parsed again below
                                            // as the source of the master-row figures. If this
                                            // block fails, they keep whatever they showed before.
                                            this.txtGenelIskontoUygulanmisAraToplam.Text = string.Format("{0:#,##0.00}", isk3Sonrasi);
                                            this.txtGenelKDV.Text = string.Format("{0:#,##0.00}", faturaKdvToplami);
                                            float sonToplam = 0;
                                            sonToplam = iskontoluAraToplam + faturaKdvToplami;
                                            // The final total is the discounted sub-total plus the
                                            // reduced KDV, giving 180 + 32.4 = 212.4 in the
                                            // example. It is passed through sayiCevir with 2 as
                                            // its second argument.
                                            this.txtSonFaturaToplam.Text = clsFaturaTek.sayiCevir(sonToplam.ToString(), 2);
                                        }
                                        catch (Exception exception)
                                        {
                                            MessageBox.Show(exception.Message);
                                        }
                                        float kdv1 = 0f;
                                        float kdv2 = 0f;
                                        float kdv3 = 0f;
                                        float kdv4 = 0f;
                                        float kdv5 = 0f;
                                        float kdv1Toplam = 0f;
                                        float kdv2Toplam = 0f;
                                        float kdv3Toplam = 0f;
                                        float kdv4Toplam = 0f;
                                        float kdv5Toplam = 0f;
                                        int kdvDahilInt = 0;
                                        if (kdvDahil)
                                        {
                                            kdvDahilInt = 1;
                                        }
                                        // Counts the document's lines in the detail table and puts
                                        // the count in the window title, along with the type,
                                        // document type and return flag.
                                        int kalemSayisi = this.clsFaturaTek.kalemAdedi(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade);
                                        this.Text = alisSatisTipi + " " + evrakTipimiz + " " + normalIade + " Kalem Adedi:" + kalemSayisi;
                                        SqlConnection connection = new SqlConnection(frmGiris.connString);
                                        try
                                        {
                                            connection.Open();
                                            // Reads the master row's five KDV rates and totals. If
                                            // the row is missing, only 0 values remain; if
                                            // anything throws, the connection is closed and the 0
                                            // defaults are kept.
                                            string cmdText = "SELECT * FROM " + gelenTabloMaster + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND TIPI=@TIPI AND NORMALIADE=@NORMALIADE AND EVRAKTIPI=@EVRAKTIPI";
                                            SqlCommand command = new SqlCommand(cmdText, connection);
                                            command.Parameters.AddWithValue("@EVRAKSERI", evrakSeri);
                                            command.Parameters.AddWithValue("@EVRAKSIRA", this.txtEvrakSira.Text);
                                            command.Parameters.AddWithValue("@TIPI", alisSatisTipi ?? "");
                                            command.Parameters.AddWithValue("@NORMALIADE", normalIade ?? "");
                                            command.Parameters.AddWithValue("@EVRAKTIPI", evrakTipimiz ?? "");
                                            SqlDataReader reader = command.ExecuteReader();
                                            if (reader.Read())
                                            {
                                                kdv1 = float.Parse(reader["KDV1"].ToString());
                                                kdv1Toplam = float.Parse(reader["KDV1TOPLAM"].ToString());
                                                kdv2 = float.Parse(reader["KDV2"].ToString());
                                                kdv2Toplam = float.Parse(reader["KDV2TOPLAM"].ToString());
                                                kdv3 = float.Parse(reader["KDV3"].ToString());
                                                kdv3Toplam = float.Parse(reader["KDV3TOPLAM"].ToString());
                                                kdv4 = float.Parse(reader["KDV4"].ToString());
                                                kdv4Toplam = float.Parse(reader["KDV4TOPLAM"].ToString());
                                                kdv5 = float.Parse(reader["KDV5"].ToString());
                                                kdv5Toplam = float.Parse(reader["KDV5TOPLAM"].ToString());
                                            }
                                            reader.Close();
                                            connection.Close();
                                        }
                                        catch
                                        {
                                            connection.Close();
                                        }
                                        int adresNo = 0;
                                        // Builds a timestamp from the form's date picker, keeping
                                        // its time to the second, and casts it to int.
                                        int tarihDamgasi = (int)this.clsFaturaTek.TimeStamp(DateTime.Parse(string.Format("{0:yyyy-MM-dd}", this.dtTarih.Value) + " " + string.Format("{0:HH:mm:ss}", this.dtTarih.Value)));
                                        float gIsk1 = 0f;
                                        // The first general discount box is parsed again outside
                                        // the try block, so a non-numeric value here throws out of
                                        // the method. The second and third general discounts and
                                        // their amounts stay 0.
                                        gIsk1 = float.Parse(this.txtGIsk1.Text);
                                        float gIsk2 = 0f;
                                        float gIsk3 = 0f;
                                        float gIsk1Toplam = 0f;
                                        gIsk1Toplam = float.Parse(this.txtGIsk1Toplam.Text);
                                        float gIsk2Toplam = 0f;
                                        float gIsk3Toplam = 0f;
                                        float genelIskontoluAraToplam = 0f;
                                        float genelKdv = 0f;
                                        float sonFaturaToplam = 0f;
                                        float faturaAltiIskontoToplam = 0f;
                                        // Parses back the boxes filled in the try block. Because
                                        // they were formatted with two decimals, the master row
                                        // gets values rounded to two places, for example 212.40.
                                        genelIskontoluAraToplam = float.Parse(this.txtGenelIskontoUygulanmisAraToplam.Text);
                                        genelKdv = float.Parse(this.txtGenelKDV.Text);
                                        sonFaturaToplam = float.Parse(this.txtSonFaturaToplam.Text);
                                        faturaAltiIskontoToplam = float.Parse(this.txtFaturaAltiiskontoToplam.Text);
                                        string faturaSeri = "";
                                        string faturaSira = "";
                                        if (evrakTipimiz == "FATURA")
                                        {
                                            faturaSeri = this.txtEvrakSeri.Text;
                                            faturaSira = this.txtEvrakSira.Text;
                                        }
                                        else
                                        {
                                            faturaSeri = "";
                                            faturaSira = "0";
                                        }
                                        // An invoice is saved twice: once to its own master table
                                        // and once to the table whose name has FATURA replaced by
                                        // IRSALIYE, both with the same figures. Many arguments are
                                        // recomputed from the detail table at the moment of the
                                        // call.
                                        if (evrakTipimiz == Norvelia.clsNorveliaEnum.EvrakTipleri.FATURA.ToString())
                                        {
                                            this.clsFaturaTek.faturaMasterKaydet(gelenTabloMaster, gelenTabloDetay, evrakSeri, evrakSira, musteriKodu, alisSatisTipi, fisNo, evrakTarihi, genelIskontoluAraToplam, this.clsFaturaTek.araToplamHesapla(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0f, faturaAltiIskontoToplam, this.clsFaturaTek.urunIskontoToplami(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), genelKdv, this.clsFaturaTek.kdvToplamFatura(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), odemeTarihi, this.clsFaturaTek.iskontosuzAraToplamHesapla(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0f, sonFaturaToplam, this.clsFaturaTek.genelToplamFatura(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), this.clsFaturaTek.iskontosuzKdvToplami(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, evrakTipimiz, kdvDahilInt, normalIade, alisSatisTipi), this.clsFaturaTek.iskontosuzGenelToplam(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), evrakAciklama, dovizTipi, dovizKuru, this.clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0, 0, this.kdvOrani1, this.kdvOrani2, this.kdvOrani3, this.kdvOrani4, this.kdvOrani5, this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani1), this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani2), this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani3), this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani4), this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani5), evrakTipimiz, frmGiris.kullaniciKodu, gelenIskontoKodu, depoKodu, hedefDepoKodu, normalIade, sevkMusteriKodu, adresNo, gIsk1, gIsk2, gIsk3, gIsk1Toplam, gIsk2Toplam, gIsk3Toplam, faturaSeri, faturaSira, kalemSayisi, tarihDamgasi, teslimTarihi, kdvDahilInt, "ACIK", faturaMi, subeKodu, proje, 0f, 0f);
                                            if (evrakTipimiz == Norvelia.clsNorveliaEnum.EvrakTipleri.FATURA.ToString())
                                            {
                                                this.clsFaturaTek.faturaMasterKaydet(gelenTabloMaster.Replace("FATURA", "IRSALIYE"), gelenTabloDetay, evrakSeri, evrakSira, musteriKodu, alisSatisTipi, fisNo, evrakTarihi, genelIskontoluAraToplam, this.clsFaturaTek.araToplamHesapla(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0f, faturaAltiIskontoToplam, this.clsFaturaTek.urunIskontoToplami(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), genelKdv, this.clsFaturaTek.kdvToplamFatura(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), odemeTarihi, this.clsFaturaTek.iskontosuzAraToplamHesapla(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0f, sonFaturaToplam, this.clsFaturaTek.genelToplamFatura(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), this.clsFaturaTek.iskontosuzKdvToplami(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, evrakTipimiz, kdvDahilInt, normalIade, alisSatisTipi), this.clsFaturaTek.iskontosuzGenelToplam(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), evrakAciklama, dovizTipi, dovizKuru, this.clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0, 0, this.kdvOrani1, this.kdvOrani2, this.kdvOrani3, this.kdvOrani4, this.kdvOrani5, this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani1), this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani2), this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani3), this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani4), this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani5), evrakTipimiz, frmGiris.kullaniciKodu, gelenIskontoKodu, depoKodu, hedefDepoKodu, normalIade, sevkMusteriKodu, adresNo, gIsk1, gIsk2, gIsk3, gIsk1Toplam, gIsk2Toplam, gIsk3Toplam, faturaSeri, faturaSira, kalemSayisi, tarihDamgasi, teslimTarihi, kdvDahilInt, "ACIK", faturaMi, subeKodu, proje, 0f, 0f);

                                                // For an invoice the linked series and number equal
                                                // the document's own, so this link and the
                                                // delivered-quantity write tie the invoice to a
                                                // dispatch with the same series and number.
                                                this.clsFaturaTek.bagliEvrakKaydet(evrakSeri, evrakSira, "IRSALIYE", bagliSeri, bagliSira, musteriKodu, evrakTipimiz, normalIade, 0f);
                                                this.clsFaturaTek.stokTeslimMiktarlariniYaz(evrakSeri, evrakSira, "IRSALIYE", bagliSeri, bagliSira, musteriKodu, evrakTipimiz, normalIade);
                                            }
                                        }
                                        else
                                        {
                                            // Every other document type gets a single master row.
                                            // It is written the same way as an invoice's, except
                                            // that the product-discount total argument is passed
                                            // as 0.
                                            this.clsFaturaTek.faturaMasterKaydet(gelenTabloMaster, gelenTabloDetay, evrakSeri, evrakSira, musteriKodu, alisSatisTipi, fisNo, evrakTarihi, genelIskontoluAraToplam, this.clsFaturaTek.araToplamHesapla(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0f, faturaAltiIskontoToplam, 0f, genelKdv, this.clsFaturaTek.kdvToplamFatura(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), odemeTarihi, this.clsFaturaTek.iskontosuzAraToplamHesapla(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0f, sonFaturaToplam, this.clsFaturaTek.genelToplamFatura(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), this.clsFaturaTek.iskontosuzKdvToplami(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, evrakTipimiz, kdvDahilInt, normalIade, alisSatisTipi), this.clsFaturaTek.iskontosuzGenelToplam(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), evrakAciklama, dovizTipi, dovizKuru, this.clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0, 0, this.kdvOrani1, this.kdvOrani2, this.kdvOrani3, this.kdvOrani4, this.kdvOrani5, this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani1), this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani2), this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani3), this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani4), this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani5), evrakTipimiz, frmGiris.kullaniciKodu, gelenIskontoKodu, depoKodu, hedefDepoKodu, normalIade, sevkMusteriKodu, adresNo, gIsk1, gIsk2, gIsk3, gIsk1Toplam, gIsk2Toplam, gIsk3Toplam, faturaSeri, faturaSira, kalemSayisi, tarihDamgasi, teslimTarihi, kdvDahilInt, "ACIK", faturaMi, subeKodu, proje, 0f, 0f);
                                        }

                                        string cariAciklama = alisSatisTipi;
                                        string hareketTuru = "";
                                        string cariAciklama2 = "";
                                        string kasaKodu = "0";
                                        string kesideEden = "";
                                        string banka = "";
                                        string sube = "";
                                        string cekNo = "";
                                        string kefil = "";
                                        string krediKartNo = "";
                                        DateTime vadeTarihi = DateTime.Today;
                                        DateTime vade = DateTime.Today;
                                        float borc = 0f;
                                        float alacak = 0f;
                                        float bakiye = 0f;
                                        float cariMiktar = 0f;
                                        int portfoyNo = 0;
                                        string karsiMusteriKodu = "";
                                        string karsiRef = "";
                                        karsiMusteriKodu = musteriKodu;
                                        karsiRef = "0";
                                        string cariTablo = "CARIHAREKETLER";
                                        // A master table name containing the character 2 sends the
                                        // account movement to CARIHAREKETLER2; any other name uses
                                        // CARIHAREKETLER.
                                        if (gelenTabloMaster.IndexOf("2") != -1)
                                        {
                                            cariTablo = "CARIHAREKETLER2";
                                        }
                                        else
                                        {
                                            cariTablo = "CARIHAREKETLER";
                                        }
                                        hareketTuru = Norvelia.clsNorveliaEnum.cariHareketTuru.A.ToString();
                                        // An account movement is written only for invoices. An
                                        // outgoing (CIKIS) invoice posts the final total as a
                                        // debit with movement type B. Any other invoice posts it
                                        // as a credit with type A. The currency amount comes from
                                        // the document's currency total.
                                        if (evrakTipimiz == Norvelia.clsNorveliaEnum.EvrakTipleri.FATURA.ToString())
                                        {
                                            float dovizliCariToplam = this.clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade);
                                            if (girisCikis == "CIKIS")
                                            {
                                                hareketTuru = Norvelia.clsNorveliaEnum.cariHareketTuru.B.ToString();
                                                borc = sonFaturaToplam;
                                                this.clsCariHareket.cariHareketKaydet(cariTablo, musteriKodu, evrakTarihi, vadeTarihi, fisNo, cariAciklama, borc, alacak, bakiye, hareketTuru, cariMiktar, frmGiris.kullaniciKodu, dovizTipi, dovizKuru, dovizliCariToplam, iptal, cariAktarildi, evrakSeri, evrakSira, cariAciklama2, kasaKodu, portfoyNo, gelenIskontoKodu, kesideEden, banka, sube, cekNo, vade, kefil, krediKartNo, evrakTipimiz, karsiMusteriKodu, karsiRef, normalIade, 0f, 0f);
                                            }
                                            else
                                            {
                                                hareketTuru = Norvelia.clsNorveliaEnum.cariHareketTuru.A.ToString();
                                                alacak = sonFaturaToplam;
                                                this.clsCariHareket.cariHareketKaydet(cariTablo, musteriKodu, evrakTarihi, vadeTarihi, fisNo, cariAciklama, borc, alacak, bakiye, hareketTuru, cariMiktar, frmGiris.kullaniciKodu, dovizTipi, dovizKuru, dovizliCariToplam, iptal, cariAktarildi, evrakSeri, evrakSira, cariAciklama2, kasaKodu, portfoyNo, gelenIskontoKodu, kesideEden, banka, sube, cekNo, vade, kefil, krediKartNo, evrakTipimiz, karsiMusteriKodu, karsiRef, normalIade, 0f, 0f);
                                            }
                                        }
                                        // Recalculates the percentage-based bottom-of-invoice
                                        // discounts, then reloads the master fields, totals,
                                        // account figures and general discount display. After that
                                        // the title is set again with the line count.
                                        faturaAltiIskontolariHesapla("YUZDE");
                                        evrakMasterBilgileriYaz();
                                        toplamlar();
                                        faturaHesapToplamlariYeni();
                                        genelIskontoEkran();
                                        this.Text = alisSatisTipi + " " + evrakTipimiz + " " + normalIade + " Kalem Adedi:" + kalemSayisi;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion Tek Satır Kaydet
    }
}
