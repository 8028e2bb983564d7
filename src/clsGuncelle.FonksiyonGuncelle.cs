/*
 * Brings a SQL Server database up to the schema this code expects by creating or altering a log
 * table, scalar functions and stored procedures from T-SQL text held in strings, and it can be run
 * again and again on the same database. Each step has a guard: existence checks such as
 * tabloVarmi, fonksiyonVarmi, procedureVarmi and kolonVarmi skip objects that are already there,
 * and rows in SISTEMGUNCELLEME act as per-step flags that are read before a step and given a new
 * DEGER after it. Every statement built here goes through sqlCalistir, and some steps record what
 * they did through guncellemeTablosunaYaz. The order of the blocks matters, because later ALTER
 * statements need functions created earlier, and one function body calls another.
 */
using System;
using System.Windows.Forms;

namespace Norvelia
{
    partial class clsGuncelle
    {

        /// <summary>
        /// Runs every step in one fixed top-to-bottom order, with no early return and no exception
        /// handling of its own. A step whose guard is false is skipped. On a database that is
        /// already up to date, the only steps whose guards cannot skip them are the three procedure
        /// blocks near the end, which run either CREATE or ALTER.
        /// </summary>
        public void fonksiyonGuncelle()
        {

            //Güncelleme tablosu
            if (!tabloVarmi("GUNCELLEMELER"))
            {
                // Every column of the log table is NOT NULL, so each entry needs a date, a
                // description of at most 255 characters and a module name of at most 50. ID comes
                // from IDENTITY(1,1), which starts at 1 and goes up by 1 for each row.
                sqlCalistir("CREATE TABLE [dbo].[GUNCELLEMELER]" +
                "([ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL," +
                            "[TARIH] DATETIME NOT NULL," +
                            "[ACIKLAMA] NVARCHAR (255) NOT NULL," +
                            "[MODUL] NVARCHAR (50) NOT NULL)", false);

                // This first log entry and the warning below run only in the pass that creates the
                // table, so they appear once per database for as long as the table stays in place.
                guncellemeTablosunaYaz("GUNLCELLEMELER TABLOSU YARATILDI", "GUNCELLEME");
                // MessageBox.Show is modal, so the whole update waits here until the user closes
                // the box, and no later step runs before that.
                MessageBox.Show("Eğer Bu Mesajı Okuduysanız El Terminali Sürümünü Mutlaka Güncellemelisiniz...!!!");
            }
            // DepodakiMiktar returns the net quantity of one stock code in one depot up to @tarih.
            // Each STOKHAR row is turned into base units with MIKTAR*PAYDA/PAY, added for GIRIS,
            // subtracted for CIKIS and set to 0 for any other type. Rows flagged by IPTAL or
            // ADSSTOKIPTAL are left out. Example: a GIRIS of 3 in a unit with PAYDA 12 and PAY 1
            // counts +36, and a CIKIS of 10 with PAYDA 1 and PAY 1 counts -10, so the result is
            // 26.
            if (!fonksiyonVarmi("DepodakiMiktar"))
            {
                // The SUM is cast to DECIMAL(10,2) before it is stored in a float, so it keeps two
                // decimals. A stock with no matching rows gives SUM = NULL, which the IF turns
                // into 0. The fixed lower date bound leaves @tarih as the only real limit on the
                // range. @depo is a single nvarchar value, so DEPOKODU IN (@depo) matches exactly
                // that one code and does not split a comma list.
                sqlCalistir("CREATE FUNCTION [dbo].[DepodakiMiktar]\t" +
                                                "(@stokkodu nvarchar(50),\r\n" +
                                                             "@depo nvarchar (50),\r\n" +
                                                             "@tarih datetime)\r\n" +
                                "RETURNS float\r\n" +
                                "AS\r\n" +
                                "BEGIN\r\n" +
                                  "DECLARE @VAL As Float\r\n" +
                                	  
                                  "SELECT @VAL=CAST(SUM(CASE              \r\n" +
                                                        "WHEN (STOKHAR.GIRISCIKISTIPI='GIRIS')   THEN STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\t        \r\n" +
                                                        "WHEN (STOKHAR.GIRISCIKISTIPI='CIKIS')  THEN (-1) * STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n" +
                                                        "ELSE 0\r\n" +
                                                        "END\r\n" +
                                                    ") AS DECIMAL(10,2)) \r\n" +
                                "FROM STOKHAR,BIRIMLER,BARKODLAR,STOK \r\n" +
                                "WHERE \r\n" +
                                "STOK.STOKKODU=@stokkodu AND\r\n" +
                                "STOK.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
                                "BARKODLAR.BIRIMADI=BIRIMLER.BIRIMKODU AND \r\n" +
                                "BARKODLAR.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
                                "BIRIMLER.BIRIMKODU=STOKHAR.BIRIMKODU AND \r\n" +
                                "STOKHAR.TARIH>='01.01.1900' AND STOKHAR.TARIH<=@tarih AND\r\n" +
                                "STOKHAR.DEPOKODU IN (@depo) \r\n" +
                                "AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0)\r\n" +
                                "AND STOK.STOKKODU=BIRIMLER.STOKKODU\r\n" +

                                  "IF @VAL is NULL SET @VAL=0\r\n" +
                                  "RETURN @VAL\r\n" +
                                "END", false);
            }
            // Computes the same signed, unit-converted sum as DepodakiMiktar, but with bounds on
            // both sides: only rows with @ilktarih <= TARIH <= @sontarih count, and both ends are
            // included. The date-based form of DepodakiMiktarBirim set further down calls this
            // function, so this function has to exist before that ALTER runs.
            if (!fonksiyonVarmi("DepodakiMiktarTarihli"))
            {
                // DECIMAL(10,2) holds at most eight digits before the decimal point. A period
                // total beyond 99,999,999.99 in either direction therefore makes the CAST fail
                // with an arithmetic overflow instead of returning a value. The same limit applies
                // to every function here that uses this cast.
                sqlCalistir("CREATE FUNCTION [dbo].[DepodakiMiktarTarihli]\t" +
                            "(@stokkodu nvarchar(50),\r\n" +
                                         "@depo nvarchar (50),\r\n" +
                                         "@ilktarih datetime,@sontarih DATETIME)\r\n" +
                            "RETURNS float\r\n" +
                            "AS\r\n" +
                            "BEGIN\r\n" +
                              "DECLARE @VAL As Float\r\n" +
                              "SELECT @VAL=CAST(SUM(CASE              \r\n" +
                                                    "WHEN (STOKHAR.GIRISCIKISTIPI='GIRIS')   THEN STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\t        \r\n" +
                                                    "WHEN (STOKHAR.GIRISCIKISTIPI='CIKIS')  THEN (-1) * STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n" +
                                                    "ELSE 0\r\n" +
                                                    "END\r\n" +
                                                ") AS DECIMAL(10,2)) \r\n" +
                            "FROM STOKHAR,BIRIMLER,BARKODLAR,STOK \r\n" +
                            "WHERE \r\n" +
                            "STOK.STOKKODU=@stokkodu AND\r\n" +
                            "STOK.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
                            "BARKODLAR.BIRIMADI=BIRIMLER.BIRIMKODU AND \r\n" +
                            "BARKODLAR.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
                            "BIRIMLER.BIRIMKODU=STOKHAR.BIRIMKODU AND \r\n" +
                            "STOKHAR.TARIH>=@ilktarih AND STOKHAR.TARIH<=@sontarih AND\r\n" +
                            "STOKHAR.DEPOKODU IN (@depo) \r\n" +
                            "AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0)\r\n" +
                            "AND STOK.STOKKODU=BIRIMLER.STOKKODU\r\n" +

                              "IF @VAL is NULL SET @VAL=0\r\n" +
                              "RETURN @VAL\r\n" +
                            "END", false);
            }
            // stokFiyati reads a single price. Among the STOK_FIYAT_LISTELERI rows for the stock
            // code, unit and @tipi, ORDER BY ID DESC with TOP(1) picks the row with the highest
            // ID. There is no ISNULL step, so the function returns NULL instead of 0 when no row
            // matches, and callers must handle that.
            if (!fonksiyonVarmi("stokFiyati"))
            {

                // @tipi is a bit, so it separates only two kinds of price row, 0 and 1. Any
                // nonzero value passed in becomes 1 when it is converted to bit.
                sqlCalistir("CREATE FUNCTION [dbo].[stokFiyati] (@stokKodu nvarchar(100),@birim nvarchar(50),@tipi bit)" +
                "RETURNS float\r\n" +
                "AS\r\n" +
                "BEGIN\r\n" +
                    "DECLARE @sonuc AS float\r\n" +
                    "SELECT TOP(1) @sonuc=FIYAT FROM STOK_FIYAT_LISTELERI WHERE STOKKODU=@stokKodu AND BIRIMLER=@birim AND TIPI=@tipi ORDER BY ID DESC\r\n" +
                    "RETURN @sonuc\r\n" +
                "END", false);
            }
            // This first form of DepodakiMiktarBirim filters on the integer STOKHAR.ZAMAN between
            // @ilkZaman and @sonZaman, both ends included as with BETWEEN, instead of on TARIH. It
            // keeps only the BIRIMLER rows of the stock whose SIRANO equals @siraNo, and the total
            // is still expressed in base units through PAYDA/PAY. The body is replaced twice
            // further down: first with a date-based signature, then again with this integer one.
            if (!fonksiyonVarmi("DepodakiMiktarBirim"))
            {

                // The IF @VAL is NULL test sits on the same string line as the WHERE clause. T-SQL
                // ends the SELECT at the IF keyword, so the test still runs as a separate
                // statement and turns an empty result into 0.
                sqlCalistir("CREATE FUNCTION [dbo].[DepodakiMiktarBirim] (@stokkodu nvarchar(50), @depo nvarchar (50), @ilkZaman int,@sonZaman int,@siraNo int)\r\n" +
                    "RETURNS float\r\n" +
                    "AS\r\n" +
                    "BEGIN\r\n" +
                      "DECLARE @VAL As Float\r\n" +
                      "SELECT @VAL=CAST(SUM(\r\n" +
                      "CASE              \r\n" +
	                    "WHEN (STOKHAR.GIRISCIKISTIPI='GIRIS')   THEN STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\t        \r\n" +
                        "WHEN (STOKHAR.GIRISCIKISTIPI='CIKIS')  THEN (-1) * STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n" +
                        "ELSE 0\r\n" +
                      "END\r\n" +
                      ") AS DECIMAL(10,2)) \r\n" +
                    "FROM STOKHAR,BIRIMLER,BARKODLAR,STOK \r\n" +
                    "WHERE STOK.STOKKODU=@stokkodu AND STOK.STOKKODU=STOKHAR.STOKKODU AND BARKODLAR.BIRIMADI=BIRIMLER.BIRIMKODU AND BARKODLAR.STOKKODU=STOKHAR.STOKKODU AND BIRIMLER.BIRIMKODU=STOKHAR.BIRIMKODU AND BIRIMLER.STOKKODU=STOKHAR.STOKKODU AND BIRIMLER.SIRANO=@siraNo AND STOKHAR.ZAMAN BETWEEN @ilkZaman AND @sonZaman AND STOKHAR.DEPOKODU IN (@depo) AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0) IF @VAL is NULL SET @VAL=0 \r\n" +
                    "RETURN @VAL\r\n" +
                    "END", false);
            }
            // stokBirimKoduOku maps a stock code and a unit order number (SIRANO) to that unit's
            // BIRIMKODU. When no BIRIMLER row matches, @VAL stays NULL and the literal 'BIRIM
            // TANIMSIZ' is returned instead, so callers always get text back. If several rows
            // share the stock code and SIRANO, the assigning SELECT leaves one of them in @VAL,
            // and no ordering decides which.
            if (!fonksiyonVarmi("stokBirimKoduOku"))
            {

                // @siraNo is the same SIRANO that DepodakiMiktarBirim filters on, so a caller can
                // pass one order number to both and get a quantity together with the code of the
                // unit it was selected by.
                sqlCalistir("CREATE FUNCTION [dbo].[stokBirimKoduOku] (@stokkodu nvarchar(100),@siraNo int)\r\n" +
                    "RETURNS nvarchar (100)\r\n" +
                    "AS\r\n" +
                    "BEGIN\r\n" +
                      "DECLARE @VAL As nvarchar (100)\r\n" +
                      "SELECT @VAL=BIRIMKODU \r\n" +
                    "FROM BIRIMLER \r\n" +
                    "WHERE STOKKODU=@stokkodu AND SIRANO=@siraNo " +
                    " IF @VAL is NULL SET @VAL='BIRIM TANIMSIZ' \r\n" +
                    "RETURN @VAL\r\n" +
                    "END", false);
            }
            // Sums only CIKIS rows in the date window, both ends included. The CASE therefore
            // always takes its negative branch, and the result is zero or below when quantities
            // are positive. Example: two outgoing rows of 5 and 2 base units give -7. This first
            // body joins BARKODLAR to BIRIMLER on BIRIMADI and has no
            // STOK.STOKKODU=BIRIMLER.STOKKODU condition. The ALTER step in the SIL region replaces
            // it with a body that joins on BIRIMKODU and adds that condition.
            if (!fonksiyonVarmi("DepodakiCikisMiktariTarihli"))
            {
                sqlCalistir("CREATE FUNCTION [dbo].[DepodakiCikisMiktariTarihli]\t" +
            "(@stokkodu nvarchar(50),\r\n" +
                         "@depo nvarchar (50),\r\n" +
                         "@ilktarih datetime,@sontarih DATETIME)\r\n" +
            "RETURNS float\r\n" +
            "AS\r\n" +
            "BEGIN\r\n" +
              "DECLARE @VAL As Float\r\n" +
            	"\r\n" +
            	"\r\n" +
            	"\r\n" +

              "SELECT @VAL=CAST(SUM(CASE              \r\n" +
                                    "WHEN (STOKHAR.GIRISCIKISTIPI='GIRIS')   THEN STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\t        \r\n" +
                                    "WHEN (STOKHAR.GIRISCIKISTIPI='CIKIS')  THEN (-1) * STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n" +
                                    "ELSE 0\r\n" +
                                    "END\r\n" +
                                ") AS DECIMAL(10,2)) \r\n" +
            "FROM STOKHAR,BIRIMLER,BARKODLAR,STOK \r\n" +
            "WHERE \r\n" +
            "STOKHAR.GIRISCIKISTIPI='CIKIS' AND\r\n" +
            "STOK.STOKKODU=@stokkodu AND\r\n" +
            "STOK.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
            "BARKODLAR.BIRIMADI=BIRIMLER.BIRIMADI AND \r\n" +
            "BARKODLAR.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
            "BIRIMLER.BIRIMKODU=STOKHAR.BIRIMKODU AND \r\n" +
            "STOKHAR.TARIH>=@ilktarih AND STOKHAR.TARIH<=@sontarih AND\r\n" +
            "STOKHAR.DEPOKODU IN (@depo) \r\n" +
            "AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0)\r\n" +


              "IF @VAL is NULL SET @VAL=0\r\n" +
              "RETURN @VAL\r\n" +
            "END", false);



            }
            // Mirrors the CIKIS function: only GIRIS rows count, so the CASE always takes its
            // positive branch. Example: an incoming row of 4 in a unit with PAYDA 6 and PAY 1,
            // plus one of 3 with PAYDA 1 and PAY 1, gives 24 + 3 = 27. Like its CIKIS partner,
            // this first body joins on BIRIMADI, and a later ALTER replaces it.
            if (!fonksiyonVarmi("DepodakiGirisMiktariTarihli"))
            {
                sqlCalistir("CREATE FUNCTION [dbo].[DepodakiGirisMiktariTarihli]" +
            "(@stokkodu nvarchar(50),\r\n" +
                         "@depo nvarchar (50),\r\n" +
                         "@ilktarih datetime,@sontarih DATETIME)\r\n" +
            "RETURNS float\r\n" +
            "AS\r\n" +
            "BEGIN\r\n" +
              "DECLARE @VAL As Float\r\n" +
            	"\r\n" +
            	"\r\n" +
            	"\r\n" +

              "SELECT @VAL=CAST(SUM(CASE              \r\n" +
                                    "WHEN (STOKHAR.GIRISCIKISTIPI='GIRIS')   THEN STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\t        \r\n" +
                                    "WHEN (STOKHAR.GIRISCIKISTIPI='CIKIS')  THEN (-1) * STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n" +
                                    "ELSE 0\r\n" +
                                    "END\r\n" +
                                ") AS DECIMAL(10,2)) \r\n" +
            "FROM STOKHAR,BIRIMLER,BARKODLAR,STOK \r\n" +
            "WHERE \r\n" +
            "STOKHAR.GIRISCIKISTIPI='GIRIS' AND\r\n" +
            "STOK.STOKKODU=@stokkodu AND\r\n" +
            "STOK.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
            "BARKODLAR.BIRIMADI=BIRIMLER.BIRIMADI AND \r\n" +
            "BARKODLAR.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
            "BIRIMLER.BIRIMKODU=STOKHAR.BIRIMKODU AND \r\n" +
            "STOKHAR.TARIH>=@ilktarih AND STOKHAR.TARIH<=@sontarih AND\r\n" +
            "STOKHAR.DEPOKODU IN (@depo) \r\n" +
            "AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0)\r\n" +


              "IF @VAL is NULL SET @VAL=0\r\n" +
              "RETURN @VAL\r\n" +
            "END", false);



            }
            // logodakiZaman packs hours, minutes and seconds into one int: hours times 16,777,216
            // (65536*256), minutes times 65,536 and seconds times 256, which leaves the lowest
            // byte at 0. Example: 10, 30, 15 gives 167,772,160 + 1,966,080 + 3,840 = 169,742,080.
            // While each part stays within 0..255, a later time gives a larger int, so packed
            // values can be compared or used with BETWEEN. Hours up to 127 fit in a signed int,
            // and 128 overflows.
            if (!fonksiyonVarmi("logodakiZaman"))
            {

                sqlCalistir("CREATE FUNCTION [dbo].[logodakiZaman](@HH INT,@MM INT,@SS INT) RETURNS INT AS BEGIN DECLARE @TIME INT SELECT @TIME   = (@HH*65536*256+@MM*65536+@SS*256) RETURN(@TIME) END", false);
            }
            // DepodakiGirisMiktariTarihliTutari turns quantity into value: each GIRIS row's base
            // quantity is multiplied by that row's own STOKHAR.FIYAT before the SUM. Example: 10
            // base units at FIYAT 2.5 and 4 at FIYAT 3 give 25 + 12 = 37. A row with a NULL FIYAT
            // produces NULL, and SUM skips it, so that row adds nothing.
            if (!fonksiyonVarmi("DepodakiGirisMiktariTarihliTutari"))
            {
                sqlCalistir("CREATE FUNCTION [dbo].[DepodakiGirisMiktariTarihliTutari]\t" +
                                                     "(@stokkodu nvarchar(50),\r\n" +
                                                              "@depo nvarchar (50),\r\n" +
                                                              "@ilktarih datetime,@sontarih DATETIME)\r\n" +
                                                 "RETURNS float\r\n" +
                                                 "AS\r\n" +
                                                 "BEGIN\r\n" +
                                                   "DECLARE @VAL As Float\r\n" +
                                                 	"\r\n" +
                                                 	"\r\n" +
                                                 	"\r\n" +

                                                   "SELECT @VAL=CAST(SUM((CASE              \r\n" +
                                                                         "WHEN (STOKHAR.GIRISCIKISTIPI='GIRIS')   THEN STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\t        \r\n" +
                                                                         "WHEN (STOKHAR.GIRISCIKISTIPI='CIKIS')  THEN (-1) * STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n" +
                                                                         "ELSE 0\r\n" +
                                                                         "END\r\n" +
                                                                     ")*STOKHAR.FIYAT) AS DECIMAL(10,2)) \r\n" +
                                                 "FROM STOKHAR,BIRIMLER,BARKODLAR,STOK \r\n" +
                                                 "WHERE \r\n" +
                                                 "STOKHAR.GIRISCIKISTIPI='GIRIS' AND\r\n" +
                                                 "STOK.STOKKODU=@stokkodu AND\r\n" +
                                                 "STOK.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
                                                 "BARKODLAR.BIRIMADI=BIRIMLER.BIRIMADI AND \r\n" +
                                                 "BARKODLAR.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
                                                 "BIRIMLER.BIRIMKODU=STOKHAR.BIRIMKODU AND \r\n" +
                                                 "STOKHAR.TARIH>=@ilktarih AND STOKHAR.TARIH<=@sontarih AND\r\n" +
                                                 "STOKHAR.DEPOKODU IN (@depo) \r\n" +
                                                 "AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0)\r\n" +


                                                   "IF @VAL is NULL SET @VAL=0\r\n" +
                                                   "RETURN @VAL\r\n" +
                                                 "END", false);



            }
            // Values CIKIS rows the same way. Because the CASE makes every counted quantity
            // negative, the result is the outgoing value with a minus sign; for example, 5 units
            // at FIYAT 4 give -20.
            if (!fonksiyonVarmi("DepodakiCikisMiktariTarihliTutari"))
            {
                sqlCalistir("CREATE FUNCTION [dbo].[DepodakiCikisMiktariTarihliTutari]\t" +
            "(@stokkodu nvarchar(50),\r\n" +
                         "@depo nvarchar (50),\r\n" +
                         "@ilktarih datetime,@sontarih DATETIME)\r\n" +
            "RETURNS float\r\n" +
            "AS\r\n" +
            "BEGIN\r\n" +
              "DECLARE @VAL As Float\r\n" +
            	"\r\n" +
            	"\r\n" +
            	"\r\n" +

              "SELECT @VAL=CAST(SUM((CASE              \r\n" +
                                    "WHEN (STOKHAR.GIRISCIKISTIPI='GIRIS')   THEN STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\t        \r\n" +
                                    "WHEN (STOKHAR.GIRISCIKISTIPI='CIKIS')  THEN (-1) * STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n" +
                                    "ELSE 0\r\n" +
                                    "END\r\n" +
                                ")*STOKHAR.FIYAT) AS DECIMAL(10,2)) \r\n" +
            "FROM STOKHAR,BIRIMLER,BARKODLAR,STOK \r\n" +
            "WHERE \r\n" +
            "STOKHAR.GIRISCIKISTIPI='CIKIS' AND\r\n" +
            "STOK.STOKKODU=@stokkodu AND\r\n" +
            "STOK.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
            "BARKODLAR.BIRIMADI=BIRIMLER.BIRIMADI AND \r\n" +
            "BARKODLAR.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
            "BIRIMLER.BIRIMKODU=STOKHAR.BIRIMKODU AND \r\n" +
            "STOKHAR.TARIH>=@ilktarih AND STOKHAR.TARIH<=@sontarih AND\r\n" +
            "STOKHAR.DEPOKODU IN (@depo) \r\n" +
            "AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0)\r\n" +


              "IF @VAL is NULL SET @VAL=0\r\n" +
              "RETURN @VAL\r\n" +
            "END", false);



            }
            // DepodakiMiktarZamanli is the ZAMAN-window version of the net quantity with no unit
            // order filter. Every unit row of the stock takes part, converted to base units, for
            // rows whose integer ZAMAN lies between @ilkZaman and @sonZaman, both ends included.
            // Its first body joins BARKODLAR to BIRIMLER on BIRIMADI. The later ALTER changes that
            // join to BIRIMKODU and adds STOK.STOKKODU=BIRIMLER.STOKKODU.
            if (!fonksiyonVarmi("DepodakiMiktarZamanli"))
            {

                sqlCalistir("CREATE FUNCTION [dbo].[DepodakiMiktarZamanli] (@stokkodu nvarchar(50), @depo nvarchar (50), @ilkZaman int,@sonZaman int)\r\n" +
                    "RETURNS float\r\n" +
                    "AS\r\n" +
                    "BEGIN\r\n" +
                      "DECLARE @VAL As Float\r\n" +
                      "SELECT @VAL=CAST(SUM(\r\n" +
                      "CASE              \r\n" +
	                    "WHEN (STOKHAR.GIRISCIKISTIPI='GIRIS')   THEN STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\t        \r\n" +
                        "WHEN (STOKHAR.GIRISCIKISTIPI='CIKIS')  THEN (-1) * STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n" +
                        "ELSE 0\r\n" +
                      "END\r\n" +
                      ") AS DECIMAL(10,2)) \r\n" +
                    "FROM STOKHAR,BIRIMLER,BARKODLAR,STOK \r\n" +
                    "WHERE STOK.STOKKODU=@stokkodu AND STOK.STOKKODU=STOKHAR.STOKKODU AND BARKODLAR.BIRIMADI=BIRIMLER.BIRIMADI AND BARKODLAR.STOKKODU=STOKHAR.STOKKODU AND BIRIMLER.BIRIMKODU=STOKHAR.BIRIMKODU AND STOKHAR.ZAMAN BETWEEN @ilkZaman AND @sonZaman AND STOKHAR.DEPOKODU IN (@depo) AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0) IF @VAL is NULL SET @VAL=0 \r\n" +
                    "RETURN @VAL\r\n" +
                    "END", false);
            }


            #region Versiyon 1.0.14 Alanlar
            //Bu kod satırı  tekrar eklenmesi nedeniyle sorun çıkartıyordu..
            if (!kolonVarmi("SISTEMGUNCELLEME", "SIL"))
            {
                // Adding the SIL column is the first action in the block. Once it has run,
                // kolonVarmi finds the column on every later run, so the whole region is skipped
                // from then on, including any sub-step whose parameter still holds '0'.
                sqlCalistir("ALTER TABLE SISTEMGUNCELLEME ADD SIL NVARCHAR (200) NULL", false);

                // Each sub-step in this region follows the same pattern. It runs when the check of
                // its SISTEMGUNCELLEME parameter against "0" succeeds, rewrites one function, and
                // then sets DEGER to '1' under the same PARAMETREADI. UPDATE changes only existing
                // rows, so if no row with that name exists, the flag is not written.
                if (sistemGuncellemeParametre("DepodakiMiktarBirim", "0"))
                {

                    // Changes DepodakiMiktarBirim's signature to two datetime bounds plus @siraNo
                    // and builds the result from DepodakiMiktarTarihli. The base-unit net quantity
                    // is multiplied by PAY/PAYDA of the unit with that SIRANO, which expresses it
                    // in that unit again. Example: 36 base units for a unit with PAY 1 and PAYDA
                    // 12 give 3. Callers that pass integer ZAMAN bounds do not match this
                    // signature until the later ALTER puts the integer form back.
                    sqlCalistir("ALTER FUNCTION [dbo].[DepodakiMiktarBirim]\t" +
                                                    "(@stokkodu nvarchar(50),\r\n" +
                                                                 "@depo nvarchar (50),\r\n" +
                                                                 "@ilktarih datetime,@sontarih DATETIME,@siraNo int)\r\n" +
                                                    "\r\n" +
                                                    "RETURNS float\r\n" +
                                                    "AS\r\n" +
                                                    "BEGIN\r\n" +
                                                      "DECLARE @VAL As Float\r\n" +
                                                    	"\r\n" +
                                                    "SELECT @VAL=CAST(SUM((dbo.DepodakiMiktarTarihli(@stokkodu,@depo,@ilktarih,@sontarih)*BIRIMLER.PAY/BIRIMLER.PAYDA)) AS DECIMAL(10,2)) \r\n" +
                                                    "FROM BIRIMLER,STOK \r\n" +
                                                    "WHERE \r\n" +
                
                                                    "STOK.STOKKODU=@stokkodu AND\r\n" +
                                                    "STOK.STOKKODU=BIRIMLER.STOKKODU AND BIRIMLER.SIRANO=@siraNo\r\n" +
                                                    "IF @VAL is NULL SET @VAL=0\r\n" +
                                                      "RETURN @VAL\r\n" +
                                                    "END", false);
                    // The '1' written here is one of the two values the later DepodakiMiktarBirim
                    // check accepts. In the same run, the function can therefore be altered again
                    // into its ZAMAN-based form and its parameter moved on to '3'.
                    sqlCalistir("UPDATE SISTEMGUNCELLEME SET DEGER='1' WHERE PARAMETREADI='DepodakiMiktarBirim'", false);

                    // This is the only log entry written inside the SIL region. The later
                    // DepodakiMiktarBirim ALTER writes the same text, so a database that goes
                    // through both in one run gets two identical entries.
                    guncellemeTablosunaYaz("TUM FONKSIYONLAR TUM BIRIM SETLERINE GORE TEKRAR DÜZENLENDİ", "FONKSİYONLAR");
                }

                // The replacement keeps the signature, so existing callers still match it.
                // Compared with the body created above, it joins BARKODLAR.BIRIMADI to
                // BIRIMLER.BIRIMKODU and requires the BIRIMLER rows to belong to the same stock
                // through STOK.STOKKODU=BIRIMLER.STOKKODU. ALTER FUNCTION works only on an
                // existing function, which the CREATE block earlier in this method provides.
                if (sistemGuncellemeParametre("DepodakiCikisMiktariTarihli", "0"))
                {

                    sqlCalistir("ALTER FUNCTION [dbo].[DepodakiCikisMiktariTarihli]\t" +
                                                    "(@stokkodu nvarchar(50),\r\n" +
                                                                 "@depo nvarchar (50),\r\n" +
                                                                 "@ilktarih datetime,@sontarih DATETIME)\r\n" +
                                                "RETURNS float\r\n" +
                                                "AS\r\n" +
                                                "BEGIN\r\n" +
                                                  "DECLARE @VAL As Float\r\n" +
                                                	"\r\n" +
                                                "SELECT @VAL=CAST(SUM(CASE              \r\n" +
                                                        "WHEN (STOKHAR.GIRISCIKISTIPI='GIRIS')   THEN STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\t        \r\n" +
                                                        "WHEN (STOKHAR.GIRISCIKISTIPI='CIKIS')  THEN (-1) * STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n" +
                                                        "ELSE 0\r\n" +
                                                        "END\r\n" +
                                                    ") AS DECIMAL(10,2)) \r\n" +
                                                "FROM STOKHAR,BIRIMLER,BARKODLAR,STOK \r\n" +
                                                "WHERE \r\n" +
                                                "STOKHAR.GIRISCIKISTIPI='CIKIS' AND\r\n" +
                                                "STOK.STOKKODU=@stokkodu AND\r\n" +
                                                "STOK.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
                                                "BARKODLAR.BIRIMADI=BIRIMLER.BIRIMKODU AND \r\n" +
                                                "BARKODLAR.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
                                                "BIRIMLER.BIRIMKODU=STOKHAR.BIRIMKODU AND \r\n" +
                                                "STOKHAR.TARIH>=@ilktarih AND STOKHAR.TARIH<=@sontarih AND\r\n" +
                                                "STOKHAR.DEPOKODU IN (@depo) \r\n" +
                                                "AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0)\r\n" +
                                                "AND STOK.STOKKODU=BIRIMLER.STOKKODU\r\n" +

                                                "IF @VAL is NULL SET @VAL=0\r\n" +
                                                  "RETURN @VAL\r\n" +
                                                "END", false);
                    sqlCalistir("UPDATE SISTEMGUNCELLEME SET DEGER='1' WHERE PARAMETREADI='DepodakiCikisMiktariTarihli'", false);

                }
                // Applies the same join change to the outgoing value function. The product with
                // each row's STOKHAR.FIYAT stays, so the result is still the outgoing value for
                // the window with a minus sign.
                if (sistemGuncellemeParametre("DepodakiCikisMiktariTarihliTutari", "0"))
                {

                    sqlCalistir("ALTER FUNCTION [dbo].[DepodakiCikisMiktariTarihliTutari]\t" +
                                                    "(@stokkodu nvarchar(50),\r\n" +
                                                                 "@depo nvarchar (50),\r\n" +
                                                                 "@ilktarih datetime,@sontarih DATETIME)\r\n" +
                                                "RETURNS float\r\n" +
                                                "AS\r\n" +
                                                "BEGIN\r\n" +
                                                  "DECLARE @VAL As Float\r\n" +
                                                	"\r\n" +
                                                	"\r\n" +
                                                	"\r\n" +

                                                  "SELECT @VAL=CAST(SUM((CASE              \r\n" +
                                                                        "WHEN (STOKHAR.GIRISCIKISTIPI='GIRIS')   THEN STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\t        \r\n" +
                                                                        "WHEN (STOKHAR.GIRISCIKISTIPI='CIKIS')  THEN (-1) * STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n" +
                                                                        "ELSE 0\r\n" +
                                                                        "END\r\n" +
                                                                    ")*STOKHAR.FIYAT) AS DECIMAL(10,2)) \r\n" +
                                                "FROM STOKHAR,BIRIMLER,BARKODLAR,STOK \r\n" +
                                                "WHERE \r\n" +
                                                "STOKHAR.GIRISCIKISTIPI='CIKIS' AND\r\n" +
                                                "STOK.STOKKODU=@stokkodu AND\r\n" +
                                                "STOK.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
                                                "BARKODLAR.BIRIMADI=BIRIMLER.BIRIMKODU AND \r\n" +
                                                "BARKODLAR.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
                                                "BIRIMLER.BIRIMKODU=STOKHAR.BIRIMKODU AND \r\n" +
                                                "STOKHAR.TARIH>=@ilktarih AND STOKHAR.TARIH<=@sontarih AND\r\n" +
                                                "STOKHAR.DEPOKODU IN (@depo) \r\n" +
                                                "AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0)\r\n" +
                                                "AND STOK.STOKKODU=BIRIMLER.STOKKODU\r\n" +

                                                  "IF @VAL is NULL SET @VAL=0\r\n" +
                                                  "RETURN @VAL\r\n" +
                                                "END", false);
                    sqlCalistir("UPDATE SISTEMGUNCELLEME SET DEGER='1' WHERE PARAMETREADI='DepodakiCikisMiktariTarihliTutari'", false);

                }
                // Gives the incoming quantity function the BIRIMKODU join and the stock match of
                // BIRIMLER. The GIRIS filter and the inclusive date window are unchanged.
                if (sistemGuncellemeParametre("DepodakiGirisMiktariTarihli", "0"))
                {

                    sqlCalistir("ALTER FUNCTION [dbo].[DepodakiGirisMiktariTarihli]\t" +
                                                    "(@stokkodu nvarchar(50),\r\n" +
                                                                 "@depo nvarchar (50),\r\n" +
                                                                 "@ilktarih datetime,@sontarih DATETIME)\r\n" +
                                                "RETURNS float\r\n" +
                                                "AS\r\n" +
                                                "BEGIN\r\n" +
                                                  "DECLARE @VAL As Float\r\n" +
                                                	"\r\n" +
                                                	"\r\n" +
                                                	"\r\n" +

                                                  "SELECT @VAL=CAST(SUM(CASE              \r\n" +
                                                                        "WHEN (STOKHAR.GIRISCIKISTIPI='GIRIS')   THEN STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\t        \r\n" +
                                                                        "WHEN (STOKHAR.GIRISCIKISTIPI='CIKIS')  THEN (-1) * STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n" +
                                                                        "ELSE 0\r\n" +
                                                                        "END\r\n" +
                                                                    ") AS DECIMAL(10,2)) \r\n" +
                                                "FROM STOKHAR,BIRIMLER,BARKODLAR,STOK \r\n" +
                                                "WHERE \r\n" +
                                                "STOKHAR.GIRISCIKISTIPI='GIRIS' AND\r\n" +
                                                "STOK.STOKKODU=@stokkodu AND\r\n" +
                                                "STOK.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
                                                "BARKODLAR.BIRIMADI=BIRIMLER.BIRIMKODU AND \r\n" +
                                                "BARKODLAR.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
                                                "BIRIMLER.BIRIMKODU=STOKHAR.BIRIMKODU AND \r\n" +
                                                "STOKHAR.TARIH>=@ilktarih AND STOKHAR.TARIH<=@sontarih AND\r\n" +
                                                "STOKHAR.DEPOKODU IN (@depo) \r\n" +
                                                "AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0)\r\n" +
                                                "AND STOK.STOKKODU=BIRIMLER.STOKKODU\r\n" +
                                                  "IF @VAL is NULL SET @VAL=0\r\n" +
                                                  "RETURN @VAL\r\n" +
                                                "END", false);
                    sqlCalistir("UPDATE SISTEMGUNCELLEME SET DEGER='1' WHERE PARAMETREADI='DepodakiGirisMiktariTarihli'", false);

                }
                // Brings the incoming value function in line with the other functions. Its
                // signature and its weighting by FIYAT are unchanged, so the only difference is
                // which BIRIMLER rows join to each movement.
                if (sistemGuncellemeParametre("DepodakiGirisMiktariTarihliTutari", "0"))
                {

                    sqlCalistir("ALTER FUNCTION [dbo].[DepodakiGirisMiktariTarihliTutari]\t" +
                                                        "(@stokkodu nvarchar(50),\r\n" +
                                                                     "@depo nvarchar (50),\r\n" +
                                                                     "@ilktarih datetime,@sontarih DATETIME)\r\n" +
                                                    "RETURNS float\r\n" +
                                                    "AS\r\n" +
                                                    "BEGIN\r\n" +
                                                      "DECLARE @VAL As Float\r\n" +
                                                    	"\r\n" +
                                                    	"\r\n" +
                                                    	"\r\n" +

                                                      "SELECT @VAL=CAST(SUM((CASE              \r\n" +
                                                                            "WHEN (STOKHAR.GIRISCIKISTIPI='GIRIS')   THEN STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\t        \r\n" +
                                                                            "WHEN (STOKHAR.GIRISCIKISTIPI='CIKIS')  THEN (-1) * STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n" +
                                                                            "ELSE 0\r\n" +
                                                                            "END\r\n" +
                                                                        ")*STOKHAR.FIYAT) AS DECIMAL(10,2)) \r\n" +
                                                    "FROM STOKHAR,BIRIMLER,BARKODLAR,STOK \r\n" +
                                                    "WHERE \r\n" +
                                                    "STOKHAR.GIRISCIKISTIPI='GIRIS' AND\r\n" +
                                                    "STOK.STOKKODU=@stokkodu AND\r\n" +
                                                    "STOK.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
                                                    "BARKODLAR.BIRIMADI=BIRIMLER.BIRIMKODU AND \r\n" +
                                                    "BARKODLAR.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
                                                    "BIRIMLER.BIRIMKODU=STOKHAR.BIRIMKODU AND \r\n" +
                                                    "STOKHAR.TARIH>=@ilktarih AND STOKHAR.TARIH<=@sontarih AND\r\n" +
                                                    "STOKHAR.DEPOKODU IN (@depo) \r\n" +
                                                    "AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0)\r\n" +
                                                    "AND STOK.STOKKODU=BIRIMLER.STOKKODU\r\n" +

                                                      "IF @VAL is NULL SET @VAL=0\r\n" +
                                                      "RETURN @VAL\r\n" +
                                                    "END", false);
                    sqlCalistir("UPDATE SISTEMGUNCELLEME SET DEGER='1' WHERE PARAMETREADI='DepodakiGirisMiktariTarihliTutari'", false);

                }
                // The ALTER text for DepodakiMiktar matches the CREATE text at the top of the
                // method apart from spacing. This step changes behaviour only on a database where
                // the existing function had a different body. The fixed lower date bound and the
                // single @tarih upper bound stay the same.
                if (sistemGuncellemeParametre("DepodakiMiktar", "0"))
                {

                    sqlCalistir("ALTER FUNCTION [dbo].[DepodakiMiktar]\t" +
                                                    "(@stokkodu nvarchar(50),\r\n" +
                                                                 "@depo nvarchar (50),\r\n" +
                                                                 "@tarih datetime)\r\n" +
                                                "RETURNS float\r\n" +
                                                "AS\r\n" +
                                                "BEGIN\r\n" +
                                                  "DECLARE @VAL As Float\r\n" +
                                                	  
                                                  "SELECT @VAL=CAST(SUM(CASE              \r\n" +
                                                                        "WHEN (STOKHAR.GIRISCIKISTIPI='GIRIS')   THEN STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\t        \r\n" +
                                                                        "WHEN (STOKHAR.GIRISCIKISTIPI='CIKIS')  THEN (-1) * STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n" +
                                                                        "ELSE 0\r\n" +
                                                                        "END\r\n" +
                                                                    ") AS DECIMAL(10,2)) \r\n" +
                                                "FROM STOKHAR,BIRIMLER,BARKODLAR,STOK \r\n" +
                                                "WHERE \r\n" +
                                                "STOK.STOKKODU=@stokkodu AND\r\n" +
                                                "STOK.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
                                                "BARKODLAR.BIRIMADI=BIRIMLER.BIRIMKODU AND \r\n" +
                                                "BARKODLAR.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
                                                "BIRIMLER.BIRIMKODU=STOKHAR.BIRIMKODU AND \r\n" +
                                                "STOKHAR.TARIH>='01.01.1900' AND STOKHAR.TARIH<=@tarih AND\r\n" +
                                                "STOKHAR.DEPOKODU IN (@depo) \r\n" +
                                                "AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0)\r\n" +
                                                "AND STOK.STOKKODU=BIRIMLER.STOKKODU\r\n" +

                                                  "IF @VAL is NULL SET @VAL=0\r\n" +
                                                  "RETURN @VAL\r\n" +
                                                "END", false);

                    sqlCalistir("UPDATE SISTEMGUNCELLEME SET DEGER='1' WHERE PARAMETREADI='DepodakiMiktar'", false);

                }

                // This text also matches the CREATE text for DepodakiMiktarTarihli above. The
                // date-based DepodakiMiktarBirim calls this function, so that wrapper inherits
                // these joins.
                if (sistemGuncellemeParametre("DepodakiMiktarTarihli", "0"))
                {

                    sqlCalistir("ALTER FUNCTION [dbo].[DepodakiMiktarTarihli]\t" +
                                                "(@stokkodu nvarchar(50),\r\n" +
                                                             "@depo nvarchar (50),\r\n" +
                                                             "@ilktarih datetime,@sontarih DATETIME)\r\n" +
                                                "RETURNS float\r\n" +
                                                "AS\r\n" +
                                                "BEGIN\r\n" +
                                                  "DECLARE @VAL As Float\r\n" +
                                                	"\r\n" +
                                                	"\r\n" +
                                                	"\r\n" +

                                                  "SELECT @VAL=CAST(SUM(CASE              \r\n" +
                                                                        "WHEN (STOKHAR.GIRISCIKISTIPI='GIRIS')   THEN STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\t        \r\n" +
                                                                        "WHEN (STOKHAR.GIRISCIKISTIPI='CIKIS')  THEN (-1) * STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n" +
                                                                        "ELSE 0\r\n" +
                                                                        "END\r\n" +
                                                                    ") AS DECIMAL(10,2)) \r\n" +
                                                "FROM STOKHAR,BIRIMLER,BARKODLAR,STOK \r\n" +
                                                "WHERE \r\n" +
                                                "STOK.STOKKODU=@stokkodu AND\r\n" +
                                                "STOK.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
                                                "BARKODLAR.BIRIMADI=BIRIMLER.BIRIMKODU AND \r\n" +
                                                "BARKODLAR.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
                                                "BIRIMLER.BIRIMKODU=STOKHAR.BIRIMKODU AND \r\n" +
                                                "STOKHAR.TARIH>=@ilktarih AND STOKHAR.TARIH<=@sontarih AND\r\n" +
                                                "STOKHAR.DEPOKODU IN (@depo) \r\n" +
                                                "AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0)\r\n" +
                                                "AND STOK.STOKKODU=BIRIMLER.STOKKODU\r\n" +

                                                  "IF @VAL is NULL SET @VAL=0\r\n" +
                                                  "RETURN @VAL\r\n" +
                                                "END", false);
                    sqlCalistir("UPDATE SISTEMGUNCELLEME SET DEGER='1' WHERE PARAMETREADI='DepodakiMiktarTarihli'", false);

                }

                // Restates the ZAMAN-window function with BIRIMKODU in the barcode join and the
                // stock match between STOK and BIRIMLER. The four-parameter integer signature that
                // callers use is kept.
                if (sistemGuncellemeParametre("DepodakiMiktarZamanli", "0"))
                {

                    sqlCalistir("ALTER FUNCTION [dbo].[DepodakiMiktarZamanli] (@stokkodu nvarchar(50), @depo nvarchar (50), @ilkZaman int,@sonZaman int)\r\n" +
                        "RETURNS float\r\n" +
                        "AS\r\n" +
                        "BEGIN\r\n" +
                          "DECLARE @VAL As Float\r\n" +
                          "SELECT @VAL=CAST(SUM(\r\n" +
                          "CASE              \r\n" +
	                        "WHEN (STOKHAR.GIRISCIKISTIPI='GIRIS')   THEN STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\t        \r\n" +
                            "WHEN (STOKHAR.GIRISCIKISTIPI='CIKIS')  THEN (-1) * STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n" +
                            "ELSE 0\r\n" +
                          "END\r\n" +
                          ") AS DECIMAL(10,2)) \r\n" +
                        "FROM STOKHAR,BIRIMLER,BARKODLAR,STOK \r\n" +
                        "WHERE STOK.STOKKODU=@stokkodu AND STOK.STOKKODU=STOKHAR.STOKKODU AND BARKODLAR.BIRIMADI=BIRIMLER.BIRIMKODU AND BARKODLAR.STOKKODU=STOKHAR.STOKKODU AND BIRIMLER.BIRIMKODU=STOKHAR.BIRIMKODU AND STOK.STOKKODU=BIRIMLER.STOKKODU AND STOKHAR.ZAMAN BETWEEN @ilkZaman AND @sonZaman AND STOKHAR.DEPOKODU IN (@depo) AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0) IF @VAL is NULL SET @VAL=0 \r\n" +
                        "RETURN @VAL\r\n" +
                        "END", false);
                    sqlCalistir("UPDATE SISTEMGUNCELLEME SET DEGER='1' WHERE PARAMETREADI='DepodakiMiktarZamanli'", false);

                }
                // Unlike the steps around it, this one issues CREATE FUNCTION guarded only by its
                // parameter, with no fonksiyonVarmi check. It needs the parameter to hold "0" only
                // while stokBirimBarkod does not yet exist in the database.
                if (sistemGuncellemeParametre("stokBirimBarkod", "0"))
                {

                    // stokBirimBarkod returns the BARKOD of a stock's unit, matching BIRIMADI
                    // against @birimKodu, or '' when nothing matches. Its argument order is stock
                    // code first, then unit. WITH (NOLOCK) reads without shared locks, so the
                    // result can include uncommitted rows. If several barcodes match, @VAL keeps
                    // one of them.
                    sqlCalistir("CREATE FUNCTION [dbo].[stokBirimBarkod](@stokKodu nvarchar(50),@birimKodu nvarchar(50))\r\n" +
                                        "RETURNS NVARCHAR (50)\r\n" +
                                        "AS\r\n" +
                                        "BEGIN\r\n" +
                                          "DECLARE @VAL As nvarchar(100)\r\n" +

                                         "\r\n" +

                                                 "SELECT @VAL=BARKOD\r\n" +
                                                 "FROM   dbo.BARKODLAR WITH (NOLOCK)\r\n" +
                                                "\r\n" +
                                                 "WHERE  \r\n" +
                                        	"\r\n" +
                                                "BARKODLAR.BIRIMADI=@birimKodu and BARKODLAR.STOKKODU=@stokKodu        \r\n" +
                                                "\r\n" +
                                          "IF @VAL is NULL SET @VAL=''\r\n" +
                                          "RETURN @VAL\r\n" +
                                        "END", false);
                    sqlCalistir("UPDATE SISTEMGUNCELLEME SET DEGER='1' WHERE PARAMETREADI='stokBirimBarkod'", false);

                }

                // ALTER FUNCTION succeeds only if stokBirimPay already exists in the database.
                // Note the argument order: unit code first, then stock code, the reverse of
                // stokBirimBarkod. The value comes back as NVARCHAR, for example '1', and as ''
                // when no unit matches, so callers must convert it before doing arithmetic.
                if (sistemGuncellemeParametre("stokBirimPay", "0"))
                {

                    sqlCalistir("ALTER FUNCTION [dbo].[stokBirimPay](@birimKodu nvarchar(50),@stokKodu nvarchar(100))\r\n" +
                                            "RETURNS NVARCHAR (50)\r\n" +
                                            "AS\r\n" +
                                            "BEGIN\r\n" +
                                              "DECLARE @VAL As nvarchar(100)\r\n" +

                                             "\r\n" +

                                                     "SELECT @VAL=PAY\r\n" +
                                                     "FROM   dbo.BIRIMLER WITH (NOLOCK)\r\n" +
                                                    "\r\n" +
                                                     "WHERE  \r\n" +
                                            	"\r\n" +
                                                     "BIRIMLER.BIRIMKODU=@birimKodu and BIRIMLER.STOKKODU=@stokKodu        \r\n" +
                                                    "\r\n" +
                                              "IF @VAL is NULL SET @VAL=''\r\n" +
                                              "RETURN @VAL\r\n" +
                                            "END\r\n" +
                                            "", false);
                    sqlCalistir("UPDATE SISTEMGUNCELLEME SET DEGER='1' WHERE PARAMETREADI='stokBirimPay'", false);

                }
                // Has the same shape for PAYDA and the same argument order, and it also needs the
                // function to exist already. Together with stokBirimPay, it lets a caller rebuild
                // the PAYDA/PAY ratio used in the quantity functions; for example, '12' and '1'
                // describe a unit worth 12 base units.
                if (sistemGuncellemeParametre("stokBirimPayda", "0"))
                {

                    sqlCalistir("ALTER FUNCTION [dbo].[stokBirimPayda](@birimKodu nvarchar(50),@stokKodu nvarchar(100))\r\n" +
                                            "RETURNS NVARCHAR (50)\r\n" +
                                            "AS\r\n" +
                                            "BEGIN\r\n" +
                                              "DECLARE @VAL As nvarchar(100)\r\n" +

                                             "\r\n" +

                                                     "SELECT @VAL=PAYDA\r\n" +
                                                     "FROM   dbo.BIRIMLER WITH (NOLOCK)\r\n" +
                                                    "\r\n" +
                                                     "WHERE  \r\n" +
                                            	"\r\n" +
                                                     "BIRIMLER.BIRIMKODU=@birimKodu and BIRIMLER.STOKKODU=@stokKodu        \r\n" +
                                                    "\r\n" +
                                              "IF @VAL is NULL SET @VAL=''\r\n" +
                                              "RETURN @VAL\r\n" +
                                            "END\r\n" +
                                            "", false);
                    sqlCalistir("UPDATE SISTEMGUNCELLEME SET DEGER='1' WHERE PARAMETREADI='stokBirimPayda'", false);

                }
            }
            // This block sits outside the SIL region, so only its own parameter guards it. It
            // saves a customer type through clsMusteri.musteriTipiKaydet with "GIDER" for both
            // arguments, marks the parameter '1', and then writes three log entries together.
            if (sistemGuncellemeParametre("MusteriTipiGIDER", "0"))
            {

                clsMusteri.musteriTipiKaydet("GIDER", "GIDER");
                sqlCalistir("UPDATE SISTEMGUNCELLEME SET DEGER='1' WHERE PARAMETREADI='MusteriTipiGIDER'", false);
                guncellemeTablosunaYaz("MUSTERI TİPLERİNE GIDER EKLENDI", "MUSTERI TIPLERI");
                guncellemeTablosunaYaz("VERI TABANI YEDEKLEME EKLENDI", "SİSTEM");
                guncellemeTablosunaYaz("OTOMATIK SÜRÜM GÜNCELLEME EKLENDİ", "SİSTEM");

            }
            #endregion

            #region Versiyon 1.0.18 Alanlar

            //Procedureleri oluşturuyoruz
            if (!procedureVarmi("ORTALAMAVADEHESAPLA"))
            {
                // Average due date for one customer. The cursor walks CARIHAREKETLER in date order
                // twice. The first pass only totals ALACAK and BORC. The second pass keeps a
                // running debit, and only counts 'B' rows once that running debit has passed the
                // total credit, i.e. debits not yet covered by payments. The first such row fixes
                // the start date. Each later counted row adds (days from that start to its VADE)
                // times its amount. The sum is divided by the total debit of all rows, the result
                // is rounded up, and it is added to the start date. Example: credit total 100,
                // debits 100, 100 and 200, so the total debit is 400. The first 100 is covered.
                // The next two rows are counted with 10 and 40 days: (100*10 + 200*40) / 400 =
                // 22.5, which rounds up to 23 days after the first open invoice. The debit total
                // must be nonzero for the division. If no row qualifies, the start date stays at
                // GETDATE(). The cursor is reopened for the second pass, so it is closed and
                // deallocated only at the end.
                sqlCalistir("\r\nCREATE PROCEDURE [dbo].[ORTALAMAVADEHESAPLA](@MUSTERIKODU NVARCHAR(50))\r\nAS\r\nDECLARE @BORC FLOAT\r\nDECLARE @ALACAK FLOAT\r\nDECLARE @BORCTOPLAM FLOAT\r\nDECLARE @ALACAKTOPLAM FLOAT\r\nDECLARE @BORCSATIR FLOAT\r\nDECLARE @chKapanmayanIlkFaturaTarih DATETIME\r\nDECLARE @chSatirToplam FLOAT\r\nDECLARE @chMaxToplam FLOAT\r\nDECLARE @TARIH DATETIME\r\nDECLARE @ID INT\r\nDECLARE @ROW INT\r\nDECLARE @CHVADE INT\r\nDECLARE @CHVADETARIHI DATETIME\r\nDECLARE @HAREKETTURU NVARCHAR(1)\r\nDECLARE @ortVadeGun FLOAT\r\nDECLARE @ilkFaturaID INT\r\n\r\nSET @BORC = 0\r\nSET @ALACAK = 0\r\nSET @BORCTOPLAM = 0\r\nSET @ALACAKTOPLAM = 0\r\nSET @BORCSATIR = 0\r\nSET @chKapanmayanIlkFaturaTarih = GETDATE()\r\nSET @chSatirToplam = 0\r\nSET @chMaxToplam = 0\r\nSET @ID = 0\r\nSET @ROW = 0\r\nSET @CHVADE = 0\r\n\r\nDECLARE ovHesapla CURSOR FOR SELECT ID FROM CARIHAREKETLER WHERE MUSTERIKODU=@MUSTERIKODU ORDER BY TARIH\r\nOPEN ovHesapla\r\nFETCH NEXT FROM ovHesapla INTO @ID\r\nBEGIN\r\nWHILE @@FETCH_STATUS = 0\r\nBEGIN\r\nSET NOCOUNT ON\r\n--KODU BURADA DÖNDÜR\r\nSELECT @ALACAK=ALACAK, @BORC=BORC, @TARIH=TARIH FROM CARIHAREKETLER WHERE ID=@ID\r\nSET @ALACAKTOPLAM = @ALACAKTOPLAM+@ALACAK\r\nSET @BORCTOPLAM = @BORCTOPLAM+@BORC\r\n--PRINT 'ALACAK : | '+CAST(CONVERT(DATE, @TARIH, 20) AS NVARCHAR(11))+' | '+CAST(ISNULL(@ALACAK,0) AS NVARCHAR(25)) \r\n--PRINT 'BORÇ   : | '+CAST(CONVERT(DATE, @TARIH, 20) AS NVARCHAR(11))+' | '+CAST(ISNULL(@BORC,0) AS NVARCHAR(25))\r\n--PRINT '--------------------------------'\r\n\tFETCH NEXT FROM ovHesapla INTO @ID\r\nEND\r\n--PRINT 'ALACAK TOPLAM : ' + CAST(@ALACAKTOPLAM AS NVARCHAR(25))\r\n--PRINT 'BORÇ TOPLAM   : ' + CAST(@BORCTOPLAM AS NVARCHAR(25))\r\nEND\r\nCLOSE ovHesapla\r\nSET @BORC = 0\r\nSET @ALACAK = 0\r\nOPEN ovHesapla\r\nFETCH NEXT FROM ovHesapla INTO @ID\r\nBEGIN\r\nWHILE @@FETCH_STATUS = 0\r\nBEGIN\r\nSET NOCOUNT ON\r\nSELECT @TARIH=TARIH, @BORC=@BORC+BORC, @BORCSATIR=BORC, @CHVADETARIHI=VADE, @HAREKETTURU=HAREKETTURU FROM CARIHAREKETLER WHERE ID=@ID\r\nIF @ALACAKTOPLAM < @BORC AND @BORCSATIR <> 0\r\nBEGIN\r\n\t--BURADA VADELERİ HESAPLAMAYA BAŞLIYORUZ\r\n\tIF @HAREKETTURU = 'B'\r\n\tBEGIN\r\n\t\tIF @ROW = 0 --Eğer ki ilk kapanmayan tarih alınıyorsa\r\n\t\t\tBEGIN\r\n\t\t\tSELECT @chKapanmayanIlkFaturaTarih=TARIH FROM CARIHAREKETLER WHERE ID=@ID\r\n\t\t\tSET @ilkFaturaID = @ID\r\n\t\t\tSET @ROW = 1 --Bir daha buraya girmeyecek\r\n\t\t\tEND\r\n\t\tSET @CHVADE = DATEDIFF(DAY,@chKapanmayanIlkFaturaTarih,@CHVADETARIHI)\r\n\t\tSET @chSatirToplam = @CHVADE * @BORCSATIR\r\n\t\tSET @chMaxToplam = @chMaxToplam + @chSatirToplam\r\n\t\t--SELECT @BORCSATIR AS CH_SATIR, @CHVADE AS VADE_GUNU, @chSatirToplam AS ORT_MAX_VADE_SATIR, @TARIH AS TARIH\r\n\tEND\r\nEND\r\n\tFETCH NEXT FROM ovHesapla INTO @ID\r\nEND\r\n\tSET @ortVadeGun = (@chMaxToplam / @BORCTOPLAM)\r\n\tSELECT DATEADD(DAY,CEILING(@ortVadeGun),@chKapanmayanIlkFaturaTarih) AS ORTALAMAVADE\r\nEND\r\nCLOSE ovHesapla\r\nDEALLOCATE ovHesapla", false);

            }
            #endregion


            #region LOGO PROCEDURE YARATMA

            // LOGOSTOKSAYISIBULESKI returns the on-hand quantity of one stock code in one depot,
            // read from another database on the same server. The database name goes through
            // QUOTENAME, while @FIRMANO and @DONEMNO are pasted into the table names; for example,
            // '001' and '01' give LG_001_ITEMS and LG_001_01_GNTOTST. The firm, depot and stock
            // values reach sp_executesql as parameters, and @DEPO is cast to INT, so the depot
            // code must be numeric text.
            if (!procedureVarmi("LOGOSTOKSAYISIBULESKI"))
            {
                // ONHAND is rounded to a whole number and then cast to DECIMAL(20,5), so 12.6
                // comes back as 13.00000. The result arrives as a result set with one ONHAND
                // column, and no row comes back when the stock has no entry for that depot.
                sqlCalistir(@"
                CREATE PROCEDURE LOGOSTOKSAYISIBULESKI(@SIRKETDB NVARCHAR(50), @FIRMANO NVARCHAR(3), @DONEMNO NVARCHAR(2), @DEPOKODU NVARCHAR(3), @STOKKODU NVARCHAR(50)) 
                AS
                BEGIN
                DECLARE @SQL NVARCHAR(MAX)
                SET @SQL = N'SELECT CAST(ROUND(G.ONHAND, 0) AS DECIMAL(20,5)) AS ONHAND FROM '+QUOTENAME(@SIRKETDB)+N'..dbo.LG_'+@FIRMANO+N'_ITEMS I, '+QUOTENAME(@SIRKETDB)+N'..dbo.L_CAPIWHOUSE C,'+QUOTENAME(@SIRKETDB)+N'..dbo.LG_'+@FIRMANO+N'_'+@DONEMNO+N'_GNTOTST G WHERE G.INVENNO=C.NR AND I.LOGICALREF=G.STOCKREF AND C.FIRMNR=@FIRMA AND C.NR=CAST(@DEPO AS INT) AND I.CODE=@STOK ORDER BY C.NR'
                EXEC sp_executesql @SQL, N'@FIRMA NVARCHAR(3), @DEPO NVARCHAR(3), @STOK NVARCHAR(50)', @FIRMA=@FIRMANO, @DEPO=@DEPOKODU, @STOK=@STOKKODU
                END
                ", false);
            }
            else
            {
                //Her zaman çalıştığı için son düzenleneni attım
                sqlCalistir(@"
                ALTER PROCEDURE LOGOSTOKSAYISIBULESKI(@SIRKETDB NVARCHAR(50), @FIRMANO NVARCHAR(3), @DONEMNO NVARCHAR(2), @DEPOKODU NVARCHAR(3), @STOKKODU NVARCHAR(50)) 
                AS
                BEGIN
                DECLARE @SQL NVARCHAR(MAX)
                SET @SQL = N'SELECT CAST(ROUND(G.ONHAND, 0) AS DECIMAL(20,5)) AS ONHAND FROM '+QUOTENAME(@SIRKETDB)+N'..dbo.LG_'+@FIRMANO+N'_ITEMS I, '+QUOTENAME(@SIRKETDB)+N'..dbo.L_CAPIWHOUSE C,'+QUOTENAME(@SIRKETDB)+N'..dbo.LG_'+@FIRMANO+N'_'+@DONEMNO+N'_GNTOTST G WHERE G.INVENNO=C.NR AND I.LOGICALREF=G.STOCKREF AND C.FIRMNR=@FIRMA AND C.NR=CAST(@DEPO AS INT) AND I.CODE=@STOK ORDER BY C.NR'
                EXEC sp_executesql @SQL, N'@FIRMA NVARCHAR(3), @DEPO NVARCHAR(3), @STOK NVARCHAR(50)', @FIRMA=@FIRMANO, @DEPO=@DEPOKODU, @STOK=@STOKKODU
                END
                ", false);
            }


            // The CREATE and ALTER branches carry the same text, so the procedure body is
            // rewritten on every run, and editing this string is enough to change an existing
            // database. This variant reads the per-period table with the LV_ prefix instead of
            // LG_, for example LV_001_01_GNTOTST.
            if (!procedureVarmi("LOGOSTOKSAYISIBULYENI"))
            {
                // The procedure declares @FIRMANO as NVARCHAR(3) and @DONEMNO as NVARCHAR(2).
                // Longer values are cut to those lengths when they are passed in, which also
                // limits the table names built from them.
                sqlCalistir(@"
                CREATE PROCEDURE LOGOSTOKSAYISIBULYENI(@SIRKETDB NVARCHAR(50), @FIRMANO NVARCHAR(3), @DONEMNO NVARCHAR(2), @DEPOKODU NVARCHAR(3), @STOKKODU NVARCHAR(50)) 
                AS
                BEGIN
                DECLARE @SQL NVARCHAR(MAX)
                SET @SQL = N'SELECT CAST(ROUND(G.ONHAND, 0) AS DECIMAL(20,5)) AS ONHAND FROM '+QUOTENAME(@SIRKETDB)+N'..dbo.LG_'+@FIRMANO+N'_ITEMS I, '+QUOTENAME(@SIRKETDB)+N'..dbo.L_CAPIWHOUSE C,'+QUOTENAME(@SIRKETDB)+N'..dbo.LV_'+@FIRMANO+N'_'+@DONEMNO+N'_GNTOTST G WHERE G.INVENNO=C.NR AND I.LOGICALREF=G.STOCKREF AND C.FIRMNR=@FIRMA AND C.NR=CAST(@DEPO AS INT) AND I.CODE=@STOK ORDER BY C.NR'
                EXEC sp_executesql @SQL, N'@FIRMA NVARCHAR(3), @DEPO NVARCHAR(3), @STOK NVARCHAR(50)', @FIRMA=@FIRMANO, @DEPO=@DEPOKODU, @STOK=@STOKKODU
                END
                ", false);
            }
            else
            {
                //Her zaman çalıştığı için son düzenleneni attım
                sqlCalistir(@"
                ALTER PROCEDURE LOGOSTOKSAYISIBULYENI(@SIRKETDB NVARCHAR(50), @FIRMANO NVARCHAR(3), @DONEMNO NVARCHAR(2), @DEPOKODU NVARCHAR(3), @STOKKODU NVARCHAR(50)) 
                AS
                BEGIN
                DECLARE @SQL NVARCHAR(MAX)
                SET @SQL = N'SELECT CAST(ROUND(G.ONHAND, 0) AS DECIMAL(20,5)) AS ONHAND FROM '+QUOTENAME(@SIRKETDB)+N'..dbo.LG_'+@FIRMANO+N'_ITEMS I, '+QUOTENAME(@SIRKETDB)+N'..dbo.L_CAPIWHOUSE C,'+QUOTENAME(@SIRKETDB)+N'..dbo.LV_'+@FIRMANO+N'_'+@DONEMNO+N'_GNTOTST G WHERE G.INVENNO=C.NR AND I.LOGICALREF=G.STOCKREF AND C.FIRMNR=@FIRMA AND C.NR=CAST(@DEPO AS INT) AND I.CODE=@STOK ORDER BY C.NR'
                EXEC sp_executesql @SQL, N'@FIRMA NVARCHAR(3), @DEPO NVARCHAR(3), @STOK NVARCHAR(50)', @FIRMA=@FIRMANO, @DEPO=@DEPOKODU, @STOK=@STOKKODU
                END
                ", false);
            }

            // The third variant has the same parameters and the same ONHAND output, but it reads
            // the per-period table LG_<firm>_<period>_STINVTOT instead of GNTOTST. The three
            // procedures differ only in that table name.
            if (!procedureVarmi("LOGOSTOKSAYISIBULYENI2"))
            {
                sqlCalistir(@"
                CREATE PROCEDURE LOGOSTOKSAYISIBULYENI2(@SIRKETDB NVARCHAR(50), @FIRMANO NVARCHAR(3), @DONEMNO NVARCHAR(2), @DEPOKODU NVARCHAR(3), @STOKKODU NVARCHAR(50)) 
                AS
                BEGIN
                DECLARE @SQL NVARCHAR(MAX)
                SET @SQL = N'SELECT CAST(ROUND(G.ONHAND, 0) AS DECIMAL(20,5)) AS ONHAND FROM '+QUOTENAME(@SIRKETDB)+N'..dbo.LG_'+@FIRMANO+N'_ITEMS I, '+QUOTENAME(@SIRKETDB)+N'..dbo.L_CAPIWHOUSE C,'+QUOTENAME(@SIRKETDB)+N'..dbo.LG_'+@FIRMANO+N'_'+@DONEMNO+N'_STINVTOT G WHERE G.INVENNO=C.NR AND I.LOGICALREF=G.STOCKREF AND C.FIRMNR=@FIRMA AND C.NR=CAST(@DEPO AS INT) AND I.CODE=@STOK ORDER BY C.NR'
                EXEC sp_executesql @SQL, N'@FIRMA NVARCHAR(3), @DEPO NVARCHAR(3), @STOK NVARCHAR(50)', @FIRMA=@FIRMANO, @DEPO=@DEPOKODU, @STOK=@STOKKODU
                END
                ", false);
            }
            else
            {
                //Her zaman çalıştığı için son düzenleneni attım
                sqlCalistir(@"
                ALTER PROCEDURE LOGOSTOKSAYISIBULYENI2(@SIRKETDB NVARCHAR(50), @FIRMANO NVARCHAR(3), @DONEMNO NVARCHAR(2), @DEPOKODU NVARCHAR(3), @STOKKODU NVARCHAR(50)) 
                AS
                BEGIN
                DECLARE @SQL NVARCHAR(MAX)
                SET @SQL = N'SELECT CAST(ROUND(G.ONHAND, 0) AS DECIMAL(20,5)) AS ONHAND FROM '+QUOTENAME(@SIRKETDB)+N'..dbo.LG_'+@FIRMANO+N'_ITEMS I, '+QUOTENAME(@SIRKETDB)+N'..dbo.L_CAPIWHOUSE C,'+QUOTENAME(@SIRKETDB)+N'..dbo.LG_'+@FIRMANO+N'_'+@DONEMNO+N'_STINVTOT G WHERE G.INVENNO=C.NR AND I.LOGICALREF=G.STOCKREF AND C.FIRMNR=@FIRMA AND C.NR=CAST(@DEPO AS INT) AND I.CODE=@STOK ORDER BY C.NR'
                EXEC sp_executesql @SQL, N'@FIRMA NVARCHAR(3), @DEPO NVARCHAR(3), @STOK NVARCHAR(50)', @FIRMA=@FIRMANO, @DEPO=@DEPOKODU, @STOK=@STOKKODU
                END
                ", false);
            }
            #endregion

            //Burada Depodaki miktar birim üzerinden hesaplanması için fonksiyonu değiştiriyorum
            if (sistemGuncellemeParametre("DepodakiMiktarBirim", "1") || sistemGuncellemeParametre("DepodakiMiktarBirim", "2"))
            {

                // Runs when DepodakiMiktarBirim's parameter reads '1' or '2', including right
                // after the SIL step above has set it to '1'. The body goes back to the
                // ZAMAN-window form with @siraNo, the same as the one created at the top, along
                // with its five-parameter integer signature. Unlike the date-based body, it leaves
                // the total in base units instead of converting it back into the SIRANO unit;
                // SIRANO only decides which unit rows take part.
                sqlCalistir("ALTER FUNCTION [dbo].[DepodakiMiktarBirim] (@stokkodu nvarchar(50), @depo nvarchar (50), @ilkZaman int,@sonZaman int,@siraNo int)\r\n" +
                    "RETURNS float\r\n" +
                    "AS\r\n" +
                    "BEGIN\r\n" +
                      "DECLARE @VAL As Float\r\n" +
                      "SELECT @VAL=CAST(SUM(\r\n" +
                      "CASE              \r\n" +
	                    "WHEN (STOKHAR.GIRISCIKISTIPI='GIRIS')   THEN STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\t        \r\n" +
                        "WHEN (STOKHAR.GIRISCIKISTIPI='CIKIS')  THEN (-1) * STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n" +
                        "ELSE 0\r\n" +
                      "END\r\n" +
                      ") AS DECIMAL(10,2)) \r\n" +
                    "FROM STOKHAR,BIRIMLER,BARKODLAR,STOK \r\n" +
                    "WHERE STOK.STOKKODU=@stokkodu AND STOK.STOKKODU=STOKHAR.STOKKODU AND BARKODLAR.BIRIMADI=BIRIMLER.BIRIMKODU AND BARKODLAR.STOKKODU=STOKHAR.STOKKODU AND BIRIMLER.BIRIMKODU=STOKHAR.BIRIMKODU AND BIRIMLER.STOKKODU=STOKHAR.STOKKODU AND BIRIMLER.SIRANO=@siraNo AND STOKHAR.ZAMAN BETWEEN @ilkZaman AND @sonZaman AND STOKHAR.DEPOKODU IN (@depo) AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0) IF @VAL is NULL SET @VAL=0 \r\n" +
                    "RETURN @VAL\r\n" +
                    "END", false);
                // '3' matches neither value tested above, so this step does not repeat on later
                // runs.
                sqlCalistir("UPDATE SISTEMGUNCELLEME SET DEGER='3' WHERE PARAMETREADI='DepodakiMiktarBirim'", false);

                guncellemeTablosunaYaz("TUM FONKSIYONLAR TUM BIRIM SETLERINE GORE TEKRAR DÜZENLENDİ", "FONKSİYONLAR");
            }



                // fonksiyonAdi and fonksiyon are scratch strings shared by every block below. Each
                // block sets fonksiyon afresh before building its text, so text left from an
                // earlier block never leaks into the next CREATE.
                String fonksiyonAdi="";
                String fonksiyon = "";

                #region "cari A Fonksiyonu"

                // The cariA step runs when reading the parameter gives an empty string. It inserts
                // a 'cariA' row with DEGER '0' before anything else, so the parameter has a row
                // from then on whether or not the function is created in this pass.
                if (sistemGuncellemeParametreOku("cariA", "0") == "")
                {

                    sqlCalistir("INSERT INTO SISTEMGUNCELLEME (PARAMETREADI,DEGER) VALUES ('cariA','0')", false);
                    // A second guard, fonksiyonVarmi, leaves an existing cariA untouched even in
                    // the pass that inserts the parameter row.
                    if (!fonksiyonVarmi("cariA"))
                    {
                        fonksiyonAdi = "cariA"; ;

                        fonksiyon = "";
                        fonksiyon += "CREATE FUNCTION cariA \r\n";
                        fonksiyon += "(\r\n";
                        // Year, month and day are int parameters, yet the body compares them with
                        // ''. T-SQL converts '' to the int 0, so passing 0 means "not given".
                        // Example: a nonzero year, @ay 3 and @gun 0 take the month branch and sum
                        // month 3 of that year.
                        fonksiyon += "@musteriKodu nvarchar(50),@evrakTipi nvarchar (50),@ay int,@yil int,@gun int\r\n";
                        fonksiyon += ")\r\n";
                        fonksiyon += "RETURNS float\r\n";
                        fonksiyon += "AS\r\n";
                        fonksiyon += "BEGIN\r\n";
                        fonksiyon += "DECLARE @sonuc as float\r\n";

                        // The chain covers only four patterns: year, month and day all given; year
                        // and month; year only; or none of them. Any other mix, such as a day with
                        // no month, matches no branch, so @sonuc is never assigned and the
                        // function returns NULL.
                        fonksiyon += "if @yil<>'' and @ay<>'' and @gun<>'' --belli bir gunun satisi alacagi yada tahsilati\r\n";
                        // Each pattern has a query for one customer and a query for all customers.
                        // An empty @musteriKodu drops the MUSTERIKODU filter, so the sum covers
                        // every customer for that EVRAKTIPI. The inner IF ... ELSE forms one
                        // complete statement, which is why the following ELSE IF attaches to the
                        // outer date test.
                        fonksiyon += "if @musteriKodu<>''\r\n";
                        // ISNULL(SUM(ALACAK),0) makes an empty match return 0, and IPTAL=0 leaves
                        // cancelled movements out. The date tests use YEAR, MONTH and DAY of
                        // TARIH, so the time of day has no effect on which rows count.
                        fonksiyon += "SELECT @sonuc = ISNULL(SUM(ALACAK),0) FROM CARIHAREKETLER WHERE MUSTERIKODU=@musteriKodu AND EVRAKTIPI=@evrakTipi AND IPTAL=0 AND YEAR(TARIH)=@yil AND MONTH(TARIH)=@ay AND DAY(TARIH)=@gun\r\n";
                        fonksiyon += "else\r\n";
                        fonksiyon += "SELECT @sonuc = ISNULL(SUM(ALACAK),0) FROM CARIHAREKETLER WHERE EVRAKTIPI=@evrakTipi AND IPTAL=0 AND YEAR(TARIH)=@yil AND MONTH(TARIH)=@ay AND DAY(TARIH)=@gun\r\n";

                        fonksiyon += "else if @yil<>'' and @ay<>'' and @gun='' --belli bir ayin satisi alacagi yada tahsilati\r\n";
                        fonksiyon += "if @musteriKodu<>''\r\n";
                        fonksiyon += "SELECT @sonuc = ISNULL(SUM(ALACAK),0) FROM CARIHAREKETLER WHERE MUSTERIKODU=@musteriKodu AND EVRAKTIPI=@evrakTipi AND IPTAL=0 AND YEAR(TARIH)=@yil AND MONTH(TARIH)=@ay\r\n";
                        fonksiyon += "else\r\n";
                        fonksiyon += "SELECT @sonuc = ISNULL(SUM(ALACAK),0) FROM CARIHAREKETLER WHERE EVRAKTIPI=@evrakTipi AND IPTAL=0 AND YEAR(TARIH)=@yil AND MONTH(TARIH)=@ay\r\n";

                        fonksiyon += "else if @yil<>'' and @ay='' and @gun=''  --belli bir yilin satisi alacagi yada tahsilati\r\n";
                        fonksiyon += "if @musteriKodu<>''\r\n";
                        fonksiyon += "SELECT @sonuc = ISNULL(SUM(ALACAK),0) FROM CARIHAREKETLER WHERE MUSTERIKODU=@musteriKodu AND EVRAKTIPI=@evrakTipi AND IPTAL=0 AND YEAR(TARIH)=@yil\r\n";
                        fonksiyon += "else\r\n";
                        fonksiyon += "SELECT @sonuc = ISNULL(SUM(ALACAK),0) FROM CARIHAREKETLER WHERE EVRAKTIPI=@evrakTipi AND IPTAL=0 AND YEAR(TARIH)=@yil\r\n";

                        fonksiyon += "else if @yil='' and @ay='' and @gun='' --tamaminin satisi alacagi yada tahsilati\r\n";
                        fonksiyon += "if @musteriKodu<>''\r\n";
                        fonksiyon += "SELECT @sonuc = ISNULL(SUM(ALACAK),0) FROM CARIHAREKETLER WHERE MUSTERIKODU=@musteriKodu AND EVRAKTIPI=@evrakTipi AND IPTAL=0\r\n";
                        fonksiyon += "else\r\n";
                        fonksiyon += "SELECT @sonuc = ISNULL(SUM(ALACAK),0) FROM CARIHAREKETLER WHERE EVRAKTIPI=@evrakTipi AND IPTAL=0\r\n";

                        fonksiyon += "RETURN @sonuc\r\n";
                        fonksiyon += "END\r\n";

                        sqlCalistir(fonksiyon, false);
                        // The log text is built from fonksiyonAdi, which is why the name is set
                        // before the CREATE text is built.
                        guncellemeTablosunaYaz(fonksiyonAdi + " Fonksiyonu Eklendi", "fonksiyon");
                    }

                }

                #endregion

                #region "cari B Fonksiyonu"

                // cariB repeats cariA's parameter guard, row insert and branch structure exactly,
                // but sums BORC instead of ALACAK. Given identical arguments, the two functions
                // return the two sides of the same set of movements.
                if (sistemGuncellemeParametreOku("cariB", "0") == "")
                {
                    sqlCalistir("INSERT INTO SISTEMGUNCELLEME (PARAMETREADI,DEGER) VALUES ('cariB','0')", false);
                    if (!fonksiyonVarmi("cariB"))
                    {
                        fonksiyonAdi = "cariB"; ;

                        fonksiyon = "";
                        fonksiyon += "CREATE FUNCTION cariB \r\n";
                        fonksiyon += "(\r\n";
                        fonksiyon += "@musteriKodu nvarchar(50),@evrakTipi nvarchar (50),@ay int,@yil int,@gun int\r\n";
                        fonksiyon += ")\r\n";
                        fonksiyon += "RETURNS float\r\n";
                        fonksiyon += "AS\r\n";
                        fonksiyon += "BEGIN\r\n";
                        fonksiyon += "DECLARE @sonuc as float\r\n";

                        fonksiyon += "if @yil<>'' and @ay<>'' and @gun<>'' --belli bir gunun satisi alacagi yada tahsilati\r\n";
                        fonksiyon += "if @musteriKodu<>''\r\n";
                        fonksiyon += "SELECT @sonuc = ISNULL(SUM(BORC),0) FROM CARIHAREKETLER WHERE MUSTERIKODU=@musteriKodu AND EVRAKTIPI=@evrakTipi AND IPTAL=0 AND YEAR(TARIH)=@yil AND MONTH(TARIH)=@ay AND DAY(TARIH)=@gun\r\n";
                        fonksiyon += "else\r\n";
                        fonksiyon += "SELECT @sonuc = ISNULL(SUM(BORC),0) FROM CARIHAREKETLER WHERE EVRAKTIPI=@evrakTipi AND IPTAL=0 AND YEAR(TARIH)=@yil AND MONTH(TARIH)=@ay AND DAY(TARIH)=@gun\r\n";

                        fonksiyon += "else if @yil<>'' and @ay<>'' and @gun='' --belli bir ayin satisi alacagi yada tahsilati\r\n";
                        fonksiyon += "if @musteriKodu<>''\r\n";
                        fonksiyon += "SELECT @sonuc = ISNULL(SUM(BORC),0) FROM CARIHAREKETLER WHERE MUSTERIKODU=@musteriKodu AND EVRAKTIPI=@evrakTipi AND IPTAL=0 AND YEAR(TARIH)=@yil AND MONTH(TARIH)=@ay\r\n";
                        fonksiyon += "else\r\n";
                        fonksiyon += "SELECT @sonuc = ISNULL(SUM(BORC),0) FROM CARIHAREKETLER WHERE EVRAKTIPI=@evrakTipi AND IPTAL=0 AND YEAR(TARIH)=@yil AND MONTH(TARIH)=@ay\r\n";

                        fonksiyon += "else if @yil<>'' and @ay='' and @gun=''  --belli bir yilin satisi alacagi yada tahsilati\r\n";
                        fonksiyon += "if @musteriKodu<>''\r\n";
                        fonksiyon += "SELECT @sonuc = ISNULL(SUM(BORC),0) FROM CARIHAREKETLER WHERE MUSTERIKODU=@musteriKodu AND EVRAKTIPI=@evrakTipi AND IPTAL=0 AND YEAR(TARIH)=@yil\r\n";
                        fonksiyon += "else\r\n";
                        fonksiyon += "SELECT @sonuc = ISNULL(SUM(BORC),0) FROM CARIHAREKETLER WHERE EVRAKTIPI=@evrakTipi AND IPTAL=0 AND YEAR(TARIH)=@yil\r\n";

                        fonksiyon += "else if @yil='' and @ay='' and @gun='' --tamaminin satisi alacagi yada tahsilati\r\n";
                        fonksiyon += "if @musteriKodu<>''\r\n";
                        fonksiyon += "SELECT @sonuc = ISNULL(SUM(BORC),0) FROM CARIHAREKETLER WHERE MUSTERIKODU=@musteriKodu AND EVRAKTIPI=@evrakTipi AND IPTAL=0\r\n";
                        fonksiyon += "else\r\n";
                        fonksiyon += "SELECT @sonuc = ISNULL(SUM(BORC),0) FROM CARIHAREKETLER WHERE EVRAKTIPI=@evrakTipi AND IPTAL=0\r\n";

                        fonksiyon += "RETURN @sonuc\r\n";
                        fonksiyon += "END\r\n";

                        sqlCalistir(fonksiyon, false);
                        guncellemeTablosunaYaz(fonksiyonAdi + " Fonksiyonu Eklendi", "fonksiyon");
                    }


                }
                #endregion

                #region "adresCikanMiktar ve adresGirenMiktar Fonksiyonlari"

                // adresCikanMiktar and adresGirenMiktar are both created under the single check
                // for adresCikanMiktar, so adresGirenMiktar is attempted only when
                // adresCikanMiktar is absent. The two bodies are identical: whether incoming or
                // outgoing rows are summed depends only on the @girisCikisTipi argument. Neither
                // creation writes a log entry.
                if (!fonksiyonVarmi("adresCikanMiktar"))
                {
                    fonksiyonAdi = "adresCikanMiktar"; ;

                    fonksiyon = "";
                    // Sums ADRESYERLESIM.MIKTAR for one exact combination of address, stock, lot,
                    // unit, depot, branch and movement type, and returns 0 when nothing matches.
                    // The production and placement dates must equal the parameters after those are
                    // converted to smalldatetime, which keeps minutes but not seconds. NOLOCK lets
                    // the read include uncommitted rows.
                    fonksiyon += "CREATE FUNCTION [dbo].[adresCikanMiktar](@adresKodu nvarchar(50),@stokKodu nvarchar(50), @partiNo nvarchar(50),@uretimTarihi smalldatetime,@birimKodu nvarchar(50),@depoKodu int,@subeKodu int,@yerlestirmeTarihi smallDatetime,@girisCikisTipi nvarchar (30))\r\nRETURNS float\r\nAS\r\nBEGIN\r\n  DECLARE @VAL As float\r\n         \r\n         SELECT @VAL=SUM(MIKTAR)  FROM  ADRESYERLESIM WITH (NOLOCK)  WHERE (STOKKODU = @stokKodu AND ADRESKODU=@adresKodu AND PARTINO=@partiNo AND BIRIMKODU=@birimKodu) AND (CAST(URETIMTARIHI AS DATETIME) =Convert(smalldatetime,@uretimTarihi,101) AND YERLESTIRMETARIHI =Convert(smalldatetime,@yerlestirmeTarihi,101)) AND  (SUBEKODU = @subeKodu)   and (GIRISCIKISTIPI=@girisCikisTipi) AND (DEPOKODU=@depokodu) \r\n        \r\n        \r\n  IF @VAL is NULL SET @VAL=0\r\n  RETURN @VAL\r\nEND";

                    sqlCalistir(fonksiyon, false);

                    fonksiyonAdi = "adresGirenMiktar"; ;

                    fonksiyon = "";
                    // adresGirenMiktar is sent as a second statement of its own, because CREATE
                    // FUNCTION has to be the only statement in its batch.
                    fonksiyon += "CREATE FUNCTION [dbo].[adresGirenMiktar](@adresKodu nvarchar(50),@stokKodu nvarchar(50), @partiNo nvarchar(50),@uretimTarihi smalldatetime,@birimKodu nvarchar(50),@depoKodu int,@subeKodu int,@yerlestirmeTarihi smallDatetime,@girisCikisTipi nvarchar (30))\r\nRETURNS float\r\nAS\r\nBEGIN\r\n  DECLARE @VAL As float\r\n         \r\n         SELECT @VAL=SUM(MIKTAR)  FROM  ADRESYERLESIM WITH (NOLOCK)  WHERE (STOKKODU = @stokKodu AND ADRESKODU=@adresKodu AND PARTINO=@partiNo AND BIRIMKODU=@birimKodu) AND (CAST(URETIMTARIHI AS DATETIME) =Convert(smalldatetime,@uretimTarihi,101) AND YERLESTIRMETARIHI =Convert(smalldatetime,@yerlestirmeTarihi,101)) AND  (SUBEKODU = @subeKodu)   and (GIRISCIKISTIPI=@girisCikisTipi) AND (DEPOKODU=@depokodu) \r\n        \r\n        \r\n  IF @VAL is NULL SET @VAL=0\r\n  RETURN @VAL\r\nEND";

                    sqlCalistir(fonksiyon, false);
                }
                #endregion

                #region "adresGirenMiktarSayim Fonksiyonu"

                // adresGirenMiktarSayim uses the same filters minus the placement date, so it
                // totals every placement of that lot at the address whatever its
                // YERLESTIRMETARIHI. Example: placements of 5 and 7 on two different dates count
                // together as 12, while adresGirenMiktar returns 5 or 7 depending on the date
                // passed.
                if (!fonksiyonVarmi("adresGirenMiktarSayim"))
                {
                    fonksiyonAdi = "adresGirenMiktarSayim"; ;

                    fonksiyon = "";
                    fonksiyon += "CREATE FUNCTION [dbo].[adresGirenMiktarSayim](@adresKodu nvarchar(50),@stokKodu nvarchar(50), @partiNo nvarchar(50),@uretimTarihi smalldatetime,@birimKodu nvarchar(50),@depoKodu int,@subeKodu int,@girisCikisTipi nvarchar (30))\r\nRETURNS float\r\nAS\r\nBEGIN\r\n  DECLARE @VAL As float\r\n         \r\n         SELECT @VAL=SUM(MIKTAR)  FROM  ADRESYERLESIM WITH (NOLOCK)  WHERE (STOKKODU = @stokKodu AND ADRESKODU=@adresKodu AND PARTINO=@partiNo AND BIRIMKODU=@birimKodu) AND (CAST(URETIMTARIHI AS DATETIME) =Convert(smalldatetime,@uretimTarihi,101)) AND  (SUBEKODU = @subeKodu)   and (GIRISCIKISTIPI=@girisCikisTipi) AND (DEPOKODU=@depokodu) \r\n        \r\n        \r\n  IF @VAL is NULL SET @VAL=0\r\n  RETURN @VAL\r\nEND";

                    sqlCalistir(fonksiyon, false);
                }
                #endregion


                #region "uretilen miktar fonksiyonu"

                // UretilenMiktar totals the STOKHAR rows of one document that have EVRAKTIPI
                // 'URETIM' and MAMULMU=1 and whose IRSALIYESERI and IRSALIYENO equal the two
                // arguments, converted to base units with PAYDA/PAY. There is no stock code
                // filter, so every stock on the document is added into one number, and a CIKIS row
                // on it would subtract.
                if (!fonksiyonVarmi("UretilenMiktar"))
                {
                    fonksiyonAdi = "UretilenMiktar";

                    fonksiyon = "CREATE FUNCTION [dbo].[UretilenMiktar] (@evrakSeri nvarchar(50),@evrakSira nvarchar (50))\r\n" +
                        "	RETURNS float\r\n" +
                        "	AS\r\n" +
                        "	BEGIN\r\n" +
                        "	  DECLARE @VAL As Float\r\n" +
                        "		  \r\n" +
                        "	  SELECT @VAL=CAST(SUM(CASE              \r\n" +
                        "							WHEN (STOKHAR.GIRISCIKISTIPI='GIRIS')   THEN STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\t        \r\n" +
                        "							WHEN (STOKHAR.GIRISCIKISTIPI='CIKIS')  THEN (-1) * STOKHAR.MIKTAR*BIRIMLER.PAYDA/BIRIMLER.PAY\r\n" +
                        "							ELSE 0\r\n" +
                        "							END\r\n" +
                        "						) AS DECIMAL(10,2)) \r\n" +
                        "	FROM STOKHAR,BIRIMLER,BARKODLAR,STOK \r\n" +
                        "	WHERE \r\n" +
                        "    STOKHAR.EVRAKTIPI='URETIM' AND\r\n" +
                        "    STOKHAR.MAMULMU=1 AND\r\n" +
                        "	STOK.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
                        "	BARKODLAR.BIRIMADI=BIRIMLER.BIRIMKODU AND \r\n" +
                        "	BARKODLAR.STOKKODU=STOKHAR.STOKKODU AND \r\n" +
                        "	BIRIMLER.BIRIMKODU=STOKHAR.BIRIMKODU AND                                \r\n" +
                        "	STOKHAR.IRSALIYESERI=@evrakSeri AND\r\n" +
                        "	STOKHAR.IRSALIYENO=@evrakSira                                  \r\n" +
                        "	AND IPTAL=0 AND (ADSSTOKIPTAL IS NULL OR ADSSTOKIPTAL=0)\r\n" +
                        "\tAND STOK.STOKKODU=BIRIMLER.STOKKODU\r\n" +
                        "\r\n" +
                        "	  \r\n" +
                        "	  IF @VAL is NULL SET @VAL=0\r\n" +
                        "	  RETURN @VAL\r\n" +
                        "END";

                    // Neither this function nor the address functions write a log entry, unlike
                    // cariA and cariB, so GUNCELLEMELER does not record their creation.
                    sqlCalistir(fonksiyon, false);
                }

                #endregion
        }
    }
}
