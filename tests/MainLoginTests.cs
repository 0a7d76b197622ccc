/*
 * Drives the document manager's forms and helpers against the shared test database. Each test
 * builds its own folders and files under TestDb.Dir and registers them through SolrifenOpts and
 * SOLRIFENFunction. It then shows forms, fills their controls and clicks their buttons as a user
 * would. Finally it checks the form's DialogResult and what the database or disk holds afterwards.
 * While a Dialogs instance is in scope it records the texts of messages shown and can act on forms
 * as they open; its static helpers read, set and call private members.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.MainLogin;
using SOLRIFEN.Utility;
using Xunit;

namespace SOLRIFEN.Tests
{
    /// <summary>
    /// The xUnit collection "db" keeps these tests from running in parallel with other classes in
    /// the same collection, which share the database and the folders under TestDb.Dir.
    /// </summary>
    [Collection("db")]
    public class MainLoginTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets its own connection
        /// from TestDb.Open.
        /// </summary>
        readonly ConnInfo cnn = TestDb.Open();
        /// <summary>
        /// The acting user handed to every form; only the user name is filled in.
        /// </summary>
        readonly CurrentInfo user = new CurrentInfo { CurrentUser = new SOLRIFEN_User { UserName = "admin" } };
        /// <summary>
        /// Folders registered through solrifen_AddFolder get their directories here, and the scan
        /// and archive tests point GlobalParams.DataPath at it.
        /// </summary>
        static readonly string DataDir = Path.Combine(TestDb.Dir, "Data");


        /// <summary>
        /// Returns TestDb.Dir combined with name as an empty directory, first deleting anything
        /// left there by an earlier run. The name may include subfolders, as in Data/详情.
        /// </summary>
        static string Fresh(string name)
        {
            string dir = Path.Combine(TestDb.Dir, name);
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Creates a top-level folder (parent 0) and writes text to a source file in a separate
        /// src- directory. It saves that file into the folder under name and returns the new folder
        /// id.
        /// </summary>
        int SavedDocument(string folder, string name, string text)
        {
            // Empties the folder's data directory first so that files from an earlier run are not
            // found there.
            Fresh(Path.Combine("Data", folder));
            int id = SolrifenOpts.solrifen_AddFolder(cnn, 0, folder, "");
            string source = Path.Combine(Fresh("src-" + folder), name);
            File.WriteAllText(source, text);
            SOLRIFENFunction.SaveFile(cnn, user.CurrentUser, id, name, source);
            return id;
        }

        [Fact]
        public void DocumentDetailsRemarkAndTemporaryMark()
        {
            // Five ASCII characters, so the details are expected to report a size of 5.
            int folder = SavedDocument("详情", "a.txt", "12345");
            SOLRIFEN_FileList doc = SolrifenOpts.getFolderFile(cnn, folder, "a.txt");
            string dir = SOLRIFENFunction.GetFolderPath(cnn, folder, "");
            using (var info = new frm_FileInfo { cnnInfo = cnn, CurrentUserInfo = user, fileID = doc.id, filename = "a.txt", filepath = dir, typeName = "详情" })
            {
                info.Show();
                // Details is filled on Show: the name, the extension without its dot, the byte
                // size and the unlocked status of a newly saved document.
                Assert.Equal(new[] { "a.txt", "txt", "5", "未锁定" }, new[] { info.Details["名称"], info.Details["类型"], info.Details["大小"], info.Details["状态"] });
            }
            // Dialogs is in scope so that any message raised while saving is recorded.
            using (var dialogs = new Dialogs())
            using (var remark = new frm_remarks { cnnInfo = cnn, CurrentUserInfo = user, id = (short)doc.id, addname = "a.txt" })
            {
                remark.Show();
                remark.txtRemark.Text = "年度合同";
                remark.btnOK.PerformClick();
                Assert.Equal(DialogResult.OK, remark.DialogResult);
            }
            // A second form built without addname must load the stored remark on Show, which
            // proves the first form saved it.
            using (var again = new frm_remarks { cnnInfo = cnn, CurrentUserInfo = user, id = (short)doc.id })
            {
                again.Show();
                Assert.Equal("年度合同", again.remark);
            }
            using (var temp = new Frm_TempSet { cnnInfo = cnn, CurrentUserInfo = user, fileID = doc.id, fileName = "a.txt", filePath = dir })
            {
                temp.Show();
                // Sets an expiry three days ahead; clicking OK stores the temporary mark.
                temp.dtpExpire.Value = DateTime.Now.AddDays(3);
                temp.btnOK.PerformClick();
                Assert.Equal(DialogResult.OK, temp.DialogResult);
            }
            // getTempFile with 0 must return exactly one entry, holding the folder path plus the
            // file name, so no other temporary mark may exist at this point.
            Assert.Equal(Path.Combine(dir, "a.txt"), SolrifenOpts.getTempFile(cnn, 0).Single().filePath);
        }

        [Fact]
        public void FolderMergeMovesTheDocumentsAndRemovesTheFolder()
        {
            // Both folders hold a file named same.txt, so the merge has to rename one of them.
            int from = SavedDocument("合并甲", "same.txt", "from");
            int to = SavedDocument("合并乙", "same.txt", "to");
            string toDir = SOLRIFENFunction.GetFolderPath(cnn, to, "");
            using (var dialogs = new Dialogs())
            using (var merge = new Frm_FolderMerger { cnnInfo = cnn, CurrentUserInfo = user })
            {
                merge.Show();
                merge.cmbFrom.SelectedItem = merge.cmbFrom.Items.Cast<Frm_FolderMerger.FolderItem>().Single(i => i.Id == from);
                // Choosing the same folder as source and target must be refused with exactly one
                // message and no merge.
                merge.cmbTo.SelectedItem = merge.cmbTo.Items.Cast<Frm_FolderMerger.FolderItem>().Single(i => i.Id == from);
                merge.btnOK.PerformClick();
                Assert.Single(dialogs.Texts);
                merge.cmbTo.SelectedItem = merge.cmbTo.Items.Cast<Frm_FolderMerger.FolderItem>().Single(i => i.Id == to);
                merge.btnOK.PerformClick();
                Assert.Equal(DialogResult.OK, merge.DialogResult);
            }
            // The target keeps its own same.txt and receives the moved file as same(2).txt.
            Assert.Equal(new[] { "same(2).txt", "same.txt" }, SolrifenOpts.getFolderFile(cnn, to, 88).Select(f => f.fileName).OrderBy(n => n));
            // The content "from" shows that the renamed file is the one that came from the source
            // folder.
            Assert.Equal("from", File.ReadAllText(Path.Combine(toDir, "same(2).txt")));
            // No rows are left for the source folder, so the merge removed it.
            Assert.Equal(0, SolrifenOpts.getFolderInfo(cnn, from).Tables[0].Rows.Count);
        }

        [Fact]
        public void EditorUndoesAndRedoesAndKnowsWhenTheTextChanged()
        {
            string file = Path.Combine(Fresh("editor"), "note.txt");
            File.WriteAllText(file, "第一行");
            var editor = new frm_FileNew();
            int undo = -1, redo = -1;
            // The event hands over the undo and redo collections; their counts are recorded after
            // each change.
            editor.EnableControlsEvent += (u, r) => { undo = u.Count; redo = r.Count; };
            // Loading a file puts one entry on the undo stack but does not count as a change.
            editor.showfiletext(file);
            Assert.False(editor.IsChange);
            Assert.Equal(1, undo);
            editor.richTextBox1.AppendText("\n第二行");
            Assert.True(editor.IsChange);
            Assert.Equal(2, undo);
            // Undo returns to the loaded text, leaving one undo entry and one redo entry.
            editor.fileundo();
            Assert.Equal("第一行", editor.richTextBox1.Text);
            Assert.Equal(new[] { 1, 1 }, new[] { undo, redo });
            editor.fileredo();
            Assert.Equal("第一行\n第二行", editor.richTextBox1.Text);
            editor.filename = "note.txt";
            // Renaming through changefileName clears IsChange.
            editor.changefileName();
            Assert.False(editor.IsChange);
            // Saving from the main window keeps a .txt plain text.
            editor.filefullname = file;
            using (var main = new FrmMainNew())
            {
                // The editor is placed in the main window's private frmfilenew field so that its
                // savefile writes this editor's text to filefullname.
                Dialogs.Set(main, "frmfilenew", editor);
                Dialogs.Call(main, "savefile");
            }
            Assert.Equal("第一行\n第二行", File.ReadAllText(file));
        }

        [Fact]
        public void ColumnSorterOrdersSizesAsNumbersAndNamesAsText()
        {
            var list = new ListView();
            foreach (var size in new[] { "100", "9", "20" })
                list.Items.Add(new ListViewItem(new[] { "f" + size, size }));
            // Compared as text, the sizes 100, 9 and 20 would sort as 100, 20, 9; the sorter must
            // compare them as numbers.
            var sorter = new ListViewColumnSorter { SortColumn = 1, Order = SortOrder.Ascending };
            var items = list.Items.Cast<ListViewItem>().ToList();
            items.Sort(sorter.Compare);
            Assert.Equal(new[] { "9", "20", "100" }, items.Select(i => i.SubItems[1].Text));
            // Descending order on the name column gives f9, f20, f100, because as text "f9" sorts
            // after "f20" and "f20" after "f100".
            sorter.Order = SortOrder.Descending;
            sorter.SortColumn = 0;
            items.Sort(sorter.Compare);
            Assert.Equal(new[] { "f9", "f20", "f100" }, items.Select(i => i.Text));
        }

        [Fact]
        public void FirstStartScanRegistersTheDocumentFolder()
        {
            string root = Fresh(Path.Combine("Data", "扫描"));
            Directory.CreateDirectory(Path.Combine(root, "子"));
            File.WriteAllText(Path.Combine(root, "子", "b.txt"), "b");
            // This file sits at the top level next to the subfolder, and its .xyz extension is
            // expected to keep it out of the scan.
            File.WriteAllText(Path.Combine(root, "skip.xyz"), "x");
            // Here the path has no trailing separator, while the archive test adds one.
            GlobalParams.DataPath = DataDir;
            int raised = 0;
            using (var scan = new FrmScan { cnnInfo = cnn, CurrentUserInfo = user })
            {
                scan.ShowFileToTreeEvent += () => raised++;
                // ShowDialog returns only once the scan has finished, so the event count can be
                // checked right after.
                scan.ShowDialog();
            }
            Assert.Equal(1, raised);
            // The scanned directory becomes a top-level folder whose only child is 子, holding
            // b.txt. The top folder itself holds no files, since skip.xyz was not registered.
            SOLRIFEN_FolderTree top = SolrifenOpts.SelectFolder(cnn).Cast<SOLRIFEN_FolderTree>().Single(f => f.FolderName == "扫描");
            SOLRIFEN_FolderTree sub = SolrifenOpts.SelectChildFolder(cnn, top.Id).Single();
            Assert.Equal("子", sub.FolderName);
            Assert.Equal("b.txt", SolrifenOpts.getFolderFile(cnn, sub.Id, 88).Single().fileName);
            Assert.Empty(SolrifenOpts.getFolderFile(cnn, top.Id, 88));
        }

        [Fact]
        public void AutomaticArchiveReadsTheListThePickerWrote()
        {
            string source = Fresh("归档");
            File.WriteAllText(Path.Combine(source, "c.txt"), "c");
            File.WriteAllText(Path.Combine(source, "d.doc"), "d");
            GlobalParams.DataPath = DataDir + "/";
            // The picker writes its list to ImportFiles.xml in the program folder; the finally
            // block deletes it so later tests start without it.
            string list = Path.Combine(Application.StartupPath, "ImportFiles.xml");
            int raised = 0;
            try
            {
                using (var dialogs = new Dialogs())
                using (var search = new FrmSearchResult { cnnInfo = cnn })
                {
                    search.AutoTranFileEvent += () => raised++;
                    search.Show();
                    search.clbFolders.Items.Add(source, true);
                    // When the file-list picker opens, its private Next button is clicked, which
                    // writes the list and closes the picker.
                    dialogs.On<SOLRIFEN.FileSeach.FrmFileList>(f => Dialogs.Field<Button>(f, "btnNext").PerformClick());
                    search.btnOK.PerformClick();
                }
                Assert.Equal(1, raised);
                var doc = new XmlDocument();
                doc.Load(list);
                // One File node for each of the two source files.
                Assert.Equal(2, doc.SelectNodes("Files/FileList/File").Count);

                using (var dialogs = new Dialogs())
                using (var archive = new FrmAutoPrcoess { cnnInfo = cnn, CurrentUserInfo = user, HasFolder = new Hashtable() })
                {
                    Assert.Equal(DialogResult.OK, archive.ShowDialog());
                    // The summary message must report two saved files.
                    Assert.Contains("保存文件：2", string.Join("|", dialogs.Texts));
                }
                // Both listed files end up in folder 0.
                Assert.Equal(new[] { "c.txt", "d.doc" }, SolrifenOpts.getFolderFile(cnn, 0, 99).Select(f => f.fileName).OrderBy(n => n));
            }
            finally
            {
                File.Delete(list);
            }
        }

        [Fact]
        public void ArchivePickerListsAFoldersOwnFilesThenThoseBelowAndStaysOpenWhenItsListCannotBeWritten()
        {
            string source = Fresh("挑选");
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            foreach (string name in new[] { "c.txt", "d.txt", Path.Combine("sub", "e.txt") })
                File.WriteAllText(Path.Combine(source, name), name);
            DataTable files, folders;
            using (var search = new FrmSearchResult { cnnInfo = cnn })
            {
                search.Show();
                search.clbFolders.Items.Add(source, true);
                // Search fills the results, and BuildTables turns them into the file and folder
                // tables the picker takes.
                search.Search();
                search.BuildTables(out files, out folders);
            }
            // A folder where the list would be written.
            string list = Path.Combine(Application.StartupPath, "ImportFiles.xml");
            // A directory at the list's path makes writing the list file fail.
            Directory.CreateDirectory(list);
            try
            {
                using (var dialogs = new Dialogs())
                using (var picker = new SOLRIFEN.FileSeach.FrmFileList { FileListTable = files, FolderListTable = folders })
                {
                    picker.Show();
                    var tree = Dialogs.Field<Crownwood.DotNetMagic.Controls.TreeControl>(picker, "tcFolder");
                    // The tree is filled from the picker's worker; it is whole once the worker is done.
                    for (int i = 0; i < 250 && Dialogs.Field<System.ComponentModel.BackgroundWorker>(picker, "bw").IsBusy; i++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    // The first child of the root node is the source folder.
                    tree.Nodes[0].Nodes[0].Select();
                    Func<string[]> click = () =>
                    {
                        Dialogs.Call(picker, "tcFolder_Click", tree, EventArgs.Empty);
                        return picker.ListView1.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n).ToArray();
                    };
                    // With subfolders off, only the folder's own files are listed; e.txt in sub
                    // appears once the check box is set.
                    Assert.Equal(new[] { "c.txt", "d.txt" }, click());
                    Dialogs.Field<CheckBox>(picker, "chkShowSubFolder").Checked = true;
                    Assert.Equal(new[] { "c.txt", "d.txt", "e.txt" }, click());
                    Dialogs.Field<Button>(picker, "btnNext").PerformClick();
                    // Because the write fails, the picker stays open without OK and shows exactly
                    // one message.
                    Assert.NotEqual(DialogResult.OK, picker.DialogResult);
                    Assert.Single(dialogs.Texts);
                }
            }
            finally
            {
                Directory.Delete(list);
            }
        }

        [Fact]
        public void PasswordChangeChecksTheOldPassword()
        {
            using (var dialogs = new Dialogs())
            using (var change = new Frm_ChangeUserPWD { cnnInfo = cnn, CurrentUserInfo = user })
            {
                change.Show();
                change.txtOld.Text = "wrong";
                change.txtNew.Text = change.txtConfirm.Text = "654321";
                change.btnOK.PerformClick();
                Assert.Equal("原密码不正确", dialogs.Texts.Last());
                // 123456 is the admin password the test database starts with.
                change.txtOld.Text = "123456";
                change.btnOK.PerformClick();
                Assert.Equal(DialogResult.OK, change.DialogResult);
            }
            // After the change the old password no longer logs in and the new one does.
            Assert.Null(SolrifenOpts.login(cnn, "admin", "123456"));
            Assert.NotNull(SolrifenOpts.login(cnn, "admin", "654321"));
        }
    }
}
