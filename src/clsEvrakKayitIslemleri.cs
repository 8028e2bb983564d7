/*
 * Saves a document header from public fields the caller fills in beforehand, then posts its
 * account movements. evrakKaydet reads the tax rates stored on the first matching detail row and
 * calls faturaHesapToplamlariYeni to refresh a few totals. It then writes the master record
 * through clsFaturaTek, using values recomputed from the detail rows. Invoice-type documents may
 * also get a mirrored IRSALIYE master plus a link record, and one or two CARIHAREKETLER rows
 * through clsCariHareket. Every method works on the same instance fields, so one instance
 * describes one document for the length of a save.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
namespace Norvelia
{
    /// <summary>
    /// One instance holds one document's keys (evrakSeri, evrakSira, alisSatisTipi, evrakTipi,
    /// normalIade) and its totals, and these are used together as the lookup key in every
    /// clsFaturaTek call.
    /// </summary>
    class clsEvrakKayitIslemleri
    {
        clsFaturaTek clsFaturaTek = new clsFaturaTek();
        clsCariHareket clsCariHareket = new clsCariHareket();

        /// <summary>
        /// Enum names are compared as strings against the string fields below. For example,
        /// _evrakTipi.FATURA.ToString() gives "FATURA", which is matched against evrakTipi.
        /// </summary>
        public enum _detayTabloAdi : byte { STOKHAR, STOKHAR2, SIPARISDETAY, SIPARISDETAY2, TEKLIFDETAY, TEKLIFDETAY2 }
        public enum _evrakTipi : byte { TEKLIF, SIPARIS, IRSALIYE, FATURA, DEPOTRANSFER, TAHSILAT }
        public enum _girisCikisTipi : byte { GIRIS, CIKIS }
        public enum _masterTabloAdi : byte { FATURAMASTER, FATURAMASTER2, IRSALIYEMASTER, IRSALIYEMASTER2, SIPARISMASTER, SIPARISMASTER2, TEKLIFMASTER, TEKLIFMASTER2 }
        public enum _normalIade : byte { NORMAL, IADE }
        public enum _satirTipi : byte { STOK, URETIM }
        public enum _tipi : byte { ALIS, SATIS }


        /// <summary>
        /// Table names are concatenated straight into SQL text, so detayTabloAdi and masterTabloAdi
        /// must hold a real table name. Every other string is sent as a query parameter or passed
        /// through.
        /// </summary>
        public string detayTabloAdi = "", masterTabloAdi = "", stokSatirTipi = "", stokKodu = "", stokAdi = "", fisNo = "", evrakSeri = "",
            musteriKodu = "", birimKodu = "", depoKodu = "", hedefDepoKodu = "", plasiyerKodu = ""
            , alisSatisTipi = "", girisCikisTipi = "", aciklama = "", aciklamaMaster = "", irsaliyeEvrakSeri = "", dovizTipi = "", ozelKod = ""
            , anaStokKodu = "", evrakTipi = "", subeKodu = "",
            //0 = Normal 1=iade
            normalIade = "",
            //1 Peşin , 2 veresiye 
            odemeTipi = "",
            sevkMusteriKodu = "", kampanyaStokKodu = "", kampanyaBirimKodu = "", hareketOzelKodu = "", projeKodu = "", yetkiKodu = "", kod2 = ""
            , dovizKodu = "", kosulKodu = "";

        public string faturaid = "0";

        public string muhasebeKodu = "";

        /// <summary>
        /// evrakSira is kept as a string even though it is a sequence number, and it is passed to
        /// clsFaturaTek in that form.
        /// </summary>
        public string evrakSira = "0", irsaliyeEvrakSira = "0";
        /// <summary>
        /// kdvDahilmi becomes kdvdurum 1/0 and aktarildi becomes aktarimDurumu 1/0 in evrakKaydet.
        /// irsaliyeliFatura adds the second master write, but only for FATURA documents.
        /// </summary>
        public bool kdvDahilmi = false, acik = false, aktarildi = false, mamulmu = true, uretimKontrol = false, adsStokIptal = false, irsaliyeliFatura = false;
        public int siraNo = 0, iptal = 0, faturalastirildimi = 0, baglisSiparisID = 0, terminalID = 0, musteriAdresID = 0;

        /// <summary>
        /// dovizKuru starts at 1, and genelKontrolDogrumu also turns a 0 back into 1. A zero rate
        /// therefore never reaches the save calls if that check runs first.
        /// </summary>
        public float miktar = 0, teslimMiktar = 0, kampanyaMiktar = 0
            , fiyat = 0, birimFiyat = 0, dovizliFiyat = 0, iadeFiyat = 0, iskonto1 = 0, iskonto2 = 0, iskonto3 = 0, iskonto4 = 0, iskontoM = 0, kdvOrani = 0
            , dovizKuru = 1, genelToplam = 0, dovizTutari = 0;

        public float isk1Tutar = 0, isk2Tutar = 0, isk3Tutar = 0, isk4Tutar = 0, iskMTutar = 0, kdvTutar = 0, iskontoToplam = 0, araToplam = 0;
        /// <summary>
        /// GenelIskontoUygulanmisAraToplam, GenelKDV and SonFaturaToplam are never assigned in this
        /// class, so the caller must set them before evrakKaydet. SonFaturaToplam is the amount
        /// booked on the account movements.
        /// </summary>
        public float musteriIskontosu1 = 0, musteriIskontosu2 = 0, musteriIskontosu3 = 0, musteriIskontosu1Toplami = 0, musteriIskontosu2Toplami = 0, musteriIskontosu3Toplami = 0,
            GenelIskontoUygulanmisAraToplam = 0, GenelKDV = 0, SonFaturaToplam = 0, FaturaAltiiskontoToplam = 0, UrunIskontoToplami = 0;


        /// <summary>
        /// Both tevkifat values are overwritten in faturaHesapToplamlariYeni from the stored master
        /// row, so values set directly before evrakKaydet do not survive.
        /// </summary>
        public float tevkifatOrani = 0, tevkifatTutari = 0;

        /// <summary>
        /// An empty kasaOdemeTipi means no cash movement is posted for an invoice. Any non-empty
        /// value triggers the second account row.
        /// </summary>
        public string kasaOdemeTipi = "", kasiyerKasaKodu = "";

        /// <summary>
        /// tarih supplies the date part and saat the clock part of the timestamp. tarih is also
        /// used as the movement date and due date.
        /// </summary>
        public DateTime tarih, teslimTarihi, odemeTarihi, irsaliyeTarihi, saat;


        /// <summary>
        /// Normalizes two fields before saving: a dovizKuru of 0 becomes 1, and an empty depoKodu
        /// becomes "0". It returns true once both are adjusted.
        /// </summary>
        public bool genelKontrolDogrumu()
        {
            bool cevap = false;
            try
            {
                if (dovizKuru == 0) dovizKuru = 1;
                if (depoKodu == "") depoKodu = "0";
                cevap = true;

            }
            catch
            {
                cevap = false;
            }
            return cevap;

        }




        /// <summary>
        /// Returns true only when every step completes. Any exception shows its message in a
        /// MessageBox and returns false. Steps that already ran, such as a master write, stay in
        /// place.
        /// </summary>
        public bool evrakKaydet()
        {
            bool cevap = false;
            try
            {
                float KDV1 = 0, KDV2 = 0, KDV3 = 0, KDV4 = 0, KDV5 = 0, KDV1TOPLAM = 0, KDV2TOPLAM = 0, KDV3TOPLAM = 0, KDV4TOPLAM = 0, KDV5TOPLAM = 0;
                int kdvdurum = 0;

                if (kdvDahilmi == true)
                {
                    kdvdurum = 1;
                }


                // kalemadet is taken from the detail rows before anything is written, and it is
                // stored on the master record.
                int kalemadet = clsFaturaTek.kalemAdedi(detayTabloAdi, evrakSeri, evrakSira.ToString(), alisSatisTipi, evrakTipi, normalIade);

                // These rates are used only when no detail row matches or the read fails.
                // Otherwise each is replaced by the KDV1..KDV5 column of the first matching row.
                float kdv1 = 1, kdv2 = 8, kdv3 = 18, kdv4 = 20, kdv5 = 0;

                SqlConnection cn = new SqlConnection(frmGiris.connString);
                // A failure here is swallowed after closing the connection, so evrakKaydet
                // continues with the default rates instead of failing.
                try
                {
                    cn.Open();
                    // Only the first row returned is read. This assumes every detail row of one
                    // document carries the same five rate columns.
                    string sqs = "SELECT * FROM " + detayTabloAdi + " WHERE EVRAKSERI=@evrakSeri AND EVRAKSIRA=@evrakSira AND TIPI=@tipi AND NORMALIADE=@normalIade AND EVRAKTIPI=@evrakTipi";
                    SqlCommand komut_Select = new SqlCommand(sqs, cn);
                    komut_Select.Parameters.AddWithValue("@evrakSeri", evrakSeri ?? "");
                    komut_Select.Parameters.AddWithValue("@evrakSira", evrakSira ?? "");
                    komut_Select.Parameters.AddWithValue("@tipi", alisSatisTipi ?? "");
                    komut_Select.Parameters.AddWithValue("@normalIade", normalIade ?? "");
                    komut_Select.Parameters.AddWithValue("@evrakTipi", evrakTipi ?? "");
                    SqlDataReader okuyucu = komut_Select.ExecuteReader();

                    if (okuyucu.Read())
                    {

                        // float.Parse goes through ToString with the current culture. A DBNull
                        // value gives an empty string and throws, which drops to the catch, but
                        // only after any earlier rates in this block have already been replaced.
                        KDV1 = float.Parse(okuyucu["KDV1"].ToString());
                        KDV1TOPLAM = float.Parse(okuyucu["KDV1TOPLAM"].ToString());
                        kdv1 = KDV1;

                        KDV2 = float.Parse(okuyucu["KDV2"].ToString());
                        KDV2TOPLAM = float.Parse(okuyucu["KDV2TOPLAM"].ToString());
                        kdv2 = KDV2;

                        KDV3 = float.Parse(okuyucu["KDV3"].ToString());
                        KDV3TOPLAM = float.Parse(okuyucu["KDV3TOPLAM"].ToString());
                        kdv3 = KDV3;

                        KDV4 = float.Parse(okuyucu["KDV4"].ToString());
                        KDV4TOPLAM = float.Parse(okuyucu["KDV4TOPLAM"].ToString());
                        kdv4 = KDV4;

                        KDV5 = float.Parse(okuyucu["KDV5"].ToString());
                        KDV5TOPLAM = float.Parse(okuyucu["KDV5TOPLAM"].ToString());
                        kdv5 = KDV5;
                    }

                    okuyucu.Close();

                    cn.Close();
                }
                catch
                {
                    cn.Close();
                }
                // Runs after the rates are read and before the fields are copied into locals
                // below. That way UrunIskontoToplami, FaturaAltiiskontoToplam and the tevkifat
                // values passed to the saves reflect the current detail rows.
                faturaHesapToplamlariYeni();

                int adresId = this.musteriAdresID;

                // The date of tarih and the time of saat are formatted and joined as "yyyy-MM-dd
                // HH:mm:ss", parsed back into one DateTime, and passed to clsFaturaTek.TimeStamp.
                // The result is cast to int.
                int TimeStamp = (int)clsFaturaTek.TimeStamp(DateTime.Parse(string.Format("{0:yyyy-MM-dd}", tarih) + " " + string.Format("{0:HH:mm:ss}", saat)));

                float mIK1 = 0;
                mIK1 = musteriIskontosu1;
                float mIK2 = 0;
                mIK2 = musteriIskontosu2;
                float mIK3 = 0;
                mIK3 = musteriIskontosu3;
                float mIKT1 = 0;
                mIKT1 = musteriIskontosu1Toplami;
                float mIKT2 = 0;
                mIKT2 = musteriIskontosu2Toplami;
                float mIKT3 = 0;
                mIKT3 = musteriIskontosu3Toplami;

                float genelIskontoluAraToplam = 0;
                genelIskontoluAraToplam = GenelIskontoUygulanmisAraToplam;
                float genelKDVT = 0;
                genelKDVT = GenelKDV;
                float faturaGenelToplami = 0;
                faturaGenelToplami = SonFaturaToplam;
                float faturaAltIskontoToplam = 0;
                faturaAltIskontoToplam = FaturaAltiiskontoToplam;



                string evrakTipimiz = "";
                evrakTipimiz = evrakTipi;
                string detayTablosu = "";
                detayTablosu = detayTabloAdi;
                
                int aktarimDurumu = 0;
                if (aktarildi == true) aktarimDurumu = 1;


                // Only the exact string "FATURA" takes this branch. Every other document type goes
                // to the else branch, which makes a single master write.
                if (evrakTipi == _evrakTipi.FATURA.ToString())
                {
                   // Some totals come from fields set earlier, such as genelIskontoluAraToplam and
                   // faturaGenelToplami. Others are recomputed here from the detail table, and the
                   // five per-rate amounts are requested once for each of kdv1..kdv5.
                   clsFaturaTek.faturaMasterKaydet(masterTabloAdi, detayTabloAdi, evrakSeri, evrakSira, musteriKodu, alisSatisTipi, fisNo, tarih, genelIskontoluAraToplam, clsFaturaTek.araToplamHesapla(detayTablosu, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0,
                        faturaAltIskontoToplam,
                        clsFaturaTek.urunIskontoToplami(detayTablosu, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade),
                        genelKDVT,
                        clsFaturaTek.kdvToplamFatura(detayTablosu, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), odemeTarihi,
                        clsFaturaTek.iskontosuzAraToplamHesapla(detayTablosu, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0,
                        faturaGenelToplami,
                        clsFaturaTek.genelToplamFatura(detayTablosu, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), clsFaturaTek.iskontosuzKdvToplami(detayTablosu, musteriKodu, evrakSeri, evrakSira, evrakTipimiz, kdvdurum, normalIade, alisSatisTipi), clsFaturaTek.iskontosuzGenelToplam(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), aciklamaMaster, dovizTipi, dovizKuru,
                        clsFaturaTek.dovizToplamHesapla(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), aktarimDurumu, iptal, kdv1, kdv2, kdv3, kdv4, kdv5,
                        clsFaturaTek.faturaKDVToplamiOranaGore(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdv1),
                        clsFaturaTek.faturaKDVToplamiOranaGore(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdv2),
                        clsFaturaTek.faturaKDVToplamiOranaGore(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdv3),
                        clsFaturaTek.faturaKDVToplamiOranaGore(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdv4),
                        clsFaturaTek.faturaKDVToplamiOranaGore(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdv5),
                        evrakTipimiz, plasiyerKodu, ozelKod, depoKodu, hedefDepoKodu, normalIade, sevkMusteriKodu, adresId, mIK1, mIK2, mIK3, mIKT1, mIKT2, mIKT3,
                        irsaliyeEvrakSeri, irsaliyeEvrakSira, kalemadet, TimeStamp, teslimTarihi, kdvdurum, odemeTipi, faturalastirildimi, subeKodu, projeKodu, tevkifatOrani,tevkifatTutari);

                    // For an invoice with a dispatch, the same header and totals are written a
                    // second time under the master table name with "FATURA" replaced by
                    // "IRSALIYE". For example, FATURAMASTER2 becomes IRSALIYEMASTER2, but
                    // detayTabloAdi stays the same.
                    if (irsaliyeliFatura == true)
                    {
                        clsFaturaTek.faturaMasterKaydet(masterTabloAdi.Replace("FATURA", "IRSALIYE"), detayTabloAdi, evrakSeri, evrakSira, musteriKodu, alisSatisTipi, fisNo, tarih, genelIskontoluAraToplam, clsFaturaTek.araToplamHesapla(detayTablosu, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0,
                            faturaAltIskontoToplam,
                            clsFaturaTek.urunIskontoToplami(detayTablosu, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade),
                            genelKDVT,
                            clsFaturaTek.kdvToplamFatura(detayTablosu, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), odemeTarihi,
                            clsFaturaTek.iskontosuzAraToplamHesapla(detayTablosu, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0,
                            faturaGenelToplami,
                            clsFaturaTek.genelToplamFatura(detayTablosu, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), clsFaturaTek.iskontosuzKdvToplami(detayTablosu, musteriKodu, evrakSeri, evrakSira, evrakTipimiz, kdvdurum, normalIade, alisSatisTipi), clsFaturaTek.iskontosuzGenelToplam(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), aciklamaMaster, dovizTipi, dovizKuru,
                            clsFaturaTek.dovizToplamHesapla(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), aktarimDurumu, iptal, kdv1, kdv2, kdv3, kdv4, kdv5,
                            clsFaturaTek.faturaKDVToplamiOranaGore(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdv1),
                            clsFaturaTek.faturaKDVToplamiOranaGore(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdv2),
                            clsFaturaTek.faturaKDVToplamiOranaGore(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdv3),
                            clsFaturaTek.faturaKDVToplamiOranaGore(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdv4),
                            clsFaturaTek.faturaKDVToplamiOranaGore(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdv5),
                            evrakTipimiz, plasiyerKodu, ozelKod, depoKodu, hedefDepoKodu, normalIade, sevkMusteriKodu, adresId, mIK1, mIK2, mIK3, mIKT1, mIKT2, mIKT3,
                            irsaliyeEvrakSeri, irsaliyeEvrakSira, kalemadet, TimeStamp, teslimTarihi, kdvdurum, odemeTipi, faturalastirildimi, subeKodu, projeKodu, tevkifatOrani,tevkifatTutari);

                        // Links the invoice's series and sequence to irsaliyeEvrakSeri and
                        // irsaliyeEvrakSira under the IRSALIYE document type.
                        clsFaturaTek.bagliEvrakKaydet(evrakSeri, evrakSira, _evrakTipi.IRSALIYE.ToString(), irsaliyeEvrakSeri, irsaliyeEvrakSira.ToString(), musteriKodu, evrakTipimiz, normalIade, 0);
                    }
                }
                else
                {
                    // Same call as the invoice branch, used for every non-FATURA type, with no
                    // IRSALIYE copy and no link record.
                    clsFaturaTek.faturaMasterKaydet(masterTabloAdi, detayTabloAdi, evrakSeri, evrakSira, musteriKodu, alisSatisTipi, fisNo, tarih, genelIskontoluAraToplam, clsFaturaTek.araToplamHesapla(detayTablosu, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0,
                      faturaAltIskontoToplam,
                      clsFaturaTek.urunIskontoToplami(detayTablosu, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade),
                      genelKDVT,
                      clsFaturaTek.kdvToplamFatura(detayTablosu, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), odemeTarihi,
                      clsFaturaTek.iskontosuzAraToplamHesapla(detayTablosu, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), 0,
                      faturaGenelToplami,
                      clsFaturaTek.genelToplamFatura(detayTablosu, musteriKodu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), clsFaturaTek.iskontosuzKdvToplami(detayTablosu, musteriKodu, evrakSeri, evrakSira, evrakTipi, kdvdurum, normalIade, alisSatisTipi), clsFaturaTek.iskontosuzGenelToplam(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), aciklamaMaster, dovizTipi, dovizKuru,
                      clsFaturaTek.dovizToplamHesapla(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), aktarimDurumu, iptal, kdv1, kdv2, kdv3, kdv4, kdv5,
                      clsFaturaTek.faturaKDVToplamiOranaGore(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdv1),
                      clsFaturaTek.faturaKDVToplamiOranaGore(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdv2),
                      clsFaturaTek.faturaKDVToplamiOranaGore(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdv3),
                      clsFaturaTek.faturaKDVToplamiOranaGore(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdv4),
                      clsFaturaTek.faturaKDVToplamiOranaGore(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, kdv5),
                      evrakTipimiz, plasiyerKodu, ozelKod, depoKodu, hedefDepoKodu, normalIade, sevkMusteriKodu, adresId, mIK1, mIK2, mIK3, mIKT1, mIKT2, mIKT3,
                      irsaliyeEvrakSeri, irsaliyeEvrakSira, kalemadet, TimeStamp, teslimTarihi, kdvdurum, odemeTipi, faturalastirildimi, subeKodu, projeKodu, tevkifatOrani,tevkifatTutari);
                }

                //CARI MİKTAR
                string hareketAciklamasi = "", kesideEden="", aciklama2 = "", banka="", bankaSubesi="", cekNo="", kefil="", krediKartNo="", karsiRef="0";
                hareketAciklamasi = alisSatisTipi;

                string hareketTuru = "";
                DateTime vadeTarihi = tarih;
                DateTime vade = tarih;
                float borc = 0;
                float alacak = 0;
                float bakiye = 0;
                float hareketMiktari = 0;
                int portfoyNo = 0;

                string cariHareketTabloAdi = "CARIHAREKETLER";
                // The movements table follows the master table's suffix. Any "2" in the name, such
                // as FATURAMASTER2 or SIPARISMASTER2, selects CARIHAREKETLER2; a name without one,
                // such as FATURAMASTER, selects CARIHAREKETLER.
                if (masterTabloAdi.IndexOf("2") == -1)
                {
                    cariHareketTabloAdi = "CARIHAREKETLER";
                }
                else
                {
                    cariHareketTabloAdi = "CARIHAREKETLER2";
                }
                
                hareketTuru = clsNorveliaEnum.cariHareketTuru.A.ToString();
                // Account movements are posted only for invoices. Offers, orders and dispatches
                // save their master record and stop here apart from the log line.
                if (evrakTipimiz == clsNorveliaEnum.EvrakTipleri.FATURA.ToString())
                {
                    // Only the literal "CIKIS" books the total as borc with type B. Any other
                    // value, including an empty string, books it as alacak with type A.
                    if (girisCikisTipi == "CIKIS")
                    {
                        hareketTuru = clsNorveliaEnum.cariHareketTuru.B.ToString();
                        borc = faturaGenelToplami;
                        // The foreign-currency amount is recomputed from the detail rows here,
                        // while the cash movement below passes the dovizTutari field instead.
                        clsCariHareket.cariHareketKaydet(cariHareketTabloAdi, musteriKodu, tarih, vadeTarihi, fisNo, hareketAciklamasi, borc, alacak, bakiye, hareketTuru, hareketMiktari, plasiyerKodu, dovizTipi, dovizKuru, clsFaturaTek.dovizToplamHesapla(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), iptal, aktarimDurumu, evrakSeri, evrakSira, aciklama2, "0", portfoyNo, ozelKod, kesideEden, banka, bankaSubesi, cekNo, vade, kefil, krediKartNo, evrakTipimiz, "0", karsiRef, normalIade, tevkifatOrani, tevkifatTutari);
                    }
                    else
                    {
                        hareketTuru = clsNorveliaEnum.cariHareketTuru.A.ToString();
                        alacak = faturaGenelToplami;
                        clsCariHareket.cariHareketKaydet(cariHareketTabloAdi, musteriKodu, tarih, vadeTarihi, fisNo, hareketAciklamasi, borc, alacak, bakiye, hareketTuru, hareketMiktari, plasiyerKodu, dovizTipi, dovizKuru, clsFaturaTek.dovizToplamHesapla(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade), iptal, aktarimDurumu, evrakSeri, evrakSira, aciklama2, "0", portfoyNo, ozelKod, kesideEden, banka, bankaSubesi, cekNo, vade, kefil, krediKartNo, evrakTipimiz, "0", karsiRef, normalIade, tevkifatOrani, tevkifatTutari);
                    }
                }

                // A cash payment posts a second row on the opposite side of the first. For "GIRIS"
                // the invoice row was alacak, so this one is borc with type B. For anything else
                // the invoice row was borc, so this one is alacak with type A.
                if (evrakTipimiz == clsNorveliaEnum.EvrakTipleri.FATURA.ToString() && kasaOdemeTipi != "")
                {
                    string KASIYER_KASAKODU = kasiyerKasaKodu;
                    hareketTuru = clsNorveliaEnum.cariHareketTuru.A.ToString();
                    if (girisCikisTipi == "GIRIS")
                    {
                        hareketTuru = clsNorveliaEnum.cariHareketTuru.B.ToString();
                        borc = faturaGenelToplami;
                        // The unused side is passed as a literal 0 because borc or alacak may
                        // still hold the total from the invoice movement above. The row is tagged
                        // TAHSILAT and carries the cashier's till code in two positions.
                        clsCariHareket.cariHareketKaydet(cariHareketTabloAdi, musteriKodu, tarih, vadeTarihi, fisNo, kasaOdemeTipi, borc, 0, bakiye, hareketTuru, hareketMiktari, plasiyerKodu, dovizTipi, dovizKuru, dovizTutari, iptal, aktarimDurumu, evrakSeri, evrakSira, aciklama2, KASIYER_KASAKODU, portfoyNo, ozelKod, kesideEden, banka, bankaSubesi, cekNo, vade, kefil, krediKartNo, _evrakTipi.TAHSILAT.ToString(), KASIYER_KASAKODU, karsiRef, normalIade, tevkifatOrani, tevkifatTutari);
                    }
                    else
                    {
                        hareketTuru = clsNorveliaEnum.cariHareketTuru.A.ToString();
                        alacak = faturaGenelToplami;
                        clsCariHareket.cariHareketKaydet(cariHareketTabloAdi, musteriKodu, tarih, vadeTarihi, fisNo, kasaOdemeTipi, 0, alacak, bakiye, hareketTuru, hareketMiktari, plasiyerKodu, dovizTipi, dovizKuru, dovizTutari, iptal, aktarimDurumu, evrakSeri, evrakSira, aciklama2, KASIYER_KASAKODU, portfoyNo, ozelKod, kesideEden, banka, bankaSubesi, cekNo, vade, kefil, krediKartNo, _evrakTipi.TAHSILAT.ToString(), KASIYER_KASAKODU, karsiRef, normalIade, tevkifatOrani, tevkifatTutari);
                    }
                }
               
                // Writes a log line such as "A-15-FATURA-0 M001 . Kayıt Edildi.İptal Durumu:0",
                // built from series, sequence, type, normalIade, customer code and iptal.
                clsDiger.kayitKaydet(evrakSeri + "-" + evrakSira + "-" + evrakTipimiz + "-" + normalIade + " " + musteriKodu + " . Kayıt Edildi.İptal Durumu:" + iptal, evrakTipimiz);
                cevap = true;

            }
            catch (Exception ex)
            {
                cevap = false;
                MessageBox.Show(ex.Message);
            }

            return cevap;
        }


        /// <summary>
        /// Recomputes line totals from the detail table and reads stored values from the master
        /// row. It does this before evrakKaydet writes the master, so the master values are those
        /// already saved for this document. Only UrunIskontoToplami, FaturaAltiiskontoToplam,
        /// tevkifatOrani and tevkifatTutari are stored back on the instance.
        /// </summary>
        public void faturaHesapToplamlariYeni()
        {
            string detayTablosu = detayTabloAdi;
            string masterTablosu = masterTabloAdi;
            string evrakTipimiz = evrakTipi;
            float iskontosuzAraToplam = 0;
            float SATIRISKONTOSUTOPLAMI = 0;
            float aratoplam = 0;
            float KDVTOPLAM = 0;
            float FATURAGENELTOPLAMI = 0;
            float faturaAltiIskontoToplami = 0;
            float iskontoluGenelToplam = 0;

            iskontosuzAraToplam = clsFaturaTek.iskontosuzAraToplam(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, normalIade
                , evrakTipimiz);
            SATIRISKONTOSUTOPLAMI = clsFaturaTek.satirIskontosuToplami(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, normalIade
                , evrakTipimiz);

            // Subtotal is the undiscounted line sum minus line discounts. For example, 1000 - 150
            // = 850, and adding a tax total of 153 gives 1003.
            aratoplam = iskontosuzAraToplam - SATIRISKONTOSUTOPLAMI;

            KDVTOPLAM = clsFaturaTek.kdvToplami(detayTablosu, evrakSeri, evrakSira, alisSatisTipi, normalIade
                , evrakTipimiz);

            FATURAGENELTOPLAMI = aratoplam + KDVTOPLAM;

            string adresno = clsFaturaTek.faturaMasterKolonDegerOkuString(masterTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "ADRESNO");

            float KDV1TOPLAM = 0;
            KDV1TOPLAM = clsFaturaTek.faturaMasterKolonDegerOkuFloat(masterTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "KDV1TOPLAM");

            float KDV2TOPLAM = 0;
            KDV2TOPLAM = clsFaturaTek.faturaMasterKolonDegerOkuFloat(masterTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "KDV2TOPLAM");

            float KDV3TOPLAM = 0;
            KDV3TOPLAM = clsFaturaTek.faturaMasterKolonDegerOkuFloat(masterTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "KDV3TOPLAM");

            float KDV4TOPLAM = 0;
            KDV4TOPLAM = clsFaturaTek.faturaMasterKolonDegerOkuFloat(masterTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "KDV4TOPLAM");

            float KDV5TOPLAM = 0;
            KDV5TOPLAM = clsFaturaTek.faturaMasterKolonDegerOkuFloat(masterTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "KDV5TOPLAM");

            faturaAltiIskontoToplami = clsFaturaTek.faturaAltiiskontoToplam(masterTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade);
            // Below-invoice discount is taken off the grand total. For example, 1003 - 50 = 953.
            iskontoluGenelToplam = FATURAGENELTOPLAMI - faturaAltiIskontoToplami;


            // Rounds to two decimals by formatting with group separators and parsing back in the
            // same current culture. For example, 99.999 becomes "100.00" and then 100.
            iskontosuzAraToplam = float.Parse(string.Format("{0:#,##0.00}", iskontosuzAraToplam));
            this.UrunIskontoToplami = float.Parse(string.Format("{0:#,##0.00}", SATIRISKONTOSUTOPLAMI));
            FaturaAltiiskontoToplam = float.Parse(string.Format("{0:#,##0.00}", faturaAltiIskontoToplami));

            // Tevkifat values come from the stored master row, so a document with no master row
            // yet gets whatever faturaMasterKolonDegerOkuFloat returns for a missing row.
            tevkifatOrani = clsFaturaTek.faturaMasterKolonDegerOkuFloat(masterTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "TEVKIFATORANI");
            tevkifatTutari = clsFaturaTek.faturaMasterKolonDegerOkuFloat(masterTablosu, evrakSeri, evrakSira, alisSatisTipi, evrakTipimiz, normalIade, "TEVKIFATTUTARI");

        }


    }
}
