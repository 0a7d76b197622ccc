/*
 * Defines the abstract operations every database backend supplies: running SQL text or stored
 * procedures, filling DataSets or DataTables, reading a scalar and fetching one page of rows.
 * Callers obtain a concrete backend through Instance, which delegates to Reflection.CreateObject.
 */
using System.Data;
using System.Data.SqlClient;
using SOLRIFEN.DBCommon;

namespace SOLRIFEN.DBHelper.DataProvider
{
	public abstract class Provider
    {
		public abstract int Execute(string sql);
		public abstract void Execute(string procName, SqlParameter[] parameters);
		public abstract string[] Execute(string procName, SqlParameter[] parameters, int[] parInt);
		public abstract DataSet DataSet(string sql);
		public abstract DataTable DataTable(string sql);
		public abstract DataSet DataSet(string procName, SqlParameter[] parameters);
		public abstract string[] DataSet(string procName, SqlParameter[] parameters, 
												int[] parInt, ref DataSet ds);
		public abstract void SetConnStr(string conn);
		public abstract object ExecuteScalar(string sql);
		public abstract DataTable ExecutePager(int pageIndex, int pageSize, 
							string showString, string queryString, string whereString, 
							string orderString, out int pageCount, out int recordCount);

        /// <summary>
        /// The connection is forwarded unchanged as the concrete provider's constructor argument.
        /// </summary>
        public static Provider Instance(IDbConnection _con, ConnInfo.DBType _type)
		{
			return (Provider)Reflection.CreateObject(_con, _type);
		}
    }
}
