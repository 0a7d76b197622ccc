/*
 * Sorts imported files into identical, similar and different groups, and runs the context-menu
 * commands that act on those groups: locate, show info, edit, preview, open, compare, delete and
 * mail. It also handles drag feedback on the folder tree, loads the pending plan list, moves the
 * window together with its attached link window, switches the preview layout, and saves checked
 * files into a database folder. The sort and save commands do not do the work themselves. They
 * fill shared form state (Trans_List, HTrans_List, the counters, Trantype, Worktype, Savefileinfo)
 * and then start the background worker bw. SaveImportFileToData works through Savefileinfo entry
 * by entry and reports each entry through bw. Handlers for the result lists choose their ListView
 * by looking for one of three keywords in the active tbgImportFile tab title.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Microsoft.Office.Core;
using SOLRIFEN.Utility;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Plan;
using SOLRIFEN.Log;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.ZSTXManage;
using SOLRIFEN.Common.PlugInInterface;
using SOLRIFEN.FileDiff;
using SOLRIFEN.FileSeach;
using Microsoft.VisualBasic.FileIO;

namespace SOLRIFEN.MainLogin
{
    public partial class frm_Main : Form
    {

            /// <summary>
            /// 整理相同文件
            /// </summary>
            private void 整理相同ToolStripMenuItem_Click(object sender, EventArgs e)
            {
                // CancelAsync only raises a cancellation flag. bw can still be busy when the
                // IsBusy check at the end is reached, and in that case no new run starts.
                if (bw.IsBusy) bw.CancelAsync();
                // The guard checks lvImportfile even when the active tab is "全部" or "临时文件", so no
                // list can be sorted while the import list is empty.
                if (lvImportfile.Items.Count < 1)
                {
                    MessageBox.Show("未导入文件,不能整理", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;

                }
                // Trantype tells the worker which grouping to run: 1 here, 2 and 3 in the two
                // sibling handlers below. Worktype marks this run as a file sort rather than a
                // save.
                Trantype = 1;
                Worktype = WorkType.Is_TranFile;
                // TranTabInit runs before the source list is chosen, so it has already run even if
                // the tab title matches no case and the method returns.
                TranTabInit();

                ListView lv = null;
                // Only three tabs can supply input. Titles are compared exactly, so a tab whose
                // title carries extra text falls through and lv stays null.
                switch (tabGroups.ActiveTabPage.Title)
                {
                    case "全部":
                        lv = lvallfile;
                        break;
                    case "临时文件":
                        lv = lvtempfile;
                        break;
                    case "导入文件":
                        lv = lvImportfile;
                        break;
                }
                if (lv == null)
                    return;
                // New lists and zeroed counters for every run, so a new sort never carries over
                // entries or counts from an earlier run, including one that was cancelled.
                Trans_List = new List<string[]>();
                HTrans_List = new List<string[]>();
                TranFileNum = 0;
                TranCount = 0;
                TranAlikeCount = 0;
                TranlikeCount = 0;
                TranNotlikeCount = 0;
                // Only checked rows are queued. Each entry is [full path, text of subitem 2]; the
                // full path joins subitem 7 (the folder) with the item text (the file name). For
                // example, "D:\Docs" and "a.txt" give "D:\Docs\a.txt".
                for (int i = 0; i < lv.Items.Count; i++)
                {
                    if (lv.Items[i].Checked)
                    {
                        string[] tran = new string[2];
                        tran[0] = Path.Combine(lv.Items[i].SubItems[7].Text, lv.Items[i].Text);
                        tran[1] = lv.Items[i].SubItems[2].Text;
                        Trans_List.Add(tran);
                        TranFileNum++;
                    }
                }
                // The three count labels are blanked so they don't show numbers from the previous
                // sort while the new one runs.
                tsslAlikeNum.Text = "";
                tsslLikeNum.Text = "";
                tsslNotLikeNum.Text = "";
                // The bar's maximum equals the number of queued files, so one step per file fills
                // it. With nothing checked the maximum is 0.
                toolStripProgressBar1.Maximum = TranFileNum;
                toolStripProgressBar1.Visible = true;
                // DoEvents lets the cleared labels and the now-visible bar repaint before the
                // worker starts.
                Application.DoEvents();
                // If the run cancelled at the top has not finished yet, this call is skipped and
                // the queued list waits until the command is chosen again.
                if (!bw.IsBusy) bw.RunWorkerAsync();
            }

            private void ToolStripMenuItem_Click(object sender, EventArgs e)
            {
                // Same flow as the handler above, with Trantype 2. See the comments there for the
                // queue entry layout and the start conditions.
                if (bw.IsBusy) bw.CancelAsync();
                if (lvImportfile.Items.Count < 1)
                {
                    MessageBox.Show("未导入文件,不能整理", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;

                }
                // Trantype 2 selects the second grouping mode for the worker.
                Trantype = 2;

                Worktype = WorkType.Is_TranFile;
                TranTabInit();

                ListView lv = null;
                switch (tabGroups.ActiveTabPage.Title)
                {
                    case "全部":
                        lv = lvallfile;
                        break;
                    case "临时文件":
                        lv = lvtempfile;
                        break;
                    case "导入文件":
                        lv = lvImportfile;
                        break;
                }
                // Lists and counters are reset so the new run starts from zero.
                Trans_List = new List<string[]>();
                HTrans_List = new List<string[]>();
                TranFileNum = 0;
                TranCount = 0;
                TranAlikeCount = 0;
                TranlikeCount = 0;
                TranNotlikeCount = 0;
                // Queues checked rows as [folder + file name, subitem 2], as in the first sort
                // handler.
                for (int i = 0; i < lv.Items.Count; i++)
                {
                    if (lv.Items[i].Checked)
                    {
                        string[] tran = new string[2];
                        tran[0] = Path.Combine(lv.Items[i].SubItems[7].Text, lv.Items[i].Text);
                        tran[1] = lv.Items[i].SubItems[2].Text;
                        Trans_List.Add(tran);
                        TranFileNum++;
                    }
                }
                tsslAlikeNum.Text = "";
                tsslLikeNum.Text = "";
                tsslNotLikeNum.Text = "";
                toolStripProgressBar1.Maximum = TranFileNum;
                toolStripProgressBar1.Visible = true;
                // The bar is rewound to 0 so progress starts from the beginning of this run.
                toolStripProgressBar1.Value = 0;
                Application.DoEvents();
                // Starts only when bw is idle. A cancelled run that is still finishing causes this
                // request to be skipped.
                if (!bw.IsBusy) bw.RunWorkerAsync();
            }

            private void 整理不同ToolStripMenuItem_Click(object sender, EventArgs e)
            {
                // Same flow as the first sort handler, with Trantype 3.
                if (bw.IsBusy) bw.CancelAsync();
                if (lvImportfile.Items.Count < 1)
                {
                    MessageBox.Show("未导入文件,不能整理", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;

                }
                // Trantype 3 selects the third grouping mode for the worker.
                Trantype = 3;
                Worktype = WorkType.Is_TranFile;
                TranTabInit();

                ListView lv = null;
                switch (tabGroups.ActiveTabPage.Title)
                {
                    case "全部":
                        lv = lvallfile;
                        break;
                    case "临时文件":
                        lv = lvtempfile;
                        break;
                    case "导入文件":
                        lv = lvImportfile;
                        break;
                }
                // Resets the shared lists and counters before queuing.
                Trans_List = new List<string[]>();
                HTrans_List = new List<string[]>();
                TranFileNum = 0;
                TranCount = 0;
                TranAlikeCount = 0;
                TranlikeCount = 0;
                TranNotlikeCount = 0;
                // Only checked rows of the chosen list are queued, each as [full path, subitem 2].
                for (int i = 0; i < lv.Items.Count; i++)
                {
                    if (lv.Items[i].Checked)
                    {
                        string[] tran = new string[2];
                        tran[0] = Path.Combine(lv.Items[i].SubItems[7].Text, lv.Items[i].Text);
                        tran[1] = lv.Items[i].SubItems[2].Text;
                        Trans_List.Add(tran);
                        TranFileNum++;
                    }
                }
                tsslAlikeNum.Text = "";
                tsslLikeNum.Text = "";
                tsslNotLikeNum.Text = "";
                toolStripProgressBar1.Maximum = TranFileNum;
                toolStripProgressBar1.Visible = true;
                // The bar is rewound so this run's progress starts at zero.
                toolStripProgressBar1.Value = 0;
                Application.DoEvents();
                if (!bw.IsBusy) bw.RunWorkerAsync();
            }

            /// <summary>
            /// Runs CzWZSelect on the result list of the active tab.
            /// </summary>
            private void toolStripMenuItem1_Click(object sender, EventArgs e)
            {
                String sss = tbgImportFile.ActiveTabPage.Title.ToString();
                ListView lv = null;
                // The three checks run in order and do not stop at the first match, so a title
                // containing more than one keyword ends on the last one that matches.
                if (tbgImportFile.ActiveTabPage.Title.Contains("相似")) { lv = lvlikefile; }
                if (tbgImportFile.ActiveTabPage.Title.Contains("相同")) { lv = lvalikefile; }
                if (tbgImportFile.ActiveTabPage.Title.Contains("不同")) { lv = lvnotlikefile; }
                if (lv == null)
                    return;
                // Reached only when the active tab title names one of the three result lists.
                CzWZSelect(lv);
            }
            /// <summary>
            /// Shows file information for the current result list, passing type 0.
            /// </summary>
            private void toolStripMenuItem2_Click(object sender, EventArgs e)
            {
                ListView lv = null;
                int type = 0;
                if (tbgImportFile.ActiveTabPage.Title.Contains("相似")) { lv = lvlikefile; }
                if (tbgImportFile.ActiveTabPage.Title.Contains("相同")) { lv = lvalikefile; }
                if (tbgImportFile.ActiveTabPage.Title.Contains("不同")) { lv = lvnotlikefile; }
                if (lv == null)
                    return;
                // type stays 0 because nothing in this handler changes it.
                file_infoshow(lv, type);
            }
            /// <summary>
            /// Forwards the chosen result list and the full tab title to file_Edit.
            /// </summary>
            private void toolStripMenuItem4_Click(object sender, EventArgs e)
            {
                String sss = tbgImportFile.ActiveTabPage.Title.ToString();
                ListView lv = null;
                if (tbgImportFile.ActiveTabPage.Title.Contains("相似")) { lv = lvlikefile; }
                if (tbgImportFile.ActiveTabPage.Title.Contains("相同")) { lv = lvalikefile; }
                if (tbgImportFile.ActiveTabPage.Title.Contains("不同")) { lv = lvnotlikefile; }
                // Unlike the locate and info handlers, lv is passed on without a null check even
                // when no keyword matched.
                file_Edit(lv, sss);
            }
            /// <summary>
            /// Previews the selection of the current result list through file_Preview.
            /// </summary>
            private void toolStripMenuItem5_Click(object sender, EventArgs e)
            {
                String sss = tbgImportFile.ActiveTabPage.Title.ToString();
                ListView lv = null;
                if (tbgImportFile.ActiveTabPage.Title.Contains("相似")) { lv = lvlikefile; }
                if (tbgImportFile.ActiveTabPage.Title.Contains("相同")) { lv = lvalikefile; }
                if (tbgImportFile.ActiveTabPage.Title.Contains("不同")) { lv = lvnotlikefile; }
                file_Preview(lv);
            }
            /// <summary>
            /// Opens the first selected file of the current result list.
            /// </summary>
            private void toolStripMenuItem6_Click(object sender, EventArgs e)
            {
                String sss = tbgImportFile.ActiveTabPage.Title.ToString();
                ListView lv = null;
                if (tbgImportFile.ActiveTabPage.Title.Contains("相似")) { lv = lvlikefile; }
                if (tbgImportFile.ActiveTabPage.Title.Contains("相同")) { lv = lvalikefile; }
                if (tbgImportFile.ActiveTabPage.Title.Contains("不同")) { lv = lvnotlikefile; }
                // Returns quietly when no result tab is active or nothing is selected, so
                // SelectedItems[0] below always exists.
                if (lv == null || lv.SelectedItems.Count == 0)
                    return;
                // The path is subitem 7 (folder), a backslash and subitem 0. Subitem 0 is the same
                // text as the item's Text used elsewhere.
                string file_Path =
                    lv.SelectedItems[0].SubItems[7].Text + "\\" + lv.SelectedItems[0].SubItems[0].Text;
                openFile(file_Path);
            }
            /// <summary>
            /// Compares files in the current result list against the text in txtCZ.
            /// </summary>
            private void toolStripMenuItem11_Click(object sender, EventArgs e)
            {
                String sss = tbgImportFile.ActiveTabPage.Title.ToString();
                ListView lv = null;
                if (tbgImportFile.ActiveTabPage.Title.Contains("相似")) { lv = lvlikefile; }
                if (tbgImportFile.ActiveTabPage.Title.Contains("相同")) { lv = lvalikefile; }
                if (tbgImportFile.ActiveTabPage.Title.Contains("不同")) { lv = lvnotlikefile; }
                if (lv == null)
                    return;
                file_Compare(lv, txtCZ.Text);
            }
            /// <summary>
            /// Sends the selected files of the current result list to the Recycle Bin, then removes
            /// their rows from every list that shows them.
            /// </summary>
            private void toolStripMenuItem14_Click(object sender, EventArgs e)
            {
                String sss = tbgImportFile.ActiveTabPage.Title.ToString();
                int DelFileNum = 0;
                ListView lv = null;
                if (tbgImportFile.ActiveTabPage.Title.Contains("相似")) { lv = lvlikefile; }
                if (tbgImportFile.ActiveTabPage.Title.Contains("相同")) { lv = lvalikefile; }
                if (tbgImportFile.ActiveTabPage.Title.Contains("不同")) { lv = lvnotlikefile; }
                // SelectedItems is never null for a ListView, so with nothing selected the loop
                // below runs zero times and the "no files deleted" message appears.
                if (lv == null || lv.SelectedItems == null)
                    return;
                int flag_Del = 0;
                if (lv.SelectedItems == null)
                {
                    MessageBox.Show("请选择要删除的文件", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                try
                {
                    flag_Del = 0;
                    List<string> deletefilelist = new List<string>();

                    DelFileNum = 0;
                    // DelFileNum rises only after DeleteFile returns. If a deletion throws, for
                    // example because the file has already gone, the catch shows the message. The
                    // rest of the selection and the list cleanup are then skipped, but files
                    // already recycled stay deleted.
                    for (int i = 0; i < lv.SelectedItems.Count; i++)
                    {
                        string filepath = Path.Combine(lv.SelectedItems[i].SubItems[7].Text, lv.SelectedItems[i].Text);

                        // OnlyErrorDialogs shows no progress dialog, and DoNothing means a user
                        // cancel throws no exception. The file goes to the Recycle Bin, not
                        // permanently removed.
                        Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(filepath, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin, UICancelOption.DoNothing);
                        DelFileNum++;
                        deletefilelist.Add(filepath);
                    }

                    // Cleanup runs only after all selected files were recycled. Rows are removed
                    // afterwards because deleting inside the first loop would shift SelectedItems
                    // indexes.
                    if (DelFileNum > 0)
                    {
                        string temppath = "";
                        foreach (string deletepath in deletefilelist)
                        {
                            //删除整理后的三个列表相关信息
                            temppath = "";
                            // For each deleted path, the first row whose folder and name match
                            // (compared through ToLower) is removed from the import list and each
                            // of the three result lists. The break means at most one row per list
                            // goes for each path.
                            if (lvImportfile != null)
                            {
                                for (int i = 0; i < lvImportfile.Items.Count; i++)
                                {
                                    temppath = Path.Combine(lvImportfile.Items[i].SubItems[7].Text, lvImportfile.Items[i].Text);
                                    if (deletepath.ToLower() == temppath.ToLower())
                                    {
                                        lvImportfile.Items[i].Remove();
                                        break;
                                    }
                                }
                            }

                            if (lvalikefile != null)
                            {
                                for (int i = 0; i < lvalikefile.Items.Count; i++)
                                {
                                    temppath = Path.Combine(lvalikefile.Items[i].SubItems[7].Text, lvalikefile.Items[i].Text);
                                    if (deletepath.ToLower() == temppath.ToLower())
                                    {
                                        lvalikefile.Items[i].Remove();
                                        break;
                                    }
                                }
                            }

                            if (lvlikefile != null)
                            {
                                for (int i = 0; i < lvlikefile.Items.Count; i++)
                                {
                                    temppath = Path.Combine(lvlikefile.Items[i].SubItems[7].Text, lvlikefile.Items[i].Text);
                                    if (deletepath.ToLower() == temppath.ToLower())
                                    {
                                        lvlikefile.Items[i].Remove();
                                        break;
                                    }
                                }
                            }
                            if (lvnotlikefile != null)
                            {
                                for (int i = 0; i < lvnotlikefile.Items.Count; i++)
                                {
                                    temppath = Path.Combine(lvnotlikefile.Items[i].SubItems[7].Text, lvnotlikefile.Items[i].Text);
                                    if (deletepath.ToLower() == temppath.ToLower())
                                    {
                                        lvnotlikefile.Items[i].Remove();
                                        break;
                                    }
                                }
                            }
                        }
                    }
          

                    if (flag_Del == -1)
                    {
                        return;
                    }
                    // Redraws the acted-on list after its rows were removed.
                    lv.Refresh();

                    // With nothing selected DelFileNum stays 0 and only a warning is shown.
                    if (DelFileNum == 0)
                    {
                        MessageBox.Show("没有删除任何文件!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // A successful deletion is reported to the user and logged under the
                        // current user's name with the file count.
                        MessageBox.Show("共删除文件:" + DelFileNum.ToString() + "个", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "删除文件", "文件管理", "删除:" + DelFileNum.ToString() + "个 文件成功", MessageLevel.Normal);
                    }
                }
                catch (Exception emm)
                {
                    // Any exception from deletion or cleanup ends the handler with its message.
                    // Files recycled before it remain recycled.
                    MessageBox.Show(emm.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            /// <summary>
            /// Sends every row of the current result list to the Recycle Bin, ignoring selection
            /// and check state, then clears matching rows from all lists.
            /// </summary>
            private void toolStripMenuItem7_Click(object sender, EventArgs e)
            {
                String sss = tbgImportFile.ActiveTabPage.Title.ToString();
                int DelFileNum = 0;
                ListView lv = null;
                if (tbgImportFile.ActiveTabPage.Title.Contains("相似")) { lv = lvlikefile; }
                if (tbgImportFile.ActiveTabPage.Title.Contains("相同")) { lv = lvalikefile; }
                if (tbgImportFile.ActiveTabPage.Title.Contains("不同")) { lv = lvnotlikefile; }
                // lv is used without a null check. When no result tab is active, the resulting
                // exception is caught below and shown as a message.
                int flag_Del = 0;
                try
                {
                    flag_Del = 0;
                    List<string> deletefilelist = new List<string>();

                    DelFileNum = 0;

                    // All rows are deleted before any row is removed, so the indexes stay stable
                    // during the loop. The same stop-on-first-error behaviour applies as in the
                    // selected-files delete.
                    for (int i = 0; i < lv.Items.Count; i++)
                    {
                        string filepath = Path.Combine(lv.Items[i].SubItems[7].Text, lv.Items[i].Text);
                        Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(filepath, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin, UICancelOption.DoNothing);
                        DelFileNum++;
                        deletefilelist.Add(filepath);
                    }

                    // Each deleted path removes at most one matching row from each of the four
                    // lists. Matching is case-insensitive through ToLower.
                    if (DelFileNum > 0)
                    {
                        string temppath = "";
                        foreach (string deletepath in deletefilelist)
                        {
                            //删除整理后的三个列表相关信息
                            temppath = "";
                            // Because lv is one of the lists checked here, its own rows disappear
                            // in this pass.
                            if (lvImportfile != null)
                            {
                                for (int i = 0; i < lvImportfile.Items.Count; i++)
                                {
                                    temppath = Path.Combine(lvImportfile.Items[i].SubItems[7].Text, lvImportfile.Items[i].Text);
                                    if (deletepath.ToLower() == temppath.ToLower())
                                    {
                                        lvImportfile.Items[i].Remove();
                                        break;
                                    }
                                }
                            }

                            if (lvalikefile != null)
                            {
                                for (int i = 0; i < lvalikefile.Items.Count; i++)
                                {
                                    temppath = Path.Combine(lvalikefile.Items[i].SubItems[7].Text, lvalikefile.Items[i].Text);
                                    if (deletepath.ToLower() == temppath.ToLower())
                                    {
                                        lvalikefile.Items[i].Remove();
                                        break;
                                    }
                                }
                            }

                            if (lvlikefile != null)
                            {
                                for (int i = 0; i < lvlikefile.Items.Count; i++)
                                {
                                    temppath = Path.Combine(lvlikefile.Items[i].SubItems[7].Text, lvlikefile.Items[i].Text);
                                    if (deletepath.ToLower() == temppath.ToLower())
                                    {
                                        lvlikefile.Items[i].Remove();
                                        break;
                                    }
                                }
                            }
                            if (lvnotlikefile != null)
                            {
                                for (int i = 0; i < lvnotlikefile.Items.Count; i++)
                                {
                                    temppath = Path.Combine(lvnotlikefile.Items[i].SubItems[7].Text, lvnotlikefile.Items[i].Text);
                                    if (deletepath.ToLower() == temppath.ToLower())
                                    {
                                        lvnotlikefile.Items[i].Remove();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                  
                    if (flag_Del == -1)
                    {
                        return;
                    }
                    lv.Refresh();
                    // A list that was already empty deletes nothing and only reports that.
                    if (DelFileNum == 0)
                    {
                        MessageBox.Show("没有删除任何文件", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // The count and a log entry under the current user record how many files
                        // went to the Recycle Bin.
                        MessageBox.Show("共删除了" + DelFileNum.ToString() + "个文件", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(),
                            "删除文件", "文件管理", "删除:" + DelFileNum.ToString() + "个 文件成功",
                            MessageLevel.Normal);
                    }
                }
                catch (Exception ex)
                {
                    // The message offers OK and Cancel, but the handler ignores which one is
                    // pressed.
                    MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                }
            }

            /// <summary>
            /// Passes the current result list to file_SendMail. lv is null when the tab title
            /// matches no keyword.
            /// </summary>
            private void toolStripMenuItem17_Click(object sender, EventArgs e)
            {
                ListView lv = null;
                if (tbgImportFile.ActiveTabPage.Title.Contains("相似")) { lv = lvlikefile; }
                if (tbgImportFile.ActiveTabPage.Title.Contains("相同")) { lv = lvalikefile; }
                if (tbgImportFile.ActiveTabPage.Title.Contains("不同")) { lv = lvnotlikefile; }
                file_SendMail(lv);
            }

            /// <summary>
            /// Files dragged from the shell are offered as a copy, and any other data as a move.
            /// </summary>
            private void tcFolder_DragEnter(object sender, DragEventArgs e)
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.Move;
                }
            }
            /// <summary>
            /// 文件拖到tcFolder节点时的事件
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void tcFolder_DragOver(object sender, DragEventArgs e)
            {
                // The node highlighted on the previous DragOver is restored to normal colours
                // first, so only one node is highlighted at a time.
                if (treeNodeOld != null)
                {
                    treeNodeOld.BackColor = Color.White;
                    treeNodeOld.ForeColor = Color.Black;
                }
                // DragEventArgs gives screen coordinates, so they are converted to tree-client
                // coordinates before the node under the pointer is looked up.
                Point pp = tcFolder.PointToClient(new Point(e.X, e.Y));
                Crownwood.DotNetMagic.Controls.Node tnode = tcFolder.GetNodeAt(pp);
                // Over empty space nothing is highlighted, but the previous node was already reset
                // above.
                if (tnode == null)
                {
                    e.Effect = DragDropEffects.Move;
                    return;
                }
                // The hovered node gets dark-background, white-text colours and is remembered in
                // treeNodeOld so the next DragOver can undo it.
                tnode.BackColor = Color.FromArgb(10, 36, 106);
                tnode.ForeColor = Color.White;
                treeNodeOld = tnode;

                // DragOver always ends with Move, overriding the Copy that DragEnter may have set
                // for shell files.
                e.Effect = DragDropEffects.Move;
            }
            /// <summary>
            /// tcFolder当前节点拖放文件
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void tcFolder_ClientDragEnter(object sender, DragEventArgs e)
            {
                // Same copy-versus-move rule as tcFolder_DragEnter, applied when a drag enters the
                // tree's client area.
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.Move;
                }

            }

            /// <summary>
            /// Same rule for a drag entering a group node, using the tree control's own delegate
            /// signature.
            /// </summary>
            void tcFolder_GroupDragEnter(TreeControl tc, Crownwood.DotNetMagic.Controls.Node n, DragEventArgs e)
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.Move;
                }
            }

            /// <summary>
            /// Rebuilds lvplanfile from the waiting-plan table on every call; the parentID argument
            /// does not affect the query.
            /// </summary>
            private void ShowPlanList(int parentID)
            {
                lvplanfile.Items.Clear();
                // A null table leaves the list empty without a message. A query error is shown,
                // and rows added before the failure stay in the list.
                DataTable dtable = null;
                try
                {
                    dtable = SolrifenOpts.SelectWaitPlanListTable(cnnInfo);
                    if (dtable != null)
                    {
                        for (int i = 0; i < dtable.Rows.Count; i++)
                        {
                            DataRow drow = dtable.Rows[i];
                            // Eight columns in a fixed order: title, text, creation date, task
                            // limit, major level, urgency, frequency, status. The ListView columns
                            // must follow this order.
                            string[] lstr = new string[8];
                            lstr[0] = drow["PlanTitle"].ToString();
                            lstr[1] = drow["PlanText"].ToString();
                            lstr[2] = drow["Createdate"].ToString();
                            lstr[3] = drow["tasklimitname"].ToString();
                            lstr[4] = drow["MajorLevelName"].ToString();
                            lstr[5] = drow["UrgentLevelName"].ToString();
                            lstr[6] = drow["ExecFreqName"].ToString();
                            lstr[7] = drow["PlanStatusName"].ToString();

                            ListViewItem tlvItem = new ListViewItem(lstr);
                            // The plan's ID is kept in Tag, so handlers that act on a row can find
                            // the plan without parsing the visible text.
                            tlvItem.Tag = drow["ID"];
                            lvplanfile.Items.Add(tlvItem);
                        }
                    }
                }

                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            /// <summary>
            /// Reloads the plan list. The 0 passed has no effect on the rows loaded.
            /// </summary>
            private void 刷新计划ToolStripMenuItem_Click(object sender, EventArgs e)
            {
                ShowPlanList(0);
            }

            /// <summary>
            /// A left-button press records the grab point and its negation in static fields of
            /// MDIClass, after mdi.frmLink has run.
            /// </summary>
            private void frm_Main_MouseDown(object sender, MouseEventArgs e)
            {

                int t = 0;
                if (e.Button == MouseButtons.Left)
                {
                    mdi.frmLink();
                    t = e.Y;
                    MDIClass.frmPoint = new Point(e.X, t);
                    MDIClass.CPoint = new Point(-e.X, -t);
                    // The link window is included only while it is attached, as given by
                    // MDIClass.frm_FileLink_AdhereTo.
                    if (MDIClass.frm_FileLink_AdhereTo)
                    {
                        mdi.frmDistance(this, F_Link);
                    }
                }
            }

            /// <summary>
            /// While the left button is held, mdi moves this form. When the link window is attached
            /// it moves along and is passed to frmInitilize as well.
            /// </summary>
            private void frm_Main_MouseMove(object sender, MouseEventArgs e)
            {

                if (e.Button == MouseButtons.Left)
                {
                    mdi.frmMove(this, e);
                    if (MDIClass.frm_FileLink_AdhereTo)
                    {
                        mdi.frmMdiMove(this, e, F_Link);
                        mdi.frmInitilize(F_Link);
                    }
                    // frmInitilize is applied to the main form after every move step, whether or
                    // not the link window is attached.
                    mdi.frmInitilize(this);
                }
            }

            /// <summary>
            /// Called on release of any mouse button, not only the left one that drives the move.
            /// </summary>
            private void frm_Main_MouseUp(object sender, MouseEventArgs e)
            {
                mdi.frmPlace(this);
            }

            /// <summary>
            /// 为窗体加载快捷方式
            /// </summary>
            private void frm_Main_Shown(object sender, EventArgs e)
            {
                F_Link = new frm_FileLink();
                F_Link.ShowInTaskbar = false;
                MDIClass.frm_FileLink_Show = true;
                F_Link.Left = this.Left + this.Width;
                F_Link.Top = this.Top;
                mdi.frmInitilize(F_Link);
            }

            /// <summary>
            /// SplitContainer's Vertical orientation places the panels side by side, which is why
            /// the "Horiz" choice sets it.
            /// </summary>
            private void radio_Horiz_CheckedChanged(object sender, EventArgs e)
            {

                // Only the button becoming checked acts. The handler for the button being
                // unchecked changes nothing.
                if (radio_Horiz.Checked == true)
                {
                    splitContainer2.Orientation = Orientation.Vertical;
                }
            }

            /// <summary>
            /// Horizontal orientation stacks the panels one above the other.
            /// </summary>
            private void radio_vertical_CheckedChanged(object sender, EventArgs e)
            {
                if (radio_vertical.Checked == true)
                {
                    splitContainer2.Orientation = Orientation.Horizontal;
                }
            }

            /// <summary>
            /// Re-previews using the list behind the active tabGroups tab, after dropping a
            /// "[count]" suffix from the title.
            /// </summary>
            private void radio_Text_CheckedChanged(object sender, EventArgs e)
            {
                string lvName = "";
                string tabTitle = "";
                if (tabGroups.ActiveTabPage.Title.Contains("["))
                {
                    // The cut also drops the character just before '[', so "相似 [12]" (with '[' at
                    // index 3) becomes the two characters "相似".
                    tabTitle = tabGroups.ActiveTabPage.Title.Substring(0, tabGroups.ActiveTabPage.Title.IndexOf('[')-1);
                }
                else
                {
                    tabTitle = tabGroups.ActiveTabPage.Title;
                }
                switch (tabTitle)
                {
                    case "全部":
                        lvName = "lvallfile";
                        break;
                    case "相似":
                        lvName = "lvlikefile";
                        break;
                    case "相同":
                        lvName = "lvalikefile";
                        break;
                    case "不同":
                        lvName = "lvnotlikefile";
                        break;
                    // These tabs leave lvName empty, and previewfile still receives the empty
                    // name.
                    case "临时文件":
                        break;
                    case "锁定文件":
                        break;
                    case "回收站":
                        break;
                    case "计划任务":
                        break;
                    case "近期访问":
                        lvName = "lvnearfile";
                        break;
                    case "查找文档":
                        lvName = "lvFindFile";
                        break;
                    case "导入文件":
                        lvName = "lvImportfile";
                        break;
                    // A title that matches no case ends the handler without a preview.
                    default:
                        return;
                }
                previewfile(lvName);
            }

            /// <summary>
            /// Both radio buttons share one handler, so switching either one refreshes the preview
            /// in the same way.
            /// </summary>
            private void radio_Word_CheckedChanged(object sender, EventArgs e)
            {
                radio_Text_CheckedChanged(sender, e);
            }

            /// <summary>
            /// Collects the selected folder and its subfolders into HasFolder, then saves through
            /// ogSaveFile.
            /// </summary>
            private void 原始目录保存ToolStripMenuItem_Click(object sender, EventArgs e)
            {
                try
                {
                    // HasFolder is emptied first, so it holds only the tree being saved. Its keys
                    // are stored lowercased, with the folder ID as the value.
                    HasFolder.Clear();
                    // A node tagged null or "0" stands for the data root, which is recorded with
                    // ID "0" under GlobalParams.DataPath.
                    if (tcFolder.SelectedNode.Tag == null || tcFolder.SelectedNode.Tag.ToString() == "0")
                    {
                        HasFolder.Add(GlobalParams.DataPath.ToLower(), "0");
                        GetSubfolder(0, GlobalParams.DataPath);
                    }
                    else
                    {
                        // Any other node's Tag is parsed as a folder ID, and its path is looked up
                        // in the database. With no node selected, the exception is shown by the
                        // catch.
                        int folderID = int.Parse(tcFolder.SelectedNode.Tag.ToString());
                        string folderpath = SOLRIFENFunction.GetFolderPath(cnnInfo, folderID, "");
                        HasFolder.Add(folderpath.ToLower(), folderID.ToString());
                        GetSubfolder(folderID, folderpath);
                    }
                    ogSaveFile();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "错误");
                }
            }

            /// <summary>
            /// Queues the checked rows of the active list for saving into the selected database
            /// folder, then starts bw with Worktype Is_SaveFile1.
            /// </summary>
            private void SaveImportFile()
            {
                try
                {
                    ListView lview = null;
                    // A bracketed count suffix is dropped before matching. Other unknown titles
                    // reach default and return without a message.
                    string tabTitle = tabGroups.ActiveTabPage.Title;
                    if (tabTitle.Contains("["))
                        tabTitle = tabTitle.Substring(0, tabTitle.IndexOf('[')).Trim();
                    switch (tabTitle)
                    {
                        case "全部":
                            break;
                        case "相似":
                            lview = lvlikefile;
                            break;
                        case "相同":
                            lview = lvalikefile;
                            break;
                        case "不同":
                            lview = lvnotlikefile;
                            break;
                        case "临时文件":
                            break;
                        case "锁定文件":
                            break;
                        case "回收站":
                            break;
                        case "计划任务":
                            lview = lvplanfile;
                            break;
                        case "近期访问":
                            lview = lvnearfile;
                            break;
                        case "查找文档":
                            lview = lvFindFile;
                            break;
                        case "导入文件":
                            lview = lvImportfile;
                            break;
                        default:
                            return;
                    }
                    // "全部", "临时文件", "锁定文件" and "回收站" leave lview null, so those tabs get the
                    // "nothing imported" warning.
                    if (lview == null)
                    {
                        MessageBox.Show("未导入数据,不能保存", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (MessageBox.Show("是否保存" + tabGroups.ActiveTabPage.Title + "的文件？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;

                    // This loop only tests whether any row is checked. It stops at the first
                    // checked row, so flag_sel is 0 or 1.
                    int flag_sel = 0;
                    for (int i = 0; i < lview.Items.Count; i++)
                    {
                        if (lview.Items[i].Checked)
                        {
                            flag_sel = flag_sel + 1;
                            break;
                        }
                    }
                    if (flag_sel == 0)
                    {
                        MessageBox.Show("请选择待保存的文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    List<string> lstr = new List<string>();
                    int folderID = 0;
                    string folderPath = "";

                    // The root node (tag "0") cannot be a save target. A selected node whose Tag
                    // is null throws here and is shown by the catch.
                    if (tcFolder.SelectedNode == null || tcFolder.SelectedNode.Tag.ToString() == "0")
                    {
                        MessageBox.Show("请选择要保存的目录", "提示");
                        return;
                    }
                    folderID = int.Parse(tcFolder.SelectedNode.Tag.ToString());
                    folderPath = SOLRIFENFunction.GetFolderPath(cnnInfo, folderID, "");

                    // Busy is checked before Savefileinfo is cleared, so a job that is still
                    // running never has its list replaced.
                    if (bw.IsBusy)
                    {
                        MessageBox.Show("正在处理文件,请稍后再保存", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    Savefileinfo.Clear();
                    GC.Collect();
                    Application.DoEvents();
                    flag_sel = 0;
                    // Each entry is [folder ID, folder path, file name, full source path, position
                    // among checked rows]. For example, the third checked row gets "2".
                    for (int i = 0; i < lview.Items.Count; i++)
                    {
                        if (lview.Items[i].Checked)
                        {
                            string[] s = new string[5];
                            s[0] = folderID.ToString();
                            s[1] = folderPath;
                            s[2] = lview.Items[i].Text;
                            s[3] = Path.Combine(lview.Items[i].SubItems[7].Text, lview.Items[i].Text);
                            s[4] = flag_sel.ToString();
                            Savefileinfo.Add(s);
                            flag_sel = flag_sel + 1;
                        }
                    }
                    GC.Collect();
                    tsslAlikeNum.Text = "";
                    tsslLikeNum.Text = "";
                    tsslNotLikeNum.Text = "";
                    tsslState.Text = "正在保存文件";
                    // Worktype tells the shared worker to run the save path instead of a sort, and
                    // the bar maximum equals the number of files queued.
                    Worktype = WorkType.Is_SaveFile1;
                    toolStripProgressBar1.Visible = true;
                    toolStripProgressBar1.Maximum = Savefileinfo.Count;
                    // The worker was checked as idle before the list was rebuilt. Any other
                    // exception here is shown as a message by the catch.
                    bw.RunWorkerAsync();
                }
                catch (Exception emm)
                {
                    MessageBox.Show(emm.Message, "錯誤提示");
                    return;
                }
            }
            /// <summary>
            /// Saves every queued entry into the database and removes each saved file from
            /// ImportFiles.xml in the startup folder, when that file exists.
            /// </summary>
            private void SaveImportFileToData()
            {
                try
                {
                    //保存所有目录不做XML文档,直接保存到文档清单里面
                    if (Savefileinfo.Count > 0)
                    {
                        //批量导入文档支持按照部门要求 离线导入文件标准格式.xml的格式的文档,所以不能直接整理,需要判断是否存在标准xml
                        bool ishaveXmlData = false;
                        XmlFiles hisxmlfile = null;
      
                        // The XML cleanup is switched on only when ImportFiles.xml exists. Without
                        // it, files are just saved.
                        string ImportXmlpath = Application.StartupPath + "\\ImportFiles.xml";
                        if (System.IO.File.Exists(ImportXmlpath))
                        {
                            ishaveXmlData = true;
                            hisxmlfile = new XmlFiles(ImportXmlpath);
                        }


                        // Each entry is saved in list order. A file that fails is reported, left in
                        // the XML list, and the rest are still saved; any other exception ends the
                        // loop with a message, and entries already processed stay saved.
                        foreach (string[] sarr in Savefileinfo)
                        {
                            // Each entry is sent as the UserState with percent 0, before its save
                            // is attempted.
                            bw.ReportProgress(0, sarr);
                            try
                            {
                                // Arguments are taken from the entry built in SaveImportFile:
                                // folder ID, file name, full source path, folder path.
                                SOLRIFENFunction.SaveFile(cnnInfo, CurrentUserInfo.CurrentUser, int.Parse(sarr[0]), sarr[2], sarr[3], sarr[1]);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                continue;
                            }

                            //离线整理的在XMl列表中的文档需要删除掉
                            if (ishaveXmlData)
                            {
                                // XPath string literals cannot escape quotes, so a path containing
                                // an apostrophe is wrapped in double quotes instead. For example,
                                // D:\it's\a.txt gives [@Path="D:\it's\a.txt"].
                                string quote = sarr[3].Contains("'") ? "\"" : "'";
                                XmlNode fileNode = hisxmlfile.FindNode("Files/FileList/File[@Path=" + quote + sarr[3] + quote + "]");
                                XmlNode filelistNode;

                                // The node is removed from its parent FileList, and the XML is
                                // saved after each removal, so removals already made stay on disk
                                // if a later entry fails.
                                filelistNode = fileNode == null ? null : fileNode.ParentNode;
                                if (filelistNode != null)
                                {
                                    filelistNode.RemoveChild(fileNode);
                                    hisxmlfile.Save(ImportXmlpath);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Entries saved before the failure keep their database records and their XML
                    // removals.
                    MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            /// <summary>
            /// Saves the checked files of the active list into the folder selected in the tree,
            /// through SaveImportFile.
            /// </summary>
            private void 直接目录保存ToolStripMenuItem_Click(object sender, EventArgs e)
            {
                SaveImportFile();
            }

    }
}
