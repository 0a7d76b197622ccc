/*
 * Exercises the document-management data layer against the database and data directory that TestDb
 * provides: login, the folder tree, saving and finding documents, locking, deleting and restoring
 * them, temporary marks, and zipping folders. Each test instance gets its connection from
 * TestDb.Open when it is constructed. The "db" collection keeps xUnit from running these tests in
 * parallel with the other classes in that collection, which use the same files under TestDb.Dir.
 * Documents are first written under TestDb.Dir/source by Source and then handed to SaveFile, which
 * places them under the Data tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.Utility;
using Xunit;

namespace SOLRIFEN.Tests
{
    [Collection("db")]
    public class DataAccessTests
    {
        readonly ConnInfo cnn = TestDb.Open();
        readonly SOLRIFEN_User admin = new SOLRIFEN_User { UserName = "admin" };

        /// <summary>
        /// File.WriteAllText overwrites, so calling this again with the same name replaces the
        /// content; the second plan.txt save depends on that to carry the v2 text.
        /// </summary>
        static string Source(string name, string text)
        {
            string dir = Path.Combine(TestDb.Dir, "source");
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void LoginChecksThePassword()
        {
            Assert.Equal("admin", SolrifenOpts.login(cnn, "admin", "123456").UserName);
            Assert.Null(SolrifenOpts.login(cnn, "admin", "654321"));
            Assert.Null(SolrifenOpts.login(cnn, "nobody", "123456"));
        }

        [Fact]
        public void FoldersAreAddedListedRenamedAndDeletedWithTheirDocuments()
        {
            // folder_Add returns "id*name". With no name given it uses 新建文档夹, and a second unnamed
            // folder under the same parent gets the suffix (2).
            string top = clsFile.folder_Add(cnn, 0);
            Assert.Equal("新建文档夹", top.Split('*')[1]);
            Assert.Equal("新建文档夹(2)", clsFile.folder_Add(cnn, 0).Split('*')[1]);
            int topId = int.Parse(top.Split('*')[0]);
            int child = int.Parse(clsFile.folder_Add(cnn, topId, "报告").Split('*')[0]);
            // A duplicate name under the same parent is refused: folder_Add returns
            // clsFile.AddFailed, and solrifen_AddFolder returns -2.
            Assert.Equal(clsFile.AddFailed, clsFile.folder_Add(cnn, topId, "报告"));
            Assert.Equal(-2, SolrifenOpts.solrifen_AddFolder(cnn, topId, "报告", ""));
            Assert.Equal(2, SolrifenOpts.SelectFolder(cnn).Count);
            Assert.Equal("报告", SolrifenOpts.SelectChildFolder(cnn, topId).Single().FolderName);
            // Folder paths mirror the tree under TestDb.Dir/Data, so renaming the top folder below
            // must move the child's path with it.
            Assert.Equal(Path.Combine(TestDb.Dir, "Data", "新建文档夹", "报告"), SOLRIFENFunction.GetFolderPath(cnn, child, ""));

            // Renaming to the name a sibling already has fails.
            Assert.False(SolrifenOpts.solrifen_RenameFolder(cnn, topId, "新建文档夹(2)", "", 0));
            Assert.True(SolrifenOpts.solrifen_RenameFolder(cnn, topId, "项目", "", 0));
            Assert.Equal(Path.Combine(TestDb.Dir, "Data", "项目", "报告"), SOLRIFENFunction.GetFolderPath(cnn, child, ""));

            SOLRIFENFunction.SaveFile(cnn, admin, child, "a.txt", Source("a.txt", "x"));
            Assert.Single(SolrifenOpts.getFolderFile(cnn, topId, 99));
            Assert.Empty(SolrifenOpts.getFolderFile(cnn, topId, 88));
            // Deleting with true removes the child folder and the document saved in it too, which
            // the three checks after this one confirm.
            Assert.Equal(1, SolrifenOpts.solrifen_delFolder(cnn, topId, true));
            Assert.Empty(SolrifenOpts.SelectChildFolder(cnn, topId));
            Assert.Empty(SolrifenOpts.getFolderFile(cnn, 0, 99));
            Assert.Equal(0, SolrifenOpts.getFolderInfo(cnn, topId).Tables[0].Rows.Count);
        }

        [Fact]
        public void SavedDocumentsAreFoundLockedDeletedAndRestored()
        {
            int folder = SolrifenOpts.solrifen_AddFolder(cnn, 0, "文档", "");
            SOLRIFENFunction.SaveFile(cnn, admin, folder, "plan.txt", Source("plan.txt", "年度计划"));
            // The file is created empty and then overwritten with 2000 zero bytes. That puts it
            // above the 1024-byte bound of the property search, while plan.txt, at 15 UTF-8 bytes,
            // stays below it.
            File.WriteAllBytes(Source("big.doc", ""), new byte[2000]);
            SOLRIFENFunction.SaveFile(cnn, admin, folder, "big.doc", Path.Combine(TestDb.Dir, "source", "big.doc"));
            SOLRIFENFunction.SaveFile(cnn, admin, folder, "plan.txt", Source("plan.txt", "年度计划 v2"));
            Assert.True(File.Exists(Path.Combine(TestDb.Dir, "Data", "文档", "plan.txt")));

            SOLRIFEN_FileList plan = SolrifenOpts.getFolderFile(cnn, folder, "plan.txt");
            Assert.Equal(new[] { "txt", "big.doc" }, new[] { plan.fileType, SolrifenOpts.solrifen_fileFind(cnn, "doc", 1).Single().fileName });
            // Equal hashes show that the second save of plan.txt replaced the stored copy with the
            // v2 content.
            Assert.Equal(SOLRIFENFunction.MD5File(Path.Combine(TestDb.Dir, "Data", "文档", "plan.txt")), SOLRIFENFunction.MD5File(Source("same.txt", "年度计划 v2")));
            Assert.Equal("plan.txt", SolrifenOpts.solrifen_fileFind(cnn, "lan", 2).Single().fileName);
            // The condition the main window builds for "by property": last access within a range and a size.
            string where = " FileLastDate>=#" + DateTime.Now.AddDays(-1) + "# and FileLastDate<=#" + DateTime.Now.AddDays(1) + "# and FileSize>=" + 1024;
            Assert.Equal("big.doc", SolrifenOpts.solrifen_fileFind(cnn, where, 3).Single().fileName);
            Assert.Equal(2, SolrifenOpts.solrifen_fileFind(cnn, " (FileType='txt' or FileType='doc')", 4).Count);
            Assert.True(SOLRIFENFunction.FileContextFind(Path.Combine(TestDb.Dir, "Data", "文档", "plan.txt"), "计划 v2"));

            Assert.True(SolrifenOpts.solrifen_fileLock(cnn, plan.id, true));
            Assert.Equal(1, SolrifenOpts.getFileInfo(cnn, plan.id).islock);
            Assert.True(SolrifenOpts.solrifen_fileLock(cnn, plan.id, false));
            Assert.Equal(0, SolrifenOpts.getFileInfo(cnn, plan.id).islock);

            // Mode 1 only marks the document deleted (isdelete 1), which hides it from the name
            // search. Mode 2 brings it back, and mode 3 removes the record, so a second mode 3
            // delete affects 0 rows.
            Assert.Equal(1, SolrifenOpts.solrifen_filedelete(cnn, plan.id, 1));
            Assert.Equal(1, SolrifenOpts.getFolderFile(cnn, folder, 88).Single(f => f.id == plan.id).isdelete);
            Assert.Empty(SolrifenOpts.solrifen_fileFind(cnn, "plan", 2));
            Assert.Equal(1, SolrifenOpts.solrifen_filedelete(cnn, plan.id, 2));
            Assert.Single(SolrifenOpts.solrifen_fileFind(cnn, "plan", 2));
            SolrifenOpts.solrifen_fileRename(cnn, plan.id, "plan.rtf");
            // Renaming also rederives the type from the new extension, without the dot.
            Assert.Equal("rtf", SolrifenOpts.getFileInfo(cnn, plan.id).fileType);
            Assert.Equal(1, SolrifenOpts.solrifen_filedelete(cnn, plan.id, 3));
            Assert.Null(SolrifenOpts.getFileInfo(cnn, plan.id));
            Assert.Equal(0, SolrifenOpts.solrifen_filedelete(cnn, plan.id, 3));
            // A failing statement is reported as false rather than thrown.
            Assert.False(SolrifenOpts.ExecFileSql(cnn, "update [nosuchtable] set a=1"));
        }

        [Fact]
        public void TemporaryMarkIsListedAndRemoved()
        {
            string path = Source("temp.txt", "t");
            SolrifenOpts.tempFileTran(cnn, path, 1, DateTime.Now.AddDays(7).ToString());
            // Marking the same path twice still leaves a single temporary entry, as Single below
            // requires.
            SolrifenOpts.tempFileTran(cnn, path, 1, DateTime.Now.AddDays(7).ToString());
            SOLRIFEN_FileList temp = SolrifenOpts.getTempFile(cnn, 0).Single();
            Assert.Equal(path, temp.filePath);
            Assert.Equal("txt", temp.fileType);
            // Removal in mode 3 takes the entry's id as text, not its path.
            SolrifenOpts.tempFileTran(cnn, temp.id.ToString(), 3);
            Assert.Empty(SolrifenOpts.getTempFile(cnn, 0));
            Assert.Contains("txt", SolrifenOpts.GetFileType(cnn, "").Split(';'));
        }

        [Fact]
        public void ZipOfAFolderHoldsItsFiles()
        {
            string dir = Path.Combine(TestDb.Dir, "zipme");
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "a.txt"), "a");
            File.WriteAllText(Path.Combine(dir, "sub", "b.txt"), "b");
            string zip = Path.Combine(TestDb.Dir, "one.zip");
            // With true, entry names are relative to the folder itself and use forward slashes, as
            // the sorted list shows.
            SharpZipLibHelper.Compress(dir, zip, true);
            using (var z = new ZipFile(zip))
                Assert.Equal(new[] { "a.txt", "sub/b.txt" }, z.Cast<ZipEntry>().Select(e => e.Name).OrderBy(n => n));
            string list = Path.Combine(TestDb.Dir, "list.zip");
            // File.Delete does not throw for a missing file, so this only clears a zip left over
            // from an earlier run.
            File.Delete(list);
            Assert.True(SharpZipLibHelper.CompressByPathList(new List<string> { dir }, list));
            using (var z = new ZipFile(list))
                Assert.Equal(new[] { "zipme/a.txt", "zipme/sub/b.txt" }, z.Cast<ZipEntry>().Select(e => e.Name).OrderBy(n => n));
            // A path that does not exist makes the list compression return false.
            Assert.False(SharpZipLibHelper.CompressByPathList(new List<string> { Path.Combine(dir, "missing") }, Path.Combine(TestDb.Dir, "bad.zip")));
        }
    }
}
