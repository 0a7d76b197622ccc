/*
 * Handles part of the main form's file management: it compares a reference file against the
 * imported files and sorts them into identical and similar lists, switches the file context-menu
 * items for each tab, creates, renames and annotates folders in the tree, and locks and unlocks
 * files. Folder operations keep three things in step: the database record through clsFile and
 * SolrifenOpts, the tree node whose Tag holds the folder id, and a directory on disk found with
 * GetFolderPath. Lock operations take the file id from the selected row's Tag and check the
 * current state with getFileInfo. They then change the database flag and, in the context-menu
 * path, the file's read-only attribute. Most errors are caught and shown in message boxes, and
 * successes are logged with the current user name.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;
using PP = Microsoft.Office.Interop.PowerPoint;
using WD = Microsoft.Office.Interop.Word;
using System.IO;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using System.Drawing;
using SOLRIFEN.Utility;
using SOLRIFEN.Common.Resources;
using SOLRIFEN.Entity;
using SOLRIFEN.Plan;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.FileSeach;
using SOLRIFEN.FileDiff;
using SOLRIFEN.Log;

namespace SOLRIFEN.MainLogin
{
    public partial class frm_Main : Form
    {
        #region//整理文件-20120109
        //参照文件整理
        private void CZFileTran()
        {
            // The reference path comes from the txtCZ text box, trimmed. It must exist and be
            // non-empty before any candidate is read.
            if (!File.Exists(txtCZ.Text.Trim()))
            {
                MessageBox.Show("参照文件不存在,不能整理", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            FileInfo fileinfo2 = new FileInfo(txtCZ.Text.Trim());
            if (fileinfo2.Length <= 0)
            {
                MessageBox.Show("参照文件没有内容", "提示", MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                return;
            }
            string newMd5 = "";//文件MD5
            string mdContent;
            string mdStart;
            string mdEnd;
            // The reference is hashed once and its text read once, and every candidate is compared
            // against these values.
            string fileMd5 = SOLRIFEN.GeneralUtility.SOLRIFENFunction.MD5File(txtCZ.Text.Trim());
            string fileString = fileText(txtCZ.Text.Trim());
            // The start window is the first Length/10*7 characters, using integer division. For 25
            // characters, 25/10 = 2, so 14 characters are taken, not 17.5. Text under 10
            // characters gives an empty start window.
            string fileStart = fileString.Substring(0, fileString.ToString().Length / 10 * 7);
            int fileIndexStart = fileString.ToString().Length / 10 * 3;
            // The end window starts at 2*3 = 6 and takes 25-6-1 = 18 characters, 6 to 23. The
            // final character is never compared, and the two windows overlap in the middle 40%.
            // Empty text, such as an Excel file gives, leaves it empty.
            string fileEnd = fileString.Substring(fileIndexStart, Math.Max(fileString.ToString().Length - fileIndexStart - 1, 0));
            
            // Both result lists are cleared so each run shows only its own matches. lvlikefile
            // gets similar files and lvalikefile identical ones.
            lvlikefile.Items.Clear();
            lvalikefile.Items.Clear();
            // One array is reused for every added row. ListViewItem builds its subitems from the
            // strings when it is constructed, so later overwrites do not alter rows already added.
            // Each row copies columns 0 to 7 of the imported row, and column 1 holds the path.
            string[] sub = new string[8];
            for (int i = 0; i < lvImportfile.Items.Count; i++)
            {
                // A candidate is skipped before any hashing if it is missing on disk, empty, or
                // has a different extension (compared case-insensitively).
                if (!File.Exists(lvImportfile.Items[i].SubItems[1].Text))
                    continue;
                FileInfo myFileInfo = new FileInfo(lvImportfile.Items[i].SubItems[1].Text);
                if (myFileInfo.Length <= 0)
                {
                    continue;
                }
                if(fileinfo2.Extension.ToString().ToLower()!=myFileInfo.Extension.ToString().ToLower())
                {
                    continue;
                }
                newMd5 = SOLRIFENFunction.MD5File(lvImportfile.Items[i].SubItems[1].Text);   

                // Equal MD5 hashes mark the file as identical. The text is compared for similarity
                // only when the hashes differ, so no file lands in both lists.
                if (fileMd5 == newMd5)
                {
                    sub[0] = lvImportfile.Items[i].SubItems[0].Text;
                    sub[1] = lvImportfile.Items[i].SubItems[1].Text;
                    sub[2] = lvImportfile.Items[i].SubItems[2].Text;
                    sub[3] = lvImportfile.Items[i].SubItems[3].Text;
                    sub[4] = lvImportfile.Items[i].SubItems[4].Text;
                    sub[5] = lvImportfile.Items[i].SubItems[5].Text;
                    sub[6] = lvImportfile.Items[i].SubItems[6].Text;
                    sub[7] = lvImportfile.Items[i].SubItems[7].Text;
                    ListViewItem item100 = new ListViewItem(sub);
                    lvalikefile.Items.Add(item100);
                }
                else
                {
                    mdContent = fileText(lvImportfile.Items[i].SubItems[1].Text);
                    // A candidate without text, such as an Excel file, has nothing to compare.
                    if (mdContent.Length == 0)
                    {
                        continue;
                    }
                    mdStart = mdContent.Substring(0, mdContent.Length / 10 * 7);
                    // fileIndexStart is reused for the candidate, and fileEnd was already cut from
                    // the reference, so this does not change it. The same windows apply: a
                    // 40-character candidate gives an mdStart of 28 characters and an mdEnd from
                    // index 12 for 27 characters.
                    fileIndexStart = mdContent.Length / 10 * 3;
                    mdEnd = mdContent.Substring(mdContent.Length / 10 * 3, mdContent.Length - fileIndexStart - 1);
                    // Either window matching is enough. When both texts are under 10 characters,
                    // both start windows are empty and equal, so the candidate counts as similar.
                    if (fileStart == mdStart || fileEnd == mdEnd)
                    {
                        sub[0] = lvImportfile.Items[i].SubItems[0].Text;
                        sub[1] = lvImportfile.Items[i].SubItems[1].Text;
                        sub[2] = lvImportfile.Items[i].SubItems[2].Text;
                        sub[3] = lvImportfile.Items[i].SubItems[3].Text;
                        sub[4] = lvImportfile.Items[i].SubItems[4].Text;
                        sub[5] = lvImportfile.Items[i].SubItems[5].Text;
                        sub[6] = lvImportfile.Items[i].SubItems[6].Text;
                        sub[7] = lvImportfile.Items[i].SubItems[7].Text;
                        ListViewItem item100 = new ListViewItem(sub);
                        lvlikefile.Items.Add(item100);
                    }
                }
            }
            // The summary reports the counts of identical and similar files taken from the two
            // result lists.
            MessageBox.Show("整理完成,共整理出,相同文件:" + lvalikefile.Items.Count.ToString()+"个,相似文件:"+lvlikefile.Items.Count.ToString()+"个", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion

        #region
        //菜单退出系统
        private void buttonWithStyle6_Click(object sender, EventArgs e)
        {
            // The form is closed first, and then Application.Exit ends the message loop for every
            // open form.
            this.Close();
            System.Windows.Forms.Application.Exit();
        }

        private void toolStripMenuItem13_Click(object sender, EventArgs e)
        {
            // Forwards the same sender and event arguments to buttonWithStyle3_Click.
            buttonWithStyle3_Click(sender, e); 
        }
        #endregion

        #region//菜单弹处处理--
        //切换根目录后菜单操作
        private void tabGroups_PageChanged(TabbedGroups tg, Crownwood.DotNetMagic.Controls.TabPage tp)
        {
            if (tp == null)
                return;
            // Tab pages are told apart only by their title text. A title that matches no case
            // keeps every item shown and toolStripButton1 disabled.
            string strTitle = tp.Title;
            // Every item is first shown and toolStripButton1 disabled, so each case only has to
            // hide what differs. Without this reset, items hidden for the previous tab would stay
            // hidden.
            rmfileDel.Visible = true;
            rmfileEdit.Visible = true;
            rmfileFL.Visible = true;
            rmfileInfo.Visible = true;
            rmfileLock.Visible = true;
            rmfilePreview.Visible = true;
            rmfileRealDel.Visible = true;
            rmfileRename.Visible = true;
            rmfileRestore.Visible = true;
            rmfileUnLock.Visible = true;
            rmfileVer.Visible = true;
            toolStripButton1.Enabled = false;
            switch (strTitle)
            {
                // The 全部 and 计划任务 tabs hide restore and permanent delete. The 近期访问 tab also hides
                // unlock.
                case "全部":
                    rmfileRestore.Visible = false;
                    rmfileRealDel.Visible = false;
                    break;
                case "临时文件":
                    rmfileDel.Visible = false;
                    rmfileEdit.Visible = false;
                    rmfileFL.Visible = false;
                    rmfileInfo.Visible = true;
                    rmfileLock.Visible = false;
                    rmfilePreview.Visible = true;
                    rmfileRealDel.Visible = false;
                    rmfileRename.Visible = false;
                    rmfileRestore.Visible = false;
                    rmfileUnLock.Visible = false;
                    rmfileVer.Visible = false;
                    break;
                case "锁定文件":
                    rmfileDel.Visible = false;
                    rmfileEdit.Visible = false;
                    rmfileFL.Visible = true;
                    rmfileInfo.Visible = true;
                    rmfileLock.Visible = false;
                    rmfilePreview.Visible = true;
                    rmfileRealDel.Visible = false;
                    rmfileRename.Visible = false;
                    rmfileRestore.Visible = false;
                    rmfileUnLock.Visible = true;
                    rmfileVer.Visible = false;
                    break;
                case "计划任务":
                    rmfileRestore.Visible = false;
                    rmfileRealDel.Visible = false;
                    break;
                case "近期访问":
                    rmfileRestore.Visible = false;
                    rmfileRealDel.Visible = false;
                    rmfileUnLock.Visible = false;
                    break;
                // The recycle bin shows the info, preview, permanent delete, restore and version
                // items and hides the editing and locking ones.
                case "回收站":
                    rmfileDel.Visible = false;
                    rmfileEdit.Visible = false;
                    rmfileFL.Visible = false;
                    rmfileInfo.Visible = true;
                    rmfileLock.Visible = false;
                    rmfilePreview.Visible = true;
                    rmfileRealDel.Visible = true;
                    rmfileRename.Visible = false;
                    rmfileRestore.Visible = true;
                    rmfileUnLock.Visible = false;
                    rmfileVer.Visible = true;
                    break;
                case "查找文档":
                    rmfileDel.Visible = false;
                    rmfileEdit.Visible = false;
                    rmfileFL.Visible = false;
                    rmfileInfo.Visible = true;
                    rmfileLock.Visible = false;
                    rmfilePreview.Visible = true;
                    rmfileRealDel.Visible = false;
                    rmfileRename.Visible = false;
                    rmfileRestore.Visible = false;
                    rmfileUnLock.Visible = false;
                    rmfileVer.Visible = false;
                    break;
                case "导入文档":
                    // Only the import tab enables toolStripButton1.
                    toolStripButton1.Enabled = true;
                    break;
            }
        }
        #endregion

        #region//菜单操作目录
        //菜单-目录-展开所有
        private void rmfExpandAll_Click(object sender, EventArgs e)
        {
            // Both handlers act on tcFolder.SelectedNode without a null check, so a node must be
            // selected.
            this.tcFolder.SelectedNode.ExpandAll();
        }
        //菜单-目录-折叠所有
        private void rmfBack_Click(object sender, EventArgs e)
        {
            this.tcFolder.SelectedNode.Collapse();
        }
        //菜单-目录-新增根目录
        private void rmfAdd_Click(object sender, EventArgs e)
        {
            // An empty name makes Directory_Add call the folder_Add overload that takes no name.
            Directory_Add(tcFolder, cnnInfo, "");
        }
        //新增根目录
        public void Directory_Add(TreeControl tcFolder, DBCommon.ConnInfo cnnInfo,string foldername)
        {
            try
            {
                // The node Tag is converted with Convert.ToInt16, so an id above 32767 throws
                // OverflowException, which the catch shows in a message box. The branches below
                // always leave folderID equal to tempId.
                int tempId = Convert.ToInt16(tcFolder.SelectedNode.Tag);
                int folderID = 0;
                if (tempId == 0)
                {
                    folderID = 0;
                }
                else 
                {
                    folderID = tempId;
                }

                if (foldername == "")
                {
                    foldername = clsFile.folder_Add(cnnInfo, folderID);
                }
                else
                {
                    foldername = clsFile.folder_Add(cnnInfo, folderID, foldername);
                }
                // folder_Add signals failure with this fixed text instead of throwing, so the
                // result must be checked before it is parsed.
                if (foldername == "新增文件夹失败")
                {
                    MessageBox.Show(foldername, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // On success the result has the form id*name, so "15*Reports" gives id 15 and name
                // Reports. A result without '*' makes IndexOf return -1 and Substring throw, which
                // the catch reports.
                int index = foldername.IndexOf("*");
                int intId = int.Parse(foldername.Substring(0, index));
                foldername = foldername.Substring(index + 1, foldername.Length - index - 1);

                Node rootnode = new Node(foldername);
                // The new node's Tag carries the database id, which later folder operations read
                // back with Convert.ToInt16.
                rootnode.Tag = intId;
                rootnode.Tooltip = foldername;
                rootnode.Image = imageList1.Images["SOLRIFEN_SystemView_Tree_Root"];
                rootnode.SelectedImage = imageList1.Images["SOLRIFEN_SystemView_Tree_RootSelected"];

                // The node goes under the selected node, with one exception. When the selected
                // node's id is non-zero and the returned name is empty, the node is added beside
                // it, under the selected node's parent.
                if (tempId == 0)
                {
                    tcFolder.SelectedNode.Nodes.Add(rootnode);
                }
                else
                {
                    if (foldername != "")
                    {
                        tcFolder.SelectedNode.Nodes.Add(rootnode);
                    }
                    else
                    {
                        tcFolder.SelectedNode.Parent.Nodes.Add(rootnode);
                    }

                }

                //在服务器端创建
                string strfolderpath = SOLRIFENFunction.GetFolderPath(cnnInfo, folderID, "");
                if (strfolderpath != "")
                {
                    strfolderpath = strfolderpath + "\\" + foldername;
                    if (!Directory.Exists(strfolderpath))
                    {
                        Directory.CreateDirectory(strfolderpath);
                    }
                }

                WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "新建文件夹", "文件管理", "新建文件夹成功:文件夹"+foldername, MessageLevel.General);

                // Label editing starts only when the name part returned after '*' is empty, so the
                // user then types a name that tcFolder_AfterLabelEdit handles.
                rootnode.Select();
                if (foldername == "")
                {
                    tcFolder.LabelEdit = true;
                    rootnode.BeginEdit();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        //菜单--目录--文本修改
        private void tcFolder_AfterLabelEdit(TreeControl tc, Crownwood.DotNetMagic.Controls.LabelEditEventArgs e)
        {
            // Returns without renaming when Label is null. A blank label reopens editing instead
            // of being saved.
            if (e.Label == null)
                return;
            if (e.Label != null)
            {
                if (e.Label.Trim() == "")
                {
                    MessageBox.Show("请输入文件夹名称", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    tcFolder.SelectedNode.BeginEdit();
                    return;
                }
            }
            string strOldPath = "";
            string strNewPath = "";
            int iStep = 0;
            try
            {
                // The old path is the folder's own path. The parent path is found by cutting off
                // the node text plus two more characters. If GetFolderPath returned C:\Docs\Old\
                // (12 characters) for node Old, Substring(0, 12 - 3 - 2) gives C:\Docs, and the
                // new path for label New is C:\Docs\New.
                int m_folderID = Convert.ToInt16(tc.SelectedNode.Tag);
                string m_oldFolderName = tc.SelectedNode.Text;
                string strfolderpath = SOLRIFENFunction.GetFolderPath(cnnInfo, m_folderID, "");
                strOldPath = strfolderpath;
                strfolderpath = strfolderpath.Substring(0, strfolderpath.Length - tc.SelectedNode.Text.Length - 2);
                strNewPath = strfolderpath + "\\" + e.Label.Trim();
                // The three comparisons allow for a trailing backslash on either path, so renaming
                // to the same name does nothing.
                if (strNewPath == strOldPath || strNewPath == strOldPath + "\\" || strNewPath + "\\" == strOldPath)
                {
                    return;
                }
                // iStep records how far the rename got, so the catch knows what to undo. It is 1
                // while the disk directory is being moved, 2 once it has been moved or created and
                // the database is being updated, and 3 after the database succeeds.
                iStep = 1;
                //改变服务器端的
                if (Directory.Exists(strOldPath))
                {
                    // When the old directory exists, it is moved only if no directory already has
                    // the new name. When it does not exist, the new directory is created so disk
                    // and database still match.
                    if (!Directory.Exists(strNewPath))
                    {
                        Directory.Move(strOldPath, strNewPath);
                    }
                }
                else
                {
                    if (!Directory.Exists(strNewPath))
                    {
                        Directory.CreateDirectory(strNewPath);
                    }
                }
                iStep = 2;
                //改变文件的
                bool bTask = SolrifenOpts.solrifen_RenameFolder(cnnInfo, m_folderID, e.Label.Trim(), "", 0);
                // A false result from solrifen_RenameFolder moves the directory back to the old
                // name. It then reopens editing so the user can choose another name.
                if (!bTask)
                {
                    MessageBox.Show("重命名文件夹失败,请检查是否有相同的文件夹", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Directory.Move(strNewPath, strOldPath);
                    tcFolder.SelectedNode.BeginEdit();
                    return;
                }
                iStep = 3;
                // Label editing is switched off again only after a full success. rmfRename_Click
                // and the folder-add methods are what turn it on.
                tcFolder.LabelEdit = false;
                WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "重命名文件夹", "文件管理", "重命名文件夹成功:原文件夹" + m_oldFolderName + ",新文件夹"+e.Label, MessageLevel.General);

            }
            catch (Exception ex)
            {
                // Only a failure at step 2 undoes the disk change, moving the new directory back
                // when the old one no longer exists. A failure at step 1 left nothing moved.
                switch (iStep)
                {
                    case 2:
                        if (!Directory.Exists(strOldPath) && Directory.Exists(strNewPath))
                        {
                            Directory.Move(strNewPath, strOldPath);
                        }
                        break;
                }

                e.Cancel = true;
                MessageBox.Show(ex.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }
        //菜单--目录--修改文本
        private void rmfRename_Click(object sender, EventArgs e)
        {
            tcFolder.LabelEdit = true;
            tcFolder.SelectedNode.BeginEdit();
        }
        //菜单--目录--新建子目录
        private void rmfSubAdd_Click(object sender, EventArgs e)
        {
            DirectorySub_Add(tcFolder, cnnInfo);
        }
        //新建子目录
        public void DirectorySub_Add(TreeControl tcFolder, DBCommon.ConnInfo cnnInfo)
        {
            // The selected node's id becomes the parent id. Unlike Directory_Add, the new node is
            // always added under the selected node and label editing always starts. This method
            // has no try block, so exceptions reach the caller.
            int m_folderId = Convert.ToInt16(tcFolder.SelectedNode.Tag);
            int parent_ID = 0;
            parent_ID = Convert.ToInt16(tcFolder.SelectedNode.Tag);
            if (parent_ID != 0)
            {
                DataSet dts = SolrifenOpts.getFolderInfo(cnnInfo, parent_ID);
                if (dts != null && dts.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = dts.Tables[0].Rows[0];
                }
            }
            // Uses the same id*name result format and failure text as Directory_Add.
            string foldername = clsFile.folder_Add(cnnInfo, parent_ID);
            if (foldername == "新增文件夹失败")
            {
                MessageBox.Show("新增子文件夹失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            int index = foldername.IndexOf("*");
            int intId = int.Parse(foldername.Substring(0, index));
            foldername = foldername.Substring(index + 1, foldername.Length - index - 1);

            Node rootnode = new Node(foldername);
            rootnode.Tag = intId;
            rootnode.Tooltip = foldername;

            rootnode.Image = imageList1.Images["SOLRIFEN_SystemView_Tree_Root"];
            rootnode.SelectedImage = imageList1.Images["SOLRIFEN_SystemView_Tree_RootSelected"];

            this.tcFolder.SelectedNode.Nodes.Add(rootnode);

            //在服务器端创建
            string strfolderpath = SOLRIFENFunction.GetFolderPath(cnnInfo, parent_ID, "");
            // The directory is created on disk under the parent's path only when GetFolderPath
            // returns a non-empty path.
            if (strfolderpath != "")
            {
                strfolderpath = strfolderpath + "\\" + foldername;
                if (!Directory.Exists(strfolderpath))
                {
                    Directory.CreateDirectory(strfolderpath);
                }
            }

            WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "新建子文件夹", "文件管理", "新建子文件夹成功:文件夹" + foldername, MessageLevel.General);

            rootnode.Select();
            tcFolder.LabelEdit = true;
            rootnode.BeginEdit();
        }

        //菜单--目录--拖动
        private void tcFolder_NodeDrag(TreeControl tc, StartDragEventArgs e)
        {
            // 改变上次拖动来源为目录
            this.dragType = DragType.TcFolderItem;

            // DoDragDrop does not return until the drag ends, so dragType is set before it. The
            // node itself is the drag data, offered only as a move.
            this.DoDragDrop(e.Node, System.Windows.Forms.DragDropEffects.Move);
        }
        //菜单--目录--点右键
        private void tcFolder_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // When the selected node's text is 全部, delete, remark, add and rename are disabled.
            // Any other selection, or none, enables them.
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
        //菜单--目录--删除文件夹
        private void rmfDel_Click(object sender, EventArgs e)
        {
            folder_delete(tcFolder,cnnInfo);
        }
        //菜单--目录--备注
        private void rmfRemark_Click(object sender, EventArgs e)
        {
            Directory_Remark(tcFolder,cnnInfo,CurrentUserInfo);
        }
        //文件夹备注
        public void Directory_Remark(TreeControl tcFolder, DBCommon.ConnInfo cnnInfo, CurrentInfo CurrentUserInfo)
        {
            if (tcFolder.SelectedNode == null)
                return;
            // The dialog receives the form's connection, the current user, and the selected
            // folder's id and name. On OK, the node's tooltip is replaced with the remark the
            // dialog returns.
            frm_FolderRemark frm_Remark = new frm_FolderRemark();
            frm_Remark.cnnInfo = cnnInfo;
            frm_Remark.CurrentUserInfo = this.CurrentUserInfo;
            frm_Remark.folderID = Convert.ToInt16(tcFolder.SelectedNode.Tag);
            frm_Remark.folderName = tcFolder.SelectedNode.Text;
            frm_Remark.ShowDialog();
            if (frm_Remark.DialogResult == DialogResult.OK)
            {
                tcFolder.SelectedNode.Tooltip = frm_Remark.remark;
            }
        }
        #endregion

        #region//菜单--文件 1
        //工具栏菜单--文件--锁定文件-p
        private void btwLock_Click(object sender, EventArgs e)
        {
            try
            {
                // The active tab's title selects the list. The temporary, locked and recycle-bin
                // tabs, and any other title, do nothing.
                string strMenu = tabGroups.ActiveTabPage.Title.ToString();
                ListView m_lvList = null;
                switch (strMenu)
                {
                    case "全部":
                        m_lvList = lvallfile;
                        break;
                    case "临时文件":
                        return;
                    case "锁定文件":
                        return;
                    case "计划任务":
                        m_lvList = lvplanfile;
                        break;
                    case "近期访问":
                        m_lvList = lvnearfile;
                        break;
                    case "查找文档":
                        m_lvList = lvFindFile;
                        break;
                    case "回收站":
                        return;
                    default:
                        return;
                }
                // Only the first selected row is acted on, and its Tag holds the file id.
                if (m_lvList.SelectedItems == null || m_lvList.SelectedItems.Count == 0)
                    return;
                SOLRIFEN_FileList fileinfo = SolrifenOpts.getFileInfo(cnnInfo, Convert.ToInt32(m_lvList.SelectedItems[0].Tag));
                if (fileinfo != null)
                {
                    // If the database already shows islock 1, the row's column 3 is set to the
                    // locked text to match the database, and no lock call is made.
                    if (fileinfo.islock == 1)
                    {
                        MessageBox.Show("文件已经被锁定", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        m_lvList.SelectedItems[0].SubItems[3].Text = "锁定";
                        return;
                    }
                }
                // This toolbar path changes only the database flag and the row text. Unlike
                // rmfileLock_Click, it does not set the read-only attribute or add a row to
                // lvlockfile.
                bool bTask = SolrifenOpts.solrifen_fileLock(cnnInfo, Convert.ToInt32(m_lvList.SelectedItems[0].Tag), true);
                if (bTask)
                {
                    MessageBox.Show("文件锁定成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    m_lvList.SelectedItems[0].SubItems[3].Text = "锁定";
                    WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "锁定文件", "文件管理", "锁定文件成功:文件" + m_lvList.SelectedItems[0].Text, MessageLevel.General);
                }
                else
                {
                    MessageBox.Show("文件锁定失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        //菜单--文件--锁定文件-s
        private void rmfileLock_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the same tab selection as btwLock_Click, except that the find tab is not
                // handled here and simply returns.
                string strMenu = tabGroups.ActiveTabPage.Title.ToString();
                ListView m_lvList = null;
                switch (strMenu)
                {
                    case "全部":
                        m_lvList = lvallfile;
                        break;
                    case "临时文件":
                        return;
                    case "锁定文件":
                        return;
                    case "计划任务":
                        m_lvList = lvplanfile;
                        break;
                    case "近期访问":
                        m_lvList = lvnearfile;
                        break;
                    default:
                        return;
                }
                if (m_lvList.SelectedItems == null || m_lvList.SelectedItems.Count == 0)
                    return;
                SOLRIFEN_FileList fileinfo = SolrifenOpts.getFileInfo(cnnInfo, Convert.ToInt32(m_lvList.SelectedItems[0].Tag));
                if (fileinfo != null)
                {
                    if (fileinfo.islock == 1)
                    {
                        MessageBox.Show("文件已经被锁定", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        m_lvList.SelectedItems[0].SubItems[3].Text = "锁定";
                        return;
                    }
                }
                bool bTask = SolrifenOpts.solrifen_fileLock(cnnInfo, Convert.ToInt32(m_lvList.SelectedItems[0].Tag), true);
                if (bTask)
                {
                    // Full path is column 7 (the directory) joined with column 0.
                    string strfile = Path.Combine(m_lvList.SelectedItems[0].SubItems[7].Text, m_lvList.SelectedItems[0].SubItems[0].Text);
                    // File.SetAttributes replaces all of the file's attributes with ReadOnly. If
                    // the file is missing, it throws after the database lock has already
                    // succeeded; the catch shows the error but does not undo the lock.
                    File.SetAttributes(strfile, FileAttributes.ReadOnly);

                    MessageBox.Show("文件锁定成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    m_lvList.SelectedItems[0].SubItems[3].Text = "锁定";
                    WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "锁定文件", "文件管理", "锁定文件成功:文件" + m_lvList.SelectedItems[0].Text, MessageLevel.General);

                    // The selected row, whose status column now shows locked, is copied with its
                    // Tag and image key into lvlockfile. This lets the locked-files tab list it
                    // without a reload.
                    string[] sub=new string[8];
                    sub[0]=m_lvList.SelectedItems[0].SubItems[0].Text;
                    sub[1]=m_lvList.SelectedItems[0].SubItems[1].Text;
                    sub[2] = m_lvList.SelectedItems[0].SubItems[2].Text;
                    sub[3] = m_lvList.SelectedItems[0].SubItems[3].Text;
                    sub[4] = m_lvList.SelectedItems[0].SubItems[4].Text;
                    sub[5] = m_lvList.SelectedItems[0].SubItems[5].Text;
                    sub[6] = m_lvList.SelectedItems[0].SubItems[6].Text;
                    sub[7] = m_lvList.SelectedItems[0].SubItems[7].Text;
                    ListViewItem itemlocked = new ListViewItem(sub);
                    itemlocked.Tag = m_lvList.SelectedItems[0].Tag;
                    itemlocked.ImageKey = m_lvList.SelectedItems[0].ImageKey;
                    lvlockfile.Items.Add(itemlocked);
                }
                else
                {
                    MessageBox.Show("文件锁定失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        //菜单--文件--解除锁定文件-p
        private void rmfileUnLock_Click(object sender, EventArgs e)
        {
            try
            {
                // The locked tab is handled here too, mapped to lvlockfile, so files can be
                // unlocked from that list. The temporary and recycle-bin tabs return.
                string strMenu = tabGroups.ActiveTabPage.Title.ToString();
                ListView m_lvList = null;
                switch (strMenu)
                {
                    case "全部":
                        m_lvList = lvallfile;
                        break;
                    case "临时文件":
                        return;
                    case "锁定文件":
                        m_lvList = lvlockfile;
                        break;
                    case "计划任务":
                        m_lvList = lvplanfile;
                        break;
                    case "近期访问":
                        m_lvList = lvnearfile;
                        break;
                    case "回收站":
                        return;
                    default:
                        return;
                }
                // file_UnLock checks the selection itself, so an empty selection just returns.
                file_UnLock(m_lvList, cnnInfo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        //菜单--文件--解除锁定文件
        public void file_UnLock(ListView lv, DBCommon.ConnInfo cnnInfo)
        {
            if (lv.SelectedItems == null || lv.SelectedItems.Count == 0)
                return;
            SOLRIFEN_FileList fileinfo = SolrifenOpts.getFileInfo(cnnInfo, Convert.ToInt32(lv.SelectedItems[0].Tag));
            if (fileinfo != null)
            {
                // islock 0 means the file is already unlocked, so the row's status is corrected
                // and no unlock call is made.
                if (fileinfo.islock == 0)
                {
                    MessageBox.Show("文件已经被解锁", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    lv.SelectedItems[0].SubItems[3].Text = "未锁定";
                    return;
                }
            }
            bool bTask = SolrifenOpts.solrifen_fileLock(this.cnnInfo, Convert.ToInt32(lv.SelectedItems[0].Tag), false);
            if (bTask)
            {
                // The attribute reset, message, status text and log happen only when the file
                // exists at column 7 joined with column 0. Otherwise the database is unlocked with
                // no message. FileAttributes.Normal replaces every attribute, not only ReadOnly.
                string strfile = Path.Combine(lv.SelectedItems[0].SubItems[7].Text, lv.SelectedItems[0].SubItems[0].Text);
                if (File.Exists(strfile))
                {
                    File.SetAttributes(strfile, FileAttributes.Normal);
                    MessageBox.Show("文件解锁成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    lv.SelectedItems[0].SubItems[3].Text = "未锁定";
                    WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "解锁文件", "文件管理", "解锁文件成功:解锁" + lv.SelectedItems[0].Text, MessageLevel.General);
                }
            }
            else
            {
                MessageBox.Show("文件解锁失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            }
        }
        #endregion
    }
}
