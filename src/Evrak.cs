/*
 * Holds one shared set of text and number values, kept in private static fields and read or
 * written through static properties that only store and return them. Because nothing is per
 * instance, a value written anywhere stays visible to every later reader in the process until
 * something overwrites it. No property checks, converts or derives anything.
 */
namespace Norvelia
{
    /// <summary>
    /// The class has no instance members, so creating an instance gives no separate copy of the
    /// values.
    /// </summary>
    class Evrak
    {
        /// <summary>
        /// String fields start as null until assigned, so readers may get null for any value not
        /// yet set.
        /// </summary>
        private static string mustkod;
        private static string mustunvan;
        private static string mustadres;
        private static string mustil;
        private static string mustilce;
        private static string mustvd;
        private static string mustvno;
        private static string mustsip_tarih;
        private static string mustsip_turno;
        private static string mustrep;
        /// <summary>
        /// The two balances are kept as strings, so no arithmetic or number formatting is applied
        /// to them here.
        /// </summary>
        private static string mustonceki_bakiye;
        private static string mustsonraki__bakiye;
        /// <summary>
        /// Double fields start at 0 until assigned.
        /// </summary>
        private static double mustbrut_toplam;
        private static double mustiskonto_toplami;
        private static double mustara_toplam;
        private static double mustkdv_toplam;
        private static double mustgenel_toplam;
        private static string mustsadece_chk;

        public static string MusteriKodu
        {
            get { return mustkod; }
            set { mustkod = value; }
        }

        public static string Unvan
        {
            get { return mustunvan; }
            set { mustunvan = value; }
        }

        public static string Adres
        {
            get { return mustadres; }
            set { mustadres = value; }
        }

        public static string Il
        {
            get { return mustil; }
            set { mustil = value; }
        }

        public static string Ilce
        {
            get { return mustilce; }
            set { mustilce = value; }
        }

        public static string VD
        {
            get { return mustvd; }
            set { mustvd = value; }
        }

        public static string VNo
        {
            get { return mustvno; }
            set { mustvno = value; }
        }

        public static string Tarih
        {
            get { return mustsip_tarih; }
            set { mustsip_tarih = value; }
        }

        public static string FisNo
        {
            get { return mustsip_turno; }
            set { mustsip_turno = value; }
        }

        public static string Hazirlayan
        {
            get { return mustrep; }
            set { mustrep = value; }
        }

        public static string OncekiBakiye
        {
            get { return mustonceki_bakiye; }
            set { mustonceki_bakiye = value; }
        }

        public static string SonrakiBakiye
        {
            get { return mustsonraki__bakiye; }
            set { mustsonraki__bakiye = value; }
        }

        public static double BrutToplam
        {
            get { return mustbrut_toplam; }
            set { mustbrut_toplam = value; }
        }

        public static double IskontoToplami
        {
            get { return mustiskonto_toplami; }
            set { mustiskonto_toplami = value; }
        }

        /// <summary>
        /// AraToplam is not computed from BrutToplam and IskontoToplami; each setter stores its
        /// value alone, so the caller keeps the totals consistent.
        /// </summary>
        public static double AraToplam
        {
            get { return mustara_toplam; }
            set { mustara_toplam = value; }
        }

        public static double KDVToplam
        {
            get { return mustkdv_toplam; }
            set { mustkdv_toplam = value; }
        }

        /// <summary>
        /// Setting KDVToplam afterwards does not change GenelToplam; it keeps whatever value was
        /// last assigned.
        /// </summary>
        public static double GenelToplam
        {
            get { return mustgenel_toplam; }
            set { mustgenel_toplam = value; }
        }

        /// <summary>
        /// The value is stored in mustsadece_chk and returned unchanged.
        /// </summary>
        public static string ToplamAdetYazisi
        {
            get { return mustsadece_chk; }
            set { mustsadece_chk = value; }
        }
    }
}
