/*
 * Handles the main form's folder and file import, tray-icon behaviour, context-menu actions, and
 * drag-and-drop between Explorer, the file lists and the folder tree. Imports and drops register
 * files with SOLRIFENFunction.SaveFile under the integer folder id held in a tree node's Tag, and
 * add folders through Directory_Add while a chosen node is selected. Internal drags are sorted by
 * the dragType field into list-row moves, tree-node moves or import registrations. Moves change
 * the disk first and then the tblfile or tblFolder row, and they move the item back when the
 * update reports failure. Several handlers choose the list view from the active tab's title and
 * read sub-item 7 as the file's directory, or as the full path on the temporary-file tab.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;

using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;
using Microsoft.Win32;
using Microsoft.VisualBasic.FileIO;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.ZSTXManage;
using SOLRIFEN.Utility;
using SOLRIFEN.Entity;
using SOLRIFEN.DBCommon;
using SOLRIFEN.FileSeach;
using SOLRIFEN.FileDiff;
using SOLRIFEN.MailProject;



namespace SOLRIFEN.MainLogin
{
    public partial class frm_Main : Form
    {
        /// <summary>
        /// 目录导入
        /// </summary>
        /// <param name="cnnInfo"></param>
        private void FolderImport(TreeControl tcFolder, ConnInfo cnnInfo)
        {            
            // Every exception raised while importing, including one from Directory_Add, is
            // swallowed here, so a failure just ends processing of the remaining selected folders
            // without a message.
            try
            {
                // The dialog is seeded with the selected node's text; with no node selected, the
                // NullReferenceException lands in the empty catch and nothing is imported.
                frm_folderSelect frm = new frm_folderSelect();
                frm.ParentFolder = tcFolder.SelectedNode.Text;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Processes pending window messages, such as the repaint left by the closed
                    // dialog, before the loop occupies the UI thread.
                    Application.DoEvents();
                    // parentNode and parentpath remember the node that was selected and the folder
                    // path handled in the previous iteration.
                    Node parentNode = null;
                    // Path.GetFileName("") is empty and String.Replace throws ArgumentException
                    // for an empty old value; seeded with "true", the first parent path becomes ""
                    // and can never equal a real folder's directory part.
                    string parentpath = "true";//文件不能使用空
                    foreach (FolderPathInfo FolderInfo in frm.folderList)
                    {
                        string fileName = Path.GetFileName(FolderInfo.folderPath);
                        string newPath = FolderInfo.folderPath.Replace(fileName, "");
                        string parentPath = parentpath.Replace(Path.GetFileName(parentpath), "");
                        // Two entries share a parent when their paths minus the last segment
                        // match. For C:\a\x then C:\a\y, the second gives newPath C:\a\ and
                        // parentPath C:\a\x with x removed, also C:\a\, so the node selected
                        // before x was added is selected again and y is added from it.
                        if (newPath == parentPath)
                        {                            
                            // Deselecting first leaves parentNode as the only selection; when the
                            // parents differ, the selection is left as the previous iteration left
                            // it.
                            if (parentNode != null)
                            {
                                tcFolder.SelectedNode.Deselect();                                
                                parentNode.Select();
                            }
                        }
                        // parentadd is 1 while the folder should be added and drops to 0 when a
                        // child of parentNode already covers it.
                        int parentadd = 1;          
                        
                        parentadd = 1;
                        //在父目录页面下，进行左右相似性判断
                        if (parentNode != null)
                        {
                            for (int i = 0; i < parentNode.Nodes.Count; i++)
                            {
                                // Names compare case-insensitively, so an existing child Docs
                                // makes docs a duplicate, which is skipped without a message.
                                if (fileName.ToLower() == parentNode.Nodes[i].Text.ToString().ToLower())
                                {
                                    parentadd = 0;
                                    break;
                                }                                
                                // Only a name longer than the child's can begin with it.
                                if (fileName.Length > parentNode.Nodes[i].Text.ToString().Length)
                                {
                                    // A child whose name and a backslash begin fileName
                                    // counts as covering it. With child "Doc", the folder
                                    // "Docs2" is still added.
                                    if (fileName.ToLower().StartsWith(parentNode.Nodes[i].Text.ToString().ToLower() + "\\"))
                                    {
                                        MessageBox.Show("目录:" + fileName + "已经有上级目录添加", "提示信息");
                                        parentadd = 0;//父目录目录不添加
                                        break;
                                    }
                                }
                                else
                                {
                                    //删除子目录
                                    if ((parentNode.Nodes[i].Text.ToLower()) == fileName.ToLower())
                                    {
                                        MessageBox.Show("目录:" + fileName + "已经有子目录选择，系统自动删除子目录", "提示信息");
                                        parentNode.Nodes[i].Remove();
                                    }
                                }
                            }
                        }

                        //目录添加判断
                        parentNode = tcFolder.SelectedNode;
                        // These assignments run even when the folder is skipped, so the next entry
                        // is compared against this entry's path and the node selected now.
                        parentpath = FolderInfo.folderPath;
                        if (parentadd == 1)
                        {
                            // The node selected before Directory_Add is captured so it can be
                            // deselected afterwards; Directory_Add receives only the folder's last
                            // path segment, not its full path.
                            Node node = tcFolder.SelectedNode;
                            Directory_Add(tcFolder, cnnInfo, fileName);
                            node.Deselect();
                        }                        
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Starts an internal drag carrying the ListViewItem itself, which treeView1_DragEnter and
        /// treeView1_DragDrop read back with GetData(typeof(ListViewItem)).
        /// </summary>
        private void listView1_ItemDrag(object sender, ItemDragEventArgs e)
        {
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        //ListView拖动过程持续触发的事件
        private void listView1_DragEnter(object sender, DragEventArgs e)
        {
            // Any drag over the list is shown as a move.
            e.Effect = DragDropEffects.Move;
        }

        //在TreeView中拖动过程持续触发的事件
        private void treeView1_DragEnter(object sender, DragEventArgs e)
        {
            //获取传递的数据
            ListViewItem lvi = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
            //如果集合不空(也就是是从ListView拖动过来的数据)
            if (lvi != null)
            {
                e.Effect = DragDropEffects.Move;
            }
            else
                this.Cursor = Cursors.No;
        }

        //释放鼠标，完成拖动操作
        private void treeView1_DragDrop(object sender, DragEventArgs e)
        {
            //获取从ListView拖动过来的数据
            ListViewItem lvi = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
            // Drop coordinates arrive in screen space and are converted to the client space of the
            // control that raised the event before tcFolder is hit-tested.
            Point p = ((TreeControl)sender).PointToClient(new Point(e.X, e.Y));
            //获取待移动节点的信息 
            Node aNode = tcFolder.GetNodeAt(p);
            //在待移动结点处进行新结点的添加 
            Node cNode = new Node(lvi.Text);

            // The new node takes only the dragged item's text; when no node lies under the pointer
            // it is added at the root and the whole tree is expanded instead.
            if (aNode != null)
            {
                //将新结点添加到待移动结点中
                aNode.Nodes.Add(cNode);
                //将新结点定义为当前操作的结点
                tcFolder.SelectedNode = cNode;
                //展开待操作的结点
                aNode.Expand();
                tcFolder.Refresh();
            }
            else
            {
                //将新结点添加到结点集合中
                this.tcFolder.Nodes.Add(cNode);
                //将新结点定义为当前操作的结点
                tcFolder.SelectedNode = cNode;
                //展开整个TreeView中的所有结点
                tcFolder.ExpandAll();
                tcFolder.Refresh();
            }
        }
        #region 文件夹内容及文件格式导入
        /// <summary>
        /// Same flow as FolderImport, except that the dialog also lists files, the form's own
        /// tcFolder and cnnInfo are used, and there is no try/catch, so an exception from
        /// Directory_Add or SaveFile leaves this handler.
        /// </summary>
        private void rmfAllImport_Click(object sender, EventArgs e)
        {            
            
            frm_folderSelect frm = new frm_folderSelect();
            frm.ParentFolder = tcFolder.SelectedNode.Text;
            // IsShowFile lets the dialog return files as well as folders; each entry is told apart
            // below by Directory.Exists.
            frm.IsShowFile = true;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Application.DoEvents();
                Node parentNode = null;
                string parentpath = "true";//文件不能使用空
                foreach (FolderPathInfo FolderInfo in frm.folderList)
                {
                    string fileName = Path.GetFileName(FolderInfo.folderPath);
                    //判断是否是目录
                    if (Directory.Exists(FolderInfo.folderPath))
                    {
                        string newPath = FolderInfo.folderPath.Replace(fileName, "");
                        string parentPath = parentpath.Replace(Path.GetFileName(parentpath), "");
                        // Same sibling test as in FolderImport: an entry whose directory part
                        // matches the previous folder's is added with the previous node selected
                        // again.
                        if (newPath == parentPath)
                        {                            
                            if (parentNode != null)
                            {
                                tcFolder.SelectedNode.Deselect();
                                parentNode.Select();
                            }
                        }
                        int parentadd = 1;                        

                        parentadd = 1;
                        if (parentNode != null)
                        {
                            for (int i = 0; i < parentNode.Nodes.Count; i++)
                            {
                                if (fileName.ToLower() == parentNode.Nodes[i].Text.ToString().ToLower())
                                {
                                    parentadd = 0;
                                    break;
                                }
                                if (fileName.Length > parentNode.Nodes[i].Text.ToString().Length)
                                {
                                    if (fileName.ToLower().StartsWith(parentNode.Nodes[i].Text.ToString().ToLower() + "\\"))
                                    {
                                        MessageBox.Show("目录:" + fileName + "已经有上级目录添加", "提示信息");
                                        parentadd = 0;//父目录目录不添加
                                        break;
                                    }
                                }
                                else
                                {
                                    if ((parentNode.Nodes[i].Text.ToLower()) == fileName.ToLower())
                                    {
                                        MessageBox.Show("目录:" + fileName + "已经有子目录选择，系统自动删除子目录", "提示信息");
                                        parentNode.Nodes[i].Remove();
                                    }
                                }
                            }
                        }

                        //目录添加判断

                        parentNode = tcFolder.SelectedNode;
                        // Only folder entries update parentpath and parentNode, so a file listed
                        // between two sibling folders does not break their sibling match.
                        parentpath = FolderInfo.folderPath;
                        if (parentadd == 1)
                        {
                            Node node = tcFolder.SelectedNode;
                            Directory_Add(tcFolder, cnnInfo, fileName);
                            node.Deselect();
                        }                        
                    }
                    //判断是否是文件
                    else
                    {
                        // A file is registered under the folder id parsed from the selected node's
                        // Tag, so that Tag must hold an integer; the selection here may already
                        // have been changed by folder entries earlier in the same list.
                        SOLRIFENFunction.SaveFile(cnnInfo, CurrentUserInfo.CurrentUser, int.Parse(tcFolder.SelectedNode.Tag.ToString()), fileName, FolderInfo.folderPath);
                    }

                }
                // Called once, after every entry has been processed, with this handler's own
                // sender and arguments.
                tcFolder_Click(sender, e);
            }
            

        }

        #endregion

        
        /// <summary>
        /// 显示系统区
        /// </summary>
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Restores a minimized window, brings it to the front, and swaps the tray icon for the
            // taskbar button, reversing what frm_Main_SizeChanged does on minimize.
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            Activate();
            notifyIcon1.Visible = false;
            ShowInTaskbar = true;
        }

        /// <summary>
        /// 最小化改变事件
        /// </summary>
        private void frm_Main_SizeChanged(object sender, EventArgs e)
        {
            // While GlobalParams.isCloseSystem is set, size changes skip both the tray handling
            // and the size saving; frm_Main_FormClosing sets it before calling Application.Exit.
            if (!GlobalParams.isCloseSystem)
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    // Minimizing sends the window to the tray: it leaves the taskbar, the tray
                    // icon appears with both show items enabled, and the form is hidden.
                    ShowInTaskbar = false;
                    notifyIcon1.Visible = true;
                    mnuMainShow.Enabled = true;
                    mnuSimplifyShow.Enabled = true;
                    this.Hide();
                    this.Refresh();
                }
                else
                {
                    this.Show();
                    this.Refresh();
                }
                // saveFormSize runs on every size change, minimize included, unless the changesize
                // field is set.
                if (!changesize)
                    saveFormSize(this);

            }
        }

        /// <summary>
        /// 显示主框
        /// </summary>
        private void mnuMainShow_Click(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            // Unlike the double-click handler, this keeps the tray icon visible after the window
            // is shown.
            notifyIcon1.Visible = true;
            ShowInTaskbar = true;
            mnuMainShow.Enabled = true;
            mnuSimplifyShow.Enabled = true;
            this.Show();
        }

        /// <summary>
        /// 显示简约
        /// </summary>
        private void mnuSimplifyShow_Click(object sender, EventArgs e)
        {
            // Delegates to the version button's handler, then re-enables both tray menu items.
            btnVersion_Click(sender, e);
            mnuMainShow.Enabled = true;
            mnuSimplifyShow.Enabled = true;
        }

        /// <summary>
        /// 设置选项
        /// </summary>
        private void mnuSetting2_Click(object sender, EventArgs e)
        {
            // Tray menu entry that reuses the main menu's options handler.
            mnuMenuOptionConfig_Click(sender, e);
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void mnuExit2_Click(object sender, EventArgs e)
        {
            // Tray exit routed through the main menu's exit handler.
            mnuMenuExit_Click(sender, e);
        }



        private void frm_Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With CloseIsShowMessage false the form closes without asking.
            if (GlobalParams.CloseIsShowMessage)
            {
                if (MessageBox.Show("退出系统后，系统将不再对目录及文件的变更提供及时的管理，您确定要关闭本系统？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // The flag is cleared before Application.Exit because Exit raises FormClosing
                    // on open forms again, and leaving it set would ask the question a second
                    // time; isCloseSystem also keeps frm_Main_SizeChanged from sending the window
                    // to the tray during shutdown.
                    GlobalParams.CloseIsShowMessage = false;
                    GlobalParams.isCloseSystem = true;
                    Application.Exit();
                }
                else
                {
                    // Answering No cancels the close and leaves the application running.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// 右键发邮件
        /// </summary>
        private void rmfileSendMail_Click(object sender, EventArgs e)
        {
            // The list is chosen by the active tab's title; the locked-file and recycle-bin tabs,
            // and any title not listed, send nothing.
            string currenttabname = tabGroups.ActiveTabPage.Title.ToString();
            ListView lvw = null;
            switch (currenttabname)
            {
                case "全部":
                    lvw = lvallfile;
                    break;
                case "相似":
                    lvw = lvlikefile;
                    break;
                case "相同":
                    lvw = lvalikefile;
                    break;
                case "临时文件":
                    lvw = lvtempfile;
                    break;
                case "锁定文件":
                case "回收站":
                    return;
                case "计划任务":
                    lvw = lvplanfile;
                    break;
                case "近期访问":
                    lvw = lvnearfile;
                    break;
                default:
                    return;
            }
            if (lvw.SelectedItems == null)
                return;
            else
            {
                // With no rows selected, file_SendMail builds an empty list and opens no dialog.
                file_SendMail(lvw);
            }
        }
        #region  发送邮件
        public void file_SendMail(ListView lvw)
        {
            // Builds a semicolon-terminated list of paths: on the temporary-file tab sub-item 7
            // already holds the full path, elsewhere it holds the directory and column 0 the name,
            // so C:\docs and a.txt give C:\docs\a.txt;.
            string filelst = string.Empty;
            foreach (ListViewItem item in lvw.SelectedItems)
            {
                filelst += ((tabGroups.ActiveTabPage.Title.ToString() == "临时文件") ? item.SubItems[7].Text : Path.Combine(item.SubItems[7].Text, item.SubItems[0].Text)) + ";";
            }
            // The mail client opens only when at least one row was selected, and it receives the
            // list with its trailing semicolon.
            if (filelst != "")
            {
                MailProject.frm_MailClient frm = new MailProject.frm_MailClient(cnnInfo, true, filelst);
                frm.ShowDialog();
            }
        }

        #endregion

        /// <summary>
        /// Every move of the window calls saveFormSize, as size changes do.
        /// </summary>
        private void frm_Main_LocationChanged(object sender, EventArgs e)
        {
            saveFormSize(this);
        }

        /// <summary>
        /// Each time the form is activated, settingFormSize is applied to it.
        /// </summary>
        private void frm_Main_Activated(object sender, EventArgs e)
        {
            settingFormSize(this);
        }
        /// <summary>
        /// 打开右键菜单
        /// </summary>
        private void rmfileopen_Click(object sender, EventArgs e)
        {
            // Covers more tabs than the mail handler, including locked files, the recycle bin,
            // imported files and search results.
            string currenttabname = tabGroups.ActiveTabPage.Title.ToString();
            ListView lvw = null;
            switch (currenttabname)
            {
                case "全部":
                    lvw = lvallfile;
                    break;
                case "相似":
                    lvw = lvlikefile;
                    break;
                case "相同":
                    lvw = lvalikefile;               
                    break;
                case "临时文件":
                    lvw = lvtempfile;
                    break;
                case "锁定文件":
                    lvw = lvlockfile;
                    break;
                case "计划任务":
                    lvw = lvplanfile;
                    break;
                case "近期访问":
                    lvw = lvnearfile;
                    break;
                case "回收站":
                    lvw = lvrecoverfile;
                    break;
                case "导入文件":
                    lvw = lvImportfile;
                    break;
                case "查找文档":
                    lvw = lvFindFile;
                    break;

            }
            // Only the first selected row is opened, so a row must be selected; the path follows
            // the same sub-item 7 rule as file_SendMail.
            string file = tabGroups.ActiveTabPage.Title.ToString() == "临时文件" ? lvw.SelectedItems[0].SubItems[7].Text : Path.Combine(lvw.SelectedItems[0].SubItems[7].Text, lvw.SelectedItems[0].Text);

            openFile(file);
        }

        #region 文件夹合并
        private void rmfoldermerger_Click(object sender, EventArgs e)
        {
            Frm_FolderMerger frm = new Frm_FolderMerger();
            frm.cnnInfo = cnnInfo;
            frm.CurrentUserInfo = CurrentUserInfo;
            // When the merge dialog returns OK, the tree is cleared and Worktype is set to
            // Is_ShowMenu before RunWorkerAsync starts the background worker, which throws
            // InvalidOperationException if it is still busy.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Application.DoEvents();
                tcFolder.Nodes.Clear();
                Worktype = WorkType.Is_ShowMenu;
                bw.RunWorkerAsync();
            }
        }
        #endregion

        #region 文件拖动

        private void tabGroups_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops, including data convertible to that format, are accepted; other data
            // leaves the effect at None, so the drop is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop, true) == true)
            {
                e.Effect = DragDropEffects.All;
            }           
        }

        /// <summary>
        /// 文件和目录拖动
        /// </summary>
        private void tabGroups_DragDrop(object sender, DragEventArgs e)
        {
            // lvw stays null on tabs other than all, temporary and locked files, and dropped files
            // are then still registered but not listed.
            ListView lvw = null;
            switch (tabGroups.ActiveTabPage.Title)
            {
                case "全部":
                    lvw = lvallfile;
                    break;
                case "临时文件":
                    lvw = lvtempfile;
                    break;
                case "锁定文件":
                    lvw = lvlockfile;
                    break;
                default:
                    break;
            }
            if (tcFolder.SelectedNode == null)
            {
                MessageBox.Show("请先选择一个目录后再拖动", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // A selected node tagged "0" is refused just like no selection; any other Tag must
            // parse as an integer folder id for SaveFile.
            if (tcFolder.SelectedNode.Tag.ToString() == "0")
            {
                MessageBox.Show("请先选择一个目录后再拖动", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // srcFilePath holds the target node's FullPath and is used only in the confirmation
            // text.
            string srcFilePath = tcFolder.SelectedNode.FullPath;//目标目录
            if (MessageBox.Show("确定要将选择的文件或文件夹移到" + srcFilePath, "拖动", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            // Each dropped path is handled as a file or as a folder; a path that is neither is
            // passed over.
            string[] filePath = (string[])e.Data.GetData(DataFormats.FileDrop);//source                      
            try
            {
                foreach (string getFilePath in filePath)
                {
                    string file = getFilePath;
                    if (File.Exists(file))
                    {
                        FileInfo fileinfo = new FileInfo(file);
                        SOLRIFENFunction.SaveFile(cnnInfo, CurrentUserInfo.CurrentUser, int.Parse(tcFolder.SelectedNode.Tag.ToString()), fileinfo.Name, fileinfo.FullName);//插入数据库中
                        // The row follows the layout the other handlers read: sub-item 7 is the
                        // full path on the temporary tab and the directory elsewhere. Size uses
                        // integer division, so 1500 bytes show as 1 KB and anything under 1024
                        // bytes as 0 KB.
                        string[] fileInfo = {fileinfo.Name, fileinfo.FullName, (fileinfo.Length / 1024).ToString() + " KB", fileinfo.FullName,
                                            fileinfo.Extension.Substring(1,fileinfo.Extension.Length-1),fileinfo.CreationTime.ToString(),fileinfo.LastWriteTime.ToString(),(lvw == lvtempfile ? fileinfo.FullName : fileinfo.DirectoryName), null};


                        ListViewItem li = new ListViewItem(fileInfo);
                        listViewIcon(li, fileInfo[1] + "\\" + fileInfo[0], fileInfo[4]);

                        if (lvw != null)
                            lvw.Items.Add(li);
                    }
                    if (Directory.Exists(file))
                    {
                        // Folders are passed to WindowDropDir together with the Tag of the
                        // selected node's parent.
                        WindowDropDir(tcFolder.SelectedNode.Parent.Tag, file);//移动目录
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure ends the remaining paths and is shown as a warning; paths handled
                // before it stay saved.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }



        /// <summary>
        /// Shows a fixed warning notice.
        /// </summary>
        private void WindowDropDir(object parentID, string DirPath)//移动目录...
        {
            MessageBox.Show("移动目录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        #endregion
        /// <summary>
        /// n is the node under the drop. Explorer file drops register files and folders under n's
        /// folder id; any other drop is internal and is sorted by the dragType field.
        /// </summary>
        private void tcFolder_NodeDragDrop(TreeControl tc,Node n,DragEventArgs e)
        {
            // A target tagged "0" only updates the status strip; nothing is moved or saved.
            if (n.Tag.ToString() == "0")
            {
                tsslDropStatus.Text = "    请选择一个目录后才能拖放到系统";
            }
            else
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] filePath = e.Data.GetData(DataFormats.FileDrop, false) as string[];
                    string tempPath = "";
                    // Collects the existing paths, one per line, for the confirmation prompt; the
                    // loop below walks the full list again and tests each path itself.
                    foreach (string path in filePath)
                    {                        
                        string file = path;
                        if (File.Exists(file) || Directory.Exists(file))
                        {
                            tempPath += file.ToString() + "\n";
                        }

                    }
                    if (MessageBox.Show("是否将文件:\n\n" + tempPath + "\n移到[" + n.Text + "] 文件列表中?", "提示", MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        
                        foreach (string path in filePath)
                        {
                            string file = path;
                            
                            if (File.Exists(file))
                            {
                                FileInfo fileinfo = new FileInfo(file);
                                // Tag objects are compared by reference; when n is the selected
                                // node the file also gets a row in lvallfile, with a column layout
                                // different from tabGroups_DragDrop's but with sub-item 7 again
                                // holding the directory.
                                if (n.Tag == tcFolder.SelectedNode.Tag)
                                {
                                    string[] fileinfoString = {fileinfo.Name, Convert.ToString(fileinfo.Length / 1024) + "KB",
                                                               Path.GetExtension(file).TrimStart('.'),"未锁定",
                                                               fileinfo.LastWriteTime.ToString(), fileinfo.LastAccessTime.ToString(),
                                                               fileinfo.CreationTime.ToString(), Path.GetDirectoryName(file)}; 
                                    ListViewItem item = new ListViewItem(fileinfoString);

                                    listViewIcon(item, file, Path.GetExtension(file).TrimStart('.'));
                                    this.lvallfile.Items.Add(item);
                                }
                                SOLRIFENFunction.SaveFile(cnnInfo, CurrentUserInfo.CurrentUser, int.Parse(n.Tag.ToString()), fileinfo.Name, file);
                            }
                            if (Directory.Exists(file))
                            {
                                // Each dropped folder goes to WindowsDropDir with n's folder id,
                                // after which the whole tree is cleared and rebuilt by
                                // folderTreeShow, once for every folder.
                                WindowsDropDir(int.Parse(n.Tag.ToString()), file);
                                tcFolder.Nodes.Clear();
                                folderTreeShow(tcFolder, cnnInfo);
                            }

                        }
                       
                        
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // With DragType.None the internal drop is ignored.
                    if (dragType == DragType.None)
                        return;

                    Point p = ((Control)tc).PointToClient(new Point(e.X, e.Y));
                    Node aNode = tcFolder.GetNodeAt(p);
                    // Target folder path on disk for n's id; Convert.ToInt16 requires the Tag to
                    // fit a 16-bit integer.
                    string toFilePath = SOLRIFENFunction.GetFolderPath(cnnInfo, Convert.ToInt16(n.Tag), "");//目标地址
                    bool Isdragging = false;
                    if (dragType == DragType.AllFileItem)
                    {
                        ListViewItem aItem = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
                        if (this.lvallfile.SelectedItems.Count <= 0)
                            return;
                        for (int i = 0; i < lvallfile.SelectedItems.Count; i++)
                        {
                            Isdragging = false;
                            //判断是否需要存储移动到数据库中.
                            SOLRIFEN_FileList FileList = SolrifenOpts.getFileInfo(cnnInfo, int.Parse(lvallfile.SelectedItems[i].Tag.ToString()));
                            // A row already in the target folder aborts the whole drop, including
                            // rows not yet processed, whereas a locked, missing or name-clashing
                            // file only skips its own row.
                            if (FileList.folderID == int.Parse(n.Tag.ToString()))
                            {
                                MessageBox.Show("源目录跟目标目录相同,不能移动", "提示",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            if (FileList.islock == 1)
                            {
                                MessageBox.Show("源文件:" + lvallfile.SelectedItems[i].Text + "已经锁定,不能移动", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                continue;
                            }

                            // The source is the row's directory in sub-item 7 plus its name; the
                            // target keeps the same name inside the target folder.
                            string srcFile = Path.Combine(lvallfile.SelectedItems[i].SubItems[7].Text, lvallfile.SelectedItems[i].Text);
                            string aimFile = Path.Combine(toFilePath, lvallfile.SelectedItems[i].Text);
                            if (!File.Exists(srcFile))
                            {
                                MessageBox.Show("源文件:" + lvallfile.SelectedItems[i].Text + "不存在,不能移动", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                continue;
                            }
                            if (File.Exists(aimFile))
                            {
                                MessageBox.Show("目录:" + n.Text + "已经有相同名称的文件:" + lvallfile.SelectedItems[i].Text + "存在,不能移动", "提示");
                                continue;
                            }

                            try
                            {
                                //判断是目录
                                if (!Directory.Exists(toFilePath))
                                {
                                    // The target folder may be known to the database but absent on
                                    // disk, so it is created before the move.
                                    Directory.CreateDirectory(toFilePath);
                                }
                                // The file is moved on disk before the tblfile row's folderid is
                                // updated; the SQL is built only from int.Parse results.
                                File.Move(srcFile, aimFile);
                                Isdragging = true;
                                string sql = "update [tblfile] set folderid=" + int.Parse(n.Tag.ToString()) + " where id=" + int.Parse(lvallfile.SelectedItems[i].Tag.ToString());
                                bool IsMove = SolrifenOpts.ExecFileSql(cnnInfo, sql);
                                if (IsMove)//删除列表中
                                {
                                    // Removing the row shrinks SelectedItems, so i steps back to
                                    // read the next row at the same index: with A and B selected,
                                    // A is moved and removed, i returns to 0, and B is now
                                    // SelectedItems[0].
                                    lvallfile.SelectedItems[i].Remove();
                                    i--;
                                }
                                else
                                {
                                    Isdragging = false;
                                    // When the database update reports failure, the file is moved
                                    // back so the disk matches the database, and the row stays
                                    // listed.
                                    File.Move(aimFile, srcFile);//移回文件
                                    MessageBox.Show("移动文件:" + lvallfile.SelectedItems[i].Text + "失败", "提示");
                                    continue;
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure after the disk move undoes it and ends the drop; a
                                // failure before it, for example from CreateDirectory or
                                // File.Move, is swallowed and the loop goes on to the next row.
                                if (Isdragging == true)
                                {
                                    File.Move(aimFile, srcFile);//移回文件
                                    MessageBox.Show(ex.Message, "错误");
                                    return;
                                }
                            }
                        }
                    }
                    if (dragType == DragType.TcFolderItem)
                    {
                        Node aItem = (Node)e.Data.GetData(typeof(Node));
                        // Dropping a root node, or dropping a node onto its current parent, does
                        // nothing; the parent test compares Tag objects by reference and is
                        // skipped when n has no parent.
                        if (aItem.Parent == null)//根目录
                        {
                            return;
                        }
                        if (n.Parent != null)
                            if (n.Tag == aItem.Parent.Tag) //上次目录直接跳出
                            {
                                return;
                            }

                        bool isNodeText = false;
                        // The name clash is checked case-sensitively here, unlike the import
                        // checks, which lower-case both sides.
                        foreach (Node dNode in n.Nodes)
                        {
                            if (aItem.Text == dNode.Text)
                            {
                                isNodeText = true;
                                break;
                            }
                        }
                        if (isNodeText) //移动目标目录下已经存在
                        {
                            MessageBox.Show("目标目录下已经有一个相同目录存在,不能移动", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        Isdragging = false;                        
                        string sourceFilePath = SOLRIFENFunction.GetFolderPath(cnnInfo, Convert.ToInt16(aItem.Tag), "");//源目录
                        // The folder keeps its name: its new path is the target folder's path plus
                        // the node text.
                        toFilePath = Path.Combine(toFilePath, aItem.Text);
                        try
                        {
                            if (Directory.Exists(sourceFilePath))
                            {
                                // UIOption.AllDialogs shows the shell's progress and error
                                // dialogs, and a cancel by the user raises an exception that the
                                // catch below handles. If the source folder is missing on disk,
                                // only the database row is changed.
                                FileSystem.MoveDirectory(sourceFilePath, toFilePath, UIOption.AllDialogs);//移动文件夹
                                Isdragging = true;
                            }

                            // Re-parents the folder row; as with files, the disk changes first and
                            // the database second.
                            string sql = "update [tblFolder] set ParentID=" + int.Parse(n.Tag.ToString()) + " where id=" + int.Parse(aItem.Tag.ToString());

                            bool IsMove = SolrifenOpts.ExecFileSql(cnnInfo, sql);

                            // A failed update moves the folder back and leaves the tree as it was.
                            if (!IsMove)//数据库中数据移动失败
                            {
                                Isdragging = false;
                                FileSystem.MoveDirectory(toFilePath, sourceFilePath, UIOption.AllDialogs);//移动文件夹
                                MessageBox.Show("移动目录:" + aItem.Text + "失败", "提示");
                                return;
                            }

                            // Only after both steps succeed is the node detached from its old
                            // parent and attached under aNode, the node hit-tested at the drop
                            // point.
                            aItem.Parent.Nodes.Remove(aItem);
                            aNode.Nodes.Add(aItem);//list>node                            
                        }
                        catch (Exception ex)
                        {
                            // The folder is moved back only if the disk move completed; the error
                            // is shown in both cases.
                            if (Isdragging == true)
                            {
                                FileSystem.MoveDirectory(toFilePath, sourceFilePath, UIOption.AllDialogs);//移动文件夹
                            }
                            MessageBox.Show(ex.Message, "错误");
                            return;
                        }
                    }
                    // Rows dragged from the imported, identical, similar or not-similar lists are
                    // registered through DropImportFile instead of being moved.
                    if (dragType == DragType.ImportItem || dragType == DragType.AlikeItem || dragType == DragType.LikeItem || dragType == DragType.NotLikeItem)
                    {
                        DropImportFile(n);
                    }
                }
            }
        }

        /// <summary>
        /// Registers the rows selected in the list that matches dragType under node's folder id,
        /// then removes those files from all four comparison lists; dragType must be one of the
        /// four import kinds, or lvw stays null.
        /// </summary>
        private void DropImportFile(Node node)
        {
            ListView lvw = null;
            if (dragType == DragType.ImportItem)
            {
                lvw = lvImportfile;
            }
            if (dragType == DragType.AlikeItem)
            {
                lvw = lvalikefile;
            }
            if (dragType == DragType.LikeItem)
            {
                lvw = lvlikefile;
            }
            if (dragType == DragType.NotLikeItem)
            {
                lvw = lvnotlikefile;
            }
            int m = 0;
            // Paths are collected while saving and removed only afterwards, so removing rows does
            // not shift SelectedItems during the save loop.
            List<string> filepatharry = new List<string>();
            for (int i = 0; i < lvw.SelectedItems.Count; i++)
            {
                SOLRIFENFunction.SaveFile(cnnInfo, CurrentUserInfo.CurrentUser, int.Parse(node.Tag.ToString())
                   , lvw.SelectedItems[i].Text, Path.Combine(lvw.SelectedItems[i].SubItems[7].Text, lvw.SelectedItems[i].Text));
                m++;
                filepatharry.Add(Path.Combine(lvw.SelectedItems[i].SubItems[7].Text, lvw.SelectedItems[i].Text));
            }
            // m counts the saved rows and is zero only when nothing was selected.
            if (m > 0)
            {
                //从新导入的文件中清除
                string fileName = "";
                // Each saved path is looked up in all four lists, not only the source list, since
                // one file can appear in several; full paths compare case-insensitively and only
                // the first match in each list is removed.
                foreach (string fileitem in filepatharry)
                {
                    fileName = "";
                    for (int i = 0; i < lvImportfile.Items.Count; i++)
                    {
                        fileName = Path.Combine(lvImportfile.Items[i].SubItems[7].Text, lvImportfile.Items[i].Text);
                        if (fileitem.ToLower() == fileName.ToLower())
                        {
                            lvImportfile.Items[i].Remove();
                            break;
                        }
                    }
                    for (int i = 0; i < lvalikefile.Items.Count; i++)
                    {
                        fileName = Path.Combine(lvalikefile.Items[i].SubItems[7].Text, lvalikefile.Items[i].Text);
                        if (fileitem.ToLower() == fileName.ToLower())
                        {
                            lvalikefile.Items[i].Remove();
                            break;
                        }
                    }
                    for (int i = 0; i < lvlikefile.Items.Count; i++)
                    {
                        fileName = Path.Combine(lvlikefile.Items[i].SubItems[7].Text, lvlikefile.Items[i].Text);
                        if (fileitem.ToLower() == fileName.ToLower())
                        {
                            lvlikefile.Items[i].Remove();
                            break;
                        }
                    }
                    for (int i = 0; i < lvnotlikefile.Items.Count; i++)
                    {
                        fileName = Path.Combine(lvnotlikefile.Items[i].SubItems[7].Text, lvnotlikefile.Items[i].Text);
                        if (fileitem.ToLower() == fileName.ToLower())
                        {
                            lvnotlikefile.Items[i].Remove();
                            break;
                        }

                    }
                }
            }
        }

        private void tcFolder_NodeDragEnter(TreeControl tc,Node n, DragEventArgs e)
        {            
            // File drops from Explorer show a copy cursor and internal drags a move cursor over
            // any node; whether the drop is acted on is decided in tcFolder_NodeDragDrop.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        
    }

}
