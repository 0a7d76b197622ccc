/*
 * Each helper builds a command on the given connection, binds the values to its ? marks in order
 * and runs it.
 */
using System;
using System.Data;

namespace SOLRIFEN.Utility
{
	/// <summary>Runs SQL with positional ? parameters on one connection.</summary>
	internal static class Db
	{
		static IDbCommand Command(IDbConnection cnn, string sql, object[] values)
		{
			IDbCommand cmd = cnn.CreateCommand();
			cmd.CommandText = sql;
			// The parameters get no names, so they bind to the ? marks by position; a null value
			// becomes DBNull.
			foreach (object v in values)
			{
				IDbDataParameter p = cmd.CreateParameter();
				p.Value = v ?? DBNull.Value;
				cmd.Parameters.Add(p);
			}
			return cmd;
		}

		public static DataTable Query(IDbConnection cnn, string sql, params object[] values)
		{
			using (IDbCommand cmd = Command(cnn, sql, values))
			using (IDataReader r = cmd.ExecuteReader())
			{
				DataTable t = new DataTable();
				// The table's columns take the reader's names and field types, and every row is
				// read before the table is returned.
				for (int i = 0; i < r.FieldCount; i++)
					t.Columns.Add(r.GetName(i), r.GetFieldType(i));
				while (r.Read())
				{
					object[] row = new object[r.FieldCount];
					r.GetValues(row);
					t.Rows.Add(row);
				}
				return t;
			}
		}

		public static int Exec(IDbConnection cnn, string sql, params object[] values)
		{
			using (IDbCommand cmd = Command(cnn, sql, values))
				return cmd.ExecuteNonQuery();
		}

		public static object Scalar(IDbConnection cnn, string sql, params object[] values)
		{
			using (IDbCommand cmd = Command(cnn, sql, values))
				return cmd.ExecuteScalar();
		}

		/// <summary>Inserts a row and returns its new id.</summary>
		public static int Insert(IDbConnection cnn, string sql, params object[] values)
		{
			Exec(cnn, sql, values);
			// @@IDENTITY is queried on the same connection right after the insert.
			return Convert.ToInt32(Scalar(cnn, "select @@IDENTITY"));
		}

		/// <summary>
		/// Int turns null or DBNull into 0; Date below turns them into null.
		/// </summary>
		public static int Int(object v)
		{
			return v == null || v == DBNull.Value ? 0 : Convert.ToInt32(v);
		}

		public static DateTime? Date(object v)
		{
			return v == null || v == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(v);
		}
	}
}
