/*
 * Upgrades one company's database schema step by step, from the version stored for that company up
 * to 4007. veritabaniGuncelle reads the stored number once into mbtvers, then walks a fixed run of
 * if (mbtvers < N) blocks in ascending order. Each block runs DDL, backfills data or installs SQL
 * functions, procedures and triggers, writes N into SIRKETLER.VERSIYON for frmGiris.dbSirket, and
 * logs a line through guncellemeTablosunaYaz. Most statements go through sqlCalistir, while
 * SIRKETLER and a few other tables go through sqlCalistirNorvelia. An exception that escapes a
 * block ends the whole run in the outer catch, and tirnakKacir doubles quotes in most values
 * spliced into SQL text.
 */
using DevExpress.XtraEditors;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Localization;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting.BarCode;
using System.Drawing.Printing;

namespace Norvelia
{
    partial class clsGuncelle
    {
        /// <summary>
        /// Runs every pending upgrade block for the company named in frmGiris.dbSirket. Every block
        /// tests the same snapshot in mbtvers, so a database stored at 2205 skips every block up to
        /// "&lt; 2205" and then runs 2206, 2207 and everything after them in one call. Each block
        /// writes its own number right after its work. The stored version therefore climbs in the
        /// order the blocks finish, and the number left behind after a failure is that of the last
        /// block that reached its version write.
        /// </summary>
        public void veritabaniGuncelle()
        {
            // Everything sits inside this one try, including the program-version parse and the
            // version read. The first statement whose exception is not caught inside a block ends
            // the run and skips all later blocks. The catch at the bottom then shows a generic
            // warning, and nothing tells the user which block stopped.
            try
            {
                // Bootstraps the version column itself. VERSIYON has to exist in SIRKETLER before
                // the stored number can be read, so this check comes before versiyonOku. It uses
                // kolonVarmiNorvelia and sqlCalistirNorvelia, the same helper pair used for every
                // SIRKETLER write in this method.
                if (!kolonVarmiNorvelia("SIRKETLER", "VERSIYON"))
                {
                    // The column is nullable with a default of '0'. In SQL Server, adding a
                    // nullable column with a default fills only rows inserted later; existing rows
                    // stay NULL unless WITH VALUES is given. That is why the next statement sets
                    // '0' explicitly, though only for the current company's row.
                    sqlCalistirNorvelia("ALTER TABLE SIRKETLER ADD VERSIYON NVARCHAR(50) NULL DEFAULT('0')", false);
                    // Only the row whose SIRKETADI equals frmGiris.dbSirket is touched. Every
                    // version write below uses this same WHERE clause. tirnakKacir doubles any
                    // quote in the company name so that the literal stays closed.
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='0' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                }
                // Turns the running program's dotted version into an integer that can be compared
                // with the stored one: 2.2.08 becomes 2208. The digit count matters, because 2.2.8
                // would become 228 and compare as far older. A null or non-numeric value throws
                // here, before any block runs, and control lands in the outer catch.
                int scalVersiyon = int.Parse(frmGiris.programVersiyonu.Replace(".", ""));
                // mbtvers is never reassigned. Every block tests this starting value, not the
                // numbers written during the run. The 2.2.08 example above yields 2208; when
                // compared against that, a database stored at 2200 runs every block from "< 2201"
                // onward in this call.
                int mbtvers = versiyonOku(frmGiris.dbSirket);

                // The earliest block. For any database below 2132, the four bulk routines and the
                // e-commerce routine run in the listed order, then the trigger routine, and only
                // after all of them is 2132 recorded.
                if (mbtvers < 2132)
                {
                    // onemliEklemeler runs first in this block, ahead of the table, function,
                    // column and e-commerce changes and the trigger changes that follow it.
                    onemliEklemeler();

                    tabloGuncelle();
                    fonksiyonGuncelle();
                    kolonGuncelle();
                    eticaretGuncellemeleri();
                    triggerGuncelle();

                    // The version write comes after the block's work. A block whose statement
                    // throws out of this method therefore never records its number, and the stored
                    // value still points at the previous finished block.
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2132' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    // Shown only when the database started below 2132. The message says users were
                    // split by company, and the 2133 block continues that change by dropping the
                    // users' primary key.
                    MyMessageBox.ShowBoxOkCancel("Şu Andaki Güncelleme ile Kullanılar Şirketlere göre ayrıldı.", "Bilgi", 5);
                }


                if (mbtvers < 2133)
                {
                    // Drops PK_KULLANICILAR through sqlCalistirNorvelia, the helper used for
                    // SIRKETLER, not through the one used for company tables. The constraint name
                    // is fixed, so this only matches a key that carries exactly that name.
                    sqlCalistirNorvelia("ALTER TABLE KULLANICILAR DROP CONSTRAINT PK_KULLANICILAR", false);


                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2133' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    // Each block ends by passing a readable description and an area label to
                    // guncellemeTablosunaYaz. The labels are free text and do not always name the
                    // table that the block changed.
                    guncellemeTablosunaYaz("KULLANICILAR ŞİRKETLERE GÖRE AYRILDI", "NORVELIA KULLANICILAR");
                }



                if (mbtvers < 2134)
                {

                    // Derives the foreign-currency amount from whichever side of the entry is
                    // used. A credit row with ALACAK 100, BORC 0 and DOVIZKURU 2.5 gets
                    // DOVIZTUTARI 250. A row with both sides at zero matches both statements and
                    // ends at 0. A row with both sides non-zero matches neither and keeps its old
                    // value.
                    sqlCalistir("UPDATE CARIHAREKETLER SET DOVIZTUTARI=(ALACAK*DOVIZKURU) WHERE BORC=0", false);
                    sqlCalistir("UPDATE CARIHAREKETLER SET DOVIZTUTARI=(BORC*DOVIZKURU) WHERE ALACAK=0", false);
                    // The same two rules are applied to CARIHAREKETLER2, so both account-movement
                    // tables end up with one derivation of DOVIZTUTARI.
                    sqlCalistir("UPDATE CARIHAREKETLER2 SET DOVIZTUTARI=(ALACAK*DOVIZKURU) WHERE BORC=0", false);
                    sqlCalistir("UPDATE CARIHAREKETLER2 SET DOVIZTUTARI=(BORC*DOVIZKURU) WHERE ALACAK=0", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2134' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("CARIHAREKETLER DOVIZLI CALISMAYA GORE GUNCELLEMELER YAPILDI", "CARIHAREKETLER");
                }



                if (mbtvers < 2135)
                {
                    // KAPIDAODEME is added as nullable with no default. The UPDATE that follows is
                    // what gives every existing cargo firm a 0.
                    sqlCalistir("ALTER TABLE KARGOFIRMALARI ADD KAPIDAODEME INT NULL", false);
                    sqlCalistir("UPDATE KARGOFIRMALARI SET KAPIDAODEME=0", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2135' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("KARGOFIRMALARI KAPIDAODEME SECENEGI GUNCELLEMELER YAPILDI", "KARGOFIRMALARI");
                }
                if (mbtvers < 2136)
                {
                    // The template font columns go through sqlCalistirNorvelia, so SABLONMASTER is
                    // altered through the same helper as SIRKETLER rather than through
                    // sqlCalistir.
                    sqlCalistirNorvelia("ALTER TABLE SABLONMASTER ADD FONTADI NVARCHAR(100) NULL", false);
                    sqlCalistirNorvelia("ALTER TABLE SABLONMASTER ADD FONTBUYUKLUK FLOAT NULL", false);
                    // The UPDATE has no WHERE clause, so every template row is set to Courier New
                    // at size 9.
                    sqlCalistirNorvelia("UPDATE SABLONMASTER SET FONTADI='Courier New',FONTBUYUKLUK=9", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2136' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("SABLONMASTER A FONT SET EDILDI", "SABLONMASTER");
                }
                if (mbtvers < 2136)
                {
                    // Adds four online-transfer flags to each salesperson row as nullable bits.
                    // The UPDATE after them sets all four to 0 for every existing row, so existing
                    // salespeople start with every flag off rather than NULL.
                    sqlCalistir("ALTER TABLE PLASIYERLER ADD FATURAONLINE BIT NULL", false);
                    sqlCalistir("ALTER TABLE PLASIYERLER ADD SIPARISONLINE BIT NULL", false);
                    sqlCalistir("ALTER TABLE PLASIYERLER ADD TAHSILATONLINE BIT NULL", false);
                    sqlCalistir("ALTER TABLE PLASIYERLER ADD GPSONLINE BIT NULL", false);
                    sqlCalistir("UPDATE PLASIYERLER SET FATURAONLINE=0,SIPARISONLINE=0,TAHSILATONLINE=0,GPSONLINE=0", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2136' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("FATURA SIPARIS GPS PNLINE AKTARMA PARAMETRESI EKLENDI", "PLASIYERLER");
                }
                if (mbtvers < 2138)
                {
                    // Adds a cash-register file path and a branch code to KASAKODLARI. No backfill
                    // follows, so existing rows hold NULL in both columns.
                    sqlCalistir("ALTER TABLE KASAKODLARI ADD HUGINDOSYAYOLU NVARCHAR(500) NULL", false);
                    sqlCalistir("ALTER TABLE KASAKODLARI ADD SUBEKODU NVARCHAR(50) NULL", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2138' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("KASA KODLARINA SUBEKODU HUGINDOSYAYOLU", "KASAKODLARI");
                }
                if (mbtvers < 2139)
                {
                    // Widens the series columns to NVARCHAR(50) on both dispatch master tables.
                    // ALTER COLUMN keeps the existing values as long as they fit the new type.
                    sqlCalistir("ALTER TABLE IRSALIYEMASTER ALTER COLUMN IRSALIYESERI NVARCHAR (50) NULL", false);
                    sqlCalistir("ALTER TABLE IRSALIYEMASTER2 ALTER COLUMN IRSALIYESERI NVARCHAR (50) NULL", false);
                    // FISNO gets the same width for both the series and its starting series.
                    // Numbering records can then hold series values as long as those on the
                    // documents.
                    sqlCalistir("ALTER TABLE FISNO ALTER COLUMN EVRAKSERI NVARCHAR (50) NULL", false);
                    sqlCalistir("ALTER TABLE FISNO ALTER COLUMN EVRAKSERIBASLANGIC NVARCHAR (50) NULL", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2139' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("IRSALIYESERI BUYUTULDU", "IRSALIYEMASTER");
                }
                if (mbtvers < 2140)
                {
                    sqlCalistir("ALTER TABLE IRSALIYEMASTER ALTER COLUMN IRSALIYESERI NVARCHAR (50) NULL", false);
                    // MAGAZAKASALARI is keyed on KASAKODU rather than on the identity ID, so each
                    // register code can appear only once. A second insert with the same code is
                    // rejected by the server.
                    sqlCalistir("CREATE TABLE [dbo].[MAGAZAKASALARI](" +
                                "	[ID] [int] IDENTITY(1,1) NOT NULL," +
                                "	[KASAKODU] NVARCHAR(50) NOT NULL," +
                                "	[DEPOKODU] NVARCHAR(50) NULL," +
                                "	HUGINDOSYAYOLU NVARCHAR(500) NULL,PRIMARY KEY(KASAKODU))", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2140' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("MAGAZA KASALARI OLUSTURULDU", "MAGAZAKASALARI");
                }
                if (mbtvers < 2141)
                {
                    // Stock rows gain colour and size tracking switches and four classification
                    // codes. Only the two switches get a value (0 in the UPDATE below); the four
                    // codes stay NULL for existing items.
                    sqlCalistir("ALTER TABLE STOK ADD RENKTAKIP INT NULL", false);
                    sqlCalistir("ALTER TABLE STOK ADD BEDENTAKIP INT NULL", false);
                    sqlCalistir("ALTER TABLE STOK ADD RENKKODU NVARCHAR (50) NULL", false);
                    sqlCalistir("ALTER TABLE STOK ADD SEZONKODU NVARCHAR (50) NULL", false);
                    sqlCalistir("ALTER TABLE STOK ADD MODELKODU NVARCHAR (50) NULL", false);
                    sqlCalistir("ALTER TABLE STOK ADD BEDENKODU NVARCHAR (50) NULL", false);
                    // Both tracking switches start at 0 for every stock item. Step 2155 later
                    // compares RENKTAKIP with "1" as text to decide which items get colour
                    // translation rows.
                    sqlCalistir("UPDATE STOK SET RENKTAKIP=0,BEDENTAKIP=0", false);
                    // STOK_RENK_TANIMLARI is keyed on RENKKODU and holds up to twenty colour names
                    // per definition in RENK1 to RENK20. Twenty is the same count as the
                    // RENKADI/RENKMIKTAR pairs that the 2143 block adds to the movement tables.
                    sqlCalistir("CREATE TABLE [dbo].[STOK_RENK_TANIMLARI](" +
                                "	[ID] [int] IDENTITY(1,1) NOT NULL," +
                                "	[RENKKODU] NVARCHAR(50) NOT NULL," +
                                "	[RENKADI] NVARCHAR(50) NULL," +
                                "RENK1 NVARCHAR(50) NULL,"+
                                "RENK2 NVARCHAR(50) NULL,"+
                                "RENK3 NVARCHAR(50) NULL,"+
                                "RENK4 NVARCHAR(50) NULL,"+
                                "RENK5 NVARCHAR(50) NULL,"+
                                "RENK6 NVARCHAR(50) NULL,"+
                                "RENK7 NVARCHAR(50) NULL,"+
                                "RENK8 NVARCHAR(50) NULL,"+
                                "RENK9 NVARCHAR(50) NULL,"+
                                "RENK10 NVARCHAR(50) NULL,"+
                                "RENK11 NVARCHAR(50) NULL,"+
                                "RENK12 NVARCHAR(50) NULL,"+
                                "RENK13 NVARCHAR(50) NULL,"+
                                "RENK14 NVARCHAR(50) NULL,"+
                                "RENK15 NVARCHAR(50) NULL,"+
                                "RENK16 NVARCHAR(50) NULL,"+
                                "RENK17 NVARCHAR(50) NULL,"+
                                "RENK18 NVARCHAR(50) NULL,"+
                                "RENK19 NVARCHAR(50) NULL,"+
                                "RENK20 NVARCHAR(50) NULL ,PRIMARY KEY(RENKKODU))", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2141' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("STOK RENK TANIMLARI OLUSTURULDU", "STOK_RENK_TNIMLARI");
                }

                if (mbtvers < 2142)
                {

                    // DepolardakiMiktar is created only when fonksiyonVarmi reports that no
                    // function with that name exists. CREATE FUNCTION would be rejected by the
                    // server if one did.
                    if (!fonksiyonVarmi("DepolardakiMiktar"))
                    {
                        // DepolardakiMiktar(@stokkodu, @tarih) returns net stock up to @tarih
                        // across all depots. Each STOKHAR row is scaled by its unit's PAYDA/PAY
                        // and counted positive for GIRIS, negative for CIKIS and zero otherwise.
                        // Example: GIRIS 2 in a unit with PAYDA 12 and PAY 1 adds 24, and CIKIS 5
                        // with PAYDA 1 and PAY 1 subtracts 5, giving 19. Cancelled rows (IPTAL,
                        // ADSSTOKIPTAL) are excluded, the sum is cast to DECIMAL(10,2), and an
                        // empty sum returns 0.
                        sqlCalistir("CREATE FUNCTION [dbo].[DepolardakiMiktar]\r\n	                                (@stokkodu nvarchar(50), " +
                                        "                             @tarih datetime)\r\n" +
                                        "                                RETURNS float\r\n" +
                                        "                                AS\r\n" +
                                        "                                BEGIN\r\n" +
                                        "                                  DECLARE @VAL As Float\r\n" +
                                        "	                \r\n" +
                                        "                                  SELECT @VAL=CAST(SUM(CASE              \r\n" +
                                        "                                                        WHEN (STOKHAR.GIRISCIKISTIPI='GIRIS')   THEN STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY	        \r\n" +
                                        "                                                        WHEN (STOKHAR.GIRISCIKISTIPI='CIKIS')  THEN (-1) * STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n" +
                                        "                                                        ELSE 0\r\n" +
                                        "                                                        END\r\n" +
                                        "                                                    ) AS DECIMAL(10,2)) \r\n" +
                                        "                                FROM STOKHAR,BIRIMLER,BARKODLAR,STOK \r\n" +
                                        "                                WHERE \r\n" +
                                        "                                STOK.STOKKODU=@stokkodu AND\r\n" +
                                        "                                STOK.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
                                        "                                BARKODLAR.BIRIMADI=BIRIMLER.BIRIMKODU AND \r\n" +
                                        "                                BARKODLAR.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
                                        "                                BIRIMLER.BIRIMKODU=STOKHAR.BIRIMKODU AND \r\n" +
                                        "                                STOKHAR.TARIH>='01.01.1900' AND STOKHAR.TARIH<=@tarih \r\n" +
                                        "                                AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0)\r\n" +
                                        "                                AND STOK.STOKKODU=BIRIMLER.STOKKODU\r\n" +
                                        "\r\n" +
                                        "" +
                                        "                                  \r\n" +
                                        "                                  IF @VAL is NULL SET @VAL=0\r\n" +
                                        "                                  RETURN @VAL\r\n" +
                                        "                                END", false);

                        sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2142' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                        guncellemeTablosunaYaz("dbo.DepolardakiMiktar OLUSTURULDU", "DepolardakiMiktar");
                    }
                }
                if (mbtvers < 2143)
                {
                    // Warns the user before the long block. The loop below issues twenty rounds of
                    // twelve ALTER statements, 240 schema changes in all, each touching a movement
                    // table that may hold many rows.
                    MyMessageBox.ShowBoxOkCancel("Bu işlem biraz uzun sürecek. Lütfen güncelleme sırasında programı hiçbir şekilde kapatmayın.", "Bilgi", 5);
                    //renk beden tablolari

                    for (int x = 1; x <= 20; x++)
                    {

                        // For each x from 1 to 20, adds one RENKADIx text column and one
                        // RENKMIKTARx quantity column to STOKHAR, STOKHAR2, SIPARISDETAY,
                        // SIPARISDETAY2, SAYIM and TEKLIFDETAY. Every movement row can then carry
                        // twenty colour/quantity pairs matching RENK1 to RENK20. No backfill
                        // follows, so all of them start NULL.
                        sqlCalistir("ALTER TABLE STOKHAR ADD RENKADI" + x.ToString() + " NVARCHAR (50) NULL", false);
                        sqlCalistir("ALTER TABLE STOKHAR ADD RENKMIKTAR" + x.ToString() + " FLOAT NULL", false);
                        sqlCalistir("ALTER TABLE STOKHAR2 ADD RENKADI" + x.ToString() + " NVARCHAR (50) NULL", false);
                        sqlCalistir("ALTER TABLE STOKHAR2 ADD RENKMIKTAR" + x.ToString() + " FLOAT NULL", false);
                        sqlCalistir("ALTER TABLE SIPARISDETAY ADD RENKADI" + x.ToString() + " NVARCHAR (50) NULL", false);
                        sqlCalistir("ALTER TABLE SIPARISDETAY ADD RENKMIKTAR" + x.ToString() + " FLOAT NULL", false);
                        sqlCalistir("ALTER TABLE SIPARISDETAY2 ADD RENKADI" + x.ToString() + " NVARCHAR (50) NULL", false);
                        sqlCalistir("ALTER TABLE SIPARISDETAY2 ADD RENKMIKTAR" + x.ToString() + " FLOAT NULL", false);
                        sqlCalistir("ALTER TABLE SAYIM ADD RENKADI" + x.ToString() + " NVARCHAR (50) NULL", false);
                        sqlCalistir("ALTER TABLE SAYIM ADD RENKMIKTAR" + x.ToString() + " FLOAT NULL", false);
                        sqlCalistir("ALTER TABLE TEKLIFDETAY ADD RENKADI" + x.ToString() + " NVARCHAR (50) NULL", false);
                        sqlCalistir("ALTER TABLE TEKLIFDETAY ADD RENKMIKTAR" + x.ToString() + " FLOAT NULL", false);
                    }

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2143' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("STOK RENK TANIMLARI HAREKET TABLOLARINA OLUSTURULDU", "HAREKET TABLOLARI");
                }
                if (mbtvers < 2144)
                {
                    // Web-member columns for dealer, linked customer, admin link, order and
                    // request permissions, price visibility and two limits. None of them is
                    // backfilled, so existing UYELER rows hold NULL.
                    sqlCalistir("ALTER TABLE UYELER ADD Bayi NVARCHAR (50) NULL", false);
                    sqlCalistir("ALTER TABLE UYELER ADD BAGLIMUSTERIKODU NVARCHAR (50) NULL", false);
                    sqlCalistir("ALTER TABLE UYELER ADD ADMIN INT NULL", false);
                    sqlCalistir("ALTER TABLE UYELER ADD SIPARIS INT NULL", false);
                    sqlCalistir("ALTER TABLE UYELER ADD TALEP INT NULL", false);
                    sqlCalistir("ALTER TABLE UYELER ADD FIYATGOR INT NULL", false);
                    sqlCalistir("ALTER TABLE UYELER ADD SUBELIMIT FLOAT NULL", false);
                    sqlCalistir("ALTER TABLE UYELER ADD TALEPLIMIT FLOAT NULL", false);
                    sqlCalistir("ALTER TABLE UYELER ADD BAGLIADMINKODU NVARCHAR (50) NULL", false);
                    sqlCalistir("ALTER TABLE UYELER ADD SEVKADRESI NVARCHAR (50) NULL", false);
                    // The loop bounds give SEVKADRESI2 through SEVKADRESI20, nineteen columns.
                    // Together with the unsuffixed SEVKADRESI added just above, a member has
                    // twenty shipping-address slots, each NVARCHAR(50).
                    for (int x = 2; x < 21; x++)
                    {

                        sqlCalistir("ALTER TABLE UYELER ADD SEVKADRESI" + x.ToString() + " NVARCHAR (50) NULL", false);
                    }

                    // Customer addresses get their own LIMIT. The member limits SUBELIMIT and
                    // TALEPLIMIT above are separate columns on UYELER.
                    sqlCalistir("ALTER TABLE MUSTERIADRESLERI ADD LIMIT FLOAT NULL", false);

                    // The basket tables (Sepet, SepetNo) and the order tables (Siparis,
                    // Siparis_no) gain a request flag and a special code. SepetNo and Siparis_no
                    // also gain second description fields, and SepetNo gains an address number.
                    sqlCalistir("ALTER TABLE Sepet ADD SIPARISTALEP INT NULL", false);
                    sqlCalistir("ALTER TABLE Sepet ADD OZELKOD NVARCHAR (50) NULL", false);
                    sqlCalistir("ALTER TABLE SepetNo ADD ACIKLAMA NVARCHAR (500) NULL", false);
                    sqlCalistir("ALTER TABLE SepetNo ADD SIPARISTALEP INT NULL", false);
                    sqlCalistir("ALTER TABLE SepetNo ADD OZELKOD NVARCHAR (50) NULL", false);
                    sqlCalistir("ALTER TABLE SepetNo ADD ACIKLAMA2 NVARCHAR (500) NULL", false);
                    sqlCalistir("ALTER TABLE SepetNo ADD ADRESNO INT NULL", false);
                    sqlCalistir("ALTER TABLE Siparis ADD SIPARISTALEP INT NULL", false);
                    sqlCalistir("ALTER TABLE Siparis ADD OZELKOD NVARCHAR (50) NULL", false);
                    sqlCalistir("ALTER TABLE Siparis_no ADD SIPARISTALEP INT NULL", false);
                    sqlCalistir("ALTER TABLE Siparis_no ADD OZELKOD NVARCHAR (50) NULL", false);
                    sqlCalistir("ALTER TABLE Siparis_no ADD ACIKLAMA2 NVARCHAR (500) NULL", false);

                    // Site-wide settings in Genel: category order, a free-shipping amount, an
                    // instalment lower limit, five order-confirmation e-mail addresses, and four
                    // INT display or approval switches.
                    sqlCalistir("ALTER TABLE Genel ADD kategorilersira INT NULL", false);
                    sqlCalistir("ALTER TABLE Genel ADD KARGOBEDAVA FLOAT NULL", false);
                    sqlCalistir("ALTER TABLE Genel ADD taksitaltlimit FLOAT NULL", false);
                    sqlCalistir("ALTER TABLE Genel ADD SIPARISONAYEPOSTA1 NVARCHAR (500) NULL", false);
                    sqlCalistir("ALTER TABLE Genel ADD SIPARISONAYEPOSTA2 NVARCHAR (500) NULL", false);
                    sqlCalistir("ALTER TABLE Genel ADD SIPARISONAYEPOSTA3 NVARCHAR (500) NULL", false);
                    sqlCalistir("ALTER TABLE Genel ADD SIPARISONAYEPOSTA4 NVARCHAR (500) NULL", false);
                    sqlCalistir("ALTER TABLE Genel ADD SIPARISONAYEPOSTA5 NVARCHAR (500) NULL", false);
                    sqlCalistir("ALTER TABLE Genel ADD sepetDetayDepartman INT NULL", false);
                    sqlCalistir("ALTER TABLE Genel ADD sepetMasterDepartman INT NULL", false);
                    sqlCalistir("ALTER TABLE Genel ADD urunDetayGoster INT NULL", false);
                    sqlCalistir("ALTER TABLE Genel ADD siparisKalemOnaylama INT NULL", false);

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2144' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("INTERNET SİTESİ GUNCELLEMELERİ YAPILDI", "INTERNET TABLOLARI");
                }
                if (mbtvers < 2145)
                {
                    // TEVKIFATORANI and TEVKIFATTUTARI are added with DEFAULT(0) to the invoice,
                    // dispatch, order and quote master tables. A default on a new nullable column
                    // only fills later inserts, which is why the UPDATE statements after them set
                    // existing rows to 0.
                    sqlCalistir("ALTER TABLE FATURAMASTER ADD TEVKIFATORANI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE FATURAMASTER ADD TEVKIFATTUTARI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE FATURAMASTER2 ADD TEVKIFATORANI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE FATURAMASTER2 ADD TEVKIFATTUTARI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE IRSALIYEMASTER ADD TEVKIFATORANI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE IRSALIYEMASTER ADD TEVKIFATTUTARI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE IRSALIYEMASTER2 ADD TEVKIFATORANI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE IRSALIYEMASTER2 ADD TEVKIFATTUTARI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE SIPARISMASTER ADD TEVKIFATORANI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE SIPARISMASTER ADD TEVKIFATTUTARI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE SIPARISMASTER2 ADD TEVKIFATORANI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE SIPARISMASTER2 ADD TEVKIFATTUTARI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE TEKLIFMASTER ADD TEVKIFATORANI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE TEKLIFMASTER ADD TEVKIFATTUTARI FLOAT NULL DEFAULT(0)", false);
                    // The zero backfill covers both invoice tables, both order tables and
                    // TEKLIFMASTER. Each statement touches every row of its table.
                    sqlCalistir("UPDATE FATURAMASTER SET TEVKIFATORANI=0,TEVKIFATTUTARI=0", false);
                    sqlCalistir("UPDATE FATURAMASTER2 SET TEVKIFATORANI=0,TEVKIFATTUTARI=0", false);
                    sqlCalistir("UPDATE SIPARISMASTER SET TEVKIFATORANI=0,TEVKIFATTUTARI=0", false);
                    sqlCalistir("UPDATE SIPARISMASTER2 SET TEVKIFATORANI=0,TEVKIFATTUTARI=0", false);
                    sqlCalistir("UPDATE TEKLIFMASTER SET TEVKIFATORANI=0,TEVKIFATTUTARI=0", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2145' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("TEVKIFAT FATURASI EKLENDI", "MASTER TABLOLAR");
                }
                if (mbtvers < 2146)
                {
                    // Brings the same withholding columns to both account-movement tables. No
                    // UPDATE follows, so existing CARIHAREKETLER and CARIHAREKETLER2 rows hold
                    // NULL, and only later inserts that omit these columns get 0.
                    sqlCalistir("ALTER TABLE CARIHAREKETLER ADD TEVKIFATORANI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE CARIHAREKETLER ADD TEVKIFATTUTARI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE CARIHAREKETLER2 ADD TEVKIFATORANI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE CARIHAREKETLER2 ADD TEVKIFATTUTARI FLOAT NULL DEFAULT(0)", false);


                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2146' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("TEVKIFAT FATURASI EKLENDI CH", "MASTER TABLOLAR");
                }
                if (mbtvers < 2147)
                {
                    // Adds the withholding ratio column to IRSALIYEMASTER and the withholding
                    // amount column to IRSALIYEMASTER2.
                    sqlCalistir("ALTER TABLE IRSALIYEMASTER ADD TEVKIFATORANI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE IRSALIYEMASTER2 ADD TEVKIFATTUTARI FLOAT NULL DEFAULT(0)", false);

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2147' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("TEVKIFAT FATURASI EKLENDI IRSALIYE", "MASTER TABLOLAR");
                }

                if (mbtvers < 2148)
                {
                    // E-mail tracking on the masters. Every master table gains EPOSTAGONDERILDIMI
                    // with DEFAULT(0) and an unbounded EPOSTAACIKLAMA, and each pair is followed
                    // by an UPDATE to 0 and an empty string so that existing documents hold values
                    // rather than NULL.
                    sqlCalistir("ALTER TABLE FATURAMASTER ADD EPOSTAGONDERILDIMI INT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE FATURAMASTER2 ADD EPOSTAGONDERILDIMI INT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE FATURAMASTER ADD EPOSTAACIKLAMA NVARCHAR (MAX) NULL", false);
                    sqlCalistir("ALTER TABLE FATURAMASTER2 ADD EPOSTAACIKLAMA NVARCHAR (MAX) NULL", false);
                    sqlCalistir("UPDATE FATURAMASTER SET EPOSTAGONDERILDIMI=0,EPOSTAACIKLAMA=''", false);
                    sqlCalistir("UPDATE FATURAMASTER2 SET EPOSTAGONDERILDIMI=0,EPOSTAACIKLAMA=''", false);

                    sqlCalistir("ALTER TABLE IRSALIYEMASTER ADD EPOSTAGONDERILDIMI INT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE IRSALIYEMASTER2 ADD EPOSTAGONDERILDIMI INT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE IRSALIYEMASTER ADD EPOSTAACIKLAMA NVARCHAR (MAX) NULL", false);
                    sqlCalistir("ALTER TABLE IRSALIYEMASTER2 ADD EPOSTAACIKLAMA NVARCHAR (MAX) NULL", false);
                    sqlCalistir("UPDATE IRSALIYEMASTER SET EPOSTAGONDERILDIMI=0,EPOSTAACIKLAMA=''", false);
                    sqlCalistir("UPDATE IRSALIYEMASTER2 SET EPOSTAGONDERILDIMI=0,EPOSTAACIKLAMA=''", false);

                    sqlCalistir("ALTER TABLE SIPARISMASTER ADD EPOSTAGONDERILDIMI INT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE SIPARISMASTER2 ADD EPOSTAGONDERILDIMI INT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE SIPARISMASTER ADD EPOSTAACIKLAMA NVARCHAR (MAX) NULL", false);
                    sqlCalistir("ALTER TABLE SIPARISMASTER2 ADD EPOSTAACIKLAMA NVARCHAR (MAX) NULL", false);
                    sqlCalistir("UPDATE SIPARISMASTER SET EPOSTAGONDERILDIMI=0,EPOSTAACIKLAMA=''", false);
                    sqlCalistir("UPDATE SIPARISMASTER2 SET EPOSTAGONDERILDIMI=0,EPOSTAACIKLAMA=''", false);

                    sqlCalistir("ALTER TABLE TEKLIFMASTER ADD EPOSTAGONDERILDIMI INT NULL DEFAULT(0)", false);

                    sqlCalistir("ALTER TABLE TEKLIFMASTER ADD EPOSTAACIKLAMA NVARCHAR (MAX) NULL", false);

                    sqlCalistir("UPDATE TEKLIFMASTER SET EPOSTAGONDERILDIMI=0,EPOSTAACIKLAMA=''", false);

                    // The two account-movement tables get the same pair and the same backfill, so
                    // documents and account movements share one tracking layout.
                    sqlCalistir("ALTER TABLE CARIHAREKETLER ADD EPOSTAGONDERILDIMI INT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE CARIHAREKETLER2 ADD EPOSTAGONDERILDIMI INT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE CARIHAREKETLER ADD EPOSTAACIKLAMA NVARCHAR (MAX) NULL", false);
                    sqlCalistir("ALTER TABLE CARIHAREKETLER2 ADD EPOSTAACIKLAMA NVARCHAR (MAX) NULL", false);
                    sqlCalistir("UPDATE CARIHAREKETLER SET EPOSTAGONDERILDIMI=0,EPOSTAACIKLAMA=''", false);
                    sqlCalistir("UPDATE CARIHAREKETLER2 SET EPOSTAGONDERILDIMI=0,EPOSTAACIKLAMA=''", false);

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2148' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("EPOSTAGONDERILDIMI ALANI EKLENDI", "MASTER TABLOLAR");
                }
                if (mbtvers < 2149)
                {

                    // Changes SAYIM.FARK to FLOAT and issues the four withholding ADDs for both
                    // dispatch master tables.
                    sqlCalistir("ALTER TABLE SAYIM ALTER COLUMN FARK FLOAT NULL", false);
                    sqlCalistir("ALTER TABLE IRSALIYEMASTER ADD TEVKIFATORANI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE IRSALIYEMASTER ADD TEVKIFATTUTARI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE IRSALIYEMASTER2 ADD TEVKIFATORANI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE IRSALIYEMASTER2 ADD TEVKIFATTUTARI FLOAT NULL DEFAULT(0)", false);


                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2149' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("IRSALIYE TEVKIFAT TEKRAR EKLENDI", "MASTER TABLOLAR");
                }

                if (mbtvers < 2150)
                {
                    // EPOSTAGONDERIMLERI logs sends: recipient, sender, an optional code, a sent
                    // flag and a timestamp. Every column except KOD is NOT NULL, so each insert
                    // must supply them. The table has no primary key.
                    sqlCalistir("CREATE TABLE [dbo].[EPOSTAGONDERIMLERI]([ID] [int] IDENTITY(1,1) NOT NULL," +
                                                               "[EPOSTA] NVARCHAR(500) NOT NULL,"+ 
                                                                "[GONDERENEPOSTA] NVARCHAR(500) NOT NULL,"+
                                                                "[KOD] NVARCHAR(50) NULL,"+
                                                                "GONDERILDIMI INT NOT NULL,"+
                                                                "ZAMAN DATETIME NOT NULL)", false);
                    // EPOSTASABLONLARI stores template bodies keyed by SABLONKODU through a
                    // clustered primary key. Each code holds exactly one body, and ICERIK must not
                    // be NULL.
                    sqlCalistir("CREATE TABLE [dbo].[EPOSTASABLONLARI]([ID] [int] IDENTITY(1,1) NOT NULL,"+
                                                                        "[SABLONKODU] NVARCHAR(50) NOT NULL,"+
                                                                        "[ICERIK] NVARCHAR(MAX) NOT NULL, "+
                                                                        "CONSTRAINT [PK_SABLONKODU] PRIMARY KEY CLUSTERED ("+
                                                                        "	[SABLONKODU] ASC"+
                                                                        ")"+
                                                                        ") ON [PRIMARY]", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2150' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("EPOSTA GONDERIM TABLOSU", "EPOSTAGONDERIM");
                }

                if (mbtvers < 2151)
                {
                    // DOGRULANDI is set to 0 for every existing list entry, the same value the
                    // column default gives to later inserts.
                    sqlCalistir("ALTER TABLE EPOSTALISTESI ADD DOGRULANDI INT NULL DEFAULT(0)", false);
                    sqlCalistir("UPDATE EPOSTALISTESI SET DOGRULANDI=0", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2151' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("EPOSTA GONDERIM TABLOSU", "EPOSTAGONDERIM");
                }


                if (mbtvers < 2152)
                {
                    // Adds unbounded free-text description and full-name columns to EPOSTALISTESI.
                    // Both stay NULL until written.
                    sqlCalistir("ALTER TABLE EPOSTALISTESI ADD ACIKLAMA NVARCHAR(MAX) NULL", false);
                    sqlCalistir("ALTER TABLE EPOSTALISTESI ADD ADSOYAD NVARCHAR(MAX) NULL", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2152' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("EPOSTA LISTESI TABLOSU ACIKLAMA ADSOYAD", "EPOSTALISTESI");
                }

                if (mbtvers < 2153)
                {
                    // LISANSNUMARALARI holds licence records: terminal and server licence flags
                    // and numbers, maintenance end dates, dealer, IP, the commercial system and an
                    // active flag. It is keyed by the identity ID, so the same SIRKETKODU can
                    // appear on several rows.
                    sqlCalistir("CREATE TABLE [dbo].[LISANSNUMARALARI](\r\n"+
                    "	[ID] [int] IDENTITY(1,1) NOT NULL," +
                    "	[SIRKETKODU] NVARCHAR(50) NOT NULL ," +
                    "	[SIRKETADI] NVARCHAR(50) NULL ," +
                    "SEHIR NVARCHAR(50) NULL ," +
                    "TERMINALLISANSI INT NULL," +
                    "SERVERLISANSI INT NULL," +
                    "GUNCELLEMELISANSI NVARCHAR(50) NULL ," +
                    "SERVERLISANSNUMARASI NVARCHAR(100) NULL," +
                    "TERMINALLISANSNUMARASI NVARCHAR(50) NULL ," +
                    "BAKIMANLASMASI INT NULL ," +
                    "BAKIMSURESIBITISTARIHI DATETIME NULL ," +
                    "VERSIYONGUNCELLEMESURESIBITISTARIHI DATETIME NULL ," +
                    "BAYIKODU NVARCHAR(50) NULL ," +
                    "IPADRESI NVARCHAR(50) NULL ," +
                    "TICARISISTEM NVARCHAR(50) NULL ," +
                    "LOGOSATISANALIZ INT NULL," +
                    "AKTIF INT NULL," +
                    "PRIMARY KEY(ID)"+
                    "	)", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2153' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("[LISANSNUMARALARI] TABLOSU", "[LISANSNUMARALARI]");
                }

                if (mbtvers < 2154)
                {
                    // Adds four unbounded text columns to LISANS: who recorded the licence, the
                    // dealer code, the company and the IP address.
                    sqlCalistir("ALTER TABLE LISANS ADD KAYITYAPAN NVARCHAR(MAX) NULL", false);
                    sqlCalistir("ALTER TABLE LISANS ADD BAYIKODU NVARCHAR(MAX) NULL", false);
                    sqlCalistir("ALTER TABLE LISANS ADD SIRKET NVARCHAR(MAX) NULL", false);
                    sqlCalistir("ALTER TABLE LISANS ADD IPADRESI NVARCHAR(MAX) NULL", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2154' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("[LISANS] TABLOSU", "LISANS");
                }

                if (mbtvers < 2155)
                {
                    // DILKARSILIKLARI stores text per code and language. KODU is the owning code,
                    // KODU2 an optional sub-code, ACIKLAMA the text, DILKODU the language, and
                    // MODULKODU the source table. The copy below fills it with 'TR' rows taken
                    // from existing master data.
                    sqlCalistir("CREATE TABLE [dbo].[DILKARSILIKLARI](" +
                        "	[ID] [int] IDENTITY(1,1) NOT NULL," +
                        "	[KODU] [nvarchar](250) NULL," +
                        "	[KODU2] [nvarchar](250) NULL," +
                        "	[ACIKLAMA] [nvarchar](max) NULL," +
                        "	[DILKODU] [nvarchar](50) NULL," +
                        "	[MODULKODU] [nvarchar](50) NULL,"+
                        "PRIMARY KEY(ID))", false);



                    // Two connections are needed. conn keeps the STOK reader open for the whole
                    // loop, and a SqlConnection without multiple active result sets cannot run a
                    // second reader while one is open, so the colour lookup uses conn1.
                    SqlConnection conn = new SqlConnection(frmGiris.connString);
                    SqlConnection conn1 = new SqlConnection(frmGiris.connString);
                    try
                    {
                        conn.Open();
                        string query = "SELECT * FROM STOK";
                        SqlCommand cmd = new SqlCommand(query, conn);
                        // The STOK reader stays open while the loop body issues inserts. The
                        // inserts go through sqlCalistir, which is not handed conn.
                        SqlDataReader reader = cmd.ExecuteReader();
                        // One 'TR' row with MODULKODU 'STOK' is written for every stock item, with
                        // STOKKODU as KODU, an empty KODU2 and STOKADI as the text.
                        while (reader.Read())
                        {
                            // Both values pass through tirnakKacir, so a stock name containing a
                            // quote still yields a closed literal.
                            string sorgu = "INSERT INTO DILKARSILIKLARI (KODU,KODU2,ACIKLAMA,DILKODU,MODULKODU) VALUES ('" + tirnakKacir(reader["STOKKODU"].ToString()) + "','','" + tirnakKacir(reader["STOKADI"].ToString()) + "','TR','STOK')";
                            sqlCalistir(sorgu, false);


                            // Only items whose RENKTAKIP reads as the text "1" get colour rows. A
                            // DBNull value converts to an empty string and a 0 converts to "0", so
                            // both are skipped.
                            if (reader["RENKTAKIP"].ToString() == "1")
                            {
                                // conn1 is opened and closed once for each colour-tracked item,
                                // not once for the whole copy.
                                conn1.Open();
                                string sorgu13 = "SELECT * FROM STOK_RENK_TANIMLARI WHERE STOKKODU='" + tirnakKacir(reader["STOKKODU"].ToString()) + "'";
                                SqlCommand cmd13 = new SqlCommand(sorgu13, conn1);
                                SqlDataReader reader13 = cmd13.ExecuteReader();
                                // Only the first row returned for the item is used. Any further
                                // matching rows are never read.
                                if (reader13.Read())
                                {
                                    // x runs from 1 to 20, so twenty rows are written for the
                                    // item, one per RENKx column. The colour value serves as both
                                    // KODU2 and the text, and slots holding NULL are written as
                                    // empty strings.
                                    for (int x = 1; x < 21; x++)
                                    {
                                        string sorgu1 = "INSERT INTO DILKARSILIKLARI (KODU,KODU2,ACIKLAMA,DILKODU,MODULKODU) VALUES ('" + tirnakKacir(reader["STOKKODU"].ToString()) + "','" + tirnakKacir(reader13["RENK" + x.ToString()].ToString()) + "','" + tirnakKacir(reader13["RENK" + x.ToString()].ToString()) + "','TR','STOK_RENK_TANIMLARI')";
                                        sqlCalistir(sorgu1,false);
                                    }

                                }

                                // The colour reader and conn1 are closed before the outer loop
                                // moves on, so the next colour-tracked item can open conn1 again.
                                reader13.Close();
                                conn1.Close();
                            }


                        }
                        // The STOK reader must be closed before conn can run another command. The
                        // same close-then-reuse pattern repeats for every source table below.
                        reader.Close();
                        // Stock descriptions: STOKKODU becomes KODU and ACIKLAMA becomes the text,
                        // under module STOK_ACIKLAMALARI.
                        query = "SELECT STOKKODU,ACIKLAMA FROM STOK_ACIKLAMALARI";
                        SqlCommand cmd1 = new SqlCommand(query, conn);
                        SqlDataReader reader1 = cmd1.ExecuteReader();
                        while (reader1.Read())
                        {
                            string sorgu = "INSERT INTO DILKARSILIKLARI (KODU,KODU2,ACIKLAMA,DILKODU,MODULKODU) VALUES ('" + tirnakKacir(reader1["STOKKODU"].ToString()) + "','','" + tirnakKacir(reader1["ACIKLAMA"].ToString()) + "','TR','STOK_ACIKLAMALARI')";
                            sqlCalistir(sorgu, false);
                        }
                        reader1.Close();

                        // Units: the stock code is KODU, and BIRIMKODU is used as both KODU2 and
                        // the text, so each unit code starts as its own Turkish text.
                        query = "SELECT * FROM BIRIMLER";
                        SqlCommand cmd2 = new SqlCommand(query, conn);
                        SqlDataReader reader2 = cmd2.ExecuteReader();
                        while (reader2.Read())
                        {
                            string sorgu = "INSERT INTO DILKARSILIKLARI (KODU,KODU2,ACIKLAMA,DILKODU,MODULKODU) VALUES ('" + tirnakKacir(reader2["STOKKODU"].ToString()) + "','" + tirnakKacir(reader2["BIRIMKODU"].ToString()) + "','" + tirnakKacir(reader2["BIRIMKODU"].ToString()) + "','TR','BIRIMLER')";
                            sqlCalistir(sorgu, false);
                        }
                        reader2.Close();
                        // Cargo firms: KARGOFIRMAKODU is KODU and KARGOFIRMAADI the text, with no
                        // sub-code.
                        query = "SELECT * FROM KARGOFIRMALARI";
                        SqlCommand cmd3 = new SqlCommand(query, conn);
                        SqlDataReader reader3 = cmd3.ExecuteReader();
                        while (reader3.Read())
                        {
                            string sorgu = "INSERT INTO DILKARSILIKLARI (KODU,KODU2,ACIKLAMA,DILKODU,MODULKODU) VALUES ('" + tirnakKacir(reader3["KARGOFIRMAKODU"].ToString()) + "','','" + tirnakKacir(reader3["KARGOFIRMAADI"].ToString()) + "','TR','KARGOFIRMALARI')";
                            sqlCalistir(sorgu, false);
                        }
                        reader3.Close();

                        // Menu templates use MENUADI as both the code and the text.
                        query = "SELECT * FROM MENUSABLON";
                        SqlCommand cmd4 = new SqlCommand(query, conn);
                        SqlDataReader reader4 = cmd4.ExecuteReader();
                        while (reader4.Read())
                        {
                            string sorgu = "INSERT INTO DILKARSILIKLARI (KODU,KODU2,ACIKLAMA,DILKODU,MODULKODU) VALUES ('" + tirnakKacir(reader4["MENUADI"].ToString()) + "','','" + tirnakKacir(reader4["MENUADI"].ToString()) + "','TR','MENUSABLON')";
                            sqlCalistir(sorgu, false);
                        }
                        reader4.Close();

                        // Customers: MUSTERIKODU is KODU and UNVAN the text. Every customer row is
                        // copied.
                        query = "SELECT * FROM MUSTERI";
                        SqlCommand cmd5 = new SqlCommand(query, conn);
                        SqlDataReader reader5 = cmd5.ExecuteReader();
                        while (reader5.Read())
                        {
                            string sorgu = "INSERT INTO DILKARSILIKLARI (KODU,KODU2,ACIKLAMA,DILKODU,MODULKODU) VALUES ('" + tirnakKacir(reader5["MUSTERIKODU"].ToString()) + "','','" + tirnakKacir(reader5["UNVAN"].ToString()) + "','TR','MUSTERI')";
                            sqlCalistir(sorgu, false);
                        }
                        reader5.Close();

                        // Special codes: KOD is KODU and ACIKLAMA the text.
                        query = "SELECT * FROM OZELKODLAR";
                        SqlCommand cmd6 = new SqlCommand(query, conn);
                        SqlDataReader reader6 = cmd6.ExecuteReader();
                        while (reader6.Read())
                        {
                            string sorgu = "INSERT INTO DILKARSILIKLARI (KODU,KODU2,ACIKLAMA,DILKODU,MODULKODU) VALUES ('" + tirnakKacir(reader6["KOD"].ToString()) + "','','" + tirnakKacir(reader6["ACIKLAMA"].ToString()) + "','TR','OZELKODLAR')";
                            sqlCalistir(sorgu, false);
                        }
                        reader6.Close();

                        // Payment types: KODU is KODU and ADI the text.
                        query = "SELECT * FROM ODEMETIPLERI";
                        SqlCommand cmd7 = new SqlCommand(query, conn);
                        SqlDataReader reader7 = cmd7.ExecuteReader();
                        while (reader7.Read())
                        {
                            string sorgu = "INSERT INTO DILKARSILIKLARI (KODU,KODU2,ACIKLAMA,DILKODU,MODULKODU) VALUES ('" + tirnakKacir(reader7["KODU"].ToString()) + "','','" + tirnakKacir(reader7["ADI"].ToString()) + "','TR','ODEMETIPLERI')";
                            sqlCalistir(sorgu, false);
                        }
                        reader7.Close();

                        // Stock attributes: the stock code is KODU, the attribute name OZELLIK is
                        // KODU2, and its value DEGER is the text.
                        query = "SELECT * FROM STOK_OZELLIKLERI";
                        SqlCommand cmd8 = new SqlCommand(query, conn);
                        SqlDataReader reader8 = cmd8.ExecuteReader();
                        while (reader8.Read())
                        {
                            string sorgu = "INSERT INTO DILKARSILIKLARI (KODU,KODU2,ACIKLAMA,DILKODU,MODULKODU) VALUES ('" + tirnakKacir(reader8["STOKKODU"].ToString()) + "','"+tirnakKacir(reader8["OZELLIK"].ToString())+"','" + tirnakKacir(reader8["DEGER"].ToString()) + "','TR','STOK_OZELLIKLERI')";
                            sqlCalistir(sorgu, false);
                        }
                        reader8.Close();

                        // conn is closed only on the path where all nine passes finished.
                        conn.Close();
                    }
                    catch
                    {
                        // The catch only closes conn and swallows the exception. Execution still
                        // reaches the 2155 write below whether or not the copy completed.
                        conn.Close();
                    }

                    // 2155 is recorded on both the success path and the exception path of the copy
                    // above.
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2155' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("[DILKARSILIKLARI] TABLOSU", "DILKARSILIKLARI");
                }

                if (mbtvers < 2156)
                {
                    // STOKVADE is added with DEFAULT(0) to the stock table and to each detail
                    // table, and each ADD is paired with an UPDATE to 0. Existing rows therefore
                    // hold 0 rather than NULL.
                    sqlCalistir("ALTER TABLE STOK ADD STOKVADE INT NULL DEFAULT(0)", false);
                    sqlCalistir("UPDATE STOK SET STOKVADE=0", false);
                    sqlCalistir("ALTER TABLE STOKHAR ADD STOKVADE INT NULL DEFAULT(0)", false);
                    sqlCalistir("UPDATE STOKHAR SET STOKVADE=0", false);
                    sqlCalistir("ALTER TABLE STOKHAR2 ADD STOKVADE INT NULL DEFAULT(0)", false);
                    sqlCalistir("UPDATE STOKHAR2 SET STOKVADE=0", false);
                    sqlCalistir("ALTER TABLE SIPARISDETAY ADD STOKVADE INT NULL DEFAULT(0)", false);
                    sqlCalistir("UPDATE SIPARISDETAY SET STOKVADE=0", false);
                    sqlCalistir("ALTER TABLE SIPARISDETAY2 ADD STOKVADE INT NULL DEFAULT(0)", false);
                    sqlCalistir("UPDATE SIPARISDETAY2 SET STOKVADE=0", false);
                    sqlCalistir("ALTER TABLE TEKLIFDETAY ADD STOKVADE INT NULL DEFAULT(0)", false);
                    sqlCalistir("UPDATE TEKLIFDETAY SET STOKVADE=0", false);

                    sqlCalistir("ALTER TABLE KAMPANYALAR ADD KAMPANYAKODU NVARCHAR(50) NULL", false);
                    // Seeds the new text code from the numeric identity. A campaign with ID 7 gets
                    // KAMPANYAKODU '7', so every existing campaign, and in the same way every
                    // discount, has a distinct code that detail rows can reference.
                    sqlCalistir("UPDATE KAMPANYALAR SET KAMPANYAKODU=ID", false);
                    sqlCalistir("ALTER TABLE ISKONTOLAR ADD ISKONTOKODUTANIMI NVARCHAR(50) NULL", false);
                    sqlCalistir("UPDATE ISKONTOLAR SET ISKONTOKODUTANIMI=ID", false);
                    // Detail rows on every movement, order and quote table start with empty
                    // campaign and discount codes instead of NULL.
                    sqlCalistir("ALTER TABLE STOKHAR ADD KAMPANYAKODU NVARCHAR(50) NULL", false);
                    sqlCalistir("UPDATE STOKHAR SET KAMPANYAKODU=''", false);
                    sqlCalistir("ALTER TABLE STOKHAR2 ADD KAMPANYAKODU NVARCHAR(50) NULL", false);
                    sqlCalistir("UPDATE STOKHAR2 SET KAMPANYAKODU=''", false);
                    sqlCalistir("ALTER TABLE SIPARISDETAY ADD KAMPANYAKODU NVARCHAR(50) NULL", false);
                    sqlCalistir("UPDATE SIPARISDETAY SET KAMPANYAKODU=''", false);
                    sqlCalistir("ALTER TABLE SIPARISDETAY2 ADD KAMPANYAKODU NVARCHAR(50) NULL", false);
                    sqlCalistir("UPDATE SIPARISDETAY2 SET KAMPANYAKODU=''", false);
                    sqlCalistir("ALTER TABLE TEKLIFDETAY ADD KAMPANYAKODU NVARCHAR(50) NULL", false);
                    sqlCalistir("UPDATE TEKLIFDETAY SET KAMPANYAKODU=''", false);
                    sqlCalistir("ALTER TABLE STOKHAR ADD ISKONTOKODU NVARCHAR(50) NULL", false);
                    sqlCalistir("UPDATE STOKHAR SET ISKONTOKODU=''", false);
                    sqlCalistir("ALTER TABLE STOKHAR2 ADD ISKONTOKODU NVARCHAR(50) NULL", false);
                    sqlCalistir("UPDATE STOKHAR2 SET ISKONTOKODU=''", false);
                    sqlCalistir("ALTER TABLE SIPARISDETAY ADD ISKONTOKODU NVARCHAR(50) NULL", false);
                    sqlCalistir("UPDATE SIPARISDETAY SET ISKONTOKODU=''", false);
                    sqlCalistir("ALTER TABLE SIPARISDETAY2 ADD ISKONTOKODU NVARCHAR(50) NULL", false);
                    sqlCalistir("UPDATE SIPARISDETAY2 SET ISKONTOKODU=''", false);
                    sqlCalistir("ALTER TABLE TEKLIFDETAY ADD ISKONTOKODU NVARCHAR(50) NULL", false);
                    sqlCalistir("UPDATE TEKLIFDETAY SET ISKONTOKODU=''", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2156' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);

                    // This block writes four log entries. Two of them describe the campaign and
                    // discount codes, and two describe STOKVADE.
                    guncellemeTablosunaYaz("KAMPANYAKODU VE ISKONTOKODU DETAYTABLOLARINA EKLENEREK TAKIBI SAGLANDI", "KAMPANYALAR,ISKONTOLAR");
                    guncellemeTablosunaYaz("FARKLI KAMPANYALARDA YER ALAN STOKLARIN KARISMAMASI SAGLANDI", "KAMPANYALAR");
                    guncellemeTablosunaYaz("STOK TABLOSUNA STOKVADE KOLONU EKLENDI", "STOK");
                    // User-facing rule text: the STOKVADE value travels with the document, and one
                    // document may not hold products with different STOKVADE values.
                    guncellemeTablosunaYaz("STOKVADE ALANINA GIRECEGINIZ DEGER ILE MUSTERIDE FATURA YADA SIPARIS O EVRAK NUMARASI ILE ISLENECEKTIR. AYNI EVRAKTA FARKLI BIR STOKVADELI URUN OLAMAZ.", "STOK");
                }

                if (mbtvers < 2157)
                {
                    // CREATE FUNCTION is rejected when the name already exists, so the existing
                    // DepodakiMiktarZamanli is dropped before the new body is created.
                    sqlCalistir("DROP FUNCTION dbo.DepodakiMiktarZamanli", false);
                    // DepodakiMiktarZamanli(@stokkodu, @depo, @ilkZaman, @sonZaman) sums the same
                    // signed, unit-scaled quantities as DepolardakiMiktar but filters on seconds.
                    // ISNULL takes STOKHAR.ZAMAN or, when that is NULL, TARIH converted to seconds
                    // since the Unix epoch. DEPOKODU IN (@depo) with one parameter compares
                    // against the whole string as a single value. An empty result returns 0.
                    sqlCalistir("CREATE FUNCTION [dbo].[DepodakiMiktarZamanli] (@stokkodu nvarchar(50), @depo nvarchar (50), @ilkZaman int,@sonZaman int)\r\n                    RETURNS float\r\n                    AS\r\n                    BEGIN\r\n                      DECLARE @VAL As Float\r\n                      SELECT @VAL=CAST(SUM(\r\n                      CASE              \r\n\t                    WHEN (STOKHAR.GIRISCIKISTIPI='GIRIS')   THEN STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\t        \r\n                        WHEN (STOKHAR.GIRISCIKISTIPI='CIKIS')  THEN (-1) * STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n                        ELSE 0\r\n                      END\r\n                      ) AS DECIMAL(10,2)) \r\n                    FROM STOKHAR,BIRIMLER,BARKODLAR,STOK \r\n                    WHERE STOK.STOKKODU=@stokkodu AND STOK.STOKKODU=STOKHAR.STOKKODU AND BARKODLAR.BIRIMADI=BIRIMLER.BIRIMKODU AND BARKODLAR.STOKKODU=STOKHAR.STOKKODU AND BIRIMLER.BIRIMKODU=STOKHAR.BIRIMKODU AND STOK.STOKKODU=BIRIMLER.STOKKODU AND ISNULL(STOKHAR.ZAMAN,DATEDIFF(S,'1970-01-01',STOKHAR.TARIH)) BETWEEN @ilkZaman AND @sonZaman AND STOKHAR.DEPOKODU IN (@depo) AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0) IF @VAL is NULL SET @VAL=0 \r\n                    RETURN @VAL\r\n                    END", false);
                    // Backfills ZAMAN from TARIH where it is missing, counted in seconds since the
                    // Unix epoch: a TARIH exactly one day after the epoch gives 86400. Afterwards
                    // the ISNULL fallback above matters only for rows inserted later without
                    // ZAMAN.
                    sqlCalistir("UPDATE STOKHAR SET ZAMAN=DATEDIFF(S,'1970-01-01',STOKHAR.TARIH) WHERE ZAMAN IS NULL", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2157' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("DEPODAKIMIKTARZAMANLI FONKSIYONUNA NULL KONTROL EKLENDI", "DEPODAKIMIKTARZAMANLI");
                }
                if (mbtvers < 2158)
                {
                    // Adds an unbounded LOKASYONLAR text column to PLASIYERLER, left NULL for
                    // existing salespeople.
                    sqlCalistir("ALTER TABLE PLASIYERLER ADD LOKASYONLAR NVARCHAR(MAX) NULL", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2158' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("[PLASIYERLER] TABLOSUNA LOKASYONLAR EKLENDI", "PLASIYERLER");
                }

                if (mbtvers < 2159)
                {

                    // Drops one named index from each of the four "1" movement tables. The
                    // table.index form of DROP INDEX needs these exact index names on those
                    // tables.
                    sqlCalistir("DROP INDEX  CARIHAREKETLER.IX_CARIHAREKETLER", false);
                    sqlCalistir("DROP INDEX STOKHAR.IX_STOKHAR", false);
                    sqlCalistir("DROP INDEX SIPARISDETAY.IX_SIPARISDETAY", false);
                    sqlCalistir("DROP INDEX TEKLIFDETAY.IX_TEKLIFDETAY", false);

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2159' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("1 NOLU HAREKET TABLOLARINA INDEXLER REVIZE EDILDI","HAREKET TABLOLARI");
                }


                if (mbtvers < 2160)
                {
                    // Mixed-parcel rows gain a list price and a discount rate. Both stay NULL
                    // until written.
                    sqlCalistir("ALTER TABLE KARMAKOLI ADD LISTEFIYATI FLOAT NULL", false);
                    sqlCalistir("ALTER TABLE KARMAKOLI ADD ISKONTOORANI FLOAT NULL", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2160' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("KARMAKOLI LISTEFIYAT VE ISKONTO EKLENDI", "KARMAKOLI TABLOLARI");
                } 

                if (mbtvers < 2161)
                {
                    // Each of the five colour/size movement tables gets DEPOKODU, the column that
                    // every per-depot function created below filters on.
                    sqlCalistir("ALTER TABLE STOKHAR_BEDEN_HAREKETLERI ADD DEPOKODU NVARCHAR(50) NULL", false);
                    sqlCalistir("ALTER TABLE STOKHAR2_BEDEN_HAREKETLERI ADD DEPOKODU NVARCHAR(50) NULL", false);
                    sqlCalistir("ALTER TABLE SIPARISDETAY_BEDEN_HAREKETLERI ADD DEPOKODU NVARCHAR(50) NULL", false);
                    sqlCalistir("ALTER TABLE SIPARISDETAY2_BEDEN_HAREKETLERI ADD DEPOKODU NVARCHAR(50) NULL", false);
                    sqlCalistir("ALTER TABLE TEKLIFDETAY_BEDEN_HAREKETLERI ADD DEPOKODU NVARCHAR(50) NULL", false);
                    // DepodakiRenkMiktari(@stokkodu, @renkKodu, @depoKodu) applies the signed
                    // GIRIS/CIKIS sum with PAYDA/PAY scaling to STOKHAR_BEDEN_HAREKETLERI rows of
                    // one colour in one depot. Unlike DepolardakiMiktar it has no date bound and
                    // no cancellation filter, so every matching row counts. With no rows it
                    // returns 0.
                    sqlCalistir("CREATE FUNCTION [dbo].[DepodakiRenkMiktari]\r\n	                                (@stokkodu nvarchar(50),"+
                                             "     @renkKodu nvarchar (50),@depoKodu nvarchar (50))\r\n" +
                                        "                                RETURNS float\r\n" +
                                        "                                AS\r\n" +
                                        "                                BEGIN\r\n" +
                                        "                                  DECLARE @VAL As Float\r\n" +
                                        "	                  \r\n" +
                                        "                                  SELECT @VAL=CAST(SUM(CASE              \r\n" +
                                        "                                                        WHEN (SHBH.GIRISCIKISTIPI='GIRIS')   THEN SHBH.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY	        \r\n" +
                                        "                                                        WHEN (SHBH.GIRISCIKISTIPI='CIKIS')  THEN (-1) * SHBH.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n" +
                                        "                                                        ELSE 0\r\n" +
                                        "                                                        END\r\n" +
                                        "                                                    ) AS DECIMAL(10,2)) \r\n" +
                                        "                                FROM STOKHAR_BEDEN_HAREKETLERI SHBH,BIRIMLER,BARKODLAR,STOK \r\n" +
                                        "                                WHERE \r\n" +
                                        "                                STOK.STOKKODU=@stokkodu AND\r\n" +
                                        "                                STOK.STOKKODU=SHBH.STOKKODU AND \r\n" +
                                        "                                BARKODLAR.BIRIMADI=BIRIMLER.BIRIMKODU AND \r\n" +
                                        "                                BARKODLAR.STOKKODU=SHBH.STOKKODU AND \r\n" +
                                        "                                BIRIMLER.BIRIMKODU=SHBH.BIRIMKODU AND \r\n" +                
                                        "                                STOK.STOKKODU=BIRIMLER.STOKKODU\r\n" +
                    "                                AND SHBH.RENKKODU=@renkKodu\r\n"+
                    "                                AND SHBH.DEPOKODU=@depoKodu\r\n"+
                                        "\r\n" +
                                        "\r\n" +
                                        "                                  \r\n" +
                                        "                                  IF @VAL is NULL SET @VAL=0\r\n" +
                                        "                                  RETURN @VAL\r\n" +
                                        "                                END", false);
                    // This log entry is written before the remaining four functions are created,
                    // so it is already in place if a later statement throws out of the method.
                    guncellemeTablosunaYaz("RENK BEDEN HAREKETLERI DEPOKODU EKLENDI", "RENK BEDEN TABLOLARI");

                    // DepodakiRenkBedenMiktari narrows the same sum by size: the colour, the depot
                    // and BEDENKODU must all match.
                    sqlCalistir("CREATE FUNCTION [dbo].[DepodakiRenkBedenMiktari]\r\n	                                (@stokkodu nvarchar(50)," +
                                             "     @renkKodu nvarchar (50),@bedenKodu nvarchar (50),@depoKodu nvarchar (50))\r\n" +
                                        "                                RETURNS float\r\n" +
                                        "                                AS\r\n" +
                                        "                                BEGIN\r\n" +
                                        "                                  DECLARE @VAL As Float\r\n" +
                                        "	                  \r\n" +
                                        "                                  SELECT @VAL=CAST(SUM(CASE              \r\n" +
                                        "                                                        WHEN (SHBH.GIRISCIKISTIPI='GIRIS')   THEN SHBH.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY	        \r\n" +
                                        "                                                        WHEN (SHBH.GIRISCIKISTIPI='CIKIS')  THEN (-1) * SHBH.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n" +
                                        "                                                        ELSE 0\r\n" +
                                        "                                                        END\r\n" +
                                        "                                                    ) AS DECIMAL(10,2)) \r\n" +
                                        "                                FROM STOKHAR_BEDEN_HAREKETLERI SHBH,BIRIMLER,BARKODLAR,STOK \r\n" +
                                        "                                WHERE \r\n" +
                                        "                                STOK.STOKKODU=@stokkodu AND\r\n" +
                                        "                                STOK.STOKKODU=SHBH.STOKKODU AND \r\n" +
                                        "                                BARKODLAR.BIRIMADI=BIRIMLER.BIRIMKODU AND \r\n" +
                                        "                                BARKODLAR.STOKKODU=SHBH.STOKKODU AND \r\n" +
                                        "                                BIRIMLER.BIRIMKODU=SHBH.BIRIMKODU AND \r\n" +
                                        "                                STOK.STOKKODU=BIRIMLER.STOKKODU\r\n" +
                    "                                AND SHBH.RENKKODU=@renkKodu\r\n" +
                    "                                AND SHBH.DEPOKODU=@depoKodu\r\n"+
                    "                                AND SHBH.BEDENKODU=@bedenKodu\r\n"+
                                        "\r\n" +
                                        "\r\n" +
                                        "                                  \r\n" +
                                        "                                  IF @VAL is NULL SET @VAL=0\r\n" +
                                        "                                  RETURN @VAL\r\n" +
                                        "                                END", false);
                    // DepodakiRenkBedenKavalaMiktari adds KAVALAKODU as a fourth filter on top of
                    // colour, size and depot.
                    sqlCalistir("CREATE FUNCTION [dbo].[DepodakiRenkBedenKavalaMiktari]\r\n	                                (@stokkodu nvarchar(50)," +
                                             "     @renkKodu nvarchar (50),@bedenKodu nvarchar (50),@kavalaKodu nvarchar (50),@depoKodu nvarchar (50))\r\n" +
                                        "                                RETURNS float\r\n" +
                                        "                                AS\r\n" +
                                        "                                BEGIN\r\n" +
                                        "                                  DECLARE @VAL As Float\r\n" +
                                        "	                  \r\n" +
                                        "                                  SELECT @VAL=CAST(SUM(CASE              \r\n" +
                                        "                                                        WHEN (SHBH.GIRISCIKISTIPI='GIRIS')   THEN SHBH.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY	        \r\n" +
                                        "                                                        WHEN (SHBH.GIRISCIKISTIPI='CIKIS')  THEN (-1) * SHBH.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n" +
                                        "                                                        ELSE 0\r\n" +
                                        "                                                        END\r\n" +
                                        "                                                    ) AS DECIMAL(10,2)) \r\n" +
                                        "                                FROM STOKHAR_BEDEN_HAREKETLERI SHBH,BIRIMLER,BARKODLAR,STOK \r\n" +
                                        "                                WHERE \r\n" +
                                        "                                STOK.STOKKODU=@stokkodu AND\r\n" +
                                        "                                STOK.STOKKODU=SHBH.STOKKODU AND \r\n" +
                                        "                                BARKODLAR.BIRIMADI=BIRIMLER.BIRIMKODU AND \r\n" +
                                        "                                BARKODLAR.STOKKODU=SHBH.STOKKODU AND \r\n" +
                                        "                                BIRIMLER.BIRIMKODU=SHBH.BIRIMKODU AND \r\n" +
                                        "                                STOK.STOKKODU=BIRIMLER.STOKKODU\r\n" +
                    "                                AND SHBH.RENKKODU=@renkKodu\r\n" +
                    "                                AND SHBH.DEPOKODU=@depoKodu\r\n" +
                    "                                AND SHBH.BEDENKODU=@bedenKodu\r\n" +
                    "                                AND SHBH.KAVALAKODU=@kavalaKodu\r\n" +
                                        "\r\n" +
                                        "\r\n" +
                                        "                                  \r\n" +
                                        "                                  IF @VAL is NULL SET @VAL=0\r\n" +
                                        "                                  RETURN @VAL\r\n" +
                                        "                                END", false);

                    // DepodakiSeriMiktari is the serial-number variant. It filters on SERINO and
                    // depot instead of colour and size, with the same scaling and the same zero
                    // result when nothing matches.
                    sqlCalistir("CREATE FUNCTION [dbo].[DepodakiSeriMiktari]\r\n	                                (@stokkodu nvarchar(50)," +
                                             "     @seriNo nvarchar (50),@depoKodu nvarchar (50))\r\n" +
                                        "                                RETURNS float\r\n" +
                                        "                                AS\r\n" +
                                        "                                BEGIN\r\n" +
                                        "                                  DECLARE @VAL As Float\r\n" +
                                        "	                  \r\n" +
                                        "                                  SELECT @VAL=CAST(SUM(CASE              \r\n" +
                                        "                                                        WHEN (SHBH.GIRISCIKISTIPI='GIRIS')   THEN SHBH.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY	        \r\n" +
                                        "                                                        WHEN (SHBH.GIRISCIKISTIPI='CIKIS')  THEN (-1) * SHBH.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n" +
                                        "                                                        ELSE 0\r\n" +
                                        "                                                        END\r\n" +
                                        "                                                    ) AS DECIMAL(10,2)) \r\n" +
                                        "                                FROM STOKHAR_BEDEN_HAREKETLERI SHBH,BIRIMLER,BARKODLAR,STOK \r\n" +
                                        "                                WHERE \r\n" +
                                        "                                STOK.STOKKODU=@stokkodu AND\r\n" +
                                        "                                STOK.STOKKODU=SHBH.STOKKODU AND \r\n" +
                                        "                                BARKODLAR.BIRIMADI=BIRIMLER.BIRIMKODU AND \r\n" +
                                        "                                BARKODLAR.STOKKODU=SHBH.STOKKODU AND \r\n" +
                                        "                                BIRIMLER.BIRIMKODU=SHBH.BIRIMKODU AND \r\n" +
                                        "                                STOK.STOKKODU=BIRIMLER.STOKKODU\r\n" +
                    "                                AND SHBH.SERINO=@seriNo\r\n" +
                    "                                AND SHBH.DEPOKODU=@depoKodu\r\n" +
                                        "\r\n" +
                                        "\r\n" +
                                        "                                  \r\n" +
                                        "                                  IF @VAL is NULL SET @VAL=0\r\n" +
                                        "                                  RETURN @VAL\r\n" +
                                        "                                END", false);

                    // DepodakiLotMiktari is the lot variant. It filters on LOTNO and depot and
                    // returns 0 when no row matches.
                    sqlCalistir("CREATE FUNCTION [dbo].[DepodakiLotMiktari]\r\n	                                (@stokkodu nvarchar(50)," +
                                             "     @LotNo nvarchar (50),@depoKodu nvarchar (50))\r\n" +
                                        "                                RETURNS float\r\n" +
                                        "                                AS\r\n" +
                                        "                                BEGIN\r\n" +
                                        "                                  DECLARE @VAL As Float\r\n" +
                                        "	                  \r\n" +
                                        "                                  SELECT @VAL=CAST(SUM(CASE              \r\n" +
                                        "                                                        WHEN (SHBH.GIRISCIKISTIPI='GIRIS')   THEN SHBH.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY	        \r\n" +
                                        "                                                        WHEN (SHBH.GIRISCIKISTIPI='CIKIS')  THEN (-1) * SHBH.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n" +
                                        "                                                        ELSE 0\r\n" +
                                        "                                                        END\r\n" +
                                        "                                                    ) AS DECIMAL(10,2)) \r\n" +
                                        "                                FROM STOKHAR_BEDEN_HAREKETLERI SHBH,BIRIMLER,BARKODLAR,STOK \r\n" +
                                        "                                WHERE \r\n" +
                                        "                                STOK.STOKKODU=@stokkodu AND\r\n" +
                                        "                                STOK.STOKKODU=SHBH.STOKKODU AND \r\n" +
                                        "                                BARKODLAR.BIRIMADI=BIRIMLER.BIRIMKODU AND \r\n" +
                                        "                                BARKODLAR.STOKKODU=SHBH.STOKKODU AND \r\n" +
                                        "                                BIRIMLER.BIRIMKODU=SHBH.BIRIMKODU AND \r\n" +
                                        "                                STOK.STOKKODU=BIRIMLER.STOKKODU\r\n" +
                    "                                AND SHBH.LOTNO=@LotNo\r\n" +
                    "                                AND SHBH.DEPOKODU=@depoKodu\r\n" +
                                        "\r\n" +
                                        "\r\n" +
                                        "                                  \r\n" +
                                        "                                  IF @VAL is NULL SET @VAL=0\r\n" +
                                        "                                  RETURN @VAL\r\n" +
                                        "                                END", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2161' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("RENK BEDEN HAREKETLERI  SERI FONKSIYON", "RENK BEDEN FONKSIYON");
                } 

                if (mbtvers < 2162)
                {
                    // Adds a KAVALATAKIP switch to stock and sets it to 0 for every existing item.
                    sqlCalistir("ALTER TABLE STOK ADD KAVALATAKIP INT NULL", false);
                    sqlCalistir("UPDATE STOK SET KAVALATAKIP=0", false);

                    // Adds LOTNO to all five colour/size movement tables. The lot-quantity
                    // function filters on this column.
                    sqlCalistir("ALTER TABLE STOKHAR_BEDEN_HAREKETLERI ADD LOTNO NVARCHAR(100) NULL", false);
                    sqlCalistir("ALTER TABLE STOKHAR2_BEDEN_HAREKETLERI ADD LOTNO NVARCHAR(100) NULL", false);
                    sqlCalistir("ALTER TABLE SIPARISDETAY_BEDEN_HAREKETLERI ADD LOTNO NVARCHAR(100) NULL", false);
                    sqlCalistir("ALTER TABLE SIPARISDETAY2_BEDEN_HAREKETLERI ADD LOTNO NVARCHAR(100) NULL", false);
                    sqlCalistir("ALTER TABLE TEKLIFDETAY_BEDEN_HAREKETLERI ADD LOTNO NVARCHAR(100) NULL", false);

                    // Issues CREATE for DepodakiLotMiktari again: net scaled quantity for one
                    // stock code, one LOTNO and one depot, with the parameter named @lotNo.
                    sqlCalistir("CREATE FUNCTION [dbo].[DepodakiLotMiktari]\r\n	                                (@stokkodu nvarchar(50)," +
                                                                 "     @lotNo nvarchar (50),@depoKodu nvarchar (50))\r\n" +
                                                            "                                RETURNS float\r\n" +
                                                            "                                AS\r\n" +
                                                            "                                BEGIN\r\n" +
                                                            "                                  DECLARE @VAL As Float\r\n" +
                                                            "	                  \r\n" +
                                                            "                                  SELECT @VAL=CAST(SUM(CASE              \r\n" +
                                                            "                                                        WHEN (SHBH.GIRISCIKISTIPI='GIRIS')   THEN SHBH.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY	        \r\n" +
                                                            "                                                        WHEN (SHBH.GIRISCIKISTIPI='CIKIS')  THEN (-1) * SHBH.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n" +
                                                            "                                                        ELSE 0\r\n" +
                                                            "                                                        END\r\n" +
                                                            "                                                    ) AS DECIMAL(10,2)) \r\n" +
                                                            "                                FROM STOKHAR_BEDEN_HAREKETLERI SHBH,BIRIMLER,BARKODLAR,STOK \r\n" +
                                                            "                                WHERE \r\n" +
                                                            "                                STOK.STOKKODU=@stokkodu AND\r\n" +
                                                            "                                STOK.STOKKODU=SHBH.STOKKODU AND \r\n" +
                                                            "                                BARKODLAR.BIRIMADI=BIRIMLER.BIRIMKODU AND \r\n" +
                                                            "                                BARKODLAR.STOKKODU=SHBH.STOKKODU AND \r\n" +
                                                            "                                BIRIMLER.BIRIMKODU=SHBH.BIRIMKODU AND \r\n" +
                                                            "                                STOK.STOKKODU=BIRIMLER.STOKKODU\r\n" +
                    "                                AND SHBH.LOTNO=@lotNo\r\n" +
                    "                                AND SHBH.DEPOKODU=@depoKodu\r\n" +
                                                            "\r\n" +
                                                            "\r\n" +
                                                            "                                  \r\n" +
                                                            "                                  IF @VAL is NULL SET @VAL=0\r\n" +
                                                            "                                  RETURN @VAL\r\n" +
                                                            "                                END", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2162' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("KAVALATAKIP EKLENDI", "STOK TABLOLARI");
                }

                if (mbtvers < 2163)
                {
                    // The web basket (Sepet) and the web order table (Siparis) each get a colour
                    // code column, left NULL for existing rows.
                    sqlCalistir("ALTER TABLE Sepet ADD RENKKODU NVARCHAR(50) NULL", false);
                    sqlCalistir("ALTER TABLE Siparis ADD RENKKODU NVARCHAR(50) NULL", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2163' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("KARMAKOLI LISTEFIYAT VE ISKONTO EKLENDI", "KARMAKOLI TABLOLARI");
                }
                if (mbtvers < 2164)
                {
                    // Payment types gain an unbounded salesperson-code column. Every existing type
                    // is assigned the literal 'mbt' as it stands.
                    sqlCalistir("ALTER TABLE ODEMETIPLERI ADD PLASIYERKODU NVARCHAR(MAX) NULL", false);
                    sqlCalistir("UPDATE ODEMETIPLERI SET PLASIYERKODU='mbt'", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2164' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("ODEMETIPLERI PLASIYERLERE GORE AYRILDI", "ODEMETIPLERI");

                }

                if (mbtvers < 2165)
                {
                    // Sets the quick-sale menu count to 4 for every existing salesperson.
                    sqlCalistir("ALTER TABLE PLASIYERLER ADD HIZLISATISMENUSAYISI INT NULL", false);
                    sqlCalistir("UPDATE PLASIYERLER SET HIZLISATISMENUSAYISI=4", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2165' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("PLASIYERLET TABLOSUNA mbt KULLANICISI EKLENDI", "PLASIYERLER");
                }

                if (mbtvers < 2166)
                {
                    // Stock counts gain a price column, set to 0 on every existing SAYIM row.
                    sqlCalistir("ALTER TABLE SAYIM ADD FIYAT FLOAT NULL", false);
                    sqlCalistir("UPDATE SAYIM SET FIYAT=0", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2166' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("SAYIM TABLOSUNA FIYAT EKLENDI", "SAYIM");
                }
                if (mbtvers < 2167)
                {
                    // Repeats the 2165 column only when kolonVarmi reports it missing. Databases
                    // that already hold it keep their per-salesperson values instead of being
                    // reset to 4.
                    if (!kolonVarmi("PLASIYERLER", "HIZLISATISMENUSAYISI"))
                    {
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD HIZLISATISMENUSAYISI INT NULL", false);
                        sqlCalistir("UPDATE PLASIYERLER SET HIZLISATISMENUSAYISI=4", false);
                    }

                    // Adds two COM port settings, and both are set to 'COM2' for every
                    // salesperson, overwriting whatever those columns held.
                    sqlCalistir("ALTER TABLE PLASIYERLER ADD COMPORT1 NVARCHAR(50) NULL", false);
                    sqlCalistir("UPDATE PLASIYERLER SET COMPORT1='COM2'", false);

                    sqlCalistir("ALTER TABLE PLASIYERLER ADD COMPORT2 NVARCHAR(50) NULL", false);
                    sqlCalistir("UPDATE PLASIYERLER SET COMPORT2='COM2'", false);

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2167' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("PLASIYERLER TABLOSUNA COMPORT EKLENDI", "PLASIYERLER");
                }

                if (mbtvers < 2168)
                {
                    // First discount rule set: three rates at 0, the mandatory flag at 1, a
                    // balance limit of 99999 and the condition 'NAKIT'. 'NAKIT' is also one of the
                    // payment words the CARIHAREKETLER triggers check in ACIKLAMA.
                    sqlCalistir("ALTER TABLE PLASIYERLER ADD ISKONTOBAKIYELIMITI float NULL", false);
                    sqlCalistir("ALTER TABLE PLASIYERLER ADD ISKONTOSARTI NVARCHAR(50) NULL", false);
                    sqlCalistir("ALTER TABLE PLASIYERLER ADD ISKONTOZORUNLU INT NULL", false);
                    sqlCalistir("ALTER TABLE PLASIYERLER ADD ISKONTO1 float NULL", false);
                    sqlCalistir("ALTER TABLE PLASIYERLER ADD ISKONTO2 float NULL", false);
                    sqlCalistir("ALTER TABLE PLASIYERLER ADD ISKONTO3 float NULL", false);
                    // A single UPDATE sets all six new columns for every salesperson, so the rule
                    // set starts identical across the team.
                    sqlCalistir("UPDATE PLASIYERLER SET ISKONTO1=0,ISKONTO2=0,ISKONTO3=0," +
                            "ISKONTOZORUNLU=1,ISKONTOBAKIYELIMITI=99999,ISKONTOSARTI='NAKIT'", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2168' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("PLASIYERLER TABLOSUNA LIMIT EKLENDI", "PLASIYERLER");
                }
                if (mbtvers < 2169)
                {
                    // Adds a virtual-POS flag to cash codes and an order column to POS rates.
                    // Neither is backfilled.
                    sqlCalistir("ALTER TABLE KASAKODLARI ADD SANALPOS INT NULL", false);
                    sqlCalistir("ALTER TABLE POSORANLARI ADD SIRA INT NULL", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2169' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("KASAKODLARI TABLOSUNA SANALPOS EKLENDI", "KASAKODLARI");
                }

                if (mbtvers < 2171)
                {
                    // Re-applies the 2168 columns and defaults only when ISKONTOBAKIYELIMITI is
                    // absent. A database that already has them keeps its salespeople's discount
                    // values.
                    if (!kolonVarmi("PLASIYERLER", "ISKONTOBAKIYELIMITI"))
                    {
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD ISKONTOBAKIYELIMITI float NULL", false);
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD ISKONTOSARTI NVARCHAR(50) NULL", false);
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD ISKONTOZORUNLU INT NULL", false);
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD ISKONTO1 float NULL", false);
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD ISKONTO2 float NULL", false);
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD ISKONTO3 float NULL", false);
                        sqlCalistir("UPDATE PLASIYERLER SET ISKONTO1=0,ISKONTO2=0,ISKONTO3=0," +
                                    "ISKONTOZORUNLU=1,ISKONTOBAKIYELIMITI=99999,ISKONTOSARTI='NAKIT'", false);
                    }
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2171' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("PLASIYERLER TABLOSUNA LIMIT EKLENDI", "PLASIYERLER");
                }


                if (mbtvers < 2172)
                {

                    // Adds HIZLITESLIMAT only when it is missing, and the UPDATE to 0 runs only in
                    // that same case, so existing settings survive a rerun.
                    if (!kolonVarmi("KARGOFIRMALARI", "HIZLITESLIMAT"))
                    {
                       sqlCalistir("ALTER TABLE KARGOFIRMALARI ADD HIZLITESLIMAT INT NULL", false);
                        sqlCalistir("UPDATE KARGOFIRMALARI SET HIZLITESLIMAT=0", false);
                    }
                    

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2172' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("KARGOFIRMALARI TABLOSUNA HIZLITESLIMAT EKLENDI", "KARGOFIRMALARI");
                }
                if (mbtvers < 2173)
                {
                    // The two e-invoice tables and MUSTERI.EFATURA are created together only when
                    // E_FATURA_TANIMLARI is absent. If that table already exists, MUSTERI is not
                    // altered here.
                    if (!tabloVarmi("E_FATURA_TANIMLARI"))
                    {
                        // E_FATURA_TANIMLARI holds one integration setup per firm number:
                        // credentials, integrator id, endpoint and portal settings, a starting
                        // value, and acceptance switches for dispatch, order and rights. It is
                        // keyed by ID.
                        sqlCalistir("CREATE TABLE [dbo].[E_FATURA_TANIMLARI](\r\n" +
                            "	[ID] [int] IDENTITY(1,1) NOT NULL,\r\n	[FIRMANO] NVARCHAR(50) NOT NULL,\r\n" +
                            "	[SUBEKODU] NVARCHAR(50) NULL,\r\n	KULLANICIADI NVARCHAR(500) NULL,\r\n" +
                            "	SIFRE NVARCHAR(500) NULL,\r\n	ENTEGRATORID INT NULL,\r\n" +
                            "	UCNOKTAADRESI NVARCHAR(500) NULL,\r\n	PORTALIZIN NVARCHAR(500) NULL,\r\n" +
                            "	PORTALFATUADOSYA NVARCHAR(500) NULL,\r\n	PORTALBIRIMKODU NVARCHAR(500) NULL,\r\n" +
                            "	BASLANGICDEGERI INT NULL,\r\n	ACIKLAMAFATURAYAAKTARILSIN INT NULL,\r\n" +
                            "	IRSALIYEKABUL INT NULL,\r\n	SIPARISKABUL INT NULL,\r\n	HAKKABUL INT NULL,PRIMARY KEY(ID)\r\n)", false);
                        // E_FATURA_DETAYLARI links an electronic document's type, series, sequence
                        // and UUID to the local MBTFATURASERI/MBTFATURASIRA pair, one row per ID.
                        sqlCalistir("CREATE TABLE [dbo].[E_FATURA_DETAYLARI](\r\n" +
                            "	[ID] [int] IDENTITY(1,1) NOT NULL,\r\n	[FIRMANO] NVARCHAR(50) NOT NULL,\r\n" +
                            "	[TIPI] NVARCHAR(50) NULL,\r\n	SERI NVARCHAR(10) NULL,\r\n	SIRA INT NULL,\r\n" +
                            "	UUID NVARCHAR(50) NULL,\r\n	MBTFATURASERI NVARCHAR(50) NULL,\r\n" +
                            "	MBTFATURASIRA INT NULL, PRIMARY KEY(ID)\r\n)", false);
                        // Every existing customer starts with EFATURA 0.
                        sqlCalistir("ALTER TABLE MUSTERI ADD EFATURA INT NULL", false);
                        sqlCalistir("UPDATE MUSTERI SET EFATURA=0", false);
                    }

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2173' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("E FATURA TABLOLARI EKLENDI", "E_FATURA_TANIMLARI");
                }

                if (mbtvers < 2174)
                {
                    // Each salesperson's list of other depots starts as an empty string rather
                    // than NULL.
                    sqlCalistir("ALTER TABLE PLASIYERLER ADD DIGERDEPOLAR NVARCHAR (1000) NULL", false);
                    sqlCalistir("UPDATE PLASIYERLER SET DIGERDEPOLAR=''", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2174' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("PLASIYERLERE DIGER DEPOLAR EKLENDI EKLENDI", "PLASIYERLER");
                }

                if (mbtvers < 2175)
                {
                    // Reading and case quantities are added with DEFAULT(0) to seven detail
                    // tables, TEKLIFDETAY2 included. No UPDATE follows, so existing rows keep NULL
                    // and only later inserts that omit these columns get 0.
                    sqlCalistir("ALTER TABLE STOKHAR2 ADD OKUMAMIKTARI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE STOKHAR ADD OKUMAMIKTARI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE SIPARISDETAY2 ADD OKUMAMIKTARI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE SIPARISDETAY ADD OKUMAMIKTARI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE TEKLIFDETAY2 ADD OKUMAMIKTARI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE TEKLIFDETAY ADD OKUMAMIKTARI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE SAYIM ADD OKUMAMIKTARI FLOAT NULL DEFAULT(0)", false);


                    sqlCalistir("ALTER TABLE STOKHAR2 ADD KASAMIKTARI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE STOKHAR ADD KASAMIKTARI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE SIPARISDETAY2 ADD KASAMIKTARI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE SIPARISDETAY ADD KASAMIKTARI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE TEKLIFDETAY2 ADD KASAMIKTARI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE TEKLIFDETAY ADD KASAMIKTARI FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE SAYIM ADD KASAMIKTARI FLOAT NULL DEFAULT(0)", false);

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2175' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("OKUMAMIKTARI VE KASA MIKTARI", "DETAY");
                }

                if (mbtvers < 2176)
                {
                    // NEGATIFSATIS is set to 0 for every existing stock item, the same value the
                    // default gives to new items.
                    sqlCalistir("ALTER TABLE STOK ADD NEGATIFSATIS INT NULL DEFAULT(0)", false);
                    sqlCalistir("UPDATE STOK SET NEGATIFSATIS=0", false);

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2176' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("NEGATIFSATIS IZNO STOK", "STOK");
                }

                if (mbtvers < 2178)
                {
                    // Second discount rule set, guarded by its own limit column. Rates 4 to 6 are
                    // 0, the mandatory flag is 1, the limit is 99999 and the condition is
                    // 'KREDIKARTI', another of the payment words the triggers check.
                    if (!kolonVarmi("PLASIYERLER", "ISKONTOBAKIYELIMITI2"))
                    {
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD ISKONTOBAKIYELIMITI2 float NULL", false);
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD ISKONTOSARTI2 NVARCHAR(50) NULL", false);
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD ISKONTOZORUNLU2 INT NULL", false);
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD ISKONTO4 float NULL", false);
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD ISKONTO5 float NULL", false);
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD ISKONTO6 float NULL", false);
                        sqlCalistir("UPDATE PLASIYERLER SET ISKONTO4=0,ISKONTO5=0,ISKONTO6=0," +
                                    "ISKONTOZORUNLU2=1,ISKONTOBAKIYELIMITI2=99999,ISKONTOSARTI2='KREDIKARTI'", false);
                    }
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2178' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("PLASIYERLER TABLOSUNA LIMIT2 EKLENDI", "PLASIYERLER");
                }

                if (mbtvers < 2179)
                {
                    // Adds AKTARIMTIPI and sets it to 'RDA' for every salesperson, but only in the
                    // call that adds the column.
                    if (!kolonVarmi("PLASIYERLER", "AKTARIMTIPI"))
                    {
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD AKTARIMTIPI NVARCHAR(50) NULL", false);
                        sqlCalistir("UPDATE PLASIYERLER SET AKTARIMTIPI='RDA'", false);
                    }
                    
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2179' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("PLASIYERLER TABLOSUNA AKTARIMTIPI EKLENDI", "PLASIYERLER");
                }

                if (mbtvers < 2180)
                {

                    // SQL Server converts the string 'False' to bit 0, so every salesperson starts
                    // without the extra goods-out permission.
                    if (!kolonVarmi("PLASIYERLER", "MALCIKISFAZLAIZIN"))
                    {
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD MALCIKISFAZLAIZIN BIT NULL", false);
                        sqlCalistir("UPDATE PLASIYERLER SET MALCIKISFAZLAIZIN='False'", false);
                    }
                   
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2180' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("PLASIYERLER TABLOSUNA MALCIKISFAZLAIZIN EKLENDI", "PLASIYERLER");
                }

                if (mbtvers < 2181)
                {
                    // Third discount rule set, guarded by ISKONTOBAKIYELIMITI3. Rates 7 to 9 are 0
                    // and the condition is 'ALVER'.
                    if (!kolonVarmi("PLASIYERLER", "ISKONTOBAKIYELIMITI3"))
                    {
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD ISKONTOBAKIYELIMITI3 float NULL", false);
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD ISKONTOSARTI3 NVARCHAR(50) NULL", false);
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD ISKONTOZORUNLU3 INT NULL", false);
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD ISKONTO7 float NULL", false);
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD ISKONTO8 float NULL", false);
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD ISKONTO9 float NULL", false);

                        // Registers the 'ALVER' payment type through clsKasa before the UPDATE
                        // writes that same word into ISKONTOSARTI3. The remaining arguments are
                        // passed exactly as shown.
                        clsKasa.odemeTipleriKaydet("ALVER", "ALVER", "", 10, false, "0");
                        
                        // Unlike the first two rule sets, this one starts with its mandatory flag
                        // ISKONTOZORUNLU3 at 0.
                        sqlCalistir("UPDATE PLASIYERLER SET ISKONTO7=0,ISKONTO8=0,ISKONTO9=0," +
                                    "ISKONTOZORUNLU3=0,ISKONTOBAKIYELIMITI3=99999,ISKONTOSARTI3='ALVER'", false);
                    }
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2181' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("PLASIYERLER TABLOSUNA LIMIT3 EKLENDI", "PLASIYERLER");
                }

                if (mbtvers < 2182)
                {

                    if (!kolonVarmi("PLASIYERLER", "UZERINEEKLENSIN"))
                    {
                        // Both bit columns are added together under the UZERINEEKLENSIN check, and
                        // the UPDATE below sets both to 'True', which converts to 1.
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD UZERINEEKLENSIN bit NULL", false);
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD ANABIRIM bit NULL", false);
                        sqlCalistir("UPDATE PLASIYERLER SET UZERINEEKLENSIN='True',ANABIRIM='True'", false);
                    }

                    // Four log entries: two for the new columns, then two user-facing notices
                    // about the free-form reports and about reinstalling to get them, with a
                    // request to back up the templates and the ini file first.
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2182' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("PLASIYERLER TABLOSUNA UZERINEEKLENSIN EKLENDI SECILI GELMESI ICIN", "PLASIYERLER");
                    guncellemeTablosunaYaz("PLASIYERLER TABLOSUNA ANABIRIM EKLENDI SECILI GELMESI ICIN", "PLASIYERLER");
                    guncellemeTablosunaYaz("SERBEST RAPORLAR EKLENDI KENDINIZ RAPOR OLUSTURABILECEKSINIZ", "RAPORLAR");
                    guncellemeTablosunaYaz("RAPORLARI ALABILMENIZ ICIN http://www.setup.example/Downloads/Server/Norvelia%20Saha%20Satis%20V2.0.msi adresinden yeniden yuklemeniz gereklidir. kurulum yapılan yerde sablonlarınız ve ini dosyanız bulunmaktadır. bundan dolayı yedekleyiniz.", "RAPOLAR");
                }
                if (mbtvers < 2183)
                {
                    // ANACARI and ANAMUSTERIKODU are both guarded by the ANACARI check, so they
                    // are added and seeded together or not at all.
                    if (!kolonVarmi("MUSTERI", "ANACARI"))
                    {
                        sqlCalistir("ALTER TABLE MUSTERI ADD ANACARI INT NULL", false);
                        sqlCalistir("ALTER TABLE MUSTERI ADD ANAMUSTERIKODU NVARCHAR(50) NULL", false);
                        // Every existing customer becomes its own main account: ANACARI is 1 and
                        // ANAMUSTERIKODU equals its own MUSTERIKODU.
                        sqlCalistir("UPDATE MUSTERI SET ANACARI=1,ANAMUSTERIKODU=MUSTERIKODU", false);

                    }

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2183' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("MUSTERI TABLOSUNA ANACARI ANAMUSTERIKODU ALANLARI EKLENDI", "MUSTERI");
                }


                if (mbtvers < 2185)
                {

                    // The DATDEGISTIRME check alone guards all five permission columns.
                    if (!kolonVarmi("PLASIYERLER", "DATDEGISTIRME"))
                    {
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD FATURADEGISTIRME bit NULL", false);
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD SIPARISDEGISTIRME bit NULL", false);
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD IRSALIYEDEGISTIRME bit NULL", false);
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD DATDEGISTIRME bit NULL", false);
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD TAHSILATDEGISTIRME bit NULL", false);
                    }
                        

                    // Runs whether or not the columns were just added. Each pass through this
                    // block therefore sets all five change permissions to False for every
                    // salesperson.
                    sqlCalistir("UPDATE PLASIYERLER SET FATURADEGISTIRME='False',"+
                        "SIPARISDEGISTIRME='False',IRSALIYEDEGISTIRME='False',DATDEGISTIRME='False',TAHSILATDEGISTIRME='False'", false);

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2185' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("PLASIYERLER TABLOSUNA DEGISTIRME YETKILERI EKLENDI", "PLASIYERLER");
                }
                if (mbtvers < 2186)
                {
                    // XZ_RAPORLARI is created, and possibly backfilled, only when tabloVarmi
                    // reports it missing.
                    if (!tabloVarmi("XZ_RAPORLARI"))
                    {
                        // One row per X or Z report: series, type, salesperson, user, day,
                        // timestamp, cash, POS and cheque totals, and a shortage amount, keyed by
                        // ID.
                        sqlCalistir("CREATE TABLE [dbo].[XZ_RAPORLARI](\r\n" +
                            "	[ID] [int] IDENTITY(1,1) NOT NULL,\r\n" +
                            "	[EVRAKSERI] NVARCHAR(50) NOT NULL,\r\n" +
                            "	[TIPI] NVARCHAR(50) NULL,\r\n" +
                            "   PLASIYERKODU NVARCHAR(500) NULL,\r\n"+
                            "   KULLANICIADI NVARCHAR(500) NULL,\r\n"+
                            "   TARIH DATETIME NULL,\r\n"+
                            "   ZAMAN DATETIME NULL,"+
                            "   NAKITKASA FLOAT NULL,"+
                            "   POSKASA FLOAT NULL,"+
                            "   CEKKASA FLOAT NULL,"+
                            "   ACIKMIKTARI FLOAT NULL,PRIMARY KEY(ID))", false);
                        // The backfill runs only for one specific company database name. For every
                        // other company the new table starts empty.
                        if (frmGiris.dbSirket == "IXDETIX")
                        {
                            SqlConnection conn = new SqlConnection(frmGiris.connString);
                            try
                            {
                                conn.Open();
                                // Each distinct combination of series, date and salesperson from
                                // FATURAMASTER becomes one Z report, taken in ascending date
                                // order.
                                string query = "SELECT DISTINCT EVRAKSERI,TARIH,PLASIYERKODU FROM FATURAMASTER ORDER BY TARIH ASC";
                                SqlCommand cmd = new SqlCommand(query, conn);
                                SqlDataReader reader = cmd.ExecuteReader();
                                while (reader.Read())
                                {
                                    // Each new row is typed 'Z' and attributed to the user literal
                                    // 'mbt'. ZAMAN gets the current time and TARIH gets the
                                    // invoice's day at 00:00:00, so any time part of TARIH is
                                    // dropped. All four totals start at 0.
                                    string sorgu1 = "INSERT INTO XZ_RAPORLARI (EVRAKSERI,TIPI,KULLANICIADI,ZAMAN,TARIH,"+
                                    "PLASIYERKODU,NAKITKASA,POSKASA,CEKKASA,ACIKMIKTARI) VALUES "+
                                    "('" + tirnakKacir(reader["EVRAKSERI"].ToString()) + "','Z','mbt','"+String.Format("{0:yyyy-MM-dd HH:mm:ss}",DateTime.Now)+"'"+",'"+String.Format("{0:yyyy-MM-dd 00:00:00}",reader["TARIH"])+"','" + tirnakKacir(reader["PLASIYERKODU"].ToString()) + "',0,0,0,0)";
                                    // These writes use SQLCalistir with an int argument, a
                                    // different helper from the sqlCalistir used elsewhere in this
                                    // method.
                                    SQLCalistir(sorgu1, 0);

                                    // Copies the series onto every row of the "2" tables dated at
                                    // that same midnight value. A day that appears with more than
                                    // one series is visited once per series, so the series
                                    // processed last for that day is the one that stays.
                                    sorgu1 = "UPDATE CARIHAREKETLER2 SET EVRAKSERI='" + tirnakKacir(reader["EVRAKSERI"].ToString()) + "' WHERE TARIH='"+String.Format("{0:yyyy-MM-dd 00:00:00}",reader["TARIH"])+"'";
                                    SQLCalistir(sorgu1, 0);
                                    sorgu1 = "UPDATE FATURAMASTER2 SET EVRAKSERI='" + tirnakKacir(reader["EVRAKSERI"].ToString()) + "' WHERE TARIH='" + String.Format("{0:yyyy-MM-dd 00:00:00}", reader["TARIH"]) + "'";
                                    SQLCalistir(sorgu1, 0);
                                    sorgu1 = "UPDATE IRSALIYEMASTER2 SET EVRAKSERI='" + tirnakKacir(reader["EVRAKSERI"].ToString()) + "' WHERE TARIH='" + String.Format("{0:yyyy-MM-dd 00:00:00}", reader["TARIH"]) + "'";
                                    SQLCalistir(sorgu1, 0);
                                    sorgu1 = "UPDATE STOKHAR2 SET EVRAKSERI='" + tirnakKacir(reader["EVRAKSERI"].ToString()) + "' WHERE TARIH='" + String.Format("{0:yyyy-MM-dd 00:00:00}", reader["TARIH"]) + "'";
                                    SQLCalistir(sorgu1, 0);
                                    
                                }
                                // The reader and conn are closed only on success. The empty catch
                                // below ends the backfill silently, and the block goes on to
                                // record 2186.
                                reader.Close();
                                conn.Close();


                            }
                            catch { }
                        }
                    }
                    

                    // 2186 is recorded whether the table was created in this call or already
                    // existed.
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2186' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("XZ_RAPORLARI TABLOSU EKLENDI", "XZ_RAPORLARI");
                }

                if (mbtvers < 2187)
                {


                    // Adds an NTEXT RAPOR column for the report body.
                    sqlCalistir("ALTER TABLE XZ_RAPORLARI ADD RAPOR NTEXT NULL", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2187' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("XZ_RAPORLARI TABLOSU NA DATA EKLENDI", "XZ_RAPORLARI");
                }

                if (mbtvers < 2188)
                {

                    // Adds RAPOR only when kolonVarmi finds it missing, so a database that already
                    // has it is left unchanged.
                    if (!kolonVarmi("XZ_RAPORLARI", "RAPOR"))
                    {
                        sqlCalistir("ALTER TABLE XZ_RAPORLARI ADD RAPOR NTEXT NULL", false);
                    }  
                    

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2188' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("XZ_RAPORLARI TABLOSU NA RAPOR EKLENDI", "XZ_RAPORLARI");
                }

                if (mbtvers < 2189)
                {

                    if (!kolonVarmi("XZ_RAPORLARI", "RAPORALINDIMI"))
                    {
                        // Existing reports are set to 1, while the column default is 0. Only
                        // reports created after this point start at 0.
                        sqlCalistir("ALTER TABLE XZ_RAPORLARI ADD RAPORALINDIMI INT NULL DEFAULT(0)", false);
                        sqlCalistir("UPDATE XZ_RAPORLARI SET RAPORALINDIMI=1", false);
                    }
                        

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2189' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("XZ_RAPORLARI TABLOSU NA RAPORALINDIMI EKLENDI", "XZ_RAPORLARI");
                }
                if (mbtvers < 2190)
                {

                    // BIREBIR is added with DEFAULT(0) to six detail tables, and the UPDATE
                    // statements below set every existing row to 0.
                    sqlCalistir("ALTER TABLE STOKHAR2 ADD BIREBIR INT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE STOKHAR ADD BIREBIR INT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE SIPARISDETAY2 ADD BIREBIR INT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE SIPARISDETAY ADD BIREBIR INT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE TEKLIFDETAY2 ADD BIREBIR INT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE TEKLIFDETAY ADD BIREBIR INT NULL DEFAULT(0)", false);
                    sqlCalistir("UPDATE STOKHAR2 SET BIREBIR=0", false);
                    sqlCalistir("UPDATE STOKHAR SET BIREBIR=0", false);
                    sqlCalistir("UPDATE SIPARISDETAY2 SET BIREBIR=0", false);
                    sqlCalistir("UPDATE SIPARISDETAY SET BIREBIR=0", false);
                    sqlCalistir("UPDATE TEKLIFDETAY2 SET BIREBIR=0", false);
                    sqlCalistir("UPDATE TEKLIFDETAY SET BIREBIR=0", false);

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2190' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("BIREBIR KOLONU EKLENDI", "DETAY");
                }
                if (mbtvers < 2191)
                {
                    // OKUTULANBARKODLAR is created only when it is missing.
                    if (!tabloVarmi("OKUTULANBARKODLAR"))
                    {
                        // Every column except the identity is NOT NULL, so each scan-log insert
                        // must supply all ten values. The trailing inline numbers count columns
                        // one to eleven.
                        sqlCalistir("CREATE TABLE OKUTULANBARKODLAR (ID INT IDENTITY(1,1) PRIMARY KEY NOT NULL," +//1
                            "TARIH DATETIME NOT NULL,"+//2
                            " EVRAKSERI NVARCHAR(50) NOT NULL,"+ 
                            "EVRAKSIRA NVARCHAR(50) NOT NULL,"+
                            "EVRAKTIPI NVARCHAR(50) NOT NULL ," +//5
                            "OKUTULANBARKOD NVARCHAR(255) NOT NULL,"+//6
                            "STOKKODU NVARCHAR(50) NOT NULL,"+
                            "PLASIYERKODU NVARCHAR(50) NOT NULL,"+
                            "AKTARILDI INT NOT NULL,"+
                            "GIRISCIKISTIPI NVARCHAR(50) NOT NULL," +//10
                            "TERMINALID INT NOT NULL" +//11
                            ")",false);
                    }
                    
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2191' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("OKUTULANBARKODLAR TABLOSU EKLENDI", "OKUTULANBARKODLAR");
                    guncellemeTablosunaYaz("YUKLEMELERE AIT OKUTULAN BARKODLAR LOGLANACAK", "OKUTULANBARKODLAR");
                }
                if (mbtvers < 2192)
                {
                    // Daily customer limit, with existing customers set to 0.
                    sqlCalistir("ALTER TABLE MUSTERI ADD GUNLUKLIMIT FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("UPDATE MUSTERI SET GUNLUKLIMIT=0", false);

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2192' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("MUSTERI TABLOSUNA GUNLUK LIMIT EKLENDI", "MUSTERI");
                }


                if (mbtvers < 2193)
                {
                    // Adds an NFC reader column to LOKASYONLAR and sets it to an empty string for
                    // every existing location.
                    sqlCalistir("ALTER TABLE LOKASYONLAR ADD NFCOKUYUCU NVARCHAR (255) DEFAULT NULL", false);
                    sqlCalistir("UPDATE LOKASYONLAR SET NFCOKUYUCU=''", false);

                    
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2193' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("LOKASYONLAR TABLOSUNA NFCOKUYUCU EKLENDI", "LOKASYONLAR");
                }

                if (mbtvers < 2194)
                {

                    // Only the column ADD is guarded.
                    if (!kolonVarmi("PLASIYERLER", "CARIHAREKETHEPSI"))
                    {
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD CARIHAREKETHEPSI bit NULL", false);
                    }
                        
                    // This UPDATE runs on every pass through the block, setting CARIHAREKETHEPSI
                    // to False for every salesperson.
                    sqlCalistir("UPDATE PLASIYERLER SET CARIHAREKETHEPSI='False'", false);

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2194' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("PLASIYERLER TABLOSUNA CARIHAREKETHEPSI EKLENDI", "PLASIYERLER");
                }

                if (mbtvers < 2195)
                {
                    // This check and the ALTERs use the Norvelia-side helpers because TICARISISTEM
                    // lives in the shared database, not in the company database.
                    if (!kolonVarmiNorvelia("TICARISISTEM", "NETOPENXUSER"))
                    {
                        // Adds the user and password columns to TICARISISTEM together, both
                        // guarded by the check on the user column.
                        sqlCalistirNorvelia("ALTER TABLE TICARISISTEM ADD NETOPENXUSER NVARCHAR (255) DEFAULT NULL", false);
                        sqlCalistirNorvelia("ALTER TABLE TICARISISTEM ADD NETOPENXSIFRE NVARCHAR (255) DEFAULT NULL", false);
                    }
                        
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2195' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("TICARISISTEM TABLOSUNA NETOPENXUSER,NETOPENXSIFRE EKLENDI", "PLASIYERLER");
                }

                if (mbtvers < 2196)
                {
                    // Weekly, monthly and yearly customer limits, all set to 0 for existing
                    // customers.
                    sqlCalistir("ALTER TABLE MUSTERI ADD HAFTALIKLIMIT FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE MUSTERI ADD AYLIKLIMIT FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("ALTER TABLE MUSTERI ADD YILLIKLIMIT FLOAT NULL DEFAULT(0)", false);
                    sqlCalistir("UPDATE MUSTERI SET HAFTALIKLIMIT=0,AYLIKLIMIT=0,YILLIKLIMIT=0", false);

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2196' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("MUSTERI TABLOSUNA HAFTALIK LIMIT,AYLIK LIMIT, YILLLIK LIMIT EKLENDI", "MUSTERI");
                }

                if (mbtvers < 2197)
                {
                    // Web orders in Siparis gain a delivery date, left NULL for existing rows.
                    sqlCalistir("ALTER TABLE Siparis ADD TESLIMTARIHI DATETIME NULL", false);

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2197' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("Internet Siparislerine TESLIMTARIHI EKLENDI", "Siparis");
                }

                if (mbtvers < 2198)
                {
                    // Widens both special-code description columns to NVARCHAR(500). Existing text
                    // is kept.
                    sqlCalistir("ALTER TABLE OZELKODLAR ALTER COLUMN ACIKLAMA NVARCHAR(500) NULL", false);
                    sqlCalistir("ALTER TABLE OZELKODLAR ALTER COLUMN ACIKLAMA2 NVARCHAR(500) NULL", false);

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2198' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("OZELKODLAR TABLOSUNDA ACIKLAMA VE ACIKLAMA2 ALANLARI BUYUTULDU", "OZELKODLAR");
                }

                if (mbtvers < 2199)
                {
                    // clsStok does the special-code work here, and cs4 is used only inside this
                    // block.
                    clsStok cs4 = new clsStok();
                    // The MUSTERIKODU special code is the only guard. If it exists, none of the
                    // fourteen labels is written. If it is missing, all fourteen are written,
                    // whatever the other codes already hold.
                    if (!cs4.ozelKodVarmi("MUSTERIKODU", "OZELKOD", ""))
                    {
                        // Each call passes the code twice, the group 'OZELKOD', the printed label
                        // text, an empty string and 0. The padding spaces and colons inside the
                        // label text are part of the stored value.
                        cs4.ozelKodKaydet("MUSTERIKODU", "MUSTERIKODU", "OZELKOD", "Müşteri Kodu        :", "", 0);
                        cs4.ozelKodKaydet("USTSATIR1", "USTSATIR1", "OZELKOD", "--------------------------------------", "", 0);
                        cs4.ozelKodKaydet("ODEMEKODU", "ODEMEKODU", "OZELKOD", "Nakit", "", 0);
                        cs4.ozelKodKaydet("USTSATIR2", "USTSATIR2", "OZELKOD", "---------------------------------------------------------------------------", "", 0);
                        cs4.ozelKodKaydet("FATURANUMARASI", "FATURANUMARASI", "OZELKOD", "Fatura Numarası   :", "", 0);
                        cs4.ozelKodKaydet("TARIH", "TARIH", "OZELKOD", "Fatura Tarihi   :", "", 0);
                        cs4.ozelKodKaydet("ALTSATIR1", "ALTSATIR1", "OZELKOD", "Brüt Toplam         :", "", 0);
                        cs4.ozelKodKaydet("ALTSATIR2", "ALTSATIR2", "OZELKOD", "İskonto Toplamı    :", "", 0);
                        cs4.ozelKodKaydet("ALTSATIR3", "ALTSATIR3", "OZELKOD", "Ara Toplam           :", "", 0);
                        cs4.ozelKodKaydet("ALTSATIR4", "ALTSATIR4", "OZELKOD", "Kdv", "", 0);
                        cs4.ozelKodKaydet("ALTSATIR5", "ALTSATIR5", "OZELKOD", "%                          :", "", 0);
                        cs4.ozelKodKaydet("ALTSATIR6", "ALTSATIR6", "OZELKOD", "%                          :", "", 0);
                        cs4.ozelKodKaydet("ALTSATIR7", "ALTSATIR7", "OZELKOD", "Genel Toplam    :", "", 0);
                        // ARKAPLAN stores an image file name rather than a printed label.
                        cs4.ozelKodKaydet("ARKAPLAN", "ARKAPLAN", "OZELKOD", "invoiceBackRound.jpg", "", 0);
                    }
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2199' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("OZELKODLAR TABLOSUNDA ACIKLAMA VE ACIKLAMA2 ALANLARI BUYUTULDU", "OZELKODLAR");
                }
                if (mbtvers < 2200)
                {
                    // Adds a postal code to customer addresses and a postal code and invoice title
                    // to web members.
                    sqlCalistir("ALTER TABLE MUSTERIADRESLERI ADD POSTAKODU nvarchar (50) null", false);

                    sqlCalistir("ALTER TABLE Uyeler ADD faturapostakodu nvarchar (50) null", false);
                    sqlCalistir("ALTER TABLE Uyeler ADD faturaunvan nvarchar (100) null", false);

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2200' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);

                    guncellemeTablosunaYaz("MUSTERIADRESLERI POSTAKODU EKLENDI", "Siparis");

                }

                if (mbtvers < 2201)
                {
                    // FISNOTAKIP pairs each local document (its MBT* columns) with its counterpart
                    // in the commercial system (its KARSI* columns) and a timestamp, keyed by ID.
                    sqlCalistir("CREATE TABLE FISNOTAKIP ([ID] [int] IDENTITY(1,1) NOT NULL,"+
                        "MBTEVRAKSERI NVARCHAR(50) NULL," +
                        "MBTEVRAKSIRA NVARCHAR(50) NULL ," +
                        "MBTEVRAKTIPI NVARCHAR(50) NULL ,"+
                        "MBTALISSATISTIPI NVARCHAR(50) NULL ,"+
                        "MBTNORMALIADE NVARCHAR(50) NULL ,"+
                        "MBTMUSTERIKODU NVARCHAR(50) NULL ,"+
                        "KARSIEVRAKSERI NVARCHAR(50) NULL,"+
                        "KARSIEVRAKSIRA  NVARCHAR(50) NULL, "+
                        "KARSIFISNO  NVARCHAR(50) NULL, "+
                        "TARIH  DATETIME NULL,"+
                        "PRIMARY KEY(ID))",false);

                    // Warns before the backfill, which writes one FISNOTAKIP row per transferred
                    // document.
                    MyMessageBox.ShowBoxOkCancel("Güncelleme İşlemi Biraz uzun sürecektir!!!\nBittiğinde bilgi verecektir. Lütfen bekleyiniz.!!!", "Bilgi", 3);
                    // EKLEMESORGU is appended to every source query but stays empty, so each query
                    // returns all rows with AKTARILDI=1.
                    string EKLEMESORGU = "";
                    SqlConnection conn = new SqlConnection(frmGiris.connString);
                    try
                    {
                        conn.Open();
                        // Invoices come first, then dispatches, orders and collection movements,
                        // all read through conn.
                        string query = "SELECT * FROM FATURAMASTER WHERE AKTARILDI=1"+EKLEMESORGU;
                        SqlCommand cmd = new SqlCommand(query, conn);
                        SqlDataReader reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            // Each transferred document is mirrored. The MBT* columns and
                            // KARSIEVRAKSERI/KARSIEVRAKSIRA take the same series and number, TIPI
                            // fills MBTALISSATISTIPI, and KARSIFISNO is Yazdir.sagdanOku applied
                            // to fifteen zeros followed by the series and number, with 15 as its
                            // second argument. TARIH holds the server time of the copy, not the
                            // document date.
                            string sorgu = "INSERT INTO FISNOTAKIP (MBTEVRAKSERI,MBTEVRAKSIRA,MBTEVRAKTIPI,MBTALISSATISTIPI,MBTNORMALIADE,MBTMUSTERIKODU,KARSIEVRAKSERI,KARSIEVRAKSIRA,KARSIFISNO,TARIH)\r\n" +
                            "VALUES ('" + tirnakKacir(reader["EVRAKSERI"].ToString()) + "','" + tirnakKacir(reader["EVRAKSIRA"].ToString()) + "','" + tirnakKacir(reader["EVRAKTIPI"].ToString()) + "','" + tirnakKacir(reader["TIPI"].ToString()) + "','" + tirnakKacir(reader["NORMALIADE"].ToString()) + "','" + tirnakKacir(reader["MUSTERIKODU"].ToString()) + ""+
                            "','" + tirnakKacir(reader["EVRAKSERI"].ToString()) + "','" + tirnakKacir(reader["EVRAKSIRA"].ToString()) + "','" + tirnakKacir(Yazdir.sagdanOku("000000000000000" + reader["EVRAKSERI"].ToString() + reader["EVRAKSIRA"].ToString(),15)) + "',GETDATE())";
                            // The inserts go through clsDiger.sqlCalistir, not this class's
                            // helper, and never use conn, so they do not collide with the open
                            // reader.
                            clsDiger.sqlCalistir(sorgu, false);
                        }
                        reader.Close();
                        query = "SELECT * FROM IRSALIYEMASTER WHERE AKTARILDI=1" + EKLEMESORGU;
                        SqlCommand cmd1 = new SqlCommand(query, conn);
                        // The reader variable is reused for each source table. Each previous
                        // reader is closed first, because conn cannot run a new reader while one
                        // is open.
                        reader = cmd1.ExecuteReader();
                        while (reader.Read())
                        {
                            string sorgu = "INSERT INTO FISNOTAKIP (MBTEVRAKSERI,MBTEVRAKSIRA,MBTEVRAKTIPI,MBTALISSATISTIPI,MBTNORMALIADE,MBTMUSTERIKODU,KARSIEVRAKSERI,KARSIEVRAKSIRA,KARSIFISNO,TARIH)\r\n" +
                            "VALUES ('" + tirnakKacir(reader["EVRAKSERI"].ToString()) + "','" + tirnakKacir(reader["EVRAKSIRA"].ToString()) + "','" + tirnakKacir(reader["EVRAKTIPI"].ToString()) + "','" + tirnakKacir(reader["TIPI"].ToString()) + "','" + tirnakKacir(reader["NORMALIADE"].ToString()) + "','" + tirnakKacir(reader["MUSTERIKODU"].ToString()) + "" +
                            "','" + tirnakKacir(reader["EVRAKSERI"].ToString()) + "','" + tirnakKacir(reader["EVRAKSIRA"].ToString()) + "','" + tirnakKacir(Yazdir.sagdanOku("000000000000000" + reader["EVRAKSERI"].ToString() + reader["EVRAKSIRA"].ToString(), 15)) + "',GETDATE())";
                            clsDiger.sqlCalistir(sorgu, false);
                        }
                        reader.Close();
                        query = "SELECT * FROM SIPARISMASTER WHERE AKTARILDI=1" + EKLEMESORGU;
                        SqlCommand cmd2 = new SqlCommand(query, conn);
                        reader = cmd2.ExecuteReader();
                        while (reader.Read())
                        {
                            string sorgu = "INSERT INTO FISNOTAKIP (MBTEVRAKSERI,MBTEVRAKSIRA,MBTEVRAKTIPI,MBTALISSATISTIPI,MBTNORMALIADE,MBTMUSTERIKODU,KARSIEVRAKSERI,KARSIEVRAKSIRA,KARSIFISNO,TARIH)\r\n" +
                            "VALUES ('" + tirnakKacir(reader["EVRAKSERI"].ToString()) + "','" + tirnakKacir(reader["EVRAKSIRA"].ToString()) + "','" + tirnakKacir(reader["EVRAKTIPI"].ToString()) + "','" + tirnakKacir(reader["TIPI"].ToString()) + "','" + tirnakKacir(reader["NORMALIADE"].ToString()) + "','" + tirnakKacir(reader["MUSTERIKODU"].ToString()) + "" +
                            "','" + tirnakKacir(reader["EVRAKSERI"].ToString()) + "','" + tirnakKacir(reader["EVRAKSIRA"].ToString()) + "','" + tirnakKacir(Yazdir.sagdanOku("000000000000000" + reader["EVRAKSERI"].ToString() + reader["EVRAKSIRA"].ToString(), 15)) + "',GETDATE())";
                            clsDiger.sqlCalistir(sorgu, false);
                        }
                        reader.Close();
                        // Only TAHSILAT rows are copied from CARIHAREKETLER.
                        query = "SELECT * FROM CARIHAREKETLER WHERE AKTARILDI=1 AND EVRAKTIPI='TAHSILAT'" + EKLEMESORGU;
                        SqlCommand cmd3 = new SqlCommand(query, conn);
                        reader = cmd3.ExecuteReader();
                        while (reader.Read())
                        {
                            // CARIHAREKETLER names its columns differently, so EVRAKSIRANO
                            // supplies the number and HAREKETTURU supplies the purchase/sale type
                            // for these rows.
                            string sorgu = "INSERT INTO FISNOTAKIP (MBTEVRAKSERI,MBTEVRAKSIRA,MBTEVRAKTIPI,MBTALISSATISTIPI,MBTNORMALIADE,MBTMUSTERIKODU,KARSIEVRAKSERI,KARSIEVRAKSIRA,KARSIFISNO,TARIH)\r\n" +
                            "VALUES ('" + tirnakKacir(reader["EVRAKSERI"].ToString()) + "','" + tirnakKacir(reader["EVRAKSIRANO"].ToString()) + "','" + tirnakKacir(reader["EVRAKTIPI"].ToString()) + "','" + tirnakKacir(reader["HAREKETTURU"].ToString()) + "','" + tirnakKacir(reader["NORMALIADE"].ToString()) + "','" + tirnakKacir(reader["MUSTERIKODU"].ToString()) + "" +
                            "','" + tirnakKacir(reader["EVRAKSERI"].ToString()) + "','" + tirnakKacir(reader["EVRAKSIRANO"].ToString()) + "','" + tirnakKacir(Yazdir.sagdanOku("000000000000000" + reader["EVRAKSERI"].ToString() + reader["EVRAKSIRANO"].ToString(), 15)) + "',GETDATE())";
                            clsDiger.sqlCalistir(sorgu, false);
                        }
                        reader.Close();
                        conn.Close();
                        // The completion message appears only when all four passes finish. On an
                        // exception the catch closes conn without a message, and 2201 is still
                        // recorded.
                        MyMessageBox.ShowBoxOkCancel("Güncelleme Başarı ile Bitti", "Bilgi", 3);
                    }
                    catch
                    {
                        conn.Close();
                    }
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2201' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);

                    guncellemeTablosunaYaz("TICARI SISTEM AKTARIM FISTAKIP EKLENDI", "Siparis");
                }

                if (mbtvers < 2202)
                {
                    // PROJEKODU and YETKIKODU are guarded separately, each on TEKLIFMASTER, and
                    // each adds the matching column to TEKLIFDETAY as well.
                    if (!kolonVarmi("TEKLIFMASTER", "PROJEKODU"))
                    {
                        sqlCalistir("ALTER TABLE TEKLIFMASTER ADD PROJEKODU NVARCHAR(50) NULL", false);
                        sqlCalistir("ALTER TABLE TEKLIFDETAY ADD PROJEKODU NVARCHAR(50) NULL", false);

                    }

                    if (!kolonVarmi("TEKLIFMASTER", "YETKIKODU"))
                    {
                        sqlCalistir("ALTER TABLE TEKLIFMASTER ADD YETKIKODU NVARCHAR(50) NULL", false);
                        sqlCalistir("ALTER TABLE TEKLIFDETAY ADD YETKIKODU NVARCHAR(50) NULL", false);

                    }

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2202' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);

                    guncellemeTablosunaYaz("TEKLIF TABLOLARINA PROJEKODU,YETKIKODU ALANLARI EKLENDI", "DETAY");
                }

                if (mbtvers < 2203)
                {
                    // The MIKTAR2 columns for all five detail tables hang off the STOKHAR check
                    // alone. Existing rows are then set to 0 where the value is NULL.
                    if (!kolonVarmi("STOKHAR", "MIKTAR2"))
                    {
                        sqlCalistir("ALTER TABLE STOKHAR ADD MIKTAR2 FLOAT NULL", false);
                        sqlCalistir("ALTER TABLE STOKHAR2 ADD MIKTAR2 FLOAT NULL", false);
                        sqlCalistir("ALTER TABLE SIPARISDETAY ADD MIKTAR2 FLOAT NULL", false);
                        sqlCalistir("ALTER TABLE SIPARISDETAY2 ADD MIKTAR2 FLOAT NULL", false);
                        sqlCalistir("ALTER TABLE TEKLIFDETAY ADD MIKTAR2 FLOAT NULL", false);
                        sqlCalistir("UPDATE STOKHAR SET MIKTAR2=0 WHERE MIKTAR2 IS NULL", false);
                        sqlCalistir("UPDATE STOKHAR2 SET MIKTAR2=0 WHERE MIKTAR2 IS NULL", false);
                        sqlCalistir("UPDATE SIPARISDETAY SET MIKTAR2=0 WHERE MIKTAR2 IS NULL", false);
                        sqlCalistir("UPDATE SIPARISDETAY2 SET MIKTAR2=0 WHERE MIKTAR2 IS NULL", false);
                        sqlCalistir("UPDATE TEKLIFDETAY SET MIKTAR2=0 WHERE MIKTAR2 IS NULL", false);
                    }
                    // The BIRIMKODU2 columns are also guarded only by STOKHAR. No backfill
                    // follows, so existing rows hold NULL.
                    if (!kolonVarmi("STOKHAR", "BIRIMKODU2"))
                    {
                        sqlCalistir("ALTER TABLE STOKHAR ADD BIRIMKODU2 NVARCHAR(50) NULL", false);
                        sqlCalistir("ALTER TABLE STOKHAR2 ADD BIRIMKODU2 NVARCHAR(50) NULL", false);
                        sqlCalistir("ALTER TABLE SIPARISDETAY ADD BIRIMKODU2 NVARCHAR(50) NULL", false);
                        sqlCalistir("ALTER TABLE SIPARISDETAY2 ADD BIRIMKODU2 NVARCHAR(50) NULL", false);
                        sqlCalistir("ALTER TABLE TEKLIFDETAY ADD BIRIMKODU2 NVARCHAR(50) NULL", false);
                    }

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2203' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);

                    guncellemeTablosunaYaz("DETAY TABLOLARINA MIKTAR2,BIRIM2 ALANLARI EKLENDI", "DETAY");
                }

                if (mbtvers < 2204)
                {
                    if (!kolonVarmi("PARAMETRELERIMIZ", "ONLINEFISYAZSIN"))
                    {
                        sqlCalistir("ALTER TABLE PARAMETRELERIMIZ ADD ONLINEFISYAZSIN INT NULL", false);
                        sqlCalistir("UPDATE PARAMETRELERIMIZ SET ONLINEFISYAZSIN=0", false);
                        // All the print-count columns on the master tables sit inside the
                        // ONLINEFISYAZSIN check, so they are added only in the call that adds that
                        // parameter column.
                        sqlCalistir("ALTER TABLE FATURAMASTER2 ADD YAZDIRMASAYISI INT NULL  DEFAULT(0)", false);
                        sqlCalistir("UPDATE FATURAMASTER2 SET YAZDIRMASAYISI=0", false);
                        sqlCalistir("ALTER TABLE FATURAMASTER2 ADD YAZDIRMASAYISI INT NULL DEFAULT(0)", false);
                        sqlCalistir("UPDATE FATURAMASTER2 SET YAZDIRMASAYISI=0", false);
                        sqlCalistir("ALTER TABLE IRSALIYEMASTER2 ADD YAZDIRMASAYISI INT NULL DEFAULT(0)", false);
                        sqlCalistir("UPDATE IRSALIYEMASTER2 SET YAZDIRMASAYISI=0", false);
                        sqlCalistir("ALTER TABLE SIPARISMASTER2 ADD YAZDIRMASAYISI INT NULL DEFAULT(0)", false);
                        sqlCalistir("UPDATE SIPARISMASTER2 SET YAZDIRMASAYISI=0", false);
                        sqlCalistir("ALTER TABLE TEKLIFMASTER2 ADD YAZDIRMASAYISI INT NULL DEFAULT(0)", false);
                        sqlCalistir("UPDATE TEKLIFMASTER2 SET YAZDIRMASAYISI=0", false);
                        sqlCalistir("ALTER TABLE FATURAMASTER ADD YAZDIRMASAYISI INT NULL DEFAULT(0)", false);
                        sqlCalistir("UPDATE FATURAMASTER SET YAZDIRMASAYISI=0", false);
                        sqlCalistir("ALTER TABLE FATURAMASTER ADD YAZDIRMASAYISI INT NULL DEFAULT(0)", false);
                        sqlCalistir("UPDATE FATURAMASTER SET YAZDIRMASAYISI=0", false);
                        sqlCalistir("ALTER TABLE IRSALIYEMASTER ADD YAZDIRMASAYISI INT NULL DEFAULT(0)", false);
                        sqlCalistir("UPDATE IRSALIYEMASTER SET YAZDIRMASAYISI=0", false);
                        sqlCalistir("ALTER TABLE SIPARISMASTER ADD YAZDIRMASAYISI INT NULL DEFAULT(0)", false);
                        sqlCalistir("UPDATE SIPARISMASTER SET YAZDIRMASAYISI=0", false);
                        sqlCalistir("ALTER TABLE TEKLIFMASTER ADD YAZDIRMASAYISI INT NULL DEFAULT(0)", false);
                        sqlCalistir("UPDATE TEKLIFMASTER SET YAZDIRMASAYISI=0", false);

                    }
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2204' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);

                    guncellemeTablosunaYaz("PARAMETRELERIMIZ TABLOLARINA ONLINEFISYAZSIN, MASTER TABLOLARA YAZDIRMASAYISI ALANLARI EKLENDI", "DETAY");
                }

                if (mbtvers < 2205)
                {
                    // Checks MIKTAR2 table by table. A detail table that still lacked it after
                    // 2203, whose single check looked only at STOKHAR, now gets the column with a
                    // 0 backfill.
                    if (!kolonVarmi("STOKHAR", "MIKTAR2"))
                    {
                        sqlCalistir("ALTER TABLE STOKHAR ADD MIKTAR2 FLOAT NULL", false);
                        sqlCalistir("UPDATE STOKHAR SET MIKTAR2=0 WHERE MIKTAR2 IS NULL", false);
                    }
                    if (!kolonVarmi("STOKHAR2", "MIKTAR2"))
                    {
                        sqlCalistir("ALTER TABLE STOKHAR2 ADD MIKTAR2 FLOAT NULL", false);
                        sqlCalistir("UPDATE STOKHAR2 SET MIKTAR2=0 WHERE MIKTAR2 IS NULL", false);
                    }
                    if (!kolonVarmi("SIPARISDETAY", "MIKTAR2"))
                    {

                        sqlCalistir("ALTER TABLE SIPARISDETAY ADD MIKTAR2 FLOAT NULL", false);
                        sqlCalistir("UPDATE SIPARISDETAY SET MIKTAR2=0 WHERE MIKTAR2 IS NULL", false);
                    }
                    if (!kolonVarmi("SIPARISDETAY2", "MIKTAR2"))
                    {
                        sqlCalistir("ALTER TABLE SIPARISDETAY2 ADD MIKTAR2 FLOAT NULL", false);
                        sqlCalistir("UPDATE SIPARISDETAY2 SET MIKTAR2=0 WHERE MIKTAR2 IS NULL", false);
                    }
                    if (!kolonVarmi("TEKLIFDETAY", "MIKTAR2"))
                    {
                        sqlCalistir("ALTER TABLE TEKLIFDETAY ADD MIKTAR2 FLOAT NULL", false);
                        sqlCalistir("UPDATE TEKLIFDETAY SET MIKTAR2=0 WHERE MIKTAR2 IS NULL", false);
                    }

                    // BIRIMKODU2 keeps the single STOKHAR guard from 2203.
                    if (!kolonVarmi("STOKHAR", "BIRIMKODU2"))
                    {
                        sqlCalistir("ALTER TABLE STOKHAR ADD BIRIMKODU2 NVARCHAR(50) NULL", false);
                        sqlCalistir("ALTER TABLE STOKHAR2 ADD BIRIMKODU2 NVARCHAR(50) NULL", false);
                        sqlCalistir("ALTER TABLE SIPARISDETAY ADD BIRIMKODU2 NVARCHAR(50) NULL", false);
                        sqlCalistir("ALTER TABLE SIPARISDETAY2 ADD BIRIMKODU2 NVARCHAR(50) NULL", false);
                        sqlCalistir("ALTER TABLE TEKLIFDETAY ADD BIRIMKODU2 NVARCHAR(50) NULL", false);
                    }

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2205' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);

                    guncellemeTablosunaYaz("DETAY TABLOLARINA MIKTAR2,BIRIM2 ALANLARI EKLENDI", "DETAY");
                }

                if (mbtvers < 2206)
                {
                    // HATIRLATMALAR is created together with one seed reminder, both only when the
                    // table is missing.
                    if (!tabloVarmi("HATIRLATMALAR"))
                    {
                        sqlCalistir("CREATE TABLE [dbo].[HATIRLATMALAR](\r\n" +
                            "	[ID] [int] IDENTITY(1,1) NOT NULL,\r\n" +
                            "   PLASIYERKODU NVARCHAR(50) NULL,\r\n" +
                            "   TARIH DATETIME NULL,\r\n" +
                            "   AKTIF INT NULL,\r\n" +
                            "   MUSTERIKODU NVARCHAR(50) NULL,\r\n " +
                            "   ACIKLAMA NVARCHAR(250) NULL,\r\n" +
                            "   TERMINALID  INT NULL,PRIMARY KEY(ID))", false);

                        // Seeds a reminder for salesperson 'mbt' with GETDATE() as TARIH. The
                        // quoted '1', '0' and '0' are converted by SQL Server to INT for AKTIF and
                        // TERMINALID, and MUSTERIKODU stores the text '0'.
                        sqlCalistir("INSERT INTO HATIRLATMALAR (PLASIYERKODU,TARIH,AKTIF,MUSTERIKODU,ACIKLAMA,TERMINALID) VALUES ('mbt',GETDATE(),'1','0','Hatırlatma Listesi eklenmiştir! Cari Yönetiminden kullanabilirsiniz.','0')",false);
                    }

                    

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2206' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);

                    guncellemeTablosunaYaz("HATIRLATMALAR TABLOSU EKLENDI", "HATIRLATMALAR");
                }

                if (mbtvers < 2207)
                {
                    // Opening, closing and delivery times are each added under their own check.
                    // Rows that are still NULL then receive one fixed datetime literal.
                    if (!kolonVarmi("MUSTERI", "ACILISSAATI"))
                    {
                        sqlCalistir("ALTER TABLE MUSTERI ADD ACILISSAATI DATETIME NULL", false);
                        // The WHERE clause touches only rows that are still NULL, so the statement
                        // leaves already-set times alone.
                        sqlCalistir("UPDATE MUSTERI SET ACILISSAATI='1919-05-19 00:00:00.000' WHERE ACILISSAATI IS NULL",false);
                    }

                    if (!kolonVarmi("MUSTERI", "KAPANISSAATI"))
                    {
                        sqlCalistir("ALTER TABLE MUSTERI ADD KAPANISSAATI DATETIME NULL", false);
                        sqlCalistir("UPDATE MUSTERI SET KAPANISSAATI='1919-05-19 00:00:00.000' WHERE KAPANISSAATI IS NULL", false);
                    }

                    if (!kolonVarmi("MUSTERI", "TESLIMSAATI"))
                    {
                        sqlCalistir("ALTER TABLE MUSTERI ADD TESLIMSAATI DATETIME NULL", false);
                        sqlCalistir("UPDATE MUSTERI SET TESLIMSAATI='1919-05-19 00:00:00.000' WHERE TESLIMSAATI IS NULL", false);
                    }

                    if (!kolonVarmi("MUSTERI", "DEMIRBAS"))
                    {
                        sqlCalistir("ALTER TABLE MUSTERI ADD DEMIRBAS NVARCHAR(50) NULL", false);
                    }

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2207' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);

                    guncellemeTablosunaYaz("MUSTERI TABLOLARINA ACILISSAATI,KAPANISSAATI,TESIMSAATI ALANLARI EKLENDI", "MUSTERI");
                }


                if (mbtvers < 2208)
                {
                    // Multi-currency cash codes. Each of the four tender families (cash, card with
                    // prefix KK, cheque with prefix CEK, note with prefix SENET) gets three
                    // currency slots, each added under its own check.
                    if (!kolonVarmi("PLASIYERLER", "KASAKODUDOVIZTIPI1"))
                    {
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD KASAKODUDOVIZTIPI1 NVARCHAR(50) NULL", false);
                        // Slot 1 of each family takes the company currency from
                        // frmGiris.sirketDovizTipi, quoted through tirnakKacir. Slots 2 and 3 and
                        // their cash-code partners start NULL.
                        sqlCalistir("UPDATE PLASIYERLER SET KASAKODUDOVIZTIPI1='"+tirnakKacir(frmGiris.sirketDovizTipi)+"'", false);
                    }
                    if (!kolonVarmi("PLASIYERLER", "KASAKODUDOVIZTIPI2"))
                    {
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD KASAKODUDOVIZTIPI2 NVARCHAR(50) NULL", false);

                        sqlCalistir("ALTER TABLE PLASIYERLER ADD KASAKODU2 NVARCHAR(50) NULL", false);
                    }
                    if (!kolonVarmi("PLASIYERLER", "KASAKODUDOVIZTIPI3"))
                    {
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD KASAKODUDOVIZTIPI3 NVARCHAR(50) NULL", false);

                        sqlCalistir("ALTER TABLE PLASIYERLER ADD KASAKODU3 NVARCHAR(50) NULL", false);
                    }

                    // Card cash codes follow the same pattern. The DOVIZTIPI2 and DOVIZTIPI3
                    // checks also add KKKASAKODU2 and KKKASAKODU3.
                    if (!kolonVarmi("PLASIYERLER", "KKKASAKODUDOVIZTIPI1"))
                    {
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD KKKASAKODUDOVIZTIPI1 NVARCHAR(50) NULL", false);
                        sqlCalistir("UPDATE PLASIYERLER SET KKKASAKODUDOVIZTIPI1='" + tirnakKacir(frmGiris.sirketDovizTipi) + "'", false);
                    }
                    if (!kolonVarmi("PLASIYERLER", "KKKASAKODUDOVIZTIPI2"))
                    {
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD KKKASAKODUDOVIZTIPI2 NVARCHAR(50) NULL", false);

                        sqlCalistir("ALTER TABLE PLASIYERLER ADD KKKASAKODU2 NVARCHAR(50) NULL", false);
                    }
                    if (!kolonVarmi("PLASIYERLER", "KKKASAKODUDOVIZTIPI3"))
                    {
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD KKKASAKODUDOVIZTIPI3 NVARCHAR(50) NULL", false);

                        sqlCalistir("ALTER TABLE PLASIYERLER ADD KKKASAKODU3 NVARCHAR(50) NULL", false);
                    }



                    // Cheque cash codes, with the same three-slot layout as the cash family.
                    if (!kolonVarmi("PLASIYERLER", "CEKKASAKODUDOVIZTIPI1"))
                    {
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD CEKKASAKODUDOVIZTIPI1 NVARCHAR(50) NULL", false);
                        sqlCalistir("UPDATE PLASIYERLER SET CEKKASAKODUDOVIZTIPI1='" + tirnakKacir(frmGiris.sirketDovizTipi) + "'", false);
                    }
                    if (!kolonVarmi("PLASIYERLER", "CEKKASAKODUDOVIZTIPI2"))
                    {
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD CEKKASAKODUDOVIZTIPI2 NVARCHAR(50) NULL", false);

                        sqlCalistir("ALTER TABLE PLASIYERLER ADD CEKKASAKODU2 NVARCHAR(50) NULL", false);
                    }
                    if (!kolonVarmi("PLASIYERLER", "CEKKASAKODUDOVIZTIPI3"))
                    {
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD CEKKASAKODUDOVIZTIPI3 NVARCHAR(50) NULL", false);

                        sqlCalistir("ALTER TABLE PLASIYERLER ADD CEKKASAKODU3 NVARCHAR(50) NULL", false);
                    }


                    // Note cash codes, the last of the four families handled by this block.
                    if (!kolonVarmi("PLASIYERLER", "SENETKASAKODUDOVIZTIPI1"))
                    {
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD SENETKASAKODUDOVIZTIPI1 NVARCHAR(50) NULL", false);
                        sqlCalistir("UPDATE PLASIYERLER SET SENETKASAKODUDOVIZTIPI1='" + tirnakKacir(frmGiris.sirketDovizTipi) + "'", false);
                    }
                    if (!kolonVarmi("PLASIYERLER", "SENETKASAKODUDOVIZTIPI2"))
                    {
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD SENETKASAKODUDOVIZTIPI2 NVARCHAR(50) NULL", false);

                        sqlCalistir("ALTER TABLE PLASIYERLER ADD SENETKASAKODU2 NVARCHAR(50) NULL", false);
                    }
                    if (!kolonVarmi("PLASIYERLER", "SENETKASAKODUDOVIZTIPI3"))
                    {
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD SENETKASAKODUDOVIZTIPI3 NVARCHAR(50) NULL", false);

                        sqlCalistir("ALTER TABLE PLASIYERLER ADD SENETKASAKODU3 NVARCHAR(50) NULL", false);
                    }

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2208' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);

                    guncellemeTablosunaYaz("KASALAR BIRDEN FAZLA DOVIZ KASA EKLENDI", "PLASIYERLER");
                }



                // The running program's number is compared with the value read at the start, not
                // with anything written in this run. Program 2205 against a database stored at
                // 2208 warns. Against a database at 2100 it does not, even though this run has
                // just raised that database past 2205. Every block up to 2208 has already run
                // before this check.
                if (scalVersiyon < mbtvers)
                {
                    MyMessageBox.ShowBoxOkCancel("Şu an kullandığınız sürüm eski o yüzden giriş yapmanız önerilmez. Lütfen güncelleme Yapınız. Güncelleme yapmamanız hatalı kayıtlara sebep olabiilir.", "Bilgi", 30);
                }


                if (mbtvers < 2209)
                {
                    // PERAKENDEKDVDAHIL is a one-character text column, and every existing row is
                    // set to '1'.
                    sqlCalistir("ALTER TABLE PARAMETRELERIMIZ ADD PERAKENDEKDVDAHIL nvarchar (1) null", false);
                  
                    sqlCalistir("UPDATE PARAMETRELERIMIZ SET PERAKENDEKDVDAHIL='1'", false);

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2209' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);

                    guncellemeTablosunaYaz("PARAMETRELERIMIZ PERAKENDEKDVDAHIL EKLENDI", "PARAMETRELERIMIZ");
                }



                if (mbtvers < 2210)
                {
                    // Second-unit quantity columns on five detail tables, each set to 0 for
                    // existing rows.
                    sqlCalistir("ALTER TABLE STOKHAR ADD BIRIMMIKTAR2 FLOAT NULL", false);
                    sqlCalistir("ALTER TABLE STOKHAR2 ADD BIRIMMIKTAR2 FLOAT NULL", false);
                    sqlCalistir("ALTER TABLE SIPARISDETAY ADD BIRIMMIKTAR2 FLOAT NULL", false);
                    sqlCalistir("ALTER TABLE SIPARISDETAY2 ADD BIRIMMIKTAR2 FLOAT NULL", false);
                    sqlCalistir("ALTER TABLE TEKLIFDETAY ADD BIRIMMIKTAR2 FLOAT NULL", false);
                    sqlCalistir("UPDATE STOKHAR SET BIRIMMIKTAR2=0", false);
                    sqlCalistir("UPDATE STOKHAR2 SET BIRIMMIKTAR2=0", false);
                    sqlCalistir("UPDATE SIPARISDETAY SET BIRIMMIKTAR2=0", false);
                    sqlCalistir("UPDATE SIPARISDETAY2 SET BIRIMMIKTAR2=0", false);
                    sqlCalistir("UPDATE TEKLIFDETAY SET BIRIMMIKTAR2=0", false);
                    
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2210' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);

                    guncellemeTablosunaYaz("IKINCI BIRIM DUZENLENDI", "DETAY TABLOALR");
                }



                if (mbtvers < 2211)
                {
                    // Exchange rates gain a TIPI column, and every existing rate is marked with
                    // the literal 'TCMB'.
                    sqlCalistir("ALTER TABLE DOVIZKURLARI ADD TIPI NVARCHAR(10) NULL", false);
                    sqlCalistir("UPDATE DOVIZKURLARI SET TIPI='TCMB'", false);

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2211' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);

                    guncellemeTablosunaYaz("DOVIZKURLARI TIPI EKLENDI", "DOVIZKURLARI");
                }

                if (mbtvers < 2212)
                {
                    // Second list of other depots, starting as an empty string for every
                    // salesperson.
                    sqlCalistir("ALTER TABLE PLASIYERLER ADD DIGERDEPOLAR2 NVARCHAR (1000) NULL", false);
                    sqlCalistir("UPDATE PLASIYERLER SET DIGERDEPOLAR2=''", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2212' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("PLASIYERLERE DIGER DEPOLAR2 EKLENDI EKLENDI", "PLASIYERLER");
                }




                if (mbtvers < 2213)
                {
                    // The negative-quantity allowance starts at 0 for every salesperson.
                    sqlCalistir("ALTER TABLE PLASIYERLER ADD NEGATIFMIKTAR FLOAT DEFAULT(0) NULL", false);
                    sqlCalistir("UPDATE PLASIYERLER SET NEGATIFMIKTAR=0", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2213' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("PLASIYERLERE DIGER NEGATIFMIKTAR EKLENDI", "PLASIYERLER");
                }

                if (mbtvers < 2214)
                {

                    // TAKIPNO is added with a '' default to XZ_RAPORLARI and to the account,
                    // invoice, stock, dispatch, order and quote tables, with no backfill.
                    // XZ_RAPORLARI also gets an INT time column.
                    sqlCalistir("ALTER TABLE XZ_RAPORLARI ADD TAKIPNO NVARCHAR (100) DEFAULT('') NULL", false);
                    sqlCalistir("ALTER TABLE XZ_RAPORLARI ADD NORVELIAZAMAN INT DEFAULT(0) NULL", false);

                    sqlCalistir("ALTER TABLE CARIHAREKETLER ADD TAKIPNO NVARCHAR (100) DEFAULT('') NULL", false);
                    sqlCalistir("ALTER TABLE CARIHAREKETLER2 ADD TAKIPNO NVARCHAR (100) DEFAULT('') NULL", false);

                    sqlCalistir("ALTER TABLE FATURAMASTER ADD TAKIPNO NVARCHAR (100) DEFAULT('') NULL", false);
                    sqlCalistir("ALTER TABLE FATURAMASTER2 ADD TAKIPNO NVARCHAR (100) DEFAULT('') NULL", false);

                    sqlCalistir("ALTER TABLE STOKHAR ADD TAKIPNO NVARCHAR (100) DEFAULT('') NULL", false);
                    sqlCalistir("ALTER TABLE STOKHAR2 ADD TAKIPNO NVARCHAR (100) DEFAULT('') NULL", false);

                    sqlCalistir("ALTER TABLE IRSALIYEMASTER ADD TAKIPNO NVARCHAR (100) DEFAULT('') NULL", false);
                    sqlCalistir("ALTER TABLE IRSALIYEMASTER2 ADD TAKIPNO NVARCHAR (100) DEFAULT('') NULL", false);

                    sqlCalistir("ALTER TABLE SIPARISMASTER ADD TAKIPNO NVARCHAR (100) DEFAULT('') NULL", false);
                    sqlCalistir("ALTER TABLE SIPARISMASTER2 ADD TAKIPNO NVARCHAR (100) DEFAULT('') NULL", false);

                    sqlCalistir("ALTER TABLE SIPARISDETAY ADD TAKIPNO NVARCHAR (100) DEFAULT('') NULL", false);
                    sqlCalistir("ALTER TABLE SIPARISDETAY2 ADD TAKIPNO NVARCHAR (100) DEFAULT('') NULL", false);

                    sqlCalistir("ALTER TABLE TEKLIFMASTER ADD TAKIPNO NVARCHAR (100) DEFAULT('') NULL", false);
                    sqlCalistir("ALTER TABLE TEKLIFDETAY ADD TAKIPNO NVARCHAR (100) DEFAULT('') NULL", false);




                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2214' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("TUM TABLOLARA TAKIPNO EKLENDI", "TUM");
                }


                if (mbtvers < 2215)
                {
                    // Kiosk code list for categories, defaulting to an empty string for later
                    // inserts.
                    sqlCalistir("ALTER TABLE KATEGORILER ADD KIOSKKODLARI NVARCHAR (255) DEFAULT('') NULL", false);

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2215' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("KATEGORILER TABLOLARA KIOSKKODLARI EKLENDI", "KATEGORILER");
                }

                if (mbtvers < 2217)
                {
                    // CARIHAREKETLER3 repeats the account-movement layout with the columns from
                    // earlier blocks built in: withholding, e-mail tracking and TAKIPNO.
                    // TEXTIMAGE_ON is allowed here because EPOSTAACIKLAMA is NVARCHAR(MAX). The ''
                    // default on the INT column TAKSITLEREVRAKSIRA converts to 0.
                    sqlCalistir("CREATE TABLE [dbo].[CARIHAREKETLER3](\r\n"+
	"	[ID] [int] IDENTITY(1,1) NOT NULL,\r\n"+
	"	[MUSTERIKODU] [nvarchar](50) NULL,\r\n"+
	"	[TARIH] [smalldatetime] NULL,\r\n"+
	"	[VADETARIHI] [smalldatetime] NULL,\r\n"+
	"	[FISNO] [nvarchar](50) NULL,\r\n"+
	"	[EVRAKSERI] [nvarchar](50) NULL,\r\n"+
	"	[EVRAKSIRANO] [nvarchar](50) NULL,\r\n"+
	"	[ACIKLAMA] [nvarchar](50) NULL,\r\n"+
	"	[ACIKLAMA2] [nvarchar](200) NULL,\r\n"+
	"	[BORC] [float] NULL,\r\n"+
	"	[ALACAK] [float] NULL,\r\n"+
	"	[BAKIYE] [float] NULL,\r\n"+
	"	[HAREKETTURU] [nvarchar](50) NULL,\r\n"+
	"	[MIKTAR] [float] NULL,\r\n"+
	"	[PLASIYERKODU] [nvarchar](50) NULL,\r\n"+
	"	[DOVIZTIPI] [nvarchar](50) NULL,\r\n"+
	"	[DOVIZKURU] [float] NULL,\r\n"+
	"	[DOVIZTUTARI] [float] NULL,\r\n"+
	"	[KASAKODU] [nvarchar](50) NULL,\r\n"+
	"	[KAYITZAMANI] [smalldatetime] NULL,\r\n"+
	"	[GUNCELLEMEZAMANI] [smalldatetime] NULL,\r\n"+
	"	[PORTFOYNO] [int] NULL,\r\n"+
	"	[IPTAL] [bit] NULL,\r\n"+
	"	[AKTARILDI] [bit] NULL,\r\n"+
	"	[KARSIMUSTERIKODU] [nvarchar](100) NULL,\r\n"+
	"	[OZELKOD] [nvarchar](100) NULL,\r\n"+
	"	[KARSIREF] [bigint] NULL,\r\n"+
	"	[KESIDEEDEN] [nvarchar](200) NULL,\r\n"+
	"	[BANKA] [nvarchar](50) NULL,\r\n"+
	"	[SUBE] [nvarchar](50) NULL,\r\n"+
	"	[CEKNO] [nvarchar](50) NULL,\r\n"+
	"	[VADE] [smalldatetime] NULL,\r\n"+
	"	[KEFIL] [nvarchar](200) NULL,\r\n"+
	"	[KREDIKARTNO] [nvarchar](30) NULL,\r\n"+
	"	[EVRAKTIPI] [nvarchar](50) NULL,\r\n"+
	"	[FATURAEVRAKSERI] [nvarchar](50) NULL,\r\n"+
	"	[FATURAEVRAKSIRA] [int] NULL,\r\n"+
	"	[NORMALIADE] [nvarchar](10) NULL DEFAULT ('NORMAL'),\r\n"+
	"	[TAKSITLEREVRAKSERI] [nvarchar](10) NULL DEFAULT (''),\r\n"+
	"	[TAKSITLEREVRAKSIRA] [int] NULL DEFAULT (''),\r\n"+
	"	[ODENENTUTAR] [float] NULL DEFAULT ((0)),\r\n"+
	"	[TERMINALID] [int] NULL DEFAULT ((0)),\r\n"+
	"	[ENLEM] [nvarchar](50) NULL DEFAULT (''),\r\n"+
	"	[BOYLAM] [nvarchar](50) NULL DEFAULT (''),\r\n"+
	"	[TEVKIFATORANI] [float] NULL DEFAULT ((0)),\r\n"+
	"	[TEVKIFATTUTARI] [float] NULL DEFAULT ((0)),\r\n"+
	"	[EPOSTAGONDERILDIMI] [int] NULL DEFAULT ((0)),\r\n"+
	"	[EPOSTAACIKLAMA] [nvarchar](max) NULL,\r\n"+
	"	[TAKIPNO] [nvarchar](100) NULL DEFAULT (''),\r\n"+
	" CONSTRAINT [PK_CARIHAREKETLER3] PRIMARY KEY CLUSTERED \r\n(\r\n"+
	"	[ID] ASC\r\n"+
	")WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]\r\n"+
	") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]", false);

                    // FATURAMASTER3 repeats the invoice master layout, including print count and
                    // TAKIPNO. ACIKLAMA is NTEXT and EPOSTAACIKLAMA is NVARCHAR(MAX), which is
                    // what makes TEXTIMAGE_ON valid for this table.
                    sqlCalistir("CREATE TABLE [dbo].[FATURAMASTER3](\r\n"+
	"	[ID] [int] IDENTITY(1,1) NOT NULL,\r\n"+
	"	[EVRAKSERI] [nvarchar](50) NULL,\r\n"+
	"	[EVRAKSIRA] [nvarchar](50) NULL,\r\n"+
	"	[MUSTERIKODU] [nvarchar](50) NULL,\r\n"+
	"	[TIPI] [nvarchar](50) NULL,\r\n"+
	"	[FISNO] [nvarchar](50) NULL,\r\n"+
	"	[TARIH] [smalldatetime] NULL,\r\n"+
	"	[ODEMETARIHI] [smalldatetime] NULL,\r\n"+
	"	[MALFAZLASIKDV] [float] NULL,\r\n"+
	"	[MUSTERIISKONTOTOPLAMI] [float] NULL,\r\n"+
	"	[EVRAKISKONTOTOPLAMI] [float] NULL,\r\n"+
	"	[URUNISKONTOSUTOPLAMI] [float] NULL,\r\n"+
	"	[ARATOPLAM] [float] NULL,\r\n"+
	"	[KDVTUTARI] [float] NULL,\r\n"+
	"	[GENELTOPLAM] [float] NULL,\r\n"+
	"	[ISKONTOSUZARATOPLAM] [float] NULL,\r\n"+
	"	[ISKONTOSUZKDVTUTARI] [float] NULL,\r\n"+
	"	[ISKONTOSUZGENELTOPLAM] [float] NULL,\r\n"+
	"	[ACIKLAMA] [ntext] NULL,\r\n"+
	"	[DOVIZTIPI] [nvarchar](50) NULL,\r\n"+
	"	[DOVIZKURU] [float] NULL,\r\n"+
	"	[DOVIZTUTARI] [float] NULL,\r\n"+
	"	[AKTARILDI] [bit] NULL,\r\n"+
	"	[IPTAL] [bit] NULL,\r\n"+
	"	[KDV1] [float] NULL,\r\n"+
	"	[KDV1TOPLAM] [float] NULL,\r\n"+
	"	[KDV2] [float] NULL,\r\n"+
	"	[KDV2TOPLAM] [float] NULL,\r\n"+
	"	[KDV3] [float] NULL,\r\n"+
	"	[KDV3TOPLAM] [float] NULL,\r\n"+
	"	[KDV4] [float] NULL,\r\n"+
	"	[KDV4TOPLAM] [float] NULL,\r\n"+
	"	[KDV5] [float] NULL,\r\n"+
	"	[KDV5TOPLAM] [float] NULL,\r\n"+
	"	[EVRAKTIPI] [nvarchar](50) NULL,\r\n"+
	"	[SUBEKODU] [nvarchar](50) NULL DEFAULT ('0'),\r\n"+
	"	[FATURALASTIMI] [int] NULL DEFAULT ((1)),\r\n"+
	"	[BAGLANANEVRAKTIPI] [nvarchar](50) NULL,\r\n"+
	"	[PLASIYERKODU] [nvarchar](50) NULL,\r\n"+
	"	[DEPOKODU] [nvarchar](30) NULL,\r\n"+
	"	[NORMALIADE] [nvarchar](10) NULL DEFAULT ('NORMAL'),\r\n"+
	"	[ODEMETIPI] [nvarchar](50) NULL,\r\n"+
	"	[OZELKOD] [nvarchar](50) NULL,\r\n"+
	"	[IRSALIYESERI] [nvarchar](50) NULL,\r\n"+
	"	[IRSALIYENO] [int] NULL,\r\n"+
	"	[SEVKMUSTERIKODU] [nvarchar](50) NULL DEFAULT ('0'),\r\n"+
	"	[ISKONTO1] [float] NULL DEFAULT ((0)),\r\n"+
	"	[ISKONTO1TOPLAM] [float] NULL DEFAULT ((0)),\r\n"+
	"	[ISKONTO2] [float] NULL DEFAULT ((0)),\r\n"+
	"	[ISKONTO2TOPLAM] [float] NULL DEFAULT ((0)),\r\n"+
	"	[ISKONTO3] [float] NULL DEFAULT ((0)),\r\n"+
	"	[ISKONTO3TOPLAM] [float] NULL DEFAULT ((0)),\r\n"+
	"	[ADRESNO] [int] NULL DEFAULT ((0)),\r\n"+
	"	[SHARATOPLAM] [float] NULL DEFAULT ((0)),\r\n"+
	"	[SHKDVTUTARI] [float] NULL DEFAULT ((0)),\r\n"+
	"	[SHGENELTOPLAM] [float] NULL DEFAULT ((0)),\r\n"+
	"	[ZAMAN] [int] NULL DEFAULT ((0)),\r\n"+
	"	[KALEMADEDI] [int] NULL DEFAULT ((0)),\r\n"+
	"	[TESLIMTARIHI] [datetime] NULL,\r\n"+
	"	[KDVDAHILMI] [int] NULL DEFAULT ((0)),\r\n"+
	"	[ISARETKOY] [nvarchar](1) NULL DEFAULT (''),\r\n"+
	"	[PROJEKODU] [nvarchar](50) NULL,\r\n"+
	"	[YETKIKODU] [nvarchar](50) NULL,\r\n"+
	"	[TERMINALID] [int] NULL DEFAULT ((0)),\r\n"+
	"	[DOVIZKODU] [nvarchar](50) NULL DEFAULT (''),\r\n"+
	"	[KOSULKODU] [nvarchar](50) NULL DEFAULT (''),\r\n"+
	"	[ENLEM] [nvarchar](50) NULL DEFAULT (''),\r\n"+
	"	[BOYLAM] [nvarchar](50) NULL DEFAULT (''),\r\n"+
	"	[GUVENLIKKODU] [nvarchar](50) NULL DEFAULT (''),\r\n"+
	"	[SMSSTATUS] [int] NULL DEFAULT ((0)),\r\n"+
	"	[TEVKIFATORANI] [float] NULL DEFAULT ((0)),\r\n"+
	"	[TEVKIFATTUTARI] [float] NULL DEFAULT ((0)),\r\n"+
	"	[EPOSTAGONDERILDIMI] [int] NULL DEFAULT ((0)),\r\n"+
	"	[EPOSTAACIKLAMA] [nvarchar](max) NULL,\r\n"+
	"	[YAZDIRMASAYISI] [int] NULL DEFAULT ((0)),\r\n"+
	"	[TAKIPNO] [nvarchar](100) NULL DEFAULT (''),\r\n"+
	" CONSTRAINT [PK_FATURAMASTER3] PRIMARY KEY CLUSTERED \r\n(\r\n"+
	"	[ID] ASC\r\n"+
	")WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]\r\n"+
	") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]", false);

                    // IRSALIYEMASTER3 repeats the dispatch master layout, including HEDEFDEPOKODU
                    // and the withholding and e-mail columns, with the same large-value columns
                    // and so the same TEXTIMAGE_ON clause.
                    sqlCalistir("CREATE TABLE [dbo].[IRSALIYEMASTER3](\r\n"+
	"	[ID] [int] IDENTITY(1,1) NOT NULL,\r\n"+
	"	[EVRAKSERI] [nvarchar](50) NULL,\r\n"+
	"	[EVRAKSIRA] [nvarchar](50) NULL,\r\n"+
	"	[MUSTERIKODU] [nvarchar](50) NULL,\r\n"+
	"	[TIPI] [nvarchar](50) NULL,\r\n"+
	"	[FISNO] [nvarchar](50) NULL,\r\n"+
	"	[TARIH] [smalldatetime] NULL,\r\n"+
	"	[ODEMETARIHI] [smalldatetime] NULL,\r\n"+
	"	[MALFAZLASIKDV] [float] NULL,\r\n"+
	"	[MUSTERIISKONTOTOPLAMI] [float] NULL,\r\n"+
	"	[EVRAKISKONTOTOPLAMI] [float] NULL,\r\n"+
	"	[URUNISKONTOSUTOPLAMI] [float] NULL,\r\n"+
	"	[ARATOPLAM] [float] NULL,\r\n"+
	"	[KDVTUTARI] [float] NULL,\r\n"+
	"	[GENELTOPLAM] [float] NULL,\r\n"+
	"	[ISKONTOSUZARATOPLAM] [float] NULL,\r\n"+
	"	[ISKONTOSUZKDVTUTARI] [float] NULL,\r\n"+
	"	[ISKONTOSUZGENELTOPLAM] [float] NULL,\r\n"+
	"	[ACIKLAMA] [ntext] NULL,\r\n"+
	"	[DOVIZTIPI] [nvarchar](50) NULL,\r\n"+
	"	[DOVIZKURU] [float] NULL,\r\n"+
	"	[DOVIZTUTARI] [float] NULL,\r\n"+
	"	[AKTARILDI] [bit] NULL,\r\n"+
	"	[IPTAL] [bit] NULL,\r\n"+
	"	[KDV1] [float] NULL,\r\n"+
	"	[KDV1TOPLAM] [float] NULL,\r\n"+
	"	[KDV2] [float] NULL,\r\n"+
	"	[KDV2TOPLAM] [float] NULL,\r\n"+
	"	[KDV3] [float] NULL,\r\n"+
	"	[KDV3TOPLAM] [float] NULL,\r\n"+
	"	[KDV4] [float] NULL,\r\n"+
	"	[KDV4TOPLAM] [float] NULL,\r\n"+
	"	[KDV5] [float] NULL,\r\n"+
	"	[KDV5TOPLAM] [float] NULL,\r\n"+
	"	[EVRAKTIPI] [nvarchar](50) NULL,\r\n"+
	"	[SUBEKODU] [nvarchar](50) NULL DEFAULT ('0'),\r\n"+
	"	[FATURALASTIMI] [int] NULL DEFAULT ((0)),\r\n"+
	"	[BAGLANANEVRAKTIPI] [nvarchar](50) NULL,\r\n"+
	"	[NORMALIADE] [nvarchar](10) NULL DEFAULT ('NORMAL'),\r\n"+
	"	[OZELKOD] [nvarchar](50) NULL DEFAULT ('NORMAL'),\r\n"+
	"	[PLASIYERKODU] [nvarchar](50) NULL,\r\n"+
	"	[DEPOKODU] [nvarchar](50) NULL,\r\n"+
	"	[HEDEFDEPOKODU] [nvarchar](50) NULL,\r\n"+
	"	[SEVKMUSTERIKODU] [nvarchar](50) NULL DEFAULT ('0'),\r\n"+
	"	[ISKONTO1] [float] NULL DEFAULT ((0)),\r\n"+
	"	[ISKONTO1TOPLAM] [float] NULL DEFAULT ((0)),\r\n"+
	"	[ISKONTO2] [float] NULL DEFAULT ((0)),\r\n"+
	"	[ISKONTO2TOPLAM] [float] NULL DEFAULT ((0)),\r\n"+
	"	[ISKONTO3] [float] NULL DEFAULT ((0)),\r\n"+
	"	[ISKONTO3TOPLAM] [float] NULL DEFAULT ((0)),\r\n"+
	"	[ADRESNO] [int] NULL DEFAULT ((0)),\r\n"+
	"	[ODEMETIPI] [nvarchar](50) NULL DEFAULT (''),\r\n"+
	"	[IRSALIYESERI] [nvarchar](50) NULL DEFAULT (''),\r\n"+
	"	[IRSALIYENO] [int] NULL DEFAULT ((0)),\r\n"+
	"	[SHARATOPLAM] [float] NULL DEFAULT ((0)),\r\n"+
	"	[SHKDVTUTARI] [float] NULL DEFAULT ((0)),\r\n"+
	"	[SHGENELTOPLAM] [float] NULL DEFAULT ((0)),\r\n"+
	"	[ZAMAN] [int] NULL DEFAULT ((0)),\r\n"+
	"	[KALEMADEDI] [int] NULL DEFAULT ((0)),\r\n"+
	"	[TESLIMTARIHI] [datetime] NULL,\r\n"+
	"	[KDVDAHILMI] [int] NULL DEFAULT ((0)),\r\n"+
	"	[ISARETKOY] [nvarchar](1) NULL DEFAULT (''),\r\n"+
	"	[YETKIKODU] [nvarchar](50) NULL,\r\n"+
	"	[PROJEKODU] [nvarchar](50) NULL,\r\n"+
	"	[TERMINALID] [int] NULL DEFAULT ((0)),\r\n"+
	"	[DOVIZKODU] [nvarchar](50) NULL DEFAULT (''),\r\n"+
	"	[KOSULKODU] [nvarchar](50) NULL DEFAULT (''),\r\n"+
	"	[ENLEM] [nvarchar](50) NULL DEFAULT (''),\r\n"+
	"	[BOYLAM] [nvarchar](50) NULL DEFAULT (''),\r\n"+
	"	[GUVENLIKKODU] [nvarchar](50) NULL DEFAULT (''),\r\n"+
	"	[SMSSTATUS] [int] NULL DEFAULT ((0)),\r\n"+
	"	[TEVKIFATORANI] [float] NULL DEFAULT ((0)),\r\n"+
	"	[TEVKIFATTUTARI] [float] NULL DEFAULT ((0)),\r\n"+
	"	[EPOSTAGONDERILDIMI] [int] NULL DEFAULT ((0)),\r\n"+
	"	[EPOSTAACIKLAMA] [nvarchar](max) NULL,\r\n"+
	"	[YAZDIRMASAYISI] [int] NULL DEFAULT ((0)),\r\n"+
	"	[TAKIPNO] [nvarchar](100) NULL DEFAULT (''),\r\n"+
	" CONSTRAINT [PK_IRSALIYEMASTER3] PRIMARY KEY CLUSTERED \r\n(\r\n"+
	"	[ID] ASC\r\n"+
	")WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]\r\n"+
	") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]", false);

                    // STOKHAR3 repeats the stock movement layout with the twenty colour pairs and
                    // the later detail columns. It ends with ON [PRIMARY] only, because it has no
                    // text or MAX column, and SQL Server rejects TEXTIMAGE_ON on such a table.
                    sqlCalistir("CREATE TABLE [dbo].[STOKHAR3](\r\n"+
	"	[ID] [int] IDENTITY(1,1) NOT NULL,\r\n"+
	"	[SATIRTIPI] [nvarchar](50) NULL,\r\n"+
	"	[FISNO] [nvarchar](50) NULL,\r\n"+
	"	[EVRAKSERI] [nvarchar](50) NULL,\r\n"+
	"	[EVRAKSIRA] [nvarchar](50) NULL,\r\n"+
	"	[STOKKODU] [nvarchar](100) NULL,\r\n"+
	"	[MUSTERIKODU] [nvarchar](100) NULL,\r\n"+
	"	[TARIH] [smalldatetime] NULL,\r\n"+
	"	[TESLIMTARIHI] [smalldatetime] NULL,\r\n"+
	"	[ODEMETARIHI] [smalldatetime] NULL,\r\n"+
	"	[MIKTAR] [float] NULL,\r\n"+
	"	[FIYAT] [float] NULL,\r\n"+
	"	[BIRIMFIYAT] [float] NULL,\r\n"+
	"	[BIRIMKODU] [nvarchar](50) NULL,\r\n"+
	"	[ISKONTO1] [float] NULL,\r\n"+
	"	[ISKONTO2] [float] NULL,\r\n"+
	"	[ISKONTO3] [float] NULL,\r\n"+
	"	[ISKONTO4] [float] NULL,\r\n"+
	"	[ISKONTOM] [float] NULL,\r\n"+
	"	[DEPOKODU] [nvarchar](50) NULL,\r\n"+
	"	[HEDEFDEPO] [nvarchar](50) NULL,\r\n"+
	"	[PLASIYERKODU] [nvarchar](50) NULL,\r\n"+
	"	[SIRANO] [int] NULL,\r\n"+
	"	[TIPI] [nvarchar](50) NULL,\r\n"+
	"	[GIRISCIKISTIPI] [nvarchar](50) NULL,\r\n"+
	"	[IADEFIYAT] [float] NULL,\r\n"+
	"	[KDVORANI] [float] NULL,\r\n"+
	"	[KDVTOPLAMI] [float] NULL,\r\n"+
	"	[ARATOPLAM] [float] NULL,\r\n"+
	"	[GENELTOPLAM] [float] NULL,\r\n"+
	"	[ACIKLAMA] [nvarchar](200) NULL,\r\n"+
	"	[IRSALIYESERI] [nvarchar](50) NULL,\r\n"+
	"	[IRSALIYENO] [nvarchar](50) NULL,\r\n"+
	"	[IRSALIYETARIHI] [smalldatetime] NULL,\r\n"+
	"	[DOVIZTIPI] [nvarchar](50) NULL,\r\n"+
	"	[DOVIZKURU] [float] NULL,\r\n"+
	"	[DOVIZTUTARI] [float] NULL,\r\n"+
	"	[OZELKOD] [nvarchar](50) NULL,\r\n"+
	"	[MUHASEBEKODU] [nvarchar](50) NULL,\r\n"+
	"	[IPTAL] [bit] NULL,\r\n"+
	"	[ACIK] [bit] NULL,\r\n"+
	"	[AKTARILDI] [bit] NULL,\r\n"+
	"	[ISKONTO1TUTAR] [float] NULL,\r\n"+
	"	[ISKONTO2TUTAR] [float] NULL,\r\n"+
	"	[ISKONTO3TUTAR] [float] NULL,\r\n"+
	"	[ISKONTO4TUTAR] [float] NULL,\r\n"+
	"	[ISKONTOMTUTAR] [float] NULL,\r\n"+
	"	[ISKONTOTOPLAMI] [float] NULL,\r\n"+
	"	[KAYITZAMANI] [smalldatetime] NULL,\r\n"+
	"	[GUNCELLEMEZAMANI] [smalldatetime] NULL,\r\n"+
	"	[FATURALASTIMI] [bit] NULL,\r\n"+
	"	[MAMULMU] [bit] NULL,\r\n"+
	"	[ANASTOKKODU] [nvarchar](50) NULL,\r\n"+
	"	[URETIMKONTROL] [bit] NULL,\r\n"+
	"	[ADSSTOKIPTAL] [bit] NULL,\r\n"+
	"	[KDVDAHILMI] [bit] NULL,\r\n"+
	"	[YAZDIRMASAYISI] [int] NULL,\r\n"+
	"	[EVRAKTIPI] [nvarchar](50) NULL,\r\n"+
	"	[TESLIMMIKTAR] [float] NULL DEFAULT ((0)),\r\n"+
	"	[SUBEKODU] [nvarchar](50) NULL DEFAULT ('0'),\r\n"+
	"	[NORMALIADE] [nvarchar](10) NULL DEFAULT ('NORMAL'),\r\n"+
	"	[ZAMAN] [int] NULL,\r\n"+
	"	[ODEMETIPI] [nvarchar](50) NULL,\r\n"+
	"	[MASAYAZDIR] [int] NULL,\r\n"+
	"	[SEVKMUSTERIKODU] [nvarchar](50) NULL DEFAULT ('0'),\r\n"+
	"	[KAMPANYASTOKKODU] [nvarchar](50) NULL,\r\n"+
	"	[KAMPANYAMIKTAR] [float] NULL,\r\n"+
	"	[KAMPANYABIRIMKODU] [nvarchar](50) NULL,\r\n"+
	"	[HAREKETOZELKODU] [nvarchar](50) NULL,\r\n"+
	"	[BAGLISIPARISID] [nvarchar](50) NULL,\r\n"+
	"	[KARGOFIRMAKODU] [nvarchar](50) NULL,\r\n"+
	"	[KARGOTAKIPNO] [nvarchar](50) NULL,\r\n"+
	"	[PROJEKODU] [nvarchar](50) NULL,\r\n"+
	"	[YETKIKODU] [nvarchar](50) NULL,\r\n"+
	"	[TERMINALID] [int] NULL DEFAULT ((0)),\r\n"+
	"	[KOD2] [nvarchar](50) NULL DEFAULT (''),\r\n"+
	"	[DOVIZKODU] [nvarchar](50) NULL DEFAULT (''),\r\n"+
	"	[DOVIZLIFIYAT] [float] NULL DEFAULT ((0)),\r\n"+
	"	[KOSULKODU] [nvarchar](50) NULL DEFAULT (''),\r\n"+
	"	[RENKADI1] [nvarchar](50) NULL,\r\n"+
	"	[RENKMIKTAR1] [float] NULL,\r\n"+
	"	[RENKADI2] [nvarchar](50) NULL,\r\n"+
	"	[RENKMIKTAR2] [float] NULL,\r\n"+
	"	[RENKADI3] [nvarchar](50) NULL,\r\n"+
	"	[RENKMIKTAR3] [float] NULL,\r\n"+
	"	[RENKADI4] [nvarchar](50) NULL,\r\n"+
	"	[RENKMIKTAR4] [float] NULL,\r\n"+
	"	[RENKADI5] [nvarchar](50) NULL,\r\n"+
	"	[RENKMIKTAR5] [float] NULL,\r\n"+
	"	[RENKADI6] [nvarchar](50) NULL,\r\n"+
	"	[RENKMIKTAR6] [float] NULL,\r\n"+
	"	[RENKADI7] [nvarchar](50) NULL,\r\n"+
	"	[RENKMIKTAR7] [float] NULL,\r\n"+
	"	[RENKADI8] [nvarchar](50) NULL,\r\n"+
	"	[RENKMIKTAR8] [float] NULL,\r\n"+
	"	[RENKADI9] [nvarchar](50) NULL,\r\n"+
	"	[RENKMIKTAR9] [float] NULL,\r\n"+
	"	[RENKADI10] [nvarchar](50) NULL,\r\n"+
	"	[RENKMIKTAR10] [float] NULL,\r\n"+
	"	[RENKADI11] [nvarchar](50) NULL,\r\n"+
	"	[RENKMIKTAR11] [float] NULL,\r\n"+
	"	[RENKADI12] [nvarchar](50) NULL,\r\n"+
	"	[RENKMIKTAR12] [float] NULL,\r\n"+
	"	[RENKADI13] [nvarchar](50) NULL,\r\n"+
	"	[RENKMIKTAR13] [float] NULL,\r\n"+
	"	[RENKADI14] [nvarchar](50) NULL,\r\n"+
	"	[RENKMIKTAR14] [float] NULL,\r\n"+
	"	[RENKADI15] [nvarchar](50) NULL,\r\n"+
	"	[RENKMIKTAR15] [float] NULL,\r\n"+
	"	[RENKADI16] [nvarchar](50) NULL,\r\n"+
	"	[RENKMIKTAR16] [float] NULL,\r\n"+
	"	[RENKADI17] [nvarchar](50) NULL,\r\n"+
	"	[RENKMIKTAR17] [float] NULL,\r\n"+
	"	[RENKADI18] [nvarchar](50) NULL,\r\n"+
	"	[RENKMIKTAR18] [float] NULL,\r\n"+
	"	[RENKADI19] [nvarchar](50) NULL,\r\n"+
	"	[RENKMIKTAR19] [float] NULL,\r\n"+
	"	[RENKADI20] [nvarchar](50) NULL,\r\n"+
	"	[RENKMIKTAR20] [float] NULL,\r\n"+
	"	[STOKVADE] [int] NULL DEFAULT ((0)),\r\n"+
	"	[KAMPANYAKODU] [nvarchar](50) NULL,\r\n"+
	"	[ISKONTOKODU] [nvarchar](50) NULL,\r\n"+
	"	[OKUMAMIKTARI] [float] NULL DEFAULT ((0)),\r\n"+
	"	[KASAMIKTARI] [float] NULL DEFAULT ((0)),\r\n"+
	"	[BIREBIR] [int] NULL DEFAULT ((0)),\r\n"+
	"	[MIKTAR2] [float] NULL,\r\n"+
	"	[BIRIMKODU2] [nvarchar](50) NULL,\r\n"+
	"	[BIRIMKIKTAR2] [float] NULL DEFAULT ((0)),\r\n"+
	"	[BIRIMMIKTAR2] [float] NULL DEFAULT ((0)),\r\n"+
	"	[TAKIPNO] [nvarchar](100) NULL DEFAULT (''),\r\n"+
	" CONSTRAINT [PK_STOKHAR3] PRIMARY KEY CLUSTERED \r\n(\r\n"+
	"	[ID] ASC\r\n"+
	")WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]\r\n"+
	") ON [PRIMARY]", false);


                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2217' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("3 NOLU TABLOLAR EKLENDI", "KATEGORILER");
                }

                if (mbtvers < 2218)
                {

                    // MBT_CARIHAREKETLER2 fires on insert, update and delete, but acts only on
                    // inserts. @Action is 'U' when both inserted and deleted hold rows, 'I' when
                    // only inserted does, and 'D' when only deleted does. For an inserted TAHSILAT
                    // with an empty KASAKODU, it takes the salesperson's code by the ACIKLAMA
                    // value: NAKIT uses KASAKODU, KREDIKARTI uses KKKASAKODU, CEK uses CEKKASAKODU
                    // and SENET uses SENETKASAKODU. Its own UPDATE counts as 'U', which the insert
                    // branch ignores.
                    sqlCalistir("CREATE TRIGGER [dbo].[MBT_CARIHAREKETLER2] ON [dbo].[CARIHAREKETLER2] \r\n"+
                        "FOR INSERT,UPDATE,DELETE\r\n"+
                        "AS\r\n"+
                        "BEGIN\r\n" +
                        "   DECLARE @satirNumarasi int\r\n" +
                        "   DECLARE @PLASIYERKODU NVARCHAR (50)\r\n" +
                        "   DECLARE @PLASIYERKASAKODU NVARCHAR (50)\r\n" +
                        "   DECLARE @KASAKODU  NVARCHAR(50)\r\n" +
                        "   DECLARE @EVRAKTIPI NVARCHAR (50)\r\n" +
                        "   DECLARE @ACIKLAMA NVARCHAR (50)\r\n" +
                        "   DECLARE @Action as char(1)\r\n" +
                        "   --\r\n" +
                        "   SET NOCOUNT ON;\r\n" +
                        "   SET @Action = (CASE WHEN EXISTS(SELECT * FROM INSERTED)\r\n" +
                        "                         AND EXISTS(SELECT * FROM DELETED)\r\n" +
                        "                        THEN 'U'  -- Set Action to Updated.\r\n" +
                        "                        WHEN EXISTS(SELECT * FROM INSERTED)\r\n" +
                        "                        THEN 'I'  -- Set Action to Insert.\r\n" +
                        "                        WHEN EXISTS(SELECT * FROM DELETED)\r\n" +
                        "                        THEN 'D'  -- Set Action to Deleted.\r\n" +
                        "                        ELSE NULL \r\n" +
                        "                    END)\r\n" +
                        "                    \r\n" +
                        "   SELECT @satirNumarasi=ID,@PLASIYERKODU=PLASIYERKODU,@KASAKODU=KASAKODU,@EVRAKTIPI=EVRAKTIPI,@ACIKLAMA=ACIKLAMA FROM inserted i\r\n" +
                        "   if @Action='I'\r\n" +
                        "   BEGIN\r\n" +
	                    "	   if @EVRAKTIPI='TAHSILAT'\r\n"+
	                    "	   BEGIN\r\n"+ 
                        "			if @KASAKODU=''\r\n" +
                        "			BEGIN \r\n" +
                        "				if @ACIKLAMA='NAKIT'\r\n" +
                        "				BEGIN\r\n" +
                        "					SELECT @PLASIYERKASAKODU=KASAKODU FROM PLASIYERLER WHERE PLASIYERKODU=@PLASIYERKODU\r\n" +
                        "				    UPDATE CARIHAREKETLER2 SET KASAKODU=@PLASIYERKASAKODU WHERE ID=@satirNumarasi\r\n" +
                        "				    PRINT 'EVRAK TIPI TAHSILAT NAKIT UPDATE EDILDI'\r\n" +
                        "				END\r\n" +
	                    "				\r\n" +
                        "				if @ACIKLAMA='KREDIKARTI'\r\n" +
                        "				BEGIN\r\n" +
	                    "					SELECT @PLASIYERKASAKODU=KKKASAKODU FROM PLASIYERLER WHERE PLASIYERKODU=@PLASIYERKODU\r\n" +
	                    "				    UPDATE CARIHAREKETLER2 SET KASAKODU=@PLASIYERKASAKODU WHERE ID=@satirNumarasi\r\n" +
	                    "				    PRINT 'EVRAK TIPI TAHSILAT KREDI KARTI UPDATE EDILDI'\r\n"+
                        "				END\r\n" +
	                    "				\r\n" +
                        "				if @ACIKLAMA='CEK'\r\n" +
                        "				BEGIN\r\n" +
	                    "					SELECT @PLASIYERKASAKODU=CEKKASAKODU FROM PLASIYERLER WHERE PLASIYERKODU=@PLASIYERKODU\r\n" +
	                    "				    UPDATE CARIHAREKETLER2 SET KASAKODU=@PLASIYERKASAKODU WHERE ID=@satirNumarasi\r\n" +
	                    "				    PRINT 'EVRAK TIPI TAHSILAT CEK UPDATE EDILDI'\r\n" +
                        "				END\r\n" +
                        "				if @ACIKLAMA='SENET'\r\n" +
                        "				BEGIN\r\n" +
	                    "					SELECT @PLASIYERKASAKODU=SENETKASAKODU FROM PLASIYERLER WHERE PLASIYERKODU=@PLASIYERKODU\r\n" +
	                    "				    UPDATE CARIHAREKETLER2 SET KASAKODU=@PLASIYERKASAKODU WHERE ID=@satirNumarasi\r\n" +
	                    "				    PRINT 'EVRAK TIPI TAHSILAT SENET UPDATE EDILDI'\r\n" +
                        "				END\r\n" +
                        "			END\r\n" +
	                    "		PRINT 'EVRAK TIPI TAHSILAT'\r\n"+
	                    "	   END\r\n"+
                        "  End       \r\n" +
                        "End",false);



                    // The same logic for CARIHAREKETLER, updating that table. The test is
                    // @KASAKODU='', so a row inserted with KASAKODU NULL is not filled. An
                    // ACIKLAMA other than the four words leaves the row as inserted. The PRINT
                    // lines only send informational messages to the session.
                    sqlCalistir("CREATE TRIGGER [dbo].[MBT_CARIHAREKETLER] ON [dbo].[CARIHAREKETLER] \r\n"+
                        "FOR INSERT,UPDATE,DELETE\r\n"+
                        "AS\r\n"+
                        "BEGIN\r\n" +
                        "   DECLARE @satirNumarasi int\r\n" +
                        "   DECLARE @PLASIYERKODU NVARCHAR (50)\r\n" +
                        "   DECLARE @PLASIYERKASAKODU NVARCHAR (50)\r\n" +
                        "   DECLARE @KASAKODU  NVARCHAR(50)\r\n" +
                        "   DECLARE @EVRAKTIPI NVARCHAR (50)\r\n" +
                        "   DECLARE @ACIKLAMA NVARCHAR (50)\r\n" +
                        "   DECLARE @Action as char(1)\r\n" +
                        "   --\r\n" +
                        "   SET NOCOUNT ON;\r\n" +
                        "   SET @Action = (CASE WHEN EXISTS(SELECT * FROM INSERTED)\r\n" +
                        "                         AND EXISTS(SELECT * FROM DELETED)\r\n" +
                        "                        THEN 'U'  -- Set Action to Updated.\r\n" +
                        "                        WHEN EXISTS(SELECT * FROM INSERTED)\r\n" +
                        "                        THEN 'I'  -- Set Action to Insert.\r\n" +
                        "                        WHEN EXISTS(SELECT * FROM DELETED)\r\n" +
                        "                        THEN 'D'  -- Set Action to Deleted.\r\n" +
                        "                        ELSE NULL --  \r\n" +
                        "                    END)\r\n" +
                        "                    \r\n" +
                        "   SELECT @satirNumarasi=ID,@PLASIYERKODU=PLASIYERKODU,@KASAKODU=KASAKODU,@EVRAKTIPI=EVRAKTIPI,@ACIKLAMA=ACIKLAMA FROM inserted i\r\n" +
                        "   if @Action='I'\r\n" +
                        "   BEGIN\r\n" +
	                    "	   if @EVRAKTIPI='TAHSILAT'\r\n"+
	                    "	   BEGIN\r\n"+ 
                        "			if @KASAKODU=''\r\n" +
                        "			BEGIN \r\n" +
                        "				if @ACIKLAMA='NAKIT'\r\n" +
                        "				BEGIN\r\n" +
                        "					SELECT @PLASIYERKASAKODU=KASAKODU FROM PLASIYERLER WHERE PLASIYERKODU=@PLASIYERKODU\r\n" +
                        "				    UPDATE CARIHAREKETLER SET KASAKODU=@PLASIYERKASAKODU WHERE ID=@satirNumarasi\r\n" +
                        "				    PRINT 'EVRAK TIPI TAHSILAT NAKIT UPDATE EDILDI'\r\n" +
                        "				END\r\n" +
	                    "				\r\n" +
                        "				if @ACIKLAMA='KREDIKARTI'\r\n" +
                        "				BEGIN\r\n" +
	                    "					SELECT @PLASIYERKASAKODU=KKKASAKODU FROM PLASIYERLER WHERE PLASIYERKODU=@PLASIYERKODU\r\n" +
	                    "				    UPDATE CARIHAREKETLER SET KASAKODU=@PLASIYERKASAKODU WHERE ID=@satirNumarasi\r\n" +
	                    "				    PRINT 'EVRAK TIPI TAHSILAT KREDI KARTI UPDATE EDILDI'\r\n"+
                        "				END\r\n" +
	                    "				\r\n" +
                        "				if @ACIKLAMA='CEK'\r\n" +
                        "				BEGIN\r\n" +
	                    "					SELECT @PLASIYERKASAKODU=CEKKASAKODU FROM PLASIYERLER WHERE PLASIYERKODU=@PLASIYERKODU\r\n" +
	                    "				    UPDATE CARIHAREKETLER SET KASAKODU=@PLASIYERKASAKODU WHERE ID=@satirNumarasi\r\n" +
	                    "				    PRINT 'EVRAK TIPI TAHSILAT CEK UPDATE EDILDI'\r\n" +
                        "				END\r\n" +
                        "				if @ACIKLAMA='SENET'\r\n" +
                        "				BEGIN\r\n" +
	                    "					SELECT @PLASIYERKASAKODU=SENETKASAKODU FROM PLASIYERLER WHERE PLASIYERKODU=@PLASIYERKODU\r\n" +
	                    "				    UPDATE CARIHAREKETLER SET KASAKODU=@PLASIYERKASAKODU WHERE ID=@satirNumarasi\r\n" +
	                    "				    PRINT 'EVRAK TIPI TAHSILAT SENET UPDATE EDILDI'\r\n" +
                        "				END\r\n" +
                        "			END\r\n" +
	                    "		PRINT 'EVRAK TIPI TAHSILAT'\r\n"+
	                    "	   END\r\n"+
                        "  End       \r\n" +
                        "End",false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2218' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("CARIHAREKETLER TRIGGER EKLENDI", "KATEGORILER");
                }

                if (mbtvers < 2219)
                {
                    // The procedures are installed only when frmGiris.ticariSistemTipi equals the
                    // literal checked here. For any other value this block does nothing except
                    // record 2219.
                    if (frmGiris.ticariSistemTipi == "LOGO")
                    {
                        // logoTicariSistemBilgisiDoldur is called before any
                        // procedureVarmiTicariSistem or sqlCalistirTicariSistem call in this
                        // block.
                        logoTicariSistemBilgisiDoldur();
                        // Create-or-alter: procedureVarmiTicariSistem decides between CREATE and
                        // ALTER, and both branches carry the same body, so the installed procedure
                        // is the same either way.
                        if(!procedureVarmiTicariSistem("LOGOSTOKSAYISIBULESKI"))
                        {   
                            // LOGOSTOKSAYISIBULESKI builds its table names at run time because
                            // they embed the firm and period numbers. With @FIRMANO '001' and
                            // @DONEMNO '01' it reads [LG_001_ITEMS] and [LG_001_01_GNTOTST].
                            // QUOTENAME brackets each name, and the other values travel as
                            // sp_executesql parameters. It returns ONHAND rounded to 0 decimals as
                            // DECIMAL(20,5), for the depot whose number equals CAST(@DEPOKODU AS
                            // INT), so '05' matches depot 5.
                            sqlCalistirTicariSistem("\r\n"+
                                    "CREATE PROCEDURE LOGOSTOKSAYISIBULESKI(@FIRMANO NVARCHAR(3), @DONEMNO NVARCHAR(2), @DEPOKODU NVARCHAR(3), @STOKKODU NVARCHAR(50)) \r\n" +
                                    "AS\r\n" +
                                    "BEGIN\r\n" +
                                    "DECLARE @SQL NVARCHAR(MAX)\r\n" +
                                    "SET @SQL = N'SELECT CAST(ROUND(G.ONHAND, 0) AS DECIMAL(20,5)) AS ONHAND FROM dbo.' + QUOTENAME(N'LG_' + @FIRMANO + N'_ITEMS') + N' I,dbo.L_CAPIWHOUSE C,dbo.' + QUOTENAME(N'LG_' + @FIRMANO + N'_' + @DONEMNO + N'_GNTOTST') + N' G WHERE G.INVENNO=C.NR AND I.LOGICALREF=G.STOCKREF AND C.FIRMNR=@FIRMANO AND C.NR=CAST(@DEPOKODU AS INT) AND I.CODE=@STOKKODU ORDER BY C.NR'\r\n" +
                                    "EXEC sp_executesql @SQL, N'@FIRMANO NVARCHAR(3), @DEPOKODU NVARCHAR(3), @STOKKODU NVARCHAR(50)', @FIRMANO, @DEPOKODU, @STOKKODU\r\n" +
                                    "END\r\n" +
                                    "",false);
                        }
                        else 
                        {
                            // The ALTER branch carries the ESKI body unchanged, so a rerun
                            // replaces the procedure with identical text.
                            sqlCalistirTicariSistem("\r\n" +
                                    "ALTER PROCEDURE LOGOSTOKSAYISIBULESKI( @FIRMANO NVARCHAR(3), @DONEMNO NVARCHAR(2), @DEPOKODU NVARCHAR(3), @STOKKODU NVARCHAR(50)) \r\n" +
                                    "AS\r\n" +
                                    "BEGIN\r\n" +
                                    "DECLARE @SQL NVARCHAR(MAX)\r\n" +
                                    "SET @SQL = N'SELECT CAST(ROUND(G.ONHAND, 0) AS DECIMAL(20,5)) AS ONHAND FROM dbo.' + QUOTENAME(N'LG_' + @FIRMANO + N'_ITEMS') + N' I, dbo.L_CAPIWHOUSE C,dbo.' + QUOTENAME(N'LG_' + @FIRMANO + N'_' + @DONEMNO + N'_GNTOTST') + N' G WHERE G.INVENNO=C.NR AND I.LOGICALREF=G.STOCKREF AND C.FIRMNR=@FIRMANO AND C.NR=CAST(@DEPOKODU AS INT) AND I.CODE=@STOKKODU ORDER BY C.NR'\r\n" +
                                    "EXEC sp_executesql @SQL, N'@FIRMANO NVARCHAR(3), @DEPOKODU NVARCHAR(3), @STOKKODU NVARCHAR(50)', @FIRMANO, @DEPOKODU, @STOKKODU\r\n" +
                                    "END\r\n" +
                                    "",false);
                        }
                        // LOGOSTOKSAYISIBULYENI differs from the ESKI version only in the totals
                        // table prefix, LV_ instead of LG_. With firm '001' and period '01' it
                        // reads [LV_001_01_GNTOTST].
                        if (!procedureVarmiTicariSistem("LOGOSTOKSAYISIBULYENI"))
                        {
                            sqlCalistirTicariSistem("\r\n"+
                                    "CREATE PROCEDURE LOGOSTOKSAYISIBULYENI( @FIRMANO NVARCHAR(3), @DONEMNO NVARCHAR(2), @DEPOKODU NVARCHAR(3), @STOKKODU NVARCHAR(50)) \r\n" +
                                    "AS\r\n" +
                                    "BEGIN\r\n" +
                                    "DECLARE @SQL NVARCHAR(MAX)\r\n" +
                                    "SET @SQL = N'SELECT CAST(ROUND(G.ONHAND, 0) AS DECIMAL(20,5)) AS ONHAND FROM dbo.' + QUOTENAME(N'LG_' + @FIRMANO + N'_ITEMS') + N' I, dbo.L_CAPIWHOUSE C,dbo.' + QUOTENAME(N'LV_' + @FIRMANO + N'_' + @DONEMNO + N'_GNTOTST') + N' G WHERE G.INVENNO=C.NR AND I.LOGICALREF=G.STOCKREF AND C.FIRMNR=@FIRMANO AND C.NR=CAST(@DEPOKODU AS INT) AND I.CODE=@STOKKODU ORDER BY C.NR'\r\n" +
                                    "EXEC sp_executesql @SQL, N'@FIRMANO NVARCHAR(3), @DEPOKODU NVARCHAR(3), @STOKKODU NVARCHAR(50)', @FIRMANO, @DEPOKODU, @STOKKODU\r\n" +
                                    "END\r\n" +
                                    "",false);
                        }
                        else
                        {
                            sqlCalistirTicariSistem("\r\n" +
                                    "ALTER PROCEDURE LOGOSTOKSAYISIBULYENI( @FIRMANO NVARCHAR(3), @DONEMNO NVARCHAR(2), @DEPOKODU NVARCHAR(3), @STOKKODU NVARCHAR(50)) \r\n" +
                                    "AS\r\n" +
                                    "BEGIN\r\n" +
                                    "DECLARE @SQL NVARCHAR(MAX)\r\n" +
                                    "SET @SQL = N'SELECT CAST(ROUND(G.ONHAND, 0) AS DECIMAL(20,5)) AS ONHAND FROM dbo.' + QUOTENAME(N'LG_' + @FIRMANO + N'_ITEMS') + N' I, dbo.L_CAPIWHOUSE C,dbo.' + QUOTENAME(N'LV_' + @FIRMANO + N'_' + @DONEMNO + N'_GNTOTST') + N' G WHERE G.INVENNO=C.NR AND I.LOGICALREF=G.STOCKREF AND C.FIRMNR=@FIRMANO AND C.NR=CAST(@DEPOKODU AS INT) AND I.CODE=@STOKKODU ORDER BY C.NR'\r\n" +
                                    "EXEC sp_executesql @SQL, N'@FIRMANO NVARCHAR(3), @DEPOKODU NVARCHAR(3), @STOKKODU NVARCHAR(50)', @FIRMANO, @DEPOKODU, @STOKKODU\r\n" +
                                    "END\r\n" +
                                    "",false);
                        }

                        // LOGOSTOKSAYISIBULYENI2 keeps the LG_ prefix but reads the STINVTOT
                        // totals table, [LG_001_01_STINVTOT] for firm '001' and period '01'.
                        if (!procedureVarmiTicariSistem("LOGOSTOKSAYISIBULYENI2"))
                        {
                            sqlCalistirTicariSistem("\r\n" +
                                    "CREATE PROCEDURE LOGOSTOKSAYISIBULYENI2( @FIRMANO NVARCHAR(3), @DONEMNO NVARCHAR(2), @DEPOKODU NVARCHAR(3), @STOKKODU NVARCHAR(50)) \r\n" +
                                    "AS\r\n" +
                                    "BEGIN\r\n" +
                                    "DECLARE @SQL NVARCHAR(MAX)\r\n" +
                                    "SET @SQL = N'SELECT CAST(ROUND(G.ONHAND, 0) AS DECIMAL(20,5)) AS ONHAND FROM dbo.' + QUOTENAME(N'LG_' + @FIRMANO + N'_ITEMS') + N' I, dbo.L_CAPIWHOUSE C,dbo.' + QUOTENAME(N'LG_' + @FIRMANO + N'_' + @DONEMNO + N'_STINVTOT') + N' G WHERE G.INVENNO=C.NR AND I.LOGICALREF=G.STOCKREF AND C.FIRMNR=@FIRMANO AND C.NR=CAST(@DEPOKODU AS INT) AND I.CODE=@STOKKODU ORDER BY C.NR'\r\n" +
                                    "EXEC sp_executesql @SQL, N'@FIRMANO NVARCHAR(3), @DEPOKODU NVARCHAR(3), @STOKKODU NVARCHAR(50)', @FIRMANO, @DEPOKODU, @STOKKODU\r\n" +
                                    "END\r\n" +
                                    "",false);
                        }
                        else
                        {
                            sqlCalistirTicariSistem("\r\n" +
                                    "ALTER PROCEDURE LOGOSTOKSAYISIBULYENI2( @FIRMANO NVARCHAR(3), @DONEMNO NVARCHAR(2), @DEPOKODU NVARCHAR(3), @STOKKODU NVARCHAR(50)) \r\n" +
                                    "AS\r\n" +
                                    "BEGIN\r\n" +
                                    "DECLARE @SQL NVARCHAR(MAX)\r\n" +
                                    "SET @SQL = N'SELECT CAST(ROUND(G.ONHAND, 0) AS DECIMAL(20,5)) AS ONHAND FROM dbo.' + QUOTENAME(N'LG_' + @FIRMANO + N'_ITEMS') + N' I, dbo.L_CAPIWHOUSE C,dbo.' + QUOTENAME(N'LG_' + @FIRMANO + N'_' + @DONEMNO + N'_STINVTOT') + N' G WHERE G.INVENNO=C.NR AND I.LOGICALREF=G.STOCKREF AND C.FIRMNR=@FIRMANO AND C.NR=CAST(@DEPOKODU AS INT) AND I.CODE=@STOKKODU ORDER BY C.NR'\r\n" +
                                    "EXEC sp_executesql @SQL, N'@FIRMANO NVARCHAR(3), @DEPOKODU NVARCHAR(3), @STOKKODU NVARCHAR(50)', @FIRMANO, @DEPOKODU, @STOKKODU\r\n" +
                                    "END\r\n" +
                                    "", false);
                        }
                    }
                    // 2219 is recorded for every company, whatever ticariSistemTipi holds.
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2219' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);

                    guncellemeTablosunaYaz("LOGO PROCEDURLER YENLINDI", "LOGO YAZILIM");
                }
                if (mbtvers < 2220)
                {
                    // This connection is opened outside any inner try. A failure to connect or
                    // read goes straight to the outer catch and stops every later block.
                    SqlConnection conn = new SqlConnection(frmGiris.connString);
                    conn.Open();
                    // Looks up the current primary key name of BIRIMLER, because a key created
                    // without an explicit name gets a generated name that differs from database to
                    // database.
                    string sorgusqlli = "SELECT name FROM sys.key_constraints WHERE type = 'PK' AND OBJECT_NAME(parent_object_id) = N'BIRIMLER'";
                    SqlCommand cmnsqlli = new SqlCommand(sorgusqlli, conn);
                    SqlDataReader rdrsqlli = cmnsqlli.ExecuteReader();
                    string asdf="";
                    if (rdrsqlli.Read())
                    {
                        asdf = rdrsqlli["name"].ToString();
                    }
                    rdrsqlli.Close();
                    conn.Close();
                    // The bracket quoting doubles any ']' in the fetched name, following the T-SQL
                    // rule for delimited identifiers: a constraint named a]b is written as [a]]b].
                    sqlCalistir("ALTER TABLE BIRIMLER DROP CONSTRAINT [" + asdf.Replace("]", "]]") + "]", false);
                    // The new key is on ID. The server accepts ADD PRIMARY KEY only when every ID
                    // in BIRIMLER is non-null and distinct.
                    sqlCalistir("ALTER TABLE BIRIMLER ADD PRIMARY KEY (ID)", false);
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2220' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);

                    guncellemeTablosunaYaz("BIRIMLER TABLOSU YENİDEN DİZAYN EDİLDİ", "BİRİMLER");
                }


                if (mbtvers < 2221)
                {
                    // GOOGLEADRES goes onto the "1", "2" and "3" tables together. The "3" tables
                    // created in the 2217 block have to exist for those ALTERs to apply.
                    sqlCalistir("ALTER TABLE CARIHAREKETLER ADD GOOGLEADRES NVARCHAR (200) DEFAULT('') NULL", false);
                    sqlCalistir("ALTER TABLE CARIHAREKETLER2 ADD GOOGLEADRES NVARCHAR (200) DEFAULT('') NULL", false);
                    sqlCalistir("ALTER TABLE CARIHAREKETLER3 ADD GOOGLEADRES NVARCHAR (200) DEFAULT('') NULL", false);

                    sqlCalistir("ALTER TABLE FATURAMASTER ADD GOOGLEADRES NVARCHAR (200) DEFAULT('') NULL", false);
                    sqlCalistir("ALTER TABLE FATURAMASTER2 ADD GOOGLEADRES NVARCHAR (200) DEFAULT('') NULL", false);
                    sqlCalistir("ALTER TABLE FATURAMASTER3 ADD GOOGLEADRES NVARCHAR (200) DEFAULT('') NULL", false);

                    sqlCalistir("ALTER TABLE IRSALIYEMASTER ADD GOOGLEADRES NVARCHAR (200) DEFAULT('') NULL", false);
                    sqlCalistir("ALTER TABLE IRSALIYEMASTER2 ADD GOOGLEADRES NVARCHAR (200) DEFAULT('') NULL", false);
                    sqlCalistir("ALTER TABLE IRSALIYEMASTER3 ADD GOOGLEADRES NVARCHAR (200) DEFAULT('') NULL", false);

                    sqlCalistir("ALTER TABLE SIPARISMASTER ADD GOOGLEADRES NVARCHAR (200) DEFAULT('') NULL", false);
                    sqlCalistir("ALTER TABLE SIPARISMASTER2 ADD GOOGLEADRES NVARCHAR (200) DEFAULT('') NULL", false);
                    sqlCalistir("ALTER TABLE SIPARISMASTER3 ADD GOOGLEADRES NVARCHAR (200) DEFAULT('') NULL", false);

                    sqlCalistir("ALTER TABLE TEKLIFMASTER ADD GOOGLEADRES NVARCHAR (200) DEFAULT('') NULL", false);

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2221' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);

                    guncellemeTablosunaYaz("TUM TABLOLARA GOOGLEADRES EKLENDI", "TUM");
                }

                if (mbtvers < 2222)
                {
                    // Only the DEPOLAR check is made. All the statements inside, including the
                    // print-count columns on the order tables, run only in the call that adds
                    // BAGLANTICUMLESI.
                    if (!kolonVarmi("DEPOLAR", "BAGLANTICUMLESI"))
                    {
                        sqlCalistir("ALTER TABLE DEPOLAR ADD BAGLANTICUMLESI NVARCHAR(MAX) NULL", false);

                        // Besides its own connection text, each depot gets a separate connection
                        // text for the commercial system.
                        sqlCalistir("ALTER TABLE DEPOLAR ADD TICARISISTEMBAGLANTICUMLESI NVARCHAR(MAX) NULL", false);
                        sqlCalistir("ALTER TABLE SIPARISMASTER ADD YAZDIRMASAYISI INT NULL DEFAULT(0)", false);
                        sqlCalistir("ALTER TABLE SIPARISDETAY ADD YAZDIRMASAYISI INT NULL DEFAULT(0)", false);
                        sqlCalistir("ALTER TABLE SIPARISMASTER2 ADD YAZDIRMASAYISI INT NULL DEFAULT(0)", false);
                        sqlCalistir("ALTER TABLE SIPARISDETAY2 ADD YAZDIRMASAYISI INT NULL DEFAULT(0)", false);
                        sqlCalistir("ALTER TABLE SIPARISMASTER3 ADD YAZDIRMASAYISI INT NULL DEFAULT(0)", false);
                        sqlCalistir("ALTER TABLE SIPARISDETAY3 ADD YAZDIRMASAYISI INT NULL DEFAULT(0)", false);

                    }
                    // ALTER FUNCTION requires DepodakiMiktar to exist already. The new body adds a
                    // @depo filter, compared as a single value through IN, and returns
                    // DECIMAL(20,2) instead of float. It keeps the signed, unit-scaled sum up to
                    // @tarih and returns 0 when nothing matches.
                    sqlCalistir("ALTER FUNCTION [dbo].[DepodakiMiktar]\r\n	                                (@stokkodu nvarchar(50), " +
                                        "                             @depo nvarchar (50), "+""+
                                        "                             @tarih datetime)\r\n" +
                                        "                                RETURNS Decimal(20,2)\r\n" +
                                        "                                AS\r\n" +
                                        "                                BEGIN\r\n" +
                                        "                                  DECLARE @VAL As Decimal(20,2)\r\n" +
                                        "	                \r\n" +
                                        "                                  SELECT @VAL=CAST(SUM(CASE              \r\n" +
                                        "                                                        WHEN (STOKHAR.GIRISCIKISTIPI='GIRIS')   THEN STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY	      \r\n" +
                                        "                                                        WHEN (STOKHAR.GIRISCIKISTIPI='CIKIS')  THEN (-1) * STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n" +
                                        "                                                        ELSE 0\r\n" +
                                        "                                                        END\r\n" +
                                        "                                                    ) AS DECIMAL(20,2)) \r\n" +
                                        "                                FROM STOKHAR,BIRIMLER,BARKODLAR,STOK \r\n" +
                                        "                                WHERE \r\n" +
                                        "                                STOK.STOKKODU=@stokkodu AND\r\n" +
                                        "                                STOK.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
                                        "                                BARKODLAR.BIRIMADI=BIRIMLER.BIRIMKODU AND \r\n" +
                                        "                                BARKODLAR.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
                                        "                                BIRIMLER.BIRIMKODU=STOKHAR.BIRIMKODU AND \r\n" +
                    "                                STOKHAR.TARIH>='01.01.1900' AND STOKHAR.TARIH<=@tarih AND\r\n" +
                    "                                STOKHAR.DEPOKODU IN (@depo) \r\n"+
                                        "                                AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0)\r\n" +
                                        "                                AND STOK.STOKKODU=BIRIMLER.STOKKODU\r\n" +
                                        "\r\n" +
                                        "\r\n" +
                                        "                                  \r\n" +
                                        "                                  IF @VAL is NULL SET @VAL=0\r\n" +
                                        "                                  RETURN @VAL\r\n" +
                                        "                                END", false);


                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2222' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);

                    guncellemeTablosunaYaz("DEPOLARA BAGLANTI CUMLESI", "DEPOLAR");
                }


                if (mbtvers < 2223)
                {
                    // The ENLEM check guards all three route columns: the address text, latitude
                    // and longitude.
                    if (!kolonVarmi("ROTA", "ENLEM"))
                    {
                        sqlCalistir("ALTER TABLE ROTA ADD GOOGLEADRES NVARCHAR(200) NULL", false);
                        sqlCalistir("ALTER TABLE ROTA ADD ENLEM NVARCHAR(50) NULL", false);
                        sqlCalistir("ALTER TABLE ROTA ADD BOYLAM NVARCHAR(50) NULL", false);
                    }
                    
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2223' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);

                    guncellemeTablosunaYaz("ROTA ENLEM BOYLAM GOOGLEADRES EKLENDI", "ROTA");
                }

                if (mbtvers < 2224)
                {
                    // SATISHEDEFLERI holds sales targets per salesperson, with optional category,
                    // sub-category, stock and unit, a target quantity and a validity window, keyed
                    // by ID.
                    if (!tabloVarmi("SATISHEDEFLERI"))
                    {
                        sqlCalistir("CREATE TABLE [dbo].[SATISHEDEFLERI](\r\n"+
	"	[ID] [int] IDENTITY(1,1) NOT NULL,\r\n"+
	"	[PLASIYERKODU] [nvarchar](50) NULL,\r\n"+
	"	[KATEGORIKODU] [nvarchar](50) NULL,\r\n"+
	"	[ALTKATEGORIKODU1] [nvarchar](50) NULL,\r\n"+
	"	[ALTKATEGORIKODU2] [nvarchar](50) NULL,\r\n"+
	"	[STOKKODU] [nvarchar](50) NULL,\r\n"+
	"	[BIRIMKODU] [nvarchar](50) NULL,\r\n"+
	"	[MIKTAR] [float] NULL,\r\n"+
	"	[BASLANGICTARIHI] [smalldatetime] NULL,\r\n"+
	"	[BITISTARIHI] [smalldatetime] NULL,\r\n"+
	" CONSTRAINT [PK_SATISHEDEFLERI] PRIMARY KEY CLUSTERED \r\n"+
	"(\r\n"+
	"	[ID] ASC\r\n"+
	")WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]\r\n"+
	") ON [PRIMARY]", false);
                        
                    }
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2224' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);

                    guncellemeTablosunaYaz("SATISHEDEFLERI TABLOSU EKLENDI ", "SATISHEDEFLERI");
                }

                if (mbtvers < 2225)
                {
                    // FISTIPI is set to 'KUCUK' for existing parameter rows, but only in the call
                    // that adds the column.
                    if (!kolonVarmi("PARAMETRELERIMIZ", "FISTIPI"))
                    {
                        sqlCalistir("ALTER TABLE PARAMETRELERIMIZ ADD FISTIPI NVARCHAR(10) NULL", false);
                        sqlCalistir("UPDATE PARAMETRELERIMIZ SET FISTIPI='KUCUK'", false);
                    }

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2225' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("PARAMETRELERIMIZ FISTIPI EKLENDI", "PARAMETRELERIMIZ");
                }

                if (mbtvers < 2226)
                {
                    // sonAlisFiyati is created only when it is missing. A function that already
                    // exists is left as it is.
                    if (!fonksiyonVarmi("sonAlisFiyati"))
                    {
                        // sonAlisFiyati(@stokkodu, @depo) takes FIYAT from a TOP 1 row among
                        // purchase-invoice entries (GIRIS and FATURA) for that stock in that
                        // depot. When no row matches, @VAL stays NULL and the function returns 0.
                        sqlCalistir("CREATE FUNCTION [dbo].[sonAlisFiyati]\r\n" +
                                        "                               (@stokkodu nvarchar(50),\r\n" +
                                        "                                             @depo nvarchar (50))\r\n" +
                                        "                                RETURNS float\r\n" +
                                        "                                AS\r\n" +
                                        "                                BEGIN\r\n" +
                                        "                                  DECLARE @VAL As Float\r\n" +
                                        " \r\n" +
                                        "SELECT TOP 1 @VAL=FIYAT\r\n" +
                                        "FROM STOKHAR SH\r\n" +
                                        "WHERE \r\n" +
                                        "\r\n"+
                                        "SH.GIRISCIKISTIPI='GIRIS' AND SH.EVRAKTIPI='FATURA' AND\r\n" +
                                        "SH.DEPOKODU IN (@depo) \r\n" +
                                        "AND SH.STOKKODU=@stokKodu\r\n" +
                                        "\r\n" +
                                        "" +
                                        "                                  \r\n" +
                                        "                                  IF @VAL is NULL SET @VAL=0\r\n" +
                                        "                                  RETURN @VAL\r\n" +
                                        "                                END", false);
                    }

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2226' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("SON ALIS FIYATI FONKSIYONLARA EKLENDİ", "FONKSIYON");
                }

                if (mbtvers < 2227)
                {
                    // The 2228 block reads LISANSNUMARASI for every salesperson, so the column is
                    // added here first. Existing salespeople start with an empty number.
                    if (!kolonVarmi("PLASIYERLER", "LISANSNUMARASI"))
                    {
                        sqlCalistir("ALTER TABLE PLASIYERLER ADD LISANSNUMARASI NVARCHAR(50) NULL", false);
                        sqlCalistir("UPDATE PLASIYERLER SET LISANSNUMARASI=''", false);
                    }

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2227' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("LISANSNUMARASI KOLONU EKLENDI", "PLASIYERLER");
                }

                if (mbtvers < 2228)
                {
                    // The table and its initial rows are created together, only when
                    // TERMINALLISANSLARI is missing.
                    if (!tabloVarmi("TERMINALLISANSLARI"))
                    {
                        // One licence row per ID, holding a salesperson code, a licence code and
                        // an active flag.
                        sqlCalistir("CREATE TABLE [dbo].[TERMINALLISANSLARI](\r\n" +
                                        "	[ID] [int] IDENTITY(1,1) NOT NULL,\r\n" +
                                        "    [PLASIYERKODU] [nvarchar](50) NULL,\t\r\n"+
                                        "    [LISANSKODU] [nvarchar](50) NULL,\r\n" +
                                        "	[AKTIF] INT NULL,\r\n" +
                                        "	\r\n" +
                                        " CONSTRAINT [PK_TERMINALLISANSLARI] PRIMARY KEY CLUSTERED \r\n" +
                                        "(\r\n" +
                                        "	[ID] ASC\r\n" +
                                        ")WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]\r\n" +
                                        ") ON [PRIMARY]", false);

                        // Copies each salesperson into the new table. Failures are caught locally
                        // and only close conn, so 2228 is still recorded.
                        SqlConnection conn = new SqlConnection(frmGiris.connString);
                        try
                        {
                            conn.Open();
                            SqlCommand cmd1 = new SqlCommand("SELECT * FROM PLASIYERLER", conn);
                            SqlDataReader reader1 = cmd1.ExecuteReader();
                            while (reader1.Read())
                            {
                                // Each salesperson becomes one active row with LISANSNUMARASI as
                                // LISANSKODU. The quoted '1' is converted to INT 1 for AKTIF.
                                string sorgu1 = "INSERT INTO TERMINALLISANSLARI (PLASIYERKODU,LISANSKODU,AKTIF) VALUES ('" + tirnakKacir(reader1["PLASIYERKODU"].ToString()) + "','" + tirnakKacir(reader1["LISANSNUMARASI"].ToString()) + "','1')";
                                sqlCalistir(sorgu1, false);
                            }
                            reader1.Close();
                            conn.Close();
                        }
                        catch
                        {
                            conn.Close();
                        }

                    }
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2228' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);

                    guncellemeTablosunaYaz("TERMINALLISANSLARI TABLOSU EKLENDI", "TERMINALLISANSLARI");

                }

                if (mbtvers < 2229)
                {
                    if (!fonksiyonVarmi("stokListeAlisFiyati"))
                    {
                        // stokListeAlisFiyati picks the price of a TIPI '0' list entry for the
                        // given stock, branch (SUBEKODU matched against @depoKodu) and customer,
                        // whose validity starts on or before @ilktarih and ends on or after
                        // @sontarih. Among several, the ORDER BY takes the one ending latest, then
                        // the one starting earliest. No match returns 0.
                        sqlCalistir("CREATE FUNCTION [dbo].[stokListeAlisFiyati]\r\n" +
                                        "                               (@stokkodu nvarchar(50),\r\n" +
                                        "                                             @depoKodu nvarchar (50),@ilktarih datetime,@sontarih datetime,@musteriKodu nvarchar (50))\r\n" +
                                        "                                RETURNS float\r\n" +
                                        "                                AS\r\n" +
                                        "                                BEGIN\r\n" +
                                        "                                  DECLARE @VAL As Float\r\n" +
                                        " \r\n" +
                                        "SELECT TOP 1 @VAL=(FIYAT) FROM STOK_FIYAT_LISTELERI WHERE TIPI='0' AND BASLANGICTARIHI<=@ilktarih AND BITISTARIHI>=@sontarih AND STOKKODU=@stokKodu and SUBEKODU=@depoKodu AND MUSTERIKODU=@musteriKodu ORDER BY BITISTARIHI DESC,BASLANGICTARIHI ASC\r\n"+
                                        "                                IF @VAL is NULL SET @VAL=0\r\n" +
                                        "                                RETURN @VAL\r\n" +
                                        "                                END", false);
                    }
                    if (!fonksiyonVarmi("stokListeSatisFiyati"))
                    {
                        // stokListeSatisFiyati is the same lookup for TIPI '1'. Apart from that
                        // literal and the name, the two functions are identical.
                        sqlCalistir("CREATE FUNCTION [dbo].[stokListeSatisFiyati]\r\n" +
                                        "                               (@stokkodu nvarchar(50),\r\n" +
                                        "                                             @depoKodu nvarchar (50),@ilktarih datetime,@sontarih datetime,@musteriKodu nvarchar (50))\r\n" +
                                        "                                RETURNS float\r\n" +
                                        "                                AS\r\n" +
                                        "                                BEGIN\r\n" +
                                        "                                  DECLARE @VAL As Float\r\n" +
                                        " \r\n" +
                                        "SELECT TOP 1 @VAL=(FIYAT) FROM STOK_FIYAT_LISTELERI WHERE TIPI='1' AND BASLANGICTARIHI<=@ilktarih AND BITISTARIHI>=@sontarih AND STOKKODU=@stokKodu and SUBEKODU=@depoKodu AND MUSTERIKODU=@musteriKodu  ORDER BY BITISTARIHI DESC,BASLANGICTARIHI ASC\r\n"+
                                        "                                IF @VAL is NULL SET @VAL=0\r\n" +
                                        "                                RETURN @VAL\r\n" +
                                        "                                END", false);
                    }

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2229' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("SON ALIS LISTE FIYATI FONKSIYONLARA EKLENDİ", "FONKSIYON");
                }

                if (mbtvers < 2230)
                {
                    // Exactly one of the two branches runs: ALTER when the function exists, CREATE
                    // when it does not. Both carry the same body.
                    if (fonksiyonVarmi("ortalamaAlisFiyati"))
                    {
                        // ortalamaAlisFiyati returns SUM(ARATOPLAM)/SUM(MIKTAR)×PAY/PAYDA over
                        // non-cancelled GIRIS rows of type FATURA or IRSALIYE for one stock and
                        // depot between the two dates, joined to the unit with SIRANO 1. Example:
                        // rows of 100 for quantity 10 and 50 for quantity 5 give 150/15 = 10; with
                        // PAY 1 and PAYDA 12 the result is 10×1/12, about 0.83. No rows returns 0.
                        sqlCalistir("ALTER FUNCTION [dbo].[ortalamaAlisFiyati]\r\n	                                (@stokkodu nvarchar(50)," +
                                        "                             @depo nvarchar (50), " +
                                        "                             @ilktarih datetime,@sontarih datetime)\r\n" +
                                        "                                RETURNS float\r\n" +
                                        "                                AS\r\n" +
                                        "                                BEGIN\r\n" +
                                        "                                  DECLARE @VAL As Float\r\n" +
                                        "	                \r\n" +
                                        "SELECT  @VAL=(SUM(SH.ARATOPLAM)/SUM(SH.MIKTAR)*B.PAY/B.PAYDA)\r\n" +
                                        "FROM STOKHAR SH, BIRIMLER B\r\n" +
                                        "WHERE \r\n" +
                                        "B.STOKKODU = SH.STOKKODU AND B.BIRIMKODU=SH.BIRIMKODU AND B.SIRANO=1 AND\r\n" +
                                        "SH.TARIH>=@ilktarih AND SH.TARIH<=@sontarih AND\r\n" +
                                        "SH.GIRISCIKISTIPI='GIRIS' AND\r\n" +
                                        "SH.DEPOKODU IN (@depo) \r\n" +
                                        "AND SH.STOKKODU=@stokKodu and EVRAKTIPI IN('FATURA','IRSALIYE')\r\n" +
                                        "AND SH.IPTAL=0 AND (SH.ADSSTOKIPTAL IS NULL OR SH.ADSSTOKIPTAL=0)\r\n" +
                                        "GROUP BY B.PAY, B.PAYDA" +
                                        "                                  \r\n" +
                                        "                                  IF @VAL is NULL SET @VAL=0\r\n" +
                                        "                                  RETURN @VAL\r\n" +
                                        "                                END", false);
                    }

                    // The CREATE branch installs the same averaging body on databases that did not
                    // yet have the function.
                    if (!fonksiyonVarmi("ortalamaAlisFiyati"))
                    {
                        sqlCalistir("CREATE FUNCTION [dbo].[ortalamaAlisFiyati]\r\n	                                (@stokkodu nvarchar(50)," +
                                        "                             @depo nvarchar (50), " +
                                        "                             @ilktarih datetime,@sontarih datetime)\r\n" +
                                        "                                RETURNS float\r\n" +
                                        "                                AS\r\n" +
                                        "                                BEGIN\r\n" +
                                        "                                  DECLARE @VAL As Float\r\n" +
                                        "	                \r\n" +
                                        "SELECT  @VAL=(SUM(SH.ARATOPLAM)/SUM(SH.MIKTAR)*B.PAY/B.PAYDA)\r\n" +
                                        "FROM STOKHAR SH, BIRIMLER B\r\n" +
                                        "WHERE \r\n" +
                                        "B.STOKKODU = SH.STOKKODU AND B.BIRIMKODU=SH.BIRIMKODU AND B.SIRANO=1 AND\r\n" +
                                        "SH.TARIH>=@ilktarih AND SH.TARIH<=@sontarih AND\r\n" +
                                        "SH.GIRISCIKISTIPI='GIRIS' AND\r\n" +
                                        "SH.DEPOKODU IN (@depo) \r\n" +
                                        "AND SH.STOKKODU=@stokKodu and EVRAKTIPI IN('FATURA','IRSALIYE')\r\n" +
                                        "AND SH.IPTAL=0 AND (SH.ADSSTOKIPTAL IS NULL OR SH.ADSSTOKIPTAL=0)\r\n" +
                                        "GROUP BY B.PAY, B.PAYDA" +
                                        "                                  \r\n" +
                                        "                                  IF @VAL is NULL SET @VAL=0\r\n" +
                                        "                                  RETURN @VAL\r\n" +
                                        "                                END", false);
                    }

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='2230' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("ortalamaAlisFiyati FONKSIYONU GUNCELLENDI", "FONKSIYON");
                }

                if (mbtvers < 3000)
                {
                    // Target-depot codes on the invoice and order masters, each checked per table
                    // and backfilled with '0', the same value as the column default.
                    if (!kolonVarmi("FATURAMASTER", "HEDEFDEPOKODU"))
                    {
                        sqlCalistir("ALTER TABLE FATURAMASTER ADD HEDEFDEPOKODU NVARCHAR(50) NULL DEFAULT('0')", false);
                        sqlCalistir("UPDATE FATURAMASTER SET HEDEFDEPOKODU='0'", false);
                    }
                    if (!kolonVarmi("FATURAMASTER2", "HEDEFDEPOKODU"))
                    {
                        sqlCalistir("ALTER TABLE FATURAMASTER2 ADD HEDEFDEPOKODU NVARCHAR(50) NULL DEFAULT('0')", false);
                        sqlCalistir("UPDATE FATURAMASTER2 SET HEDEFDEPOKODU='0'", false);
                    }
                    if (!kolonVarmi("SIPARISMASTER2", "HEDEFDEPOKODU"))
                    {
                        sqlCalistir("ALTER TABLE SIPARISMASTER2 ADD HEDEFDEPOKODU NVARCHAR(50) NULL DEFAULT('0')", false);
                        sqlCalistir("UPDATE SIPARISMASTER2 SET HEDEFDEPOKODU='0'", false);
                    }
                    if (!kolonVarmi("SIPARISMASTER", "HEDEFDEPOKODU"))
                    {
                        sqlCalistir("ALTER TABLE SIPARISMASTER ADD HEDEFDEPOKODU NVARCHAR(50) NULL DEFAULT('0')", false);
                        sqlCalistir("UPDATE SIPARISMASTER SET HEDEFDEPOKODU='0'", false);
                    }
                    
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='3000' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);

                    guncellemeTablosunaYaz("MASTER TABLOLAR HEDEFDEPOKODU EKLENDI", "MASTER TABLOLAR");
                }

                if (mbtvers < 4003)
                {
                    if (!kolonVarmi("TEKLIFMASTER", "HEDEFDEPOKODU"))
                    {
                        sqlCalistir("ALTER TABLE TEKLIFMASTER ADD HEDEFDEPOKODU NVARCHAR(50) NULL DEFAULT('0')", false);
                        sqlCalistir("UPDATE TEKLIFMASTER SET HEDEFDEPOKODU='0'", false);
                    }

                    // XZRAPORU is added per master table under its own check and backfilled with
                    // an empty string.
                    if (!kolonVarmi("FATURAMASTER", "XZRAPORU"))
                    {
                        sqlCalistir("ALTER TABLE FATURAMASTER ADD XZRAPORU NVARCHAR(50) NULL DEFAULT('')", false);
                        sqlCalistir("UPDATE FATURAMASTER SET XZRAPORU=''", false);
                    }
                    if (!kolonVarmi("FATURAMASTER2", "XZRAPORU"))
                    {
                        sqlCalistir("ALTER TABLE FATURAMASTER2 ADD XZRAPORU NVARCHAR(50) NULL DEFAULT('')", false);
                        sqlCalistir("UPDATE FATURAMASTER2 SET XZRAPORU=''", false);
                    }
                    if (!kolonVarmi("SIPARISMASTER2", "XZRAPORU"))
                    {
                        sqlCalistir("ALTER TABLE SIPARISMASTER2 ADD XZRAPORU NVARCHAR(50) NULL DEFAULT('')", false);
                        sqlCalistir("UPDATE SIPARISMASTER2 SET XZRAPORU=''", false);
                    }
                    if (!kolonVarmi("TEKLIFMASTER", "XZRAPORU"))
                    {
                        sqlCalistir("ALTER TABLE TEKLIFMASTER ADD XZRAPORU NVARCHAR(50) NULL DEFAULT('')", false);
                        sqlCalistir("UPDATE TEKLIFMASTER SET XZRAPORU=''", false);
                    }
                    // The SIPARISMASTER check also guards the stock-movement, order-detail,
                    // quote-detail and account-movement columns. Those are added only when
                    // SIPARISMASTER lacked XZRAPORU.
                    if (!kolonVarmi("SIPARISMASTER", "XZRAPORU"))
                    {
                        sqlCalistir("ALTER TABLE SIPARISMASTER ADD XZRAPORU NVARCHAR(50) NULL DEFAULT('')", false);
                        sqlCalistir("UPDATE SIPARISMASTER SET XZRAPORU=''", false);
                        sqlCalistir("ALTER TABLE STOKHAR ADD XZRAPORU NVARCHAR(50) NULL DEFAULT('')", false);
                        sqlCalistir("UPDATE STOKHAR SET XZRAPORU=''", false);
                        sqlCalistir("ALTER TABLE STOKHAR2 ADD XZRAPORU NVARCHAR(50) NULL DEFAULT('')", false);
                        sqlCalistir("UPDATE STOKHAR2 SET XZRAPORU=''", false);
                        sqlCalistir("ALTER TABLE SIPARISDETAY ADD XZRAPORU NVARCHAR(50) NULL DEFAULT('')", false);
                        sqlCalistir("UPDATE SIPARISDETAY SET XZRAPORU=''", false);
                        sqlCalistir("ALTER TABLE SIPARISDETAY2 ADD XZRAPORU NVARCHAR(50) NULL DEFAULT('')", false);
                        sqlCalistir("UPDATE SIPARISDETAY2 SET XZRAPORU=''", false);
                        sqlCalistir("ALTER TABLE TEKLIFDETAY ADD XZRAPORU NVARCHAR(50) NULL DEFAULT('')", false);
                        sqlCalistir("UPDATE TEKLIFDETAY SET XZRAPORU=''", false);

                        sqlCalistir("ALTER TABLE CARIHAREKETLER ADD XZRAPORU NVARCHAR(50) NULL DEFAULT('')", false);
                        sqlCalistir("UPDATE CARIHAREKETLER SET XZRAPORU=''", false);
                        sqlCalistir("ALTER TABLE CARIHAREKETLER2 ADD XZRAPORU NVARCHAR(50) NULL DEFAULT('')", false);
                        sqlCalistir("UPDATE CARIHAREKETLER2 SET XZRAPORU=''", false);
                    }
                    
                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='4003' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);

                    guncellemeTablosunaYaz("MASTER TABLOLAR XZRAPORU EKLENDI", "MASTER VE DETAY TABLOLAR");
                }

                if (mbtvers < 4007)
                {
                    // The VAT-inclusive price and total columns on STOKHAR and STOKHAR2 are all
                    // guarded by the STOKHAR price column alone. No backfill follows, so existing
                    // rows hold NULL.
                    if (!kolonVarmi("STOKHAR", "KDVDAHILFIYATI"))
                    {
                        sqlCalistir("ALTER TABLE STOKHAR ADD KDVDAHILFIYATI FLOAT NULL", false);
                        sqlCalistir("ALTER TABLE STOKHAR2 ADD KDVDAHILFIYATI FLOAT NULL", false);
                        sqlCalistir("ALTER TABLE STOKHAR ADD KDVDAHILGENELTOPLAM FLOAT NULL", false);
                        sqlCalistir("ALTER TABLE STOKHAR2 ADD KDVDAHILGENELTOPLAM FLOAT NULL", false);
                    }

                    sqlCalistirNorvelia("UPDATE SIRKETLER SET VERSIYON='4007' WHERE SIRKETADI='" + tirnakKacir(frmGiris.dbSirket) + "'", false);
                    guncellemeTablosunaYaz("STOKHAR LARA KDVDAHILLER EKLENDI", "STOKHAR");
                }

                // guncellemeVarmi is a member of this class that this method never assigns. Its
                // value when control reaches here decides whether the success message is shown.
                if (guncellemeVarmi)
                {
                    MyMessageBox.ShowBoxOkCancel("Veritabanı Güncellemesi Yapıldı.", "...:::Bilgi:::...", 5);
                }
            }
            catch
            {
                // Catches everything thrown from the blocks above, including a failed
                // program-version parse. The user sees only this warning and the method returns
                // normally, so a caller cannot tell from the return that the upgrade stopped.
                MyMessageBox.ShowBoxOkCancel("Veritabanı Güncellenemedi", "...:::Uyarı:::...", 5);
            }
        }

        /// <summary>
        /// Doubles every single quote so that a value can sit inside a T-SQL string literal: a'b
        /// becomes a''b, which the server reads back as a'b. null is returned as null, and
        /// concatenating null into a C# string adds nothing, so the literal becomes ''. Only quotes
        /// are changed.
        /// </summary>
        private static string tirnakKacir(string deger)
        {
            return deger == null ? deger : deger.Replace("'", "''");
        }
    }
}
