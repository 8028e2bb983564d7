namespace Norvelia
{
    /// <summary>
    /// Evrak tipleri ve hareket türleri; kayıtlara ToString() ile yazılır.
    /// </summary>
    public class clsNorveliaEnum
    {
        public enum EvrakTipleri { FATURA, IRSALIYE, SIPARIS, DEPOTRANSFER, TAHSILAT }
        public enum AlisSatisTipileri { ALIS, SATIS }
        public enum cariHareketTuru { A, B }
    }
}
