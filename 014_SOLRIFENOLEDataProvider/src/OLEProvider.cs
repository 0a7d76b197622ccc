/*
 * Adapts the shared ADO provider to Access; its adapters come from the factory that the .config
 * names.
 */
using System.Data;
using System.Data.SqlClient;
using SOLRIFEN.DBCommon;
using SOLRIFEN.DBHelper.DataProvider;

namespace SOLRIFEN.DBHelper.OLEDataProvider
{
	/// <summary>The provider for Access, over a connection from ConnInfo's Access factory.</summary>
	public class OLEProvider : AdoProvider
	{
		public OLEProvider(IDbConnection connection) : base(connection)
		{
		}

		protected override IDbDataAdapter CreateAdapter(IDbCommand select)
		{
			IDbDataAdapter adapter = ConnInfo.AccessFactory().CreateDataAdapter();
			adapter.SelectCommand = select;
			return adapter;
		}

		/// <summary>
		/// Only the name, direction and value are copied from the SqlParameter into a parameter of
		/// the Access command's own type.
		/// </summary>
		protected override IDataParameter ToParameter(IDbCommand cmd, SqlParameter p)
		{
			IDbDataParameter q = cmd.CreateParameter();
			q.ParameterName = p.ParameterName;
			q.Direction = p.Direction;
			q.Value = p.Value;
			return q;
		}
	}
}
