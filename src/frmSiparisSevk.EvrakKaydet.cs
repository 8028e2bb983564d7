/*
 * Saves the document open on the shipment form as detail rows, a header and, for invoices, a
 * customer account entry. evrakKaydet reads the document's detail rows joined with STOK and
 * recomputes each row's cascading discounts, VAT and totals before rewriting it through
 * evrakDetayKaydet. Next it refreshes the on-screen totals with faturaHesapToplamlariYeni and
 * writes the header through faturaMasterKaydet; invoices also get a copy of the header in the
 * IRSALIYE table and a link record. Table names, document type, purchase/sale type and the
 * normal/return flag come from form-level fields that every method here reads. The detail rows
 * must be saved before the header, because most header totals are passed in from helper calls that
 * take the detail table name and document keys.
 */
#region Using Directives

using System;
using System.Data.SqlClient;
using System.Windows.Forms;

#endregion

namespace Norvelia
{
    public partial class frmSiparisSevk : System.Windows.Forms.Form
    {
        #region Class Level Variables



        #endregion

        #region Internal Methods

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal: a'b becomes
        /// a''b. A null input gives an empty string, so the UPDATE built in evrakKaydet never
        /// contains the word null for a missing key.
        /// </summary>
        private static string tirnakKacir(string deger)
        {
            return deger == null ? "" : deger.Replace("'", "''");
        }

        /// <summary>
        /// Needs the detail rows to exist in gelenTabloDetay already, with the series, number,
        /// type, normal/return flag and document type shown on the form. Every float.Parse here
        /// uses the current culture and throws on empty or non-numeric text. A throw stops the save
        /// wherever it happens, so some rows may already be rewritten while the header is not.
        /// </summary>
        public void evrakKaydet()
        {
            string faturaStokKodu = "";//STOKKODU
            string faturaStokAdi = "";//STOKADI
            string faturaBirimi = "";//BIRIMKODU
            string faturaSatirId = "";
            string faturaStokOzellik = "";
            string faturaKullanici = "";
            float faturaMiktar = 0;//MIKTAR
            float faturaFiyat = 0;//FIYAT
            float birimFiyat = 0;
            float faturaISK1 = 0;
            float faturaISK2 = 0;
            float faturaISK3 = 0;
            float faturaISK4 = 0;
            float faturaISK5 = 0;
            float faturaKDVOrani = 0;//KDVORANI
            // Holds the discount amounts from the four cascading discount stages of the current
            // row. They are reset for each row inside the loop.
            float satirIskontoIcinTutar = 0;
            float satirIskontoIcinTutar2 = 0;
            float satirIskontoIcinTutar3 = 0;
            float satirIskontoIcinTutar4 = 0;
            float faturaMusteriIskontoToplami = 0;
            float faturasatirkdvtutari = 0;
            float satirToplamIskonto = 0;
            float satirIskontoToplan = 0;
            float satirGenelToplam = 0;

            DateTime faturaDateTime = dtTarih.Value;

            // Formatting to "yyyy-MM-dd HH:mm:ss" and parsing back keeps the picker's date and
            // time only to whole seconds. The same value is built again for detayTarihi,
            // belgeTarihi and the timestamp further down.
            DateTime tarihveSaat = DateTime.Parse(String.Format("{0:yyyy-MM-dd}", dtTarih.Value) + " " + String.Format("{0:HH:mm:ss}", dtTarih.Value));

            float faturasatirkdvsizTutar = 0, satirNetTutar = 0, satirBrutTutar = 0, faturaBrutBedel = 0;
            string faturaSeri = "", faturaSira = "";
            string faturaMusteriKodu = "";
            string subeKodu = "";
            string depoKodu = "";
            string faturaGirisCikis = "";
            string faturaDovizCinsi = "";
            string faturaFisNo = "";
            float satirToplamTutari = 0;
            float faturaDovizKuru = 0;
            float satirDovizTutari = 0;
            int iptal = 0;
            string projeKodu = "";

            string siparisIliskiliSeri = "";//BAGLISIPARISSERI
            string siparisIliskiliSira = "";//BAGLISIPARISNO

            DateTime detayTarihi = DateTime.Parse(String.Format("{0:yyyy-MM-dd}", dtTarih.Value) + " " + String.Format("{0:HH:mm:ss}", dtTarih.Value));

            // Invoices and delivery notes carry the source order's series and number. Any other
            // document type gets an empty series and the number "0". The same choice is made again
            // before the header is written.
            if (evrakTipimiz == "FATURA")
            {
                siparisIliskiliSeri = siparisSerisi;
                siparisIliskiliSira = siparisSirasi;
            }
            else if (evrakTipimiz == "IRSALIYE")
            {
                siparisIliskiliSeri = siparisSerisi;
                siparisIliskiliSira = siparisSirasi;
            }
            else
            {
                siparisIliskiliSeri = "";
                siparisIliskiliSira = "0";
            }

            string evrakAciklamasi = "";
            string faturaSatirAciklama = "";
            string hedefDepoKodu = "";
            string muhasebeKodu = "";
            string anaStokKodu = "";
            string ozelKod = "";
            float iadeFiyat = 0;
            int aktarildi = 0;
            int yazdirmaSayisi = 0;
            int faturalastimi = 0;

            DateTime belgeTarihi = DateTime.Parse(String.Format("{0:yyyy-MM-dd}", dtTarih.Value) + " " + String.Format("{0:HH:mm:ss}", dtTarih.Value));

            bool acik = false;
            bool satirAktarildi = false;
            bool mamulmu = true;
            bool uretimKontrol = false;
            bool adsStokIptal = false;
            bool faturaMusteriKDVFlag = false;

            // Invoices are stored as invoiced (FATURALASTIMI 1), everything else with 0.
            if (evrakTipimiz == clsNorveliaEnum.EvrakTipleri.FATURA.ToString())
            {
                faturalastimi = 1;
            }
            else
            {
                faturalastimi = 0;
            }

            // Document keys and the warehouse come straight from the form controls. The branch
            // code is fixed at "0" and the project code is left empty.
            faturaFisNo = txtFisNo.Text;
            faturaSeri = txtEvrakSeri.Text;
            faturaSira = txtEvrakSira.Text;
            faturaMusteriKodu = gelenMusteriKodu;
            subeKodu = "0";
            projeKodu = "";
            depoKodu = cmbDepoKodu.Text;
            faturaKullanici = frmGiris.kullaniciKodu;

            // A non-empty salesperson code passed into the form replaces the logged-in user code
            // as the user stored on rows, header and account entry.
            if (gelenPlasiyerKodu != "")
            {
                faturaKullanici = gelenPlasiyerKodu;
            }

            string sevkMusteriKodu = "";

            evrakAciklamasi = "";

            // Only the ALIS purchase type is recorded as GIRIS (incoming). Every other value,
            // including an empty one, becomes CIKIS (outgoing), and that direction later picks
            // debit or credit for the account entry.
            if (alisSatisTipi == clsNorveliaEnum.AlisSatisTipileri.ALIS.ToString())
            {
                faturaGirisCikis = "GIRIS";
            }
            else
            {
                faturaGirisCikis = "CIKIS";
            }

            faturaDovizCinsi = frmGiris.sirketDovizTipi;

            if (txtGenelToplam.Text != "")
            {
                satirToplamTutari = float.Parse(txtGenelToplam.Text);
            }

            // Looks up the exchange rate of the company's own currency. A rate of 0 is replaced by
            // 1, so the currency amount of a row then equals its local total.
            faturaDovizKuru = float.Parse(this.clsFaturaTek.dovizKuru(faturaDovizCinsi).ToString());

            if (faturaDovizKuru == 0)
                faturaDovizKuru = 1;

            SqlConnection fatConnection2 = new SqlConnection(frmGiris.connString);

            fatConnection2.Open();

            // The detail table name is put into the SQL text itself, while the key values go in as
            // parameters. The join with STOK drops any row whose stock code has no STOK record, so
            // such a row is neither recomputed nor rewritten.
            string fatSQLCommand2 = "SELECT S.STOKADI,SH.* FROM " + gelenTabloDetay + " SH,STOK S" +
            " WHERE SH.STOKKODU=S.STOKKODU AND SH.EVRAKSERI=@EVRAKSERI AND EVRAKSIRA=@EVRAKSIRA AND TIPI=@TIPI AND NORMALIADE=@NORMALIADE AND EVRAKTIPI=@EVRAKTIPI";

            SqlCommand fatCommand2 = new SqlCommand(fatSQLCommand2, fatConnection2);
            fatCommand2.Parameters.AddWithValue("@EVRAKSERI", txtEvrakSeri.Text ?? "");
            fatCommand2.Parameters.AddWithValue("@EVRAKSIRA", txtEvrakSira.Text ?? "");
            fatCommand2.Parameters.AddWithValue("@TIPI", alisSatisTipi ?? "");
            fatCommand2.Parameters.AddWithValue("@NORMALIADE", normalIade ?? "");
            fatCommand2.Parameters.AddWithValue("@EVRAKTIPI", evrakTipimiz ?? "");

            SqlDataReader fatReader2 = fatCommand2.ExecuteReader();

            while (fatReader2.Read())
            {
                // The row's own ID and its linked order-row ID are passed back to
                // evrakDetayKaydet, so each rewrite targets the row it was read from.
                string faturaBagliSatirId = fatReader2["BAGLISIPARISID"].ToString();
                faturaSatirId = fatReader2["ID"].ToString();
                faturaStokOzellik = "";
                faturaStokKodu = fatReader2["STOKKODU"].ToString();
                faturaStokAdi = fatReader2["STOKADI"].ToString();
                // A NULL in MIKTAR, FIYAT, KDVORANI or any ISKONTO column turns into an empty
                // string here, and float.Parse then throws.
                faturaMiktar = float.Parse(fatReader2["MIKTAR"].ToString());
                faturaBirimi = fatReader2["BIRIMKODU"].ToString();
                faturaFiyat = float.Parse(fatReader2["FIYAT"].ToString());
                faturaKDVOrani = float.Parse(fatReader2["KDVORANI"].ToString());
                // The line's unit price is FIYAT as read; no discount is applied to it.
                birimFiyat = float.Parse(fatReader2["FIYAT"].ToString());
                faturaISK1 = float.Parse(fatReader2["ISKONTO1"].ToString());
                faturaISK2 = float.Parse(fatReader2["ISKONTO2"].ToString());
                faturaISK3 = float.Parse(fatReader2["ISKONTO3"].ToString());
                faturaISK4 = float.Parse(fatReader2["ISKONTO4"].ToString());
                // The fifth discount rate is fixed at 0 for every row. Because of this, the
                // customer discount stage below always works out to 0.
                faturaISK5 = 0;
                faturasatirkdvsizTutar = float.Parse(fatReader2["ARATOPLAM"].ToString());
                faturaSatirAciklama = fatReader2["ACIKLAMA"].ToString();

                int stokVade = 0;
                float teslimMiktar = 0;
                string faturaMusteriKampanyaKodu;
                string faturaMusteriIskontoKodu;
                string kosulKodu;
                string teslimMiktarMetni;

                string stokVadeMetni;

                stokVadeMetni = "0";
                // The term value starts from the constant "0". It goes through the same
                // comma-to-dot replacement and helper calls as MIKTAR2 below, with "0" as the
                // fallback argument.
                stokVadeMetni = this.clsDiger.sayininTamKismi(stokVadeMetni.Replace(",", "."));

                stokVade = int.Parse(this.clsStok.degerBosIse(stokVadeMetni, "0"));

                faturaMusteriKampanyaKodu = "";
                faturaMusteriIskontoKodu = "";
                kosulKodu = "";
                teslimMiktarMetni = "";

                faturaMusteriKampanyaKodu = fatReader2["KAMPANYAKODU"].ToString();
                faturaMusteriIskontoKodu = fatReader2["ISKONTOKODU"].ToString();

                // MIKTAR2 has its commas turned into dots, then goes through sayininTamKismi and
                // degerBosIse with "0" as the fallback argument, and is parsed as the delivered
                // quantity.
                teslimMiktarMetni = fatReader2["MIKTAR2"].ToString();

                teslimMiktarMetni = this.clsDiger.sayininTamKismi(teslimMiktarMetni.Replace(",", "."));

                teslimMiktar = float.Parse(this.clsStok.degerBosIse(teslimMiktarMetni, "0"));

                // The per-row accumulators are zeroed here because satirIskontoToplan is added
                // onto itself below. Without the reset, discounts would carry over from the
                // previous row.
                satirIskontoIcinTutar = 0;
                satirIskontoIcinTutar2 = 0;
                satirIskontoIcinTutar3 = 0;
                satirIskontoIcinTutar4 = 0;
                satirIskontoToplan = 0;
                faturaMusteriIskontoToplami = 0;
                satirToplamIskonto = 0;

                // The pre-discount amount is always rebuilt from price times quantity, so the
                // ARATOPLAM value read earlier is replaced. For example, price 10 and quantity 5
                // give 50.
                faturasatirkdvsizTutar = faturaFiyat * faturaMiktar;

                // Each stage takes its rate from what is left after the earlier stages. With 50,
                // ISK1 10 and ISK2 10, stage one is 5 and stage two is (50 − 5) × 10 / 100 = 4.5.
                // Stages three and four are 0 when their rates are 0.
                satirIskontoIcinTutar = faturasatirkdvsizTutar * faturaISK1 / 100;
                satirIskontoIcinTutar2 = (faturasatirkdvsizTutar - satirIskontoIcinTutar) * faturaISK2 / 100;
                satirIskontoIcinTutar3 = (faturasatirkdvsizTutar - satirIskontoIcinTutar - satirIskontoIcinTutar2) * faturaISK3 / 100;
                satirIskontoIcinTutar4 = (faturasatirkdvsizTutar - satirIskontoIcinTutar - satirIskontoIcinTutar2 - satirIskontoIcinTutar3) * faturaISK4 / 100;

                satirIskontoToplan = satirIskontoToplan + satirIskontoIcinTutar + satirIskontoIcinTutar2 + satirIskontoIcinTutar3 + satirIskontoIcinTutar4;

                faturaMusteriIskontoToplami = (faturasatirkdvsizTutar - satirIskontoIcinTutar - satirIskontoIcinTutar2 - satirIskontoIcinTutar3 - satirIskontoIcinTutar4) * faturaISK5 / 100;

                // Adds the four stage amounts and the customer stage. In the example that is 9.5,
                // which leaves 40.5 before VAT.
                satirToplamIskonto = satirIskontoToplan + faturaMusteriIskontoToplami;

                faturasatirkdvsizTutar = faturasatirkdvsizTutar - satirToplamIskonto;

                if (faturaKDVOrani > 0)
                {
                    faturaBrutBedel = faturaBrutBedel + (birimFiyat * faturaMiktar) * (1 + (100 / faturaKDVOrani));
                }
                else
                {
                    faturaBrutBedel = faturaBrutBedel + (birimFiyat * faturaMiktar);
                }

                // VAT is charged on the discounted amount: 40.5 at 20 % gives 8.1. From here on
                // faturasatirkdvsizTutar holds the amount including VAT, 48.6.
                faturasatirkdvtutari = faturasatirkdvsizTutar * faturaKDVOrani / 100;
                faturasatirkdvsizTutar += faturasatirkdvtutari;

                if (faturaISK5 > 0)
                {
                    faturaMusteriIskontoToplami = faturaFiyat * faturaISK5 / 100;
                }

                // The gross amount is price times quantity without discounts, and the net amount
                // subtracts the total discount. In the example the net is 50 − 9.5 = 40.5 and the
                // line total is 40.5 + 8.1 = 48.6.
                satirBrutTutar = faturaFiyat * faturaMiktar;

                satirNetTutar = satirBrutTutar - satirToplamIskonto;

                satirToplamTutari = satirNetTutar + faturasatirkdvtutari;

                // The currency amount is the rate times the line total. With the fallback rate 1
                // it equals 48.6.
                satirDovizTutari = faturaDovizKuru * satirToplamTutari;

                satirGenelToplam = satirToplamTutari;

                // The key check runs once for each row read. With an empty series or number, every
                // row shows the warning and no row is written. If no rows were read, no warning
                // appears and the method still returns at the check after the loop.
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
                    hedefDepoKodu = "0";
                    muhasebeKodu = "";
                    anaStokKodu = faturaStokKodu;
                    iadeFiyat = 0;
                    yazdirmaSayisi = 0;

                    // SIRANO is taken from the stored row, so the line order of the document stays
                    // the same after the rewrite.
                    int siraNo = int.Parse(fatReader2["SIRANO"].ToString());

                    // The VAT-included flag is set from the global login setting and is never
                    // cleared inside the loop. If no rows are read it stays false, and the header
                    // then gets 0 for it.
                    if (frmGiris.kdvDahilmi == 1)
                    {
                        faturaMusteriKDVFlag = true;
                    }

                    ozelKod = gelenIskontoKodu;
                    string satirTipi = "STOK";
                    double birim2Miktar = Double.Parse(this.clsStok.degerBosIse("", "0"));

                    string birim2Kodu = "";

                    // Writes the row back with every recomputed amount, the order link fields, the
                    // linked order-row ID and the row's existing ID. Header-level flags such as
                    // faturalastimi and the document date go onto every row.
                    this.clsFaturaTek.evrakDetayKaydet(gelenTabloDetay, satirTipi, faturaSeri, faturaSira, faturaMusteriKodu, depoKodu, faturaKullanici, siraNo, satirToplamTutari, alisSatisTipi, faturaGirisCikis, faturaDovizCinsi, faturaDovizKuru, satirDovizTutari, iptal, faturaSatirId, faturaStokKodu, faturaStokAdi, faturaBirimi, faturaMiktar, faturaFiyat, birimFiyat, faturaISK1, faturaISK2, faturaISK3, faturaISK4, faturaISK5, tarihveSaat, faturaDateTime, satirIskontoIcinTutar, satirIskontoIcinTutar2, satirIskontoIcinTutar3, satirIskontoIcinTutar4, faturaMusteriIskontoToplami, faturasatirkdvtutari, satirToplamIskonto, satirNetTutar, faturaKDVOrani, siparisIliskiliSeri, siparisIliskiliSira, detayTarihi, evrakTipimiz, ozelKod, faturaMusteriKDVFlag, faturaFisNo, belgeTarihi, hedefDepoKodu, iadeFiyat, faturaSatirAciklama, muhasebeKodu, acik, satirAktarildi, faturalastimi, mamulmu, anaStokKodu, uretimKontrol, adsStokIptal, yazdirmaSayisi, normalIade, sevkMusteriKodu, subeKodu, projeKodu, stokVade, faturaMusteriKampanyaKodu, faturaMusteriIskontoKodu, kosulKodu, teslimMiktar, birim2Miktar, birim2Kodu, faturaBagliSatirId, "0");
                }
            }
            fatReader2.Close();
            fatConnection2.Close();

            // Stops before any header or account work when either key is empty. This matches the
            // loop, which wrote nothing in that case.
            if (txtEvrakSeri.Text == "" || txtEvrakSira.Text == "")
            {
                return;
            }

            float masterKdv1 = 0f, masterKdv2 = 0f, masterKdv3 = 0f, masterKdv4 = 0f, masterKdv5 = 0f;
            float masterKdv1Toplam = 0f, masterKdv2Toplam = 0f, masterKdv3Toplam = 0f, masterKdv4Toplam = 0f, masterKdv5Toplam = 0f;

            int faturaMusteriKDVFlag2 = 0;

            if (faturaMusteriKDVFlag == true)
            {
                faturaMusteriKDVFlag2 = 1;
            }

            // The line count computed from the detail table goes into the window title and into
            // the header as kalemAdedim.
            int kalemAdedim = this.clsFaturaTek.kalemAdedi(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade);

            this.Text = alisSatisTipi + " " + evrakTipimiz + " " + normalIade + " Kalem Adedi:" + kalemAdedim.ToString();

            SqlConnection fatConnection = new SqlConnection(frmGiris.connString);

            try
            {
                fatConnection.Open();

                // Looks up the header by number, purchase/sale type, normal/return flag and
                // document type, without the series column. Only the first returned row is read.
                // Any exception is caught, the connection is closed, and the save goes on with the
                // zero defaults.
                string fatSQLCommand = "SELECT * FROM " + gelenTabloMaster + " WHERE EVRAKSIRA=@EVRAKSIRA AND TIPI=@TIPI AND NORMALIADE=@NORMALIADE AND EVRAKTIPI=@EVRAKTIPI";

                SqlCommand fatCommand = new SqlCommand(fatSQLCommand, fatConnection);
                fatCommand.Parameters.AddWithValue("@EVRAKSIRA", txtEvrakSira.Text ?? "");
                fatCommand.Parameters.AddWithValue("@TIPI", alisSatisTipi ?? "");
                fatCommand.Parameters.AddWithValue("@NORMALIADE", normalIade ?? "");
                fatCommand.Parameters.AddWithValue("@EVRAKTIPI", evrakTipimiz ?? "");

                SqlDataReader fatReader = fatCommand.ExecuteReader();

                if (fatReader.Read())
                {
                    masterKdv1 = float.Parse(fatReader["KDV1"].ToString());
                    masterKdv1Toplam = float.Parse(fatReader["KDV1TOPLAM"].ToString());
                    masterKdv2 = float.Parse(fatReader["KDV2"].ToString());
                    masterKdv2Toplam = float.Parse(fatReader["KDV2TOPLAM"].ToString());
                    masterKdv3 = float.Parse(fatReader["KDV3"].ToString());
                    masterKdv3Toplam = float.Parse(fatReader["KDV3TOPLAM"].ToString());
                    masterKdv4 = float.Parse(fatReader["KDV4"].ToString());
                    masterKdv4Toplam = float.Parse(fatReader["KDV4TOPLAM"].ToString());
                    masterKdv5 = float.Parse(fatReader["KDV5"].ToString());
                    masterKdv5Toplam = float.Parse(fatReader["KDV5TOPLAM"].ToString());

                }

                fatReader.Close();
                fatConnection.Close();
            }
            catch
            {
                fatConnection.Close();
            }



            // Has to run before the screen totals are parsed below, because it is what writes
            // those text boxes from the freshly saved detail rows.
            faturaHesapToplamlariYeni();

            int adresNo = 0;

            int faturaGunSaat;
            adresNo = 0;

            // The picker value, trimmed to whole seconds, is turned into a timestamp by
            // clsFaturaTek and cast to int for the header.
            faturaGunSaat = (int)this.clsFaturaTek.TimeStamp(DateTime.Parse(String.Format("{0:yyyy-MM-dd}", dtTarih.Value) + " " + String.Format("{0:HH:mm:ss}", dtTarih.Value)));

            float genelIskonto1, genelIskonto2, genelIskonto3, genelIskonto1Toplami, genelIskonto2Toplami, genelIskonto3Toplami, genelIskontoUygulanmisAraToplam, genelKdv, sonFaturaToplam, faturaAltiIskontoToplam;
            genelIskonto1 = 0;
            // Only the first general discount is taken from the screen. An empty box makes
            // float.Parse throw. The second and third general discounts and their totals are
            // always stored as 0.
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
            genelIskontoUygulanmisAraToplam = 0;
            genelKdv = 0;
            sonFaturaToplam = 0;
            faturaAltiIskontoToplam = 0;

            // sonFaturaToplam is the final document total. It is also the amount posted to the customer
            // account below.
            genelIskontoUygulanmisAraToplam = float.Parse(txtGenelIskontoUygulanmisAraToplam.Text);
            // These boxes were filled with the "#,##0.00" format of the current culture. The
            // default float.Parse accepts thousands separators, so a value such as 1,234.50 reads
            // back as 1234.5 on the same culture.
            genelKdv = float.Parse(txtGenelKDV.Text);
            sonFaturaToplam = float.Parse(txtSonFaturaToplam.Text);
            faturaAltiIskontoToplam = float.Parse(txtFaturaAltiiskontoToplam.Text);

            if (evrakTipimiz == "FATURA")
            {
                siparisIliskiliSeri = siparisSerisi;
                siparisIliskiliSira = siparisSirasi;
            }
            else if (evrakTipimiz == "IRSALIYE")
            {
                siparisIliskiliSeri = siparisSerisi;
                siparisIliskiliSira = siparisSirasi;
            }
            else
            {
                siparisIliskiliSeri = "";
                siparisIliskiliSira = "0";
            }

            // Runs after the four screen totals have been captured, so the values passed to the
            // header are the ones faturaHesapToplamlariYeni just wrote.
            faturaAltiIskontolariHesapla("YUZDE");

            if (evrakTipimiz == clsNorveliaEnum.EvrakTipleri.FATURA.ToString())
            {
                // The header mixes totals recomputed from the saved detail rows with values taken
                // from the screen (the four totals read above, genelIskonto1 and genelIskonto1Toplami).
                this.clsFaturaTek.faturaMasterKaydet(gelenTabloMaster, gelenTabloDetay, faturaSeri, faturaSira, faturaMusteriKodu, alisSatisTipi, faturaFisNo, tarihveSaat, genelIskontoUygulanmisAraToplam, this.clsFaturaTek.araToplamHesapla(gelenTabloDetay, faturaMusteriKodu, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade), 0f, faturaAltiIskontoToplam, this.clsFaturaTek.urunIskontoToplami(gelenTabloDetay, faturaMusteriKodu, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade), genelKdv, this.clsFaturaTek.kdvToplamFatura(gelenTabloDetay, faturaMusteriKodu, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade), belgeTarihi, this.clsFaturaTek.iskontosuzAraToplamHesapla(gelenTabloDetay, faturaMusteriKodu, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade), 0f, sonFaturaToplam, this.clsFaturaTek.genelToplamFatura(gelenTabloDetay, faturaMusteriKodu, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade), this.clsFaturaTek.iskontosuzKdvToplami(gelenTabloDetay, faturaMusteriKodu, faturaSeri, faturaSira, evrakTipimiz, faturaMusteriKDVFlag2, normalIade, alisSatisTipi), this.clsFaturaTek.iskontosuzGenelToplam(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade), evrakAciklamasi, faturaDovizCinsi, faturaDovizKuru, this.clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade), aktarildi, iptal, this.kdvOrani1, this.kdvOrani2, this.kdvOrani3, this.kdvOrani4, this.kdvOrani5, this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani1), this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani2), this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani3), this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani4), this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani5), evrakTipimiz, faturaKullanici, ozelKod, depoKodu, hedefDepoKodu, normalIade, sevkMusteriKodu, adresNo, genelIskonto1, genelIskonto2, genelIskonto3, genelIskonto1Toplami, genelIskonto2Toplami, genelIskonto3Toplami, siparisIliskiliSeri, siparisIliskiliSira, kalemAdedim, faturaGunSaat, faturaDateTime, faturaMusteriKDVFlag2, lblOdemePlani.Text, faturalastimi, subeKodu, projeKodu, 0f, 0f);

                // Only for invoices: the saved header gets the source order's series and number in
                // its IRSALIYESERI and IRSALIYENO columns. The row is matched on series, number,
                // document type, purchase/sale type, normal/return flag and customer, with each
                // value passed through tirnakKacir.
                string updateSQL = "UPDATE " + gelenTabloMaster + " SET IRSALIYESERI='" + tirnakKacir(siparisSerisi) + "',IRSALIYENO='" + tirnakKacir(siparisSirasi) + "' WHERE EVRAKSERI='" + tirnakKacir(faturaSeri) + "' AND EVRAKSIRA='" + tirnakKacir(faturaSira) + "' AND EVRAKTIPI='" + tirnakKacir(evrakTipimiz) + "' AND TIPI='" + tirnakKacir(alisSatisTipi) + "' AND NORMALIADE='" + tirnakKacir(normalIade) + "' AND MUSTERIKODU='" + tirnakKacir(faturaMusteriKodu) + "'";

                Norvelia.clsFaturaTek.sqlCalistir(updateSQL, false);

                if (evrakTipimiz == "FATURA")
                {

                    // Writes a second header with the same totals into the table whose name has
                    // FATURA replaced by IRSALIYE. It still reads the same detail table and keeps
                    // the FATURA document type in its arguments. bagliEvrakKaydet then records the
                    // link between this document and its order.
                    this.clsFaturaTek.faturaMasterKaydet(gelenTabloMaster.Replace("FATURA", "IRSALIYE"), gelenTabloDetay, faturaSeri, faturaSira, faturaMusteriKodu, alisSatisTipi, faturaFisNo, tarihveSaat, genelIskontoUygulanmisAraToplam, this.clsFaturaTek.araToplamHesapla(gelenTabloDetay, faturaMusteriKodu, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade), 0f, faturaAltiIskontoToplam, this.clsFaturaTek.urunIskontoToplami(gelenTabloDetay, faturaMusteriKodu, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade), genelKdv, this.clsFaturaTek.kdvToplamFatura(gelenTabloDetay, faturaMusteriKodu, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade), belgeTarihi, this.clsFaturaTek.iskontosuzAraToplamHesapla(gelenTabloDetay, faturaMusteriKodu, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade), 0f, sonFaturaToplam, this.clsFaturaTek.genelToplamFatura(gelenTabloDetay, faturaMusteriKodu, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade), this.clsFaturaTek.iskontosuzKdvToplami(gelenTabloDetay, faturaMusteriKodu, faturaSeri, faturaSira, evrakTipimiz, faturaMusteriKDVFlag2, normalIade, alisSatisTipi), this.clsFaturaTek.iskontosuzGenelToplam(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade), evrakAciklamasi, faturaDovizCinsi, faturaDovizKuru, this.clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade), aktarildi, iptal, this.kdvOrani1, this.kdvOrani2, this.kdvOrani3, this.kdvOrani4, this.kdvOrani5, this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani1), this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani2), this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani3), this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani4), this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani5), evrakTipimiz, faturaKullanici, ozelKod, depoKodu, hedefDepoKodu, normalIade, sevkMusteriKodu, adresNo, genelIskonto1, genelIskonto2, genelIskonto3, genelIskonto1Toplami, genelIskonto2Toplami, genelIskonto3Toplami, siparisIliskiliSeri, siparisIliskiliSira, kalemAdedim, faturaGunSaat, faturaDateTime, faturaMusteriKDVFlag2, lblOdemePlani.Text, faturalastimi, subeKodu, projeKodu, 0f, 0f);

                    this.clsFaturaTek.bagliEvrakKaydet(faturaSeri, faturaSira, "IRSALIYE", siparisIliskiliSeri, siparisIliskiliSira, faturaMusteriKodu, evrakTipimiz, normalIade, 0f);
                }

            }
            else
            {
                // Document types other than invoices get only this one header, with no
                // delivery-note copy and no account entry.
                this.clsFaturaTek.faturaMasterKaydet(gelenTabloMaster, gelenTabloDetay, faturaSeri, faturaSira, faturaMusteriKodu, alisSatisTipi, faturaFisNo, tarihveSaat, genelIskontoUygulanmisAraToplam, this.clsFaturaTek.araToplamHesapla(gelenTabloDetay, faturaMusteriKodu, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade), 0f, faturaAltiIskontoToplam, this.clsFaturaTek.urunIskontoToplami(gelenTabloDetay, faturaMusteriKodu, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade), genelKdv, this.clsFaturaTek.kdvToplamFatura(gelenTabloDetay, faturaMusteriKodu, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade), belgeTarihi, this.clsFaturaTek.iskontosuzAraToplamHesapla(gelenTabloDetay, faturaMusteriKodu, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade), 0f, sonFaturaToplam, this.clsFaturaTek.genelToplamFatura(gelenTabloDetay, faturaMusteriKodu, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade), this.clsFaturaTek.iskontosuzKdvToplami(gelenTabloDetay, faturaMusteriKodu, faturaSeri, faturaSira, evrakTipimiz, faturaMusteriKDVFlag2, normalIade, alisSatisTipi), this.clsFaturaTek.iskontosuzGenelToplam(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade), evrakAciklamasi, faturaDovizCinsi, faturaDovizKuru, this.clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade), aktarildi, iptal, this.kdvOrani1, this.kdvOrani2, this.kdvOrani3, this.kdvOrani4, this.kdvOrani5, this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani1), this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani2), this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani3), this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani4), this.clsFaturaTek.faturaKDVToplamiOranaGore(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade, this.kdvOrani5), evrakTipimiz, faturaKullanici, ozelKod, depoKodu, hedefDepoKodu, normalIade, sevkMusteriKodu, adresNo, genelIskonto1, genelIskonto2, genelIskonto3, genelIskonto1Toplami, genelIskonto2Toplami, genelIskonto3Toplami, siparisIliskiliSeri, siparisIliskiliSira, kalemAdedim, faturaGunSaat, faturaDateTime, faturaMusteriKDVFlag2, lblOdemePlani.Text, faturalastimi, subeKodu, projeKodu, 0f, 0f);
            }



            DateTime vadeTarihi, vade;

            string faturaTipi, hareketTuru, aciklama2, kesideEden, banka, bankaSubesi, cekNo, kefil, krediKartNo, karsiRef;
            float borc, alacak, bakiye, cariMiktar;
            int portfoyNumarasi;

            faturaTipi = alisSatisTipi;
            hareketTuru = "";
            aciklama2 = "";
            kesideEden = "";
            banka = "";
            bankaSubesi = "";
            cekNo = "";
            kefil = "";
            krediKartNo = "";
            vadeTarihi = dtTarih.Value;
            vade = dtTarih.Value;
            borc = 0;
            alacak = 0;
            bakiye = 0;
            cariMiktar = 0;
            portfoyNumarasi = 0;
            karsiRef = "0";

            // Master tables whose name contains "2" post into CARIHAREKETLER2. All other master
            // tables post into CARIHAREKETLER.
            string cariHareketTablosu = "CARIHAREKETLER";
            if (gelenTabloMaster.IndexOf("2") == -1)
            {
                cariHareketTablosu = "CARIHAREKETLER";
            }
            else
            {
                cariHareketTablosu = "CARIHAREKETLER2";
            }

            // Only invoices produce an account entry. For any other document type the method ends
            // here with nothing posted.
            hareketTuru = clsNorveliaEnum.cariHareketTuru.A.ToString();
            if (evrakTipimiz == clsNorveliaEnum.EvrakTipleri.FATURA.ToString())
            {
                // Outbound (sale) invoices debit the customer with type B. All others credit with
                // type A. Both use sonFaturaToplam as the amount.
                if (faturaGirisCikis == "CIKIS")
                {
                    hareketTuru = clsNorveliaEnum.cariHareketTuru.B.ToString();
                    borc = sonFaturaToplam;
                    // For example, a sales invoice whose final total is 1,180.00 posts borc 1180
                    // and alacak 0. The balance, quantity and portfolio number are sent as 0,
                    // together with the currency total that dovizToplamHesapla computes from the
                    // detail rows.
                    this.clsCariHareket.cariHareketKaydet(cariHareketTablosu, faturaMusteriKodu, tarihveSaat, vadeTarihi, faturaFisNo, faturaTipi, borc, alacak, bakiye, hareketTuru, cariMiktar, faturaKullanici, faturaDovizCinsi, faturaDovizKuru, this.clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade), iptal, aktarildi, faturaSeri, faturaSira, aciklama2, "0", portfoyNumarasi, ozelKod, kesideEden, banka, bankaSubesi, cekNo, vade, kefil, krediKartNo, evrakTipimiz, "0", karsiRef, normalIade, 0f, 0f);
                }
                else
                {
                    hareketTuru = clsNorveliaEnum.cariHareketTuru.A.ToString();
                    alacak = sonFaturaToplam;
                    this.clsCariHareket.cariHareketKaydet(cariHareketTablosu, faturaMusteriKodu, tarihveSaat, vadeTarihi, faturaFisNo, faturaTipi, borc, alacak, bakiye, hareketTuru, cariMiktar, faturaKullanici, faturaDovizCinsi, faturaDovizKuru, this.clsFaturaTek.dovizToplamHesapla(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade), iptal, aktarildi, faturaSeri, faturaSira, aciklama2, "0", portfoyNumarasi, ozelKod, kesideEden, banka, bankaSubesi, cekNo, vade, kefil, krediKartNo, evrakTipimiz, "0", karsiRef, normalIade, 0f, 0f);
                }
            }
        }

        /// <summary>
        /// Fills the general discount boxes from the stored header of the current document, then
        /// calls faturaAltiIskontolariHesapla.
        /// </summary>
        private void genelIskontoEkran()
        {
            string evrakSeri = txtEvrakSeri.Text;
            string evrakSira = txtEvrakSira.Text;
            float genelIskonto1;

            genelIskonto1 = 0;
            // The non-short-circuit & makes both comparisons run. An empty box and "0" both leave
            // the value at 0 before the header is read.
            if (txtGIsk1.Text != "0" & txtGIsk1.Text != "")
            {
                genelIskonto1 = float.Parse(txtGIsk1.Text);
            }
            // The ISKONTO1 value stored in the header replaces whatever was parsed from the box.
            // The box is rewritten only when the stored rate is above 0, so for 0 the box keeps
            // its current text.
            genelIskonto1 = this.clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "ISKONTO1");
            if (genelIskonto1 > 0)
            {
                txtGIsk1.Text = String.Format("{0:#,##0.00}", genelIskonto1);
            }

            float genelIskonto2;

            genelIskonto2 = 0;
            genelIskonto2 = this.clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "ISKONTO2");

            float genelIskonto3;

            genelIskonto3 = 0;
            genelIskonto3 = this.clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "ISKONTO3");

            float genelIskonto1Toplami;

            genelIskonto1Toplami = 0;
            // The first general discount amount is always written to the screen, including 0,
            // formatted with two decimals and the current culture's group separator.
            genelIskonto1Toplami = this.clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "ISKONTO1TOPLAM");
            txtGIsk1Toplam.Text = String.Format("{0:#,##0.00}", genelIskonto1Toplami);


            float faturaGenelIskonto2;
            float faturaGenelIskontoMiktar2;

            faturaGenelIskonto2 = 0;
            faturaGenelIskontoMiktar2 = 0;

            faturaAltiIskontolariHesapla("YUZDE");
        }

        /// <summary>
        /// Rebuilds the totals shown on screen from the detail table and the stored header.
        /// evrakKaydet then parses these boxes and writes them into the header and the account
        /// entry.
        /// </summary>
        public void faturaHesapToplamlariYeni()
        {
            faturaAltiIskontolariHesapla("YUZDE");

            string faturaSeri = txtEvrakSeri.Text;
            string faturaSira = txtEvrakSira.Text;

            float iskonsuzAraToplam = 0;
            // The pre-discount subtotal and the line discount total are both read from the detail
            // rows matching the current keys. The subtotal after line discounts is their
            // difference.
            iskonsuzAraToplam = this.clsFaturaTek.iskontosuzAraToplam(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, normalIade, evrakTipimiz);

            float urunIskontoToplami = 0;
            urunIskontoToplami = this.clsFaturaTek.satirIskontosuToplami(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, normalIade, evrakTipimiz);

            float araToplam = iskonsuzAraToplam - urunIskontoToplami;

            float kdvToplam = this.clsFaturaTek.kdvToplami(gelenTabloDetay, faturaSeri, faturaSira, alisSatisTipi, normalIade, evrakTipimiz);

            // For example, a pre-discount subtotal of 1000 with 100 line discount gives 900, and
            // adding 180 VAT gives a grand total of 1080.
            float genelToplam = araToplam + kdvToplam;

            string faturaAdresID = this.clsFaturaTek.faturaMasterKolonDegerOkuString(gelenTabloMaster, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade, "ADRESNO");

            float KDV1Toplami = 0;
            KDV1Toplami = this.clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade, "KDV1TOPLAM");

            float KDV2Toplami = 0;
            KDV2Toplami = this.clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade, "KDV2TOPLAM");

            float KDV3Toplami = 0;
            KDV3Toplami = this.clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade, "KDV3TOPLAM");

            float KDV4Toplami = 0;
            KDV4Toplami = this.clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade, "KDV4TOPLAM");

            float KDV5Toplami = 0;
            KDV5Toplami = this.clsFaturaTek.faturaMasterKolonDegerOkuFloat(gelenTabloMaster, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade, "KDV5TOPLAM");

            float faturaAltiIskontoTutari = 0;
            // The document-level discount comes from the stored header, not from the boxes. A
            // discount of 80 turns the 1080 grand total into a final total of 1000.
            faturaAltiIskontoTutari = this.clsFaturaTek.faturaAltiiskontoToplam(gelenTabloMaster, faturaSeri, faturaSira, alisSatisTipi, evrakTipimiz, normalIade);

            float sonFaturaToplami = genelToplam - faturaAltiIskontoTutari;

            // Every box is written with "#,##0.00", so 1000 shows as 1,000.00 on a culture that
            // uses a comma for thousands. evrakKaydet reads txtGenelToplam,
            // txtFaturaAltiiskontoToplam and txtSonFaturaToplam back with float.Parse.
            txtiskontosuzAraToplam.Text = String.Format("{0:#,##0.00}", iskonsuzAraToplam);
            txtUruniskontoToplam.Text = String.Format("{0:#,##0.00}", urunIskontoToplami);
            txtAraToplam.Text = String.Format("{0:#,##0.00}", araToplam);
            txtKdvToplami.Text = String.Format("{0:#,##0.00}", kdvToplam);
            txtGenelToplam.Text = String.Format("{0:#,##0.00}", genelToplam);
            txtFaturaAltiiskontoToplam.Text = String.Format("{0:#,##0.00}", faturaAltiIskontoTutari);
            txtSonFaturaToplam.Text = String.Format("{0:#,##0.00}", sonFaturaToplami);
        }

        #endregion
    }
}
