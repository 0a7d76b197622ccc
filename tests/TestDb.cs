/*
 * Recreates both databases before each fact and opens them through ConnInfo. Open first restores
 * the shipped settings file, then reads the program and document database names from its
 * connection strings. It deletes each file and rebuilds it by running the matching schema script,
 * then opens both connections.
 */
using System;
using System.IO;
using Mono.Data.Sqlite;
using SOLRIFEN.DBCommon;
using SOLRIFEN.GeneralUtility;

namespace SOLRIFEN.Tests
{
    /// <summary>Fresh program and document databases from the shipped schema, opened as the main window opens them.</summary>
    static class TestDb
    {
        /// <summary>
        /// Ends with a separator, which Open relies on when it appends the program database name
        /// without Path.Combine.
        /// </summary>
        public static readonly string Dir = ProgramFolder.Base();
        const string Key = "1111111111111111";

        static void Create(string file, string schema)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // The directory is created first because File.Delete throws on a missing directory,
            // though not on a missing file.
            File.Delete(file);
            using (var c = new SqliteConnection("Data Source=" + file + ";Version=3"))
            {
                c.Open();
                using (var cmd = c.CreateCommand())
                {
                    // The whole schema script runs as one command.
                    cmd.CommandText = File.ReadAllText(Path.Combine(Dir, "..", "..", "..", "013_SOLRIFENCore", "sql", schema));
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public static System.Data.DataTable Query(System.Data.IDbConnection c, string sql)
        {
            var cmd = c.CreateCommand();
            cmd.CommandText = sql;
            var t = new System.Data.DataTable();
            using (var r = cmd.ExecuteReader())
                t.Load(r);
            return t;
        }

        public static string Jet(string file)
        {
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file + ";Jet OLEDB:Database Password=";
        }

        /// <summary>New empty databases where the shipped settings point, and a ConnInfo with both open.</summary>
        public static ConnInfo Open()
        {
            // Each test starts from the shipped settings file.
            File.Copy(Path.Combine(Dir, "..", "..", "..", "013_SOLRIFENCore", "SOLRIFEN_Info.xml"), Path.Combine(Dir, "SOLRIFEN_Info.xml"), true);
            string program = Dir + GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "ACCESSDbname", Key);
            // The document database lives in a Data folder under Dir.
            string data = Path.Combine(Dir, "Data", GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "ACCESSDataDbname", Key));
            Create(program, "program.sql");
            Create(data, "document.sql");
            var cnn = new ConnInfo { DbContext = ConnInfo.DBType.Access, DbConnString = Jet(program), accessFileDbConnString = Jet(data) };
            cnn.GetDBCnn(cnn.DbConnString);
            // Both connections are opened here, so each fact gets them ready to use.
            cnn.GetDBCnnAcceFile(cnn.accessFileDbConnString);
            return cnn;
        }
    }
}
