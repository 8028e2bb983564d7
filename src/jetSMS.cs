/*
 * Sends one SMS by posting the user name, password, sender, number and text as form fields to the
 * address in the settings' SmsAdresi. Any exception is written to the log with the number, and the
 * caller gets neither a result nor an error back.
 */
using System;
using System.Collections.Specialized;
using System.Net;

namespace Norvelia
{
    /// <summary>
    /// SMS gönderimi: mesajı ayarlardaki SMS sağlayıcısı adresine (SmsAdresi) form olarak gönderir.
    /// </summary>
    class jetSMS
    {
        public static void smsGonder(string kullaniciAdi, string sifre, string gonderen, string gsm, string mesaj)
        {
            try
            {
                using (WebClient istemci = new WebClient())
                {
                    NameValueCollection degerler = new NameValueCollection();
                    degerler.Add("kullaniciAdi", kullaniciAdi);
                    degerler.Add("sifre", sifre);
                    degerler.Add("gonderen", gonderen);
                    degerler.Add("gsm", gsm);
                    degerler.Add("mesaj", mesaj);
                    // UploadValues sends a POST with an application/x-www-form-urlencoded body and
                    // waits for the reply, which is then discarded.
                    istemci.UploadValues(Properties.Settings.Default.SmsAdresi, degerler);
                }
            }
            catch (Exception hata)
            {
                clsDiger.kayitKaydet("SMS gönderilemedi : " + hata.Message + " : " + gsm, "jetSMS.smsGonder");
            }
        }
    }
}
