/*
 * Drives the main window through its private fields and handlers, then checks what lands in the
 * list views, the archive records and the files on disk. The constructor gives each test a new
 * top-level folder 清单 and deletes any directory left at its path. It also shows a window with its
 * start-up timer stopped, and builds a tree with a root tagged 0 over a node tagged with that
 * folder's id. Save archives documents, and Pick and ShowAll stand in for the clicks and load that
 * come before a menu handler. Calls that raise message boxes run inside a Dialogs, which closes
 * the boxes and keeps their texts.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.MainLogin;
using SOLRIFEN.Utility;
using Xunit;

namespace SOLRIFEN.Tests
{
    /// <summary>The main window's document lists and folder tree over an archive.</summary>
    [Collection("db")]
    public class DocumentListTests : IDisposable
    {
        /// <summary>
        /// xUnit builds the class anew for every test, so each test gets its own connection, folder
        /// and window. The db collection keeps these tests from running at the same time as others
        /// in it.
        /// </summary>
        readonly ConnInfo cnn = TestDb.Open();
        readonly FrmMainNew main;
        readonly TreeControl tree;
        readonly int folder;
        readonly string dir;

        public DocumentListTests()
        {
            // Parent 0 is the value the tree's root node carries as its tag below. The returned id
            // is the folder every test archives into.
            folder = SolrifenOpts.solrifen_AddFolder(cnn, 0, "清单", "");
            dir = SOLRIFENFunction.GetFolderPath(cnn, folder, "");
            // Files left at this path would show up in the File.Exists and list checks, so the
            // directory is removed before anything is saved.
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            main = new FrmMainNew { cnnInfo = cnn, CurrentUserInfo = new CurrentInfo { CurrentUser = new SOLRIFEN_User { UserName = "admin" } } };
            main.Show();
            // The start-up timer would read the settings beside the test host: the test builds the lists itself.
            Dialogs.Field<Timer>(main, "timer2").Enabled = false;
            // TabInit runs only if Show left lvallfile unset, so the list views are built once.
            if (List("lvallfile") == null)
                Dialogs.Call(main, "TabInit");
            tree = Dialogs.Field<TreeControl>(main, "tcFolder");
            // Tests select this child node whenever an action should target 清单, as the drop,
            // rename and save tests do.
            var root = new Node("全部") { Tag = 0 };
            tree.Nodes.Add(root);
            root.Nodes.Add(new Node("清单") { Tag = folder });
            root.Select();
        }

        public void Dispose()
        {
            main.Dispose();
        }

        ListView List(string name)
        {
            // Reads the field by name through reflection. It is null until the window builds its
            // lists, and a name the window lacks makes the lookup throw rather than return null.
            return Dialogs.Field<ListView>(main, name);
        }

        string Save(string name, string text)
        {
            // The source sits under list-src, outside dir, so the returned path names only the
            // archived copy the tests check.
            string source = Path.Combine(TestDb.Dir, "list-src", name);
            Directory.CreateDirectory(Path.GetDirectoryName(source));
            File.WriteAllText(source, text);
            SOLRIFENFunction.SaveFile(cnn, new SOLRIFEN_User { UserName = "admin" }, folder, name, source);
            return Path.Combine(dir, name);
        }

        /// <summary>The tab shown, and the row of that list selected, as a click on them leaves it.</summary>
        ListViewItem Pick(string tab, string list, string name)
        {
            Dialogs.Field<TabbedGroups>(main, "tabGroups").ActiveLeaf.TabPages[tab].Selected = true;
            // Single throws when no row, or more than one row, carries the name, so a duplicate
            // fails here rather than in a later assertion.
            ListViewItem row = List(list).Items.Cast<ListViewItem>().Single(i => i.Text == name);
            row.Selected = true;
            return row;
        }

        /// <summary>The documents of the archive in the 全部 list, as the background load fills it.</summary>
        void ShowAll()
        {
            // Clearing first keeps rows from an earlier fill out of the list, where they would
            // make Pick's Single throw.
            List("lvallfile").Items.Clear();
            Dialogs.Set(main, "Worktype", FrmMainNew.WorkType.Is_ShowFile);
            main.ShowAllFile(0, 99);
        }

        [Fact]
        public void LockMakesTheFileReadOnlyAndUnlockFromEitherListMakesItWritable()
        {
            string file = Save("合同.txt", "x");
            ShowAll();
            using (var dialogs = new Dialogs())
            {
                Pick("全部", "lvallfile", "合同.txt");
                // The handler gets a null sender and empty args and works on the row Pick
                // selected.
                Dialogs.Call(main, "rmfileLock_Click", null, EventArgs.Empty);
                Assert.True(new FileInfo(file).IsReadOnly);
                Assert.Equal(new[] { "合同.txt" }, List("lvlockfile").Items.Cast<ListViewItem>().Select(i => i.Text));
                // Locking the same row again raises a second message, so Texts holds the first
                // lock's text and then the repeat's, in that order.
                Dialogs.Call(main, "rmfileLock_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "文档锁定成功", "文档已经被锁定" }, dialogs.Texts);

                Pick("锁定文档", "lvlockfile", "合同.txt");
                // Unlocking from 锁定文档 empties that list and rewrites the lock column of the
                // matching 全部 row (subitem index 3).
                main.file_UnLock(List("lvlockfile"), cnn);
                Assert.False(new FileInfo(file).IsReadOnly);
                Assert.Empty(List("lvlockfile").Items);
                Assert.Equal("未锁定", List("lvallfile").Items[0].SubItems[3].Text);

                // From 全部 the row stays, as 未锁定, and the document leaves 锁定文档.
                Pick("全部", "lvallfile", "合同.txt");
                // This lock raises another message box, which the Dialogs closes without its text
                // being checked.
                Dialogs.Call(main, "rmfileLock_Click", null, EventArgs.Empty);
                main.file_UnLock(List("lvallfile"), cnn);
                Assert.Equal("未锁定", List("lvallfile").Items.Cast<ListViewItem>().Single().SubItems[3].Text);
                Assert.Empty(List("lvlockfile").Items);
            }
        }

        [Fact]
        public void TemporaryListRowsNameTheirFileAndRenameThereChangesOnlyThatDocument()
        {
            Save("甲.txt", "a");
            string second = Save("乙.txt", "b");
            // The second document's temporary mark gets id 1, the first document's id.
            SolrifenOpts.tempFileTran(cnn, second, 1, DateTime.Now.AddDays(3).ToString());
            // showalltempfile fills lvtempfile from the temporary marks. CzWZSelect then puts the
            // selected row's full path in txtCZ.
            Dialogs.Call(main, "showalltempfile");
            Pick("临时文档", "lvtempfile", "乙.txt");
            Dialogs.Call(main, "CzWZSelect", List("lvtempfile"));
            Assert.Equal(second, Dialogs.Field<TextBox>(main, "txtCZ").Text);

            // Rename opens the inline box m_tb, and calling tb_Leave after setting its text
            // commits it as a loss of focus would.
            Dialogs.Call(main, "rmfileRename_Click", null, EventArgs.Empty);
            TextBox edit = Dialogs.Field<TextBox>(main, "m_tb");
            edit.Text = "丙.txt";
            Dialogs.Call(main, "tb_Leave", edit, EventArgs.Empty);
            Assert.True(File.Exists(Path.Combine(dir, "丙.txt")));
            // The sorted names show that only 乙.txt became 丙.txt, while 甲.txt, whose id matches
            // the mark's number, kept its name.
            Assert.Equal(new[] { "丙.txt", "甲.txt" }, SolrifenOpts.getFolderFile(cnn, folder, 88).Select(f => f.fileName).OrderBy(n => n));
            // The single temporary mark now holds the new path, so the rename updated the mark as
            // well as the file.
            Assert.Equal(Path.Combine(dir, "丙.txt"), SolrifenOpts.getTempFile(cnn, 0).Single().filePath);
        }

        [Fact]
        public void FolderRenameMovesTheFolderOnDiskAndInTheArchiveAndRefusesABlankName()
        {
            Save("a.txt", "a");
            Node node = tree.Nodes[0].Nodes[0];
            node.Select();
            // Label editing is switched on as during a rename. The handler must switch it off
            // again, which the last assertion checks.
            tree.LabelEdit = true;
            using (var dialogs = new Dialogs())
            {
                // A name of one space counts as blank, so the edit is cancelled and exactly one
                // message is shown.
                var blank = new Crownwood.DotNetMagic.Controls.LabelEditEventArgs(node, " ");
                Dialogs.Call(main, "tcFolder_AfterLabelEdit", tree, blank);
                Assert.True(blank.Cancel);
                Assert.Equal(new[] { "请输入文件夹名称" }, dialogs.Texts);

                Dialogs.Call(main, "tcFolder_AfterLabelEdit", tree, new Crownwood.DotNetMagic.Controls.LabelEditEventArgs(node, "改名"));
            }
            // The path is read again from the archive. It must end in 改名 and hold a.txt, and the
            // old directory must be gone.
            string renamed = SOLRIFENFunction.GetFolderPath(cnn, folder, "");
            Assert.EndsWith("改名", renamed);
            Assert.True(File.Exists(Path.Combine(renamed, "a.txt")));
            Assert.False(Directory.Exists(dir));
            Assert.False(tree.LabelEdit);
        }

        [Fact]
        public void FilesDroppedOnAListLandInTheSelectedFolderWithTheirNamesAndIds()
        {
            // A locked source from an earlier run would stay read-only.
            if (Directory.Exists(Path.Combine(TestDb.Dir, "drop-src")))
                Directory.Delete(Path.Combine(TestDb.Dir, "drop-src"), true);
            // The drop carries a directory holding a subdirectory and a file, plus a loose file
            // beside that directory.
            string source = Path.Combine(TestDb.Dir, "drop-src", "拖入");
            Directory.CreateDirectory(Path.Combine(source, "子"));
            File.WriteAllText(Path.Combine(source, "子", "说明"), "a");
            string loose = Path.Combine(TestDb.Dir, "drop-src", "备注");
            File.WriteAllText(loose, "b");
            // With 清单 selected and the 全部 tab shown, the drop targets that folder and that list.
            tree.Nodes[0].Nodes[0].Select();
            Dialogs.Field<TabbedGroups>(main, "tabGroups").ActiveLeaf.TabPages["全部"].Selected = true;
            var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { source, loose }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
            using (new Dialogs())
                Dialogs.Call(main, "File_DragDrop", List("lvallfile"), drop, 2);

            // The dropped directory becomes 清单's only child folder, with 子 under it, and its file
            // is copied into the matching directories below dir.
            SOLRIFEN_FolderTree dropped = SolrifenOpts.SelectChildFolder(cnn, folder).Single();
            Assert.Equal("拖入", dropped.FolderName);
            Assert.Equal("子", SolrifenOpts.SelectChildFolder(cnn, dropped.Id).Single().FolderName);
            Assert.True(File.Exists(Path.Combine(dir, "拖入", "子", "说明")));
            SOLRIFEN_FileList file = SolrifenOpts.getFolderFile(cnn, folder, "备注");
            Assert.True(File.Exists(Path.Combine(dir, "备注")));
            // Only the loose file gets a row, and its Tag is that file's archive id.
            Assert.Equal(file.id, List("lvallfile").Items.Cast<ListViewItem>().Single().Tag);

            // Locked from its row, the archived copy turns read-only and the dropped file stays as it was.
            using (new Dialogs())
            {
                Pick("全部", "lvallfile", "备注");
                Dialogs.Call(main, "rmfileLock_Click", null, EventArgs.Empty);
            }
            Assert.True(new FileInfo(Path.Combine(dir, "备注")).IsReadOnly);
            Assert.False(new FileInfo(loose).IsReadOnly);
        }

        [Fact]
        public void FolderRenameOntoASiblingsNameIsRefusedAndBothDirectoriesStay()
        {
            Save("a.txt", "a");
            // A sibling 邻居 is created whose directory already holds b.txt, so renaming 清单 onto
            // that name would collide with a real directory.
            int sibling = SolrifenOpts.solrifen_AddFolder(cnn, 0, "邻居", "");
            string other = SOLRIFENFunction.GetFolderPath(cnn, sibling, "");
            if (Directory.Exists(other))
                Directory.Delete(other, true);
            Directory.CreateDirectory(other);
            File.WriteAllText(Path.Combine(other, "b.txt"), "b");
            Node node = tree.Nodes[0].Nodes[0];
            node.Select();
            tree.LabelEdit = true;
            // The rename must be cancelled, leaving both directories, their files and the archived
            // name 清单 as they were.
            var edit = new Crownwood.DotNetMagic.Controls.LabelEditEventArgs(node, "邻居");
            using (var dialogs = new Dialogs())
                Dialogs.Call(main, "tcFolder_AfterLabelEdit", tree, edit);
            Assert.True(edit.Cancel);
            Assert.True(File.Exists(Path.Combine(dir, "a.txt")));
            Assert.True(File.Exists(Path.Combine(other, "b.txt")));
            Assert.False(File.Exists(Path.Combine(other, "a.txt")));
            Assert.Equal("清单", SolrifenOpts.getFolderInfo(cnn, folder).Tables[0].Rows[0]["FolderName"]);
            Assert.False(tree.LabelEdit);
        }

        [Fact]
        public void SavingImportedDocumentsGoesOnPastOneThatFails()
        {
            string source = Path.Combine(TestDb.Dir, "list-src", "kept.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(source));
            File.WriteAllText(source, "kept");
            // The rows 文档保存 queues: folder id, folder path, name, source and position; the first source is gone.
            Dialogs.Set(main, "Savefileinfo", new System.Collections.Generic.List<string[]> {
                new[] { folder.ToString(), dir, "gone.txt", Path.Combine(TestDb.Dir, "list-src", "gone.txt"), "0" },
                new[] { folder.ToString(), dir, "kept.txt", source, "1" } });
            Dialogs.Set(main, "Worktype", FrmMainNew.WorkType.Is_SaveFile1);
            using (var dialogs = new Dialogs())
            {
                Dialogs.Call(main, "SaveImportFileToData");
                // Assert.Single requires exactly one message, naming gone.txt. The assertions
                // below show the second row was still archived and copied into dir.
                Assert.Contains("gone.txt", Assert.Single(dialogs.Texts));
            }
            Assert.Equal("kept.txt", SolrifenOpts.getFolderFile(cnn, folder, "kept.txt").fileName);
            Assert.True(File.Exists(Path.Combine(dir, "kept.txt")));
        }

        [Fact]
        public void AnEditedDocumentSavedAgainStaysInTheFolderItWasFirstSavedInto()
        {
            string file = Save("draft.txt", "first");
            // GlobalParams.DataPath is static, so the value set here stays for later tests in the
            // same process.
            GlobalParams.DataPath = SOLRIFENFunction.DataPath(cnn);
            tree.Nodes[0].Nodes[0].Select();
            using (var dialogs = new Dialogs())
            {
                // Dialogs removes the action after its first use, so only the first name window is
                // answered. The second savefile is expected to reuse draft2.txt in 清单 without
                // asking.
                dialogs.On<frm_filesavename>(f => { f.txtName.Text = "draft2.txt"; f.btnOK.PerformClick(); });
                Dialogs.Call(main, "editfile", file, false);
                Dialogs.Call(main, "savefile");
                // The folder is no longer selected when the text is saved again.
                tree.Nodes[0].Nodes[0].Deselect();
                Dialogs.Field<frm_FileNew>(main, "frmfilenew").richTextBox1.Text = "second";
                Dialogs.Call(main, "savefile");
            }
            Assert.Equal("second", File.ReadAllText(Path.Combine(dir, "draft2.txt")));
            // The record's fileSize must equal the rewritten file's length, so the second save
            // updated the record in 清单 too.
            Assert.Equal(new FileInfo(Path.Combine(dir, "draft2.txt")).Length, SolrifenOpts.getFolderFile(cnn, folder, "draft2.txt").fileSize);
        }

        [Fact]
        public void AFolderWithAnIdAbove32767TakesANewSubfolder()
        {
            // The id 40000 is above 32767, the largest 16-bit signed integer, and the node carries
            // the same id as its tag.
            Assert.True(SolrifenOpts.ExecFileSql(cnn, "insert into tblFolder (ID, ParentID, FolderName) values (40000, 0, '档案')"));
            var big = new Node("档案") { Tag = 40000 };
            tree.Nodes[0].Nodes.Add(big);
            big.Select();
            using (var dialogs = new Dialogs())
            {
                // The folder must be added with no message box, both as the node's first child and
                // as the folder's only child in the archive.
                main.Directory_Add(tree, cnn, "年度");
                Assert.Empty(dialogs.Texts);
            }
            Assert.Equal("年度", big.Nodes[0].Text);
            Assert.Equal("年度", SolrifenOpts.SelectChildFolder(cnn, 40000).Single().FolderName);
        }

        [Fact]
        public void PreviewShowsTextLinesAndRichTextAndKeepsTheAsIsChoiceForOfficeFiles()
        {
            string txt = Save("两行.txt", "line one\r\nline two\r\n");
            string rtf = Save("富文本.rtf", @"{\rtf1\ansi {\b rich} text\par}");
            Save("文档.doc", "word text");
            // Lines ending in CRLF come back ending in LF, so the two-line file reads "line
            // one\nline two\n".
            Assert.Equal("line one\nline two\n", Dialogs.Call(main, "fileText", txt));
            // RTF is reduced to its text. Trim drops the break the closing \par leaves, so the
            // bold group and the rest read "rich text".
            Assert.Equal("rich text", ((string)Dialogs.Call(main, "fileText", rtf)).Trim());

            ShowAll();
            // Auto preview turns on with a row chosen.
            Pick("全部", "lvallfile", "文档.doc");
            Dialogs.Field<CheckBox>(main, "chkautopreview").Checked = true;
            RadioButton asIs = Dialogs.Field<RadioButton>(main, "radio_Word");
            asIs.Checked = true;
            // Reading Checked back shows the window did not switch the choice away once it was
            // made.
            Assert.True(asIs.Checked);
            Assert.True(Dialogs.Field<OfficeEmbed>(main, "officeEmbed1").Visible);
        }
    }
}
