// Stand-in for the Access database engine (Jet OLE DB), which is Windows-only and which Mono's
// System.Data.OleDb cannot reach. An ADO.NET provider factory that opens the "Data Source" file of
// a Jet connection string as an SQLite database through Mono.Data.Sqlite, and turns the Jet SQL
// that the program writes (#date# literals, @@IDENTITY, Now()) into SQLite's; [name] identifiers
// and ? parameters SQLite takes as they are.
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace JetSqlite
{
	/// <summary>
	/// Every #date# literal is parsed in the current culture first and then in the invariant one,
	/// and one that parses in neither is left as written. Jet itself reads such literals in US
	/// month/day order whatever the culture, so the two can disagree on ambiguous dates.
	/// </summary>
	public sealed class JetSqliteFactory : DbProviderFactory
	{
		public static readonly JetSqliteFactory Instance = new JetSqliteFactory();

		public override DbConnection CreateConnection() { return new JetConnection(); }
		public override DbCommand CreateCommand() { return new JetCommand(); }
		public override DbParameter CreateParameter() { return new SqliteParameter(); }
		public override DbDataAdapter CreateDataAdapter() { return new JetDataAdapter(); }
	}

	public sealed class JetDataAdapter : DbDataAdapter
	{
	}

	public sealed class JetConnection : DbConnection
	{
		internal readonly SqliteConnection Inner = new SqliteConnection();
		string jet = "";

		/// <summary>The Jet connection string; only its Data Source is used.</summary>
		public override string ConnectionString
		{
			get { return jet; }
			set
			{
				jet = value ?? "";
				var b = new DbConnectionStringBuilder { ConnectionString = jet };
				object file;
				if (!b.TryGetValue("Data Source", out file))
					throw new ArgumentException("No Data Source in the connection string.");
				Inner.ConnectionString = "Data Source=" + file + ";Version=3;FailIfMissing=True";
			}
		}

		public override string Database { get { return Inner.Database; } }
		public override string DataSource { get { return Inner.DataSource; } }
		public override string ServerVersion { get { return Inner.ServerVersion; } }
		public override ConnectionState State { get { return Inner.State; } }
		public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
		public override void Close() { Inner.Close(); }
		public override void Open() { Inner.Open(); }
		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return Inner.BeginTransaction(isolationLevel); }
		protected override DbCommand CreateDbCommand() { return new JetCommand { Connection = this }; }
	}

	public sealed class JetCommand : DbCommand
	{
		readonly SqliteCommand inner = new SqliteCommand();
		JetConnection connection;

		public override string CommandText { get; set; }
		public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
		public override CommandType CommandType { get; set; }
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; }

		protected override DbConnection DbConnection
		{
			get { return connection; }
			set { connection = (JetConnection)value; inner.Connection = connection == null ? null : connection.Inner; }
		}

		protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
		protected override DbTransaction DbTransaction { get { return inner.Transaction; } set { inner.Transaction = (SqliteTransaction)value; } }
		public override void Cancel() { inner.Cancel(); }
		protected override DbParameter CreateDbParameter() { return new SqliteParameter(); }
		/// <summary>
		/// Prepare does nothing in this stub, unlike OleDbCommand.Prepare, which throws when the
		/// connection is not set or not open.
		/// </summary>
		public override void Prepare() { }

		public override int ExecuteNonQuery() { Translate(); return inner.ExecuteNonQuery(); }
		public override object ExecuteScalar() { Translate(); return inner.ExecuteScalar(); }
		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { Translate(); return inner.ExecuteReader(behavior); }

		void Translate()
		{
			inner.CommandText = CommandType == CommandType.StoredProcedure ? "select * from [" + CommandText + "]" : ToSqlite(CommandText);
		}

		/// <summary>Rewrites the Jet SQL the program writes into SQLite's.</summary>
		public static string ToSqlite(string sql)
		{
			sql = Regex.Replace(sql, @"#([^#']+)#", m =>
			{
				DateTime d;
				if (!DateTime.TryParse(m.Groups[1].Value, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)
					&& !DateTime.TryParse(m.Groups[1].Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
					return m.Value;
				return "'" + d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
			});
			sql = Regex.Replace(sql, @"@@IDENTITY", "last_insert_rowid()", RegexOptions.IgnoreCase);
			return Regex.Replace(sql, @"\bNow\(\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
		}
	}
}
