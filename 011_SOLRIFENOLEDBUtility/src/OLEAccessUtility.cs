/*
 * Runs SQL text through a new OLEProvider built from ConnInfo.Conn on each call and returns the
 * resulting DataSet.
 */
#region
using System.Data;
using System.Data.OleDb;
using SOLRIFEN.DBHelper.OLEDataProvider;
using SOLRIFEN.DBCommon;


#endregion

namespace SOLRIFEN.OLEDBUtility
{
	public class OLEAccessUtility
	{
		static public DataSet ExecuteDSSQL(string cmdText)
		{
			OLEProvider provider=new OLEProvider(ConnInfo.Conn);
			return provider.DataSet(cmdText);
		}
	}
}
