/*
 * Provides the login-side services. It tests whether SQL Server can be reached, checks user names
 * and passwords against KULLANICILAR, reads per-user settings and permission columns, and keeps
 * remembered-login rows in KULLANICIHATIRLA. It also loads the current salesperson's PLASIYERLER
 * row into the static PlasiyerBilgileri fields, and reads and writes license values under
 * HKEY_LOCAL_MACHINE\SOFTWARE\Norvelia. Most database methods open one of two shared connection
 * fields and close it on both the success and error paths, so such calls must not nest on the same
 * field. A successful kullaniciGirisKontrol stores the name and compared password, which
 * kullaniciGirisKontrol2, the two properties and yetkiOku later read.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security.Cryptography;
using DevExpress.XtraEditors;
using System.Data;

namespace Norvelia
{
    /// <summary>
    /// The stored login lives on one instance, so kullaniciGirisKontrol2 and yetkiOku give
    /// meaningful results only on the same object that ran kullaniciGirisKontrol.
    /// </summary>
    class clsLogin
    {
        /// <summary>
        /// Connection on frmGiris.connString used by baglantiVarmi, dovizKuru and kullaniciVarmi.
        /// SqlConnection.Open throws on a connection that is already open, so none of them may be
        /// called while another holds this field open.
        /// </summary>
        private SqlConnection connCls = new SqlConnection(frmGiris.connString);
        /// <summary>
        /// Connection on frmGiris.connStringNorvelia shared by the remembered-login, permission and
        /// user-table methods; the same no-nesting rule applies as for connCls.
        /// </summary>
        private SqlConnection connClsNorvelia = new SqlConnection(frmGiris.connStringNorvelia);

        /// <summary>
        /// Both fields stay empty strings until kullaniciGirisKontrol succeeds. psifre then holds
        /// the password exactly as it was compared, either plain or passed through
        /// clsDiger.Sifrele.
        /// </summary>
        private string pkullanici = "";
        private string psifre = "";

        /// <summary>
        /// The wininet call reports whether the system sees a connection; IsConnectedToInternet
        /// discards the flags written to Description.
        /// </summary>
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int Description, int ReservedValue);
        #region public string kullaiciAdi { get; }
        public string kullaiciAdi { get { return this.pkullanici; } }
        #endregion

        #region public string kullaiciSifre { get; }
        public string kullaiciSifre { get { return this.psifre; } }
        #endregion

        #region public bool baglantiVarmi()
        /// <summary>
        /// Returns true only if connCls opens. It closes again at once, so this probes reachability
        /// without running a query.
        /// </summary>
        public bool baglantiVarmi()
        {
            bool sonuc = false;
            try
            {
                connCls.Open();
                sonuc = true;
                connCls.Close();
            }
            catch
            {
                // Close is a no-op on a connection that never opened, so the catch path cannot
                // throw here.
                connCls.Close();
                sonuc = false;
            }
            return sonuc;
        }
		#endregion
		/// <summary>
		/// Returns true when the registry value MbtE can be read, and false when reading fails. A
		/// missing value also gives false, because GetValue returns null and ToString then throws
		/// into the catch. The text read into lisansKey is not used.
		/// </summary>
		public bool demoBittiMi()
		{
			bool sonuc = true;
			string lisansKey = "";

			try
			{

				// CreateSubKey opens the key for writing and creates it if absent, so this needs
				// write access to HKEY_LOCAL_MACHINE; without it the call throws and the catch
				// runs.
				lisansKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE").CreateSubKey("Norvelia").GetValue("MbtE").ToString();
				sonuc = true;
			}
			catch
			{
				sonuc = false;
			}

			return sonuc;
		}
		#region public bool lisansGecerlimi()
		public bool lisansGecerlimi()
		{
			return true;
		}

		#endregion

		/// <summary>
		/// Hashes text with MD5 and returns 32 lowercase hexadecimal characters, two for each byte
		/// of the 16-byte digest.
		/// </summary>
		public string MD5Cevir(string text)
		{
			System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
			// Encoding.Default depends on the platform (the ANSI code page on .NET Framework), so
			// non-ASCII input may hash differently from machine to machine; MD5eDonustur_Eski uses
			// UTF-8 instead.
			byte[] textBytes = System.Text.Encoding.Default.GetBytes(text);
			byte[] hash = md5.ComputeHash(textBytes);

			string sonuc = "";
			foreach (byte a in hash)
			{
				// The x2 format pads each byte to two digits, for example byte 10 becomes 0a,
				// which keeps the output at a fixed length.
				sonuc += string.Format("{0:x2}", a);
			}

			return sonuc;
		}

		/// <summary>
		/// Joins the MAC address, the literal MBT, the CPU serial and the literal 00 in that order,
		/// then hashes the result with MD5Cevir. Changing the order, the literals or the encoding
		/// changes every key produced.
		/// </summary>
		public string lisansKeyOlustur(string macAdres,string cpuSerial)
		{
			string lisansKey = "";

			lisansKey = macAdres + "MBT" + cpuSerial+"00";
			lisansKey = MD5Cevir(lisansKey); 

			return lisansKey;
		}

		/// <summary>
		/// Hashes the MAC address alone, so for the same machine the result differs from
		/// lisansKeyOlustur.
		/// </summary>
		public string demoKeyOlustur(string macAdres)
		{
			string lisansKey = "";

			lisansKey = MD5Cevir(macAdres); 
			return lisansKey;
		}

		/// <summary>
		/// Returns the text of the registry value MbtD, which lisansYaz sets to 1 and demoYaz sets
		/// to 0. When the value is missing or unreadable, the initial 0 is returned.
		/// </summary>
		public string demoMu()
		{
			string sonuc = "0";
			try
			{
				sonuc = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE").CreateSubKey("Norvelia").GetValue("MbtD").ToString();
			}
			catch
			{ }

			return sonuc;
		}

		/// <summary>
		/// Stores the key in Mbt, sets MbtD to 1 and writes the current time through tarihFormatla
		/// into MbtT, then reports the outcome in a message box. The three writes are separate, so
		/// a failure after the first leaves the earlier values in place.
		/// </summary>
		public void lisansYaz(string lisansKey)
		{
			try
			{

				Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE").CreateSubKey("Norvelia").SetValue("Mbt",lisansKey );
				Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE").CreateSubKey("Norvelia").SetValue("MbtD","1");
				Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE").CreateSubKey("Norvelia").SetValue("MbtT", tarihFormatla(System.DateTime.Now));
				MessageBox.Show("İşlem Tamamlandı.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch
			{
				MessageBox.Show("Hata Oluştu Tekrar Deneyin.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}
		/// <summary>
		/// Makes the same three writes as lisansYaz, except that MbtD is set to 0, which is what
		/// demoMu then returns.
		/// </summary>
		public void demoYaz(string lisansKey)
		{
			try
			{

				Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE").CreateSubKey("Norvelia").SetValue("Mbt",lisansKey);
				Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE").CreateSubKey("Norvelia").SetValue("MbtD","0");
				Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE").CreateSubKey("Norvelia").SetValue("MbtT", tarihFormatla(DateTime.Now));
				MessageBox.Show("İşlem Tamamlandı.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch
			{
				MessageBox.Show("Hata Oluştu Tekrar Deneyin.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}

		/// <summary>
		/// The try branch writes the month, a hyphen, then the year and day with no separator and
		/// no zero padding. For example, month 4, day 9 and a four-digit year Y give 4-Y9.
		/// </summary>
		public string tarihFormatla(DateTime zaman)
		{
			string sonuc = "";
			try
			{
				sonuc = zaman.Month.ToString() + "-" + zaman.Year.ToString() + zaman.Day.ToString();
			}
			catch
			{
				// The catch branch uses a different layout: year, month and day with no hyphen.
				zaman = DateTime.Now;
				sonuc = zaman.Year.ToString() + zaman.Month.ToString() + zaman.Day.ToString();
			}

			return sonuc;
		}

		/// <summary>
		/// Returns the stored Mbt key, or ? when it is missing or unreadable; an MD5Cevir key never
		/// contains ?.
		/// </summary>
		public string lisansOku()
		{
			string lisansKey = "";
			try
			{
				lisansKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE").CreateSubKey("Norvelia").GetValue("Mbt").ToString();
			}
			catch
			{
				lisansKey = "?";
			}

			return lisansKey;
		}
		/// <summary>
		/// Returns the MbtT text written by tarihFormatla, or an empty string when it is missing or
		/// unreadable.
		/// </summary>
		public string tarihOku()
		{
			string tarih = "";
			try
			{
				tarih = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE").CreateSubKey("Norvelia").GetValue("MbtT").ToString();
			}
			catch
			{
				tarih = "";
			}

			return tarih;
		}

		/// <summary>
		/// Hashes with MD5 over UTF-8 bytes and returns Base64, which is 24 characters for the
		/// 16-byte digest. Its output therefore never equals MD5Cevir's hex form for the same
		/// input.
		/// </summary>
		public string MD5eDonustur_Eski(string metin)
		{
			MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();

			return Sifrele(metin, md5Hasher);


		}

		/// <summary>
		/// Works with whatever HashAlgorithm the caller passes in and returns the Base64 text of
		/// its digest.
		/// </summary>
		private string Sifrele(string metin, HashAlgorithm alg)
		{
			byte[] veri = System.Text.Encoding.UTF8.GetBytes(metin);
			byte[] sifreliVeri = alg.ComputeHash(veri);
			return Convert.ToBase64String(sifreliVeri);
		}

        #region public static bool IsConnectedToInternet()
		/// <summary>
		/// Static, so it can be called without an instance; it returns only the boolean result of
		/// InternetGetConnectedState.
		/// </summary>
		public static bool IsConnectedToInternet()
		{
           int Desc;
           return InternetGetConnectedState(out Desc, 0);
		}
		#endregion

        #region public void otomatikOturumSifirla()
        /// <summary>
        /// Sets OTOMATIKOTURUM to 0 on every row of KULLANICIHATIRLA, since the UPDATE has no WHERE
        /// clause. Only SqlException is caught and shown; other exceptions propagate, such as Open
        /// throwing on an already-open connection.
        /// </summary>
        public void otomatikOturumSifirla()
        {
            try
            {
                connClsNorvelia.Open();
                string sql = "UPDATE KULLANICIHATIRLA SET OTOMATIKOTURUM='0'";
                SqlCommand komut = new SqlCommand(sql, connClsNorvelia);
                komut.ExecuteNonQuery();
                connClsNorvelia.Close();
            }
            catch (SqlException hata)
            {
                connClsNorvelia.Close();
                MessageBox.Show("KULLANICIHATIRLA otomatikOturumSifirla Hatası" + hata.Message);
            }

        }
        #endregion

        #region public void kullaniciHatirlaSil(string kullaniciAdi)
        /// <summary>
        /// Deletes the remembered rows for that user name under every session name. A null name is
        /// sent as an empty string.
        /// </summary>
        public void kullaniciHatirlaSil(string kullaniciAdi)
        {
            try
            {
                connClsNorvelia.Open();
                string sql = "DELETE FROM KULLANICIHATIRLA WHERE KULLANICIADI=@kullaniciAdi";
                SqlCommand komut = new SqlCommand(sql, connClsNorvelia);
                komut.Parameters.AddWithValue("@kullaniciAdi", kullaniciAdi ?? "");
                komut.ExecuteNonQuery();
                connClsNorvelia.Close();
            }
            catch (SqlException hata)
            {
                connClsNorvelia.Close();
                MessageBox.Show("KULLANICIHATIRLA SİL Hatası" + hata.Message);
            }
        }
        #endregion

        #region public bool kullaniciHatirlaVarmi(string kullaniciAdi,string oturumAdi)
        /// <summary>
        /// Returns true when at least one row matches both the user name and the session name. On a
        /// SqlException it shows a message and returns false, the same answer as when no row
        /// exists.
        /// </summary>
        public bool kullaniciHatirlaVarmi(string kullaniciAdi, string oturumAdi)
        {
            bool sonuc = false;
            int kayitSayisi = 0;
            try
            {
                connClsNorvelia.Open();
                string sql = "SELECT COUNT(*) AS SAYI FROM KULLANICIHATIRLA WHERE KULLANICIADI=@kullaniciAdi AND OTURUMADI=@oturumAdi";
                SqlCommand komut = new SqlCommand(sql, connClsNorvelia);
                komut.Parameters.AddWithValue("@kullaniciAdi", kullaniciAdi ?? "");
                komut.Parameters.AddWithValue("@oturumAdi", oturumAdi ?? "");
                SqlDataReader oku = komut.ExecuteReader();
                if (oku.Read())
                {
                    // COUNT(*) yields exactly one row, so Read succeeds whenever the query runs;
                    // the count is parsed from its text form.
                    kayitSayisi = int.Parse(oku["SAYI"].ToString());
                }
                if (kayitSayisi > 0)
                {
                    sonuc = true;
                }
                else
                {
                    sonuc = false;
                }
                connClsNorvelia.Close();
            }
            catch (SqlException hata)
            {
                connClsNorvelia.Close();
                sonuc = false;
                MessageBox.Show("KULLANICIHATIRLA Varmı Hatası" + hata.Message);
            }
            return sonuc;
        }
        #endregion

        #region public void kullaniciHatirla(string kullaniciAdi,string sifre,int beniHatirla,int sifremiHatirla,int otomatikOturum,string sirket,string oturumAdi)
        /// <summary>
        /// Inserts a KULLANICIHATIRLA row when none matches the trimmed user and session names;
        /// otherwise it updates the matching row's password, flags and company. Both branches go
        /// through a DataSet and SqlCommandBuilder rather than hand-written SQL, and only
        /// SqlException is caught.
        /// </summary>
        public void kullaniciHatirla(string kullaniciAdi,string sifre,int beniHatirla,int sifremiHatirla,int otomatikOturum,string sirket, string oturumAdi)
        {
            try
            {
                // kullaniciHatirlaVarmi opens and closes connClsNorvelia itself, so it must run
                // before the Open below. The existence check trims both names, but the insert and
                // the select below use them untrimmed. A null kullaniciAdi throws at Trim, and
                // that exception is not caught here.
                if (kullaniciHatirlaVarmi(kullaniciAdi.Trim(), oturumAdi.Trim()) == false)
                {
                    connClsNorvelia.Open();
                    // WHERE 1=0 returns no rows, so FillSchema and Fill bring in only the column
                    // layout and key, giving an empty table to add the new row to.
                    SqlDataAdapter adapter = new SqlDataAdapter("SELECT * FROM KULLANICIHATIRLA WHERE 1=0", frmGiris.connStringNorvelia);
                    DataSet dataSet = new DataSet("Norvelia");
                    adapter.FillSchema(dataSet, SchemaType.Source, "KULLANICIHATIRLA");
                    adapter.Fill(dataSet, "KULLANICIHATIRLA");
                    DataTable dataTable = dataSet.Tables["KULLANICIHATIRLA"];
                    DataRow dataRow = dataTable.NewRow();

                    dataRow["KULLANICIADI"] = kullaniciAdi;
                    dataRow["SIFRE"] = sifre;
                    dataRow["BENIHATIRLA"] = beniHatirla;
                    dataRow["SIFREMIHATIRLA"] = sifremiHatirla;
                    dataRow["OTOMATIKOTURUM"] = otomatikOturum;
                    dataRow["SIRKET"] = sirket;
                    dataRow["OTURUMADI"] = oturumAdi;

                    dataTable.Rows.Add(dataRow);

                    // The builder attaches to the adapter and generates the INSERT that Update
                    // runs for the added row.
                    SqlCommandBuilder cb = new SqlCommandBuilder(adapter);
                    adapter.Update(dataSet, "KULLANICIHATIRLA");
                    connClsNorvelia.Close();
                }
                else if (kullaniciHatirlaVarmi(kullaniciAdi.Trim(), oturumAdi.Trim()) == true)
                {
                    connClsNorvelia.Open();
                    SqlDataAdapter adapter = new SqlDataAdapter("SELECT * FROM KULLANICIHATIRLA WHERE KULLANICIADI=@kullaniciAdi AND OTURUMADI=@oturumAdi", frmGiris.connStringNorvelia);
                    adapter.SelectCommand.Parameters.AddWithValue("@kullaniciAdi", kullaniciAdi);
                    adapter.SelectCommand.Parameters.AddWithValue("@oturumAdi", oturumAdi);
                    DataSet dataSet = new DataSet("Norvelia");
                    adapter.FillSchema(dataSet, SchemaType.Source, "KULLANICIHATIRLA");
                    adapter.Fill(dataSet, "KULLANICIHATIRLA");
                    DataTable dataTable = dataSet.Tables["KULLANICIHATIRLA"];
                    // Rows.Find searches the primary key that FillSchema read from the table,
                    // using oturumAdi as the key value; the select has already limited the rows to
                    // this user and session. If nothing is found, dataRow is null and the next
                    // line throws an exception that the SqlException handler does not catch.
                    DataRow dataRow = dataTable.Rows.Find(oturumAdi);
                    dataRow["SIFRE"] = sifre;
                    dataRow["BENIHATIRLA"] = beniHatirla;
                    dataRow["SIFREMIHATIRLA"] = sifremiHatirla;
                    dataRow["OTOMATIKOTURUM"] = otomatikOturum;
                    dataRow["SIRKET"] = sirket;
                    dataRow["OTURUMADI"] = oturumAdi;
                    SqlCommandBuilder cb = new SqlCommandBuilder(adapter);
                    adapter.Update(dataSet, "KULLANICIHATIRLA");
                    connClsNorvelia.Close();
                }
            }
            catch (SqlException hata)
            {
                connClsNorvelia.Close();
                MessageBox.Show("KULLANICIHATIRLA Kaydet" + hata.Message);
            }
        }
        #endregion

        #region public string sayiCevir(string sayi, int uzunluk)
        /// <summary>
        /// Rewrites a comma-decimal string so it has uzunluk fraction digits: short fractions are
        /// padded with zeros and long ones are cut, not rounded. Text without a comma gets ,00
        /// appended, and NaN is first replaced by 0,00. A null sayi throws at IndexOf, which is
        /// outside the try.
        /// </summary>
        public string sayiCevir(string sayi, int uzunluk)
        {
            string ilkKisim = "0";
            string ikinciKisim = "0";
            string sonuc = "0";

			if (sayi == "NaN") sayi = "0,00";
			
			int virgul = sayi.IndexOf(",");
            int virgulKaec = 0;
            if (virgul != -1)
            {

                try
                {
                    // Appending fifteen zeros lets Substring take uzunluk digits even when the
                    // fraction is shorter, as long as uzunluk stays within that padding.
                    sayi += "000000000000000";
                    ilkKisim = decimal.Parse(sayi.Substring(0, virgul)).ToString();
                    // Example with sayi 12,5 and uzunluk 2: the padded text is 19 characters and
                    // ilkKisim is 12, so virgulKaec is 19 - 2 - 1 = 16. That exceeds 2, so the two
                    // characters after the comma, 50, are taken, giving 12,50. decimal.Parse also
                    // drops leading zeros, so 007,5 keeps 7 as the integer part.
                    virgulKaec = sayi.Length - ilkKisim.Length - 1;
                    if (virgulKaec <= uzunluk)
                    {
                        // Any Substring that runs past the end of the text throws, and the catch
                        // returns 0,00. The same happens for a negative uzunluk or an integer part
                        // that cannot be parsed; an uzunluk of 0 leaves an empty fraction after
                        // the comma.
                        ikinciKisim = sayi.Substring(virgul + 1, virgulKaec);
                    }
                    else
                    {
                        ikinciKisim = sayi.Substring(virgul + 1, uzunluk);
                    }

                    sonuc = ilkKisim + "," + ikinciKisim;


                }
                catch
                {
                    sonuc = "0,00";
                }

                return sonuc;
            }
            else if (virgul == -1)
            {
                // Without a comma nothing is trimmed or padded: 12 becomes 12,00 whatever uzunluk
                // is.
                return sayi + ",00";
            }

            else
            {
                return sayi;
            }


        }
        #endregion

        #region public float dovizKuru(string dovizKodu)
        /// <summary>
        /// Returns the DOVIZKURU of the currency with the given code, or 1 when no row matches.
        /// Errors close the connection and are rethrown, unlike most methods here, which swallow
        /// them.
        /// </summary>
        public float dovizKuru(string dovizKodu)
        {
            float kur = 1;
            
            try
            {
                connCls.Open();
                string sql = "SELECT * FROM DOVIZLER WHERE KODU=@dovizKodu";
                SqlCommand komut = new SqlCommand(sql, connCls);
                komut.Parameters.AddWithValue("@dovizKodu", dovizKodu ?? "");
                SqlDataReader oku = komut.ExecuteReader();
                if (oku.Read())
                {
                    // The rate passes through its text form and then float.Parse, both under the
                    // current culture, and a float keeps only about seven significant digits.
                    kur = float.Parse(oku["DOVIZKURU"].ToString());
                }
                connCls.Close();
                
            }
            catch
            {
                connCls.Close();
                throw;
            }
            return kur;
        }
        #endregion

        #region public bool kullaniciGirisKontrol(string kullaniciadi, string sifre, string sirketAdi)
        /// <summary>
        /// Checks a login and, on success, stores the user name and compared password on this
        /// instance; any exception yields false, the same as a wrong password. It uses its own
        /// local connection, so the call to kullaniciTablosuSifrelimi on connClsNorvelia does not
        /// collide with it.
        /// </summary>
        public bool kullaniciGirisKontrol(string kullaniciadi, string sifre, string sirketAdi)
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                string sifreTest = "";
                // When kullaniciTablosuSifrelimi returns true, the input goes through
                // clsDiger.Sifrele before the comparison, so SIFRE must hold that transformed
                // form; otherwise the plain text is compared.
                if (kullaniciTablosuSifrelimi() == false)
                {
                    sifreTest = sifre;
                }
                else
                {
                    sifreTest = clsDiger.Sifrele(sifre);
                }

                string sql = "";
				// For the exact user name mbt, the query matches name and password only, without
				// the AKTIF and company conditions used for every other name. The @sirketAdi
				// parameter is still added and goes unused. USE NORVELIA switches the batch to
				// that database whatever the connection string selects.
				if(kullaniciadi=="mbt")
                    sql = "USE NORVELIA SELECT COUNT(*) AS SAYI FROM KULLANICILAR WHERE KULLANICIADI=@kullaniciadi AND SIFRE=@sifre";
				else
					sql = "USE NORVELIA SELECT COUNT(*) AS SAYI FROM KULLANICILAR WHERE KULLANICIADI=@kullaniciadi AND SIFRE=@sifre AND  AKTIF=1 AND SIRKET=@sirketAdi";
                SqlCommand komut = new SqlCommand(sql, conn);
                komut.Parameters.AddWithValue("@kullaniciadi", kullaniciadi ?? "");
                komut.Parameters.AddWithValue("@sifre", sifreTest ?? "");
                komut.Parameters.AddWithValue("@sirketAdi", sirketAdi ?? "");
                SqlDataReader oku = komut.ExecuteReader();
                int kayitSayisi = 0;
                if (oku.Read())
                {
                    kayitSayisi = int.Parse(oku["SAYI"].ToString());
                }
                oku.Close();
                conn.Close();
                if (kayitSayisi > 0)
                {
                    this.pkullanici = kullaniciadi;
                    this.psifre = sifreTest;
                    return true;
                }
                else
                {
                    return false;
                }
                

            }
            catch
            {
                conn.Close();
                return false;
            }
        }
		#endregion
		/// <summary>
		/// Returns the stored SIFRE of the mbt user for the company in frmGiris.dbSirket. An empty
		/// string means no row was found or an error occurred.
		/// </summary>
		public string mbtSifresiNe()
		{
			string sifre = "";
			try
			{
				connClsNorvelia.Open();

				string sql = "SELECT SIFRE FROM KULLANICILAR WHERE KULLANICIADI='mbt' AND SIRKET=@sirket";
				SqlCommand komut = new SqlCommand(sql, connClsNorvelia);
				komut.Parameters.AddWithValue("@sirket", frmGiris.dbSirket ?? "");
				SqlDataReader dr = komut.ExecuteReader();
				if (dr.Read())
				{
					sifre = dr["SIFRE"].ToString();
				}
				dr.Close();
				connClsNorvelia.Close();


				return sifre;
			}
			catch
			{
				connClsNorvelia.Close();
				return "";
			}
		}
        #region public bool kullaniciGirisKontrol2()
        /// <summary>
        /// Rechecks the name and password stored by kullaniciGirisKontrol against active users,
        /// with no company condition. Before any successful login, both values are empty strings.
        /// </summary>
        public bool kullaniciGirisKontrol2()
        {

            try
            {
                connClsNorvelia.Open();
                string sql = "USE NORVELIA SELECT COUNT(*) AS SAYI FROM KULLANICILAR WHERE KULLANICIADI=@kullanici AND SIFRE=@sifre AND  AKTIF=1 ";
                SqlCommand komut = new SqlCommand(sql, connClsNorvelia);
                komut.Parameters.AddWithValue("@kullanici", this.pkullanici ?? "");
                komut.Parameters.AddWithValue("@sifre", this.psifre ?? "");
                SqlDataReader oku = komut.ExecuteReader();
                // Read's result is not checked because COUNT(*) returns one row; if no row came
                // back, reading SAYI would throw and the catch would return false.
                oku.Read();
                int kayitSayisi = 0;
                kayitSayisi = int.Parse(oku["SAYI"].ToString());
                oku.Close();
                connClsNorvelia.Close();
                if (kayitSayisi > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }


            }
            catch
            {
                connClsNorvelia.Close();
                return false;
            }
        }
        #endregion

        #region public bool kullaniciTablosuSifrelimi()
        /// <summary>
        /// Returns true as soon as KULLANICILAR has any row: Read only tests whether a row exists,
        /// and the SIFRELI value is never examined. An empty table or any error gives false.
        /// </summary>
        public bool kullaniciTablosuSifrelimi()
        {
            bool sonuc = false;
            try
            {
                connClsNorvelia.Open();
                string sql = "USE NORVELIA SELECT SIFRELI FROM KULLANICILAR";
                SqlCommand komut = new SqlCommand(sql, connClsNorvelia);
                SqlDataReader oku = komut.ExecuteReader();
                if (oku.Read())
                {
                    sonuc = true;
                }
                else
                {
                    sonuc = false;
                }
                oku.Close();
                connClsNorvelia.Close();
                return sonuc;

            }
            catch
            {
                connClsNorvelia.Close();
                return false;
            }
        }
        #endregion

        #region public string acilisFormu(string kullaniciadi)
        /// <summary>
        /// Returns ACILISMENU for the user in frmGiris.dbSirket, or ANAMENU when no row matches or
        /// the query fails. A DBNull value becomes an empty string.
        /// </summary>
        public string acilisFormu(string kullaniciadi)
        {
            string sonuc = "ANAMENU";
            try
            {
                connClsNorvelia.Open();
                string sql = "USE NORVELIA SELECT * FROM KULLANICILAR WHERE KULLANICIADI=@kullaniciadi AND SIRKET=@sirket" ;
                SqlCommand komut = new SqlCommand(sql, connClsNorvelia);
                komut.Parameters.AddWithValue("@kullaniciadi", kullaniciadi ?? "");
                komut.Parameters.AddWithValue("@sirket", frmGiris.dbSirket ?? "");
                SqlDataReader oku = komut.ExecuteReader();
                if (oku.Read())
                {
                    sonuc = oku["ACILISMENU"].ToString(); ;
                }
                oku.Close();
                connClsNorvelia.Close();
            }
            catch
            {
                connClsNorvelia.Close();
            }
            return sonuc;
        }
		#endregion

        #region public string kullaniciBilgisiOku(string kullaniciadi, string kolonAdi)
        /// <summary>
        /// Returns one column of the user's row as text, or an empty string when there is no row or
        /// an error occurs. The filter has no company condition, so if the same name exists in
        /// several companies, the first row the server returns is used.
        /// </summary>
        public string kullaniciBilgisiOku(string kullaniciadi,string kolonAdi)
        {
            string sonuc = "";
            try
            {
                connClsNorvelia.Open();
                // A column name cannot be passed as a parameter, so it is wrapped in brackets with
                // each ] doubled, which keeps it one quoted identifier; for example, a]b becomes
                // [a]]b].
                string sql = "USE NORVELIA SELECT [" + kolonAdi.Replace("]", "]]") + "] FROM KULLANICILAR WHERE KULLANICIADI=@kullaniciadi";
                SqlCommand komut = new SqlCommand(sql, connClsNorvelia);
                komut.Parameters.AddWithValue("@kullaniciadi", kullaniciadi ?? "");
                SqlDataReader oku = komut.ExecuteReader();
                if (oku.Read())
                {
                    // The reader is indexed by the unquoted kolonAdi, which is the name the column
                    // comes back under.
                    sonuc = oku[kolonAdi].ToString() ;
                }
                oku.Close();
                connClsNorvelia.Close();
            }
            catch
            {
                connClsNorvelia.Close();
            }
            return sonuc;
        }
        #endregion

        #region public bool yetkiOku(string kullaniciadi, string kolonAdi)
        /// <summary>
        /// Reads a permission column for the user in frmGiris.dbSirket and parses it as a boolean.
        /// No row, a DBNull value (whose text is empty) or any error gives false.
        /// </summary>
        public bool yetkiOku(string kullaniciadi, string kolonAdi)
        {
            bool sonuc = false;
            try
            {
                connClsNorvelia.Open();
                string sql = "USE NORVELIA SELECT [" + kolonAdi.Replace("]", "]]") + "] FROM KULLANICILAR WHERE KULLANICIADI=@kullaniciadi AND SIRKET=@sirket";
                SqlCommand komut = new SqlCommand(sql, connClsNorvelia);
                komut.Parameters.AddWithValue("@kullaniciadi", kullaniciadi ?? "");
                komut.Parameters.AddWithValue("@sirket", frmGiris.dbSirket ?? "");
                SqlDataReader oku = komut.ExecuteReader();
                if (oku.Read())
                {
                    // bool.Parse accepts True or False in any letter case, which matches the text
                    // form of a bit column.
                    sonuc = bool.Parse(oku[kolonAdi].ToString());
                }

                oku.Close();
                connClsNorvelia.Close();
            }
            catch
            {
                connClsNorvelia.Close();
                sonuc = false;
            }
            // After the lookup, the result becomes true whenever the name stored by
            // kullaniciGirisKontrol is MBT in any letter case. This uses the stored name, not the
            // kullaniciadi argument.
            if(kullaiciAdi.ToUpper()=="MBT")
                sonuc = true;

            return sonuc;
        }

        #endregion

        #region public bool kullaniciVarmi(string kullaniciadi, string sirketAdi)
        /// <summary>
        /// Counts KULLANICILAR rows with this name and company on connCls; any error is reported as
        /// false, the same as not found.
        /// </summary>
        public bool kullaniciVarmi(string kullaniciadi,string sirketAdi)
        {

            try
            {
                connCls.Open();
                string sql = "USE NORVELIA SELECT COUNT(*) AS SAYI FROM KULLANICILAR WHERE KULLANICIADI=@kullaniciadi AND SIRKET=@sirketAdi";
                SqlCommand komut = new SqlCommand(sql, connCls);
                komut.Parameters.AddWithValue("@kullaniciadi", kullaniciadi ?? "");
                komut.Parameters.AddWithValue("@sirketAdi", sirketAdi ?? "");
                SqlDataReader oku = komut.ExecuteReader();
                oku.Read();
                int kayitSayisi = 0;
                kayitSayisi = int.Parse(oku["SAYI"].ToString());
                oku.Close();
                connCls.Close();
                if (kayitSayisi > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }


            }
            catch
            {
                connCls.Close();
                return false;
            }
        }
        #endregion

        #region public void kullaniciKaydet(string kullaniciadi, string sifre, string adi, int aktif, string acilisFormu, int sira, string depoKodu, string sirketAdi)
        /// <summary>
        /// Inserts a user row when kullaniciVarmi finds none; otherwise it updates password, active
        /// flag, order, opening menu, store code and update time. Every exception is swallowed
        /// after closing the connection, so a failure shows nothing while either success shows a
        /// message.
        /// </summary>
        public void kullaniciKaydet(string kullaniciadi, string sifre, string adi, int aktif, string acilisFormu,int sira, string depoKodu,string sirketAdi)
        {
            try
            {
                connClsNorvelia.Open();
                // kullaniciVarmi runs on connCls, so holding connClsNorvelia open here does not
                // conflict; the check runs again for the second branch. A null kullaniciadi throws
                // at ToString and ends in the silent catch.
                if (kullaniciVarmi(kullaniciadi.ToString().Trim(),sirketAdi) == false)
                {
                    SqlDataAdapter adapter = new SqlDataAdapter("USE NORVELIA SELECT * FROM KULLANICILAR WHERE 1=0", frmGiris.connStringNorvelia);
                    DataSet dataSet = new DataSet("NORVELIA");
                    adapter.FillSchema(dataSet, SchemaType.Source, "KULLANICILAR");
                    adapter.Fill(dataSet, "KULLANICILAR");
                    DataTable dataTable = dataSet.Tables["KULLANICILAR"];
                    DataRow dataRow = dataTable.NewRow();
					// For the insert, only aktif equal to 1 maps to true; the update below writes
					// the integer straight into AKTIF.
					bool aktifTrue = false;
					if (aktif == 1) aktifTrue = true;

                    dataRow["KULLANICIADI"] = kullaniciadi;
                    dataRow["SIFRE"] = sifre;
                    dataRow["ADI"] = adi;
                    dataRow["AKTIF"] = aktifTrue;
                    dataRow["SIRANO"] = sira;
                    dataRow["ACILISMENU"] = acilisFormu;
                    dataRow["KAYITTARIHI"] = System.DateTime.Now;
                    dataRow["GUNCELLEMETARIHI"] = System.DateTime.Now;
                    dataRow["SIRKET"] = sirketAdi;
                    dataRow["DEPOKODU"] = depoKodu;


                    dataTable.Rows.Add(dataRow);

                    SqlCommandBuilder cb = new SqlCommandBuilder(adapter);
                    adapter.Update(dataSet, "KULLANICILAR");
                    MessageBox.Show("Kayıt Eklendi", "ONAY", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
                else if (kullaniciVarmi(kullaniciadi.ToString().Trim(),sirketAdi) == true)
                {
                    // aktif and sira are ints, so concatenating them can only add digits; the
                    // other values are parameters. GETDATE uses the server clock, while the insert
                    // uses the client's DateTime.Now.
                    SqlCommand guncelle = new SqlCommand("UPDATE KULLANICILAR SET SIFRE=@sifre,AKTIF=" + aktif + ",SIRANO=" + sira + ",ACILISMENU=@acilisFormu,GUNCELLEMETARIHI=GETDATE(),DEPOKODU=@depoKodu WHERE KULLANICIADI=@kullaniciadi AND SIRKET=@sirketAdi", connClsNorvelia);
                    guncelle.Parameters.AddWithValue("@sifre", sifre ?? "");
                    guncelle.Parameters.AddWithValue("@acilisFormu", acilisFormu ?? "");
                    guncelle.Parameters.AddWithValue("@depoKodu", depoKodu ?? "");
                    guncelle.Parameters.AddWithValue("@kullaniciadi", kullaniciadi);
                    guncelle.Parameters.AddWithValue("@sirketAdi", sirketAdi ?? "");
                    guncelle.ExecuteNonQuery();
                    MessageBox.Show("Kayıt Güncellendi", "ONAY", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
                connClsNorvelia.Close();
            }
            catch
            {
                connClsNorvelia.Close();
            }
        }
		#endregion

        #region public static void plasiyerBilgileriYukle()
        /// <summary>
        /// Copies the PLASIYERLER row whose code is frmGiris.kullaniciKodu into the static
        /// PlasiyerBilgileri fields, or resets them to empty and false when no row matches. Errors
        /// are swallowed after the connection closes.
        /// </summary>
        public static void plasiyerBilgileriYukle()
        {
            SqlConnection conn = new SqlConnection(frmGiris.connString);
            try
            {
                conn.Open();
                SqlCommand komut = new SqlCommand("SELECT * FROM PLASIYERLER WHERE PLASIYERKODU=@plasiyerKodu", conn);
                komut.Parameters.AddWithValue("@plasiyerKodu", frmGiris.kullaniciKodu ?? "");
                SqlDataReader oku = komut.ExecuteReader();
                if (oku.Read())
                {
                    PlasiyerBilgileri.adi = oku["PLASIYERADI"].ToString();
                    PlasiyerBilgileri.acilisFormu = oku["ACILIS"].ToString();
                    PlasiyerBilgileri.nakitKasaKodu = oku["KASAKODU"].ToString();
                    PlasiyerBilgileri.krediKartiKasaKodu = oku["KKKASAKODU"].ToString();
                    PlasiyerBilgileri.cekKasaKodu = oku["CEKKASAKODU"].ToString();
                    PlasiyerBilgileri.senetKasaKodu = oku["SENETKASAKODU"].ToString();
                    PlasiyerBilgileri.digerKasaKodu = oku["DIGERKASAKODU"].ToString();
                    PlasiyerBilgileri.plasiyerCikisDepo = oku["PLASIYERCIKISDEPO"].ToString();
                    PlasiyerBilgileri.plasiyeriadeDepo = oku["PLASIYERIADEDEPO"].ToString();
                    // bool.Parse throws on a DBNull column because its text is empty. The catch
                    // then leaves the fields assigned before that point updated and the rest with
                    // their previous values.
                    PlasiyerBilgileri.fiyataMudahale = bool.Parse(oku["FIYATAMUDAHALE"].ToString());
                    PlasiyerBilgileri.iskontoyaMudahale = bool.Parse(oku["ISKONTOMUDAHALE"].ToString());
                    PlasiyerBilgileri.ikinciBirim = bool.Parse(oku["IKINCIBIRIM"].ToString());
                    PlasiyerBilgileri.negatifSatis = bool.Parse(oku["NEGATIFSATIS"].ToString());
					PlasiyerBilgileri.satisIptal = bool.Parse(oku["SATISIPTAL"].ToString());
					PlasiyerBilgileri.siparisIptal = bool.Parse(oku["SIPARISIPTAL"].ToString());
					PlasiyerBilgileri.tahsilatIptal = bool.Parse(oku["TAHSILATIPTAL"].ToString());
					PlasiyerBilgileri.lokasyonBilgileri = oku["LOKASYONLAR"].ToString();
                }
                else
                {
                    PlasiyerBilgileri.adi = "";
                    PlasiyerBilgileri.acilisFormu = "";
                    PlasiyerBilgileri.nakitKasaKodu = "";
                    PlasiyerBilgileri.krediKartiKasaKodu = "";
                    PlasiyerBilgileri.cekKasaKodu = "";
                    PlasiyerBilgileri.senetKasaKodu = "";
                    PlasiyerBilgileri.digerKasaKodu = "";
                    PlasiyerBilgileri.plasiyerCikisDepo = "";
                    PlasiyerBilgileri.plasiyeriadeDepo = "";
                    PlasiyerBilgileri.fiyataMudahale = false;
                    PlasiyerBilgileri.iskontoyaMudahale = false;
                    PlasiyerBilgileri.ikinciBirim = false;
                    PlasiyerBilgileri.negatifSatis = false;
					PlasiyerBilgileri.satisIptal = false;
					PlasiyerBilgileri.siparisIptal = false;
					PlasiyerBilgileri.tahsilatIptal = false;
					PlasiyerBilgileri.lokasyonBilgileri = "";
                }
                oku.Close();
                conn.Close();
            }
            catch
            {
                conn.Close();

            }
        }
        #endregion

    }
}
