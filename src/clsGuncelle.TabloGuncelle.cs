/*
 * Brings a database schema up to the layout the rest of the program expects by walking a fixed
 * list of tables and creating each one for which tabloVarmi (or tabloVarmiNorvelia for the second
 * database) returns false. Some creation steps also seed rows: fixed values, lines read from INI
 * files next to the executable, or rows copied from the existing MUSTERI table. Most steps then
 * pass a text and a module name to guncellemeTablosunaYaz. Two steps are driven by flags in
 * SISTEMGUNCELLEME rather than by table checks, and one step renames a table when it exists, so
 * every step can be re-run without repeating its work.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;

namespace Norvelia
{
    partial class clsGuncelle
    {
        /// <summary>
        /// Runs every step in source order on each call, with no return value and no transaction
        /// around the steps. Each step's guard is re-evaluated on each call, so a step whose table
        /// was created on an earlier run is skipped. A step that throws, such as an INI read or
        /// parse, stops every step after it, while tables created before it remain. The ROTA step
        /// catches its own errors.
        /// </summary>
        public void tabloGuncelle()
        {
            // Each guarded block follows the same pattern: the CREATE and any seeding run only
            // when the check returns false for that name. A later run then sees the table and
            // skips the whole block, including its seed inserts.
            if (tabloVarmi("SEVKIYATIZLEME") == false)
            {
                // The table has an IDENTITY(1,1) key, so IDs start at 1 and grow by 1. TARIH,
                // EVRAKSERI and EVRAKSIRA are NOT NULL with no default, so every insert must
                // supply them. ACIK falls back to 0 when an insert omits it. ENLEM and BOYLAM are
                // stored as NVARCHAR(50) text, not as numbers.
                sqlCalistir("CREATE TABLE [dbo].[SEVKIYATIZLEME]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,[TARIH] DATETIME NOT NULL,[EVRAKSERI] NVARCHAR (50) NOT NULL,EVRAKSIRA INT NOT NULL,[MUSTERIKODU] NVARCHAR (50) NULL,KOLISAYISI FLOAT NULL,YUKLENENKOLISAYISI FLOAT NULL,TESLIMKOLISAYISI FLOAT NULL,ACIK INT NULL DEFAULT(0),HAZIRLAYANTERMINAL NVARCHAR (50) NULL,TESLIMEDENTERMINAL NVARCHAR (50) NULL,ENLEM NVARCHAR (50) NULL,BOYLAM NVARCHAR (50) NULL,ACIKLAMA NVARCHAR (50) NULL,TESLIMZAMANI DATETIME NULL,FATURAEVRAKSERI NVARCHAR (50) NULL,FATURAEVRAKSIRA INT NULL,TESLIMALAN NVARCHAR (100) NULL,SIPARISBASLANGIC DATETIME NULL,SIPARISBITIS DATETIME NULL)", false);
                // These two MENUSABLON rows are added only on the pass that creates
                // SEVKIYATIZLEME, so each menu entry is inserted once per database. The inserts
                // assume MENUSABLON already exists, because nothing in this method creates it.
                sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('ARAC YUKLEME',21000)", false);
                sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('SIPARIS TESLIMAT',22000)", false);
                guncellemeTablosunaYaz("SEVKIYATIZLEME TABLOSU YARATILDI", "SEVKIYATIZLEME");
            }
            if (tabloVarmi("SAYIMGUNUSONUCLARI") == false)
            {
                // TARIH and STOKKODU are the only required columns. DEPOKODU, MIKTAR and BIRIMKODU
                // may be null, so readers of this table must handle missing quantities and units.
                sqlCalistir("CREATE TABLE [dbo].[SAYIMGUNUSONUCLARI]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,[TARIH] DATETIME NOT NULL,[STOKKODU] NVARCHAR (50) NOT NULL,[DEPOKODU] NVARCHAR (50) NULL,MIKTAR FLOAT NULL,BIRIMKODU NVARCHAR (50) NULL)", false);
                guncellemeTablosunaYaz("SAYIMGUNUSONUCLARI TABLOSU YARATILDI", "SAYIMGUNUSONUCLARI");
            }
            if (tabloVarmi("BORSA") == false)
            {
                // Unlike most tables here, BORSA is declared with an IDENTITY column but no
                // PRIMARY KEY. The tab escape inside the string is only whitespace to SQL. No
                // guncellemeTablosunaYaz call follows this creation.
                sqlCalistir("CREATE TABLE [dbo].[BORSA](\t[ID] [int] IDENTITY(1,1) NOT NULL,[AKTIF] INT NULL)", false);
            }
            if (tabloVarmi("FIYATDEGISIKLIKLERI") == false)
            {
                // FIYAT is FLOAT NOT NULL, so a price row cannot be stored without a value.
                // DOVIZTIPI holds at most 5 characters, and SQL Server rejects longer values with
                // a truncation error.
                sqlCalistir("CREATE TABLE [dbo].[FIYATDEGISIKLIKLERI]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,[TARIH] DATETIME NOT NULL,[STOKKODU] NVARCHAR (50) NOT NULL,[MUSTERIKODU] NVARCHAR (50) NULL,[BIRIMKODU] NVARCHAR (50) NULL,[FIYAT] FLOAT NOT NULL,[ALISSATISTIPI] NVARCHAR (50) NULL,[NORMALIADE] NVARCHAR (50) NULL,[DOVIZTIPI] NVARCHAR (5) NULL)", false);
                guncellemeTablosunaYaz("FIYATDEGISIKLIKLERI TABLOSU YARATILDI", "FIYATDEGISIKLIKLERI");
            }
            if (tabloVarmi("SAYIMHATALISERILER") == false)
            {
                // The statement is split across two string literals joined with +. The first
                // literal ends with a comma after the BIRIMKODU column, and that comma keeps FISNO
                // a separate column when the two parts are concatenated. If the split point is
                // moved, the separator must stay.
                sqlCalistir("CREATE TABLE SAYIMHATALISERILER (ID int IDENTITY(1,1) PRIMARY KEY NOT NULL, STOKKODU nvarchar(50) NULL, DEPOKODU nvarchar(50) NULL, MIKTAR float NULL, BIRIMKODU nvarchar(50) NULL," +
                                                              "FISNO nvarchar(50) NULL, BARKOD nvarchar(50) NULL, MUSTERIKODU nvarchar(50) NULL, PLASIYERKODU nvarchar(50) NULL, TARIH datetime NULL, AKTARILDI bit NULL, EVRAKSERI nvarchar(50) NULL,SERINO NVARCHAR (50) NULL,LOTNO NVARCHAR (50) NULL)", false);
                guncellemeTablosunaYaz("SAYIMHATALISERILER TABLOSU YARATILDI", "KAYITLAR");
            }
            if (tabloVarmi("KAYITLAR") == false)
            {
                // ACIKLAMA is NTEXT NOT NULL, so every row needs a description. NTEXT cannot be
                // compared with = or used in ORDER BY without a cast.
                sqlCalistir("CREATE TABLE [dbo].[KAYITLAR]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,[TARIH] DATETIME NOT NULL,[ACIKLAMA] NTEXT NOT NULL,[MODUL] NVARCHAR (50) NOT NULL,[MAKINAADI] NVARCHAR (50) NULL,[KULLANICIADI] NVARCHAR (50) NULL)", false);
                guncellemeTablosunaYaz("KAYITLAR TABLOSU YARATILDI", "KAYITLAR");
            }
            if (tabloVarmi("GUNCELLEMELER") == false)
            {
                // The same guarded CREATE for GUNCELLEMELER appears three times in this method.
                // Whichever copy runs first on a database without the table creates it, and the
                // later copies then find it and are skipped.
                sqlCalistir("CREATE TABLE [dbo].[GUNCELLEMELER]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,[TARIH] DATETIME NOT NULL,[ACIKLAMA] NVARCHAR (255) NOT NULL,[MODUL] NVARCHAR (50) NOT NULL)", false);
                guncellemeTablosunaYaz("GUNLCELLEMELER TABLOSU YARATILDI", "GUNCELLEME");
                // The message box is modal, so this step blocks on the UI thread until the user
                // dismisses it. It appears only on the run that creates GUNCELLEMELER.
                System.Windows.Forms.MessageBox.Show("Eğer Bu Mesajı Okuduysanız El Terminali Sürümünü Mutlaka Güncellemelisiniz...!!!");
            }

            if (tabloVarmi("KARGOTAKIP") == false)
            {
                // This step calls SQLCalistir with an int second argument, a different helper from
                // the sqlCalistir(string, bool) used elsewhere. The verbatim string keeps its line
                // breaks and tabs, which SQL treats as whitespace. ODEMETIPI, KAPIDANTESLIM and
                // ADRESETESLIM are bit NOT NULL with no default, so inserts must set all three,
                // together with MUSTERIKODU, MUSTERIADRESI, IRSALIYESERI and IRSALIYESIRA.
                SQLCalistir(@"CREATE TABLE [dbo].[KARGOTAKIP](
	                                [ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,
	                                [MUSTERIKODU] [nvarchar](100) NOT NULL,
	                                [ADRESTANIMI] [nvarchar](50) NULL,
	                                [MUSTERIADRESI] [nvarchar](255) NOT NULL,
	                                [IL] [nvarchar](50) NULL,
	                                [ILCE] [nvarchar](50) NULL,
	                                [TELEFON] [nvarchar](50) NULL,
	                                [FAKS] [nvarchar](50) NULL,
	                                [EVRAKSERI] [nvarchar](5) NULL,
	                                [EVRAKSIRA] [nvarchar](10) NULL,
	                                [EVRAKTARIHI] [datetime] NULL,
	                                [IRSALIYESERI] [nvarchar](5) NOT NULL,
	                                [IRSALIYESIRA] [nvarchar](10) NOT NULL,
	                                [IRSALIYETARIHI] [datetime] NULL,
	                                [ODEMETIPI] [bit] NOT NULL,
	                                [KAPIDANTESLIM] [bit] NOT NULL,
	                                [ADRESETESLIM] [bit] NOT NULL,
	                                [YAZDIRILDIMI] [bit] NULL
                                )", 0);
                guncellemeTablosunaYaz("KARGOTAKIP TABLOSU YARATILDI", "KARGOTAKIP");
            }
            if (tabloVarmi("KARGOFIRMALARI") == false)
            {
                // KARGOFIRMAKODU is NOT NULL but has no unique constraint, so two rows may share a
                // code. LOGO is also required, even though the other descriptive columns are
                // optional.
                SQLCalistir(@"CREATE TABLE [dbo].[KARGOFIRMALARI](
	                                [ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,
	                                [KARGOFIRMAKODU] [nvarchar](100) NOT NULL,
	                                [KARGOFIRMAADI] [nvarchar](50) NULL,
	                                [LOGO] [nvarchar](255) NOT NULL,
	                                [ADRESI] [nvarchar](500) NULL,
	                                [YETKILI] [nvarchar](50) NULL,
	                                [TELEFON] [nvarchar](50) NULL,
	                                [FAKS] [nvarchar](50) NULL,
	                                [AKTIF] [int] NULL)", 0);
                guncellemeTablosunaYaz("KARGOFIRMALARI TABLOSU YARATILDI", "KARGOFIRMALARI");
            }
            if (tabloVarmi("KARGOTARIFELERI") == false)
            {
                // ALTLIMIT, USTLIMIT and FIYAT are nvarchar columns, so any SQL comparison on them
                // without a cast is a text comparison. For example, '10' sorts before '9' because
                // '1' is less than '9'. Code that picks a tariff by weight or amount has to
                // convert these values to numbers first.
                SQLCalistir(@"CREATE TABLE [dbo].[KARGOTARIFELERI](
	                                [ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,
	                                [KARGOFIRMAKODU] [nvarchar](100) NOT NULL,
	                                [ALTLIMIT] [nvarchar](50) NULL,
	                                [USTLIMIT] [nvarchar](255) NOT NULL,
	                                [FIYAT] [nvarchar](50) NULL,
	                                [DOVIZTIPI] [nvarchar](50) NULL
	                                )", 0);
                guncellemeTablosunaYaz("KARGOTARIFELERI TABLOSU YARATILDI", "KARGOTARIFELERI");
            }
            if (tabloVarmi("POSORANLARI") == false)
            {
                // Holds twelve float rate columns in a fixed order, from TEKCEKIMORAN through
                // ONIKICEKIMORAN, plus BANKAKODU and three nvarchar fields. Each row is keyed only
                // by ID, and nothing prevents two rows for the same BANKAKODU.
                SQLCalistir(@"CREATE TABLE [dbo].[POSORANLARI](
	                                [ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,
	                                [BANKAKODU] [nvarchar](100) NOT NULL,
	                                [TEKCEKIMORAN] [float] NULL,
	                                [IKICEKIMORAN] [float] NULL,
	                                [UCCEKIMORAN] [float] NULL,
	                                [DORTCEKIMORAN] [float] NULL,
	                                [BESCEKIMORAN] [float] NULL,
	                                [ALTICEKIMORAN] [float] NULL,
	                                [YEDICEKIMORAN] [float] NULL,
	                                [SEKIZCEKIMORAN] [float] NULL,
	                                [DOKUZCEKIMORAN] [float] NULL,
	                                [ONCEKIMORAN] [float] NULL,
	                                [ONBIRCEKIMORAN] [float] NULL,
	                                [ONIKICEKIMORAN] [float] NULL,
                                    [KOMISYONHESAPKODU] [nvarchar](100) NULL,
                                    [KULLANICIADI] [nvarchar](100) NULL,
                                    [SIFRE] [nvarchar](100) NULL
	                                )", 0);
                guncellemeTablosunaYaz("POSORANLARI TABLOSU YARATILDI", "POSORANLARI");
            }

            if (tabloVarmi("ETIKET_BASIM") == false)
            {
                // EVRAKSIRA is INT NOT NULL with no default, so every label row must carry a
                // document sequence. MIKTAR is an integer here, unlike the FLOAT quantities in
                // most other tables.
                sqlCalistir("CREATE TABLE [dbo].[ETIKET_BASIM]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,STOKKODU NVARCHAR(100) NULL,BARKOD NVARCHAR(255) NULL,BIRIMKODU NVARCHAR(20) NULL,EVRAKSIRA INT NOT NULL, RENKKODU NVARCHAR(50) NULL, BEDENKODU NVARCHAR (50),KAVALAKODU NVARCHAR(50) NULL,TIPI NVARCHAR(20) NULL,MIKTAR INT NULL)", false);
                guncellemeTablosunaYaz("ETIKET_BASIM TABLOSU YARATILDI", "ETIKET_BASIM");
            }
            if (tabloVarmi("STOKHAR_BEDEN_HAREKETLERI") == false)
            {
                // One existence check guards five CREATE TABLE statements with identical column
                // lists. If STOKHAR_BEDEN_HAREKETLERI already exists, none of the other four is
                // created, even when one of them is missing.
                sqlCalistir("CREATE TABLE [dbo].[STOKHAR_BEDEN_HAREKETLERI]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,EVRAKSERI NVARCHAR(50) NULL,EVRAKSIRA NVARCHAR(50) NULL,SATIRNO INT NULL,SERINO NVARCHAR(50) NULL,STOKKODU NVARCHAR(100) NULL, RENKKODU NVARCHAR(50) NULL, BEDENKODU NVARCHAR (50), KAVALAKODU NVARCHAR(50) NULL,MIKTAR FLOAT NULL,TESLIMMIKTAR FLOAT NULL,BIRIMKODU NVARCHAR(50) NULL,GIRISCIKISTIPI NVARCHAR(50) NULL,NORMALIADE NVARCHAR(10) NULL,EVRAKTIPI NVARCHAR(50) NULL)", false);
                sqlCalistir("CREATE TABLE [dbo].[STOKHAR2_BEDEN_HAREKETLERI]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,EVRAKSERI NVARCHAR(50) NULL,EVRAKSIRA NVARCHAR(50) NULL,SATIRNO INT NULL,SERINO NVARCHAR(50) NULL,STOKKODU NVARCHAR(100) NULL, RENKKODU NVARCHAR(50) NULL, BEDENKODU NVARCHAR (50), KAVALAKODU NVARCHAR(50) NULL,MIKTAR FLOAT NULL,TESLIMMIKTAR FLOAT NULL,BIRIMKODU NVARCHAR(50) NULL,GIRISCIKISTIPI NVARCHAR(50) NULL,NORMALIADE NVARCHAR(10) NULL,EVRAKTIPI NVARCHAR(50) NULL)", false);
                sqlCalistir("CREATE TABLE [dbo].[SIPARISDETAY_BEDEN_HAREKETLERI]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,EVRAKSERI NVARCHAR(50) NULL,EVRAKSIRA NVARCHAR(50) NULL,SATIRNO INT NULL,SERINO NVARCHAR(50) NULL,STOKKODU NVARCHAR(100) NULL, RENKKODU NVARCHAR(50) NULL, BEDENKODU NVARCHAR (50), KAVALAKODU NVARCHAR(50) NULL,MIKTAR FLOAT NULL,TESLIMMIKTAR FLOAT NULL,BIRIMKODU NVARCHAR(50) NULL,GIRISCIKISTIPI NVARCHAR(50) NULL,NORMALIADE NVARCHAR(10) NULL,EVRAKTIPI NVARCHAR(50) NULL)", false);
                sqlCalistir("CREATE TABLE [dbo].[SIPARISDETAY2_BEDEN_HAREKETLERI]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,EVRAKSERI NVARCHAR(50) NULL,EVRAKSIRA NVARCHAR(50) NULL,SATIRNO INT NULL,SERINO NVARCHAR(50) NULL,STOKKODU NVARCHAR(100) NULL, RENKKODU NVARCHAR(50) NULL, BEDENKODU NVARCHAR (50), KAVALAKODU NVARCHAR(50) NULL,MIKTAR FLOAT NULL,TESLIMMIKTAR FLOAT NULL,BIRIMKODU NVARCHAR(50) NULL,GIRISCIKISTIPI NVARCHAR(50) NULL,NORMALIADE NVARCHAR(10) NULL,EVRAKTIPI NVARCHAR(50) NULL)", false);
                sqlCalistir("CREATE TABLE [dbo].[TEKLIFDETAY_BEDEN_HAREKETLERI]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,EVRAKSERI NVARCHAR(50) NULL,EVRAKSIRA NVARCHAR(50) NULL,SATIRNO INT NULL,SERINO NVARCHAR(50) NULL,STOKKODU NVARCHAR(100) NULL, RENKKODU NVARCHAR(50) NULL, BEDENKODU NVARCHAR (50), KAVALAKODU NVARCHAR(50) NULL,MIKTAR FLOAT NULL,TESLIMMIKTAR FLOAT NULL,BIRIMKODU NVARCHAR(50) NULL,GIRISCIKISTIPI NVARCHAR(50) NULL,NORMALIADE NVARCHAR(10) NULL,EVRAKTIPI NVARCHAR(50) NULL)", false);

                // A single guncellemeTablosunaYaz call records all five tables created in this
                // block.
                guncellemeTablosunaYaz("SERI NO VE BEDEN HAREKETLERI TABLOSU YARATILDI", "REKLAMLAR");
            }
            if (tabloVarmi("STOK_BEDEN_TANIMLARI") == false)
            {
                // Has only STOKKODU plus the three code columns RENKKODU, BEDENKODU and
                // KAVALAKODU. Nothing in the DDL stops the same combination from appearing twice.
                sqlCalistir("CREATE TABLE [dbo].[STOK_BEDEN_TANIMLARI]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,STOKKODU NVARCHAR(100) NULL, RENKKODU NVARCHAR(50) NULL, BEDENKODU NVARCHAR (50), KAVALAKODU NVARCHAR(50) NULL)", false);
                guncellemeTablosunaYaz("STOK_BEDEN_TANIMLARI TABLOSU YARATILDI", "REKLAMLAR");
            }

            if (tabloVarmi("RESIMLER") == false)
            {
                // AKTIF and SIRA are INT NOT NULL with no default, so every image row must state
                // both. KODU is limited to 80 characters.
                sqlCalistir("CREATE TABLE [dbo].[RESIMLER]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,KODU NVARCHAR(80) NULL,DOSYAADI NVARCHAR(255) NULL,TIPI NVARCHAR (50),AKTIF INT NOT NULL,SIRA INT NOT NULL)", false);
                guncellemeTablosunaYaz("RESIMLER TABLOSU YARATILDI", "FTPPARAMETRELERI");
            }
            if (tabloVarmi("FTPPARAMETRELERI") == false)
            {
                // PORTNUMARASI is INT NOT NULL with no default. Any row inserted later must
                // include a port even when the other connection fields are left null.
                sqlCalistir("CREATE TABLE [dbo].[FTPPARAMETRELERI]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,FTPADRESI NVARCHAR(255) NULL,KULLANICIADI NVARCHAR(255) NULL,SIFRE NVARCHAR(255) NULL,PORTNUMARASI INT NOT NULL)", false);
                guncellemeTablosunaYaz("FTPPARAMETRELERI TABLOSU YARATILDI", "FTPPARAMETRELERI");
            }
            if (tabloVarmi("ETICARETTANIMLARI") == false)
            {
                // The primary key is DILKODU, not the IDENTITY column, so the table holds at most
                // one row per language code. A second insert with the same DILKODU fails with a
                // key violation. URL is also required.
                sqlCalistir("CREATE TABLE [dbo].[ETICARETTANIMLARI]([ID] [int] IDENTITY(1,1) NOT NULL,BASLIK NVARCHAR(65) NULL, URL NVARCHAR(255) NOT NULL,KELIMELER NVARCHAR(255) NULL,TANIMLAMALAR NVARCHAR(255) NULL,DILKODU NVARCHAR(10) NOT NULL PRIMARY KEY,AKTIF INT NULL)", false);
                guncellemeTablosunaYaz("ETICARETTANIMLARI TABLOSU YARATILDI", "ETICARETTANIMLARI");
            }

            if (tabloVarmi("MESAJLAR") == false)
            {
                // Seven NVARCHAR(40) columns receive one line each from mesajlar.ini further down.
                // A line longer than 40 characters exceeds its column and makes the seeding INSERT
                // fail.
                sqlCalistir("CREATE TABLE [dbo].[MESAJLAR]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,MESAJ1 NVARCHAR (40) NULL,MESAJ2 NVARCHAR (40) NULL,MESAJ3 NVARCHAR (40) NULL,MESAJ4 NVARCHAR (40) NULL,MESAJ5 NVARCHAR (40) NULL,MESAJ6 NVARCHAR (40) NULL,MESAJ7 NVARCHAR (40) NULL )", false);
                // This call comes before the INI file is opened. If reading the file throws, the
                // creation text has already been passed to guncellemeTablosunaYaz while MESAJLAR
                // stays empty.
                guncellemeTablosunaYaz("MESAJLAR TABLOSU YARATILDI", "MESAJLAR");

                // The path is built from the executable's folder plus \mesajlar.ini. If the file
                // is missing, StreamReader throws FileNotFoundException, which leaves this method
                // and skips every later step. Because MESAJLAR already exists at that point, later
                // runs skip this block, and the table keeps no seeded row.
                TextReader tr = new StreamReader(Path.GetDirectoryName(Application.ExecutablePath) + @"\mesajlar.ini");
                // ReadLine returns null once the file has no more lines, and ?? "" turns that into
                // an empty string, so a file with fewer than seven lines still yields seven
                // values. Each single quote is doubled so the value stays inside its SQL string
                // literal; for example, it's becomes it''s.
                string mesaj1 = (tr.ReadLine() ?? "").Replace("'", "''");
                string mesaj2 = (tr.ReadLine() ?? "").Replace("'", "''");
                string mesaj3 = (tr.ReadLine() ?? "").Replace("'", "''");
                string mesaj4 = (tr.ReadLine() ?? "").Replace("'", "''");
                string mesaj5 = (tr.ReadLine() ?? "").Replace("'", "''");
                string mesaj6 = (tr.ReadLine() ?? "").Replace("'", "''");
                string mesaj7 = (tr.ReadLine() ?? "").Replace("'", "''");
                // The reader is closed before the INSERT runs, so the file is not held open during
                // the database call.
                tr.Close();

                tr = null;

                // Builds one INSERT with the seven values inlined as quoted literals. Doubling the
                // quotes above is the only escaping applied, so the values reach SQL as text
                // exactly as read apart from that change.
                string sorgu = "INSERT INTO MESAJLAR (MESAJ1,MESAJ2,MESAJ3,MESAJ4,MESAJ5,MESAJ6,MESAJ7) VALUES('" + mesaj1 + "','" +
                                                                                                                    mesaj2 + "','" +
                                                                                                                    mesaj3 + "','" +
                                                                                                                    mesaj4 + "','" +
                                                                                                                    mesaj5 + "','" +
                                                                                                                    mesaj6 + "','" +
                                                                                                                    mesaj7 + "')";

                // Runs through SQLCalistir with 0, the same helper used for the KARGO and POS
                // tables, rather than sqlCalistir.
                SQLCalistir(sorgu, 0);
            }
            if (tabloVarmi("PARAMETRELERIMIZ") == false)
            {
                // Holds a single settings row whose seven columns are filled in the same order as
                // the seven lines of parametreler.ini read below.
                sqlCalistir("CREATE TABLE [dbo].[PARAMETRELERIMIZ]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,[ONDALIK] INT,[KUVER] FLOAT,[SABLONFIRMA] NVARCHAR (50) NULL,YUVARLAMA FLOAT,BEDELALTSINIR FLOAT,BEDELALTKALEM INT,ONDALIKFIYAT FLOAT)", false);
                guncellemeTablosunaYaz("PARAMETRELER TABLOSU YARATILDI", "PARAMETRELER");

                // Same folder-relative path scheme as mesajlar.ini. A missing parametreler.ini
                // throws here, after PARAMETRELERIMIZ has been created, so later runs skip this
                // block and the table stays empty.
                TextReader tr = new StreamReader(Path.GetDirectoryName(Application.ExecutablePath) + @"\parametreler.ini");

                // Unlike the message file, these reads have no null fallback. The first six lines
                // are required, because ReadLine returns null at end of file and calling ToString
                // on null throws NullReferenceException. Trim removes surrounding spaces, and text
                // that is not an integer makes Int32.Parse throw FormatException.
                int ondalik = System.Int32.Parse(tr.ReadLine().ToString().Trim());
                float kuver = float.Parse(tr.ReadLine().ToString().Trim());
                // SABLONFIRMA is the only text value in this row. Its single quotes are doubled so
                // it can be inlined as a SQL literal.
                string sablonfirma = tr.ReadLine().ToString().Trim().Replace("'", "''");
                double yuvarla = Double.Parse(tr.ReadLine().ToString().Trim());
                double bedelaltsinir = Double.Parse(tr.ReadLine().ToString().Trim());
                // BEDELALTKALEM is parsed as double even though its column is INT. The value is
                // emitted as a bare number in the INSERT and converted by SQL Server.
                double bedelaltkalem = Double.Parse(tr.ReadLine().ToString().Trim());
                int ondalikfiyat;
                // The seventh line is optional. If it is missing, ReadLine gives null and ToString
                // throws; if it is not an integer, Parse throws. Either failure is caught and the
                // fixed value 4 is used instead.
                try
                {
                    ondalikfiyat = Int32.Parse(tr.ReadLine().ToString().Trim());
                }
                catch
                {
                    ondalikfiyat = 4;
                }
                // All seven values have been read before the file is closed, so no file handle
                // remains open during the INSERT.
                tr.Close();

                tr = null;

                // ToString uses the current culture, so on a comma-decimal culture kuver 0.5
                // prints as 0,5. Replace turns that into 0.5 so SQL reads a single number rather
                // than two comma-separated values. ondalik is an int and needs no replacement.
                // sablonfirma is the only value wrapped in quotes.
                string sorgu = "INSERT INTO PARAMETRELERIMIZ (ONDALIK,KUVER,SABLONFIRMA,YUVARLAMA,BEDELALTSINIR,BEDELALTKALEM,ONDALIKFIYAT) VALUES(" + ondalik.ToString() +
                                                                                                                                                        "," + kuver.ToString().Replace(",", ".") +
                                                                                                                                                        ",'" + sablonfirma + "'" +
                                                                                                                                                        "," + yuvarla.ToString().Replace(",", ".") +
                                                                                                                                                        "," + bedelaltsinir.ToString().Replace(",", ".") +
                                                                                                                                                        "," + bedelaltkalem.ToString().Replace(",", ".") +
                                                                                                                                                        "," + ondalikfiyat.ToString().Replace(",", ".") + ")";

                SQLCalistir(sorgu, 0);
            }

            if (tabloVarmi("LOGOPARAMETRELERI") == false)
            {
                // A key/value table whose primary key is PARAMETRE, so each parameter name appears
                // at most once and a second insert with the same name fails. DEGER holds up to 80
                // characters of text.
                sqlCalistir("CREATE TABLE [dbo].[LOGOPARAMETRELERI](PARAMETRE NVARCHAR(50) PRIMARY KEY NOT NULL, DEGER NVARCHAR(80) NULL)", false);
                guncellemeTablosunaYaz("LOGO PARAMETRELERI TABLOSU YARATILDI", "LOGO");
            }
            if (tabloVarmi("MIKROPARAMETRELERI") == false)
            {
                // Same key/value layout as LOGOPARAMETRELERI, keyed on PARAMETRE. It must exist
                // before the mikroParametreKaydet calls below store anything in it.
                sqlCalistir("CREATE TABLE [dbo].[MIKROPARAMETRELERI](PARAMETRE NVARCHAR(50) PRIMARY KEY NOT NULL, DEGER NVARCHAR(80) NULL)", false);
                guncellemeTablosunaYaz("MIKRO PARAMETRELERI TABLOSU YARATILDI", "LOGO");
                // Four name/value pairs are stored through clsDiger.mikroParametreKaydet only on
                // the run that creates the table. A database that already had MIKROPARAMETRELERI
                // does not receive these entries from this method.
                clsDiger.mikroParametreKaydet("KDV0", "0");
                clsDiger.mikroParametreKaydet("KDV1", "2");
                clsDiger.mikroParametreKaydet("KDV8", "3");
                clsDiger.mikroParametreKaydet("KDV18", "4");
            }
            if (tabloVarmi("NETSISPARAMETRELERI") == false)
            {
                // Third key/value table with the same two-column shape, keyed on PARAMETRE.
                // Nothing is seeded into it here.
                sqlCalistir("CREATE TABLE [dbo].[NETSISPARAMETRELERI](PARAMETRE NVARCHAR(50) PRIMARY KEY NOT NULL, DEGER NVARCHAR(80) NULL)", false);
                guncellemeTablosunaYaz("NETSIS PARAMETRELERI TABLOSU YARATILDI", "NETSIS");
            }
            if (tabloVarmi("GUNCELLEMELER") == false)
            {
                // Second copy of the GUNCELLEMELER step. Once the first copy has created the
                // table, this guard finds it and the body, including the message box, is skipped.
                sqlCalistir("CREATE TABLE [dbo].[GUNCELLEMELER]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,[TARIH] DATETIME NOT NULL,[ACIKLAMA] NVARCHAR (255) NOT NULL,[MODUL] NVARCHAR (50) NOT NULL)", false);
                guncellemeTablosunaYaz("GUNLCELLEMELER TABLOSU YARATILDI", "GUNCELLEME");
                System.Windows.Forms.MessageBox.Show("Eğer Bu Mesajı Okuduysanız El Terminali Sürümünü Mutlaka Güncellemelisiniz...!!!");
            }
            if (tabloVarmi("EVRAKBAGLAMA") == false)
            {
                // EVRAKSIRA and BAGLIEVRAKSIRA default to 0 when an insert omits them. The key is
                // the IDENTITY column only, so the same document pair can be linked more than
                // once.
                sqlCalistir(@"CREATE TABLE [dbo].[EVRAKBAGLAMA](
	                            [ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,
	                            [EVRAKSERI] [nvarchar](50) NULL,	                            
	                            [EVRAKSIRA] [int] NULL DEFAULT(0),
                                [BAGLIEVRAKSERI] [nvarchar](50) NULL,	                            
	                            [BAGLIEVRAKSIRA] [int] NULL DEFAULT(0),
                                [EVRAKTIPI] [nvarchar](50) NULL,
	                            [BAGLIMUSTERIKODU] [nvarchar](50) NULL
	                            
                            ) ", false);
                guncellemeTablosunaYaz("EVRAKBAGLAMA TABLOSU YARATILDI", "EVRAKBAGLAMA");
                // These two ALTER statements run only inside the creation block. A database where
                // EVRAKBAGLAMA already existed before this code ran does not gain
                // BAGLANANEVRAKTIPI or NORMALIADE from this method.
                sqlCalistir("ALTER TABLE EVRAKBAGLAMA ADD BAGLANANEVRAKTIPI NVARCHAR (50) NULL", false);
                sqlCalistir("ALTER TABLE EVRAKBAGLAMA ADD NORMALIADE NVARCHAR (50) NULL", false);
            }

            if (tabloVarmi("ETIKET") == false)
            {
                // MIKTAR defaults to 0. YAZDIRILDIMI is an INT here, not a bit as in KARGOTAKIP,
                // so code setting it passes an integer.
                sqlCalistir(@"CREATE TABLE [dbo].[ETIKET](
	                            [ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,
	                            [STOKKODU] [nvarchar](50) NULL,
	                            [BARKOD] [nvarchar](50) NULL,
	                            [MIKTAR] [int] NULL DEFAULT(0),
	                            [PLASIYERKODU] [nvarchar](50) NULL,
	                            [YAZDIRILDIMI] [int] NULL,
	                            [TIPI] [nvarchar](10) NULL
                            ) ", false);
                guncellemeTablosunaYaz("BARKOD YAZDIRMA İÇİN ETIKET TABLOSU YARATILDI", "ETIKET");
            }

            if (tabloVarmi("ETIKET_PARAMETRELERI") == false)
            {
                // The three length columns STOKKODUUZUNLUK, STOKADIUZUNLUK and BARKODUZUNLUK take
                // fixed defaults when an insert leaves them out. All the ...PARAMETRE columns are
                // free text up to 50 characters.
                sqlCalistir(@"CREATE TABLE [dbo].[ETIKET_PARAMETRELERI](
	                            [ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,
	                            [RAFETIKETISABLON] [nvarchar](200) NULL,
                                [URUNETIKETISABLON] [nvarchar](200) NULL,
                                [YAZICI] [nvarchar](50) NULL,                                
                                [STOKKODUUZUNLUK] INT NULL DEFAULT(15),                                
                                [STOKADIUZUNLUK] INT NULL DEFAULT(15),                                
                                [BARKODUZUNLUK] INT NULL DEFAULT(8),
                                [STOKKODUPARAMETRE] [nvarchar](50) NULL,
                                [STOKADIPARAMETRE] [nvarchar](50) NULL,
                                [BARKOD1PARAMETRE] [nvarchar](50) NULL,
                                [BARKOD2PARAMETRE] [nvarchar](50) NULL,
                                [BARKOD3PARAMETRE] [nvarchar](50) NULL,
                                [FIYAT1PARAMETRE] [nvarchar](50) NULL,
                                [FIYAT2PARAMETRE] [nvarchar](50) NULL,
                                [FIYAT3PARAMETRE] [nvarchar](50) NULL,
                                [BIRIMFIYATPARAMETRE] [nvarchar](50) NULL,
                                [TARIHPARAMETRE] [nvarchar](50) NULL,
                                [BIRIM1PARAMETRE] [nvarchar](50) NULL,
                                [BIRIM2PARAMETRE] [nvarchar](50) NULL,
                                [BIRIM3PARAMETRE] [nvarchar](50) NULL,
                                [BIRIM1KATSAYIPARAMETRE] [nvarchar](50) NULL,
                                [BIRIM2KATSAYIPARAMETRE] [nvarchar](50) NULL,
                                [ACIKLAMA1PARAMETRE] [nvarchar](50) NULL,
                                [ACIKLAMA2PARAMETRE] [nvarchar](50) NULL,
                                [ACIKLAMA3PARAMETRE] [nvarchar](50) NULL,
                                [PARTINOPARAMETRE] [nvarchar](50) NULL,                            
	                            [PLASIYERKODU] [nvarchar](50) NULL
	                            
                            ) ", false);
                guncellemeTablosunaYaz("BARKOD YAZDIRMA İÇİN ETIKET PARAMETRELERI TABLOSU YARATILDI", "ETIKET_PARAMETRELERI");
            }

            // The Norvelia variants check and run against the separate Norvelia database, not the
            // working company database.
            if (tabloVarmiNorvelia("TEST") == false)
            {
                // Creates the TEST table on the PRIMARY filegroup of the Norvelia database, with a
                // single nullable nchar(10) column and no key.
                sqlCalistirNorvelia(@"CREATE TABLE [dbo].[TEST]([ID] [nchar](10) NULL) ON [PRIMARY]", false);
                guncellemeTablosunaYaz("TEST TABLOSU YARATILDI", "ANA SISTEM");
            }
            if (tabloVarmi("KULLANICIMENULERI") == false)
            {
                // SIRANO is NOT NULL, so each shortcut row must carry an order number. KISAYOL and
                // KULLANICIADI are also required, but nothing stops duplicate rows for the same
                // user and shortcut.
                sqlCalistir("CREATE TABLE [dbo].[KULLANICIMENULERI]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,[KISAYOL] NVARCHAR (100) NOT NULL,[KULLANICIADI] NVARCHAR (50) NOT NULL,[SIRANO] INT NOT NULL)", false);
                // Two texts are passed in order: first a user-facing tip about favourite menus,
                // then the usual creation note. Both use the KULLANICIMENULERI module name.
                guncellemeTablosunaYaz("En Çok Kullandığınız Menülere Sağ Click Yapıp Favori menülerinize ekleyerek daha kolay kullanabilirsiniz.", "KULLANICIMENULERI");
                guncellemeTablosunaYaz("KULLANICIMENULERI TABLOSU YARATILDI", "KULLANICIMENULERI");
            }
            if (tabloVarmi("FATURAMASTER2") == false)
            {
                // No [dbo]. prefix is given, so SQL Server creates the table in the default schema
                // of the connecting login. TARIH and ODEMETARIHI are smalldatetime, which stores
                // minutes but not seconds. IRSALIYENO is an int here, while the detail tables
                // store it as nvarchar.
                sqlCalistir(@"CREATE TABLE [FATURAMASTER2](
	                [ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,
	                [EVRAKSERI] [nvarchar](50) NULL,
	                [EVRAKSIRA] [nvarchar](50) NULL,
	                [MUSTERIKODU] [nvarchar](50) NULL,
	                [TIPI] [nvarchar](50) NULL,
	                [FISNO] [nvarchar](50) NULL,
	                [TARIH] [smalldatetime] NULL,
	                [ODEMETARIHI] [smalldatetime] NULL,
	                [MALFAZLASIKDV] [float] NULL,
	                [MUSTERIISKONTOTOPLAMI] [float] NULL,
	                [EVRAKISKONTOTOPLAMI] [float] NULL,
	                [URUNISKONTOSUTOPLAMI] [float] NULL,
	                [ARATOPLAM] [float] NULL,
	                [KDVTUTARI] [float] NULL,
	                [GENELTOPLAM] [float] NULL,
	                [ISKONTOSUZARATOPLAM] [float] NULL,
	                [ISKONTOSUZKDVTUTARI] [float] NULL,
	                [ISKONTOSUZGENELTOPLAM] [float] NULL,
	                [ACIKLAMA] [nvarchar](50) NULL,
	                [DOVIZTIPI] [nvarchar](50) NULL,
	                [DOVIZKURU] [float] NULL,
	                [DOVIZTUTARI] [float] NULL,
	                [AKTARILDI] [bit] NULL,
	                [IPTAL] [bit] NULL,
	                [KDV1] [float] NULL,
	                [KDV1TOPLAM] [float] NULL,
	                [KDV2] [float] NULL,
	                [KDV2TOPLAM] [float] NULL,
	                [KDV3] [float] NULL,
	                [KDV3TOPLAM] [float] NULL,
	                [KDV4] [float] NULL,
	                [KDV4TOPLAM] [float] NULL,
	                [KDV5] [float] NULL,
	                [KDV5TOPLAM] [float] NULL,
	                [EVRAKTIPI] [nvarchar](50) NULL,
	                [PLASIYERKODU] [nvarchar](50) NULL,
	                [ODEMETIPI] [nvarchar](50) NULL,
	                [OZELKOD] [nvarchar](50) NULL,
	                [IRSALIYESERI] [nvarchar](50) NULL,
	                [IRSALIYENO] [int] NULL
                )", false);

                guncellemeTablosunaYaz("FATURAMASTER2 TABLOSU YARATILDI", "FATURAMASTER2");
            }
            if (tabloVarmi("SIPARISMASTER2") == false)
            {
                // Same header layout as FATURAMASTER2 but without IRSALIYESERI and IRSALIYENO, so
                // code copying rows between the two must drop those columns.
                sqlCalistir(@"CREATE TABLE [SIPARISMASTER2](
	                [ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,
	                [EVRAKSERI] [nvarchar](50) NULL,
	                [EVRAKSIRA] [nvarchar](50) NULL,
	                [MUSTERIKODU] [nvarchar](50) NULL,
	                [TIPI] [nvarchar](50) NULL,
	                [FISNO] [nvarchar](50) NULL,
	                [TARIH] [smalldatetime] NULL,
	                [ODEMETARIHI] [smalldatetime] NULL,
	                [MALFAZLASIKDV] [float] NULL,
	                [MUSTERIISKONTOTOPLAMI] [float] NULL,
	                [EVRAKISKONTOTOPLAMI] [float] NULL,
	                [URUNISKONTOSUTOPLAMI] [float] NULL,
	                [ARATOPLAM] [float] NULL,
	                [KDVTUTARI] [float] NULL,
	                [GENELTOPLAM] [float] NULL,
	                [ISKONTOSUZARATOPLAM] [float] NULL,
	                [ISKONTOSUZKDVTUTARI] [float] NULL,
	                [ISKONTOSUZGENELTOPLAM] [float] NULL,
	                [ACIKLAMA] [nvarchar](50) NULL,
	                [DOVIZTIPI] [nvarchar](50) NULL,
	                [DOVIZKURU] [float] NULL,
	                [DOVIZTUTARI] [float] NULL,
	                [AKTARILDI] [bit] NULL,
	                [IPTAL] [bit] NULL,
	                [KDV1] [float] NULL,
	                [KDV1TOPLAM] [float] NULL,
	                [KDV2] [float] NULL,
	                [KDV2TOPLAM] [float] NULL,
	                [KDV3] [float] NULL,
	                [KDV3TOPLAM] [float] NULL,
	                [KDV4] [float] NULL,
	                [KDV4TOPLAM] [float] NULL,
	                [KDV5] [float] NULL,
	                [KDV5TOPLAM] [float] NULL,
	                [EVRAKTIPI] [nvarchar](50) NULL,
	                [PLASIYERKODU] [nvarchar](50) NULL,
	                [ODEMETIPI] [nvarchar](50) NULL,
	                [OZELKOD] [nvarchar](50) NULL
                )", false);
                guncellemeTablosunaYaz("SIPARISMASTER2 TABLOSU YARATILDI", "SIPARISMASTER2");
            }

            if (tabloVarmi("IRSALIYEMASTER2") == false)
            {
                // Shares the header columns up to PLASIYERKODU but has no ODEMETIPI or OZELKOD
                // column, so a copy from the other *MASTER2 tables has to leave those two out.
                sqlCalistir(@"CREATE TABLE [IRSALIYEMASTER2](
	                [ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,
	                [EVRAKSERI] [nvarchar](50) NULL,
	                [EVRAKSIRA] [nvarchar](50) NULL,
	                [MUSTERIKODU] [nvarchar](50) NULL,
	                [TIPI] [nvarchar](50) NULL,
	                [FISNO] [nvarchar](50) NULL,
	                [TARIH] [smalldatetime] NULL,
	                [ODEMETARIHI] [smalldatetime] NULL,
	                [MALFAZLASIKDV] [float] NULL,
	                [MUSTERIISKONTOTOPLAMI] [float] NULL,
	                [EVRAKISKONTOTOPLAMI] [float] NULL,
	                [URUNISKONTOSUTOPLAMI] [float] NULL,
	                [ARATOPLAM] [float] NULL,
	                [KDVTUTARI] [float] NULL,
	                [GENELTOPLAM] [float] NULL,
	                [ISKONTOSUZARATOPLAM] [float] NULL,
	                [ISKONTOSUZKDVTUTARI] [float] NULL,
	                [ISKONTOSUZGENELTOPLAM] [float] NULL,
	                [ACIKLAMA] [nvarchar](50) NULL,
	                [DOVIZTIPI] [nvarchar](50) NULL,
	                [DOVIZKURU] [float] NULL,
	                [DOVIZTUTARI] [float] NULL,
	                [AKTARILDI] [bit] NULL,
	                [IPTAL] [bit] NULL,
	                [KDV1] [float] NULL,
	                [KDV1TOPLAM] [float] NULL,
	                [KDV2] [float] NULL,
	                [KDV2TOPLAM] [float] NULL,
	                [KDV3] [float] NULL,
	                [KDV3TOPLAM] [float] NULL,
	                [KDV4] [float] NULL,
	                [KDV4TOPLAM] [float] NULL,
	                [KDV5] [float] NULL,
	                [KDV5TOPLAM] [float] NULL,
	                [EVRAKTIPI] [nvarchar](50) NULL,
	                [PLASIYERKODU] [nvarchar](50) NULL
                )", false);
                guncellemeTablosunaYaz("IRSALIYEMASTER2 TABLOSU YARATILDI", "IRLSALIYEMASTER2");
            }
            if (tabloVarmi("STOKHAR2") == false)
            {
                // Detail-line layout with the same column list as SIPARISDETAY2. Quantities and
                // amounts are FLOAT, while EVRAKSIRA and IRSALIYENO are nvarchar(50) text.
                sqlCalistir(@"CREATE TABLE [STOKHAR2](
	                [ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,
	                [SATIRTIPI] [nvarchar](50) NULL,
	                [FISNO] [nvarchar](50) NULL,
	                [EVRAKSERI] [nvarchar](50) NULL,
	                [EVRAKSIRA] [nvarchar](50) NULL,
	                [STOKKODU] [nvarchar](100) NULL,
	                [MUSTERIKODU] [nvarchar](100) NULL,
	                [TARIH] [smalldatetime] NULL,
	                [TESLIMTARIHI] [smalldatetime] NULL,
	                [ODEMETARIHI] [smalldatetime] NULL,
	                [MIKTAR] [float] NULL,
	                [FIYAT] [float] NULL,
	                [BIRIMFIYAT] [float] NULL,
	                [BIRIMKODU] [nvarchar](50) NULL,
	                [ISKONTO1] [float] NULL,
	                [ISKONTO2] [float] NULL,
	                [ISKONTO3] [float] NULL,
	                [ISKONTO4] [float] NULL,
	                [ISKONTOM] [float] NULL,
	                [DEPOKODU] [nvarchar](50) NULL,
	                [HEDEFDEPO] [nvarchar](50) NULL,
	                [PLASIYERKODU] [nvarchar](50) NULL,
	                [SIRANO] [int] NULL,
	                [TIPI] [nvarchar](50) NULL,
	                [GIRISCIKISTIPI] [nvarchar](50) NULL,
	                [IADEFIYAT] [float] NULL,
	                [KDVORANI] [float] NULL,
	                [KDVTOPLAMI] [float] NULL,
	                [ARATOPLAM] [float] NULL,
	                [GENELTOPLAM] [float] NULL,
	                [ACIKLAMA] [nvarchar](200) NULL,
	                [IRSALIYESERI] [nvarchar](50) NULL,
	                [IRSALIYENO] [nvarchar](50) NULL,
	                [IRSALIYETARIHI] [smalldatetime] NULL,
	                [DOVIZTIPI] [nvarchar](50) NULL,
	                [DOVIZKURU] [float] NULL,
	                [DOVIZTUTARI] [float] NULL,
	                [OZELKOD] [nvarchar](50) NULL,
	                [MUHASEBEKODU] [nvarchar](50) NULL,
	                [IPTAL] [bit] NULL,
	                [ACIK] [bit] NULL,
	                [AKTARILDI] [bit] NULL,
	                [ISKONTO1TUTAR] [float] NULL,
	                [ISKONTO2TUTAR] [float] NULL,
	                [ISKONTO3TUTAR] [float] NULL,
	                [ISKONTO4TUTAR] [float] NULL,
	                [ISKONTOMTUTAR] [float] NULL,
	                [ISKONTOTOPLAMI] [float] NULL,
	                [KAYITZAMANI] [smalldatetime] NULL,
	                [GUNCELLEMEZAMANI] [smalldatetime] NULL,
	                [FATURALASTIMI] [bit] NULL,
	                [MAMULMU] [bit] NULL,
	                [ANASTOKKODU] [nvarchar](50) NULL,
	                [URETIMKONTROL] [bit] NULL,
	                [ADSSTOKIPTAL] [bit] NULL,
	                [KDVDAHILMI] [bit] NULL,
	                [YAZDIRMASAYISI] [int] NULL,
	                [EVRAKTIPI] [nvarchar](50) NULL,
	                [ODEMETIPI] [nvarchar](50) NULL
                )", false);
                guncellemeTablosunaYaz("STOKHAR2 TABLOSU YARATILDI", "STOKHAR2");
            }
            if (tabloVarmi("SIPARISDETAY2") == false)
            {
                // Column-for-column copy of the STOKHAR2 layout, so a change to either list has to
                // be repeated in the other to keep rows interchangeable.
                sqlCalistir(@"CREATE TABLE [SIPARISDETAY2](
	                [ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,
	                [SATIRTIPI] [nvarchar](50) NULL,
	                [FISNO] [nvarchar](50) NULL,
	                [EVRAKSERI] [nvarchar](50) NULL,
	                [EVRAKSIRA] [nvarchar](50) NULL,
	                [STOKKODU] [nvarchar](100) NULL,
	                [MUSTERIKODU] [nvarchar](100) NULL,
	                [TARIH] [smalldatetime] NULL,
	                [TESLIMTARIHI] [smalldatetime] NULL,
	                [ODEMETARIHI] [smalldatetime] NULL,
	                [MIKTAR] [float] NULL,
	                [FIYAT] [float] NULL,
	                [BIRIMFIYAT] [float] NULL,
	                [BIRIMKODU] [nvarchar](50) NULL,
	                [ISKONTO1] [float] NULL,
	                [ISKONTO2] [float] NULL,
	                [ISKONTO3] [float] NULL,
	                [ISKONTO4] [float] NULL,
	                [ISKONTOM] [float] NULL,
	                [DEPOKODU] [nvarchar](50) NULL,
	                [HEDEFDEPO] [nvarchar](50) NULL,
	                [PLASIYERKODU] [nvarchar](50) NULL,
	                [SIRANO] [int] NULL,
	                [TIPI] [nvarchar](50) NULL,
	                [GIRISCIKISTIPI] [nvarchar](50) NULL,
	                [IADEFIYAT] [float] NULL,
	                [KDVORANI] [float] NULL,
	                [KDVTOPLAMI] [float] NULL,
	                [ARATOPLAM] [float] NULL,
	                [GENELTOPLAM] [float] NULL,
	                [ACIKLAMA] [nvarchar](200) NULL,
	                [IRSALIYESERI] [nvarchar](50) NULL,
	                [IRSALIYENO] [nvarchar](50) NULL,
	                [IRSALIYETARIHI] [smalldatetime] NULL,
	                [DOVIZTIPI] [nvarchar](50) NULL,
	                [DOVIZKURU] [float] NULL,
	                [DOVIZTUTARI] [float] NULL,
	                [OZELKOD] [nvarchar](50) NULL,
	                [MUHASEBEKODU] [nvarchar](50) NULL,
	                [IPTAL] [bit] NULL,
	                [ACIK] [bit] NULL,
	                [AKTARILDI] [bit] NULL,
	                [ISKONTO1TUTAR] [float] NULL,
	                [ISKONTO2TUTAR] [float] NULL,
	                [ISKONTO3TUTAR] [float] NULL,
	                [ISKONTO4TUTAR] [float] NULL,
	                [ISKONTOMTUTAR] [float] NULL,
	                [ISKONTOTOPLAMI] [float] NULL,
	                [KAYITZAMANI] [smalldatetime] NULL,
	                [GUNCELLEMEZAMANI] [smalldatetime] NULL,
	                [FATURALASTIMI] [bit] NULL,
	                [MAMULMU] [bit] NULL,
	                [ANASTOKKODU] [nvarchar](50) NULL,
	                [URETIMKONTROL] [bit] NULL,
	                [ADSSTOKIPTAL] [bit] NULL,
	                [KDVDAHILMI] [bit] NULL,
	                [YAZDIRMASAYISI] [int] NULL,
	                [EVRAKTIPI] [nvarchar](50) NULL,
	                [ODEMETIPI] [nvarchar](50) NULL
                )", false);
                guncellemeTablosunaYaz("SIPARISDETAY2 TABLOSU YARATILDI", "SIPARISDETAY2");
            }

            if (tabloVarmiNorvelia("SABLONMASTER") == false)
            {
                // Created in the Norvelia database. The clustered primary key is SABLONADI, not
                // the IDENTITY column, so template names must be unique and a repeated name is
                // rejected.
                sqlCalistirNorvelia(@"CREATE TABLE [dbo].[SABLONMASTER](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[SABLONADI] [nvarchar](50) NOT NULL,
	[TABLOADI] [nvarchar](50) NULL,
	[TABLOMASTERADI] [nvarchar](50) NULL,
	[MAXSATIR] [int] NULL,
	[MAXSTUN] [int] NULL,
	[MAXKALEM] [int] NULL,
	[ENUZUN] [int] NULL,
	[ENKISA] [int] NULL,
	[ILKSAYFABOSLUGU] [int] NULL,
 CONSTRAINT [PK_SABLONMASTER] PRIMARY KEY CLUSTERED 
(
	[SABLONADI] ASC
)
) ON [PRIMARY]", false);
                guncellemeTablosunaYaz("SABLONMASTER TABLOSU YARATILDI", "SABLONMASTER");
            }
            if (tabloVarmiNorvelia("SABLONDETAY") == false)
            {
                // Clustered primary key on ID under the constraint name PK_SABLONLAR. The leading
                // space in the SQL string is ignored by the server.
                sqlCalistirNorvelia(@" CREATE TABLE [dbo].[SABLONDETAY](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[KULLANICIADI] [nvarchar](50) NULL,
	[SABLON] [nvarchar](50) NULL,
	[DEGISKEN] [nvarchar](50) NULL,
	[UZUNLUK] [int] NULL,
	[SIRKET] [nvarchar](50) NULL,
 CONSTRAINT [PK_SABLONLAR] PRIMARY KEY CLUSTERED 
(
	[ID] ASC
)
) ON [PRIMARY]", false);
                guncellemeTablosunaYaz("SABLONLDETAY TABLOSU YARATILDI", "SABLONDETAY");
            }

            if (tabloVarmiNorvelia("TICARISISTEM") == false)
            {
                // Has neither a primary key nor a guncellemeTablosunaYaz call after it, so the
                // only trace of its creation is the table itself in the Norvelia database.
                sqlCalistirNorvelia(@"CREATE TABLE [dbo].[TICARISISTEM](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[SUNUCU] [nvarchar](50) NULL,
	[KULLANICIADI] [nvarchar](50) NULL,
	[SIFRE] [nvarchar](50) NULL,
	[VERITABANI] [nvarchar](50) NULL,
	[SIRKETADI] [nvarchar](50) NULL,
	[CALISMADONEMI] [nvarchar](50) NULL,
	[SISTEM] [nvarchar](50) NULL
) ON [PRIMARY]
", false);
            }


            if (tabloVarmi("ISKONTOLAR") == false)
            {
                // STOKKODU is limited to 25 characters and STOKADI to 51. Values longer than that
                // raise a truncation error on insert. The clustered key is the IDENTITY column, so
                // overlapping discount rows for the same stock are allowed.
                sqlCalistir(@"CREATE TABLE [dbo].[ISKONTOLAR](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[STOKKODU] [nvarchar](25) NULL,
	[STOKADI] [nvarchar](51) NULL,
	[BARKOD] [nvarchar](25) NULL,
	[BIRIM] [nvarchar](50) NULL,
	[ISKONTO1] [float] NULL,
	[ISKONTO2] [float] NULL,
	[ISKONTO3] [float] NULL,
	[ISKONTO4] [float] NULL,
	[MUSTERIKODU] [nvarchar](50) NULL,
	[KATEGORIKODU] [nvarchar](50) NULL,
	[KATEGORIADI] [nvarchar](50) NULL,
	[BASLANGICTARIHI] [datetime] NULL,
	[BITISTARIHI] [datetime] NULL,
	[AKTIF] [bit] NULL,
 CONSTRAINT [PK_ISKONTOLAR] PRIMARY KEY CLUSTERED 
(
	[ID] ASC
)
) ON [PRIMARY]", false);
                guncellemeTablosunaYaz("ISKONTOLAR TABLOSU YARATILDI", "ISKONTOLAR");
            }

            if (tabloVarmi("DEGISKENLER") == false)
            {
                // The clustered key is DEGISKENADI, so each variable name is stored once and ID
                // only numbers the rows.
                sqlCalistir(@"CREATE TABLE [dbo].[DEGISKENLER](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[DEGISKENADI] [nvarchar](50) NOT NULL,
	[ACIKLAMA] [nvarchar](50) NULL,
 CONSTRAINT [PK_DEGISKENLER] PRIMARY KEY CLUSTERED 
(
	[DEGISKENADI] ASC
)
) ON [PRIMARY]", false);
                guncellemeTablosunaYaz("DEGISKENLER TABLOSU YARATILDI", "DEGISKENLER");
            }

            if (tabloVarmi("DOKUMANSABLONLARI") == false)
            {
                // Keyed on SABLONADI, with ten ntext page columns SAYFA1 to SAYFA10. TEXTIMAGE_ON
                // places the large-text data on the PRIMARY filegroup. No guncellemeTablosunaYaz
                // call follows this step.
                sqlCalistir(@"CREATE TABLE [dbo].[DOKUMANSABLONLARI](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[SABLONADI] [nvarchar](50) NOT NULL,
	[SAYFA1] [ntext] NULL,
	[SAYFA2] [ntext] NULL,
	[SAYFA3] [ntext] NULL,
	[SAYFA4] [ntext] NULL,
	[SAYFA5] [ntext] NULL,
	[SAYFA6] [ntext] NULL,
	[SAYFA7] [ntext] NULL,
	[SAYFA8] [ntext] NULL,
	[SAYFA9] [ntext] NULL,
	[SAYFA10] [ntext] NULL,
 CONSTRAINT [PK_DOKUMANSABLONLARI] PRIMARY KEY CLUSTERED 
(
	[SABLONADI] ASC
)
) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]", false);
            }

            if (tabloVarmi("GPSTABLE") == false)
            {
                // ENLEM, BOYLAM and TERMINAL allow only 10 characters each, so coordinates with
                // more digits than that are rejected on insert.
                sqlCalistir("CREATE TABLE [dbo].[GPSTABLE]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL, [ENLEM] [nvarchar](10) NULL, [BOYLAM] [nvarchar](10) NULL, [TERMINAL] [nvarchar](10) NULL, [ZAMAN] [datetime] NULL)", false);
            }

            if (tabloVarmi("ROTA") == false)
            {
                // ZIYARETGUNLERI is nvarchar(7), matching the seven-character day strings built
                // below. Every column is NOT NULL, so the migration below supplies all seven
                // values for each row.
                sqlCalistir(@"
                CREATE TABLE [dbo].[ROTA](
	                [ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,
	                [PLASIYERKODU] [nvarchar](50) NOT NULL,
	                [MUSTERIKODU] [nvarchar](50) NOT NULL,
                    [ADRESKODU] [nvarchar](50) NOT NULL,
	                [FREKANS] [int] NOT NULL,
	                [ZIYARETGUNLERI] [nvarchar](7) NOT NULL,
	                [SIRANO] [int] NOT NULL,
                    
	                [BASLANGICTARIHI] [datetime] NOT NULL
                )", false);

                // Two connections on the same connection string are used because SqlConn stays
                // busy with the open SqlDataReader, while each INSERT needs a connection of its
                // own.
                SqlConnection SqlConn = new SqlConnection(frmGiris.connString);
                SqlConnection SqlConn1 = new SqlConnection(frmGiris.connString);
                // Everything from opening the reader to the final log call sits in one try. Any
                // failure on any customer row ends the copy, and rows inserted before that point
                // stay in ROTA.
                try
                {
                    string rotagunu = "";
                    SqlConn.Open();
                    // SELECT * must return the columns MUSTERIKODU, PLASIYERKODU, ROTAHAFTA1 and
                    // ROTASIRA1. If one is missing, the reader indexer throws
                    // IndexOutOfRangeException and control goes to the catch.
                    SqlCommand CM = new SqlCommand("SELECT * FROM MUSTERI", SqlConn);
                    SqlDataReader DR = CM.ExecuteReader();
                    while (DR.Read())
                    {
                        // Reset for each customer so padding from the previous row does not carry
                        // over.
                        rotagunu = "";
                        // The check compares text. A NULL ROTAHAFTA1 reads as an empty string,
                        // which is not "0", so it enters this branch, where Int32.Parse("") throws
                        // and the catch ends the whole copy.
                        if (DR["ROTAHAFTA1"].ToString() != "0")
                        {
                            // Adds one zero for each position before the stored value. For 3 the
                            // loop runs with i = 1 and 2, giving "00".
                            for (int i = 1; i < Int32.Parse(DR["ROTAHAFTA1"].ToString()); i++)
                            {
                                rotagunu = rotagunu + "0";
                            }
                            // Places the stored value after the leading zeros. For 3 this gives
                            // "003", with the value at its own position.
                            rotagunu = rotagunu + DR["ROTAHAFTA1"].ToString();
                            int len = rotagunu.Length;
                            // Pads on the right until the string has seven characters. For 3 the
                            // length is 3, so i runs from 7 down to 4 and appends four zeros,
                            // giving "0030000". Only values 1 to 7 yield exactly seven characters.
                            for (int i = 7; i > len; i--)
                            {
                                rotagunu = rotagunu + "0";
                            }
                        }
                        else
                        {
                            // A stored 0 becomes "1234567", with every one of the seven positions
                            // filled.
                            rotagunu = "1234567";
                        }


                        // FREKANS is fixed at 1 and ADRESKODU at 0 for every migrated row. The
                        // remaining values come from parameters, so customer codes need no quote
                        // escaping.
                        string sqlCmd = "INSERT INTO ROTA (MUSTERIKODU,PLASIYERKODU,FREKANS,ZIYARETGUNLERI,SIRANO,ADRESKODU,BASLANGICTARIHI) VALUES (@MUSTERIKODU,@PLASIYERKODU,1,@ZIYARETGUNLERI,@SIRANO,0,@BASLANGICTARIHI)";
                        // SqlConn1 is opened at the start of each row and closed after its INSERT,
                        // so it is closed again before the next iteration reopens it.
                        SqlConn1.Open();
                        SqlCommand CM1 = new SqlCommand(sqlCmd, SqlConn1);
                        // The reader values are sent as strings through AddWithValue. SQL Server
                        // converts them to the column types, including ROTASIRA1 into the int
                        // SIRANO.
                        CM1.Parameters.AddWithValue("@MUSTERIKODU", DR["MUSTERIKODU"].ToString());
                        CM1.Parameters.AddWithValue("@PLASIYERKODU", DR["PLASIYERKODU"].ToString());
                        CM1.Parameters.AddWithValue("@ZIYARETGUNLERI", rotagunu);
                        CM1.Parameters.AddWithValue("@SIRANO", DR["ROTASIRA1"].ToString());
                        // The date is formatted without a time, so BASLANGICTARIHI is midnight of
                        // the day the migration runs.
                        CM1.Parameters.AddWithValue("@BASLANGICTARIHI", String.Format("{0:yyyy-MM-dd}", DateTime.Now));
                        CM1.ExecuteNonQuery();
                        SqlConn1.Close();
                    }
                    // The reader is closed before SqlConn, because the connection is busy as long
                    // as the reader is open.
                    DR.Close();
                    SqlConn.Close();
                    // Logged only after every customer row has been copied without an exception,
                    // so a failed copy leaves no creation entry for ROTA.
                    guncellemeTablosunaYaz("ROTA TABLOSU YARATILDI. ZIYARET KARTLARI ROTAYA AKTARILDI", "ROTA");
                }
                catch
                {
                    // ROTA was already created before the try, so after a failure later runs find
                    // the table and skip this block, and the copy is not attempted again.
                    SqlConn.Close();
                    System.Windows.Forms.MessageBox.Show("Sisteminizde kayıtlı rota günleri alınamadı", "Uyarı", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }
            }
            if (tabloVarmi("ANABIRIMLER") == false)
            {
                // The \r\n\t pieces are only whitespace for SQL. The primary key is BIRIMKODU, so
                // each unit code can be stored once.
                string sorgu = "CREATE TABLE [dbo].[ANABIRIMLER](\r\n\t" +
                                                                "[ID] [int] IDENTITY(1,1) NOT NULL,\r\n\t" +
                                                                "[BIRIMADI] [nvarchar](100) NOT NULL,\r\n\t" +
                                                                "[BIRIMKODU] [nvarchar](50) NOT NULL,\t" +
                                                                "\r\n\t PRIMARY KEY(BIRIMKODU)\r\n" +
                                                                ")";

                // The table must exist before the seed inserts below, which is why this CREATE
                // runs first within the block.
                sqlCalistir(sorgu, false);

                // Seeds eleven unit rows whose BIRIMKODU and BIRIMADI are equal. Because BIRIMKODU
                // is the key, adding a duplicate code to this list would make that insert fail.
                sqlCalistir("INSERT INTO ANABIRIMLER (BIRIMKODU,BIRIMADI) VALUES ('ADET','ADET')", false);
                sqlCalistir("INSERT INTO ANABIRIMLER (BIRIMKODU,BIRIMADI) VALUES ('AD','AD')", false);
                sqlCalistir("INSERT INTO ANABIRIMLER (BIRIMKODU,BIRIMADI) VALUES ('KOLI','KOLI')", false);
                sqlCalistir("INSERT INTO ANABIRIMLER (BIRIMKODU,BIRIMADI) VALUES ('PKT','PKT')", false);
                sqlCalistir("INSERT INTO ANABIRIMLER (BIRIMKODU,BIRIMADI) VALUES ('KL','KL')", false);
                sqlCalistir("INSERT INTO ANABIRIMLER (BIRIMKODU,BIRIMADI) VALUES ('KG','KG')", false);
                sqlCalistir("INSERT INTO ANABIRIMLER (BIRIMKODU,BIRIMADI) VALUES ('M','M')", false);
                sqlCalistir("INSERT INTO ANABIRIMLER (BIRIMKODU,BIRIMADI) VALUES ('M3','M3')", false);
                sqlCalistir("INSERT INTO ANABIRIMLER (BIRIMKODU,BIRIMADI) VALUES ('L','L')", false);
                sqlCalistir("INSERT INTO ANABIRIMLER (BIRIMKODU,BIRIMADI) VALUES ('CL','CL')", false);
                sqlCalistir("INSERT INTO ANABIRIMLER (BIRIMKODU,BIRIMADI) VALUES ('TNK','TNK')", false);

                guncellemeTablosunaYaz("ANABIRIMLER TABLOSU YARATILDI. ANA BIRIMSETLERI TANIMLANDI", "ANABIRIMLER");
            }
            if (tabloVarmi("SISTEMLOGLARI") == false)
            {
                // HATAMI is INT NOT NULL with no default, so every log row must say whether it
                // records an error. ACIKLAMA is NTEXT and required.
                sqlCalistir("CREATE TABLE [dbo].[SISTEMLOGLARI]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,[KULLANICI] [nvarchar](50) NOT NULL,ZAMAN DATETIME NOT NULL,ACIKLAMA NTEXT NOT NULL,EVRAKSERI NVARCHAR (50),EVRAKSIRA NVARCHAR (50),EVRAKTIPI NVARCHAR(50),TIPI NVARCHAR(50),HATAMI INT NOT NULL)", false);
                guncellemeTablosunaYaz("SISTEMLOGLARI TABLOSU YARATILDI", "SISTEMLOGLARI");
            }
            if (tabloVarmi("KAMPANYAMASTER") == false)
            {
                // The clustered primary key spans KAMPANYAADI, ANASTOKKODU, ANASTOKBIRIM and
                // MUSTERIKODU, so one campaign can hold one row per main stock, unit and customer.
                // ISKONTO, TABANFIYAT and AKTIF default to 0.
                sqlCalistir("CREATE TABLE [dbo].[KAMPANYAMASTER]([ID] [int] IDENTITY(1,1) NOT NULL,[KAMPANYAADI] [nvarchar](100) NOT NULL,[ANASTOKKODU] [nvarchar](50) NOT NULL,[ANASTOKBIRIM] [nvarchar](50) NOT NULL,[ISKONTO] [float] NULL DEFAULT(0),[TABANFIYAT] [float] NULL DEFAULT(0),[MUSTERIKODU] [nvarchar](100) NOT NULL,[KATEGORI] [nvarchar](100) NULL,[BASLANGICTARIHI] [datetime] NOT NULL,[BITISTARIHI] [datetime] NOT NULL,[AKTIF] [bit] NULL DEFAULT(0),CONSTRAINT [PK_KAMPANYAMASTER] PRIMARY KEY CLUSTERED ([KAMPANYAADI] ASC,[ANASTOKKODU] ASC,[ANASTOKBIRIM] ASC,[MUSTERIKODU] ASC))", false);
            }
            if (tabloVarmi("KAMPANYADETAY") == false)
            {
                // KAMPANYAID is a plain int with no foreign-key constraint, so the database does
                // not check that it matches a KAMPANYAMASTER ID. All columns are required.
                sqlCalistir("CREATE TABLE [dbo].[KAMPANYADETAY]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,[STOKKODU] [nvarchar](50) NOT NULL,[MIKTAR] [float] NOT NULL,[BIRIMKODU] [nvarchar](50) NOT NULL,[KDVDAHILMI] [bit] NOT NULL,[KDV] [float] NOT NULL,[FIYAT] [float] NOT NULL,[KAMPANYAID] [int] NOT NULL,[ANASTOKKODU] [nvarchar](50) NOT NULL,[ANASTOKBIRIM] [nvarchar](50) NOT NULL)", false);
            }
            if (tabloVarmi("BANKALAR") == false)
            {
                // Every column is NOT NULL, so each bank row must carry REFNO, both codes, both
                // names and ILKODU. Code lengths are 5 or 10 characters.
                sqlCalistir("CREATE TABLE [dbo].[BANKALAR]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,[REFNO] [nvarchar](5) NOT NULL,[BANKAKODU] [NVARCHAR](10) NOT NULL,[BANKAADI] [nvarchar](100) NOT NULL,[SUBEKODU] [NVARCHAR](10) NOT NULL,[SUBEADI] [NVARCHAR](100) NOT NULL,[ILKODU] [NVARCHAR](5) NOT NULL)", false);

                guncellemeTablosunaYaz("BANKALAR TABLOSU OLUŞTURULDU", "BANKALAR");
            }
            if (tabloVarmi("ZIYARET2") == false)
            {
                // The 'False' default is converted by SQL Server to bit 0, so new visit rows start
                // with AKTARILDI cleared unless an insert sets it.
                sqlCalistir("CREATE TABLE ZIYARET2 (ID INT IDENTITY(1,1) PRIMARY KEY NOT NULL, PLASIYERKODU NVARCHAR(50) NOT NULL, MUSTERIKODU NVARCHAR(50) NOT NULL, GIRILENBARKOD NVARCHAR(50) NULL, TARIH DATETIME, AKTARILDI BIT DEFAULT('False'))", false);
            }
            //EGER SISTEMGUNCELLEME TABLOSUNDA TEKLIFMASTER ZEATEN TANIMLANMIS DEGILSE TEKLIFMASTER DA SON VERSIONDA OLUSAN DEGISIKLIKLER UYGULANIYOR VE SISTEMGUNCELLEME YE YAZILIYOR
            if (sistemGuncellemeParametre("TEKLIFMASTER", "1") == false)
            {
                // Adds the flag with value '0' so that the check just below sees it and runs the
                // rebuild. Whether the insert succeeded is not read; the check that follows
                // decides.
                sqlCalistir("INSERT INTO SISTEMGUNCELLEME (PARAMETREADI,DEGER) VALUES ('TEKLIFMASTER','0')", false);

                // Proceeds only when a '0' flag row is found for TEKLIFMASTER, so the drop and
                // recreate below depend on the insert just above having stored its row.
                if (sistemGuncellemeParametre("TEKLIFMASTER", "0"))
                {
                    // Dropping the table discards every existing TEKLIFMASTER row before the new
                    // layout is created in its place.
                    sqlCalistir("DROP TABLE TEKLIFMASTER", false);
                    // The rebuilt table adds DEPOKODU, NORMALIADE (default 'NORMAL'),
                    // SEVKMUSTERIKODU (default '0'), three ISKONTO value/total pairs, ADRESNO, the
                    // SH totals, ZAMAN, KALEMADEDI, TESLIMTARIHI and KDVDAHILMI, most of them
                    // defaulting to 0.
                    sqlCalistir(@"CREATE TABLE [dbo].[TEKLIFMASTER](
	                                                    [ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,
	                                                    [EVRAKSERI] [nvarchar](50) NULL,
	                                                    [EVRAKSIRA] [nvarchar](50) NULL,
	                                                    [MUSTERIKODU] [nvarchar](50) NULL,
	                                                    [TIPI] [nvarchar](50) NULL,
	                                                    [FISNO] [nvarchar](50) NULL,
	                                                    [TARIH] [smalldatetime] NULL,
	                                                    [ODEMETARIHI] [smalldatetime] NULL,
	                                                    [MALFAZLASIKDV] [float] NULL,
	                                                    [MUSTERIISKONTOTOPLAMI] [float] NULL,
	                                                    [URUNISKONTOSUTOPLAMI] [float] NULL,
	                                                    [ARATOPLAM] [float] NULL,
	                                                    [KDVTUTARI] [float] NULL,
	                                                    [GENELTOPLAM] [float] NULL,
	                                                    [ISKONTOSUZARATOPLAM] [float] NULL,
	                                                    [ISKONTOSUZKDVTUTARI] [float] NULL,
	                                                    [ISKONTOSUZGENELTOPLAM] [float] NULL,
	                                                    [ACIKLAMA] [nvarchar](50) NULL,
	                                                    [DOVIZTIPI] [nvarchar](50) NULL,
	                                                    [DOVIZKURU] [float] NULL,
	                                                    [DOVIZTUTARI] [float] NULL,
	                                                    [AKTARILDI] [bit] NULL,
	                                                    [IPTAL] [bit] NULL,
	                                                    [KDV1] [float] NULL,
	                                                    [KDV1TOPLAM] [float] NULL,
	                                                    [KDV2] [float] NULL,
	                                                    [KDV2TOPLAM] [float] NULL,
	                                                    [KDV3] [float] NULL,
	                                                    [KDV3TOPLAM] [float] NULL,
	                                                    [KDV4] [float] NULL,
	                                                    [KDV4TOPLAM] [float] NULL,
	                                                    [KDV5] [float] NULL,
	                                                    [KDV5TOPLAM] [float] NULL,
	                                                    [EVRAKTIPI] [nvarchar](50) NULL,
	                                                    [PLASIYERKODU] [nvarchar](50) NULL,
	                                                    [DEPOKODU] [nvarchar](30) NULL,
	                                                    [NORMALIADE] [nvarchar](10) NULL DEFAULT ('NORMAL'),
	                                                    [ODEMETIPI] [nvarchar](50) NULL,
	                                                    [OZELKOD] [nvarchar](50) NULL,
	                                                    [IRSALIYESERI] [nvarchar](50) NULL,
	                                                    [IRSALIYENO] [int] NULL,
	                                                    [SEVKMUSTERIKODU] [nvarchar](50) NULL DEFAULT ('0'),
	                                                    [ISKONTO1] [float] NULL  DEFAULT ((0)) ,
	                                                    [ISKONTO1TOPLAM] [float] NULL DEFAULT ((0)) ,
	                                                    [ISKONTO2] [float] NULL DEFAULT ((0)) ,
	                                                    [ISKONTO2TOPLAM] [float] NULL DEFAULT ((0)) ,
	                                                    [ISKONTO3] [float] NULL DEFAULT ((0)) ,
	                                                    [ISKONTO3TOPLAM] [float] NULL DEFAULT ((0)) ,
	                                                    [ADRESNO] [int] NULL DEFAULT ((0)) ,
	                                                    [SHARATOPLAM] [float] NULL DEFAULT ((0)) ,
	                                                    [SHKDVTUTARI] [float] NULL DEFAULT ((0)) ,
	                                                    [SHGENELTOPLAM] [float] NULL DEFAULT ((0)) ,
	                                                    [EVRAKISKONTOTOPLAMI] [float] NULL DEFAULT ((0)) ,
	                                                    [ZAMAN] [int] NULL DEFAULT ((0)) ,
	                                                    [KALEMADEDI] [int] NULL DEFAULT ((0)) ,
	                                                    [TESLIMTARIHI] [datetime] NULL,
	                                                    [KDVDAHILMI] [int] NULL  DEFAULT ((0)) 
                                                    ) 
                                                    ", false);

                    // Setting the flag to '1' makes the outer check fail on later runs, so the
                    // drop and recreate happen once per database.
                    sqlCalistir("UPDATE SISTEMGUNCELLEME SET DEGER='1' WHERE PARAMETREADI='TEKLIFMASTER'", false);
                }

                //TEKLIF
                if (sistemGuncellemeParametre("TEKLIFDETAY", "1") == false)
                {
                    // This TEKLIFDETAY step sits inside the TEKLIFMASTER block. It is reached only
                    // on a run where the TEKLIFMASTER flag was not '1' at the start, so once that
                    // flag is set this step is not evaluated again.
                    sqlCalistir("INSERT INTO SISTEMGUNCELLEME (PARAMETREADI,DEGER) VALUES ('TEKLIFDETAY','0')", false);

                    if (sistemGuncellemeParametre("TEKLIFDETAY", "0"))
                    {
                        // As with the master table, dropping TEKLIFDETAY discards its existing
                        // rows before the new layout is created.
                        sqlCalistir("DROP TABLE TEKLIFDETAY", false);
                        // The new layout matches STOKHAR2's columns and adds NORMALIADE (default
                        // 'NORMAL'), ZAMAN, MASAYAZDIR and SEVKMUSTERIKODU (default '0').
                        sqlCalistir(@"CREATE TABLE [dbo].[TEKLIFDETAY](
	                                                        [ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,
	                                                        [SATIRTIPI] [nvarchar](50) NULL,
	                                                        [FISNO] [nvarchar](50) NULL,
	                                                        [EVRAKSERI] [nvarchar](50) NULL,
	                                                        [EVRAKSIRA] [nvarchar](50) NULL,
	                                                        [STOKKODU] [nvarchar](100) NULL,
	                                                        [MUSTERIKODU] [nvarchar](100) NULL,
	                                                        [TARIH] [smalldatetime] NULL,
	                                                        [TESLIMTARIHI] [smalldatetime] NULL,
	                                                        [ODEMETARIHI] [smalldatetime] NULL,
	                                                        [MIKTAR] [float] NULL,
	                                                        [FIYAT] [float] NULL,
	                                                        [BIRIMFIYAT] [float] NULL,
	                                                        [BIRIMKODU] [nvarchar](50) NULL,
	                                                        [ISKONTO1] [float] NULL,
	                                                        [ISKONTO2] [float] NULL,
	                                                        [ISKONTO3] [float] NULL,
	                                                        [ISKONTO4] [float] NULL,
	                                                        [ISKONTOM] [float] NULL,
	                                                        [DEPOKODU] [nvarchar](50) NULL,
	                                                        [HEDEFDEPO] [nvarchar](50) NULL,
	                                                        [PLASIYERKODU] [nvarchar](50) NULL,
	                                                        [SIRANO] [int] NULL,
	                                                        [TIPI] [nvarchar](50) NULL,
	                                                        [GIRISCIKISTIPI] [nvarchar](50) NULL,
	                                                        [IADEFIYAT] [float] NULL,
	                                                        [KDVORANI] [float] NULL,
	                                                        [KDVTOPLAMI] [float] NULL,
	                                                        [ARATOPLAM] [float] NULL,
	                                                        [GENELTOPLAM] [float] NULL,
	                                                        [ACIKLAMA] [nvarchar](200) NULL,
	                                                        [IRSALIYESERI] [nvarchar](50) NULL,
	                                                        [IRSALIYENO] [nvarchar](50) NULL,
	                                                        [IRSALIYETARIHI] [smalldatetime] NULL,
	                                                        [DOVIZTIPI] [nvarchar](50) NULL,
	                                                        [DOVIZKURU] [float] NULL,
	                                                        [DOVIZTUTARI] [float] NULL,
	                                                        [OZELKOD] [nvarchar](50) NULL,
	                                                        [MUHASEBEKODU] [nvarchar](50) NULL,
	                                                        [IPTAL] [bit] NULL,
	                                                        [ACIK] [bit] NULL,
	                                                        [AKTARILDI] [bit] NULL,
	                                                        [ISKONTO1TUTAR] [float] NULL,
	                                                        [ISKONTO2TUTAR] [float] NULL,
	                                                        [ISKONTO3TUTAR] [float] NULL,
	                                                        [ISKONTO4TUTAR] [float] NULL,
	                                                        [ISKONTOMTUTAR] [float] NULL,
	                                                        [ISKONTOTOPLAMI] [float] NULL,
	                                                        [KAYITZAMANI] [smalldatetime] NULL,
	                                                        [GUNCELLEMEZAMANI] [smalldatetime] NULL,
	                                                        [FATURALASTIMI] [bit] NULL,
	                                                        [MAMULMU] [bit] NULL,
	                                                        [ANASTOKKODU] [nvarchar](50) NULL,
	                                                        [URETIMKONTROL] [bit] NULL,
	                                                        [ADSSTOKIPTAL] [bit] NULL,
	                                                        [KDVDAHILMI] [bit] NULL,
	                                                        [YAZDIRMASAYISI] [int] NULL,
	                                                        [EVRAKTIPI] [nvarchar](50) NULL,
	                                                        [NORMALIADE] [nvarchar](10) NULL DEFAULT ('NORMAL'),
	                                                        [ZAMAN] [int] NULL,
	                                                        [ODEMETIPI] [nvarchar](50) NULL,
	                                                        [MASAYAZDIR] [int] NULL,
	                                                        [SEVKMUSTERIKODU] [nvarchar](50) NULL DEFAULT ('0')
                                                        )
                                                        ", false);
                        // Marks TEKLIFDETAY as done before the data rewrites below, so those
                        // rewrites run only on this same pass.
                        sqlCalistir("UPDATE SISTEMGUNCELLEME SET DEGER='1' WHERE PARAMETREADI='TEKLIFDETAY'", false);
                        //mevcut kaydi olanlarda FATURAMASTER VE IRSALIYEMASTER DA ADISYON OLARAK KAYIT İSLENMIS ISE BUNU FATURA OLARAK DEGISTIRIP
                        //BU PROGRAMIN SON VERSIONU ILE TUM KAYITLARI FATURA OLARAK GUNCELLIYE TEKRAR KAYDEDILMESI DURUMUNDA TUM ADISYONLARIN FATURA OLARAK
                        // GOZUKMESININ ONUNE GECERLIYORUZ
                        sqlCalistir("UPDATE FATURAMASTER SET EVRAKTIPI='FATURA' WHERE EVRAKTIPI='ADISYON'", false);
                        // The same ADISYON to FATURA rewrite is applied to IRSALIYEMASTER,
                        // CARIHAREKETLER and STOKHAR. These four updates run once, together with
                        // the TEKLIFDETAY rebuild.
                        sqlCalistir("UPDATE IRSALIYEMASTER SET EVRAKTIPI='FATURA' WHERE EVRAKTIPI='ADISYON'", false);
                        sqlCalistir("UPDATE CARIHAREKETLER SET EVRAKTIPI='FATURA' WHERE EVRAKTIPI='ADISYON'", false);
                        sqlCalistir("UPDATE STOKHAR SET EVRAKTIPI='FATURA' WHERE EVRAKTIPI='ADISYON'", false);
                    }
                }

            }
            if (tabloVarmi("GUNCELLEMELER") == false)
            {
                // Third copy of the GUNCELLEMELER step. By this point one of the earlier copies
                // has normally created the table, so this body is skipped.
                sqlCalistir("CREATE TABLE [dbo].[GUNCELLEMELER]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,[TARIH] DATETIME NOT NULL,[ACIKLAMA] NVARCHAR (255) NOT NULL,[MODUL] NVARCHAR (50) NOT NULL)", false);
                guncellemeTablosunaYaz("GUNLCELLEMELER TABLOSU YARATILDI", "GUNCELLEME");
                System.Windows.Forms.MessageBox.Show("Eğer Bu Mesajı Okuduysanız El Terminali Sürümünü Mutlaka Güncellemelisiniz...!!!");
            }
            if (tabloVarmi("KDVORANLARI") == false)
            {
                // Five required float columns with no ID or key. The table is meant to hold one
                // row of rates.
                sqlCalistir("CREATE TABLE KDVORANLARI (KDV1 FLOAT NOT NULL,KDV2 FLOAT NOT NULL,KDV3 FLOAT NOT NULL,KDV4 FLOAT NOT NULL,KDV5 FLOAT NOT NULL)", false);
                // The single row is inserted only when the table is created. Later changes to the
                // rates have to update this row, because this method never touches it again.
                sqlCalistir("INSERT INTO KDVORANLARI (KDV1,KDV2,KDV3,KDV4,KDV5) VALUES (1,8,18,20,0)", false);
                guncellemeTablosunaYaz("KDVORANLARI TABLOSU YARATILDI", "KDVORANLARI");
            }
            if (tabloVarmi("SMSPARAMETRELERI") == false)
            {
                // All three text columns are NOT NULL, so the row seeded below must supply each of
                // them.
                sqlCalistir("CREATE TABLE [dbo].[SMSPARAMETRELERI]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,[KULLANICIADI] NVARCHAR (50) NOT NULL,[SIFRE] NVARCHAR (50) NOT NULL,[GONDERENINADI] NVARCHAR (50) NOT NULL)", false);
                // Seeds exactly one row with fixed texts when the table is created, so code
                // reading SMS settings finds a row.
                sqlCalistir("INSERT INTO SMSPARAMETRELERI (KULLANICIADI,SIFRE,GONDERENINADI) VALUES ('XXXXX','XX','SIRKETADI')", false);
                guncellemeTablosunaYaz("SMSPARAMETRELERI TABLOSU YARATILDI, PARAMETRELERIMIZ KIMSINDAN GUNCELLEYINIZ", "SMSPARAMETRELERI");
            }
            if (tabloVarmi("EPOSTALISTESI") == false)
            {
                // EPOSTA is required and limited to 255 characters. AKTIF, GONDERILDI and
                // GONDERIMSAYISI are nullable integers with no default.
                sqlCalistir("CREATE TABLE [dbo].[EPOSTALISTESI]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,[EPOSTA] NVARCHAR (255) NOT NULL,AKTIF INT NULL,GONDERILDI INT NULL,GONDERIMSAYISI INT NULL)", false);
                guncellemeTablosunaYaz("EPOSTALISTESI TABLOSU YARATILDI", "EPOSTALISTESI");
            }
            if (tabloVarmi("EPOSTAPARAMETRELERI") == false)
            {
                // Only EPOSTA is required. SMTPPORT is an INT, while the server names are text up
                // to 50 characters.
                sqlCalistir("CREATE TABLE [dbo].[EPOSTAPARAMETRELERI]([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,[EPOSTA] NVARCHAR (255) NOT NULL,SIFRE NVARCHAR (50) NULL,POP3SUNUCU NVARCHAR (50) NULL,SMTPSUNUCU NVARCHAR (50) NULL,SMTPPORT INT NULL,ADSOYAD NVARCHAR (255) NULL)", false);
                guncellemeTablosunaYaz("EPOSTAPARAMETRELERI TABLOSU YARATILDI", "EPOSTAPARAMETRELERI");
            }
            if (tabloVarmi("ADRESKODLARI") == false)
            {
                // The clustered key is ADRESKODU. With IGNORE_DUP_KEY = OFF, inserting an existing
                // code raises an error instead of silently skipping the row.
                sqlCalistir(@"CREATE TABLE [dbo].[ADRESKODLARI](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[ADRESKODU] [nvarchar](50) NOT NULL,
	[ADRESACIKLAMA] [nvarchar](150) NULL,
 CONSTRAINT [PK_ADRESKODLARI] PRIMARY KEY CLUSTERED 
(
	[ADRESKODU] ASC
)WITH (IGNORE_DUP_KEY = OFF) ON [PRIMARY]
) ON [PRIMARY]", false);
                guncellemeTablosunaYaz("ADRESKODLARI TABLOSU YARATILDI", "ADRESKODLARI");
            }
            if (tabloVarmi("ADRESYERLESIM") == false)
            {
                // The clustered key is ID, so one address can hold many placement rows. PAY and
                // PAYDA are floats, and SILINDIMI defaults to 0 when an insert omits it.
                sqlCalistir(@"CREATE TABLE [dbo].[ADRESYERLESIM](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[ADRESKODU] [nvarchar](50) NULL,
	[STOKKODU] [nvarchar](50) NULL,
	[PARTINO] [nvarchar](50) NULL,
	[URETIMTARIHI] [smalldatetime] NULL,
	[BIRIMKODU] [nvarchar](50) NULL,
	[MIKTAR] [float] NULL,
	[PAY] [float] NULL,
	[PAYDA] [float] NULL,
	[YERLESTIRMETARIHI] [smalldatetime] NULL,
	[GIRISCIKISTIPI] [nvarchar](50) NULL,
	[TIPI] [nvarchar](50) NULL,
	[TERMINALID] [nvarchar](50) NULL,
	[SUBEKODU] [nvarchar](50) NULL,
	[DEPOKODU] [nvarchar](50) NULL,
	[GELENID] [nvarchar](50) NULL,
	[EVRAKSERI] [nvarchar](50) NULL,
    [EVRAKSIRA] [nvarchar](50) NULL,
    [EVRAKTIPI] [nvarchar](50) NULL,
	[ASILCARI] [nvarchar](50) NULL,
	[ADRESCARI] [nvarchar](50) NULL,
	[SILINDIMI] [int] NULL DEFAULT ((0)),
 CONSTRAINT [PK_ADRESYERLESIM] PRIMARY KEY CLUSTERED 
(
	[ID] ASC
)WITH (IGNORE_DUP_KEY = OFF) ON [PRIMARY]
) ON [PRIMARY]", false);
                guncellemeTablosunaYaz("ADRESYERLESIM TABLOSU YARATILDI", "ADRESYERLESIM");
            }
            if (tabloVarmi("EKKOSULLAR") == false)
            {
                // KODTURU, HANGIBILGILER, ILAVESEKLI and ISKTOPLAMSEKLI default to 1, and TIPI
                // defaults to 'ISKONTO', so an insert giving only KOD gets these values. No
                // guncellemeTablosunaYaz call follows.
                sqlCalistir(@"CREATE TABLE [dbo].[EKKOSULLAR](
	                [ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,
	                [KODTURU] [int] NULL DEFAULT ((1)),
	                [KOD] [nvarchar](50) NOT NULL,
	                [ACIKLAMA] [nvarchar](255) NULL,
	                [KOSULKODU] [nvarchar](50) NULL,
	                [BASLANGICTARIHI] [datetime] NULL,
	                [BITISTARIHI] [datetime] NULL,
	                [HANGIBILGILER] [int] NULL DEFAULT ((1)),
	                [ILAVESEKLI] [int] NULL DEFAULT ((1)),
	                [ISKTOPLAMSEKLI] [int] NULL DEFAULT ((1)),
	                [KAYITTARIHI] [datetime] NULL,
	                [TIPI] [nvarchar](50) NULL DEFAULT ('ISKONTO')
                )", false);
            }
            if (tabloVarmi("ADRESSAYIM") == false)
            {
                // Shares ADRESYERLESIM's columns except that it has FISNO where that table has
                // EVRAKSERI, EVRAKSIRA and EVRAKTIPI. It has no primary key, and SILINDIMI has no
                // default.
                sqlCalistir(@"CREATE TABLE [dbo].[ADRESSAYIM](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[ADRESKODU] [nvarchar](50) NULL,
	[STOKKODU] [nvarchar](50) NULL,
	[PARTINO] [nvarchar](50) NULL,
	[URETIMTARIHI] [smalldatetime] NULL,
	[BIRIMKODU] [nvarchar](50) NULL,
	[MIKTAR] [float] NULL,
	[PAY] [float] NULL,
	[PAYDA] [float] NULL,
	[YERLESTIRMETARIHI] [smalldatetime] NULL,
	[GIRISCIKISTIPI] [nvarchar](50) NULL,
	[TIPI] [nvarchar](50) NULL,
	[TERMINALID] [nvarchar](50) NULL,
	[SUBEKODU] [nvarchar](50) NULL,
	[DEPOKODU] [nvarchar](50) NULL,
	[GELENID] [nvarchar](50) NULL,
	[FISNO] [nvarchar](50) NULL,
	[ASILCARI] [nvarchar](50) NULL,
	[ADRESCARI] [nvarchar](50) NULL,
	[SILINDIMI] [int] NULL
)", false);
            }
            if (tabloVarmi("Slider") == false)
            {
                // Created with an IDENTITY column but no key. SIRANO and AKTIF are nullable
                // integers.
                sqlCalistir(@"CREATE TABLE [dbo].[Slider](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[RESIM] [nvarchar](100) NULL,
	[LINK] [nvarchar](500) NULL,
	[ACIKLAMA] [nvarchar](100) NULL,
	[SIRANO] [int] NULL,
	[AKTIF] [int] NULL
) ", false);
            }
            if (tabloVarmi("LOGS") == false)
            {
                // REFERER, SAYFA, STOKKODU and KATEGORIKODU are nvarchar(max) and hold any length.
                // IP allows 20 characters and DIL allows 4.
                sqlCalistir(@"CREATE TABLE [dbo].[LOGS](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[IP] [nvarchar](20) NULL,
	[ZAMAN] DATETIME NULL,
	[REFERER] [nvarchar](max) NULL,
	[SAYFA] [nvarchar](max) NULL,
	[DIL] [nvarchar](4) NULL,	
	[URUNID] [int] NULL,
    [STOKKODU] [nvarchar](max) NULL,
	[KATEGORIKODU] [nvarchar](max) NULL
	
)", false);
            }
            if (tabloVarmi("STOK_OZELLIKLERI") == false)
            {
                // FILTRE, SAYFADAGORUNSUN and SIRA default to 0. OZELLIK and DEGER are
                // nvarchar(max).
                sqlCalistir(@"CREATE TABLE [dbo].[STOK_OZELLIKLERI](
	                [ID] [int] IDENTITY(1,1) NOT NULL,
	                [OZELLIK] [nvarchar](max) NULL,
	                [DEGER] [nvarchar](max) NULL,
	                [FILTRE] [int] NULL Default(0),
	                [SAYFADAGORUNSUN] [int] NULL Default(0),
                    [STOKKODU] [nvarchar](100) NULL,
                    [BIRIMKODU] [nvarchar](100) NULL,
	                [SIRA] [int] NULL Default(0)
                	
                	
                )", false);
            }
            // When the guard passes, the batch below still drops any existing binlist through its
            // own IF EXISTS before creating it again.
            if (tabloVarmi("binlist") == false)
            {
                // Drop, create and every seed row are sent as one batch. INSERT without a column
                // list skips the IDENTITY column, so each row's seven values fill bin, banka_kodu,
                // banka_adi, type, sub_type, virtual and prepaid in that order. The quoted numbers
                // are converted to int. Because bin is the primary key, a repeated bin value makes
                // its insert fail.
                sqlCalistir(@"IF EXISTS(SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'binlist') DROP TABLE binlist;
CREATE TABLE binlist (
  ID INT IDENTITY(1,1) NOT NULL,
  bin [int] NOT NULL,
  banka_kodu int DEFAULT NULL,
  banka_adi Nvarchar(100) DEFAULT NULL,
  [type] Nvarchar(50) DEFAULT NULL,
  sub_type Nvarchar(50) DEFAULT NULL,
  virtual Nvarchar(50) DEFAULT NULL,
  prepaid Nvarchar(50) DEFAULT NULL,
  PRIMARY KEY (bin)
)
INSERT INTO binlist VALUES ('413226', '10', 'T.C. ZİRAAT BANKASI A.Ş.', 'VISA', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('444676', '10', 'T.C. ZİRAAT BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('444677', '10', 'T.C. ZİRAAT BANKASI A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('444678', '10', 'T.C. ZİRAAT BANKASI A.Ş.', 'VISA', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('453955', '10', 'T.C. ZİRAAT BANKASI A.Ş.', 'VISA', ' CLASSIC', '', '');
INSERT INTO binlist VALUES ('453956', '10', 'T.C. ZİRAAT BANKASI A.Ş.', 'VISA', ' GOLD', '', '');
INSERT INTO binlist VALUES ('454671', '10', 'T.C. ZİRAAT BANKASI A.Ş.', 'VISA', ' CLASSIC', '', '');
INSERT INTO binlist VALUES ('454672', '10', 'T.C. ZİRAAT BANKASI A.Ş.', 'VISA', ' CLASSIC', '', '');
INSERT INTO binlist VALUES ('454673', '10', 'T.C. ZİRAAT BANKASI A.Ş.', 'VISA', ' BUSINESS', '', '');
INSERT INTO binlist VALUES ('454674', '10', 'T.C. ZİRAAT BANKASI A.Ş.', 'VISA', ' GOLD', '', '');
INSERT INTO binlist VALUES ('454894', '10', 'T.C. ZİRAAT BANKASI A.Ş.', 'VISA', ' CLASSIC', '', '');
INSERT INTO binlist VALUES ('540130', '10', 'T.C. ZİRAAT BANKASI A.Ş.', 'MASTERCARD', ' CLASSIC', '', '');
INSERT INTO binlist VALUES ('540134', '10', 'T.C. ZİRAAT BANKASI A.Ş.', 'MASTERCARD', ' GOLD', '', '');
INSERT INTO binlist VALUES ('541001', '10', 'T.C. ZİRAAT BANKASI A.Ş.', 'MASTERCARD', ' CLASSIC', '', '');
INSERT INTO binlist VALUES ('541033', '10', 'T.C. ZİRAAT BANKASI A.Ş.', 'MASTERCARD', ' GOLD', '', '');
INSERT INTO binlist VALUES ('542374', '10', 'T.C. ZİRAAT BANKASI A.Ş.', 'MASTERCARD', ' CLASSIC', '', '');
INSERT INTO binlist VALUES ('547287', '10', 'T.C. ZİRAAT BANKASI A.Ş.', 'MASTERCARD', ' BUSINESS', '', '');
INSERT INTO binlist VALUES ('415514', '12', 'T. HALK BANKASI A.Ş.', 'VISA', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('492094', '12', 'T. HALK BANKASI A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('492095', '12', 'T. HALK BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('498852', '12', 'T. HALK BANKASI A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('521378', '12', 'T. HALK BANKASI A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('540435', '12', 'T. HALK BANKASI A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('543081', '12', 'T. HALK BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('552879', '12', 'T. HALK BANKASI A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('510056', '12', 'T. HALK BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', 'virtual', '');
INSERT INTO binlist VALUES ('402940', '15', 'T. VAKIFLAR BANKASI T.A.O.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('409084', '15', 'T. VAKIFLAR BANKASI T.A.O.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('411724', '15', 'T. VAKIFLAR BANKASI T.A.O.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('411942', '15', 'T. VAKIFLAR BANKASI T.A.O.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('411943', '15', 'T. VAKIFLAR BANKASI T.A.O.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('411944', '15', 'T. VAKIFLAR BANKASI T.A.O.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('411979', '15', 'T. VAKIFLAR BANKASI T.A.O.', 'VISA', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('415792', '15', 'T. VAKIFLAR BANKASI T.A.O.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('416757', '15', 'T. VAKIFLAR BANKASI T.A.O.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('428945', '15', 'T. VAKIFLAR BANKASI T.A.O.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('493840', '15', 'T. VAKIFLAR BANKASI T.A.O.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('493841', '15', 'T. VAKIFLAR BANKASI T.A.O.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('493846', '15', 'T. VAKIFLAR BANKASI T.A.O.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('520017', '15', 'T. VAKIFLAR BANKASI T.A.O.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('540045', '15', 'T. VAKIFLAR BANKASI T.A.O.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('540046', '15', 'T. VAKIFLAR BANKASI T.A.O.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('542119', '15', 'T. VAKIFLAR BANKASI T.A.O.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('542798', '15', 'T. VAKIFLAR BANKASI T.A.O.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('542804', '15', 'T. VAKIFLAR BANKASI T.A.O.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('547244', '15', 'T. VAKIFLAR BANKASI T.A.O.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('552101', '15', 'T. VAKIFLAR BANKASI T.A.O.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('402458', '32', 'TÜRK EKONOMİ BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('402459', '32', 'TÜRK EKONOMİ BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('406015', '32', 'TÜRK EKONOMİ BANKASI A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('427707', '32', 'TÜRK EKONOMİ BANKASI A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('440247', '32', 'TÜRK EKONOMİ BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('440273', '32', 'TÜRK EKONOMİ BANKASI A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('440293', '32', 'TÜRK EKONOMİ BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('440294', '32', 'TÜRK EKONOMİ BANKASI A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('479227', '32', 'TÜRK EKONOMİ BANKASI A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('489494', '32', 'TÜRK EKONOMİ BANKASI A.Ş.', 'VISA', 'CLASSIC', 'virtual', '');
INSERT INTO binlist VALUES ('489495', '32', 'TÜRK EKONOMİ BANKASI A.Ş.', 'VISA', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('489496', '32', 'TÜRK EKONOMİ BANKASI A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('510138', '32', 'TÜRK EKONOMİ BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('510139', '32', 'TÜRK EKONOMİ BANKASI A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('510221', '32', 'TÜRK EKONOMİ BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', 'virtual', '');
INSERT INTO binlist VALUES ('512753', '32', 'TÜRK EKONOMİ BANKASI A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('512803', '32', 'TÜRK EKONOMİ BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('524346', '32', 'TÜRK EKONOMİ BANKASI A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('524839', '32', 'TÜRK EKONOMİ BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('524840', '32', 'TÜRK EKONOMİ BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('528920', '32', 'TÜRK EKONOMİ BANKASI A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('530853', '32', 'TÜRK EKONOMİ BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('545124', '32', 'TÜRK EKONOMİ BANKASI A.Ş.', 'MASTERCARD', 'SIGNIA', '', '');
INSERT INTO binlist VALUES ('553090', '32', 'TÜRK EKONOMİ BANKASI A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('413252', '46', 'AKBANK T.A.Ş.', 'VISA', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('425669', '46', 'AKBANK T.A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('432071', '46', 'AKBANK T.A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('432072', '46', 'AKBANK T.A.Ş.', 'VISA', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('435508', '46', 'AKBANK T.A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('435509', '46', 'AKBANK T.A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('493837', '46', 'AKBANK T.A.Ş.', 'VISA', 'Acquiring', '', '');
INSERT INTO binlist VALUES ('512754', '46', 'AKBANK T.A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('520932', '46', 'AKBANK T.A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('521807', '46', 'AKBANK T.A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('524347', '46', 'AKBANK T.A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('542110', '46', 'AKBANK T.A.Ş.', 'MASTERCARD', 'Acquiring', '', '');
INSERT INTO binlist VALUES ('552608', '46', 'AKBANK T.A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('552609', '46', 'AKBANK T.A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('553056', '46', 'AKBANK T.A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('557113', '46', 'AKBANK T.A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('557829', '46', 'AKBANK T.A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('403836', '59', 'ŞEKERBANK T.A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('409622', '59', 'ŞEKERBANK T.A.Ş.', 'VISA', 'Acquiring', '', '');
INSERT INTO binlist VALUES ('411156', '59', 'ŞEKERBANK T.A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('411157', '59', 'ŞEKERBANK T.A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('411158', '59', 'ŞEKERBANK T.A.Ş.', 'VISA', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('411159', '59', 'ŞEKERBANK T.A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('411160', '59', 'ŞEKERBANK T.A.Ş.', 'VISA', 'Acquiring', '', '');
INSERT INTO binlist VALUES ('433383', '59', 'ŞEKERBANK T.A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('433384', '59', 'ŞEKERBANK T.A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('494063', '59', 'ŞEKERBANK T.A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('494064', '59', 'ŞEKERBANK T.A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('521394', '59', 'ŞEKERBANK T.A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('521827', '59', 'ŞEKERBANK T.A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('525404', '59', 'ŞEKERBANK T.A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('530866', '59', 'ŞEKERBANK T.A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('539703', '59', 'ŞEKERBANK T.A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('547311', '59', 'ŞEKERBANK T.A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('549208', '59', 'ŞEKERBANK T.A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('549394', '59', 'ŞEKERBANK T.A.Ş.', 'MASTERCARD', 'Acquiring', '', '');
INSERT INTO binlist VALUES ('403280', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'CLASSIC', 'virtual', '');
INSERT INTO binlist VALUES ('403666', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('404308', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('413836', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('426886', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('426887', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('426888', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('427314', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('427315', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('428220', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('428221', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('432154', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'CLASSIC', 'virtual', '');
INSERT INTO binlist VALUES ('448472', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('461668', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('462274', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('467293', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('467294', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('467295', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('474151', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'CLASSIC', 'virtual', '');
INSERT INTO binlist VALUES ('482489', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('482490', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('482491', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('486567', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('487074', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('487075', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('489478', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('490175', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('492186', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('492187', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('492193', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('493845', '62', 'T. GARANTİ BANKASI A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('514915', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('520097', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('520922', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('520940', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('520988', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('521368', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('521824', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('521825', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('521832', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('522204', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('528939', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('528956', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('533169', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('534261', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'WORLD', '', '');
INSERT INTO binlist VALUES ('540036', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('540037', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('540226', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('540227', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('540669', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('540709', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('541865', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('542030', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('544078', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', 'virtual', '');
INSERT INTO binlist VALUES ('545102', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'SIGNIA', '', '');
INSERT INTO binlist VALUES ('546001', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', null, 'PREPAID');
INSERT INTO binlist VALUES ('547302', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('552095', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('553130', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('554796', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('554960', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('557023', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', 'virtual', '');
INSERT INTO binlist VALUES ('557945', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC ', 'virtual', '');
INSERT INTO binlist VALUES ('558699', '62', 'T. GARANTİ BANKASI A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('418342', '64', 'T. İŞ BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('418343', '64', 'T. İŞ BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('418344', '64', 'T. İŞ BANKASI A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('418345', '64', 'T. İŞ BANKASI A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('450803', '64', 'T. İŞ BANKASI A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('454318', '64', 'T. İŞ BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('454358', '64', 'T. İŞ BANKASI A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('454359', '64', 'T. İŞ BANKASI A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('454360', '64', 'T. İŞ BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('510152', '64', 'T. İŞ BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('540667', '64', 'T. İŞ BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('540668', '64', 'T. İŞ BANKASI A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('543771', '64', 'T. İŞ BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('552096', '64', 'T. İŞ BANKASI A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('553058', '64', 'T. İŞ BANKASI A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('404809', '67', 'YAPI ve KREDİ BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('446212', '67', 'YAPI ve KREDİ BANKASI A.Ş.', 'VISA', 'CLASSIC', 'virtual', '');
INSERT INTO binlist VALUES ('450634', '67', 'YAPI ve KREDİ BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('455359', '67', 'YAPI ve KREDİ BANKASI A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('477959', '67', 'YAPI ve KREDİ BANKASI A.Ş.', 'VISA', 'Acquiring', '', '');
INSERT INTO binlist VALUES ('479794', '67', 'YAPI ve KREDİ BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('479795', '67', 'YAPI ve KREDİ BANKASI A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('491205', '67', 'YAPI ve KREDİ BANKASI A.Ş.', 'VISA', 'CLASSIC', 'virtual', '');
INSERT INTO binlist VALUES ('491206', '67', 'YAPI ve KREDİ BANKASI A.Ş.', 'VISA', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('492128', '67', 'YAPI ve KREDİ BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('492130', '67', 'YAPI ve KREDİ BANKASI A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('492131', '67', 'YAPI ve KREDİ BANKASI A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('510054', '67', 'YAPI ve KREDİ BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', 'virtual', '');
INSERT INTO binlist VALUES ('540061', '67', 'YAPI ve KREDİ BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('540062', '67', 'YAPI ve KREDİ BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', 'virtual', '');
INSERT INTO binlist VALUES ('540063', '67', 'YAPI ve KREDİ BANKASI A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('540122', '67', 'YAPI ve KREDİ BANKASI A.Ş.', 'MASTERCARD', ' CLASSIC', '', '');
INSERT INTO binlist VALUES ('540129', '67', 'YAPI ve KREDİ BANKASI A.Ş.', 'MASTERCARD', ' GOLD', '', '');
INSERT INTO binlist VALUES ('542117', '67', 'YAPI ve KREDİ BANKASI A.Ş.', 'MASTERCARD', ' CLASSIC', '', '');
INSERT INTO binlist VALUES ('545103', '67', 'YAPI ve KREDİ BANKASI A.Ş.', 'MASTERCARD', ' SIGNIA', '', '');
INSERT INTO binlist VALUES ('552645', '67', 'YAPI ve KREDİ BANKASI A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('552659', '67', 'YAPI ve KREDİ BANKASI A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('554422', '67', 'YAPI ve KREDİ BANKASI A.Ş.', 'MASTERCARD', 'Acquiring', '', '');
INSERT INTO binlist VALUES ('427308', '71', 'FORTIS BANK A.Ş.', 'VISA', ' BUSINESS', '', '');
INSERT INTO binlist VALUES ('438040', '71', 'FORTIS BANK A.Ş.', 'VISA', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('450918', '71', 'FORTIS BANK A.Ş.', 'VISA', ' CLASSIC', '', '');
INSERT INTO binlist VALUES ('455645', '71', 'FORTIS BANK A.Ş.', 'VISA', ' GOLD', '', '');
INSERT INTO binlist VALUES ('525314', '71', 'FORTIS BANK A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('542259', '71', 'FORTIS BANK A.Ş.', 'MASTERCARD', 'TITANIUM', '', '');
INSERT INTO binlist VALUES ('547985', '71', 'FORTIS BANK A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('545148', '71', 'FORTIS BANK A.Ş.', 'MASTERCARD', 'SIGNIA', '', '');
INSERT INTO binlist VALUES ('549998', '71', 'FORTIS BANK A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('550449', '71', 'FORTIS BANK A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('552207', '71', 'FORTIS BANK A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('426391', '92', 'CITIBANK A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('426392', '92', 'CITIBANK A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('450050', '92', 'CITIBANK A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('450051', '92', 'CITIBANK A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('521376', '92', 'CITIBANK A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('544127', '92', 'CITIBANK A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('544445', '92', 'CITIBANK A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('544460', '92', 'CITIBANK A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('547712', '92', 'CITIBANK A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('549220', '92', 'CITIBANK A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('419389', '96', 'TURKISH BANK A.Ş.', 'VISA', 'Acquiring', '', '');
INSERT INTO binlist VALUES ('518599', '96', 'TURKISH BANK A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('529939', '96', 'TURKISH BANK A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('552098', '96', 'TURKISH BANK A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('400684', '99', 'ING BANK A.Ş.', 'VISA', 'CLASSIC', 'virtual', '');
INSERT INTO binlist VALUES ('408579', '99', 'ING BANK A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('414070', '99', 'ING BANK A.Ş.', 'VISA', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('420322', '99', 'ING BANK A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('420323', '99', 'ING BANK A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('420324', '99', 'ING BANK A.Ş.', 'VISA', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('455571', '99', 'ING BANK A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('480296', '99', 'ING BANK A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('490805', '99', 'ING BANK A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('490806', '99', 'ING BANK A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('490807', '99', 'ING BANK A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('510151', '99', 'ING BANK A.Ş.', 'MASTERCARD', 'CLASSIC', 'virtual', '');
INSERT INTO binlist VALUES ('532443', '99', 'ING BANK A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('540024', '99', 'ING BANK A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('540025', '99', 'ING BANK A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('542029', '99', 'ING BANK A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('542605', '99', 'ING BANK A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('542965', '99', 'ING BANK A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('542967', '99', 'ING BANK A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('547765', '99', 'ING BANK A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('548819', '99', 'ING BANK A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('554297', '99', 'ING BANK A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('554570', '99', 'ING BANK A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('518679', '103', 'MILLENNIUM BANK A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('534913', '103', 'MILLENNIUM BANK A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('543624', '103', 'MILLENNIUM BANK A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('548375', '108', 'TURKLAND BANK A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('402277', '111', 'FİNANS BANK A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('402278', '111', 'FİNANS BANK A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('402563', '111', 'FİNANS BANK A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('403082', '111', 'FİNANS BANK A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('409364', '111', 'FİNANS BANK A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('410147', '111', 'FİNANS BANK A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('413583', '111', 'FİNANS BANK A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('414388', '111', 'FİNANS BANK A.Ş.', 'VISA', 'CLASSIC', 'virtual', '');
INSERT INTO binlist VALUES ('415565', '111', 'FİNANS BANK A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('422376', '111', 'FİNANS BANK A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('423277', '111', 'FİNANS BANK A.Ş.', 'VISA', 'CLASSIC', 'virtual', '');
INSERT INTO binlist VALUES ('423398', '111', 'FİNANS BANK A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('427311', '111', 'FİNANS BANK A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('435653', '111', 'FİNANS BANK A.Ş.', 'VISA', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('441007', '111', 'FİNANS BANK A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('444029', '111', 'FİNANS BANK A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('499850', '111', 'FİNANS BANK A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('499851', '111', 'FİNANS BANK A.Ş.', 'VISA', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('499852', '111', 'FİNANS BANK A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('519324', '111', 'FİNANS BANK A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('521022', '111', 'FİNANS BANK A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('521836', '111', 'FİNANS BANK A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('529572', '111', 'FİNANS BANK A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('531157', '111', 'FİNANS BANK A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('545120', '111', 'FİNANS BANK A.Ş.', 'MASTERCARD', 'SIGNIA', '', '');
INSERT INTO binlist VALUES ('545616', '111', 'FİNANS BANK A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('545847', '111', 'FİNANS BANK A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('547567', '111', 'FİNANS BANK A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('547800', '111', 'FİNANS BANK A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('405913', '123', 'HSBC BANK A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('405917', '123', 'HSBC BANK A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('405918', '123', 'HSBC BANK A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('409071', '123', 'HSBC BANK A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('422629', '123', 'HSBC BANK A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('424909', '123', 'HSBC BANK A.Ş.', 'VISA', 'CLASSIC', 'virtual', '');
INSERT INTO binlist VALUES ('428240', '123', 'HSBC BANK A.Ş.', 'VISA', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('496019', '123', 'HSBC BANK A.Ş.', 'VISA', 'CLASSIC', 'virtual', '');
INSERT INTO binlist VALUES ('510005', '123', 'HSBC BANK A.Ş.', 'MASTERCARD', 'CLASSIC', 'virtual', '');
INSERT INTO binlist VALUES ('512651', '123', 'HSBC BANK A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('519399', '123', 'HSBC BANK A.Ş.', 'MASTERCARD', 'CLASSIC', 'virtual', '');
INSERT INTO binlist VALUES ('521045', '123', 'HSBC BANK A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('522054', '123', 'HSBC BANK A.Ş.', 'MASTERCARD', 'CLASSIC', 'virtual', '');
INSERT INTO binlist VALUES ('525413', '123', 'HSBC BANK A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('525795', '123', 'HSBC BANK A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('540643', '123', 'HSBC BANK A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('542254', '123', 'HSBC BANK A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('545183', '123', 'HSBC BANK A.Ş.', 'MASTERCARD', 'SIGNIA', '', '');
INSERT INTO binlist VALUES ('550472', '123', 'HSBC BANK A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('550473', '123', 'HSBC BANK A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('552143', '123', 'HSBC BANK A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('556030', '123', 'HSBC BANK A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('556031', '123', 'HSBC BANK A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('556033', '123', 'HSBC BANK A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('556034', '123', 'HSBC BANK A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('556665', '123', 'HSBC BANK A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('424407', '125', 'EUROBANK TEKFEN A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('483013', '125', 'EUROBANK TEKFEN A.Ş.', 'VISA', 'Acquiring', '', '');
INSERT INTO binlist VALUES ('491373', '125', 'EUROBANK TEKFEN A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('491374', '125', 'EUROBANK TEKFEN A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('498516', '125', 'EUROBANK TEKFEN A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('498517', '125', 'EUROBANK TEKFEN A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('498518', '125', 'EUROBANK TEKFEN A.Ş.', 'VISA', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('498519', '125', 'EUROBANK TEKFEN A.Ş.', 'VISA', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('498520', '125', 'EUROBANK TEKFEN A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('498521', '125', 'EUROBANK TEKFEN A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('543943', '125', 'EUROBANK TEKFEN A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('543944', '125', 'EUROBANK TEKFEN A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('545863', '125', 'EUROBANK TEKFEN A.Ş.', 'MASTERCARD', 'Acquiring', '', '');
INSERT INTO binlist VALUES ('547680', '125', 'EUROBANK TEKFEN A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('403134', '134', 'DENİZBANK A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('408625', '134', 'DENİZBANK A.Ş.', 'VISA', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('409070', '134', 'DENİZBANK A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('411924', '134', 'DENİZBANK A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('423667', '134', 'DENİZBANK A.Ş.', 'VISA', 'CLASSIC', null, 'PREPAID');
INSERT INTO binlist VALUES ('424360', '134', 'DENİZBANK A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('424361', '134', 'DENİZBANK A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('441139', '134', 'DENİZBANK A.Ş.', 'VISA', 'CLASSIC', 'virtual', '');
INSERT INTO binlist VALUES ('460345', '134', 'DENİZBANK A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('460347', '134', 'DENİZBANK A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('462276', '134', 'DENİZBANK A.Ş.', 'VISA', 'CLASSIC', null, 'PREPAID');
INSERT INTO binlist VALUES ('472914', '134', 'DENİZBANK A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('489456', '134', 'DENİZBANK A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('510063', '134', 'DENİZBANK A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('510118', '134', 'DENİZBANK A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('510119', '134', 'DENİZBANK A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('512017', '134', 'DENİZBANK A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('512117', '134', 'DENİZBANK A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('514924', '134', 'DENİZBANK A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('520019', '134', 'DENİZBANK A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('520303', '134', 'DENİZBANK A.Ş.', 'MASTERCARD', 'CLASSIC', 'virtual', '');
INSERT INTO binlist VALUES ('543358', '134', 'DENİZBANK A.Ş.', 'MASTERCARD', ' CLASSIC', '', '');
INSERT INTO binlist VALUES ('543400', '134', 'DENİZBANK A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('543427', '134', 'DENİZBANK A.Ş.', 'MASTERCARD', ' CLASSIC', '', '');
INSERT INTO binlist VALUES ('546764', '134', 'DENİZBANK A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('554483', '134', 'DENİZBANK A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('558514', '134', 'DENİZBANK A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('425846', '135', 'ANADOLUBANK A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('425847', '135', 'ANADOLUBANK A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('425848', '135', 'ANADOLUBANK A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('441341', '135', 'ANADOLUBANK A.Ş.', 'VISA', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('522240', '135', 'ANADOLUBANK A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('522241', '135', 'ANADOLUBANK A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('554301', '135', 'ANADOLUBANK A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('558593', '135', 'ANADOLUBANK A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('417715', '203', 'ALBARAKA TÜRK KATILIM BANKASI A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('432284', '203', 'ALBARAKA TÜRK KATILIM BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('432285', '203', 'ALBARAKA TÜRK KATILIM BANKASI A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('534264', '203', 'ALBARAKA TÜRK KATILIM BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('547234', '203', 'ALBARAKA TÜRK KATILIM BANKASI A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('548232', '203', 'ALBARAKA TÜRK KATILIM BANKASI A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('402589', '205', 'KUVEYT TÜRK KATILIM BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('402590', '205', 'KUVEYT TÜRK KATILIM BANKASI A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('402592', '205', 'KUVEYT TÜRK KATILIM BANKASI A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('403360', '205', 'KUVEYT TÜRK KATILIM BANKASI A.Ş.', 'VISA', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('403810', '205', 'KUVEYT TÜRK KATILIM BANKASI A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('410555', '205', 'KUVEYT TÜRK KATILIM BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('410556', '205', 'KUVEYT TÜRK KATILIM BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('424487', '205', 'KUVEYT TÜRK KATILIM BANKASI A.Ş.', 'VISA', 'Acquiring', '', '');
INSERT INTO binlist VALUES ('431024', '205', 'KUVEYT TÜRK KATILIM BANKASI A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('511660', '205', 'KUVEYT TÜRK KATILIM BANKASI A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('512595', '205', 'KUVEYT TÜRK KATILIM BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('518896', '205', 'KUVEYT TÜRK KATILIM BANKASI A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('520180', '205', 'KUVEYT TÜRK KATILIM BANKASI A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('547564', '205', 'KUVEYT TÜRK KATILIM BANKASI A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('525312', '205', 'KUVEYT TÜRK KATILIM BANKASI A.Ş.', 'MASTERCARD', 'MIXED PRODUCT', '', '');
INSERT INTO binlist VALUES ('404952', '206', 'TÜRKİYE FİNANS KATILIM BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('411685', '206', 'TÜRKİYE FİNANS KATILIM BANKASI A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('428462', '206', 'TÜRKİYE FİNANS KATILIM BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('435627', '206', 'TÜRKİYE FİNANS KATILIM BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('435628', '206', 'TÜRKİYE FİNANS KATILIM BANKASI A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('521848', '206', 'TÜRKİYE FİNANS KATILIM BANKASI A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('537719', '206', 'TÜRKİYE FİNANS KATILIM BANKASI A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('549294', '206', 'TÜRKİYE FİNANS KATILIM BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('402275', '208', 'ASYA KATILIM BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('402276', '208', 'ASYA KATILIM BANKASI A.Ş.', 'VISA', 'GOLD', '', '');
INSERT INTO binlist VALUES ('402280', '208', 'ASYA KATILIM BANKASI A.Ş.', 'VISA', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('416987', '208', 'ASYA KATILIM BANKASI A.Ş.', 'VISA', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('441033', '208', 'ASYA KATILIM BANKASI A.Ş.', 'VISA', 'CLASSIC', 'virtual', '');
INSERT INTO binlist VALUES ('515849', '208', 'ASYA KATILIM BANKASI A.Ş.', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('524384', '208', 'ASYA KATILIM BANKASI A.Ş.', 'MASTERCARD', 'PLATINUM', '', '');
INSERT INTO binlist VALUES ('527585', '208', 'ASYA KATILIM BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('529462', '208', 'ASYA KATILIM BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', 'virtual', '');
INSERT INTO binlist VALUES ('531334', '208', 'ASYA KATILIM BANKASI A.Ş.', 'MASTERCARD', 'CLASSIC', '', '');
INSERT INTO binlist VALUES ('547799', '208', 'ASYA KATILIM BANKASI A.Ş.', 'MASTERCARD', 'BUSINESS', '', '');
INSERT INTO binlist VALUES ('552529', '208', 'ASYA KATILIM BANKASI A.Ş.', 'MASTERCARD', 'BUSINESS', 'virtual', '');
INSERT INTO binlist VALUES ('492192', '900', 'PROVUS BİLİŞİM ', 'VISA', 'Acquiring', '', '');
INSERT INTO binlist VALUES ('512446', '900', 'PROVUS BİLİŞİM ', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('515865', '900', 'PROVUS BİLİŞİM ', 'MASTERCARD', 'GOLD', '', '');
INSERT INTO binlist VALUES ('520909', '900', 'PROVUS BİLİŞİM ', 'MASTERCARD', '', '', '');", false);
            }
            if (tabloVarmi("IMZALAR") == false)
            {
                // IMZA is an IMAGE column that holds binary data. EVRAKSERI and EVRAKSIRA are
                // required, and everything else may be null.
                sqlCalistir("CREATE TABLE IMZALAR (ID INT IDENTITY(1,1) PRIMARY KEY NOT NULL, EVRAKSERI NVARCHAR(50) NOT NULL, EVRAKSIRA INT NOT NULL,PLASIYERKODU NVARCHAR (50) NULL,IMZA IMAGE NULL,EVRAKTIPI NVARCHAR(50) NULL,NORMALIADE NVARCHAR(50) NULL,MUSTERIKODU NVARCHAR(100) NULL,TARIH DATETIME NULL)", false);
            }
            if (tabloVarmi("ISEMIRLERI") == false)
            {
                // STOKKODU, URETILECEKMIKTAR and BIRIMKODU are required along with the document
                // series and sequence. ACIK defaults to 0, and URETILENMIKTAR may be null until
                // production is recorded.
                sqlCalistir("CREATE TABLE ISEMIRLERI (ID INT IDENTITY(1,1) PRIMARY KEY NOT NULL, EVRAKSERI NVARCHAR(50) NOT NULL, EVRAKSIRA INT NOT NULL,EVRAKTIPI NVARCHAR(50) NULL,NORMALIADE NVARCHAR(50) NULL,MUSTERIKODU NVARCHAR(100) NULL,KAYITTARIHI DATETIME NULL,HATNO NVARCHAR (50) NULL,TARIH DATETIME NULL,BASLANGICTARIHI DATETIME NULL,BITISTARIHI DATETIME NULL,STOKKODU NVARCHAR(50) NOT NULL,URETILECEKMIKTAR FLOAT NOT NULL,BIRIMKODU NVARCHAR(50) NOT NULL,URETILENMIKTAR FLOAT NULL,ACIK INT DEFAULT(0) NULL,PLASIYERKODU NVARCHAR(50) NULL)", false);
            }
            // This guard is the reverse of the others: it acts when the table does exist.
            if (tabloVarmi("YEMEKMENULERI"))
            {
                // After sp_rename, YEMEKMENULERI no longer exists, so the guard fails on later
                // runs and the rename happens once.
                sqlCalistir("EXEC sp_RENAME 'YEMEKMENULERI' , 'RECETEUSTBILGILERI';", false);
            }
            if (tabloVarmi("URETIMTERMINAL") == false)
            {
                // AKTARILDI is BIT NOT NULL with no default, so every insert must set it. DEPOKODU
                // and both pairs of series and sequence columns are also required.
                sqlCalistir("CREATE TABLE URETIMTERMINAL (ID INT IDENTITY(1,1) PRIMARY KEY NOT NULL, IEEVRAKSERI NVARCHAR(50) NOT NULL, IEEVRAKSIRA INT NOT NULL, EVRAKSERI NVARCHAR(50) NOT NULL, EVRAKSIRA INT NOT NULL,EVRAKTIPI NVARCHAR(50) NULL,NORMALIADE NVARCHAR(50) NULL,MUSTERIKODU NVARCHAR(100) NULL,KAYITTARIHI DATETIME NULL,HATNO NVARCHAR (50) NULL,TARIH DATETIME NULL,STOKKODU NVARCHAR(50) NOT NULL,BIRIMKODU NVARCHAR(50) NOT NULL,MIKTAR FLOAT NULL,PLASIYERKODU NVARCHAR(50) NULL,DEPOKODU NVARCHAR(50) NOT NULL,AKTARILDI BIT NOT NULL)", false);
            }
        }
    }
}
