/*
 * Re-saves the document open on this form. evrakKaydet reads each detail row for the current
 * series and number, recomputes the row's cascaded discounts, VAT and currency amount, and hands
 * each row to clsFaturaTek.evrakDetayKaydet. It then reads the header's VAT fields and refreshes
 * the totals boxes through faturaHesapToplamlariYeni. It passes the header figures to
 * clsFaturaTek.faturaMasterKaydet, a second time under an IRSALIYE table name for an invoice, and
 * for invoices it also posts a current-account entry. The totals boxes that evrakKaydet parses are
 * filled by faturaHesapToplamlariYeni and genelIskontoEkran, so they must hold numbers before a
 * save. btnSatirSil_Click deletes one detail row and then re-runs the save and the row listing.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.Data.Mask;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Microsoft.VisualBasic.PowerPacks;
using System.Drawing.Imaging;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Xml.XPath;
using System.Web;
using Microsoft.VisualBasic;



namespace Norvelia
{
    public partial class frmDAT : Form
    {



        /// <summary>
        /// Recomputes and re-saves the whole current document. It returns early, with a warning,
        /// when the series or number box is empty, but only after the currency rate lookup has run.
        /// Every float.Parse here reads a database value or a text box in the current culture, so a
        /// non-numeric or NULL value throws.
        /// </summary>
        public void evrakKaydet()
        {
            string stokKodu = "";
            string stokAdi = "";
            string birim = "";
            string ID = "";
            string birimKodu = "";
            string kullaniciKodu = "";
            float miktar = 0;
            float stokFiyat = 0;
            float stokSonFiyat = 0;
            float iskonto1 = 0;
            float iskonto2 = 0;
            float iskonto3 = 0;
            float iskonto4 = 0;
            float iskonto5 = 0;
            float kdvOran = 0;
            float iskonto1Tutari = 0;
            float iskonto2Tutari = 0;
            float iskonto3Tutari = 0;
            float iskonto4Tutari = 0;
            float iskonto5Tutari = 0;
            float kdvTutari = 0;
            float iskontoToplami = 0;
            float ilkDortIskontoToplami = 0;
            float satirGenelToplamiKopyasi = 0;
            DateTime teslimTarihi;
            // teslimTarihi keeps the picker value as it is, fractional seconds included.
            teslimTarihi = dtTarih.Value;
            // Formatting the date and time and parsing them back drops the fraction of a second:
            // 14:05:09.750 becomes 14:05:09. vadeTarihi, irsaliyeTarihi and the timestamp below
            // are built the same way.
            DateTime gelenTarih = DateTime.Parse(string.Format("{0:yyyy-MM-dd}", dtTarih.Value) + " " + string.Format("{0:HH:mm:ss}", dtTarih.Value));
            float satirTutari = 0;
            float satirAraToplami = 0;
            float iskontosuzSatirTutari = 0;
            float KDVDAHILTOP = 0;
            string evrakSeri = "";
            string evrakSira = "";
            string musteriKodu = "";
            string subeKodu = "";
            string depoKodu = "";
            string girisCikis = "";
            string dovizTipi = ""; //doviz tipi
            string fisNo = "";
            float dovizMiktar = 0;
            float dovizKuru = 0;
            float satirDovizTutari = 0;
            int iptalMi = 0;
            string projeKodu = "";
            string irsaliyeSeri = "";
            string irsaliyeSira = "";
            DateTime irsaliyeTarihi = DateTime.Parse(string.Format("{0:yyyy-MM-dd}", dtTarih.Value) + " " + string.Format("{0:HH:mm:ss}", dtTarih.Value));
            // For an invoice, the delivery-note series and number reuse the document's own. Other
            // types get an empty series and "0". This check is repeated before the header is
            // saved.
            if (evrakTipimiz == "FATURA")
            {
                irsaliyeSeri = txtEvrakSeri.Text;
                irsaliyeSira = txtEvrakSira.Text;
            }
            else
            {
                irsaliyeSeri = "";
                irsaliyeSira = "0";
            }
            string evrakAciklamasi = "";
            string satirAciklamasi = "";
            string hedefDepoKodu = "";
            string muhasebeKodu = "";
            string anaStokKodu = "";
            string iskontoKodu = "";
            float iadeFiyati = 0;
            int aktarildiMi = 0;
            int yazdirmaSayisi = 0;
            int faturaMi = 0;
            DateTime vadeTarihi = DateTime.Parse(string.Format("{0:yyyy-MM-dd}", dtTarih.Value) + " " + string.Format("{0:HH:mm:ss}", dtTarih.Value));
            bool acikMi = false;
            bool satirAktarildiMi = false;
            bool mamulMu = true;
            bool uretimKontrol = false;
            bool adsStokIptal = false;
            // kdvDahil starts false and can only be turned on inside the row loop.
            bool kdvDahil = false;

            // The enum member is named FATURA, so this is the same test as the literal "FATURA"
            // check above. faturaMi is passed with every row and with the header.
            if (evrakTipimiz == clsNorveliaEnum.EvrakTipleri.FATURA.ToString())
            {
                faturaMi = 1;
            }
            else
            { faturaMi = 0; }
            // Header values come straight from the form's controls. The customer code comes from
            // the gelenMusteriKodu field, and the branch code is fixed at "0".
            fisNo = txtFisNo.Text;
            evrakSeri = txtEvrakSeri.Text;
            evrakSira = txtEvrakSira.Text;
            musteriKodu = gelenMusteriKodu;
            subeKodu = "0";
            projeKodu = "";
            depoKodu = cmbDepoKodu.Text;
            hedefDepoKodu = cmbHedefDepoKodu.Text;
            // kullaniciKodu is the static user code held on frmGiris and is passed with each row,
            // the header and the ledger entry.
            kullaniciKodu = frmGiris.kullaniciKodu;
            string sevkMusteriKodu = "";
            evrakAciklamasi = "";

            // Only ALIS maps to GIRIS. Any other value, including null, maps to CIKIS, and CIKIS
            // later selects the debit side of the ledger entry.
            if (alisSatisTipi ==clsNorveliaEnum.AlisSatisTipileri.ALIS.ToString())
            {
                girisCikis = "GIRIS";
            }
            else
            {
                girisCikis = "CIKIS";
            }
            dovizTipi = frmGiris.sirketDovizTipi;
            // float.Parse(string) accepts thousands separators, so the "#,##0.00" text written
            // into this box parses back, for example "1,234.50" under an en-US culture.
            if (txtGenelToplam.Text != "") dovizMiktar = float.Parse(txtGenelToplam.Text);

            // The rate comes back from clsFaturaTek.dovizKuru and is converted to a float through
            // ToString and parse.
            dovizKuru = float.Parse(clsFaturaTek.dovizKuru(dovizTipi).ToString());
            // A rate of 0 is replaced by 1, so each row's currency amount equals its grand total
            // rather than 0.
            if (dovizKuru == 0) dovizKuru = 1;


            // These checks stop the save before any database work, so nothing is read or written
            // when the series or number is missing.
            if (txtEvrakSeri.Text == "")
            {
                MessageBox.Show("Evrak Seri Giriniz", "...:::Uyarı:::...");
                txtEvrakSeri.Focus();
                return;
            }
            if (txtEvrakSira.Text == "")
            {
                MessageBox.Show("Evrak Sıra Giriniz", "...:::Uyarı:::...");
                txtEvrakSira.Focus();
                return;
            }

            // This connection only serves the detail reader and stays open until the loop has
            // handed over every row.
            SqlConnection con = new SqlConnection(frmGiris.connString);
            con.Open();

            int stokVade;
            float teslimMiktari;
            string sayiMetni;
            string kampanyaKodu;
            string satirIskontoKodu;
            string kosulKodu;
            int SIRANO;
            string OZELALANTIP = "";
            double birim2Miktari;
            string birim2Kodu;
            float KALEMTOPLAM;
            float satirGenelToplami;

            // The inner join with STOK means a detail row is read only if its STOKKODU exists in
            // STOK. The table name is concatenated from gelenTabloDetay, and the filter values are
            // parameters.
            string strSQl = "SELECT S.STOKADI,SH.* FROM " + gelenTabloDetay + " SH,STOK S WHERE SH.STOKKODU=S.STOKKODU AND SH.EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND TIPI=@TIPI AND NORMALIADE=@NORMALIADE AND EVRAKTIPI=@EVRAKTIPI";
            SqlCommand evrakKomutu = new SqlCommand(strSQl, con);
            evrakKomutu.Parameters.AddWithValue("@EVRAKSERI", txtEvrakSeri.Text);
            evrakKomutu.Parameters.AddWithValue("@EVRAKSIRA", txtEvrakSira.Text);
            // A null field goes in as an empty string, so the parameter always carries a value.
            evrakKomutu.Parameters.AddWithValue("@TIPI", alisSatisTipi ?? "");
            evrakKomutu.Parameters.AddWithValue("@NORMALIADE", normalIade ?? "");
            evrakKomutu.Parameters.AddWithValue("@EVRAKTIPI", evrakTipimiz ?? "");
            SqlDataReader evrakOkuyucu = evrakKomutu.ExecuteReader();

            // Each row is recomputed from its stored price, quantity and discount rates. Amounts
            // saved earlier are not reused.
            while (evrakOkuyucu.Read())
            {
                ID = evrakOkuyucu["ID"].ToString();

                birimKodu = "";
                stokKodu = evrakOkuyucu["STOKKODU"].ToString();
                stokAdi = evrakOkuyucu["STOKADI"].ToString();
                // A NULL column turns into an empty string through ToString, and float.Parse
                // throws on it.
                miktar = float.Parse(evrakOkuyucu["MIKTAR"].ToString());
                birim = evrakOkuyucu["BIRIMKODU"].ToString();
                stokFiyat = float.Parse(evrakOkuyucu["FIYAT"].ToString());

                kdvOran = float.Parse(evrakOkuyucu["KDVORANI"].ToString());

                // stokSonFiyat reads the same FIYAT column, so it always equals stokFiyat.
                stokSonFiyat = float.Parse(evrakOkuyucu["FIYAT"].ToString());
                iskonto1 = float.Parse(evrakOkuyucu["ISKONTO1"].ToString());
                iskonto2 = float.Parse(evrakOkuyucu["ISKONTO2"].ToString());
                iskonto3 = float.Parse(evrakOkuyucu["ISKONTO3"].ToString());
                iskonto4 = float.Parse(evrakOkuyucu["ISKONTO4"].ToString());
                // The fifth discount rate is forced to 0 for each row, so iskonto5Tutari stays 0
                // and the positive-iskonto5 branch below does not run.
                iskonto5 = 0;
                KALEMTOPLAM = float.Parse(evrakOkuyucu["ARATOPLAM"].ToString());
                satirAciklamasi = evrakOkuyucu["ACIKLAMA"].ToString();
                stokVade = 0;
                teslimMiktari = 0;
                sayiMetni = "0";
                // sayiMetni is set to "0" just above, so stokVade always ends up 0. The whole-number
                // and empty-value helpers still run on it.
                sayiMetni = clsDiger.sayininTamKismi(sayiMetni.Replace(",", "."));
                sayiMetni = clsStok.degerBosIse(sayiMetni, "0");
                stokVade = int.Parse(sayiMetni);
                kampanyaKodu = "";
                satirIskontoKodu = "";
                kosulKodu = "";
                sayiMetni = "";
                // The campaign and line discount codes are read from the row and passed on
                // unchanged.
                kampanyaKodu = evrakOkuyucu["KAMPANYAKODU"].ToString();
                satirIskontoKodu = evrakOkuyucu["ISKONTOKODU"].ToString();
                // MIKTAR2 is reduced to its whole part after commas become dots. An empty value
                // turns into "0" before float.Parse, and the result is passed as the line's
                // delivered quantity (TESLIMMIKTAR).
                sayiMetni = evrakOkuyucu["MIKTAR2"].ToString();
                sayiMetni = clsDiger.sayininTamKismi(sayiMetni.Replace(",", "."));

                teslimMiktari = float.Parse(clsStok.degerBosIse(sayiMetni, "0"));

                // The amounts are zeroed for each row. ilkDortIskontoToplami is built with +=, so
                // this reset keeps it from carrying over from the previous row.
                iskonto1Tutari = 0;
                iskonto2Tutari = 0;
                iskonto3Tutari = 0;
                iskonto4Tutari = 0;
                ilkDortIskontoToplami = 0;
                iskonto5Tutari = 0;

                //iskonto hesabı

                iskontoToplami = 0;

                //ana araToplamı hesapla
                satirTutari = stokFiyat * miktar;

                // Each discount applies to what remains after the previous ones. Price 10 ×
                // quantity 5 = 50; 10% gives 5; 20% of 45 gives 9; with rates 3 and 4 at 0, the
                // total discount is 14.
                iskonto1Tutari = satirTutari * iskonto1 / 100;
                iskonto2Tutari = (satirTutari - iskonto1Tutari) * iskonto2 / 100;
                iskonto3Tutari = (satirTutari - iskonto1Tutari - iskonto2Tutari) * iskonto3 / 100;
                iskonto4Tutari = (satirTutari - iskonto1Tutari - iskonto2Tutari - iskonto3Tutari) * iskonto4 / 100;
                ilkDortIskontoToplami += iskonto1Tutari + iskonto2Tutari + iskonto3Tutari + iskonto4Tutari;
                // Because iskonto5 is 0, this is 0 for every row.
                iskonto5Tutari = (satirTutari - iskonto1Tutari - iskonto2Tutari - iskonto3Tutari - iskonto4Tutari) * iskonto5 / 100;

                // iskontoToplami is the total discount for the line. It is subtracted once here and used
                // again as satirAraToplami below.
                iskontoToplami = ilkDortIskontoToplami + iskonto5Tutari;
                satirTutari = satirTutari - iskontoToplami;
                // KDVDAHILTOP builds up across all rows from the undiscounted price × quantity.
                // Testing kdvOran > 0 keeps 100 / kdvOran from dividing by zero. At a rate of 0
                // the plain amount is added.
                if (kdvOran > 0)
                {
                    KDVDAHILTOP += (stokSonFiyat * miktar * (1 + 100 / kdvOran));
                }
                else
                {
                    KDVDAHILTOP += (stokSonFiyat * miktar);
                }

                // Both branches add VAT to the discounted amount in the same way, so kdvDahilmi
                // does not change kdvTutari here. With 36 at 18%, kdvTutari is 6.48 and
                // satirTutari is 42.48.
                if ((frmGiris.kdvDahilmi == 0))
                {

                    kdvTutari = satirTutari * kdvOran / 100;
                    satirTutari = satirTutari + kdvTutari;
                }
                else
                {
                    kdvTutari = satirTutari * kdvOran / 100;
                    satirTutari = satirTutari + kdvTutari;
                }

                // This needs a positive iskonto5, which the row setup above rules out.
                if (iskonto5 > 0)
                {
                    iskonto5Tutari = stokFiyat * iskonto5 / 100;

                }
                // iskontosuzSatirTutari is the gross amount, satirAraToplami the amount after discounts, and
                // satirGenelToplami that amount plus VAT. satirDovizTutari is satirGenelToplami times the company
                // currency rate; with a rate of 1 it equals satirGenelToplami.
                iskontosuzSatirTutari = stokFiyat * miktar;
                // Continuing the example: 50 − 14 = 36, then 36 + 6.48 = 42.48, and with a rate of
                // 1 the currency amount is also 42.48.
                satirAraToplami = iskontosuzSatirTutari - iskontoToplami;
                satirGenelToplami = satirAraToplami + kdvTutari;
                satirDovizTutari = dovizKuru * satirGenelToplami;
                satirGenelToplamiKopyasi = satirGenelToplami;

                // The series and number checks run once per line, inside the loop. The method
                // returns before the loop when either one is empty, so the line is always written here.
                if (txtEvrakSeri.Text == "")
                {
                    MessageBox.Show("Evrak Seri Giriniz", "...:::Uyarı:::...");
                    txtEvrakSeri.Focus();
                }

                else if (txtEvrakSira.Text == "")
                {
                    MessageBox.Show("Evrak Sıra Giriniz", "...:::Uyarı:::...");
                    txtEvrakSira.Focus();
                }

                else
                {
                    // The target warehouse is read from the combo box again for each row, so every
                    // row gets the value shown at save time.
                    hedefDepoKodu = cmbHedefDepoKodu.Text;
                    muhasebeKodu = "";
                    anaStokKodu = stokKodu;
                    iadeFiyati = 0;
                    yazdirmaSayisi = 0;
                    // SIRANO comes from the stored row, so the saved line keeps its order
                    // position.
                    SIRANO = int.Parse(evrakOkuyucu["SIRANO"].ToString());
                    // kdvDahil is set only here and is never reset. If any line is written while
                    // kdvDahilmi is 1, the header is saved with kdvDahilDurumu 1.
                    if (frmGiris.kdvDahilmi == 1) kdvDahil = true;
                    // Each row carries the form-level discount code from gelenIskontoKodu, not a
                    // code stored on the row.
                    iskontoKodu = gelenIskontoKodu;
                    OZELALANTIP = "STOK";
                    birim2Miktari = double.Parse(clsStok.degerBosIse("", "0"));
                    birim2Kodu = "";

                    // Each row's recomputed figures, its ID and SIRANO go to
                    // clsFaturaTek.evrakDetayKaydet while this reader is still open on con.
                    clsFaturaTek.evrakDetayKaydet(gelenTabloDetay, OZELALANTIP, evrakSeri, evrakSira, musteriKodu, depoKodu, kullaniciKodu, SIRANO, satirGenelToplami, alisSatisTipi, girisCikis, dovizTipi, dovizKuru, satirDovizTutari, iptalMi, ID, stokKodu, stokAdi, birim, miktar, stokFiyat, stokSonFiyat, iskonto1, iskonto2, iskonto3, iskonto4, iskonto5, gelenTarih, teslimTarihi, iskonto1Tutari, iskonto2Tutari, iskonto3Tutari, iskonto4Tutari, iskonto5Tutari, kdvTutari, iskontoToplami, satirAraToplami, kdvOran, irsaliyeSeri, irsaliyeSira, irsaliyeTarihi, evrakTipimiz, iskontoKodu, kdvDahil, fisNo, vadeTarihi, hedefDepoKodu, iadeFiyati, satirAciklamasi, muhasebeKodu, acikMi, satirAktarildiMi, faturaMi, mamulMu, anaStokKodu, uretimKontrol, adsStokIptal, yazdirmaSayisi, normalIade, sevkMusteriKodu, subeKodu, projeKodu, stokVade, kampanyaKodu, satirIskontoKodu, kosulKodu, teslimMiktari, birim2Miktari, birim2Kodu, "", "0");
                    
                }
            }

            // The reader is closed before its connection, and both close only after every row has
            // been handed over.
            evrakOkuyucu.Close();
            con.Close();

            //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
            //detay işlemi bitti, master işlemi başlıyor.
            //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
            int SATIRSAYISI = 0;
            float KDV1 = 0;
            float KDV2 = 0;
            float KDV3 = 0;
            float KDV4 = 0;
            float KDV5 = 0;
            float kdv1Toplami = 0;
            float kdv2Toplami = 0;
            float kdv3Toplami = 0;
            float kdv4Toplami = 0;
            float kdv5Toplami = 0;
            // kdvDahilDurumu turns the row-level kdvDahil flag into 0 or 1 for the header and for
            // iskontosuzKdvToplami.
            int kdvDahilDurumu = 0;
            if (kdvDahil)
            {
                kdvDahilDurumu = 1;
            }
            // The line count is taken after the detail loop, so it reflects the rows just handed
            // over.
            int kalemAdedi = clsFaturaTek.kalemAdedi(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade);
            // With alisSatisTipi "ALIS", evrakTipimiz "FATURA" and 3 lines, the title reads "ALIS
            // FATURA " followed by normalIade and " Kalem Adedi:3".
            this.Text = alisSatisTipi + " " + evrakTipimiz + " " + normalIade + " Kalem Adedi:" + kalemAdedi.ToString();

            float genelIskonto1 = 0;
            float genelIskonto2 = 0;
            float genelIskonto3 = 0;
            float genelIskonto1Toplami = 0;
            float genelIskonto2Toplami = 0;
            float genelIskonto3Toplami = 0;
            float genelKdv;
            float genelIskontoluAraToplam = 0;
            float genelToplam = 0;
            int adresNo = 0;
            int zamanDamgasi = 0;
            float faturaAltiIskontoToplami = 0;




            // A new connection reads the header's stored VAT rates and totals. Any failure is
            // caught, the connection is closed, and the save continues with those values left at
            // 0.
            con = new SqlConnection(frmGiris.connString);
            try
            {
                con.Open();

                strSQl = "SELECT * FROM " + gelenTabloMaster + " WHERE EVRAKSIRA=@EVRAKSIRA AND TIPI=@TIPI AND NORMALIADE=@NORMALIADE AND EVRAKTIPI=@EVRAKTIPI";
                evrakKomutu = new SqlCommand(strSQl, con);
                evrakKomutu.Parameters.AddWithValue("@EVRAKSIRA", txtEvrakSira.Text);
                evrakKomutu.Parameters.AddWithValue("@TIPI", alisSatisTipi ?? "");
                evrakKomutu.Parameters.AddWithValue("@NORMALIADE", normalIade ?? "");
                evrakKomutu.Parameters.AddWithValue("@EVRAKTIPI", evrakTipimiz ?? "");

                evrakOkuyucu = evrakKomutu.ExecuteReader();
                // Only the first matching header row is read. With no row, the five rates and
                // totals stay 0.
                if (evrakOkuyucu.Read() == true)
                {
                    KDV1 = float.Parse(evrakOkuyucu["KDV1"].ToString());
                    kdv1Toplami = float.Parse(evrakOkuyucu["KDV1TOPLAM"].ToString());
                    KDV2 = float.Parse(evrakOkuyucu["KDV2"].ToString());
                    kdv2Toplami = float.Parse(evrakOkuyucu["KDV2TOPLAM"].ToString());
                    KDV3 = float.Parse(evrakOkuyucu["KDV3"].ToString());
                    kdv3Toplami = float.Parse(evrakOkuyucu["KDV3TOPLAM"].ToString());
                    KDV4 = float.Parse(evrakOkuyucu["KDV4"].ToString());
                    kdv4Toplami = float.Parse(evrakOkuyucu["KDV4TOPLAM"].ToString());
                    KDV5 = float.Parse(evrakOkuyucu["KDV5"].ToString());
                    kdv5Toplami = float.Parse(evrakOkuyucu["KDV5TOPLAM"].ToString());
                }
                evrakOkuyucu.Close();
                con.Close();
            }
            catch
            {
                con.Close();
            }

            // faturaHesapToplamlariYeni refreshes the totals boxes from the detail table before
            // they are parsed below. Reversing the order would save totals from before the
            // recompute.
            faturaHesapToplamlariYeni();

            adresNo = 0;
            adresNo = 0;
            // The timestamp is taken from the date truncated to whole seconds and cast to int.
            zamanDamgasi = (int)clsFaturaTek.TimeStamp(DateTime.Parse(string.Format("{0:yyyy-MM-dd}", dtTarih.Value) + " " + string.Format("{0:HH:mm:ss}", dtTarih.Value)));


            genelIskonto1 = 0;
            // Only the first general discount rate and its total come from the screen. The second
            // and third rates and totals go to the header as 0.
            genelIskonto1 = float.Parse(txtGIsk1.Text);
            genelIskonto2 = 0;
            genelIskonto2 = 0;
            genelIskonto3 = 0;
            genelIskonto3 = 0;
            genelIskonto1Toplami = 0;
            genelIskonto1Toplami = float.Parse(txtGIsk1Toplam.Text);
            genelIskonto2Toplami = 0;
            genelIskonto2Toplami = 0;
            genelIskonto3Toplami = 0;
            genelIskonto3Toplami = 0;
            genelIskontoluAraToplam = 0;
            genelKdv = 0;
            genelToplam = 0;
            faturaAltiIskontoToplami = 0;
            // These boxes must contain numbers in the current culture. Empty text makes
            // float.Parse throw and stops the save after the detail rows have already been handed
            // over.
            genelIskontoluAraToplam = float.Parse(txtGenelIskontoUygulanmisAraToplam.Text);
            genelKdv = float.Parse(txtGenelKDV.Text);

            // genelToplam, parsed from txtSonFaturaToplam, is the amount later posted to the
            // ledger as debit or credit.
            genelToplam = float.Parse(txtSonFaturaToplam.Text);
            faturaAltiIskontoToplami = float.Parse(txtFaturaAltiiskontoToplam.Text);

            // The delivery-note series and number are set again from the same boxes right before
            // the header calls.
            if (evrakTipimiz == "FATURA")
            {
                irsaliyeSeri = txtEvrakSeri.Text;
                irsaliyeSira = txtEvrakSira.Text;
            }
            else
            {
                irsaliyeSeri = "";
                irsaliyeSira = "0";
            }


            // This runs after the totals boxes were parsed into locals. Anything it writes to
            // those boxes does not reach the figures passed below.
            faturaAltiIskontolariHesapla("YUZDE");

            // Screen-parsed totals sit beside totals that clsFaturaTek recomputes from the detail
            // table, including one VAT total for each of the five kdvOrani fields.
            if (evrakTipimiz == clsNorveliaEnum.EvrakTipleri.FATURA.ToString())
            {
                //------------------------
                //SATIŞ FAKTÜRASI KAYDEDİLİYOR
                //------------------------
                clsFaturaTek.faturaMasterKaydet(gelenTabloMaster, gelenTabloDetay, evrakSeri, evrakSira, musteriKodu, alisSatisTipi, fisNo, gelenTarih, genelIskontoluAraToplam, clsFaturaTek.araToplamHesapla(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0f, faturaAltiIskontoToplami, clsFaturaTek.urunIskontoToplami(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), genelKdv, clsFaturaTek.kdvToplamFatura(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), vadeTarihi, clsFaturaTek.iskontosuzAraToplamHesapla(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0f, genelToplam, clsFaturaTek.genelToplamFatura(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), clsFaturaTek.iskontosuzKdvToplami(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, evrakTipimiz, kdvDahilDurumu, normalIade, alisSatisTipi), clsFaturaTek.iskontosuzGenelToplam(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), evrakAciklamasi, dovizTipi, dovizKuru, clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), aktarildiMi, iptalMi, kdvOrani1, kdvOrani2, kdvOrani3, kdvOrani4, kdvOrani5, clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani1), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani2), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani3), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani4), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani5),
                    evrakTipimiz, kullaniciKodu, iskontoKodu, depoKodu, hedefDepoKodu, normalIade, sevkMusteriKodu, adresNo, genelIskonto1, genelIskonto2, genelIskonto3, genelIskonto1Toplami, genelIskonto2Toplami, genelIskonto3Toplami, irsaliyeSeri, irsaliyeSira, kalemAdedi, zamanDamgasi, teslimTarihi, kdvDahilDurumu, gelenIskontoKodu, faturaMi, subeKodu, projeKodu, 0f, 0f);
                
                // This repeats the outer test, so every invoice also has its header passed under
                // the master table name with "FATURA" replaced by "IRSALIYE". A name without
                // "FATURA" is passed unchanged. The link that follows pairs the document with a
                // delivery note of the same series and number.
                if (evrakTipimiz == "FATURA")
                {
                    //------------------------
                    //İRSALİYE KAYDEDİLİYOR
                    //------------------------
                    clsFaturaTek.faturaMasterKaydet(gelenTabloMaster.Replace("FATURA", "IRSALIYE"), gelenTabloDetay, evrakSeri, evrakSira, musteriKodu, alisSatisTipi, fisNo, gelenTarih, genelIskontoluAraToplam, clsFaturaTek.araToplamHesapla(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0f, faturaAltiIskontoToplami, clsFaturaTek.urunIskontoToplami(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), genelKdv, clsFaturaTek.kdvToplamFatura(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), vadeTarihi, clsFaturaTek.iskontosuzAraToplamHesapla(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0f, genelToplam, clsFaturaTek.genelToplamFatura(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), clsFaturaTek.iskontosuzKdvToplami(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, evrakTipimiz, kdvDahilDurumu, normalIade, alisSatisTipi), clsFaturaTek.iskontosuzGenelToplam(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), evrakAciklamasi, dovizTipi, dovizKuru, clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), aktarildiMi, iptalMi, kdvOrani1, kdvOrani2, kdvOrani3, kdvOrani4, kdvOrani5, clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani1), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani2), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani3), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani4), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani5),
                        evrakTipimiz, kullaniciKodu, iskontoKodu, depoKodu, hedefDepoKodu, normalIade, sevkMusteriKodu, adresNo, genelIskonto1, genelIskonto2, genelIskonto3, genelIskonto1Toplami, genelIskonto2Toplami, genelIskonto3Toplami, irsaliyeSeri, irsaliyeSira, kalemAdedi, zamanDamgasi, teslimTarihi, kdvDahilDurumu, gelenIskontoKodu, faturaMi, subeKodu, projeKodu, 0f, 0f);

                    //IRSALIYE İLE FATURA BAĞLANTISI KURULUYOR.
                    clsFaturaTek.bagliEvrakKaydet(evrakSeri, evrakSira, "IRSALIYE", irsaliyeSeri, irsaliyeSira, musteriKodu, evrakTipimiz, normalIade, 0f);
                }
            }
            else
            {
                //DİĞER EVRAK TİPLERİ İÇİN MASTER KAYIT
                clsFaturaTek.faturaMasterKaydet(gelenTabloMaster, gelenTabloDetay, evrakSeri, evrakSira, musteriKodu, alisSatisTipi, fisNo, gelenTarih, genelIskontoluAraToplam, clsFaturaTek.araToplamHesapla(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0f, faturaAltiIskontoToplami, clsFaturaTek.urunIskontoToplami(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), genelKdv, clsFaturaTek.kdvToplamFatura(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), vadeTarihi, clsFaturaTek.iskontosuzAraToplamHesapla(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0f, genelToplam, clsFaturaTek.genelToplamFatura(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), clsFaturaTek.iskontosuzKdvToplami(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, evrakTipimiz, kdvDahilDurumu, normalIade, alisSatisTipi), clsFaturaTek.iskontosuzGenelToplam(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), evrakAciklamasi, dovizTipi, dovizKuru, clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), aktarildiMi, iptalMi, kdvOrani1, kdvOrani2, kdvOrani3, kdvOrani4, kdvOrani5, clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani1), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani2), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani3), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani4), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani5),
                    evrakTipimiz, kullaniciKodu, iskontoKodu, depoKodu, hedefDepoKodu, normalIade, sevkMusteriKodu, adresNo, genelIskonto1, genelIskonto2, genelIskonto3, genelIskonto1Toplami, genelIskonto2Toplami, genelIskonto3Toplami, irsaliyeSeri, irsaliyeSira, kalemAdedi, zamanDamgasi, teslimTarihi, kdvDahilDurumu, "", faturaMi, subeKodu, projeKodu, 0f, 0f);
            }

            //-----------------------------------
            //       Cari Hareketlere Kaydet
            //-----------------------------------
            string hareketTipi = alisSatisTipi;
            // depoKodu is cleared here, so the ledger entry carries no warehouse code.
            string hareketTuru = "";
            depoKodu = "";
            string FOKNO = "0";
            string kesideEden = "";
            string banka = "";
            string sube = "";
            string cekNo = "";
            string kefil = "";
            string krediKartNo = "";
            // The ledger dates take dtTarih.Value directly, keeping the fraction of a second that
            // gelenTarih drops.
            vadeTarihi = dtTarih.Value;
            DateTime vade = dtTarih.Value;
            float borc = 0;
            float alacak = 0;
            float bakiye = 0;
            float hareketMiktari = 0;
            int portfoyNo = 0;
            string karsiRef = "";


            // The ledger entry uses the customer code from gelenMusteriKodu.
            musteriKodu = gelenMusteriKodu;
            karsiRef = "0";
            OZELALANTIP = "CARIHAREKETLER";



            // The ledger table is chosen by whether the master table name contains the character
            // "2". A name containing "2" selects CARIHAREKETLER2, and any other name selects
            // CARIHAREKETLER.
            if (gelenTabloMaster.IndexOf("2") == -1)
            {
                OZELALANTIP = "CARIHAREKETLER";
            }
            else
            {
                OZELALANTIP = "CARIHAREKETLER2";


            }

            // A is the default type. Only an invoice reaches a ledger call, so other document
            // types post no entry here.
            hareketTuru = clsNorveliaEnum.cariHareketTuru.A.ToString();
            if (evrakTipimiz == clsNorveliaEnum.EvrakTipleri.FATURA.ToString())
            {
                // A sales invoice (CIKIS) puts the grand total in borc with movement type B. A
                // purchase puts it in alacak with type A. The other amount column stays 0.
                if (girisCikis == "CIKIS")
                {
                    hareketTuru = clsNorveliaEnum.cariHareketTuru.B.ToString();
                    borc = genelToplam;
                    // The currency total is recomputed from the detail table and is not taken from
                    // a screen box.
                    clsCariHareket.cariHareketKaydet(OZELALANTIP, musteriKodu, gelenTarih, vadeTarihi, fisNo, hareketTipi, borc, alacak, bakiye, hareketTuru, hareketMiktari, kullaniciKodu, dovizTipi, dovizKuru, clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), iptalMi, aktarildiMi, evrakSeri, evrakSira, depoKodu, "0", portfoyNo, iskontoKodu, kesideEden, banka, sube, cekNo, vade, kefil, krediKartNo, evrakTipimiz, "0", karsiRef, normalIade, 0f, 0f);
                }
                else
                {
                    // This is the GIRIS case (purchase): genelToplam goes to alacak and borc stays
                    // 0.
                    hareketTuru = clsNorveliaEnum.cariHareketTuru.A.ToString();
                    alacak = genelToplam;
                    clsCariHareket.cariHareketKaydet(OZELALANTIP, musteriKodu, gelenTarih, vadeTarihi, fisNo, hareketTipi, borc, alacak, bakiye, hareketTuru, hareketMiktari, kullaniciKodu, dovizTipi, dovizKuru, clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), iptalMi, aktarildiMi, evrakSeri, evrakSira, depoKodu, "0", portfoyNo, iskontoKodu, kesideEden, banka, sube, cekNo, vade, kefil, krediKartNo, evrakTipimiz, "0", karsiRef, normalIade, 0f, 0f);

                }
            }
        }

        /// <summary>
        /// Fills the first general discount rate and its total on screen from the saved header,
        /// then recalculates the bottom-of-invoice discounts.
        /// </summary>
        private void genelIskontoEkran()
    {
        string tabloAdi = "";

        string evrakSeri = txtEvrakSeri.Text;
        string evrakSira = txtEvrakSira.Text;

        tabloAdi = gelenTabloMaster;

        float iskonto1 = 0;

        if (txtGIsk1.Text != "0" && txtGIsk1.Text != "")
        {
            iskonto1 = float.Parse(txtGIsk1.Text);
        }
        // This header read replaces any value parsed from txtGIsk1 just above.
        iskonto1 = clsFaturaTek.faturaMasterKolonDegerOkuFloat(tabloAdi, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "ISKONTO1");
        // Only a positive stored rate is written back. A rate of 0 leaves txtGIsk1 as it was,
        // which matters because evrakKaydet parses this box.
        if (iskonto1 > 0)
        {
            txtGIsk1.Text = string.Format("{0:#,##0.00}", iskonto1);
        }

        float iskonto2 = 0f;
        iskonto2 = clsFaturaTek.faturaMasterKolonDegerOkuFloat(tabloAdi, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "ISKONTO2");
        float iskonto3 = 0f;
        iskonto3 = clsFaturaTek.faturaMasterKolonDegerOkuFloat(tabloAdi, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "ISKONTO3");

        float iskonto1Toplami = 0f;
        iskonto1Toplami = clsFaturaTek.faturaMasterKolonDegerOkuFloat(tabloAdi, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "ISKONTO1TOPLAM");
        // The total is written even when it is 0 and then shows as "0.00", so evrakKaydet's parse
        // of this box succeeds after this method runs.
        txtGIsk1Toplam.Text = string.Format("{0:#,##0.00}", iskonto1Toplami);

        float birIsk = 0;
        float ikiIsk = 0;

        faturaAltiIskontolariHesapla("YUZDE");
    }




      /// <summary>
      /// Runs the bottom-discount calculation first, then rebuilds the on-screen subtotals from
      /// sums that clsFaturaTek computes over the detail table, plus the bottom-discount total
      /// stored on the header.
      /// </summary>
      public void faturaHesapToplamlariYeni()
    {
        faturaAltiIskontolariHesapla("YUZDE");
        string evrakSeri = txtEvrakSeri.Text;
        string evrakSira = txtEvrakSira.Text;

        float iskontosuzAraToplam = 0;
        float satirIskontosuToplami = 0;
        float araToplam = 0;
        float kdvToplami = 0;
        float kdvDahilAraToplam = 0;
        float faturaAltiIskontoToplami = 0;

        iskontosuzAraToplam = clsFaturaTek.iskontosuzAraToplam(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, normalIade, evrakTipimiz);
        satirIskontosuToplami = clsFaturaTek.satirIskontosuToplami(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, normalIade, evrakTipimiz);
        // For a gross total of 100 with 14 of line discounts, the subtotal is 86. With 15.48 VAT,
        // the VAT-inclusive subtotal is 101.48.
        araToplam = iskontosuzAraToplam - satirIskontosuToplami;
        kdvToplami = clsFaturaTek.kdvToplami(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, normalIade, evrakTipimiz);
        kdvDahilAraToplam = araToplam + kdvToplami;
        string adresNo = clsFaturaTek.faturaMasterKolonDegerOkuString(gelenTabloMaster, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "ADRESNO");
        float Kdv1Toplam = 0;
        Kdv1Toplam = clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "KDV1TOPLAM");
        float Kdv2Toplam = 0;
        Kdv2Toplam = clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "KDV2TOPLAM");
        float Kdv3Toplam = 0;
        Kdv3Toplam = clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "KDV3TOPLAM");
        float Kdv4Toplam = 0;
        Kdv4Toplam = clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "KDV4TOPLAM");
        float Kdv5Toplam = 0;
        Kdv5Toplam = clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "KDV5TOPLAM");

        // The bottom-of-invoice discount total is read from the master table, not from a screen
        // box.
        faturaAltiIskontoToplami = clsFaturaTek.faturaAltiiskontoToplam(gelenTabloMaster, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade);
        
        float genelToplam = kdvDahilAraToplam - faturaAltiIskontoToplami;

        // "#,##0.00" uses the current culture's separators: 1234.5 shows as "1,234.50" under
        // en-US. float.Parse in evrakKaydet reads it back under the same culture.
        txtiskontosuzAraToplam.Text = string.Format("{0:#,##0.00}", iskontosuzAraToplam);
        txtUruniskontoToplam.Text = string.Format("{0:#,##0.00}", satirIskontosuToplami);
        txtAraToplam.Text = string.Format("{0:#,##0.00}", araToplam);
        txtKdvToplami.Text = string.Format("{0:#,##0.00}", kdvToplami);

        // txtGenelToplam receives the VAT-inclusive subtotal, before any bottom-of-invoice
        // discount is taken off.
        txtGenelToplam.Text = string.Format("{0:#,##0.00}", kdvDahilAraToplam);
        txtFaturaAltiiskontoToplam.Text = string.Format("{0:#,##0.00}", faturaAltiIskontoToplami);

    }

    /// <summary>
    /// Deletes the selected detail row after confirmation, then re-saves the document so the header
    /// totals match the remaining rows, and refreshes the list.
    /// </summary>
    private void btnSatirSil_Click(object sender, System.EventArgs e)
    {
        string sorgu = "";
        // Button2 makes Cancel the default answer. The DialogResult is compared through its name,
        // "OK".
        if (MessageBox.Show("Silmek İstediğinizden emin misiniz?", "DİKKAT", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2).ToString() == "OK")
        {
            // The table name is concatenated from gelenTabloDetay. The row is picked by the ID
            // parameter, and a null secilenSatirID is sent as an empty string.
            sorgu = "DELETE FROM " + gelenTabloDetay + " WHERE ID=@ID";
            using (SqlConnection silCon = new SqlConnection(frmGiris.connString))
            {
                silCon.Open();
                SqlCommand silKomut = new SqlCommand(sorgu, silCon);
                silKomut.Parameters.AddWithValue("@ID", secilenSatirID ?? "");
                silKomut.ExecuteNonQuery();
            }
            // The delete has already finished and its connection is disposed. If the series or
            // number box is empty, the save below only shows its warning, and the row stays
            // deleted.
            evrakKaydet();
            satirlariListele();
            // Resetting secilenSatirID to "0" makes a second click without a new selection target
            // ID 0.
            secilenSatirID = "0";
        }
    }

    }
}
