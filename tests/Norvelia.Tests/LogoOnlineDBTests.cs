/*
 * Checks that LogoOnlineDB.musteriKaydet copies a commercial-system customer card into MUSTERI and
 * updates that copy when called again, while a timer closes message boxes so the calls are not
 * left waiting on them.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace Norvelia.Tests
{
    [Collection("Veritabani")]
    public class LogoOnlineDBTests : IDisposable
    {
        // Closes the message boxes that the update and the customer save pop up.
        private readonly Timer bekci = new Timer { Interval = 100 };

        public LogoOnlineDBTests(VeritabaniSunucusu db)
        {
            bekci.Tick += delegate
            {
                foreach (Form acik in Application.OpenForms)
                    if (acik.GetType().Name.Contains("MessageBox")) { acik.Close(); break; }
            };
            bekci.Start();
            // Login runs after the timer starts, so any box it raises is closed too.
            db.Giris();
        }

        public void Dispose()
        {
            bekci.Dispose();
        }

        // A customer picked from the commercial system is copied into MUSTERI, and picking it
        // again after its card changed updates the copy.
        [Fact]
        public void MusteriKaydet_CariKartiMusteriyeYazar_SonraGunceller()
        {
            string logo = frmGiris.ulasilacakBaglantiSorgusuLogo, sirket = frmGiris.connString;
            VeritabaniSunucusu.Calistir(logo, "INSERT INTO LG_001_PAYPLANS (CODE, ACTIVE) VALUES (@p0, 0)", "LODB30");
            // The card points at the plan by PAYMENTREF and carries ISK5 in SPECODE5; these are
            // expected back as ODEMEPLANI and ISKONTOKODU.
            VeritabaniSunucusu.Calistir(logo, "INSERT INTO LG_001_CLCARD (CODE, DEFINITION_, ACTIVE, SPECODE5, PAYMENTREF) " +
                "SELECT @p0, 'ILK UNVAN', 0, 'ISK5', LOGICALREF FROM LG_001_PAYPLANS WHERE CODE=@p1", "LODB-M1", "LODB30");

            new LogoOnlineDB().musteriKaydet("LODB-M1");
            Assert.Equal("ILK UNVAN", VeritabaniSunucusu.Deger(sirket, "SELECT UNVAN FROM MUSTERI WHERE MUSTERIKODU=@p0", "LODB-M1"));
            Assert.Equal("LODB30", VeritabaniSunucusu.Deger(sirket, "SELECT ODEMEPLANI FROM MUSTERI WHERE MUSTERIKODU=@p0", "LODB-M1"));
            Assert.Equal("ISK5", VeritabaniSunucusu.Deger(sirket, "SELECT ISKONTOKODU FROM MUSTERI WHERE MUSTERIKODU=@p0", "LODB-M1"));

            VeritabaniSunucusu.Calistir(logo, "UPDATE LG_001_CLCARD SET DEFINITION_='YENI UNVAN', ACTIVE=1 WHERE CODE=@p0", "LODB-M1");
            new LogoOnlineDB().musteriKaydet("LODB-M1");
            Assert.Equal("YENI UNVAN", VeritabaniSunucusu.Deger(sirket, "SELECT UNVAN FROM MUSTERI WHERE MUSTERIKODU=@p0", "LODB-M1"));
            // The card's ACTIVE of 1 is expected as AKTIF 0 in MUSTERI.
            Assert.Equal(0, VeritabaniSunucusu.Deger(sirket, "SELECT AKTIF FROM MUSTERI WHERE MUSTERIKODU=@p0", "LODB-M1"));
            // The second save updates the existing row instead of adding another.
            Assert.Equal(1, VeritabaniSunucusu.Deger(sirket, "SELECT COUNT(*) FROM MUSTERI WHERE MUSTERIKODU=@p0", "LODB-M1"));
        }
    }
}
