/*
 * Holds one line item as a plain mutable record: StokKodu, StokAdi, Barkod, BirimKodu, Miktar,
 * Fiyat, Isk1, Isk2 and AraToplam, all as strings. It also holds a list of further EvrakDetay
 * items for nesting. Nothing here validates, parses or computes values.
 */
using System.Collections.Generic;

namespace Norvelia
{
    class EvrakDetay
    {
        /// <summary>
        /// Public field behind Lists, so code can bypass the property and still share the same
        /// reference.
        /// </summary>
        public IList<EvrakDetay> _mlist;

        public EvrakDetay()
        {
            // Starting with an empty list lets callers add children without a null check, unless
            // null is assigned later.
            Lists = new List<EvrakDetay>();
        }

        public IList<EvrakDetay> Lists
        {
            get { return _mlist; }
            // Stores the caller's list reference as is; changes made through either side show up
            // in both.
            set { _mlist = value; }
        }
        string stokkodu;

        public string StokKodu
        {
            get { return stokkodu; }
            set { stokkodu = value; }
        }

        string stokadi;
        public string StokAdi
        {
            get { return stokadi; }
            set { stokadi = value; }
        }

        string barkod;
        public string Barkod
        {
            get { return barkod; }
            set { barkod = value; }
        }

        string birimkod;
        public string BirimKodu
        {
            get { return birimkod; }
            set { birimkod = value; }
        }

        string miktar;
        /// <summary>
        /// Numeric-looking values are kept as text; converting them and choosing a culture are left
        /// to callers.
        /// </summary>
        public string Miktar
        {
            get { return miktar; }
            set { miktar = value; }
        }

        string fiyat;
        public string Fiyat
        {
            get { return fiyat; }
            set { fiyat = value; }
        }

        private string isk1;
        public string Isk1
        {
            get { return isk1; }
            set { isk1 = value; }
        }

        private string isk2;
        public string Isk2
        {
            get { return isk2; }
            set { isk2 = value; }
        }

        string aratoplam;
        /// <summary>
        /// Not derived from Miktar, Fiyat, Isk1 or Isk2, so it can disagree with them.
        /// </summary>
        public string AraToplam
        {
            get { return aratoplam; }
            set { aratoplam = value; }
        }
    }
}
