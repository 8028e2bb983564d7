/*
 * Brings a SQL Server database up to a required set of tables. For each table it asks tabloVarmi
 * whether the name exists and, only when the answer is false, runs a CREATE TABLE through
 * sqlCalistir. Each block has its own check, so the method can run again on a database that
 * already has some or all of these tables; existing tables and their columns are left untouched.
 * Seed rows are inserted only in the branch that creates their table, so a table that already
 * exists never gets the default rows again. One branch also reads PLASIYERLER over its own
 * SqlConnection, so that table must exist and be readable when MENUSABLON is first created.
 */
using System;
using System.Data.SqlClient;
namespace Norvelia
{
	partial class clsGuncelle
	{
		/// <summary>
		/// Blocks run top to bottom and do not depend on each other, with two exceptions. The
		/// MENUSABLON branch also creates MENU and reads PLASIYERLER. GUNCELLEMELER is created
		/// before the branch that calls guncellemeTablosunaYaz.
		/// </summary>
		public void onemliEklemeler()
		{
			
			// ACIKLAMA is NTEXT, so these entries have no length cap; GUNCELLEMELER below limits
			// its ACIKLAMA to 255 characters. Only MAKINAADI and KULLANICIADI accept null, so
			// every insert must supply TARIH, ACIKLAMA and MODUL.
			if(tabloVarmi("KAYITLAR")==false)
			{
				string str="CREATE TABLE [dbo].[KAYITLAR]("+
					"[ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,"+
					"[TARIH] DATETIME NOT NULL,"+
					"[ACIKLAMA] NTEXT NOT NULL,"+
					"[MODUL] NVARCHAR (50) NOT NULL,"+
					"[MAKINAADI] NVARCHAR (50) NULL,"+
					"[KULLANICIADI] NVARCHAR (50) NULL)";
				
				sqlCalistir(str,false);
			}
			// This table is created ahead of the SISTEMGUNCELLEME block, which is the one block
			// that calls guncellemeTablosunaYaz; keep it before that block if the order is
			// changed. Text longer than 255 characters does not fit ACIKLAMA and is rejected by
			// the server.
			if(tabloVarmi("GUNCELLEMELER")==false)
			{
				string str="CREATE TABLE [dbo].[GUNCELLEMELER]("+
					"[ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,"+
					"[TARIH] DATETIME NOT NULL,"+
					"[ACIKLAMA] NVARCHAR (255) NOT NULL,"+
					"[MODUL] NVARCHAR (50) NOT NULL)";
				sqlCalistir(str,false);
			}
			
			if(tabloVarmi("SISTEMGUNCELLEME")==false)
			{
				// The primary key is PARAMETREADI, not ID. ID still counts up, but each parameter
				// name can be stored only once, so inserting the same name a second time fails on
				// the key.
				string str="CREATE TABLE [dbo].[SISTEMGUNCELLEME]("+
					"[ID] [int] IDENTITY(1,1) NOT NULL,"+
					"[PARAMETREADI] [nvarchar](100) NOT NULL,"+
					"[DEGER] [int] NULL,"+
					"PRIMARY KEY(PARAMETREADI))";
				sqlCalistir(str,false);
				// Eleven parameter names are seeded, each with DEGER 0. The quoted '0' is
				// converted to int by SQL Server because DEGER is an int column.
				sqlCalistir("INSERT INTO SISTEMGUNCELLEME (PARAMETREADI,DEGER) VALUES ('DepodakiCikisMiktariTarihli','0')",false);
				sqlCalistir("INSERT INTO SISTEMGUNCELLEME (PARAMETREADI,DEGER) VALUES ('DepodakiCikisMiktariTarihliTutari','0')",false);
				sqlCalistir("INSERT INTO SISTEMGUNCELLEME (PARAMETREADI,DEGER) VALUES ('DepodakiGirisMiktariTarihli','0')",false);
				sqlCalistir("INSERT INTO SISTEMGUNCELLEME (PARAMETREADI,DEGER) VALUES ('DepodakiGirisMiktariTarihliTutari','0')",false);
				sqlCalistir("INSERT INTO SISTEMGUNCELLEME (PARAMETREADI,DEGER) VALUES ('DepodakiMiktar','0')",false);
				sqlCalistir("INSERT INTO SISTEMGUNCELLEME (PARAMETREADI,DEGER) VALUES ('DepodakiMiktarTarihli','0')",false);
				sqlCalistir("INSERT INTO SISTEMGUNCELLEME (PARAMETREADI,DEGER) VALUES ('DepodakiMiktarZamanli','0')",false);
				sqlCalistir("INSERT INTO SISTEMGUNCELLEME (PARAMETREADI,DEGER) VALUES ('stokBirimBarkod','0')",false);
				sqlCalistir("INSERT INTO SISTEMGUNCELLEME (PARAMETREADI,DEGER) VALUES ('stokBirimPay','0')",false);
				sqlCalistir("INSERT INTO SISTEMGUNCELLEME (PARAMETREADI,DEGER) VALUES ('stokBirimPayda','0')",false);
				sqlCalistir("INSERT INTO SISTEMGUNCELLEME (PARAMETREADI,DEGER) VALUES ('DepodakiMiktarBirim','0')",false);
				// Of all the tables created in this method, only this one is reported through
				// guncellemeTablosunaYaz, given a message and the table name.
				guncellemeTablosunaYaz("SISTEMGUNCELLEME TABLOSU YARATILDI","SISTEMGUNCELLEME");
			}
			
			// This check also governs MENU. MENU is created inside this branch without a check of
			// its own, so the two tables are only ever created together, and MENU is skipped
			// whenever MENUSABLON already exists.
			if(tabloVarmi("MENUSABLON")==false)
			{
				string str="CREATE TABLE [dbo].[MENUSABLON]("+
					"[ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,"+
					"[MENUADI] [nvarchar](50) NOT NULL,"+
					"[SIRA] [int] NOT NULL)";
				sqlCalistir(str,false);
				str="CREATE TABLE [dbo].[MENU]("+
					"[ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,"+
					"[MENUADI] [nvarchar](50) NOT NULL,"+
					"[SIRA] [int] NOT NULL,"+
					"[PLASIYERKODU] [nvarchar](50) NOT NULL)";
				sqlCalistir(str,false);
				
				// The template has 32 rows. SIRA mostly steps by 1000, so ordered by SIRA
				// ascending, SATIS YENI at 900 comes before SATIS FATURASI at 1000. The sequence
				// jumps from 29000 to 33000.
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('SATIS YENI',900)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('SATIS FATURASI',1000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('TAHSILAT',2000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('MUSTERI SIPARISI',3000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('IADE FATURASI',4000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('ALIS IRSALIYESI',5000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('SERI OKUMA',6000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('ZIYARET',7000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('ARAC IRSALIYESI',8000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('MASRAF ISLEME',9000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('MUSTERI DETAY',10000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('DEPOLAR ARASI TRANSFER',11000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('DEPO SAYIM',12000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('EVRAKLARIM',13000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('EVRAK SILME',14000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('GUN SONU',15000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('BAKIYE LISTESI',16000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('BLUETOOTH ARAMA',17000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('VERSIYON GUNCELLE',18000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('SIPARIS KONTROL',19000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('STOK BILGISI',20000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('ARAC YUKLEME',21000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('ADRES GIRISI',22000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('ADRES CIKISI',23000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('SATIS IRSALIYESI',24000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('SEVKIYAT ETIKETI',25000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('ALIS IADE FATURASI',26000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('SATIS IADE FATURASI',27000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('ALIS-IADE IRSALIYESI',28000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('SATIS-IADE IRSALIYESI',29000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('SIPARIS TESLIMAT',33000)",false);
				sqlCalistir("INSERT INTO MENUSABLON (MENUADI,SIRA) VALUES ('IS EMIRLERI',34000)",false);				
				
				// A separate connection is opened from frmGiris.connString to read salesperson
				// codes in code order. The reader stays open for the whole loop, and the
				// sqlCalistir calls inside the loop run while it is open.
				SqlConnection myConnection = new SqlConnection(frmGiris.connString);
				myConnection.Open();
				SqlCommand myCommand = new SqlCommand("SELECT PLASIYERKODU FROM PLASIYERLER ORDER BY PLASIYERKODU", myConnection);
				SqlDataReader results = myCommand.ExecuteReader();

				while (results.Read())
				{
					// Single quotes are doubled because the code is pasted inside a quoted SQL
					// literal. A code O'NE becomes O''NE in the statement text, and the server
					// stores it as O'NE.
					string plasiyerKodu=results["PLASIYERKODU"].ToString().Replace("'","''");
					
					// Each code gets 24 MENU rows, a subset of the template. SATIS YENI, MASRAF
					// ISLEME, ADRES GIRISI, ADRES CIKISI and the invoice and waybill return
					// entries are absent. SEVKIYAT ETIKETI (32000) and IS EMIRLERI (44000) carry
					// different SIRA values than in MENUSABLON. BAKIYE LISTESI is written twice,
					// at 9000 and 16000. Three codes in PLASIYERLER give 72 rows; no codes leave
					// MENU empty.
					sqlCalistir("INSERT INTO MENU (MENUADI,SIRA,PLASIYERKODU) VALUES ('SATIS FATURASI',1000,'"+plasiyerKodu+"')",false);
					sqlCalistir("INSERT INTO MENU (MENUADI,SIRA,PLASIYERKODU) VALUES ('TAHSILAT',2000,'"+plasiyerKodu+"')",false);
					sqlCalistir("INSERT INTO MENU (MENUADI,SIRA,PLASIYERKODU) VALUES ('MUSTERI SIPARISI',3000,'"+plasiyerKodu+"')",false);
					sqlCalistir("INSERT INTO MENU (MENUADI,SIRA,PLASIYERKODU) VALUES ('IADE FATURASI',4000,'"+plasiyerKodu+"')",false);
					sqlCalistir("INSERT INTO MENU (MENUADI,SIRA,PLASIYERKODU) VALUES ('ALIS IRSALIYESI',5000,'"+plasiyerKodu+"')",false);
					sqlCalistir("INSERT INTO MENU (MENUADI,SIRA,PLASIYERKODU) VALUES ('SERI OKUMA',6000,'"+plasiyerKodu+"')",false);
					sqlCalistir("INSERT INTO MENU (MENUADI,SIRA,PLASIYERKODU) VALUES ('ZIYARET',7000,'"+plasiyerKodu+"')",false);
					sqlCalistir("INSERT INTO MENU (MENUADI,SIRA,PLASIYERKODU) VALUES ('ARAC IRSALIYESI',8000,'"+plasiyerKodu+"')",false);
					sqlCalistir("INSERT INTO MENU (MENUADI,SIRA,PLASIYERKODU) VALUES ('BAKIYE LISTESI', 9000,'"+plasiyerKodu+"')",false);
					sqlCalistir("INSERT INTO MENU (MENUADI,SIRA,PLASIYERKODU) VALUES ('MUSTERI DETAY',10000,'"+plasiyerKodu+"')",false);
					sqlCalistir("INSERT INTO MENU (MENUADI,SIRA,PLASIYERKODU) VALUES ('DEPOLAR ARASI TRANSFER',11000,'"+plasiyerKodu+"')",false);
					sqlCalistir("INSERT INTO MENU (MENUADI,SIRA,PLASIYERKODU) VALUES ('DEPO SAYIM',12000,'"+plasiyerKodu+"')",false);
					sqlCalistir("INSERT INTO MENU (MENUADI,SIRA,PLASIYERKODU) VALUES ('EVRAKLARIM',13000,'"+plasiyerKodu+"')",false);
					sqlCalistir("INSERT INTO MENU (MENUADI,SIRA,PLASIYERKODU) VALUES ('EVRAK SILME',14000,'"+plasiyerKodu+"')",false);
					sqlCalistir("INSERT INTO MENU (MENUADI,SIRA,PLASIYERKODU) VALUES ('GUN SONU',15000,'"+plasiyerKodu+"')",false);
					sqlCalistir("INSERT INTO MENU (MENUADI,SIRA,PLASIYERKODU) VALUES ('BAKIYE LISTESI',16000,'"+plasiyerKodu+"')",false);
					sqlCalistir("INSERT INTO MENU (MENUADI,SIRA,PLASIYERKODU) VALUES ('BLUETOOTH ARAMA',17000,'"+plasiyerKodu+"')",false);
					sqlCalistir("INSERT INTO MENU (MENUADI,SIRA,PLASIYERKODU) VALUES ('VERSIYON GUNCELLE',18000,'"+plasiyerKodu+"')",false);
					sqlCalistir("INSERT INTO MENU (MENUADI,SIRA,PLASIYERKODU) VALUES ('SIPARIS KONTROL',19000,'"+plasiyerKodu+"')",false);
					sqlCalistir("INSERT INTO MENU (MENUADI,SIRA,PLASIYERKODU) VALUES ('STOK BILGISI',20000,'"+plasiyerKodu+"')",false);
					sqlCalistir("INSERT INTO MENU (MENUADI,SIRA,PLASIYERKODU) VALUES ('ARAC YUKLEME',21000,'"+plasiyerKodu+"')",false);
					sqlCalistir("INSERT INTO MENU (MENUADI,SIRA,PLASIYERKODU) VALUES ('SEVKIYAT ETIKETI',32000,'"+plasiyerKodu+"')",false);
					sqlCalistir("INSERT INTO MENU (MENUADI,SIRA,PLASIYERKODU) VALUES ('SIPARIS TESLIMAT',33000,'"+plasiyerKodu+"')",false);
					sqlCalistir("INSERT INTO MENU (MENUADI,SIRA,PLASIYERKODU) VALUES ('IS EMIRLERI',44000,'"+plasiyerKodu+"')",false);
				}
				
				// The reader is closed before the connection it reads from, which the data
				// provider requires for a reader to finish cleanly on its connection.
				results.Close();
				myConnection.Close();
			}
			// From here on, each table is created empty. Nothing in this method inserts rows into
			// them, and no foreign keys are declared, so integer columns such as anket, urunid or
			// urun_id are not checked against any other table.
			if(tabloVarmi("Anket")==false)
			{
				string str="CREATE TABLE [dbo].[Anket]("+
					"[id] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,"+
					"[isim] [nvarchar](max) NULL,"+
					"[durum] [int] NULL)";
				sqlCalistir(str,false);
			}
			
			// anket is a plain nullable int with no constraint. oy is also nullable, so a new
			// option inserted without it holds NULL, not 0.
			if(tabloVarmi("AnketSecenekleri")==false)
			{
				string str="CREATE TABLE [dbo].[AnketSecenekleri]("+
					"[id] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,"+
					"[secenek] [nvarchar](max) NULL,"+
					"[oy] [int] NULL,"+
					"[anket] [int] NULL)";
				sqlCalistir(str,false);
			}
			if(tabloVarmi("Bloklar")==false)
			{
				string str="CREATE TABLE [dbo].[Bloklar]("+
					"[id] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,"+
					"[isim] [nvarchar](max) NULL,"+
					"[icerik] [nvarchar](max) NULL,"+
					"[durum] [int] NULL,"+
					"[taraf] [int] NULL,"+
					"[sira] [int] NULL)";
				
				sqlCalistir(str,false);
			}
			// Nearly every column is nvarchar(max) or int and accepts null. The table is created
			// without a row, so anything that reads its settings finds none until a row is
			// inserted elsewhere.
			if(tabloVarmi("Genel")==false)
			{
				string str="CREATE TABLE [dbo].[Genel]("+
					"[id] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,"+
					"[siteadi] [nvarchar](max) NULL,"+
					"[sitekelime] [nvarchar](max) NULL,"+
					"[siteaciklama] [nvarchar](max) NULL,"+
					"[mailserver] [nvarchar](max) NULL,"+
					"[mailkadi] [nvarchar](max) NULL,"+
					"[mailsifre] [nvarchar](max) NULL,"+
					"[adminmail] [nvarchar](max) NULL,"+
					"[siteurl] [nvarchar](max) NULL,"+					
					"[seo] [int] NULL,"+
					"[adres] [nvarchar](max) NULL,"+
					"[ayazidurum] [int] NULL,"+
					"[anayazi] [nvarchar](max) NULL,"+
					"[logo] [nvarchar](max) NULL,"+
					"[uyekayitonay] [nvarchar](max) NULL,"+
					"[bildirimmail] [int] NULL,"+
					"[yeniurunlersira] [int] NULL,"+
					"[encoksatansira] [int] NULL,"+
					"[haberlersira] [int] NULL, "+
					"[kampanyasira] [int] NULL,"+
					"[kayitsozlesmesi] [int] NULL,"+
					"[hizmetsozlesmesi] [int] NULL,"+
					"[tema] [nvarchar](max) NULL)";
				sqlCalistir(str,false);
			}
			// tarih is stored as text, not datetime, so sorting or comparing it is a string
			// comparison. For example, '10.01' sorts before '9.01' because '1' is less than '9'.
			if(tabloVarmi("Haberler")==false)
			{
				string str="CREATE TABLE [dbo].[Haberler]("+
					"[id] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,"+
					"[isim] [nvarchar](max) NULL,"+
					"[aciklama] [nvarchar](max) NULL,"+
					"[onay] [int] NULL,"+
					"[hit] int NULL,"+
					"[tarih] [nvarchar](max) NULL)";
				sqlCalistir(str,false);
			}
			// Unlike the lowercase tables around it, this one uses uppercase column names and a
			// real datetime for TARIH, so date ordering here is chronological.
			if(tabloVarmi("Istek")==false)
			{
				string str="CREATE TABLE [dbo].[Istek]("+
					"[ID] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,"+
					"[STOKKODU] [nvarchar](50) NULL,"+
					"[UYE] [nvarchar](255) NULL,"+
					"[TARIH] [datetime] NULL)";
				sqlCalistir(str,false);
			}
			// fiyat is float, so amounts are stored as binary floating point and may not hold
			// exact decimal values.
			if(tabloVarmi("Kargo_Metod")==false)
			{
				string str="CREATE TABLE [dbo].[Kargo_Metod]("+
					"[id] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,"+
					"[isim] [nvarchar](max) NULL, "+
					"[icerik] [nvarchar](max) NULL, "+
					"[durum] [int] NULL,"+
					"[fiyat] float NULL)";
				sqlCalistir(str,false);
			}
			// onay is the only non-nullable column besides id, and it has no default, so every
			// insert must give onay as 0 or 1 or the server rejects it. yukseklik is text while
			// genislik is int, so the two sizes are read differently.
			if(tabloVarmi("Reklam")==false)
			{
				string str="CREATE TABLE [dbo].[Reklam]("+
					"[id] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,"+
					"[alan] [int] NULL,"+
					"[isim] [nvarchar](max) NULL,"+
					"[resim] [nvarchar](max) NULL,"+
					"[url] [nvarchar](max) NULL,"+
					"[tiklanma] [int] NULL,"+
					"[onay] [bit] NOT NULL,"+
					"[kod] [nvarchar](max) NULL,"+
					"[yukseklik] [nvarchar](max) NULL,"+
					"[genislik] [int] NULL,"+
					"[pencere] [nvarchar](max) NULL, "+
					"[altmetin] [nvarchar](max) NULL, "+
					"[tur] [nvarchar](max) NULL,"+
					"[gosterimlimit] [int] NULL,"+
					"[gosterim] [int] NULL)";
				sqlCalistir(str,false);
			}
			if(tabloVarmi("ReklamAlan")==false)
			{
				string str="CREATE TABLE [dbo].[ReklamAlan]("+
					"[id] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,"+
					"[isim] [nvarchar](max) NULL)";
				sqlCalistir(str,false);
			}
			// Each column is a nullable int, one per named block, and the table has no seed row.
			if(tabloVarmi("SabitBloklar")==false)
			{
				string str="CREATE TABLE [dbo].[SabitBloklar]("+
					"[id] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,"+
					"[haberler] [int] NULL,"+
					"[bilgi] [int] NULL,"+
					"[uyeg] [int] NULL,"+
					"[encoksatanlar] [int] NULL,   "+ 
					"[tarih] [int] NULL,"+
					"[sepet] [int] NULL, "+ 
					"[kur] [int] NULL,"+
					"[marka] [int] NULL,"+
					"[anket] [int] NULL)";
				
				sqlCalistir(str,false);
			}
			if(tabloVarmi("Sayfalar")==false)
			{
				string str="CREATE TABLE [dbo].[Sayfalar]("+
					"[id] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,"+
					"[isim] [nvarchar](max) NULL,"+
					"[aciklama] [nvarchar](max) NULL)";
				sqlCalistir(str,false);
			}
			// Line-level cart columns: quantity, price, the four discounts plus ISKONTOM with
			// their totals, VAT rate and total, and subtotals, all float and nullable. Siparis
			// below repeats this column set and adds durum and ACIKLAMA.
			if(tabloVarmi("Sepet")==false)
			{
				string str="CREATE TABLE [dbo].[Sepet]("+
					"[id] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,"+
					"[urunid] [int] NULL,"+
					"[adet] [float] NULL,"+
					"[uye] [nvarchar](max) NULL,"+
					"[sepetno] [nvarchar](max) NULL,"+
					"[fiyat] [float] NULL,"+
					"[BIRIMKODU] [nvarchar](50) NULL,"+
					"[STOKKODU] [nvarchar](50) NULL,"+
					"[ISKONTO1] [float] NULL,"+
					"[ISKONTO2] [float] NULL,"+
					"[ISKONTO3] [float] NULL,"+
					"[ISKONTO4] [float] NULL,"+
					"[ISKONTOM] [float] NULL,"+
					"[ISKONTO1TOPLAM] [float] NULL,"+
					"[ISKONTO2TOPLAM] [float] NULL,"+
					"[ISKONTO3TOPLAM] [float] NULL,"+
					"[ISKONTO4TOPLAM] [float] NULL,"+
					"[ISKONTOMTOPLAM] [float] NULL,"+
					"[KDVORANI] [float] NULL,"+
					"[KDVTOPLAMI] [float] NULL,"+
					"[ARATOPLAM] [float] NULL,"+
					"[GENELTOPLAM] [float] NULL,"+
					"[ISKONTOTOPLAMI] [float] NULL)";
				sqlCalistir(str,false);
			}
			if(tabloVarmi("SepetNo")==false)
			{
				string str="CREATE TABLE [dbo].[SepetNo]("+
					"[id] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,"+
					"[sepetid] [nvarchar](max) NULL,"+
					"[uye] [nvarchar](max) NULL)";
				sqlCalistir(str,false);
			}
			// Apart from durum and ACIKLAMA (up to 500 characters), the columns match Sepet name
			// for name and type for type. A change to one table's line columns needs the same
			// change in the other.
			if(tabloVarmi("Siparis")==false)
			{
				string str="CREATE TABLE [dbo].[Siparis]("+
					"[id] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,"+
					"[urunid] [int] NULL,"+
					"[adet] [float] NULL,"+
					"[uye] [nvarchar](max) NULL,"+
					"[sepetno] [nvarchar](max) NULL,"+
					"[fiyat] [float] NULL,"+
					"[durum] [int] NULL,"+
					"[BIRIMKODU] [nvarchar](50) NULL,"+
					"[STOKKODU] [nvarchar](50) NULL,"+
					"[ISKONTO1] [float] NULL,"+
					"[ISKONTO2] [float] NULL,"+
					"[ISKONTO3] [float] NULL,"+
					"[ISKONTO4] [float] NULL,"+
					"[ISKONTOM] [float] NULL,"+
					"[ISKONTO1TOPLAM] [float] NULL,"+
					"[ISKONTO2TOPLAM] [float] NULL,"+
					"[ISKONTO3TOPLAM] [float] NULL,"+
					"[ISKONTO4TOPLAM] [float] NULL,"+
					"[ISKONTOMTOPLAM] [float] NULL,"+
					"[KDVORANI] [float] NULL,"+
					"[KDVTOPLAMI] [float] NULL,"+
					"[ARATOPLAM] [float] NULL,"+
					"[GENELTOPLAM] [float] NULL,"+
					"[ISKONTOTOPLAMI] [float] NULL,"+
					"[ACIKLAMA] [nvarchar](500) NULL)";
				sqlCalistir(str,false);
			}
			// tarih is text here as well, so the string ordering noted for Haberler applies.
			// kargometod is limited to 50 characters, while the descriptive aciklama is
			// nvarchar(max).
			if(tabloVarmi("Siparis_no")==false)
			{
				string str="CREATE TABLE [dbo].[Siparis_no]("+
					"[id] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,"+
					"[uye] [nvarchar](max) NULL,"+
					"[tarih] [nvarchar](max) NULL,"+
					"[durum] [int] NULL,"+
					"[sepetno] [nvarchar](max) NULL,"+
					"[kargometod] [nvarchar](50) NULL,"+
					"[KARGOTUTAR] [float] NULL,"+
					"[aciklama] [nvarchar](max) NULL,"+
					"[ADRESNO] [int] NULL)";
				sqlCalistir(str,false);
			}
			if(tabloVarmi("Temalar")==false)
			{
				string str="CREATE TABLE [dbo].[Temalar]("+
					"[id] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,"+
					"[isim] [nvarchar](max) NULL,"+
					"[klasor] [nvarchar](max) NULL)";
				sqlCalistir(str,false);
			}
			// Rows carry both an int urunid and a STOKKODU, and SIRANO is a nullable int, so rows
			// without it have no defined order among themselves.
			if(tabloVarmi("Urun_Resim")==false)
			{
				string str="CREATE TABLE [dbo].[Urun_Resim]("+
					"[id] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,"+
					"[urunid] [int] NULL,"+
					"[resim] [nvarchar](max) NULL,"+
					"[SIRANO] [int] NULL,"+
					"[STOKKODU] [nvarchar](50) NULL)";
				sqlCalistir(str,false);
			}
			// The product column is spelled urun_id here but urunid in Sepet, Siparis and
			// Urun_Resim, so queries must use each table's own spelling. oy is stored as text, not
			// as a number.
			if(tabloVarmi("Urun_yorum")==false)
			{
				string str="CREATE TABLE [dbo].[Urun_yorum]("+
					"[id] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,"+
					"[urun_id] [int] NULL,"+
					"[tarih] [nvarchar](max) NULL,"+
					"[yorum] [nvarchar](max) NULL,"+
					"[isim] [nvarchar](max) NULL,"+
					"[onay] [int] NULL,"+
					"[oy] [nvarchar](max) NULL,"+					
					"[ip] [nvarchar](max) NULL,"+					
					"[eposta] [nvarchar](max) NULL)";
				sqlCalistir(str,false);
			}
			// The primary key is kadi (up to 255 characters), not id, so each user name can appear
			// only once, and a second insert with the same kadi is rejected. id is an identity
			// column but carries no key.
			if(tabloVarmi("Uyeler")==false)
			{
				string str="CREATE TABLE [dbo].[Uyeler]("+
					"[id] [int] IDENTITY(1,1) NOT NULL,"+
					"[kadi] [nvarchar](255) PRIMARY KEY NOT NULL,"+
					"[sifre] [nvarchar](max) NULL,"+
					"[eposta] [nvarchar](max) NULL,"+
					"[sehir] [nvarchar](max) NULL,"+
					"[adres] [nvarchar](max) NULL,"+
					"[telefon] [nvarchar](max) NULL,"+
					"[isim] [nvarchar](max) NULL,"+
					"[soyisim] [nvarchar](max) NULL,"+
					"[semt] [nvarchar](max) NULL,"+
					"[postakodu] [nvarchar](max) NULL,"+
					"[ulke] [nvarchar](max) NULL,"+
					"[fax] [nvarchar](max) NULL,"+
					"[haberabonelik] [int] NULL,"+
					"[onay] [int] NULL)";
				sqlCalistir(str,false);
			}
		
			// oran is an int, so a rate such as 18 is stored as a whole number; fractional rates
			// cannot be held.
			if(tabloVarmi("Vergiler")==false)
			{
				string str="CREATE TABLE [dbo].[Vergiler]("+
					"[id] [int] IDENTITY(1,1) PRIMARY KEY NOT NULL,"+
					"[isim] [nvarchar](max) NULL,"+
					"[oran] [int] NULL)";
				sqlCalistir(str,false);
			}

			// Same key pattern as Uyeler: kadi is the primary key, here up to 500 characters, and
			// id is only an identity counter. seviye is a nullable int.
			if(tabloVarmi("Yonetici")==false)
			{
				string str="CREATE TABLE [dbo].[Yonetici]("+
					"[id] [int] IDENTITY(1,1) NOT NULL,"+
					"[kadi] [nvarchar](500) PRIMARY KEY NOT NULL,"+
					"[sifre] [nvarchar](max) NULL,"+
					"[eposta] [nvarchar](max) NULL,"+
					"[seviye] [int] NULL)";
				sqlCalistir(str,false);


			}
			
			
		}
	}
}
