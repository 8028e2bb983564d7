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
            float STTOPLAM1 = 0;
            float STTOPLAM2 = 0;
            float STTOPLAM3 = 0;
            float STTOPLAM4 = 0;
            float STTOPLAM6 = 0;
            float STTOPLAM5 = 0;
            float KDTOPLAM = 0;
            float KAMAR1 = 0;
            float STISK5FIAT = 0;
            DateTime tempTimeValue;
            tempTimeValue = dtTarih.Value;
            // The picker value goes through a yyyy-MM-dd HH:mm:ss string and back. This keeps the
            // date and the time to the second.
            DateTime gelenTarih = DateTime.Parse(string.Format("{0:yyyy-MM-dd}", dtTarih.Value) + " " + string.Format("{0:HH:mm:ss}", dtTarih.Value));
            float araToplamBirim = 0;
            float STISK2FIAT = 0;
            float STISK1FIAT = 0;
            float KDVDAHILTOP = 0;
            string evrakSeri = "";
            string evrakSira = "";
            string musteriKodu = "";
            string SIRANOSTR = "";
            string depoKodu = "";
            string strTipi = "";
            string dovizTipi = ""; //doviz tipi
            string FOKTIP = "";
            float dovizMiktar = 0;
            float doviz = 0;
            float STISK4FIAT = 0;
            int TEKLIFMI = 0;
            string STMKAMPK = "";
            string irsaliyeSeri = "";
            string irsaliyeSira = "";
            DateTime irsaliyeTarihi = DateTime.Parse(string.Format("{0:yyyy-MM-dd}", dtTarih.Value) + " " + string.Format("{0:HH:mm:ss}", dtTarih.Value));
            // Only invoices point their delivery note at their own series and number. Other
            // document types get an empty series and number "0".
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
            string strTipi2 = "";
            string ACIKLAMA4 = "";
            string hedefDepoKodu = "";
            string SHGOREMARKAODEMEDURUMU = "";
            string MAKNO = "";
            string iskontoKodu = "";
            float stokOzelFiyat = 0;
            int tipi = 0;
            int STRUHSAT = 0;
            int faturaMi = 0;
            DateTime STTARIH = DateTime.Parse(string.Format("{0:yyyy-MM-dd}", dtTarih.Value) + " " + string.Format("{0:HH:mm:ss}", dtTarih.Value));
            bool PIRSHIP = false;
            bool PIRFTR = false;
            bool secim1 = true;
            bool secim2 = false;
            bool secim3 = false;
            bool kdvhesapla = false;

            if (evrakTipimiz == clsNorveliaEnum.EvrakTipleri.FATURA.ToString())
            {
                faturaMi = 1;
            }
            else
            { faturaMi = 0; }
            FOKTIP = txtFisNo.Text;
            evrakSeri = txtEvrakSeri.Text;
            evrakSira = txtEvrakSira.Text;
            musteriKodu = gelenMusteriKodu;
            SIRANOSTR = "0";
            STMKAMPK = "";
            depoKodu = cmbDepoKodu.Text;
            hedefDepoKodu = cmbHedefDepoKodu.Text;
            kullaniciKodu = frmGiris.kullaniciKodu;
            string SHIADETABLOADI = "";
            strTipi2 = "";

            if (alisSatisTipi ==clsNorveliaEnum.AlisSatisTipileri.ALIS.ToString())
            {
                strTipi = "GIRIS";
            }
            else
            {
                strTipi = "CIKIS";
            }
            dovizTipi = frmGiris.sirketDovizTipi;
            if (txtGenelToplam.Text != "") dovizMiktar = float.Parse(txtGenelToplam.Text);

            doviz = float.Parse(clsFaturaTek.dovizKuru(dovizTipi).ToString());
            // A rate of 0 becomes 1, so the currency amounts below keep the local value instead of
            // dropping to zero.
            if (doviz == 0) doviz = 1;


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

            SqlConnection con = new SqlConnection(frmGiris.connString);
            con.Open();

            int tipi2;
            float doviztutaridetay;
            string CSHKARNO;
            string ACIKLAMA3;
            string ACIKLAMA5;
            string KDVCNS;
            int SIRANO;
            string OZELALANTIP = "";
            double ESTOKMKTAR;
            string ESTOKKOD;
            float KALEMTOPLAM;
            float STISK3FIAT;

            // The detail table name comes from gelenTabloDetay and is joined into the SQL text.
            // Only the filter values are parameters. Each row read is one line of the current
            // document, and the line is recalculated and written back.
            string strSQl = "SELECT S.STOKADI,SH.* FROM " + gelenTabloDetay + " SH,STOK S WHERE SH.STOKKODU=S.STOKKODU AND SH.EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND TIPI=@TIPI AND NORMALIADE=@NORMALIADE AND EVRAKTIPI=@EVRAKTIPI";
            SqlCommand danisykomutn = new SqlCommand(strSQl, con);
            danisykomutn.Parameters.AddWithValue("@EVRAKSERI", txtEvrakSeri.Text);
            danisykomutn.Parameters.AddWithValue("@EVRAKSIRA", txtEvrakSira.Text);
            danisykomutn.Parameters.AddWithValue("@TIPI", alisSatisTipi ?? "");
            danisykomutn.Parameters.AddWithValue("@NORMALIADE", normalIade ?? "");
            danisykomutn.Parameters.AddWithValue("@EVRAKTIPI", evrakTipimiz ?? "");
            SqlDataReader danisykoN = danisykomutn.ExecuteReader();

            while (danisykoN.Read())
            {
                // ID identifies the existing line, so evrakDetayKaydet receives the same row it
                // was read from.
                ID = danisykoN["ID"].ToString();

                birimKodu = "";
                stokKodu = danisykoN["STOKKODU"].ToString();
                stokAdi = danisykoN["STOKADI"].ToString();
                miktar = float.Parse(danisykoN["MIKTAR"].ToString());
                birim = danisykoN["BIRIMKODU"].ToString();
                stokFiyat = float.Parse(danisykoN["FIYAT"].ToString());

                kdvOran = float.Parse(danisykoN["KDVORANI"].ToString());

                stokSonFiyat = float.Parse(danisykoN["FIYAT"].ToString());
                iskonto1 = float.Parse(danisykoN["ISKONTO1"].ToString());
                iskonto2 = float.Parse(danisykoN["ISKONTO2"].ToString());
                iskonto3 = float.Parse(danisykoN["ISKONTO3"].ToString());
                iskonto4 = float.Parse(danisykoN["ISKONTO4"].ToString());
                iskonto5 = 0;
                KALEMTOPLAM = float.Parse(danisykoN["ARATOPLAM"].ToString());
                ACIKLAMA4 = danisykoN["ACIKLAMA"].ToString();
                tipi2 = 0;
                doviztutaridetay = 0;
                CSHKARNO = "0";
                // CSHKARNO is set to "0" just above, so tipi2 always ends up 0. The whole-number
                // and empty-value helpers still run on it.
                CSHKARNO = clsDiger.sayininTamKismi(CSHKARNO.Replace(",", "."));
                CSHKARNO = clsStok.degerBosIse(CSHKARNO, "0");
                tipi2 = int.Parse(CSHKARNO);
                ACIKLAMA3 = "";
                ACIKLAMA5 = "";
                KDVCNS = "";
                CSHKARNO = "";
                ACIKLAMA3 = danisykoN["KAMPANYAKODU"].ToString();
                ACIKLAMA5 = danisykoN["ISKONTOKODU"].ToString();
                // MIKTAR2 is reduced to its whole part after commas become dots. An empty value
                // turns into "0" before float.Parse, and the result is passed as the line's
                // currency amount.
                CSHKARNO = danisykoN["MIKTAR2"].ToString();
                CSHKARNO = clsDiger.sayininTamKismi(CSHKARNO.Replace(",", "."));

                doviztutaridetay = float.Parse(clsStok.degerBosIse(CSHKARNO, "0"));

                STTOPLAM1 = 0;
                STTOPLAM2 = 0;
                STTOPLAM3 = 0;
                STTOPLAM4 = 0;
                KAMAR1 = 0;
                STTOPLAM6 = 0;

                //iskonto hesabı

                KDTOPLAM = 0;

                //ana araToplamı hesapla
                araToplamBirim = stokFiyat * miktar;

                // Line discounts cascade: each one applies to what is left after the ones before
                // it, not to the gross amount. With price 100, quantity 2, discount 1 at 10% and
                // discount 2 at 5%, the amounts are 20 and then 180 × 5% = 9, so 29 in total.
                STTOPLAM1 = araToplamBirim * iskonto1 / 100;
                STTOPLAM2 = (araToplamBirim - STTOPLAM1) * iskonto2 / 100;
                STTOPLAM3 = (araToplamBirim - STTOPLAM1 - STTOPLAM2) * iskonto3 / 100;
                STTOPLAM4 = (araToplamBirim - STTOPLAM1 - STTOPLAM2 - STTOPLAM3) * iskonto4 / 100;
                KAMAR1 += STTOPLAM1 + STTOPLAM2 + STTOPLAM3 + STTOPLAM4;
                // The fifth discount uses the amount left after all four earlier ones. iskonto5 is
                // reset to 0 for each line above, so this amount comes out 0.
                STTOPLAM6 = (araToplamBirim - STTOPLAM1 - STTOPLAM2 - STTOPLAM3 - STTOPLAM4) * iskonto5 / 100;

                // KDTOPLAM is the total discount for the line. It is subtracted once here and used
                // again as STISK2FIAT below.
                KDTOPLAM = KAMAR1 + STTOPLAM6;
                araToplamBirim = araToplamBirim - KDTOPLAM;
                // The kdvOran > 0 test keeps a zero VAT rate out of the divisor in 100 / kdvOran.
                if (kdvOran > 0)
                {
                    KDVDAHILTOP += (stokSonFiyat * miktar * (1 + 100 / kdvOran));
                }
                else
                {
                    KDVDAHILTOP += (stokSonFiyat * miktar);
                }

                // Both branches compute VAT the same way, on the discounted amount. With the
                // example above, 171 at 18% gives 30.78 and a line total of 201.78.
                if ((frmGiris.kdvDahilmi == 0))
                {

                    STTOPLAM5 = araToplamBirim * kdvOran / 100;
                    araToplamBirim = araToplamBirim + STTOPLAM5;
                }
                else
                {
                    STTOPLAM5 = araToplamBirim * kdvOran / 100;
                    araToplamBirim = araToplamBirim + STTOPLAM5;
                }

                if (iskonto5 > 0)
                {
                    STTOPLAM6 = stokFiyat * iskonto5 / 100;

                }
                // STISK1FIAT is the gross amount, STISK2FIAT the amount after discounts, and
                // STISK3FIAT that amount plus VAT. STISK4FIAT is STISK3FIAT times the company
                // currency rate; with a rate of 1 it equals STISK3FIAT.
                STISK1FIAT = stokFiyat * miktar;
                STISK2FIAT = STISK1FIAT - KDTOPLAM;
                STISK3FIAT = STISK2FIAT + STTOPLAM5;
                STISK4FIAT = doviz * STISK3FIAT;
                STISK5FIAT = STISK3FIAT;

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
                    hedefDepoKodu = cmbHedefDepoKodu.Text;
                    SHGOREMARKAODEMEDURUMU = "";
                    MAKNO = stokKodu;
                    stokOzelFiyat = 0;
                    STRUHSAT = 0;
                    // SIRANO keeps the line's stored order number, so the rewrite does not reorder
                    // lines.
                    SIRANO = int.Parse(danisykoN["SIRANO"].ToString());
                    // kdvhesapla is set only here and is never reset. If any line is written while
                    // kdvDahilmi is 1, the header is saved with kdvHesaplaDurum 1.
                    if (frmGiris.kdvDahilmi == 1) kdvhesapla = true;
                    iskontoKodu = gelenIskontoKodu;
                    OZELALANTIP = "STOK";
                    ESTOKMKTAR = double.Parse(clsStok.degerBosIse("", "0"));
                    ESTOKKOD = "";

                    // This call writes the recalculated discount, VAT and currency amounts into
                    // the detail row. The header totals below are read back from these rows, so
                    // the detail write has to finish first.
                    clsFaturaTek.evrakDetayKaydet(gelenTabloDetay, OZELALANTIP, evrakSeri, evrakSira, musteriKodu, depoKodu, kullaniciKodu, SIRANO, STISK3FIAT, alisSatisTipi, strTipi, dovizTipi, doviz, STISK4FIAT, TEKLIFMI, ID, stokKodu, stokAdi, birim, miktar, stokFiyat, stokSonFiyat, iskonto1, iskonto2, iskonto3, iskonto4, iskonto5, gelenTarih, tempTimeValue, STTOPLAM1, STTOPLAM2, STTOPLAM3, STTOPLAM4, STTOPLAM6, STTOPLAM5, KDTOPLAM, STISK2FIAT, kdvOran, irsaliyeSeri, irsaliyeSira, irsaliyeTarihi, evrakTipimiz, iskontoKodu, kdvhesapla, FOKTIP, STTARIH, hedefDepoKodu, stokOzelFiyat, ACIKLAMA4, SHGOREMARKAODEMEDURUMU, PIRSHIP, PIRFTR, faturaMi, secim1, MAKNO, secim2, secim3, STRUHSAT, normalIade, SHIADETABLOADI, SIRANOSTR, STMKAMPK, tipi2, ACIKLAMA3, ACIKLAMA5, KDVCNS, doviztutaridetay, ESTOKMKTAR, ESTOKKOD, "", "0");
                    
                }
            }

            // The reader and connection are closed by hand, not with using, so an exception before
            // this point leaves them open.
            danisykoN.Close();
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
            float KDVALT1 = 0;
            float KDVALT2 = 0;
            float KDVALT3 = 0;
            float KDVALT4 = 0;
            float KDVALT5 = 0;
            int kdvHesaplaDurum = 0;
            if (kdvhesapla)
            {
                kdvHesaplaDurum = 1;
            }
            // The line count is read after the detail rewrite, so it counts the lines as just
            // saved.
            int kalemAdedi = clsFaturaTek.kalemAdedi(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade);
            this.Text = alisSatisTipi + " " + evrakTipimiz + " " + normalIade + " Kalem Adedi:" + kalemAdedi.ToString();

            float ALTISK1 = 0;
            float ALTISK2 = 0;
            float ALTISK3 = 0;
            float ALTISKFIAT1 = 0;
            float ALTISKFIAT2 = 0;
            float ALTISKFIAT3 = 0;
            float KDV;
            float STARATOPLAM = 0;
            float GENELTOPLAM = 0;
            int BSLVKARAR = 0;
            int zamanDamgasi = 0;
            float ALTISKFIAT6 = 0;




            con = new SqlConnection(frmGiris.connString);
            try
            {
                con.Open();

                // This header lookup does not filter on EVRAKSERI. It takes only the first row
                // that matches on number, type, return flag and document kind.
                strSQl = "SELECT * FROM " + gelenTabloMaster + " WHERE EVRAKSIRA=@EVRAKSIRA AND TIPI=@TIPI AND NORMALIADE=@NORMALIADE AND EVRAKTIPI=@EVRAKTIPI";
                danisykomutn = new SqlCommand(strSQl, con);
                danisykomutn.Parameters.AddWithValue("@EVRAKSIRA", txtEvrakSira.Text);
                danisykomutn.Parameters.AddWithValue("@TIPI", alisSatisTipi ?? "");
                danisykomutn.Parameters.AddWithValue("@NORMALIADE", normalIade ?? "");
                danisykomutn.Parameters.AddWithValue("@EVRAKTIPI", evrakTipimiz ?? "");

                danisykoN = danisykomutn.ExecuteReader();
                if (danisykoN.Read() == true)
                {
                    KDV1 = float.Parse(danisykoN["KDV1"].ToString());
                    KDVALT1 = float.Parse(danisykoN["KDV1TOPLAM"].ToString());
                    KDV2 = float.Parse(danisykoN["KDV2"].ToString());
                    KDVALT2 = float.Parse(danisykoN["KDV2TOPLAM"].ToString());
                    KDV3 = float.Parse(danisykoN["KDV3"].ToString());
                    KDVALT3 = float.Parse(danisykoN["KDV3TOPLAM"].ToString());
                    KDV4 = float.Parse(danisykoN["KDV4"].ToString());
                    KDVALT4 = float.Parse(danisykoN["KDV4TOPLAM"].ToString());
                    KDV5 = float.Parse(danisykoN["KDV5"].ToString());
                    KDVALT5 = float.Parse(danisykoN["KDV5TOPLAM"].ToString());
                }
                danisykoN.Close();
                con.Close();
            }
            catch
            {
                con.Close();
            }

            // The totals are recalculated before the text boxes are parsed below, so the parsed
            // values match the detail rows just written.
            faturaHesapToplamlariYeni();

            BSLVKARAR = 0;
            BSLVKARAR = 0;
            // The timestamp uses the picker value trimmed to whole seconds, the same way as
            // gelenTarih.
            zamanDamgasi = (int)clsFaturaTek.TimeStamp(DateTime.Parse(string.Format("{0:yyyy-MM-dd}", dtTarih.Value) + " " + string.Format("{0:HH:mm:ss}", dtTarih.Value)));


            ALTISK1 = 0;
            // These float.Parse calls read formatted text boxes and throw on empty text. The
            // values follow the current culture's number format, which is the same format the
            // boxes were filled in with.
            ALTISK1 = float.Parse(txtGIsk1.Text);
            ALTISK2 = 0;
            ALTISK2 = 0;
            ALTISK3 = 0;
            ALTISK3 = 0;
            ALTISKFIAT1 = 0;
            ALTISKFIAT1 = float.Parse(txtGIsk1Toplam.Text);
            ALTISKFIAT2 = 0;
            ALTISKFIAT2 = 0;
            ALTISKFIAT3 = 0;
            ALTISKFIAT3 = 0;
            STARATOPLAM = 0;
            KDV = 0;
            GENELTOPLAM = 0;
            ALTISKFIAT6 = 0;
            STARATOPLAM = float.Parse(txtGenelIskontoUygulanmisAraToplam.Text);
            KDV = float.Parse(txtGenelKDV.Text);

            GENELTOPLAM = float.Parse(txtSonFaturaToplam.Text);
            ALTISKFIAT6 = float.Parse(txtFaturaAltiiskontoToplam.Text);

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


            // The footer discounts are recalculated as percentages here. This happens after their
            // values were already read above, so the header receives the values read before this
            // call.
            faturaAltiIskontolariHesapla("YUZDE");

            // Each header value is passed twice: once as read from the form and once recalculated
            // from the detail rows by clsFaturaTek. The recalculation uses the detail table and
            // the same filters as the line query.
            if (evrakTipimiz == clsNorveliaEnum.EvrakTipleri.FATURA.ToString())
            {
                //------------------------
                //SATIŞ FAKTÜRASI KAYDEDİLİYOR
                //------------------------
                clsFaturaTek.faturaMasterKaydet(gelenTabloMaster, gelenTabloDetay, evrakSeri, evrakSira, musteriKodu, alisSatisTipi, FOKTIP, gelenTarih, STARATOPLAM, clsFaturaTek.araToplamHesapla(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0f, ALTISKFIAT6, clsFaturaTek.urunIskontoToplami(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), KDV, clsFaturaTek.kdvToplamFatura(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), STTARIH, clsFaturaTek.iskontosuzAraToplamHesapla(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0f, GENELTOPLAM, clsFaturaTek.genelToplamFatura(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), clsFaturaTek.iskontosuzKdvToplami(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, evrakTipimiz, kdvHesaplaDurum, normalIade, alisSatisTipi), clsFaturaTek.iskontosuzGenelToplam(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), strTipi2, dovizTipi, doviz, clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), tipi, TEKLIFMI, kdvOrani1, kdvOrani2, kdvOrani3, kdvOrani4, kdvOrani5, clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani1), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani2), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani3), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani4), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani5),
                    evrakTipimiz, kullaniciKodu, iskontoKodu, depoKodu, hedefDepoKodu, normalIade, SHIADETABLOADI, BSLVKARAR, ALTISK1, ALTISK2, ALTISK3, ALTISKFIAT1, ALTISKFIAT2, ALTISKFIAT3, irsaliyeSeri, irsaliyeSira, kalemAdedi, zamanDamgasi, tempTimeValue, kdvHesaplaDurum, gelenIskontoKodu, faturaMi, SIRANOSTR, STMKAMPK, 0f, 0f);
                
                // This check repeats the outer one. The outer condition compares with the enum
                // name, and this one with the literal "FATURA".
                if (evrakTipimiz == "FATURA")
                {
                    //------------------------
                    //İRSALİYE KAYDEDİLİYOR
                    //------------------------
                    clsFaturaTek.faturaMasterKaydet(gelenTabloMaster.Replace("FATURA", "IRSALIYE"), gelenTabloDetay, evrakSeri, evrakSira, musteriKodu, alisSatisTipi, FOKTIP, gelenTarih, STARATOPLAM, clsFaturaTek.araToplamHesapla(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0f, ALTISKFIAT6, clsFaturaTek.urunIskontoToplami(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), KDV, clsFaturaTek.kdvToplamFatura(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), STTARIH, clsFaturaTek.iskontosuzAraToplamHesapla(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0f, GENELTOPLAM, clsFaturaTek.genelToplamFatura(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), clsFaturaTek.iskontosuzKdvToplami(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, evrakTipimiz, kdvHesaplaDurum, normalIade, alisSatisTipi), clsFaturaTek.iskontosuzGenelToplam(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), strTipi2, dovizTipi, doviz, clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), tipi, TEKLIFMI, kdvOrani1, kdvOrani2, kdvOrani3, kdvOrani4, kdvOrani5, clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani1), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani2), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani3), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani4), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani5),
                        evrakTipimiz, kullaniciKodu, iskontoKodu, depoKodu, hedefDepoKodu, normalIade, SHIADETABLOADI, BSLVKARAR, ALTISK1, ALTISK2, ALTISK3, ALTISKFIAT1, ALTISKFIAT2, ALTISKFIAT3, irsaliyeSeri, irsaliyeSira, kalemAdedi, zamanDamgasi, tempTimeValue, kdvHesaplaDurum, gelenIskontoKodu, faturaMi, SIRANOSTR, STMKAMPK, 0f, 0f);

                    //IRSALIYE İLE FATURA BAĞLANTISI KURULUYOR.
                    clsFaturaTek.bagliEvrakKaydet(evrakSeri, evrakSira, "IRSALIYE", irsaliyeSeri, irsaliyeSira, musteriKodu, evrakTipimiz, normalIade, 0f);
                }
            }
            else
            {
                //DİĞER EVRAK TİPLERİ İÇİN MASTER KAYIT
                clsFaturaTek.faturaMasterKaydet(gelenTabloMaster, gelenTabloDetay, evrakSeri, evrakSira, musteriKodu, alisSatisTipi, FOKTIP, gelenTarih, STARATOPLAM, clsFaturaTek.araToplamHesapla(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0f, ALTISKFIAT6, clsFaturaTek.urunIskontoToplami(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), KDV, clsFaturaTek.kdvToplamFatura(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), STTARIH, clsFaturaTek.iskontosuzAraToplamHesapla(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0f, GENELTOPLAM, clsFaturaTek.genelToplamFatura(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), clsFaturaTek.iskontosuzKdvToplami(gelenTabloDetay, musteriKodu, evrakSeri, evrakSira, evrakTipimiz, kdvHesaplaDurum, normalIade, alisSatisTipi), clsFaturaTek.iskontosuzGenelToplam(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), strTipi2, dovizTipi, doviz, clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), tipi, TEKLIFMI, kdvOrani1, kdvOrani2, kdvOrani3, kdvOrani4, kdvOrani5, clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani1), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani2), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani3), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani4), clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdvOrani5),
                    evrakTipimiz, kullaniciKodu, iskontoKodu, depoKodu, hedefDepoKodu, normalIade, SHIADETABLOADI, BSLVKARAR, ALTISK1, ALTISK2, ALTISK3, ALTISKFIAT1, ALTISKFIAT2, ALTISKFIAT3, irsaliyeSeri, irsaliyeSira, kalemAdedi, zamanDamgasi, tempTimeValue, kdvHesaplaDurum, "", faturaMi, SIRANOSTR, STMKAMPK, 0f, 0f);
            }

            //-----------------------------------
            //       Cari Hareketlere Kaydet
            //-----------------------------------
            string hareketTipi = alisSatisTipi;
            string hareketTuru = "";
            // depoKodu is cleared so the account movement carries no warehouse.
            depoKodu = "";
            string FOKNO = "0";
            string ADRESNO = "";
            string SHGOREMARKAODEMEKODU = "";
            string SHGOREMARKAODEMETIP = "";
            string SHGOREMARKAODEMETUTAR = "";
            string EMAIL = "";
            string EMAIL1 = "";
            STTARIH = dtTarih.Value;
            DateTime SAAT = dtTarih.Value;
            float GALTUTAR = 0;
            float GALTBA = 0;
            float GALTTU = 0;
            float GALTIR = 0;
            int SAAT2 = 0;
            string CSHGullaniciKodu = "";


            musteriKodu = gelenMusteriKodu;
            CSHGullaniciKodu = "0";
            OZELALANTIP = "CARIHAREKETLER";



            // A master table name containing "2" sends the account movement to the second
            // movements table.
            if (gelenTabloMaster.IndexOf("2") == -1)
            {
                OZELALANTIP = "CARIHAREKETLER";
            }
            else
            {
                OZELALANTIP = "CARIHAREKETLER2";


            }

            hareketTuru = clsNorveliaEnum.cariHareketTuru.A.ToString();
            // Only invoices post a customer account movement. Other document types end without
            // one.
            if (evrakTipimiz == clsNorveliaEnum.EvrakTipleri.FATURA.ToString())
            {
                // A sales invoice (CIKIS) puts the grand total in GALTUTAR with movement type B. A
                // purchase puts it in GALTBA with type A. The other amount column stays 0.
                if (strTipi == "CIKIS")
                {
                    hareketTuru = clsNorveliaEnum.cariHareketTuru.B.ToString();
                    GALTUTAR = GENELTOPLAM;
                    clsCariHareket.cariHareketKaydet(OZELALANTIP, musteriKodu, gelenTarih, STTARIH, FOKTIP, hareketTipi, GALTUTAR, GALTBA, GALTTU, hareketTuru, GALTIR, kullaniciKodu, dovizTipi, doviz, clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), TEKLIFMI, tipi, evrakSeri, evrakSira, depoKodu, "0", SAAT2, iskontoKodu, ADRESNO, SHGOREMARKAODEMEKODU, SHGOREMARKAODEMETIP, SHGOREMARKAODEMETUTAR, SAAT, EMAIL, EMAIL1, evrakTipimiz, "0", CSHGullaniciKodu, normalIade, 0f, 0f);
                }
                else
                {
                    hareketTuru = clsNorveliaEnum.cariHareketTuru.A.ToString();
                    GALTBA = GENELTOPLAM;
                    clsCariHareket.cariHareketKaydet(OZELALANTIP, musteriKodu, gelenTarih, STTARIH, FOKTIP, hareketTipi, GALTUTAR, GALTBA, GALTTU, hareketTuru, GALTIR, kullaniciKodu, dovizTipi, doviz, clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), TEKLIFMI, tipi, evrakSeri, evrakSira, depoKodu, "0", SAAT2, iskontoKodu, ADRESNO, SHGOREMARKAODEMEKODU, SHGOREMARKAODEMETIP, SHGOREMARKAODEMETUTAR, SAAT, EMAIL, EMAIL1, evrakTipimiz, "0", CSHGullaniciKodu, normalIade, 0f, 0f);

                }
            }
        }

        /// <summary>
        /// Shows the stored footer discount for the current document. The value read from the text
        /// box is overwritten by the stored ISKONTO1, and the box is only updated when that stored
        /// value is above 0.
        /// </summary>
        private void genelIskontoEkran()
    {
        string tabloAdi = "";

        string evrakSeri = txtEvrakSeri.Text;
        string evrakSira = txtEvrakSira.Text;

        tabloAdi = gelenTabloMaster;

        float typeFlt = 0;

        if (txtGIsk1.Text != "0" && txtGIsk1.Text != "")
        {
            typeFlt = float.Parse(txtGIsk1.Text);
        }
        typeFlt = clsFaturaTek.faturaMasterKolonDegerOkuFloat(tabloAdi, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "ISKONTO1");
        if (typeFlt > 0)
        {
            txtGIsk1.Text = string.Format("{0:#,##0.00}", typeFlt);
        }

        float iskonto2 = 0f;
        iskonto2 = clsFaturaTek.faturaMasterKolonDegerOkuFloat(tabloAdi, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "ISKONTO2");
        float iskonto3 = 0f;
        iskonto3 = clsFaturaTek.faturaMasterKolonDegerOkuFloat(tabloAdi, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "ISKONTO3");

        float typeFlt2 = 0f;
        typeFlt2 = clsFaturaTek.faturaMasterKolonDegerOkuFloat(tabloAdi, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "ISKONTO1TOPLAM");
        // The discount amount is always shown, even when it is 0.
        txtGIsk1Toplam.Text = string.Format("{0:#,##0.00}", typeFlt2);

        float birIsk = 0;
        float ikiIsk = 0;

        faturaAltiIskontolariHesapla("YUZDE");
    }




      /// <summary>
      /// Recalculates the document totals from the stored detail rows and fills the total boxes.
      /// The footer discount is subtracted only in genelToplam, and txtGenelToplam shows the amount
      /// before that discount. For example, subtotal 171 plus VAT 30.78 shows as 201.78.
      /// </summary>
      public void faturaHesapToplamlariYeni()
    {
        faturaAltiIskontolariHesapla("YUZDE");
        string evrakSeri = txtEvrakSeri.Text;
        string evrakSira = txtEvrakSira.Text;

        float iskSztop = 0;
        float iskListop = 0;
        float araToplam = 0;
        float param2toplam = 0;
        float araToplam2ForKdvToplami = 0;
        float faturaladiiskontoToplam = 0;

        iskSztop = clsFaturaTek.iskontosuzAraToplam(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, normalIade, evrakTipimiz);
        iskListop = clsFaturaTek.satirIskontosuToplami(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, normalIade, evrakTipimiz);
        // The subtotal is the undiscounted sum minus the line discounts. For example, 200 − 29 =
        // 171.
        araToplam = iskSztop - iskListop;
        param2toplam = clsFaturaTek.kdvToplami(gelenTabloDetay, evrakSeri, evrakSira, alisSatisTipi, normalIade, evrakTipimiz);
        araToplam2ForKdvToplami = araToplam + param2toplam;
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

        faturaladiiskontoToplam = clsFaturaTek.faturaAltiiskontoToplam(gelenTabloMaster, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade);
        
        float genelToplam = araToplam2ForKdvToplami - faturaladiiskontoToplam;

        txtiskontosuzAraToplam.Text = string.Format("{0:#,##0.00}", iskSztop);
        txtUruniskontoToplam.Text = string.Format("{0:#,##0.00}", iskListop);
        txtAraToplam.Text = string.Format("{0:#,##0.00}", araToplam);
        txtKdvToplami.Text = string.Format("{0:#,##0.00}", param2toplam);

        txtGenelToplam.Text = string.Format("{0:#,##0.00}", araToplam2ForKdvToplami);
        txtFaturaAltiiskontoToplam.Text = string.Format("{0:#,##0.00}", faturaladiiskontoToplam);

    }

    /// <summary>
    /// Deletes the selected line by its ID after the user confirms. The default button is Cancel,
    /// so pressing Enter does not delete.
    /// </summary>
    private void btnSatirSil_Click(object sender, System.EventArgs e)
    {
        string sorgu = "";
        if (MessageBox.Show("Silmek İstediğinizden emin misiniz?", "DİKKAT", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2).ToString() == "OK")
        {
            sorgu = "DELETE FROM " + gelenTabloDetay + " WHERE ID=@ID";
            using (SqlConnection silCon = new SqlConnection(frmGiris.connString))
            {
                silCon.Open();
                SqlCommand silKomut = new SqlCommand(sorgu, silCon);
                // With no line selected, an empty ID is sent and no row matches.
                silKomut.Parameters.AddWithValue("@ID", secilenSatirID ?? "");
                silKomut.ExecuteNonQuery();
            }
            // The document is saved again after the delete so the header totals, line count and
            // account movement reflect the remaining lines. The list is then redrawn, and the
            // selection is reset to "0".
            evrakKaydet();
            satirlariListele();
            secilenSatirID = "0";
        }
    }

    }
}
