// Stand-in for the mail server that clsDiger.mail sends to (SMTP, Settings EpostaSunucusu and
// EpostaPortu) and for the SMS provider that jetSMS.smsGonder posts to (HTTP, Settings SmsAdresi).
// Usage: dotnet PostaSms.dll --smtp N --http M --out DIR
// Listens on 127.0.0.1 only, prints "listening" when ready, and records each mail as
// DIR/mail-<n>.txt (envelope, headers, body decoded from base64/quoted-printable) and each SMS as
// DIR/sms-<n>.txt (the form's fields as name=value lines, or the raw body if it is not a form).
// Nothing is sent on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

static class PostaSms
{
    static string klasor;
    static int sayac;

    static void Main(string[] args)
    {
        var secenek = new Dictionary<string, string>();
        for (int i = 0; i + 1 < args.Length; i += 2)
            secenek[args[i]] = args[i + 1];
        klasor = secenek.GetValueOrDefault("--out", ".");
        Directory.CreateDirectory(klasor);
        var smtp = new TcpListener(IPAddress.Loopback, int.Parse(secenek.GetValueOrDefault("--smtp", "2525")));
        smtp.Start();
        var http = new HttpListener();
        http.Prefixes.Add("http://127.0.0.1:" + secenek.GetValueOrDefault("--http", "2526") + "/");
        http.Start();
        new Thread(() => { while (true) { var c = smtp.AcceptTcpClient(); Task.Run(() => Smtp(c)); } }) { IsBackground = true }.Start();
        Console.WriteLine("listening");
        while (true)
        {
            var baglam = http.GetContext();
            Task.Run(() => Sms(baglam));
        }
    }

    static void Kaydet(string tur, string metin)
    {
        File.WriteAllText(Path.Combine(klasor, tur + "-" + Interlocked.Increment(ref sayac) + ".txt"), metin);
    }

    static void Sms(HttpListenerContext baglam)
    {
        string govde;
        using (var okuyucu = new StreamReader(baglam.Request.InputStream, Encoding.UTF8))
            govde = okuyucu.ReadToEnd();
        string metin = govde;
        if ((baglam.Request.ContentType ?? "").StartsWith("application/x-www-form-urlencoded"))
        {
            var satirlar = new StringBuilder();
            foreach (string alan in govde.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] p = alan.Split('=', 2);
                satirlar.Append(WebUtility.UrlDecode(p[0]) + "=" + WebUtility.UrlDecode(p.Length > 1 ? p[1] : "") + "\n");
            }
            metin = satirlar.ToString();
        }
        Kaydet("sms", baglam.Request.HttpMethod + " " + baglam.Request.Url.PathAndQuery + "\n" + metin);
        // The SMS side always replies with status 200 and the body OK, whatever the request held,
        // so a caller never gets a rejection from it.
        byte[] cevap = Encoding.UTF8.GetBytes("OK");
        baglam.Response.OutputStream.Write(cevap, 0, cevap.Length);
        baglam.Response.Close();
    }

    static void Smtp(TcpClient istemci)
    {
        using (istemci)
        using (var akis = istemci.GetStream())
        using (var okuyucu = new StreamReader(akis, Encoding.Latin1))
        using (var yazici = new StreamWriter(akis, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
        {
            yazici.WriteLine("220 127.0.0.1 PostaSms");
            var zarf = new StringBuilder();
            string satir;
            while ((satir = okuyucu.ReadLine()) != null)
            {
                string komut = satir.ToUpperInvariant();
                // EHLO offers only 8BITMIME, and AUTH and STARTTLS are never announced, which a
                // real mail server can offer at this step.
                if (komut.StartsWith("EHLO"))
                    yazici.WriteLine("250-127.0.0.1\r\n250 8BITMIME");
                else if (komut.StartsWith("MAIL FROM") || komut.StartsWith("RCPT TO"))
                {
                    // Any sender or recipient is accepted with 250 and only written into the
                    // envelope, with no check of the address and no relaying.
                    zarf.Append(satir + "\n");
                    yazici.WriteLine("250 OK");
                }
                else if (komut.StartsWith("DATA"))
                {
                    yazici.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                    var ileti = new StringBuilder();
                    while ((satir = okuyucu.ReadLine()) != null && satir != ".")
                        ileti.Append((satir.StartsWith("..") ? satir.Substring(1) : satir) + "\n");
                    Kaydet("mail", zarf + Coz(ileti.ToString()));
                    zarf.Clear();
                    yazici.WriteLine("250 OK");
                }
                else if (komut.StartsWith("QUIT"))
                {
                    yazici.WriteLine("221 Bye");
                    return;
                }
                else
                    yazici.WriteLine("250 OK"); // HELO, RSET, NOOP
            }
        }
    }

    // Decodes the headers' encoded words and the body's transfer encoding (UTF-8 text assumed).
    static string Coz(string ileti)
    {
        int ayrim = ileti.IndexOf("\n\n");
        string basliklar = ayrim < 0 ? ileti : ileti.Substring(0, ayrim + 1);
        string govde = ayrim < 0 ? "" : ileti.Substring(ayrim + 2);
        basliklar = Regex.Replace(basliklar, @"\n[ \t]+", " ");
        basliklar = Regex.Replace(basliklar, @"=\?([^?]+)\?([BbQq])\?([^?]*)\?=", m =>
            Encoding.GetEncoding(m.Groups[1].Value).GetString(m.Groups[2].Value.ToUpperInvariant() == "B"
                ? Convert.FromBase64String(m.Groups[3].Value) : QpBaytlar(m.Groups[3].Value.Replace('_', ' '))));
        var karakterSeti = Regex.Match(basliklar, @"charset=""?([^"";\s]+)", RegexOptions.IgnoreCase);
        var kodlama = karakterSeti.Success ? Encoding.GetEncoding(karakterSeti.Groups[1].Value) : Encoding.UTF8;
        var aktarim = Regex.Match(basliklar, @"Content-Transfer-Encoding:\s*(\S+)", RegexOptions.IgnoreCase).Groups[1].Value.ToLowerInvariant();
        if (aktarim == "base64")
            govde = kodlama.GetString(Convert.FromBase64String(govde.Replace("\n", "")));
        else if (aktarim == "quoted-printable")
            govde = kodlama.GetString(QpBaytlar(Regex.Replace(govde, "=\n", "")));
        else
            govde = kodlama.GetString(Encoding.Latin1.GetBytes(govde));
        return basliklar + "\n" + govde;
    }

    static byte[] QpBaytlar(string metin)
    {
        var baytlar = new List<byte>();
        for (int i = 0; i < metin.Length; i++)
        {
            if (metin[i] == '=' && i + 2 < metin.Length && Uri.IsHexDigit(metin[i + 1]) && Uri.IsHexDigit(metin[i + 2]))
            {
                baytlar.Add(Convert.ToByte(metin.Substring(i + 1, 2), 16));
                i += 2;
            }
            else
                baytlar.Add((byte)metin[i]);
        }
        return baytlar.ToArray();
    }
}
