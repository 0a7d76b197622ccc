/*
 * Chooses a provider assembly and class name from the database type, loads that DLL from the
 * application's base directory and creates the class with the connection as its sole constructor
 * argument. MSSQL selects the SQL provider; OLE, None and any other value select the OLE provider.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using SOLRIFEN.DBCommon;

namespace SOLRIFEN.DBHelper.DataProvider
{
	public class Reflection
    {
		public static object CreateObject(object dbCnn, ConnInfo.DBType dbtype) 
        {
			string assembly = AppDomain.CurrentDomain.BaseDirectory; 
			string dataproviderPath = "SOLRIFEN.DBHelper.OLEDataProvider";
			string providerPath = dataproviderPath + ".OLEProvider";
			switch(dbtype) 
            {
				case ConnInfo.DBType.MSSQL:
					dataproviderPath = "SOLRIFEN.DBHelper.SQLDataProvider";
					assembly = assembly + dataproviderPath + ".Dll";
					providerPath = dataproviderPath + ".SQLProvider";
					break;
				case ConnInfo.DBType.OLE:
					dataproviderPath = "SOLRIFEN.DBHelper.OLEDataProvider";
					assembly = assembly + dataproviderPath + ".Dll";
					providerPath = dataproviderPath + ".OLEProvider";
					break;
				case ConnInfo.DBType.None:
				default:
					// The OLE names set above act as the fallback, so only the file path is
					// completed here.
					assembly = assembly + dataproviderPath + ".Dll";
					break;
			}
			Assembly asb = Assembly.LoadFrom(assembly);
			return (Provider)asb.CreateInstance(providerPath, true, 
								BindingFlags.DeclaredOnly
								| BindingFlags.Instance
								| BindingFlags.Public
								| BindingFlags.NonPublic, 
								null, 
								new Object[]{dbCnn}, 
								null, 
								null
								);
		}
    }
}
