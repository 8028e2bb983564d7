using System;
using System.Windows.Forms;

namespace Norvelia
{
    partial class clsGuncelle
    {
        private bool guncellemeVarmiDegeri;

        /// <summary>
        /// Objeler
        /// </summary>
        clsMusteri clsMusteri = new clsMusteri();
        clsKasa clsKasa = new clsKasa();
        clsLogin clsLogin = new clsLogin();
        clsTicariSistem clsTicariSistem = new clsTicariSistem();
        clsDiger clsDiger = new clsDiger();

        private bool guncellemeVarmi
        {
            get
            {
                return guncellemeVarmiDegeri;
            }
            set
            {
                guncellemeVarmiDegeri = value;
            }
        }
        public clsGuncelle()
        {
            this.guncellemeVarmi = false;
        }


        /// <summary>
        /// Update işlemi yapan SQL tümcelerini çalıştırır
        /// </summary>
        public static void SQLCalistir(string sql, int mesajCiksinmi)
        {
            bool mesajCik = false;
            if (mesajCiksinmi == 1)
                mesajCik = true;

            string islemAdi = "GUNCELLEME";
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(sql, conn);
                command.ExecuteNonQuery();
                conn.Close();
                if (mesajCiksinmi == 1) {
                    MessageBox.Show("İşlem Yapıldı", "ONAY", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
                clsDiger.logKaydet(sql, islemAdi);
            }
            catch (System.Data.SqlClient.SqlException err)
            {
                conn.Close();
                clsDiger.sqlExceptionGoster(err, sql, islemAdi, "clsGuncelle", mesajCik);
            }
        }

        /// <summary>
        /// Sayıyı virgüllü biçime çevirir, virgülden sonraki kısmı verilen uzunlukla sınırlar
        /// </summary>
        public static string sayiCevir(string sayi, int uzunluk)
        {
            string deger = "0";
            string virgulden_sonrasi = "0";
            string eskiDegeriVer = "0";
            int sayiVirgulindex = sayi.IndexOf(",");
            int virgulden_sonrasi_len = 0;

            if (sayiVirgulindex != -1)
            {
                try
                {
                    sayi += "0000";
                    deger = float.Parse(sayi.Substring(0, sayiVirgulindex)).ToString();

                    //Virgülden sonraki verinin boyutunu alıyorum
                    virgulden_sonrasi_len = sayi.Length - deger.Length - 1;

                    //Girilen uzunluğu geçiyorsa o uzunlukta alıyoruz, yoksa kendi boyutunda alıyoruz
                    if (virgulden_sonrasi_len > uzunluk)
                    {
                        virgulden_sonrasi = sayi.Substring(sayiVirgulindex + 1, uzunluk);
                    }
                    else
                    {
                        virgulden_sonrasi = sayi.Substring(sayiVirgulindex + 1, virgulden_sonrasi_len);
                    }

                    eskiDegeriVer = deger + "," + virgulden_sonrasi;
                }
                catch
                {
                    eskiDegeriVer = "0,00";
                }

                return eskiDegeriVer;
            }
            else if (sayiVirgulindex == -1)
            {
                return sayi + ",00";
            }

            return sayi;
        }

        /// <summary>
        /// Kodun kullandığı, ancak hiçbir güncelleme bloğunun eklemediği kolonları ekler.
        /// </summary>
        public void kolonGuncelle()
        {
            string[] etiketKolonlari = { "ADRES", "ADRES2", "ADRESNO", "EVRAKSERI", "EVRAKSIRA", "IL", "ILCE", "KOLIMIKTAR", "LOTNO", "MIKTAR",
                "MUSTERIKODU", "SERINO", "SEVKMUSTERIKODU", "TARIH", "UNVAN", "YAZICI2", "YAZICI3" };
            foreach (string kolon in etiketKolonlari)
                kolonEkle("ETIKET_PARAMETRELERI", kolon, "NVARCHAR(50) NULL");
            foreach (string kolon in new string[] { "ADRESUZUNLUK", "MUSTERIKODUUZUNLUK", "SEVKMUSTERIKODUUZUNLUK", "UNVANUZUNLUK" })
                kolonEkle("ETIKET_PARAMETRELERI", kolon, "INT NULL");
            kolonEkle("ETIKET_PARAMETRELERI", "SEVKIYATETIKETISABLON", "NVARCHAR(200) NULL");
            kolonEkle("ETIKET_PARAMETRELERI", "URUNETIKETISERILISABLON", "NVARCHAR(200) NULL");
            kolonEkle("STOKHAR2", "BAGLISIPARISID", "INT NULL");
            kolonEkle("STOKHAR2", "NORMALIADE", "NVARCHAR(50) NULL");
            kolonEkle("UYELER", "KAYITTARIHI", "DATETIME NULL");
            kolonEkle("UYELER", "TIPI", "NVARCHAR(50) NULL");
            kolonEkle("PARAMETRELERIMIZ", "KDVLERYAZSIN", "NVARCHAR(10) NULL");
            kolonEkle("EVRAKBAGLAMA", "ODENENTUTAR", "FLOAT NULL");
            kolonEkle("ISEMIRLERI", "DEPOKODU", "NVARCHAR(50) NULL");
            if (!kolonVarmiNorvelia("TICARISISTEM", "NORVELIASIRKETADI"))
                sqlCalistirNorvelia("ALTER TABLE TICARISISTEM ADD NORVELIASIRKETADI NVARCHAR(50) NULL", false);
        }

        private void kolonEkle(string tabloAdi, string kolonAdi, string tipi)
        {
            if (!kolonVarmi(tabloAdi, kolonAdi))
                sqlCalistir("ALTER TABLE " + tabloAdi + " ADD " + kolonAdi + " " + tipi, false);
        }
    }
}
