/*
 * Reads the LOGO trade-system connection settings for the current company into a shared static
 * connection string, and brings the e-commerce schema up to date. logoTicariSistemBilgisiDoldur
 * queries the TICARISISTEM table through frmGiris.connStringNorvelia and, when a row matches,
 * stores a connection string built from that row in frmGiris.connStringTicariSistem.
 * eticaretGuncellemeleri is a series of independent schema steps, each behind a tabloVarmi,
 * kolonVarmi or sistemGuncellemeParametreOku check, and each statement is run through sqlCalistir.
 * The steps run in a fixed order from top to bottom.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace Norvelia
{
    internal partial class clsGuncelle
    {
        
        /// <summary>
        /// Looks up the LOGO row for frmGiris.dbSirket and sets frmGiris.connStringTicariSistem
        /// from it. If no row matches, or an exception is thrown before the assignment, the static
        /// field keeps whatever value it had before, and the caller gets no error.
        /// </summary>
        private void logoTicariSistemBilgisiDoldur()
        {
            // The connection is created outside the try so that the catch block can still reach it
            // and close it.
            SqlConnection connTicariSistem = new SqlConnection(frmGiris.connStringNorvelia);
            try
            {

                connTicariSistem.Open();
                string sqlCommandText = "SELECT * FROM TICARISISTEM WHERE SISTEM='LOGO' AND NORVELIASIRKETADI=@sirket";
                SqlCommand cmd = new SqlCommand(sqlCommandText, connTicariSistem);
                // The ?? swaps a null company name for an empty string, so the parameter always
                // carries a value.
                cmd.Parameters.AddWithValue("@sirket", frmGiris.dbSirket ?? "");
                SqlDataReader drr = cmd.ExecuteReader();
                // Only the first matching row is read. Any further LOGO rows for the same company
                // are ignored.
                if (drr.Read())
                {
                    string TSDBSirket = "LG_" + drr["SIRKETADI"].ToString() + "_";
                    string TSDBDonem = drr["CALISMADONEMI"].ToString() + "_";
                    string TSDBVeriTabani = TSDBSirket + TSDBDonem;
                    // The string is built from the SUNUCU, KULLANICIADI, SIFRE and VERITABANI
                    // columns in that order. For example, a row with server S, user U, password P
                    // and database D gives "server=S;uid=U;pwd=P;database=D".
                    string connStringBU = "server=" + drr["SUNUCU"].ToString() + ";uid=" + drr["KULLANICIADI"].ToString() + ";pwd=" + drr["SIFRE"].ToString() + ";database=" + drr["VERITABANI"].ToString();
                    frmGiris.connStringTicariSistem = connStringBU;                   
                }
                drr.Close();
                connTicariSistem.Close();
            }
            catch (Exception)
            {
                // Every exception is swallowed here. Close is safe to call even when Open itself
                // failed, because closing an already closed SqlConnection does not throw.
                connTicariSistem.Close();
            }
        }
        private void triggerGuncelle()
        {
        }
        /// <summary>
        /// Applies the e-commerce schema changes. Each block decides on its own whether to run from
        /// the result of its check, so one block being skipped does not stop the later ones.
        /// </summary>
        private void eticaretGuncellemeleri()
        {
            // All five statements in this block depend only on whether DILLER is reported as
            // missing. The KASAKODLARI and STOK column changes therefore run in the same pass that
            // creates DILLER, and they are not checked separately.
            if (!tabloVarmi("DILLER"))
            {
                // Both ALTER COLUMN statements change the column type to NTEXT and allow NULL
                // values.
                sqlCalistir("ALTER TABLE KASAKODLARI ALTER COLUMN ACIKLAMA NTEXT NULL", false);
                sqlCalistir("ALTER TABLE STOK ALTER COLUMN YAZICI NTEXT NULL", false);
                // DILLER gets an IDENTITY primary key, so the two INSERTs below leave out ID and
                // SQL Server numbers the rows itself.
                sqlCalistir("CREATE TABLE [dbo].[DILLER](\r\n\t" +
                "                [ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,\r\n\t" +
                "                [BASLIK] [nvarchar](255) NULL,\r\n\t" +
                "                [DIL] [nvarchar](50) NULL,\r\n\t" +
                "                [RESIM] [nvarchar](255) NULL,\r\n\t" +
                "                [META] [nvarchar](max) NULL\r\n" +
                "                    )", false);
                // The doubled backslashes in the C# literal put single backslash characters into
                // the stored META text. SQL Server string literals do not treat the backslash as
                // an escape, so these characters are stored as written.
                sqlCalistir("INSERT INTO DILLER (BASLIK,DIL,RESIM,META) VALUES ('Türkçe','Tr','Tr.jpg','<meta http-equiv=\\Content-Language\\ content=\\tr\\>')", false);
                sqlCalistir("INSERT INTO DILLER (BASLIK,DIL,RESIM,META) VALUES ('English','En','En.jpg','<meta http-equiv=\\Content-Language\\ content=\\text/html;charset=iso-8859-9\\>')", false);

            }

            // The check looks only at KATEGORILER. ALTKATEGORILER1 and ALTKATEGORILER2 receive
            // SIRANO in the same pass and are not checked on their own.
            if (!kolonVarmi("KATEGORILER", "SIRANO"))
            {
                // In SQL Server, a DEFAULT added on a nullable column applies only to rows
                // inserted later. Rows that already exist get NULL in SIRANO, not 0.
                sqlCalistir("ALTER TABLE KATEGORILER ADD SIRANO INT NULL DEFAULT(0)", false);
                sqlCalistir("ALTER TABLE ALTKATEGORILER1 ADD SIRANO INT NULL DEFAULT(0)", false);
                sqlCalistir("ALTER TABLE ALTKATEGORILER2 ADD SIRANO INT NULL DEFAULT(0)", false);

            }
            // As with SIRANO, only KATEGORILER is checked before all three category tables get the
            // URL column.
            if (!kolonVarmi("KATEGORILER", "URL"))
            {
                sqlCalistir("ALTER TABLE KATEGORILER ADD URL NVARCHAR (500) NULL", false);
                sqlCalistir("ALTER TABLE ALTKATEGORILER1 ADD URL NVARCHAR (500) NULL", false);
                sqlCalistir("ALTER TABLE ALTKATEGORILER2 ADD URL NVARCHAR (500) NULL", false);
            }
            // DILAYARLARI has one nvarchar column per text label, and its DIL column sits
            // alongside the one in DILLER. Two of the columns, IKMESAJUYEOL and IKMESAJIKAZ, are
            // nvarchar(max); all the others are limited to 50 characters.
            if (!tabloVarmi("DILAYARLARI"))
            {
                sqlCalistir("CREATE TABLE [dbo].[DILAYARLARI](\r\n\t" +
                "                        [ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,\r\n\t" +
                "                        [DIL] [nvarchar](50) NULL,\r\n\t" +
                "                        [FIRMAADI] [nvarchar](50) NULL,\r\n\t" +
                "                        [KAPAT] [nvarchar](50) NULL,\r\n\t" +
                "                        [TIKLAYIN] [nvarchar](50) NULL,\r\n\t" +
                "                        [DEVAMI] [nvarchar](50) NULL,\r\n\t" +
                "                        [DIGERRESIMLERICINTIKLAYINIZ] [nvarchar](50) NULL,\r\n\t" +
                "                        [HABERLER] [nvarchar](50) NULL,\r\n\t" +
                "                        [DUYURULAR] [nvarchar](50) NULL,\r\n\t" +
                "                        [SONEKLENENHABERLER] [nvarchar](50) NULL,\r\n\t" +
                "                        [TUMHABERLERILISTELE] [nvarchar](50) NULL,\r\n\t" +
                "                        [TUMHABERLISTESI] [nvarchar](50) NULL,\r\n\t" +
                "                        [BELGELERIMIZ] [nvarchar](50) NULL,\r\n\t" +
                "                        [SERTIFIKAYIGORMEKICINTIKLAYINIZ] [nvarchar](50) NULL,\r\n\t" +
                "                        [REFERANSLARIMIZ] [nvarchar](50) NULL,\r\n\t" +
                "                        [REFERANSBUL] [nvarchar](50) NULL,\r\n\t" +
                "                        [REFERANSLAR] [nvarchar](50) NULL,\r\n\t" +
                "                        [TAMAMINILISTELE] [nvarchar](50) NULL,\r\n\t" +
                "                        [FINANSDURUMU] [nvarchar](50) NULL,\r\n\t" +
                "                        [ABDDOLARI] [nvarchar](50) NULL,\r\n\t" +
                "                        [INGILIZSTERLINI] [nvarchar](50) NULL,\r\n\t" +
                "                        [EURO] [nvarchar](50) NULL,\r\n\t" +
                "                        [ALIS] [nvarchar](50) NULL,\r\n\t" +
                "                        [SATIS] [nvarchar](50) NULL,\r\n\t" +
                "                        [HAVADURUMU] [nvarchar](50) NULL,\r\n\t" +
                "                        [INSANKAYNAKLARI] [nvarchar](50) NULL,\r\n\t" +
                "                        [POZISYON] [nvarchar](50) NULL,\r\n\t" +
                "                        [SONBASVURU] [nvarchar](50) NULL,\r\n\t" +
                "                        [YAYINTARIHI] [nvarchar](50) NULL,\r\n\t" +
                "                        [IKMESAJUYEOL] [nvarchar](max) NULL,\r\n\t" +
                "                        [ILANREFERANSNO] [nvarchar](50) NULL,\r\n\t" +
                "                        [ILANTARIHI] [nvarchar](50) NULL,\r\n\t" +
                "                        [SONBASVURUTARIHI] [nvarchar](50) NULL,\r\n\t" +
                "                        [ALINACAKPERSONELSAYISI] [nvarchar](50) NULL,\r\n\t" +
                "                        [ONLINEBASVURU] [nvarchar](50) NULL,\r\n\t" +
                "                        [IKMESAJIKAZ] [nvarchar](max) NULL,\r\n\t" +
                "                        [BASVURUNUZAONYAZIEKLEYIN] [nvarchar](50) NULL,\r\n\t" +
                "                        [BASVURUYAPTIGINIZPOZISYON] [nvarchar](50) NULL,\r\n\t" +
                "                        [ONYAZINIZ] [nvarchar](50) NULL,\r\n\t" +
                "                        [CVNIZISECINIZ] [nvarchar](50) NULL,\r\n\t" +
                "                        [KARIYER] [nvarchar](50) NULL,\r\n\t" +
                "                        [TURKCECVOLUSTUR] [nvarchar](50) NULL,\r\n\t" +
                "                        [INGILIZCECVOLUSTUR] [nvarchar](50) NULL,\r\n\t" +
                "                        [ACIKISPOZSYONLARI] [nvarchar](50) NULL,\r\n\t" +
                "                        [BASVURULARIM] [nvarchar](50) NULL,\r\n\t" +
                "                        [BASVURUTARIHINIZ] [nvarchar](50) NULL,\r\n\t" +
                "                        [CEVAPTARIHI] [nvarchar](50) NULL,\r\n\t" +
                "                        [CEVAP] [nvarchar](50) NULL,\r\n\t" +
                "                        [BIZDEN] [nvarchar](50) NULL,\r\n"+
                "                            [URUNSECINIZ] [nvarchar](50) NULL,\r\n\t" +
                "                        [BULTEN] [nvarchar](50) NULL\r\n" +

                "                        )", false);


            }
            // This step is keyed on the REKLAMLAR entry read through sistemGuncellemeParametreOku,
            // with "0" passed as its second argument. The inner block runs only when that call
            // returns an empty string.
            if (sistemGuncellemeParametreOku("REKLAMLAR", "0") == "")
            {
                // The table is rebuilt only if it already exists. When REKLAMLAR is absent,
                // nothing is created here and no SISTEMGUNCELLEME row is written.
                if (tabloVarmi("REKLAMLAR"))
                {
                    // DROP TABLE deletes every existing advertisement row. The new layout is
                    // created straight after, with no data carried over.
                    sqlCalistir("DROP TABLE REKLAMLAR",false);
                    sqlCalistir("CREATE TABLE [dbo].[REKLAMLAR](\r\n\t" +
                    "                        [ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,\r\n\t" +
                    "                        [BASLIK] [nvarchar](max) NULL,\r\n\t" +
                    "                        [RESIM] [nvarchar](255) NULL,\r\n\t" +
                    "                        [FLASH] [nvarchar](255) NULL,\r\n\t" +
                    "                        [SONGUN] [int] NULL,\r\n\t" +
                    "                        [SONAY] [int] NULL,\r\n\t" +
                    "                        [SONYIL] [int] NULL,\r\n\t" +
                    "                        [AKTIF] [nvarchar](50) NULL,\r\n\t" +
                    "                        [URL] [nvarchar](255) NULL,\r\n\t" +
                    "                        [DIL] [nvarchar](50) NULL,\r\n\t" +
                    "                        [BOLUMID] [int] NULL,\r\n\t" +
                    "                        [WIDTH] [int] NULL,\r\n\t" +
                    "                        [HEIGHT] [int] NULL,\r\n\t" +
                    "                        [ACIKLAMA] [nvarchar](max) NULL,\r\n\t" +
                    "                        [SIRA] [nvarchar](50) NULL,\r\n\t" +
                    "                        [YERLESIM] [int] NULL,\r\n\t" +
                    "                        [ACIKLAMADUZEN] [int] NULL,\r\n\t" +
                    "                        [BASLIKDUZENI] [int] NULL,\r\n\t" +
                    "                        [UYEID] [int] NULL,\r\n\t" +
                    "                        [TARIFE] [int] NULL,\r\n\t" +
                    "                        [TARGET] [nvarchar](50) NULL,\r\n\t" +
                    "                        [ONBILGI] [nvarchar](50) NULL\r\n" +
                            
                    "                        )", false);
                    // The inserted row records this rebuild in SISTEMGUNCELLEME, with PARAMETREADI
                    // 'REKLAMLAR' and DEGER '0'. This is the same name the check above reads.
                    sqlCalistir("INSERT INTO SISTEMGUNCELLEME (PARAMETREADI,DEGER) VALUES ('REKLAMLAR','0')", false);

                }   
            }

            // Unlike DILLER, DILAYARLARI and REKLAMLAR, the ID column here has no IDENTITY and no
            // primary key. Any insert into DINAMIKWEB must therefore supply ID itself, and SQL
            // Server does not enforce that the values are unique.
            if (!tabloVarmi("DINAMIKWEB"))
            {
                // KOKID is a plain nullable int with no foreign key, so any link it holds to
                // another row is not enforced by the database. The numbered column groups (RESIMn,
                // ACIKLAMAn, URLn, DOSYAnURL and their ALT and DUZEN fields) each run from 1 to 3
                // and follow the same pattern.
                sqlCalistir("CREATE TABLE [dbo].[DINAMIKWEB](\r\n\t" +
                "                            [ID] [int] NOT NULL,\r\n\t" +
                "                            [KOKID] [int] NULL,\r\n\t" +
                "                            [RESIM1] [nvarchar](255) NULL,\r\n\t" +
                "                            [RESIM2] [nvarchar](255) NULL,\r\n\t" +
                "                            [RESIM3] [nvarchar](255) NULL,\r\n\t" +
                "                            [MENURESIM] [nvarchar](255) NULL,\r\n\t" +
                "                            [MENURESIMMO] [nvarchar](255) NULL,\r\n\t" +
                "                            [USTRESIM] [nvarchar](255) NULL,\r\n\t" +
                "                            [USTRESIMWIDTH] [nvarchar](50) NULL,\r\n\t" +
                "                            [USTRESIMHEIGHT] [nvarchar](50) NULL,\r\n\t" +
                "                            [ALTRESIM] [nvarchar](255) NULL,\r\n\t" +
                "                            [ALTRESIMWIDTH] [nvarchar](50) NULL,\r\n\t" +
                "                            [ALTRESIMHEIGHT] [nvarchar](50) NULL,\r\n\t" +
                "                            [BASLIKDUZENI] [int] NULL,\r\n\t" +
                "                            [BASLIK] [nvarchar](255) NULL,\r\n\t" +
                "                            [ANABASLIK] [nvarchar](50) NULL,\r\n\t" +
                "                            [AKTIF] [nvarchar](50) NULL,\r\n\t" +
                "                            [GORUNUR] [nvarchar](50) NULL,\r\n\t" +
                "                            [GUNCEL] [nvarchar](50) NULL,\r\n\t" +
                "                            [SIRA] [float] NULL,\r\n\t" +
                "                            [DIL] [nvarchar](50) NULL,\r\n\t" +
                "                            [URL] [nvarchar](255) NULL,\r\n\t" +
                "                            [SAYFA] [int] NULL,\r\n\t" +
                "                            [DETAYLIACIKLAMA] [nvarchar](max) NULL,\r\n\t" +
                "                            [ACIKLAMA1] [nvarchar](max) NULL,\r\n\t" +
                "                            [ACIKLAMA2] [nvarchar](max) NULL,\r\n\t" +
                "                            [ACIKLAMA3] [nvarchar](max) NULL,\r\n\t" +
                "                            [ACIKLAMA1DUZEN] [int] NULL,\r\n\t" +
                "                            [ACIKLAMA2DUZEN] [int] NULL,\r\n\t" +
                "                            [ACIKLAMA3DUZEN] [int] NULL,\r\n\t" +
                "                            [URL1] [nvarchar](255) NULL,\r\n\t" +
                "                            [URL2] [nvarchar](255) NULL,\r\n\t" +
                "                            [URL3] [nvarchar](255) NULL,\r\n\t" +
                "                            [RESIM1URL] [nvarchar](255) NULL,\r\n\t" +
                "                            [RESIM2URL] [nvarchar](255) NULL,\r\n\t" +
                "                            [RESIM3URL] [nvarchar](255) NULL,\r\n\t" +
                "                            [DOSYA1URL] [nvarchar](255) NULL,\r\n\t" +
                "                            [DOSYA2URL] [nvarchar](255) NULL,\r\n\t" +
                "                            [DOSYA3URL] [nvarchar](255) NULL,\r\n\t" +
                "                            [RESIM1ALT] [nvarchar](255) NULL,\r\n\t" +
                "                            [RESIM2ALT] [nvarchar](255) NULL,\r\n\t" +
                "                            [RESIM3ALT] [nvarchar](255) NULL,\r\n\t" +
                "                            [DOSYA1ALT] [nvarchar](255) NULL,\r\n\t" +
                "                            [DOSYA2ALT] [nvarchar](255) NULL,\r\n\t" +
                "                            [DOSYA3ALT] [nvarchar](255) NULL\r\n" +
                "                            )", false);
            }
        }


        
    }
}
