using System.Diagnostics;
using System.Windows.Forms;
using Norvelia;
using Xunit;

namespace Norvelia.Tests
{
    public class MesajKutusuTests
    {
        // The database update shows MyMessageBox between its blocks; a box that did not close by
        // itself would stop the login.
        [Fact]
        public void BilgiKutusuVerilenSureDolunca_KendiligindenKapanir()
        {
            Stopwatch sure = Stopwatch.StartNew();
            DialogResult sonuc = MyMessageBox.ShowBoxOkCancel("Güncelleme", "Bilgi", 1);
            Assert.Equal(DialogResult.OK, sonuc);
            Assert.InRange(sure.ElapsedMilliseconds, 900, 10000);
        }
    }
}
