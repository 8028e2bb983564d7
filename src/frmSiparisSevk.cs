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
        /// Doubles single quotes for values placed directly into SQL text; null becomes an empty
        /// string.
        /// </summary>
        private static string sqlMetinKacis(string deger)
        {
            return (deger ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Saves one scanned line and then rebuilds the document header from the stored lines.
        /// Steps run in order: save the line, apply the overall discount, write the header, then
        /// book the account movement. Each step reads what the previous one stored. bagliSiparisID
        /// is passed through to the line save unchanged.
        /// </summary>
        public void evrakKaydetTekSatir(string bagliSiparisID)
        {
            int i = 0;
            string barkod = "", stokkodu = "", stokadi = "", stokkodu2 = "", isonotu = "";
            float miktar = 0, fiyat = 0, iskontotutari5 = 0, iskonto1 = 0, iskonto2 = 0, iskonto3 = 0, iskonto4 = 0, iskonto5 = 0, kdv = 0;
            float iskontotutari = 0, iskontotutari2 = 0, iskontotutari3 = 0, iskontotutari4 = 0, iskontotutari16 = 0, kdvtutar = 0, iskontotutari14 = 0, iskontotutari15 = 0;

            // Today's date joined with the current clock time, which amounts to the current moment
            // truncated to whole seconds.
            DateTime tarih = DateTime.Parse(String.Format("{0:yyyy-MM-dd}", DateTime.Today) + " " + String.Format("{0:HH:mm:ss}", DateTime.Now));
            DateTime tarih2 = DateTime.Parse(String.Format("{0:yyyy-MM-dd}", DateTime.Today) + " " + String.Format("{0:HH:mm:ss}", DateTime.Now));
            float tutar = 0, isktutar = 0, tutar2 = 0;

            //parametreler
            string evrakseri = "", evrakno = "", kod = "", mutfisiid = "", hareketcinsi = "GIRIS";
            string doviztipi = "YTL";
            string fisNo = "";
            float toplam = 0;
            float doviz = 0;
            float toplamycd = 0;
            int carimuh = 0;
            string siparisSerisiSiparisFormu = "";
            string siparisSirasiSiparisFormu = "";
            DateTime siparisTarihiSiparisFormu = DateTime.Parse(String.Format("{0:yyyy-MM-dd}", DateTime.Today) + " " + String.Format("{0:HH:mm:ss}", DateTime.Now));

            // Only invoices and waybills carry the order series and sequence. Every other document
            // type gets an empty series and sequence "0".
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
            string detayID = "", depokodu = "", teklifliMi = "", teklifIskontosuzFiyatTekrarla = "0";
            string teklifBagliMi = "", teklifTarihi = "", teklifMasterID = "";
            float siparisKalanMiktari = 0;
            int zamanDamgasiCari = 0, seriSira = 0;
            DateTime irsaliyetarihi = DateTime.Parse(String.Format("{0:yyyy-MM-dd}", DateTime.Today) + " " + String.Format("{0:HH:mm:ss}", DateTime.Now));
            bool KDVMuaf = false;
            bool kapandi = false;
            bool faturakontrol = true;
            bool tekliften = false;
            bool siparisten = false;
            bool KDVDahilmi = false;
            kapandi = false;
            zamanDamgasiCari = 0;

            int bekleyenSiparisDurumunaGore = 0;
            // Marks the pending-order state as 1 only for invoices; every other type gets 0.
            if (evrakTipimiz == clsNorveliaEnum.EvrakTipleri.FATURA.ToString()) { bekleyenSiparisDurumunaGore = 1; } else { bekleyenSiparisDurumunaGore = 0; }

            fisNo = txtFisNo.Text;
            evrakseri = txtEvrakSeri.Text;
            evrakno = txtEvrakSira.Text;
            kod = gelenMusteriKodu;
            mutfisiid = "0";
            depokodu = cmbDepoKodu.Text;
            teklifIskontosuzFiyatTekrarla = "";
            string SKALIYONAKOD = "";
            detayID = "";
            // Only ALIS counts as incoming stock. Any other value, including null, is treated as
            // outgoing.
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
            doviz = float.Parse(clsFaturaTek.dovizKuru(frmGiris.sirketDovizTipi).ToString());
            carimuh = 0;
            isonotu = "";

            SqlConnection sconn = new SqlConnection(frmGiris.connString);
            sconn.Open();
            // Looks for a line already stored for this stock code on the same document and
            // customer. If one is found, its ID goes into isonotu and its quantity is added to the
            // new entry, so a repeated scan grows one line instead of adding a second.
            string sSQLCumle = "SELECT ID,MIKTAR FROM " + gelenTabloDetay + " WHERE EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND NORMALIADE=@NORMALIADE AND TIPI=@TIPI AND EVRAKTIPI=@EVRAKTIPI AND MUSTERIKODU=@MUSTERIKODU AND STOKKODU=@STOKKODU";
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
            if (sdr.Read())
            {
                isonotu = sdr["ID"].ToString();
                mikMevcut = float.Parse(sdr["MIKTAR"].ToString());
            }
            sdr.Close();
            sconn.Close();
            barkod = txtBarkod.Text;
            stokkodu = lblStokKodu.Text;
            stokadi = lblStokAdi.Text;
            // The quantity is the entered amount plus any existing amount, e.g. 3 stored plus 2
            // scanned saves 5. A dot is turned into a comma before parsing, so either separator
            // can be typed.
            miktar = float.Parse(clsDiger.sayiCevirFormatli(txtMiktar.Text.Replace(".", ","), frmGiris.virguldenSonraOkunacakMiktarUzunluk)) + mikMevcut;
            stokkodu2 = cmbBirim.Text;
            float ekIskontoTutari = 0;
            string fiyatTipiAdi = "";
            fiyat = float.Parse(clsDiger.sayiCevirFormatli(txtFiyat.Text.Replace(".", ","), frmGiris.virguldenSonraKacHaneFiyat));
            kdv = float.Parse(txtKdvOrani.Text.Replace(".", ","));
            iskontotutari5 = float.Parse(clsDiger.sayiCevirFormatli(txtFiyat.Text.Replace(".", ","), frmGiris.virguldenSonraKacHaneFiyat));
            iskonto1 = float.Parse(txtIskonto1.Text.Replace(".", ","));
            iskonto2 = float.Parse(txtIskonto2.Text.Replace(".", ","));
            iskonto3 = float.Parse(txtIskonto3.Text.Replace(".", ","));
            iskonto4 = float.Parse(txtIskonto4.Text.Replace(".", ","));
            iskonto5 = 0;
            tutar = 0;
            teklifliMi = "";
            string ykdepodurumu = "0";
            ykdepodurumu = clsDiger.sayininTamKismi(ykdepodurumu.Replace(",", "."));
            int ykdepodurumuInt = int.Parse(clsStok.degerBosIse(ykdepodurumu, "0"));
            string aciklamakodu = "";
            string skaliyonakod = "", hangifiyatGecerli = "";
            float skarfiyat = 0;
            string skaliyonakodu = "";
            aciklamakodu = gelenIskontoKodu;
            skaliyonakod = gelenIskontoKodu;
            hangifiyatGecerli = "";
            skaliyonakodu = "0";
            skarfiyat = float.Parse(clsStok.degerBosIse(skaliyonakodu, "0"));

            // Line discounts cascade, each taken from what the previous ones left. Example: price
            // 10 and quantity 5 give 50. A 10% first discount removes 5, and a 20% second discount
            // removes 9 of the remaining 45, leaving 36. iskonto5 is fixed at 0 above, so
            // iskontotutari16 adds nothing.
            tutar = fiyat * miktar;
            iskontotutari += tutar * iskonto1 / 100;
            iskontotutari2 = (tutar - iskontotutari) * iskonto2 / 100;            
            iskontotutari3 = (tutar - iskontotutari - iskontotutari2) * iskonto3 / 100;
            iskontotutari4 = (tutar - iskontotutari - iskontotutari2 - iskontotutari3) * iskonto4 / 100;
            iskontotutari15 = iskontotutari15 + iskontotutari + iskontotutari2 + iskontotutari3 + iskontotutari4;
            iskontotutari16 = (tutar - iskontotutari - iskontotutari2 - iskontotutari3 - iskontotutari4) * iskonto5 / 100;
            iskontotutari14 = iskontotutari15 + iskontotutari16;
            tutar = tutar - iskontotutari14;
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
                iskontotutari16 = fiyat * iskonto5 / 100;
            }            
            // isktutar is the net amount before VAT and toplam adds the VAT to it. Example: a net
            // of 36 at 18% VAT gives 6.48 VAT and a total of 42.48. This replaces any value read
            // from txtGenelToplam. toplamycd is that total times the exchange rate.
            tutar2 = fiyat * miktar;
            isktutar = tutar2 - iskontotutari14;
            toplam = isktutar + kdvtutar;
            toplamycd = doviz * toplam;
            // Checks run only after all the parsing above. The VAT and discount boxes must already
            // hold numbers, or float.Parse throws before any of these messages can appear.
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
            else if (stokkodu2 == "")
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
                teklifBagliMi = "0";
                teklifTarihi = "";
                teklifMasterID = stokkodu;
                siparisKalanMiktari = 0;
                seriSira = 0;
                DateTime satirdakisonislemtarihi;
                try
                {
                    satirdakisonislemtarihi = DateTime.Today;
                }
                catch
                {
                    satirdakisonislemtarihi = DateTime.Parse(String.Format("{0:yyyy-MM-dd}", DateTime.Today) + " " + String.Format("{0:HH:mm:ss}", DateTime.Now));
                }
                irsaliyetarihi = satirdakisonislemtarihi;
                if (frmGiris.kdvDahilmi == 1)
                {
                    KDVDahilmi = true;
                }
                string kayittipi = "STOK";
                string iskontokod = gelenIskontoKodu;
                string izlemekodu = frmGiris.kullaniciKodu;
                // A sales-representative code, when given, replaces the logged-in user's code as
                // the tracking code.
                if (gelenPlasiyerKodu != "") { izlemekodu = gelenPlasiyerKodu; }
                // isonotu holds the ID found by the lookup above, or stays empty when no matching
                // line exists.
                clsFaturaTek.evrakDetayKaydet(gelenTabloDetay, kayittipi, evrakseri, evrakno, kod, depokodu, izlemekodu, i, toplam, alisSatisTipi, hareketcinsi, doviztipi, doviz, toplamycd, carimuh, isonotu, stokkodu, stokadi, stokkodu2, miktar, fiyat, iskontotutari5, iskonto1, iskonto2, iskonto3, iskonto4, iskonto5, tarih2, tarih, iskontotutari, iskontotutari2, iskontotutari3, iskontotutari4, iskontotutari16, kdvtutar, iskontotutari14, isktutar, kdv, siparisSerisiSiparisFormu, siparisSirasiSiparisFormu, siparisTarihiSiparisFormu, evrakTipimiz, iskontokod, KDVDahilmi, fisNo, irsaliyetarihi, teklifBagliMi, siparisKalanMiktari, teklifliMi, teklifTarihi, KDVMuaf, kapandi, bekleyenSiparisDurumunaGore, faturakontrol, teklifMasterID, tekliften, siparisten, seriSira, normalIade, SKALIYONAKOD, mutfisiid, teklifIskontosuzFiyatTekrarla, ykdepodurumuInt, aciklamakodu, skaliyonakod, hangifiyatGecerli, skarfiyat, ekIskontoTutari, fiyatTipiAdi, bagliSiparisID, "0");

                clsFaturaTek.stokFiyatDegisiklikleriTablosunaKaydet(stokkodu, stokkodu2, gelenMusteriKodu, alisSatisTipi, fiyat, normalIade, doviztipi);

                //fatura master bilgileri aktariliyor
                try
                {                    
                    // Any exception in this block is discarded. The overall-discount and total
                    // boxes then keep their earlier contents, and the header save below reads
                    // those boxes.
                    float genisk = 0, genisk2 = 0, genisk3 = 0;
                    float genel_iskonto_toplam1 = 0, faturaAltiIskontoToplam = 0;
                    // These sums are read from the detail table after the line is saved, so they
                    // already include the current line.
                    float iskontosuzAraToplam = clsFaturaTek.araToplamHesapla(gelenTabloDetay, gelenMusteriKodu, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade);
                    float iskontosuzKdvToplam = clsFaturaTek.kdvToplamFatura(gelenTabloDetay, gelenMusteriKodu, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade);
                    float iskontosuzGenelToplam = clsFaturaTek.genelToplamFatura(gelenTabloDetay, gelenMusteriKodu, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade);

                    genisk =float.Parse(txtGIsk1.Text.ToString());
                    genel_iskonto_toplam1 = iskontosuzAraToplam * genisk / 100;
                    txtGIsk1Toplam.Text =string.Format("{0:#,##0.00}", genel_iskonto_toplam1) ;

                    // Only the first overall discount is taken from the screen. genisk2 and
                    // genisk3 stay 0, so the second and third steps leave the amount unchanged.
                    // Example: a subtotal of 200 with 5% gives 190, and faturaAltiIskontoToplam is
                    // 10.
                    float gIsk1SonrasiAraToplam = iskontosuzAraToplam - iskontosuzAraToplam * genisk / 100;
                    float gIsk2SonrasiAraToplam = gIsk1SonrasiAraToplam - gIsk1SonrasiAraToplam * genisk2 / 100;
                    float genelIskontoluAraToplam = gIsk2SonrasiAraToplam - gIsk2SonrasiAraToplam * genisk3 / 100;
                    faturaAltiIskontoToplam = iskontosuzAraToplam - genelIskontoluAraToplam;
                    txtFaturaAltiiskontoToplam.Text = string.Format("{0:#,##0.00}", faturaAltiIskontoToplam);

                    iskontosuzKdvToplam = iskontosuzKdvToplam * (100 - genisk) / 100;
                    iskontosuzKdvToplam = iskontosuzKdvToplam * (100 - genisk2) / 100;
                    iskontosuzKdvToplam = iskontosuzKdvToplam * (100 - genisk3) / 100;
                    // Ratio of the discounted subtotal to the undiscounted one, e.g. 190 / 200 =
                    // 0.95. It multiplies whatever KDVnTOPLAM values the header already holds.
                    // With a zero subtotal, 0/0 gives NaN, which is written as 0 and so zeroes
                    // those columns. The comma is swapped for a dot because the number goes into
                    // the SQL text as a literal.
                    float kdvTemp = genelIskontoluAraToplam / iskontosuzAraToplam;
                    string sqlCumle = "UPDATE " + gelenTabloMaster;
                    sqlCumle += " SET KDV1TOPLAM=KDV1TOPLAM*" + kdvTemp.ToString().Replace(",", ".").Replace("NaN", "0");
                    sqlCumle += ",KDV2TOPLAM=KDV2TOPLAM*" + kdvTemp.ToString().Replace(",", ".").Replace("NaN", "0");
                    sqlCumle += ",KDV3TOPLAM=KDV3TOPLAM*" + kdvTemp.ToString().Replace(",", ".").Replace("NaN", "0");
                    sqlCumle += ",KDV4TOPLAM=KDV4TOPLAM*" + kdvTemp.ToString().Replace(",", ".").Replace("NaN", "0");
                    sqlCumle += ",KDV5TOPLAM=KDV5TOPLAM*" + kdvTemp.ToString().Replace(",", ".").Replace("NaN", "0");
                    sqlCumle += " WHERE EVRAKSERI='" + sqlMetinKacis(evrakseri) + "' AND EVRAKSIRA='" + sqlMetinKacis(evrakno) + "' AND TIPI='" + sqlMetinKacis(alisSatisTipi) + "' AND EVRAKTIPI='" + sqlMetinKacis(evrakTipimiz) + "' AND NORMALIADE='" + sqlMetinKacis(normalIade) + "'";
                    clsFaturaTek.sqlCalistir(sqlCumle, false);

                    float kdv1 = clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, "KDV1TOPLAM");
                    float kdv2 = clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, "KDV2TOPLAM");
                    float kdv3 = clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, "KDV3TOPLAM");
                    float kdv4 = clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, "KDV4TOPLAM");
                    float kdv5 = clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, "KDV5TOPLAM");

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
                // If no header row exists, all the rates and totals stay 0; a failure here only
                // closes the connection.
                SqlConnection sconn3 = new SqlConnection(frmGiris.connString);
                try
                {
                    sconn3.Open();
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
                    sconn3.Close();
                }
              
                int mikDurum = 0;

                int ZamanDamgasi;
                // The timestamp uses the date and time chosen on the form, not the current clock.
                ZamanDamgasi = (int)clsFaturaTek.TimeStamp(DateTime.Parse(String.Format("{0:yyyy-MM-dd}", dtTarih.Value) + " " + String.Format("{0:HH:mm:ss}", dtTarih.Value)));
                float gIsk1 = 0;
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

                // These totals come back from boxes formatted with "#,##0.00", so the header gets
                // values rounded to two decimals. For example, 1234.567 is shown and stored as
                // 1234.57. Formatting and parsing both use the current culture, so the group
                // separator is accepted.
                gAraToplam = float.Parse(txtGenelIskontoUygulanmisAraToplam.Text);
                gKdvToplam = float.Parse(txtGenelKDV.Text);
                gGenelToplam = float.Parse(txtSonFaturaToplam.Text);
                gIskAraToplam = float.Parse(txtFaturaAltiiskontoToplam.Text);

                
                // Same choice as at the start of the method, repeated before the header save.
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

                if (evrakTipimiz == clsNorveliaEnum.EvrakTipleri.FATURA.ToString())
                {
                    clsFaturaTek.faturaMasterKaydet(gelenTabloMaster, gelenTabloDetay, evrakseri, evrakno, kod, alisSatisTipi, fisNo, tarih2, gAraToplam, clsFaturaTek.araToplamHesapla(gelenTabloDetay, kod, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), 0, gIskAraToplam, clsFaturaTek.urunIskontoToplami(gelenTabloDetay, kod, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), gKdvToplam, clsFaturaTek.kdvToplamFatura(gelenTabloDetay, kod, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), irsaliyetarihi, clsFaturaTek.iskontosuzAraToplamHesapla(gelenTabloDetay, kod, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), 0, gGenelToplam, clsFaturaTek.genelToplamFatura(gelenTabloDetay, kod, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), clsFaturaTek.iskontosuzKdvToplami(gelenTabloDetay, kod, evrakseri, evrakno, evrakTipimiz, KDVDahilmiTipi, normalIade, alisSatisTipi), clsFaturaTek.iskontosuzGenelToplam(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), detayID, doviztipi, doviz, clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), 0, 0, kdvOrani1, kdvOrani2, kdvOrani3, kdvOrani4, kdvOrani5, clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani1), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani2), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani3), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani4), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani5), evrakTipimiz, frmGiris.kullaniciKodu, gelenIskontoKodu, depokodu, teklifBagliMi, normalIade, SKALIYONAKOD, mikDurum, gIsk1, gIsk2, gIsk3, gIsk1Toplam, gIsk2Toplam, gIsk3Toplam, siparisSerisiSiparisFormu, siparisSirasiSiparisFormu, satirsayisi, ZamanDamgasi, tarih, KDVDahilmiTipi, lblOdemePlani.Text, bekleyenSiparisDurumunaGore, mutfisiid, teklifIskontosuzFiyatTekrarla, 0, 0);
                    // An invoice also writes a matching waybill header to the table named with
                    // "IRSALIYE" in place of "FATURA". It then links that waybill to the order
                    // series and sequence and writes the delivered quantities. If the master table
                    // name has no "FATURA" in it, the replacement leaves it unchanged and the same
                    // table is written twice.
                    if (evrakTipimiz == "FATURA")
                    {
                        clsFaturaTek.faturaMasterKaydet(gelenTabloMaster.Replace("FATURA", "IRSALIYE"), gelenTabloDetay, evrakseri, evrakno, kod, alisSatisTipi, fisNo, tarih2, gAraToplam, clsFaturaTek.araToplamHesapla(gelenTabloDetay, kod, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), 0, gIskAraToplam, clsFaturaTek.urunIskontoToplami(gelenTabloDetay, kod, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), gKdvToplam, clsFaturaTek.kdvToplamFatura(gelenTabloDetay, kod, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), irsaliyetarihi, clsFaturaTek.iskontosuzAraToplamHesapla(gelenTabloDetay, kod, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), 0, gGenelToplam, clsFaturaTek.genelToplamFatura(gelenTabloDetay, kod, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), clsFaturaTek.iskontosuzKdvToplami(gelenTabloDetay, kod, evrakseri, evrakno, evrakTipimiz, KDVDahilmiTipi, normalIade, alisSatisTipi), clsFaturaTek.iskontosuzGenelToplam(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), detayID, doviztipi, doviz, clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), 0, 0, kdvOrani1, kdvOrani2, kdvOrani3, kdvOrani4, kdvOrani5, clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani1), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani2), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani3), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani4), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani5), evrakTipimiz, frmGiris.kullaniciKodu, gelenIskontoKodu, depokodu, teklifBagliMi, normalIade, SKALIYONAKOD, mikDurum, gIsk1, gIsk2, gIsk3, gIsk1Toplam, gIsk2Toplam, gIsk3Toplam, siparisSerisiSiparisFormu, siparisSirasiSiparisFormu, satirsayisi, ZamanDamgasi, tarih, KDVDahilmiTipi, lblOdemePlani.Text, bekleyenSiparisDurumunaGore, mutfisiid, teklifIskontosuzFiyatTekrarla, 0, 0);
                        clsFaturaTek.bagliEvrakKaydet(evrakseri, evrakno, "IRSALIYE", siparisSerisiSiparisFormu, siparisSirasiSiparisFormu, gelenMusteriKodu,evrakTipimiz, normalIade,0f);
                        clsFaturaTek.stokTeslimMiktarlariniYaz(evrakseri, evrakno, "IRSALIYE", siparisSerisiSiparisFormu, siparisSirasiSiparisFormu, gelenMusteriKodu,evrakTipimiz, normalIade);
                    }

                }
                else
                {
                    // Non-invoice documents pass 0 as the product discount total.
                    clsFaturaTek.faturaMasterKaydet(gelenTabloMaster, gelenTabloDetay, evrakseri, evrakno, kod, alisSatisTipi, fisNo, tarih2, gAraToplam, clsFaturaTek.araToplamHesapla(gelenTabloDetay, kod, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), 0, gIskAraToplam, 0, gKdvToplam, clsFaturaTek.kdvToplamFatura(gelenTabloDetay, kod, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), irsaliyetarihi, clsFaturaTek.iskontosuzAraToplamHesapla(gelenTabloDetay, kod, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), 0, gGenelToplam, clsFaturaTek.genelToplamFatura(gelenTabloDetay, kod, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), clsFaturaTek.iskontosuzKdvToplami(gelenTabloDetay, kod, evrakseri, evrakno, evrakTipimiz, KDVDahilmiTipi, normalIade, alisSatisTipi), clsFaturaTek.iskontosuzGenelToplam(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), detayID, doviztipi, doviz, clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade), 0, 0, kdvOrani1, kdvOrani2, kdvOrani3, kdvOrani4, kdvOrani5, clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani1), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani2), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani3), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani4), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani5), evrakTipimiz, frmGiris.kullaniciKodu, gelenIskontoKodu, depokodu, teklifBagliMi, normalIade, SKALIYONAKOD, mikDurum, gIsk1, gIsk2, gIsk3, gIsk1Toplam, gIsk2Toplam, gIsk3Toplam, siparisSerisiSiparisFormu, siparisSirasiSiparisFormu, satirsayisi, ZamanDamgasi, tarih, KDVDahilmiTipi, lblOdemePlani.Text, bekleyenSiparisDurumunaGore, mutfisiid, teklifIskontosuzFiyatTekrarla, 0, 0);
                }

                string envantertipi = alisSatisTipi;
                string cariHareketTuru = "";
                string belgeno = "";
                string aciklama1 = "0";
                string aciklama2 = "", aciklama3 = "";
                string yoneticiKodu = "";
                string bilgi3 = "";
                string bilgi2 = "";
                string bilgi4 = "";
                DateTime sonrakisonodemetarihi = DateTime.Today;
                DateTime tarih5 = DateTime.Today;
                float bilgimiktar1 = 0;
                float bilgimiktar2 = 0;
                float bilgimiktar3 = 0;
                float bilgimiktar4 = 0;
                int ZamanDamgasiDigerleri = 0;
                string ykkod = "", ykmkod = "";
                string tabloCari = "";
                ykkod = kod;
                ykmkod = "0";
                tabloCari = "CARIHAREKETLER";
                // Any master table whose name contains "2" books to the second account-movement
                // table.
                if (gelenTabloMaster.IndexOf("2") != -1)
                {
                    tabloCari = "CARIHAREKETLER2";
                }

                cariHareketTuru = clsNorveliaEnum.cariHareketTuru.A.ToString();
                // Only invoices book a customer account movement; waybills and other document
                // types skip it. A sale (CIKIS) puts the total in bilgimiktar1 with type B, and a
                // purchase puts it in bilgimiktar2 with type A. The amount is the rounded
                // on-screen total, not a fresh sum.
                if (evrakTipimiz == clsNorveliaEnum.EvrakTipleri.FATURA.ToString())
                {
                    float dovizTutari = clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, evrakseri, evrakno, alisSatisTipi, evrakTipimiz, normalIade);
                    if (hareketcinsi == "CIKIS")
                    {
                        cariHareketTuru = clsNorveliaEnum.cariHareketTuru.B.ToString();
                        bilgimiktar1 = gGenelToplam;
                        clsCariHareket.cariHareketKaydet(tabloCari, kod, tarih2, tarih5, fisNo, envantertipi, bilgimiktar1, bilgimiktar2, bilgimiktar3, cariHareketTuru, bilgimiktar4, frmGiris.kullaniciKodu, doviztipi, doviz, dovizTutari, carimuh, zamanDamgasiCari, evrakseri, evrakno, belgeno, aciklama1, ZamanDamgasiDigerleri, gelenIskontoKodu, aciklama2, aciklama3, yoneticiKodu, bilgi2, sonrakisonodemetarihi, bilgi3, bilgi4, evrakTipimiz, ykkod, ykmkod, normalIade, 0, 0);
                    }
                    else
                    {
                        cariHareketTuru = clsNorveliaEnum.cariHareketTuru.A.ToString();
                        bilgimiktar2 = gGenelToplam;
                        clsCariHareket.cariHareketKaydet(tabloCari, kod, tarih2, tarih5, fisNo, envantertipi, bilgimiktar1, bilgimiktar2, bilgimiktar3, cariHareketTuru, bilgimiktar4, frmGiris.kullaniciKodu, doviztipi, doviz, dovizTutari, carimuh, zamanDamgasiCari, evrakseri, evrakno, belgeno, aciklama1, ZamanDamgasiDigerleri, gelenIskontoKodu, aciklama2, aciklama3, yoneticiKodu, bilgi2, sonrakisonodemetarihi, bilgi3, bilgi4, evrakTipimiz, ykkod, ykmkod, normalIade, 0, 0);
                    }
                }
                //cari hareket bitti
                faturaAltiIskontolariHesapla("YUZDE");
                // Screen totals are refreshed only after all writes, so they are built from what
                // was stored.
                evrakMasterBilgileriYaz();
                toplamlar();               
                faturaHesapToplamlariYeni();
                genelIskontoEkran();
                
                this.Text = alisSatisTipi + " " + evrakTipimiz + " " + normalIade + " Kalem Adedi:" + satirsayisi;
            }
        }

    }
}
