namespace Norvelia
{
    static class Yazdir
    {
        /// <summary>
        /// Metnin sağından verilen uzunlukta parça döner; metin kısaysa tamamını döner.
        /// </summary>
        public static string sagdanOku(string metin, int uzunluk)
        {
            if (metin.Length <= uzunluk)
                return metin;
            return metin.Substring(metin.Length - uzunluk);
        }
    }
}
