/*
 * Drives the plan and file-search windows as a user would, with Dialogs answering the windows and
 * message boxes they open. The plan tests add a plan book through SolrifenOpts, open frm_Plan on
 * it, and use its menu items and mouse presses to add or edit plans in frm_PlanListEdit, then read
 * the results from the grid and the database. The search test fills a folder with files of several
 * types and checks what FrmFileSearch reports for the types chosen. All state goes through the
 * shared test database, which is why the class is in the "db" collection.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.FileSeach;
using SOLRIFEN.Plan;
using SOLRIFEN.Utility;
using Xunit;

namespace SOLRIFEN.Tests
{
    [Collection("db")]
    public class PlanAndSearchTests
    {
        readonly ConnInfo cnn = TestDb.Open();
        readonly CurrentInfo user = new CurrentInfo { CurrentUser = new SOLRIFEN_User { UserName = "admin" } };


        [Fact]
        public void PlanAddedAndEditedThroughThePlanBookIsListedWithItsNewTitle()
        {
            int book = SolrifenOpts.solrifen_AddPlan(cnn, "工作", "");
            using (var dialogs = new Dialogs())
            using (var plan = new frm_Plan { cnnInfo = cnn, CurrentUserInfo = user })
            {
                plan.Show();
                var tree = Dialogs.Field<Crownwood.DotNetMagic.Controls.TreeControl>(plan, "treeControl1");
                tree.Nodes[0].Nodes[0].Select();
                // The handler is registered before the click that opens the edit window. Dialogs
                // runs it only once, the first time its timer sees a visible frm_PlanListEdit.
                dialogs.On<frm_PlanListEdit>(f => { f.txtTitle.Text = "周报"; f.cmbMajor.SelectedIndex = 2; f.btnSave.PerformClick(); });
                Dialogs.Field<ToolStripMenuItem>(plan, "mnuNoteAdd").PerformClick();
                var grid = Dialogs.Field<DataGridView>(plan, "dataGridView1");
                Assert.Equal("周报", grid.Rows[0].Cells["PlanTitle"].Value);
                // Choosing index 2 in cmbMajor shows as 低 in the grid.
                Assert.Equal("低", grid.Rows[0].Cells["MajorLevelName"].Value);

                grid.CurrentCell = grid.Rows[0].Cells["PlanTitle"];
                dialogs.On<frm_PlanListEdit>(f => { Assert.Equal("周报", f.txtTitle.Text); f.txtTitle.Text = "月报"; f.btnSave.PerformClick(); });
                Dialogs.Field<ToolStripMenuItem>(plan, "mnuNoteEdit").PerformClick();
                Assert.Equal("月报", grid.Rows[0].Cells["PlanTitle"].Value);
                Assert.Equal("低", grid.Rows[0].Cells["MajorLevelName"].Value);
                // Editing the plan changes the row in place, so the book still holds a single
                // plan.
                Assert.Single(SolrifenOpts.SelectPlanListTable(cnn, book).Rows);
            }
        }

        [Fact]
        public void ClickBelowTheLastPlanLeavesThatPlanToEdit()
        {
            int book = SolrifenOpts.solrifen_AddPlan(cnn, "工作", "");
            SolrifenOpts.solrifen_AddPlanList(cnn, new SOLRIFEN_PlanList { parentID = book, plantitle = "周报" });
            using (var dialogs = new Dialogs())
            using (var plan = new frm_Plan { cnnInfo = cnn, CurrentUserInfo = user })
            {
                plan.Show();
                var tree = Dialogs.Field<Crownwood.DotNetMagic.Controls.TreeControl>(plan, "treeControl1");
                // Press sends raw button-down and button-up messages to the tree, so the tree's
                // own click handling selects the book, instead of a Select call.
                Dialogs.Press(tree, Dialogs.Row(((TreeView)tree).Nodes[0].Nodes[0]));
                var grid = Dialogs.Field<DataGridView>(plan, "dataGridView1");
                System.Drawing.Rectangle last = grid.GetRowDisplayRectangle(0, false);
                // The press lands half a row below the last row, on empty grid space. The test
                // expects the plan selected before the press to stay selected, so editing opens
                // with 周报.
                Dialogs.Press(grid, new System.Drawing.Point(last.Left + 60, last.Bottom + last.Height / 2));
                string edited = null;
                // The window is closed without saving; only the title it opened with is recorded.
                dialogs.On<frm_PlanListEdit>(f => { edited = f.txtTitle.Text; f.Close(); });
                Dialogs.Field<ToolStripMenuItem>(plan, "mnuNoteEdit").PerformClick();
                Assert.Equal("周报", edited);
            }
        }

        [Fact]
        public void PlanWithoutTitleIsRefused()
        {
            using (var dialogs = new Dialogs())
            using (var edit = new frm_PlanListEdit { cnnInfo = cnn, CurrentUserInfo = user, PlanList = new SOLRIFEN_PlanList { parentID = 1 }, isAdd = true })
            {
                edit.Show();
                // With no title, saving shows the message box, leaves DialogResult short of OK and
                // stores nothing.
                edit.btnSave.PerformClick();
                Assert.Equal("请输入计划标题", dialogs.Texts.Single());
                Assert.NotEqual(DialogResult.OK, edit.DialogResult);
                Assert.Empty(SolrifenOpts.SelectPlanListTable(cnn, 0).Rows);
            }
        }

        [Fact]
        public void FileSearchListsTheFilesOfTheChosenTypes()
        {
            string dir = Path.Combine(TestDb.Dir, "search");
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "a.txt"), "aaa");
            File.WriteAllText(Path.Combine(dir, "sub", "b.DOC"), "b");
            File.WriteAllText(Path.Combine(dir, "c.xyz"), "c");
            using (var dialogs = new Dialogs())
            using (var search = new FrmFileSearch { cnnInfo = cnn, CurrentUserInfo = user, folderID = 99 })
            {
                search.Show();
                search.clbFolders.Items.Add(dir, true);
                for (int i = 0; i < search.clbTypes.Items.Count; i++)
                    search.clbTypes.SetItemChecked(i, (string)search.clbTypes.Items[i] == "pdf");
                search.btnOK.PerformClick();
                Assert.Equal("没有找到要整理的文档", dialogs.Texts.Single());
                Assert.Empty(search.fileinfo);

                for (int i = 0; i < search.clbTypes.Items.Count; i++)
                    search.clbTypes.SetItemChecked(i, "txt doc".Contains((string)search.clbTypes.Items[i]));
                search.btnSearch.PerformClick();
                search.btnOK.PerformClick();
                Assert.Equal(DialogResult.OK, search.DialogResult);
                Assert.False(search.AutoFiles);
                var rows = search.fileinfo.OrderBy(r => r[0]).ToList();
                // The columns are name, size, type and lock state. aaa is 3 bytes, and the folder
                // the file lies in is at index 7.
                Assert.Equal(new[] { "a.txt", "3", "txt", "未锁定" }, rows[0].Take(4));
                Assert.Equal(dir, rows[0][7]);
                // The type of b.DOC is reported in lower case, and the file in the sub folder is
                // found too, while c.xyz is left out.
                Assert.Equal(new[] { "b.DOC", "doc", Path.Combine(dir, "sub") }, new[] { rows[1][0], rows[1][2], rows[1][7] });
                Assert.Equal(2, search.fileList.Count);
            }
        }
    }
}
