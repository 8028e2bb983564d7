/*
 * Checks the schema state the login leaves: version 4007, a new STOKHAR2 column, three tables and
 * the DepodakiMiktarTarihli function. The function's dated warehouse total is traced with seeded
 * stock lines. A second update run must then leave the logged tables and the version unchanged.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Norvelia.Tests
{
    /// <summary>The database update at login, from the base schema in sql/.</summary>
    [Collection("Veritabani")]
    public class GuncellemeTests
    {
        private readonly VeritabaniSunucusu db;

        public GuncellemeTests(VeritabaniSunucusu db) { this.db = db; }

        [Fact]
        public void GuncellemeSonSurumuYazarTablolariVeFonksiyonlariKurar()
        {
            db.Giris();
            // The same instance checks columns and tables and later reruns the update.
            var g = new clsGuncelle();
            Assert.Equal("4007", VeritabaniSunucusu.Deger(frmGiris.connStringNorvelia, "SELECT VERSIYON FROM SIRKETLER WHERE SIRKETADI=@p0", "DEMO"));
            Assert.True(g.kolonVarmi("STOKHAR2", "BAGLISIPARISID"));
            // The table name is the failure message, so a failing run names the missing table.
            foreach (string tablo in new[] { "FATURAMASTER2", "SAYIM", "EVRAKBAGLAMA" })
                Assert.True(g.tabloVarmi(tablo), tablo);

            // Stock in warehouse G4: 10 boxes of 12 in, 5 pieces out (inside the dates), 100 in later.
            string sirket = frmGiris.connString;
            VeritabaniSunucusu.Calistir(sirket, "INSERT INTO STOK (STOKKODU) VALUES ('G4STK')");
            // KOLI holds 12 pieces, so the 10 boxes below count as 120.
            VeritabaniSunucusu.Calistir(sirket, "INSERT INTO BIRIMLER (STOKKODU,BIRIMKODU,PAY,PAYDA,SIRANO) VALUES ('G4STK','ADET',1,1,1),('G4STK','KOLI',1,12,2)");
            VeritabaniSunucusu.Calistir(sirket, "INSERT INTO BARKODLAR (STOKKODU,BIRIMADI,BARKOD) VALUES ('G4STK','ADET','G4B1'),('G4STK','KOLI','G4B2')");
            string har = "INSERT INTO STOKHAR (STOKKODU,BIRIMKODU,MIKTAR,GIRISCIKISTIPI,DEPOKODU,TARIH,IPTAL) VALUES ('G4STK',@p0,@p1,@p2,'G4',@p3,0)";
            VeritabaniSunucusu.Calistir(sirket, har, "KOLI", 10, "GIRIS", new DateTime(2026, 3, 1));
            VeritabaniSunucusu.Calistir(sirket, har, "ADET", 5, "CIKIS", new DateTime(2026, 3, 2));
            // 1 April is after the range end, so these 100 are left out; 1 March, the range start,
            // is counted.
            VeritabaniSunucusu.Calistir(sirket, har, "ADET", 100, "GIRIS", new DateTime(2026, 4, 1));
            // Each line is counted once per barcode of its unit (one here): 120 - 5.
            Assert.Equal(115.0, Convert.ToDouble(VeritabaniSunucusu.Deger(sirket,
                "SELECT dbo.DepodakiMiktarTarihli('G4STK','G4',@p0,@p1)", new DateTime(2026, 3, 1), new DateTime(2026, 3, 31))));

            // A second run reads VERSIYON 4007 and skips every block.
            object kayit = VeritabaniSunucusu.Deger(sirket, "SELECT COUNT(*) FROM KAYITLAR");
            // Row counts taken before the rerun; equal counts after it show that no block wrote
            // anything.
            object guncelleme = VeritabaniSunucusu.Deger(sirket, "SELECT COUNT(*) FROM GUNCELLEMELER");
            g.veritabaniGuncelle();
            Assert.Equal(kayit, VeritabaniSunucusu.Deger(sirket, "SELECT COUNT(*) FROM KAYITLAR"));
            Assert.Equal(guncelleme, VeritabaniSunucusu.Deger(sirket, "SELECT COUNT(*) FROM GUNCELLEMELER"));
            Assert.Equal("4007", VeritabaniSunucusu.Deger(frmGiris.connStringNorvelia, "SELECT VERSIYON FROM SIRKETLER WHERE SIRKETADI=@p0", "DEMO"));
        }
    }
}
