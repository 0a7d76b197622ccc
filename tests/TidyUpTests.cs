/*
 * Tests the tidy-up analysis of the main window without running an import. Analyse fills the
 * private fields an import would leave behind, namely the result area, the file list, the analysis
 * kind and the work type, then calls TranTabInit and fileTran. Listed reads a private result
 * ListView back as full paths. Most tests write small files whose content and length decide which
 * result list each one lands in. The reference check and the one-click clear call their private
 * methods directly, with Dialogs recording the messages shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using SOLRIFEN.DBCommon;
using SOLRIFEN.MainLogin;
using Xunit;

namespace SOLRIFEN.Tests
{
    /// <summary>The tidy-up analysis (文档瘦身) of the main window over documents the import listed.</summary>
    [Collection("db")]
    public class TidyUpTests
    {
        /// <summary>
        /// A new connection for each test, as xUnit creates one class instance per test.
        /// </summary>
        readonly ConnInfo cnn = TestDb.Open();
        /// <summary>
        /// Joins column 7, the folder, with the item text, the file name, and sorts the paths so
        /// the order of the analysis does not matter.
        /// </summary>
        static string[] Listed(FrmMainNew main, string list)
        {
            return Dialogs.Field<ListView>(main, list).Items.Cast<ListViewItem>().Select(i => Path.Combine(i.SubItems[7].Text, i.Text)).OrderBy(p => p).ToArray();
        }

        /// <summary>Runs the analysis the menu item of this kind starts (0 全部, 2 相似, 3 不同) on these files.</summary>
        FrmMainNew Analyse(int kind, IEnumerable<string> files)
        {
            var main = new FrmMainNew { cnnInfo = cnn };
            // The import builds the result area; the menu item hands the checked rows on.
            Dialogs.Set(main, "oneseftsp", new SplitContainer());
            Dialogs.Set(main, "tbgImportFile", new TabbedGroups());
            // Each entry is the full path followed by the extension without its dot, for example
            // [".../same.txt", "txt"].
            Dialogs.Set(main, "Trans_List", files.Select(f => new[] { f, Path.GetExtension(f).TrimStart('.') }).ToList());
            Dialogs.Set(main, "HTrans_List", new List<string[]>());
            Dialogs.Set(main, "Trantype", kind);
            Dialogs.Set(main, "Worktype", FrmMainNew.WorkType.Is_TranFile);
            // TranTabInit builds the result tabs and lists that fileTran then fills.
            Dialogs.Call(main, "TranTabInit");
            Dialogs.Call(main, "fileTran");
            return main;
        }

        /// <summary>
        /// Creates the directory if needed and returns the full path of the written file.
        /// </summary>
        static string Write(string dir, string name, string text)
        {
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, name), text);
            return Path.Combine(dir, name);
        }

        [Fact]
        public void AnalysisListsBothCopiesOfEachIdenticalGroupUnderTheirFolders()
        {
            string a = Path.Combine(TestDb.Dir, "tidy", "a"), b = Path.Combine(TestDb.Dir, "tidy", "b");
            // Removes the whole tidy tree so that files from an earlier run do not join the
            // analysis.
            if (Directory.Exists(Path.GetDirectoryName(a)))
                Directory.Delete(Path.GetDirectoryName(a), true);
            var files = new List<string>();
            // Folder b is written before a, so the input order differs from the sorted order in
            // the assertions.
            foreach (string dir in new[] { b, a })
            {
                files.Add(Write(dir, "same.txt", "identical text"));
                files.Add(Write(dir, "same.rtf", "{\\rtf1 identical}"));
            }
            // Pairs whose content is of nearly equal length, and a pair of very different length,
            // spread over a and b.
            files.Add(Write(a, "sim.txt", new string('s', 401)));
            files.Add(Write(b, "sim.txt", new string('s', 404)));
            files.Add(Write(a, "report.doc", new string('r', 801)));
            files.Add(Write(b, "report.doc", new string('r', 803)));
            files.Add(Write(a, "alpha.txt", "alpha"));
            files.Add(Write(a, "memo.doc", "memo"));
            files.Add(Write(b, "beta.txt", "beta"));
            files.Add(Write(a, "big.txt", new string('g', 210)));
            files.Add(Write(b, "big.txt", new string('g', 2010)));
            using (FrmMainNew main = Analyse(0, files))
            {
                // Both copies of same.rtf and same.txt are listed as identical, not just one from
                // each group.
                Assert.Equal(new[] { Path.Combine(a, "same.rtf"), Path.Combine(a, "same.txt"), Path.Combine(b, "same.rtf"), Path.Combine(b, "same.txt") }, Listed(main, "lvalikefile"));
                Assert.Equal(4, Listed(main, "lvlikefile").Length);
                Assert.Equal(5, Listed(main, "lvnotlikefile").Length);
                // Every listed path exists on disk, which shows that column 7 holds each file's
                // real folder.
                Assert.All(Listed(main, "lvnotlikefile").Concat(Listed(main, "lvlikefile")), p => Assert.True(File.Exists(p), p));
            }
        }

        [Fact]
        public void SimilarAnalysisListsDocumentsThatShareTheirLeadingText()
        {
            string dir = Path.Combine(TestDb.Dir, "tidy-like");
            // The three alike documents share these 300 leading characters and differ only in
            // their tails.
            string lead = new string('x', 300);
            // A presentation among them, which the Office stand-in opens, leaves the listing whole;
            // the first of three alike documents is listed once.
            var files = new[] { Write(dir, "one.txt", lead + "tail one"), Write(dir, "two.txt", lead + "tail two"), Write(dir, "other.txt", "unrelated"), Write(dir, "slides.ppt", "slides"), Write(dir, "three.txt", lead + "tail 333") };
            using (FrmMainNew main = Analyse(2, files))
                Assert.Equal(new[] { files[0], files[4], files[1] }, Listed(main, "lvlikefile"));
        }

        [Fact]
        public void DifferentAnalysisLeavesOutEveryOneOfThreeNearCopies()
        {
            string dir = Path.Combine(TestDb.Dir, "tidy-near");
            // Three files of one repeated letter each, 600, 610 and 620 characters long; only
            // other.txt counts as different.
            var files = new[] { Write(dir, "plan.txt", new string('p', 600)), Write(dir, "plan2.txt", new string('q', 610)), Write(dir, "other.txt", "other"), Write(dir, "plan3.txt", new string('r', 620)) };
            using (FrmMainNew main = Analyse(3, files))
                Assert.Equal(new[] { files[2] }, Listed(main, "lvnotlikefile"));
        }

        [Fact]
        public void ReferenceCheckGoesOnPastDocumentsWithoutText()
        {
            string dir = Path.Combine(TestDb.Dir, "tidy-ref");
            // A rich text file with no text before a copy of the reference, then a spreadsheet
            // reference, whose text is never read, with its copy.
            foreach (var files in new[] {
                new[] { Write(dir, "ref.rtf", "{\\rtf1 reference text}"), Write(dir, "blank.rtf", "{\\rtf1 }"), Write(dir, "copy.rtf", "{\\rtf1 reference text}") },
                new[] { Write(dir, "ref.xls", "sheet"), Write(dir, "copy.xls", "sheet") } })
            using (var main = new FrmMainNew { cnnInfo = cnn })
            using (var dialogs = new Dialogs())
            {
                // The imported list holds every file except the reference, with the path in column
                // 1 and the folder in column 7.
                var imported = new SOLRIFEN.FileSeach.DoubleBufferListView();
                foreach (string f in files.Skip(1))
                    imported.Items.Add(new ListViewItem(new[] { Path.GetFileName(f), f, "", "", "", "", "", dir }));
                Dialogs.Set(main, "lvImportfile", imported);
                Dialogs.Set(main, "lvlikefile", new SOLRIFEN.FileSeach.DoubleBufferListView());
                Dialogs.Set(main, "lvalikefile", new SOLRIFEN.FileSeach.DoubleBufferListView());
                // The reference path is read from this text box.
                Dialogs.Field<TextBox>(main, "txtCZ").Text = files[0];
                Dialogs.Call(main, "CZFileTran");
                // Only the final copy is listed as identical, and exactly one message is shown.
                Assert.Equal(new[] { files.Last() }, Listed(main, "lvalikefile"));
                Assert.Single(dialogs.Texts);
            }
        }

        [Fact]
        public void OneClickClearKeepsOneDocumentOfEachIdenticalGroup()
        {
            string a = Path.Combine(TestDb.Dir, "tidy-clear", "a"), b = Path.Combine(TestDb.Dir, "tidy-clear", "b");
            var files = new[] { Write(a, "x.txt", "first"), Write(b, "x.txt", "first"), Write(a, "y.txt", "second"), Write(b, "y.txt", "second") };
            using (FrmMainNew main = Analyse(0, files))
            {
                // The answer Yes to 在保存前是否确定要删除所有相同的文档 on the 全部 tab.
                Dialogs.Set(main, "lvallfile", new SOLRIFEN.FileSeach.DoubleBufferListView());
                // Adds a tab titled 全部 to the active leaf of the tab groups.
                Dialogs.Field<TabbedGroups>(main, "tabGroups").ActiveLeaf.TabPages.Add(new Crownwood.DotNetMagic.Controls.TabPage("全部", new Panel(), 0));
                Dialogs.Call(main, "deleteLikeFiles");
                // One document of each identical pair remains listed.
                Assert.Equal(new[] { "x.txt", "y.txt" }, Listed(main, "lvalikefile").Select(Path.GetFileName).OrderBy(n => n));
            }
        }

        [Fact]
        public void ClickOnAnIdenticalGroupHandsTheWholeGroupToTheDialog()
        {
            var list = new ListView { View = View.Details, Dock = DockStyle.Fill };
            // A group of one at the top, then a group of two in the other shade.
            foreach (var shade in new[] { Color.White, Color.Silver, Color.Silver })
                list.Items.Add(new ListViewItem(new[] { "f", "", "", "", "", "", "", "d" }) { BackColor = shade });
            int handed = -1;
            using (var main = new FrmMainNew())
            using (var dialogs = new Dialogs())
            using (var shown = new Form())
            {
                shown.Controls.Add(list);
                shown.Show();
                // Selects the third row, the second member of the two-row group.
                list.Items[2].Selected = true;
                dialogs.On<frm_FileIn>(f => { handed = f.ListItems.Count; f.Close(); });
                Dialogs.Call(main, "ShowLikeFile", list, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            }
            // The form receives both rows of the selected group.
            Assert.Equal(2, handed);
        }
    }
}
