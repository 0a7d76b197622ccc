/*
 * Handles the actions on documents in the import and comparison result lists (edit, preview, open,
 * compare, delete, mail) and the drag-and-drop onto the folder tree tcFolder. The menu handlers
 * pick their list view from the active tbgImportFile tab title: 相似 maps to lvlikefile, 相同 to
 * lvalikefile and 不同 to lvnotlikefile, tested in that order so a later match overrides an earlier
 * one. Every list row follows the same layout: Text is the file name, SubItems[3] the lock text,
 * SubItems[7] the folder path on disk and Tag the database file id. The shared field dragType, set
 * when a drag starts, decides which drop branch runs. Windows drops are stored through
 * SOLRIFENFunction.SaveFile, while internal drags move files or folders on disk and then update
 * tblfile or tblFolder, moving them back when the update fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using SOLRIFEN.Common;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.FileSeach;
using SOLRIFEN.FormBase;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.Log;
using SOLRIFEN.Utility;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using VB = Microsoft.VisualBasic;
namespace SOLRIFEN.MainLogin
{
    public partial class FrmMainNew : Form
    {        
        /// <summary>
        /// 编辑文档
        /// </summary>
        /// <param name="lv"></param>
        /// <param name="tab"></param>
        public void file_Edit(ListView lv, string tab)
        {
            // Only the first selected row is edited, and the method returns without a message when
            // nothing is selected.
            if (lv.SelectedItems == null)
            {   
                return;
            }
            if (lv.SelectedItems.Count == 0)
            {
                return;
            }
            // Tab titles containing none of the words 不同, 相同 and 相似 list archived documents
            // and get the lock check against the database; editfileID is set only when the title
            // is exactly 全部.
            if (!tab.Contains("不同") && !tab.Contains("相同") && !tab.Contains("相似"))
            {
                // The row's Tag is parsed as the database file id, so a non-numeric Tag throws
                // here, and this method has no catch of its own.
                SOLRIFEN_FileList pfileinfo = SolrifenOpts.getFileInfo(cnnInfo, int.Parse(lv.SelectedItems[0].Tag.ToString()));
                if (pfileinfo != null)
                {
                    // A record with islock equal to 1 blocks editing with a warning, while a null
                    // record skips the lock check and goes on to open the file.
                    if (pfileinfo.islock == 1)
                    {
                        MessageBox.Show("文档:" + pfileinfo.fileName + "已经锁定的,不能修改", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                if (tab == "全部")
                    editfileID = int.Parse(lv.SelectedItems[0].Tag.ToString());
                else
                    editfileID = 0;       
            }
            // Line breaks are removed from the row text before it is joined with the folder path
            // from column 7, so the path matches the file name on disk.
            string strfilename = System.IO.Path.Combine(lv.SelectedItems[0].SubItems[7].Text, lv.SelectedItems[0].Text.Replace("\r\n", ""));
            if (!File.Exists(strfilename))
            {
                MessageBox.Show("查找不到选择的文档","提示",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                return;
            }
            // The read-only flag comes from the row's column 3 showing 锁定, so it also applies to
            // the comparison tabs, which skip the database lock check.
            editfile(strfilename, lv.SelectedItems[0].SubItems[3].Text == "锁定" ? true : false);
        }

        /// <summary>
        /// 编辑文档
        /// </summary>
        /// <param name="filename">文件名</param>
        /// <param name="ReadOnly">是否只读</param>
        private void editfile(string filename, bool ReadOnly)
        {
            // .txt and .rtf files open inside the application in a frm_FileNew tab, and any other
            // extension is passed to the shell's "open" verb, so the application registered for
            // that type opens it. Any exception is shown in a plain message box.
            try
            {
                System.IO.FileInfo fileinfo = new System.IO.FileInfo(filename);
                // The extension comparison is case-sensitive, so a file ending in ".TXT" or ".RTF"
                // takes the shell branch.
                if (fileinfo.Extension == ".txt" || fileinfo.Extension == ".rtf")
                {
                    frmfilenew = new frm_FileNew();
                    frmfilenew.IsChange = false;
                    frmfilenew.filefullname = "";
                    frmfilenew.filename = filename;
                    frmfilenew.ReadOnly = ReadOnly;
                    // The editing flags and the save and close menu items are set before the tab
                    // exists, so the main form's menu is already in its editing state when the tab
                    // appears.
                    IsNewFile = true;
                    IsEditfile = true;
                    mnufileSave.Enabled = true;
                    mnufileClose.Enabled = true;
                    // Wires the editor's EnableControlsEvent to this form's EnableControls method,
                    // so the editor can call back into the main form.
                    frmfilenew.EnableControlsEvent += new frm_FileNew.EnableControls(EnableControls);
                    // The tab is created before LoadFile runs, so the content is loaded into a
                    // RichTextBox that is already hosted in its tab.
                    CreateNewTab(Common.TabType.filenew, false, "文档编辑", frmfilenew);
                    // The stream type follows the extension: PlainText for .txt and RichText for
                    // .rtf, which would fail on a plain text file.
                    if (fileinfo.Extension == ".txt")
                        frmfilenew.richTextBox1.LoadFile(filename, RichTextBoxStreamType.PlainText);
                    else
                        frmfilenew.richTextBox1.LoadFile(filename, RichTextBoxStreamType.RichText);
                }
                else
                {
                    FrmMainNew.ShellExecute(IntPtr.Zero, "open", filename, "", "", ShowCommands.SW_SHOWNORMAL);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// 预览文档
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            try
            {
                string a = tbgImportFile.ActiveTabPage.Title.ToString();
                ListView pListView = null;
                // If the title contains none of the three words, pListView stays null and
                // file_Preview receives null. If it contains several, the last test in the order
                // 相似, 相同, 不同 wins.
                if (tbgImportFile.ActiveTabPage.Title.Contains("相似"))
                {
                    pListView = lvlikefile;
                }
                if (tbgImportFile.ActiveTabPage.Title.Contains("相同"))
                {
                    pListView = lvalikefile;
                }
                if (tbgImportFile.ActiveTabPage.Title.Contains("不同"))
                {
                    pListView = lvnotlikefile;
                }
                // Any exception raised here or inside file_Preview is caught below and dropped
                // without a message.
                file_Preview(pListView);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 打开文档
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            try
            {
                string a = tbgImportFile.ActiveTabPage.Title.ToString();
                ListView pListView = null;
                if (tbgImportFile.ActiveTabPage.Title.Contains("相似"))
                {
                    pListView = lvlikefile;
                }
                if (tbgImportFile.ActiveTabPage.Title.Contains("相同"))
                {
                    pListView = lvalikefile;
                }
                if (tbgImportFile.ActiveTabPage.Title.Contains("不同"))
                {
                    pListView = lvnotlikefile;
                }
                // The path is built by joining column 7 and column 0 with a backslash rather than
                // Path.Combine. With no matching tab or no selected row, the exception that
                // follows is caught below and nothing opens.
                string strpath =pListView.SelectedItems[0].SubItems[7].Text + "\\" + pListView.SelectedItems[0].SubItems[0].Text;
                openFile(strpath);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 比较文档
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem11_Click(object sender, EventArgs e)
        {
            try
            {
                string a = tbgImportFile.ActiveTabPage.Title.ToString();
                ListView pListView = null;
                if (tbgImportFile.ActiveTabPage.Title.Contains("相似"))
                {
                    pListView = lvlikefile;
                }
                if (tbgImportFile.ActiveTabPage.Title.Contains("相同"))
                {
                    pListView = lvalikefile;
                }
                if (tbgImportFile.ActiveTabPage.Title.Contains("不同"))
                {
                    pListView = lvnotlikefile;
                }
                // Returns quietly when the active tab is not one of the three comparison tabs.
                if (pListView == null)
                {
                    return;
                }
                // file_Compare receives the chosen list together with the current text of txtCZ.
                file_Compare (pListView,txtCZ.Text );
            }
            catch
            {
            }
        }
        /// <summary>
        /// 删除文档
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem14_Click(object sender, EventArgs e)
        {
            // Sends the selected rows of the active comparison list to the recycle bin, then
            // removes the matching rows from all four result lists.
            string a = tbgImportFile.ActiveTabPage.Title.ToString();
            int iCount = 0;
            ListView pListView = null;
            if (tbgImportFile.ActiveTabPage.Title.Contains("相似"))
            {
                pListView = lvlikefile;
            }
            if (tbgImportFile.ActiveTabPage.Title.Contains("相同"))
            {
                pListView = lvalikefile;
            }
            if (tbgImportFile.ActiveTabPage.Title.Contains("不同"))
            {
                pListView = lvnotlikefile;
            }
            
            // Returns without a message when no comparison tab is active.
            if (pListView == null || pListView.SelectedItems == null)
            {
                return;
            }
            int result = 0;
            if (pListView.SelectedItems == null)
            {
                MessageBox.Show("请选择要删除的文档", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                result = 0;
                List<string> pFileList = new List<string>();
                iCount = 0;
                // Each selected file is deleted through the VisualBasic FileSystem with only error
                // dialogs shown, and a cancel does nothing. iCount counts the files handled and
                // pFileList keeps their full paths.
                for (int i = 0; i < pListView.SelectedItems.Count; i++)
                {
                    string filename =  System.IO.Path.Combine(pListView.SelectedItems[i].SubItems[7].Text, pListView.SelectedItems[i].Text);
                    VB.FileIO.FileSystem.DeleteFile(filename, VB.FileIO.UIOption.OnlyErrorDialogs, VB.FileIO.RecycleOption.SendToRecycleBin, VB.FileIO.UICancelOption.DoNothing);
                    iCount += 1;
                    pFileList.Add(filename);
                }
                // Rows are removed only after the deletion loop has finished, so the SelectedItems
                // indexes used in that loop do not shift while it runs.
                if (iCount > 0)
                {
                    string strpath = "";
                    foreach (string str in pFileList)
                    {
                        strpath = "";
                        if (lvImportfile != null)
                        {
                            // Paths are compared case-insensitively through ToLower. The inner
                            // loop breaks at the first match, so at most one row per list is
                            // removed for each deleted path.
                            for (int i = 0; i < lvImportfile.Items.Count; i++)
                            {
                                strpath = System.IO.Path.Combine(lvImportfile.Items[i].SubItems[7].Text, lvImportfile.Items[i].Text);
                                if (str.ToLower() == strpath.ToLower())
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
                                strpath = System.IO.Path.Combine(lvalikefile.Items[i].SubItems[7].Text, lvalikefile.Items[i].Text);
                                if (str.ToLower() == strpath.ToLower())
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
                                strpath = System.IO.Path.Combine(lvlikefile.Items[i].SubItems[7].Text, lvlikefile.Items[i].Text);
                                if (str.ToLower()  == strpath.ToLower())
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
                                strpath = System.IO.Path.Combine(lvnotlikefile.Items[i].SubItems[7].Text, lvnotlikefile.Items[i].Text);
                                if (str.ToLower()  == strpath.ToLower())
                                {
                                    lvnotlikefile.Items[i].Remove();
                                    break;
                                }
                            }
                        }
                    }
                }
                if (result == -1)
                    return;
                pListView.Refresh();
                // iCount is 0 only when the selection was empty, because every pass of the loop
                // adds one.
                if (iCount == 0)
                {
                    MessageBox.Show("没有删除任何文档!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                MessageBox.Show("共删除文档:" + iCount.ToString() + "个", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // A business-level log entry records the current user name and the number of
                // documents deleted.
                SOLRIFEN.Log.WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "删除文档", "文档管理", "删除:" + iCount.ToString() + "个 文档成功", MessageLevel.Business);
            }
            catch (Exception ee)
            {
                // An exception stops the loop at the failing file. Files deleted before it stay
                // deleted, but their rows remain, because row removal runs only after the loop.
                MessageBox.Show(ee.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 删除文档
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            // Unlike the handler above, this one deletes every row of the active comparison list,
            // not just the selected ones.
            string a = tbgImportFile.ActiveTabPage.Title.ToString ();
            int iCount = 0;
            ListView pListView = null;
           
            if (tbgImportFile.ActiveTabPage.Title.Contains("相似"))
            {
                pListView = lvlikefile;
            }
            if (tbgImportFile.ActiveTabPage.Title.Contains("相同"))
            {
                pListView = lvalikefile;
            }
            if (tbgImportFile.ActiveTabPage.Title.Contains("不同"))
            {
                pListView = lvnotlikefile;
            }
            int result = 0;
            try
            {
                result = 0;
                List<string> pFileList = new List<string>();
                iCount = 0;
                // With no matching tab, pListView is null, and the resulting exception is shown in
                // the message box in the catch below.
                for (int i = 0; i < pListView.Items.Count; i++)
                {
                    string filename = System.IO.Path.Combine(pListView.Items[i].SubItems[7].Text,  pListView.Items[i].Text);
                    VB.FileIO.FileSystem.DeleteFile(filename, VB.FileIO.UIOption.OnlyErrorDialogs, VB.FileIO.RecycleOption.SendToRecycleBin, VB.FileIO.UICancelOption.DoNothing);
                    iCount += 1;
                    pFileList.Add(filename);
                }
                // The same four-list cleanup as in the selected-delete handler runs here, matching
                // each deleted path case-insensitively and removing at most one row per list.
                if (iCount > 0)
                {
                    string strpath = "";
                    foreach (string str in pFileList)
                    {
                        strpath = "";
                        if (lvImportfile != null)
                        {
                            for (int i = 0; i < lvImportfile.Items.Count; i++)
                            {
                                strpath =  System.IO.Path.Combine(lvImportfile.Items[i].SubItems[7].Text, lvImportfile.Items[i].Text);
                                if (str.ToLower() == strpath.ToLower())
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
                                strpath =  System.IO.Path.Combine(lvalikefile.Items[i].SubItems[7].Text, lvalikefile.Items[i].Text);
                                if (str.ToLower() == strpath.ToLower())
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
                                strpath = System.IO.Path.Combine(lvlikefile.Items[i].SubItems[7].Text , lvlikefile.Items[i].Text);
                                if (str.ToLower() == strpath.ToLower())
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
                                strpath = System.IO.Path.Combine(lvnotlikefile.Items[i].SubItems[7].Text , lvnotlikefile.Items[i].Text);
                                if (str.ToLower() == strpath.ToLower())
                                {
                                    lvnotlikefile.Items[i].Remove();
                                    break;
                                }
                            }
                        }
                    }
                } 
                if (result == -1)
                    return;
                pListView.Refresh();
                if (iCount == 0)
                {
                    MessageBox.Show("没有删除任何文档",  "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                MessageBox.Show("共删除了" + iCount.ToString()  + "个文档",  "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                SOLRIFEN.Log.WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "删除文档", "文档管理", "删除:" + iCount.ToString() + "个 文档成功", MessageLevel.Business);
            }
            catch (Exception ee)
            {
                // The error box offers OK and Cancel, and its result is not read.
                MessageBox.Show(ee.Message, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// 发送文档
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem17_Click(object sender, EventArgs e)
        {
            try
            {
                ListView pListView = null;
                if (tbgImportFile.ActiveTabPage.Title.Contains("相似"))
                {
                    pListView = lvlikefile;
                }
                if (tbgImportFile.ActiveTabPage.Title.Contains("相同"))
                {
                    pListView = lvalikefile;
                }
                if (tbgImportFile.ActiveTabPage.Title.Contains("不同"))
                {
                    pListView = lvnotlikefile;
                }

                // file_SendMail receives the chosen list, or null when the active tab is not a
                // comparison tab.
                file_SendMail(pListView);
            }
            catch
            {
            }
        }

        #region tag目录树
        /// <summary>
        /// 目录树拖动事件
        /// </summary>
        private void tcFolder_DragEnter(object sender, DragEventArgs e)
        {
            // A drop from Windows Explorer carries the FileDrop format and gets Copy, and any
            // other drag, such as a tree node or list row from this form, gets Move.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
                e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// 目录树当拖动经过结点高亮显示
        /// </summary>
        private void tcFolder_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                // treeNodeOld keeps the node highlighted by the previous DragOver event, so it is
                // set back to black on white before the node under the pointer is highlighted.
                if (treeNodeOld != null)
                {
                    treeNodeOld.BackColor = System.Drawing.Color.White;
                    treeNodeOld.ForeColor = System.Drawing.Color.Black;
                }
                // The drag event gives screen coordinates, which are converted to tree client
                // coordinates before the hit test.
                System.Drawing.Point p = tcFolder.PointToClient(new System.Drawing.Point(e.X, e.Y));
                Node n = tcFolder.GetNodeAt(p);
                // If anything from here on throws, the catch ends the handler after the old
                // highlight has already been cleared, and the drop effect stays as it was.
                n.BackColor = System.Drawing.Color.FromArgb(10, 36, 106);
                n.ForeColor = System.Drawing.Color.White;
                treeNodeOld = n;
                // Move is set on every pass over a node, including Windows file drops that
                // DragEnter had marked as Copy.
                e.Effect = DragDropEffects.Move;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 判断目录树拖动区域是不是在目录树内部
        /// </summary>
        private void tcFolder_ClientDragEnter(object sender, DragEventArgs e)
        {
            // Uses the same effect rule as tcFolder_DragEnter: Copy for Windows file drops and
            // Move for anything else.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
                e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Group drag-enter handler with the same Copy or Move rule, keyed on the FileDrop format.
        /// </summary>
        private void tcFolder_GroupDragEnter(TreeControl tc, Node n, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
                e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// 目录树单击事件
        /// </summary>
        private void tcFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // Clicking a folder clears the three document lists and starts a reload for the
                // selected folder.
                if (tcFolder.SelectedNode != null)
                {
                    if (lvallfile.Items.Count > 0)
                    {
                        lvallfile.Items.Clear();
                    }
                    if (lvlockfile.Items.Count > 0)
                    {
                        lvlockfile.Items.Clear();
                    }
                    if (lvrecoverfile.Items.Count > 0)
                    {
                        lvrecoverfile.Items.Clear();
                    }
                    // Children are fetched only when the node has none yet, so each folder's
                    // subfolders are read from the database by its Tag id once and then kept in
                    // the tree.
                    if (tcFolder.SelectedNode.Nodes.Count == 0)
                    {
                        List<SOLRIFEN_FolderTree> pFolder = SolrifenOpts.SelectChildFolder(cnnInfo, Convert.ToInt32(tcFolder.SelectedNode.Tag.ToString()));
                        if (pFolder.Count > 0)
                        {
                            AddTreeNodeLeave(pFolder, tcFolder.SelectedNode, 0, cnnInfo, Convert.ToInt32(tcFolder.SelectedNode.Tag.ToString()));
                        }
                    }
                    Worktype = WorkType.Is_ShowFile;
                    // Switching to the 全部 tab before the reload makes sure the results are seen in
                    // the all-documents list.
                    tabGroups.ActiveLeaf.TabPages["全部"].Selected = true;
                    //设置预览框是否显示
                    chkautopreview.Checked = false;
                    // The CheckedChanged handler is called directly because setting Checked to
                    // false raises no event when it is already false, and this call still brings
                    // the preview layout into line.
                    chkautopreview_CheckedChanged(chkautopreview, e);
                    // RunWorkerAsync throws when bw is still busy, and the catch below then drops
                    // the click without restarting the load.
                    bw.RunWorkerAsync();
                }
            }
            catch
            {
            }
        }

        private void tcFolder_MouseDown(object sender, MouseEventArgs e)
        {
            // The context menu items for delete, remark, add and rename are disabled while the
            // selected node is the one titled 全部, and enabled for any other node.
            if (tcFolder.SelectedNode != null && tcFolder.SelectedNode.Text == "全部")
            {
                rmfDel.Enabled = false;
                rmfRemark.Enabled = false;
                rmfAdd.Enabled = false;
                rmfRename.Enabled = false;
            }
            else
            {
                rmfDel.Enabled = true;
                rmfRemark.Enabled = true;
                rmfAdd.Enabled = true;
                rmfRename.Enabled = true;
            }

        }
        /// <summary>
        /// 目录树的节点拖放开始事件
        /// </summary>
        private void tcFolder_NodeDrag(TreeControl tc, StartDragEventArgs e)
        {
            // dragType marks the source as a tree node, so tcFolder_NodeDragDrop takes its
            // folder-move branch. DoDragDrop returns only when the drag has ended.
            dragType = DragType.TcFolderItem;
            this.DoDragDrop(e.Node, DragDropEffects.Move);
        }

        private void tcFolder_NodeDragDrop(TreeControl tc, Node n, DragEventArgs e)
        {
            try
            {
                // A target whose Tag is "0" is refused, and the message is shown through
                // pMessageBox instead of a dialog.
                if (n.Tag.ToString() == "0")
                {
                    pMessageBox.Message = ("    请选择一个文件夹后才能拖放到系统");
                    return;
                }
                // 从Windows拖拽文件、目录相关操作 
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    // A first pass collects the dropped paths that exist as files or directories,
                    // only to list them in the confirmation dialog.
                    string[] s11 = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                    string pathlist = "";
                    foreach (string item in s11)
                    {
                        string filename = item;
                        if (File.Exists(filename) || System.IO.Directory.Exists(filename))
                        {
                            pathlist = pathlist + filename.ToString() + "\n";
                        }
                    }
                    if (MessageBox.Show("是否将文档:" + "\n\n" + pathlist + "\n" +
                         "移到[" + n.Text + "] 文档列表中?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop, false);

                        foreach (string item in paths)
                        {
                            string filename = item;
                            // Each dropped file is stored under the target folder by SaveFile,
                            // which returns the new database id that becomes the row's Tag.
                            if (File.Exists(filename))
                            {
                                System.IO.FileInfo file = new System.IO.FileInfo(filename);
                                string folderPath = SOLRIFENFunction.GetFolderPath(cnnInfo, int.Parse(n.Tag.ToString()), "");
                                int fileId = SOLRIFENFunction.SaveFile(cnnInfo, CurrentUserInfo.CurrentUser, int.Parse(n.Tag.ToString()), file.Name, filename, folderPath);
                                // A row is added to lvallfile only when the target node's Tag
                                // matches the selected node's, so the visible list changes only
                                // when the drop goes to the folder being shown.
                                if (n.Tag == tcFolder.SelectedNode.Tag)
                                {
                                    string[] str = new string[8];
                                    str[0] = file.Name;
                                    // The size uses integer division by 1024: 1500 bytes shows as
                                    // 1KB, and any file under 1024 bytes shows as 0KB.
                                    str[1] = Convert.ToString((file.Length / 1024)) + "KB";
                                    // The extension is shown without its leading dot.
                                    string strt = System.IO.Path.GetExtension(filename).TrimStart('.');
                                    str[2] = strt;
                                    // Newly stored files are shown as 未锁定 in column 3, which
                                    // file_Edit reads to decide read-only mode.
                                    str[3] = "未锁定";
                                    str[4] = file.LastWriteTime.ToString();
                                    str[5] = file.LastAccessTime.ToString();
                                    str[6] = file.CreationTime.ToString();
                                    // Column 7 holds the folder path that the other handlers
                                    // combine with the file name to find the file on disk.
                                    str[7] = folderPath;
                                    System.Windows.Forms.ListViewItem item1 = new System.Windows.Forms.ListViewItem(str);
                                    listViewIcon(item1, filename, strt);
                                    item1.Tag = fileId;
                                    lvallfile.Items.Add(item1);
                                }
                            }
                            // Dropped directories are imported recursively, and the whole tree is
                            // then cleared and rebuilt from the database, once for each dropped
                            // directory.
                            if (System.IO.Directory.Exists(filename))//文件夹是否存在
                            {
                                WindowsDropDir(int.Parse(n.Tag.ToString()), (filename));
                                tcFolder.Nodes.Clear();
                                folderTreeShow(tcFolder, cnnInfo);
                            }
                        }
                    }
                    else
                        return;
                }
                else if (dragType != DragType.None)
                {
                    // srcNode is the tree node under the drop point, and it becomes the new parent
                    // in the tree when a folder is moved.
                    System.Drawing.Point p = tc.PointToClient(new System.Drawing.Point(e.X, e.Y));
                    Node srcNode = tcFolder.GetNodeAt(p);
                    string StrPath = SOLRIFENFunction.GetFolderPath(cnnInfo, Convert.ToInt32(n.Tag), "");
                    int result = 0;
                    // Rows dragged from lvallfile move their files on disk into the target
                    // folder's path and then update folderid in tblfile.
                    if (dragType == DragType.AllFileItem)
                    {
                        ListViewItem item1 = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
                        if (lvallfile.SelectedItems.Count <= 0)
                        {
                            return;
                        }

                        for (int i = 0; i < lvallfile.SelectedItems.Count; i++)
                        {
                            result = 0;
                            SOLRIFEN_FileList pfileinfo = SolrifenOpts.getFileInfo(cnnInfo, int.Parse(lvallfile.SelectedItems[i].Tag.ToString()));
                            // Dropping onto a file's own folder aborts the whole drop. A locked
                            // file, a missing source or a name already in the target skips only
                            // that row, with a message.
                            if (pfileinfo.folderID == int.Parse(n.Tag.ToString()))
                            {
                                MessageBox.Show("源文件夹跟目标文件夹相同,不能移动", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            if (pfileinfo.islock == 1)
                            {
                                MessageBox.Show("源文档:" + lvallfile.SelectedItems[i].Text + "已经锁定,不能移动", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                continue;
                            }
                            string srcPath = System.IO.Path.Combine(lvallfile.SelectedItems[i].SubItems[7].Text, lvallfile.SelectedItems[i].Text);
                            string destPatah = System.IO.Path.Combine(StrPath, lvallfile.SelectedItems[i].Text);
                            if (!File.Exists(srcPath))
                            {
                                MessageBox.Show("源文档:" + lvallfile.SelectedItems[i].Text + "不存在,不能移动", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                continue;
                            }
                            if (File.Exists(destPatah))
                            {
                                MessageBox.Show("文件夹:" + n.Text + "已经有相同名称的文档:" + lvallfile.SelectedItems[i].Text + "存在,不能移动", "提示");
                                continue;
                            }
                            try
                            {
                                // The target directory is created on disk when it does not exist
                                // yet, before the file is moved into it.
                                if (!Directory.Exists(StrPath))
                                {
                                    Directory.CreateDirectory(StrPath);
                                }
                                File.Move(srcPath, destPatah);
                                // result records how far the move got: 1 means the file is already
                                // at its destination, so a later failure has to move it back.
                                result = 1;
                                string strSQL = "update [tblfile] set folderid=" + int.Parse(n.Tag.ToString()) + " where id=" +
                                   int.Parse(lvallfile.SelectedItems[i].Tag.ToString());
                                bool bFlag = SolrifenOpts.ExecFileSql(cnnInfo, strSQL);
                                if (bFlag)
                                {
                                    // Removing the row shifts the remaining SelectedItems down, so
                                    // i is decremented. For example, when row 0 is removed, i
                                    // becomes -1 and the loop increment brings it back to 0, which
                                    // is now the next selected row.
                                    lvallfile.SelectedItems[i].Remove();
                                    i = i - 1;
                                }
                                else
                                {
                                    result = 2;
                                    // When the database update reports failure, the file is moved
                                    // back so the disk and tblfile still agree.
                                    File.Move(destPatah, srcPath);
                                    MessageBox.Show("移动文档:" + lvallfile.SelectedItems[i].Text + "失败", "提示");
                                    continue;
                                }
                            }
                            catch (Exception exp)
                            {
                                // An exception after the file move reverts the move and aborts the
                                // drop. An exception before the move leaves result at 0, so it is
                                // dropped and the loop goes on.
                                if (result == 1)
                                {
                                    File.Move(destPatah, srcPath);
                                    MessageBox.Show(exp.Message, "错误");
                                    return;
                                }
                            }
                        }
                    }
                    if (dragType == DragType.TcFolderItem)
                    {
                        // The root node cannot be moved, and dropping a folder onto its current
                        // parent does nothing.
                        Node srcTreeNode = (Node)e.Data.GetData(typeof(Node));
                        if (srcTreeNode.Parent == null)
                        {
                            return;
                        }
                        if (n.Parent != null)
                        {
                            if (n.Tag == srcTreeNode.Parent.Tag)
                            {
                                return;
                            }
                        }
                        bool bFlag = false;
                        // The drop is refused when the target already has a child folder with the
                        // same display name.
                        foreach (Node node in n.Nodes)
                        {
                            if (srcTreeNode.Text == node.Text)
                            {
                                bFlag = true;
                                break;
                            }
                        }
                        if (bFlag)
                        {
                            MessageBox.Show("目标文件夹下已经有一个相同文件夹存在,不能移动", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        result = 0;
                        string oldfoldpath = SOLRIFENFunction.GetFolderPath(cnnInfo, Convert.ToInt32(srcTreeNode.Tag), "");
                        // The new disk path is the target folder's path with the moved folder's
                        // name appended.
                        StrPath = System.IO.Path.Combine(StrPath, srcTreeNode.Text);
                        try
                        {
                            // The directory is moved on disk only when its old path exists, but
                            // ParentID in tblFolder is updated either way.
                            if (Directory.Exists(oldfoldpath))
                            {
                                Microsoft.VisualBasic.FileIO.FileSystem.MoveDirectory(
                                    oldfoldpath,
                                    StrPath, Microsoft.VisualBasic.FileIO.UIOption.AllDialogs);
                                result = 1;
                            }
                            string sql = "update [tblFolder] set ParentID=" + int.Parse(n.Tag.ToString()) + " where id=" + int.Parse(srcTreeNode.Tag.ToString());
                            bFlag = SolrifenOpts.ExecFileSql(cnnInfo,sql);
                            // When the database update fails, the directory is moved back to its
                            // old path and the tree is left unchanged.
                            if (!bFlag)
                            {
                                result = 2;
                                Microsoft.VisualBasic.FileIO.FileSystem.MoveDirectory(
                                    StrPath,
                                    oldfoldpath, Microsoft.VisualBasic.FileIO.UIOption.AllDialogs);
                                MessageBox.Show("移动文件夹:" + srcTreeNode.Text + "失败", "提示");
                                return;
                            }
                            // The tree is updated only after both the disk and database steps
                            // succeed, by detaching the node from its old parent and adding it
                            // under the node found at the drop point.
                            srcTreeNode.Parent.Nodes.Remove(srcTreeNode);
                            srcNode.Nodes.Add(srcTreeNode);
                        }
                        catch (Exception exp)
                        {
                            // When the directory had already been moved before the exception, it
                            // is moved back before the error is shown.
                            if (result == 1)
                            {
                                Microsoft.VisualBasic.FileIO.FileSystem.MoveDirectory(
                                    StrPath,
                                    oldfoldpath, Microsoft.VisualBasic.FileIO.UIOption.AllDialogs);
                            }
                            MessageBox.Show(exp.Message, "错误");
                            return;
                        }
                    }
                    // Rows dragged from the import list or any of the three comparison lists are
                    // handed to DropImportFile with the target node.
                    if(dragType == DragType.ImportItem || dragType == DragType.AlikeItem||dragType==DragType.LikeItem||dragType==DragType.NotLikeItem)
                    {
                        DropImportFile(n);
                    
                    }
                }      
            }
            catch
            {
            }
        }

        private void WindowsDropDir(int parentID,string DirPath)
        {   //WINDOWS资源管理器添加文件夹及文件
            try
            {
                int Nid = 0;
                //默认名称为目标文件夹名称
                string folder = System.IO.Path.GetFileName(DirPath);
                int num = SolrifenOpts.solrifen_AddFolder(cnnInfo, parentID, folder, "");
                if (num > 0)
                {
                    Nid = num;
                }
              
                // A non-positive id from solrifen_AddFolder stops the import, so no files are saved
                // under a folder that was never created.
                if (Nid == 0) 
                { 
                    return; 
                }
                // Only the files directly in this directory are saved here, using the SaveFile
                // overload without a folder path argument, and subdirectories are handled by the
                // recursion below.
                string[] files = System.IO.Directory.GetFiles(DirPath);
                for (int i = 0; i < files.Length; i++)
                {
                    System.IO.FileInfo file = new System.IO.FileInfo(files[i]);
                    SOLRIFENFunction.SaveFile(cnnInfo, CurrentUserInfo.CurrentUser, Nid, file.Name, file.FullName);
                }

                string[] subdirectoryNLEntry = System.IO.Directory.GetDirectories(DirPath);
                for (int j = 0; j < subdirectoryNLEntry.Length; j++)
                {
                    // Each recursive call has its own catch, so an error inside one subdirectory
                    // ends only that subdirectory's import, and this loop goes on with the next
                    // one.
                    WindowsDropDir(Nid, subdirectoryNLEntry[j]);
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
