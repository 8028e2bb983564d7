/*
 * Holds a SQL connection with its connection string and a database name, and closes the connection
 * only when its state reads Open.
 */
using System.Data.SqlClient;
using DevExpress.XtraEditors;

namespace Norvelia
{
	public class TicariSistemBaglantisi
	{
		public SqlConnection conn;
		public string conString;
		public string ticariSistemCalismaVeritabani;
	

		public void Baglan()
		{
		 
		}

		public void Kapat()
		{
			if (conn.State.ToString() == "Open")
			{
				conn.Close();
			}
		}
	}
}
