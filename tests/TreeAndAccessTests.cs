/*
 * Checks three behaviours. The plan window selects and shows a book on the first mouse press. A
 * drop onto a tree node raises NodeDragDrop and not the plain DragDrop. ConnInfo.Open fails for a
 * database file that does not exist, without creating it.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.Plan;
using SOLRIFEN.Utility;
using Xunit;

namespace SOLRIFEN.Tests
{
    [Collection("db")]
    public class TreeAndAccessTests
    {
        readonly ConnInfo cnn = TestDb.Open();

        [Fact]
        public void PlanBookGridShowsThePressedBookAtTheFirstClick()
        {
            int first = SolrifenOpts.solrifen_AddPlan(cnn, "甲本", "");
            SolrifenOpts.solrifen_AddPlanList(cnn, new SOLRIFEN_PlanList { parentID = first, plantitle = "甲的计划" });
            int second = SolrifenOpts.solrifen_AddPlan(cnn, "乙本", "");
            SolrifenOpts.solrifen_AddPlanList(cnn, new SOLRIFEN_PlanList { parentID = second, plantitle = "乙的计划" });
            using (var plan = new frm_Plan { cnnInfo = cnn, CurrentUserInfo = new CurrentInfo() })
            {
                plan.Show();
                var tree = Dialogs.Field<TreeControl>(plan, "treeControl1");
                var grid = Dialogs.Field<DataGridView>(plan, "dataGridView1");
                // Nodes[0] is the root and its Nodes[1] is 乙本, the second book; a single press
                // must both select it and fill the grid.
                Dialogs.Press(tree, Dialogs.Row(((TreeView)tree).Nodes[0].Nodes[1]));
                Assert.Equal("乙本", tree.SelectedNode.Text);
                Assert.Equal("乙的计划", grid.Rows[0].Cells["PlanTitle"].Value);
            }
        }

        [Fact]
        public void DropOntoAFolderRaisesOnlyNodeDragDrop()
        {
            using (var form = new Form())
            {
                var tree = new TreeControl { Dock = DockStyle.Fill, AllowDrop = true };
                form.Controls.Add(tree);
                var root = new Node("全部");
                var target = new Node("乙");
                tree.Nodes.Add(root);
                root.Nodes.Add(new Node("甲"));
                root.Nodes.Add(target);
                // The root is expanded so that 乙 has a row on screen for the drop point.
                root.Expand();
                form.Show();
                Node dropped = null;
                int plainDrops = 0;
                // The main window subscribes both, as FolderDragDropInit and the designer do.
                tree.DragDrop += delegate { plainDrops++; };
                tree.NodeDragDrop += (tc, n, e) => dropped = n;
                // DragEventArgs carry screen coordinates, so the row point is converted from the
                // tree's client area.
                Point screen = tree.PointToScreen(Dialogs.Row(((TreeView)tree).Nodes[0].Nodes[1]));
                // The dragged data is 甲, moved onto 乙.
                var args = new DragEventArgs(new DataObject(root.Nodes[0]), 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.Move);
                // OnDragDrop is protected, so it is invoked by reflection, which runs the
                // control's own handling as a real drop would.
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { args });
                Assert.Same(target, dropped);
                Assert.Equal(0, plainDrops);
            }
        }

        [Fact]
        public void AccessStandInRefusesAMissingDatabaseFile()
        {
            string missing = Path.Combine(TestDb.Dir, "Data", "missing.mdb");
            // ThrowsAny accepts any DbException subclass the open raises.
            Assert.ThrowsAny<DbException>(() => ConnInfo.Open(ConnInfo.DBType.Access, TestDb.Jet(missing)));
            // A failed open must not leave an empty file behind.
            Assert.False(File.Exists(missing));
        }
    }
}
