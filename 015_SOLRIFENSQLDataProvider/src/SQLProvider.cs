/*
 * Adapts the shared ADO provider to SQL Server, where SqlParameter and SqlDataAdapter are used
 * directly.
 */
using System.Data;
using System.Data.SqlClient;
using SOLRIFEN.DBHelper.DataProvider;

namespace SOLRIFEN.DBHelper.SQLDataProvider
{
	/// <summary>The provider for SQL Server.</summary>
	public class SQLProvider : AdoProvider
	{
		public SQLProvider(IDbConnection connection) : base(connection)
		{
		}

		protected override IDbDataAdapter CreateAdapter(IDbCommand select)
		{
			// The select command must be a SqlCommand, or the cast throws.
			return new SqlDataAdapter((SqlCommand)select);
		}

		protected override IDataParameter ToParameter(IDbCommand cmd, SqlParameter p)
		{
			return p;
		}
	}
}
