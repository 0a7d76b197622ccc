using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace SOLRIFEN.DBCommon
{
	/// <summary>
	/// The program's database settings and its two open connections: the main (program) database
	/// and, for Access, the document database file.
	/// </summary>
	public class ConnInfo
	{
		/// <summary>
		/// Database kinds; the other spellings the callers use point at one name per kind.
		/// </summary>
		public enum DBType
		{
			None = 0, MSSQL = 1, Access = 2, Oracle = 3, MYSQL = 4,
			NONE = None, NOTDEFINED = None, DBNull = None,
			SQLSERVER = MSSQL, MSSql = MSSQL, Mssql = MSSQL,
			OLE = Access, ACCESS = Access, accessFile = Access,
			ORACLE = Oracle,
			MYSql = MYSQL, Mysql = MYSQL
		}

		/// <summary>The appSettings key of the program's .config that names the ADO.NET factory for Access.</summary>
		public const string AccessFactoryKey = "AccessProviderFactory";

		public DBType DbContext { get; set; }
		public string DbConnString { get; set; }
		public string accessFileDbConnString { get; set; }

		/// <summary>The open main connection (null until GetDBCnn opened one).</summary>
		public IDbConnection DbCnn { get; private set; }
		/// <summary>The open document-database connection (Access only).</summary>
		public IDbConnection FileCnn { get; private set; }

		/// <summary>The last main connection opened, for callers that have no ConnInfo at hand.</summary>
		public static IDbConnection Conn { get; private set; }

		/// <summary>Opens the main connection; an empty string opens nothing.</summary>
		public void GetDBCnn(string connString)
		{
			if (string.IsNullOrEmpty(connString))
				return;
			DbCnn = Open(DbContext, connString);
			Conn = DbCnn;
		}

		/// <summary>Opens the Access document-database connection; an empty string opens nothing.</summary>
		public void GetDBCnnAcceFile(string connString)
		{
			if (string.IsNullOrEmpty(connString))
				return;
			FileCnn = Open(DBType.Access, connString);
		}

		/// <summary>The connection that holds the documents, folders, plans and categories.</summary>
		public IDbConnection DocumentCnn
		{
			get { return FileCnn ?? DbCnn; }
		}

		/// <summary>Creates and opens a connection of the given kind.</summary>
		public static IDbConnection Open(DBType type, string connString)
		{
			IDbConnection cnn;
			if (type == DBType.MSSQL)
				cnn = new SqlConnection();
			else
				cnn = AccessFactory().CreateConnection();
			cnn.ConnectionString = connString;
			cnn.Open();
			return cnn;
		}

		/// <summary>The factory for Access connections: the one the .config names, else OLE DB.</summary>
		public static DbProviderFactory AccessFactory()
		{
			string name = ConfigurationManager.AppSettings[AccessFactoryKey];
			return DbProviderFactories.GetFactory(string.IsNullOrEmpty(name) ? "System.Data.OleDb" : name);
		}
	}
}
