/*
 * Runs SQL text and stored procedures on one shared IDbConnection, opening it on demand and
 * leaving it open after each command. Every public method builds its command through Command,
 * which converts each SqlParameter with the subclass's ToParameter. Result sets come back through
 * Fill with the subclass's adapter, and output values are read back by position once the command
 * has run. SetConnStr closes the connection before swapping the string, so the next command
 * reopens it with the new settings.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace SOLRIFEN.DBHelper.DataProvider
{
	/// <summary>
	/// Provider over one open ADO.NET connection; a concrete provider gives the data adapter and
	/// turns the SqlParameter arguments into its own parameters.
	/// </summary>
	public abstract class AdoProvider : Provider
	{
		/// <summary>
		/// Shared by every command; it stays open between calls until SetConnStr closes it.
		/// </summary>
		protected IDbConnection Connection;

		protected AdoProvider(IDbConnection connection)
		{
			Connection = connection;
		}

		protected abstract IDbDataAdapter CreateAdapter(IDbCommand select);
		protected abstract IDataParameter ToParameter(IDbCommand cmd, SqlParameter p);

		IDbCommand Command(string text, CommandType type, SqlParameter[] parameters)
		{
			// The first command after construction or after SetConnStr opens the connection, and
			// later commands reuse it.
			if (Connection.State != ConnectionState.Open)
				Connection.Open();
			IDbCommand cmd = Connection.CreateCommand();
			cmd.CommandText = text;
			cmd.CommandType = type;
			// The plain SQL overloads pass null and get a command without parameters. Array order
			// is kept, and the parInt indexes used by Outputs rely on that order.
			if (parameters != null)
				foreach (SqlParameter p in parameters)
					cmd.Parameters.Add(ToParameter(cmd, p));
			return cmd;
		}

		DataSet Fill(IDbCommand cmd)
		{
			DataSet ds = new DataSet();
			CreateAdapter(cmd).Fill(ds);
			return ds;
		}

		/// <summary>The values of the parameters at the given indexes, after the command ran.</summary>
		static string[] Outputs(IDbCommand cmd, int[] parInt)
		{
			// A null parInt yields an empty array. Each entry is a position in the SqlParameter
			// array that was passed in. Convert.ToString turns null and DBNull into "".
			string[] values = new string[parInt == null ? 0 : parInt.Length];
			for (int i = 0; i < values.Length; i++)
				values[i] = Convert.ToString(((IDataParameter)cmd.Parameters[parInt[i]]).Value);
			return values;
		}

		public override int Execute(string sql)
		{
			using (IDbCommand cmd = Command(sql, CommandType.Text, null))
				return cmd.ExecuteNonQuery();
		}

		public override void Execute(string procName, SqlParameter[] parameters)
		{
			using (IDbCommand cmd = Command(procName, CommandType.StoredProcedure, parameters))
				cmd.ExecuteNonQuery();
		}

		public override string[] Execute(string procName, SqlParameter[] parameters, int[] parInt)
		{
			using (IDbCommand cmd = Command(procName, CommandType.StoredProcedure, parameters))
			{
				cmd.ExecuteNonQuery();
				return Outputs(cmd, parInt);
			}
		}

		public override DataSet DataSet(string sql)
		{
			using (IDbCommand cmd = Command(sql, CommandType.Text, null))
				return Fill(cmd);
		}

		public override DataTable DataTable(string sql)
		{
			// Takes the first result set, so a statement that returns none throws here instead of
			// returning null.
			return DataSet(sql).Tables[0];
		}

		public override DataSet DataSet(string procName, SqlParameter[] parameters)
		{
			using (IDbCommand cmd = Command(procName, CommandType.StoredProcedure, parameters))
				return Fill(cmd);
		}

		public override string[] DataSet(string procName, SqlParameter[] parameters, int[] parInt, ref DataSet ds)
		{
			using (IDbCommand cmd = Command(procName, CommandType.StoredProcedure, parameters))
			{
				// The output values are read only after Fill has run the procedure and consumed
				// its results.
				ds = Fill(cmd);
				return Outputs(cmd, parInt);
			}
		}

		public override void SetConnStr(string conn)
		{
			// ConnectionString can only be changed on a closed connection, so it is closed first;
			// the next command reopens it.
			if (Connection.State != ConnectionState.Closed)
				Connection.Close();
			Connection.ConnectionString = conn;
		}

		public override object ExecuteScalar(string sql)
		{
			using (IDbCommand cmd = Command(sql, CommandType.Text, null))
				return cmd.ExecuteScalar();
		}

		/// <summary>
		/// Page pageIndex (from 1) of pageSize rows of "select showString from queryString where
		/// whereString order by orderString", with the number of pages and of rows.
		/// </summary>
		public override DataTable ExecutePager(int pageIndex, int pageSize, string showString, string queryString,
			string whereString, string orderString, out int pageCount, out int recordCount)
		{
			// An empty where or order string leaves that clause out of both statements.
			string where = string.IsNullOrEmpty(whereString) ? "" : " where " + whereString;
			recordCount = Convert.ToInt32(ExecuteScalar("select count(*) from " + queryString + where));
			// Ceiling division: 25 rows with pageSize 10 gives (25 + 9) / 10 = 3 pages. A pageSize
			// of 0 or less gives 0 pages and avoids dividing by zero.
			pageCount = pageSize <= 0 ? 0 : (recordCount + pageSize - 1) / pageSize;
			string order = string.IsNullOrEmpty(orderString) ? "" : " order by " + orderString;
			// Loads every matching row and then copies one page into a clone, which has the same
			// columns but no rows.
			DataTable all = DataTable("select " + showString + " from " + queryString + where + order);
			DataTable page = all.Clone();
			// Pages count from 1, and 0 or a negative pageIndex is treated as page 1. With
			// pageIndex 3 and pageSize 10, rows 20 to 29 are copied; with only 25 rows that is 20
			// to 24, and a page past the end is empty.
			int first = Math.Max(pageIndex - 1, 0) * pageSize;
			for (int i = first; i < all.Rows.Count && i < first + pageSize; i++)
				page.ImportRow(all.Rows[i]);
			return page;
		}
	}
}
