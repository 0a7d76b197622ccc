using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Xml;
using JetSqlite;
using SOLRIFEN.DBCommon;
using SOLRIFEN.DBHelper.DataProvider;
using SOLRIFEN.DBHelper.OLEDataProvider;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.OLEDBUtility;
using Xunit;

namespace SOLRIFEN.Tests
{
    [Collection("db")]
    public class DatabaseTests
    {
        [Fact]
        public void ShippedSettingsOpenBothDatabasesAndTheSeedUserIsThere()
        {
            ConnInfo cnn = TestDb.Open();
            Assert.Equal(ConnectionState.Open, cnn.DbCnn.State);
            Assert.Equal(ConnectionState.Open, cnn.FileCnn.State);
            // After Open, the static ConnInfo.Conn is the very same object as DbCnn.
            Assert.Same(cnn.DbCnn, ConnInfo.Conn);
            DataSet ds = OLEAccessUtility.ExecuteDSSQL("select [UserName] from [tblUser] where [Password]='123456'");
            Assert.Equal("admin", ds.Tables[0].Rows[0][0]);
        }

        [Fact]
        public void ProviderInstanceLoadsEachProviderFromItsFile()
        {
            ConnInfo cnn = TestDb.Open();
            Assert.IsType<OLEProvider>(Provider.Instance(cnn.FileCnn, ConnInfo.DBType.accessFile));
            // The accessFile and DBNull types both give the OLE provider; the SQL Server one is
            // checked only by class name.
            Assert.IsType<OLEProvider>(Provider.Instance(cnn.FileCnn, ConnInfo.DBType.DBNull));
            Assert.Equal("SQLProvider", Provider.Instance(new System.Data.SqlClient.SqlConnection(), ConnInfo.DBType.SQLSERVER).GetType().Name);
        }

        [Fact]
        public void JetDateLiteralsAndBracketNamesRunOnTheStandIn()
        {
            ConnInfo cnn = TestDb.Open();
            Provider p = Provider.Instance(cnn.FileCnn, ConnInfo.DBType.Access);
            p.Execute("insert into [tblfile] ([FolderID],[FileName],[FileLastDate],[FileSize]) values (1,'a.txt',#" + new DateTime(2024, 1, 5, 10, 0, 0) + "#,10)");
            p.Execute("insert into [tblfile] ([FolderID],[FileName],[FileLastDate],[FileSize]) values (1,'b.txt',#" + new DateTime(2024, 3, 1) + "#,10)");
            // The fragment the main window builds for a date search.
            string where = " FileLastDate>=#" + new DateTime(2024, 1, 1) + "# and FileLastDate<=#" + new DateTime(2024, 2, 1) + "#";
            DataTable t = p.DataTable("select [FileName] from [tblfile] where" + where);
            Assert.Single(t.Rows);
            Assert.Equal("a.txt", t.Rows[0][0]);
            // @@IDENTITY becomes last_insert_rowid(), the id of the b.txt row just inserted, so
            // exactly one row is updated.
            Assert.Equal(1, p.Execute("update [tblfile] set folderid=2 where id=" + p.ExecuteScalar("select @@IDENTITY")));
            int pages, rows;
            // Both rows have FileSize 10. The asserts expect 2 pages and 2 rows, and the page read
            // back holds b.txt, the second name in FileName order.
            DataTable page = p.ExecutePager(2, 1, "[FileName]", "[tblfile]", "FileSize=10", "[FileName]", out pages, out rows);
            Assert.Equal(new[] { 2, 2 }, new[] { pages, rows });
            Assert.Equal("b.txt", page.Rows[0][0]);
        }

        [Fact]
        public void SettingsRoundTrip()
        {
            string file = Path.Combine(TestDb.Dir, "settings-test.xml");
            File.Copy(Path.Combine(TestDb.Dir, "SOLRIFEN_Info.xml"), file, true);
            // Values are stored encrypted with the given key, so "x.mdb" never appears in the file
            // as plain text.
            GeneralFunction.SaveConnectionString(file, "connectionStrings", new ArrayList { "ACCESSDbname", "NewName" }, new ArrayList { "x.mdb", "中文 value" }, "1111111111111111");
            Assert.Equal("x.mdb", GeneralFunction.GetConnectionStringByName(file, "connectionStrings", "ACCESSDbname", "1111111111111111"));
            // The name is looked up without regard to case.
            Assert.Equal("中文 value", GeneralFunction.GetConnectionStringByName(file, "connectionStrings", "newname", "1111111111111111"));
            Assert.DoesNotContain("x.mdb", File.ReadAllText(file));
            GeneralFunction.SetConfigXmlValue(file, "appSettings", "SkinFile", "mnuFacexpblue");
            Assert.Equal("mnuFacexpblue", GeneralFunction.GetConfigXmlValue(file, "appSettings", "skinfile"));
            // With an empty key, the asserts expect the DefaultDBIP section's own value,
            // 127.0.0.1.
            Assert.Equal("127.0.0.1", GeneralFunction.GetConfigXmlValue(file, "DefaultDBIP", ""));
            Assert.Equal("", GeneralFunction.GetConfigXmlValue(file, "appSettings", "NoSuchKey"));
        }
    }
}
