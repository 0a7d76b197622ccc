/*
 * Manages the document-folder tree's menu commands and file drops, keeping tree nodes, folder
 * records in the database and directories on disk in step. Each node's Tag holds a folder id, and
 * SOLRIFENFunction.GetFolderPath(cnnInfo, id, "") maps that id to its directory on disk. Most
 * commands act on tcFolder.SelectedNode or SelectedNodes. Directory_Add is shared by the
 * new-folder command and both import loops, which move the selection so that each added folder
 * lands under the right parent. Deleting and merging refresh the view by setting Worktype and
 * starting the background worker bw. Many handlers end in an empty catch, so an error part-way
 * through stops the work silently and keeps the steps already done.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using System.Diagnostics;
using System.IO;

using System.Resources;

using SOLRIFEN.Utility;
using SOLRIFEN.Common;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using System.Data.SqlClient;
using System.Collections.Generic;
using SOLRIFEN.GeneralUtility;

using SOLRIFEN.MailProject;
using SOLRIFEN.FileSeach;


namespace SOLRIFEN.MainLogin
{	
    public partial class FrmMainNew
    {
        #region 文档
        //文档拖到节点处
        private void DropImportFile(Node n)
        {
            // dragType, set when the drag began, picks the source list; any other drag type leaves
            // lv null, the loop below then throws and the empty catch ends the drop with nothing
            // saved.
            try
            {
                ListView lv = null;
                if (dragType == DragType.ImportItem)
                {
                    lv = lvImportfile;
                }
                if (dragType == DragType.AlikeItem)
                {
                    lv = lvalikefile;
                }
                if (dragType == DragType.LikeItem)
                {
                    lv = lvlikefile;
                }
                if (dragType == DragType.NotLikeItem)
                {
                    lv = lvnotlikefile;
                }
                int i = 0;
                List<string> lList = new List<string>();
                // Each selected row is saved into the folder whose id is the target node's Tag.
                // Column 7 holds the file's directory and the row text is its name, so "D:\Docs"
                // and "a.txt" give "D:\Docs\a.txt".
                for (int k = 0; k < lv.SelectedItems.Count; k++)
                {
                    SOLRIFENFunction.SaveFile(cnnInfo, CurrentUserInfo.CurrentUser, int.Parse(n.Tag.ToString()), lv.SelectedItems[k].Text, System.IO.Path.Combine(lv.SelectedItems[k].SubItems[7].Text, lv.SelectedItems[k].Text));
                    // i counts saved rows, so the cleanup below runs only when at least one save
                    // returned; a throwing SaveFile jumps to the catch before any row leaves the
                    // lists.
                    i++;
                    lList.Add(System.IO.Path.Combine(lv.SelectedItems[k].SubItems[7].Text, lv.SelectedItems[k].Text));
                }
                if (i > 0)
                {
                    string s = "";
                    // Each saved path is removed from all four lists, not only the source list,
                    // comparing paths case-insensitively, so a file shown in several lists
                    // disappears from each of them.
                    foreach (string str in lList)
                    {
                        s = "";
                        for (int k = 0; k < lvImportfile.Items.Count; k++)
                        {
                            s = System.IO.Path.Combine(lvImportfile.Items[k].SubItems[7].Text, lvImportfile.Items[k].Text);
                            if (str.ToLower() == s.ToLower())
                            {
                                // Breaking right after Remove is needed because removal shifts
                                // later indexes; each list loses at most its first matching row
                                // per saved path.
                                lvImportfile.Items[k].Remove();
                                break;
                            }
                        }

                        for (int k = 0; k < lvalikefile.Items.Count; k++)
                        {
                            s = System.IO.Path.Combine(lvalikefile.Items[k].SubItems[7].Text, lvalikefile.Items[k].Text);
                            if (str.ToLower() == s.ToLower())
                            {
                                lvalikefile.Items[k].Remove();
                                break;
                            }
                        }
                        for (int k = 0; k < lvlikefile.Items.Count; k++)
                        {
                            s = System.IO.Path.Combine(lvlikefile.Items[k].SubItems[7].Text, lvlikefile.Items[k].Text);
                            if (str.ToLower() == s.ToLower())
                            {
                                lvlikefile.Items[k].Remove();
                                break;
                            }
                        }
                        for (int k = 0; k < lvnotlikefile.Items.Count; k++)
                        {
                            s = System.IO.Path.Combine(lvnotlikefile.Items[k].SubItems[7].Text, lvnotlikefile.Items[k].Text);
                            if (str.ToLower() == s.ToLower())
                            {
                                lvnotlikefile.Items[k].Remove();
                                break;
                            }
                        }
                    }
                }
            }
            catch
            { }
        }

        //鼠标拖动到节点
        private void tcFolder_NodeDragEnter(TreeControl tc, Node n, DragEventArgs e)
        {
            // Files dragged from Explorer show the copy cursor; any other payload, such as rows
            // dragged from the file lists, shows move.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        //展开全部
        private void rmfExpandAll_Click(object sender, System.EventArgs e)
        {
            tcFolder.SelectedNode.ExpandAll();
        }

        //收起
        private void rmfBack_Click(object sender, System.EventArgs e)
        {
            tcFolder.SelectedNode.Collapse();
        }

        //新建
        private void rmfAdd_Click(object sender, System.EventArgs e)
        {
            // An empty name makes Directory_Add ask folder_Add for a default name instead of using
            // one the caller gives.
            Directory_Add(tcFolder, cnnInfo, "");
        }
        /// <summary>
        /// Creates a folder record under the selected node, adds a tree node for it, creates its
        /// directory on disk when the parent has a path, logs it and selects the new node. Errors
        /// are shown in a message box.
        /// </summary>
        public void Directory_Add(TreeControl tcFolder, ConnInfo cnnInfo, string foldername)
        {
            try
            {
                // Folder ids are read through Convert.ToInt32, so any id that fits an int is
                // accepted.
                int Fatherid = System.Convert.ToInt32(tcFolder.SelectedNode.Tag);
                // FolderId ends up equal to Fatherid in both branches; 0 stands for the root and
                // is passed on to folder_Add as the parent id.
                int FolderId = 0;
                if (Fatherid == 0)
                {
                    FolderId = 0;
                }
                else
                {
                    FolderId = Fatherid;
                }
                if (foldername == "")
                {
                    // folder_Add replies either with a fixed failure text, checked next, or with
                    // "id*name": the new record id and the stored name, split at the first '*'.
                    foldername = clsFile.folder_Add(cnnInfo, FolderId);
                }
                else
                { foldername = clsFile.folder_Add(cnnInfo, FolderId, foldername); }
                if (foldername == "新增文档夹失败")
                {
                    MessageBox.Show(foldername, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                // e.g. "57*New folder" gives State_ID 57 and the name "New folder". A reply
                // without '*' makes IndexOf return -1, Substring throws, and the catch shows the
                // error.
                int indexof = foldername.IndexOf("*");
                int State_ID = int.Parse(foldername.Substring(0, indexof));
                foldername = foldername.Substring(indexof + 1, foldername.Length - indexof - 1);
                Node mynewnode1 = new Node(foldername);
                // The Tag carries the database id, which every other handler reads back through
                // Convert.ToInt32.
                mynewnode1.Tag = State_ID;
                mynewnode1.Tooltip = foldername;
                mynewnode1.Image = imageList1.Images["SOLRIFEN_SystemView_Tree_Root"];
                mynewnode1.SelectedImage = imageList1.Images["SOLRIFEN_SystemView_Tree_RootSelected"];
                // A new folder goes under the selected node unless the stored name is empty and
                // the parent is not the root; only that case puts it beside the selected node,
                // under its parent.
                if (Fatherid == 0)
                {
                    tcFolder.SelectedNode.Nodes.Add(mynewnode1);
                }
                else
                {
                    if (foldername != "")
                    {
                        tcFolder.SelectedNode.Nodes.Add(mynewnode1);
                    }
                    else
                    {
                        tcFolder.SelectedNode.Parent.Nodes.Add(mynewnode1);
                    }
                }
                // The directory is made under the parent's path; an empty path skips the disk
                // step, but the tree node and record remain.
                string FolderPath = SOLRIFENFunction.GetFolderPath(cnnInfo, FolderId,"");
                if (FolderPath != "")
                {
                    FolderPath = FolderPath + "\\" + foldername;
                    if (!Directory.Exists(FolderPath))
                    {
                        Directory.CreateDirectory(FolderPath);
                    }
                }
                SOLRIFEN.Log.WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString() , "新建文档夹", "文档管理", "新建文档夹成功:文档夹" + foldername, SOLRIFEN.Log.MessageLevel.General);
                mynewnode1.Select();
                // This tests the name from the reply, not the name passed in, so label editing
                // opens only when the stored name came back empty; tcFolder_AfterLabelEdit then
                // applies the typed name.
                if (foldername == "")
                {
                    tcFolder.LabelEdit = true;
                    mynewnode1.BeginEdit();
                }
            }
            catch (System.Exception err)
            {
                MessageBox.Show(err.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        //新建子目录
        private void rmfSubAdd_Click(object sender, System.EventArgs e)
        {
            DirectorySub_Add(tcFolder, cnnInfo);
        }

        /// <summary>
        /// Adds a child under the selected node with the default name from folder_Add, creates its
        /// directory under the parent's path, and always opens the new node for label editing so
        /// that the user names it at once.
        /// </summary>
        public void DirectorySub_Add(TreeControl tcFolder, ConnInfo cnnInfo)
        {
            try
            {
                int Fatherid = System.Convert.ToInt32(tcFolder.SelectedNode.Tag);
                int FolderId = 0;
                FolderId = System.Convert.ToInt32(tcFolder.SelectedNode.Tag);
                DataSet ds;
                DataRow dr;
                if (FolderId != 0)
                {
                    ds = SolrifenOpts.getFolderInfo(cnnInfo, FolderId);
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        dr = ds.Tables[0].Rows[0];
                    }
                }
                // The reply has the same "id*name" form as in Directory_Add; the failure text gets
                // a message of its own.
                string foldername = clsFile.folder_Add(cnnInfo, FolderId);
                if (foldername == "新增文档夹失败")
                {
                    MessageBox.Show("新增子文档夹失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
                }
                int indexof = foldername.IndexOf("*");
                int State_ID = int.Parse(foldername.Substring(0, indexof));
                foldername = foldername.Substring(indexof + 1, foldername.Length - indexof - 1);
                Node mynewnode1 = new Node(foldername);
                mynewnode1.Tag = State_ID;
                mynewnode1.Tooltip = foldername;
                mynewnode1.Image = imageList1.Images["SOLRIFEN_SystemView_Tree_Root"];
                mynewnode1.SelectedImage = imageList1.Images["SOLRIFEN_SystemView_Tree_RootSelected"];
                // Unlike Directory_Add, the new node always goes under the selected node.
                this.tcFolder.SelectedNode.Nodes.Add(mynewnode1);
                string FolderPath = SOLRIFENFunction.GetFolderPath(cnnInfo, FolderId, "");
                if (FolderPath != "")
                {
                    FolderPath = FolderPath + "\\" + foldername;
                    if (!Directory.Exists(FolderPath))
                    {
                        Directory.CreateDirectory(FolderPath);
                    }
                }
                SOLRIFEN.Log.WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "新建子文档夹", "文档管理", "新建子文档夹成功:文档夹" + foldername, SOLRIFEN.Log.MessageLevel.General);
              
                mynewnode1.Select();
                // LabelEdit must be on before BeginEdit; tcFolder_AfterLabelEdit turns it off
                // again when the edit ends.
                tcFolder.LabelEdit = true;
                mynewnode1.BeginEdit();
            }
            catch
            { }
        }
        
        //文档夹重命名
        private void rmfRename_Click(object sender, System.EventArgs e)
        {
            // Only starts the edit; the rename is applied on disk and in the database by
            // tcFolder_AfterLabelEdit.
            tcFolder.LabelEdit = true;
            tcFolder.SelectedNode.BeginEdit();
        }

        /// <summary>
        /// Ends a folder's label edit as the older window does (frm_Main.tcFolder_AfterLabelEdit): a
        /// blank name is refused, the folder moves on disk, then in the database, and the disk move is
        /// undone when the database refuses. Here the folder paths come from GetFolderPath without a
        /// trailing separator, so the new path is the parent's path combined with the new name.
        /// </summary>
        private void tcFolder_AfterLabelEdit(TreeControl tc, Crownwood.DotNetMagic.Controls.LabelEditEventArgs e)
        {
            // A name made only of spaces is refused: the edit is cancelled and reopened on the
            // same node.
            if (e.Label != null && e.Label.Trim() == "")
            {
                MessageBox.Show("请输入文件夹名称", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                e.Cancel = true;
                tcFolder.SelectedNode.BeginEdit();
                return;
            }
            string strOldPath = "";
            string strNewPath = "";
            bool moved = false;
            try
            {
                string label = e.Label.Trim();
                // Both paths come from the database: the old one from this folder's id, the new
                // one from the parent's id plus the trimmed label, e.g. parent "D:\Docs" and label
                // "Plans" give "D:\Docs\Plans".
                int m_folderID = Convert.ToInt32(tc.SelectedNode.Tag);
                string m_oldFolderName = tc.SelectedNode.Text;
                strOldPath = SOLRIFENFunction.GetFolderPath(cnnInfo, m_folderID, "");
                strNewPath = Path.Combine(SOLRIFENFunction.GetFolderPath(cnnInfo, Convert.ToInt32(tc.SelectedNode.Parent.Tag), ""), label);
                // An unchanged path ends without touching disk or database; the comparison is
                // case-sensitive, so a change only in letter case goes on to the existence check
                // below.
                if (strNewPath == strOldPath)
                    return;
                // A directory already at the new path, a sibling's or any other, is refused
                // before anything moves.
                if (Directory.Exists(strNewPath))
                {
                    MessageBox.Show("重命名文件夹失败,请检查是否有相同的文件夹", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    return;
                }
                // moved records whether a real directory was moved. When the old directory is
                // missing, the new one is created instead, and only a move is ever undone.
                moved = Directory.Exists(strOldPath);
                if (moved)
                    Directory.Move(strOldPath, strNewPath);
                else
                    Directory.CreateDirectory(strNewPath);
                // The database rename comes after the disk step; a false result undoes the move
                // and cancels the edit, so the node keeps its old text.
                if (!SolrifenOpts.solrifen_RenameFolder(cnnInfo, m_folderID, label, "", 0))
                {
                    MessageBox.Show("重命名文件夹失败,请检查是否有相同的文件夹", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    if (moved)
                        Directory.Move(strNewPath, strOldPath);
                    e.Cancel = true;
                    return;
                }
                SOLRIFEN.Log.WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "重命名文件夹", "文件管理", "重命名文件夹成功:原文件夹" + m_oldFolderName + ",新文件夹" + label, SOLRIFEN.Log.MessageLevel.General);
            }
            catch (Exception ex)
            {
                // Only a move this handler made is undone.
                if (moved && Directory.Exists(strNewPath) && !Directory.Exists(strOldPath))
                    Directory.Move(strNewPath, strOldPath);
                e.Cancel = true;
                MessageBox.Show(ex.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // finally turns label editing off on every way out of the try, early returns
                // included.
                tcFolder.LabelEdit = false;
            }
        }
        //删除文档夹
        private void rmfDel_Click(object sender, System.EventArgs e)
        {
            folder_delete(tcFolder, cnnInfo);
        }

        /// <summary>
        /// Deletes the selected folders. Several folders need a confirmation; any folder with child
        /// nodes or a non-empty directory blocks the whole delete. Each remaining folder is removed
        /// from the database, optionally from disk, and from the tree, and then the file lists are
        /// reloaded in the background.
        /// </summary>
        public void folder_delete(TreeControl tcFolder, ConnInfo cnnInfo)
        {
            try
            {
                if (tcFolder.SelectedNode == null)
                {
                    MessageBox.Show("请选择要删除的文件夹", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Only a selection of several folders asks for confirmation; a single folder goes
                // straight to the checks.
                if (tcFolder.SelectedNodes.Count > 1)
                {
                    string msgstr = "";
                    for (int k = 0; k < tcFolder.SelectedNodes.Count; k++)
                    {
                        msgstr = msgstr + tcFolder.SelectedNodes[k].Text + "\n";
                    }
                    if (MessageBox.Show("确定要删除以下所选择的文件夹?\n\n" + msgstr, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }

                string msgstr1 = "";
                // msgstr1 is overwritten, not appended, so the message names only the last
                // blocking reason found; any non-empty value stops every deletion. Subdirectories
                // and files together give the combined text.
                for (int k1 = 0; k1 < tcFolder.SelectedNodes.Count; k1++)
                {
                    Node n = tcFolder.SelectedNodes[k1];
                    if (n.Nodes.Count > 0)
                    {
                        msgstr1 = n.Text + "不为空\n";
                    }
                    string FolderPath = SOLRIFENFunction.GetFolderPath(cnnInfo, System.Convert.ToInt32(n.Tag), "");
                    if (System.IO.Directory.Exists(FolderPath))
                    {
                        string[] directory = System.IO.Directory.GetDirectories(FolderPath);
                        string[] file = System.IO.Directory.GetFiles(FolderPath);
                        if (directory.Length > 0)
                        {
                            msgstr1 = n.Text + "文件夹下有子文件夹\n";
                        }
                        if (file.Length > 0)
                        {
                            msgstr1 = n.Text + "文件夹下有文档\n";
                        }
                        if (directory.Length > 0 && file.Length > 0)
                        {
                            msgstr1 = n.Text + "文件夹下有子文件夹及文档\n";
                        }
                    }
                }

                if (msgstr1 != "")
                {
                    MessageBox.Show(msgstr1 + "\n不能删除", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                SelectedNodeCollection myselectnodecollection = tcFolder.SelectedNodes;
                for (int k = 0; k < myselectnodecollection.Count; k++)
                {
                    Node n = myselectnodecollection[k];
                    string FolderPath = SOLRIFENFunction.GetFolderPath(this.cnnInfo, System.Convert.ToInt32(n.Tag), "");
                   
                    // The result of solrifen_delFolder picks the branch: -3, -1, 0 and 1 all count
                    // as deleted and remove the node, while -2 and any other value only show a
                    // failure message.
                    switch (SOLRIFEN.Utility.SolrifenOpts.solrifen_delFolder(cnnInfo, System.Convert.ToInt32(n.Tag), true))
                    {
                        case -3:
                        case -1:
                        case 0:
                        case 1:
                            // Deleting the folder's directory and its contents is offered as a
                            // choice; the tree node is removed whichever answer is given.
                            if (System.Windows.Forms.MessageBox.Show("连文件夹文档一起删除吗", "删除文件夹",
                             System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) ==
                             System.Windows.Forms.DialogResult.Yes)
                            {
                                if (Directory.Exists(FolderPath))
                                {
                                    try
                                    {
                                        Directory.Delete(FolderPath, true);
                                    }
                                    catch
                                    { 
                                        // When the recursive delete throws, for example on
                                        // read-only files, deleteFiles clears the contents with
                                        // attributes reset and the delete is tried once more.
                                        deleteFiles(FolderPath);
                                        Directory.Delete(FolderPath, true);
                                    }
                                }
                            }
                            MessageBox.Show(n.Text + "文件夹删除成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            SOLRIFEN.Log.WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString() , "删除文档夹", "文档管理", "新建文档夹成功:文档夹" + n.Text, SOLRIFEN.Log.MessageLevel.General);
                            // The node leaves the tree and the selection collection, and k steps
                            // back so the entry that moved into slot k is not skipped.
                            tcFolder.SelectedNodes[k].Remove();
                            myselectnodecollection.RemoveAt(k);
                            k--;
                            break;
                        case -2:
                            MessageBox.Show("删除数据失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning); break;
                        default:
                            MessageBox.Show("删除数据失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning); break;
                    }
                    // The non-recursive Delete removes the directory only when it is empty, which
                    // the checks above required, so it runs whatever the user answered and
                    // whatever the database returned.
                    if (Directory.Exists(FolderPath))
                        Directory.Delete(FolderPath);
                }
                // Clears both file lists and reloads them through bw in Is_ShowFile mode;
                // RunWorkerAsync throws if bw is still busy, and the empty catch takes that.
                lvallfile.Items.Clear();
                lvlockfile.Items.Clear();
                Worktype = WorkType.Is_ShowFile;
                bw.RunWorkerAsync();
            }
            catch
            { }
        }
        /// <summary>
        /// Empties a directory but keeps it: each file's attributes are set to Normal so read-only
        /// files can go, then each subdirectory is deleted recursively.
        /// </summary>
        private void deleteFiles(string strDir)
        {
            string Str_Dirso = "";
            try
            {
                if (System.IO.Directory.Exists(strDir))
                {
                    string[] directory = System.IO.Directory.GetDirectories(strDir);
                    string[] strfile = System.IO.Directory.GetFiles(strDir);

                    foreach (string file in strfile)
                    {
                        System.IO.FileInfo FConstraint = new System.IO.FileInfo(file);
                        FConstraint.Attributes = System.IO.FileAttributes.Normal;
                        System.IO.File.Delete(file);
                    }

                    foreach (string str_DirSo in directory)
                    {
                        Str_Dirso = str_DirSo;
                        System.IO.Directory.Delete(str_DirSo, true);
                    }
                }
            }
            catch
            {
                // On failure it recurses into the subdirectory it was deleting; Str_Dirso is still
                // "" when a file delete failed, and Directory.Exists("") is false, so that call
                // does nothing.
                deleteFiles(Str_Dirso);
            }
            
        }
        //增加备注
        private void rmfRemark_Click(object sender, System.EventArgs e)
        {
            Directory_Remark(tcFolder, cnnInfo, CurrentUserInfo);
        }
        /// <summary>
        /// Opens the remark dialog for the selected folder; on OK the node's tooltip shows the new
        /// remark. Nothing happens without a selection.
        /// </summary>
        public void Directory_Remark(TreeControl tcFolder, ConnInfo cnnInfo, CurrentInfo CurrentUserInfo)
        {
            try
            {
                if (tcFolder.SelectedNode == null)
                {
                    return;
                }

                frm_FolderRemark frmRemark = new frm_FolderRemark();
                frmRemark.cnnInfo = cnnInfo;
                // The form field this.CurrentUserInfo is passed, not the parameter of the same
                // name.
                frmRemark.CurrentUserInfo = this.CurrentUserInfo;
                frmRemark.folderID = System.Convert.ToInt32(tcFolder.SelectedNode.Tag);
                frmRemark.folderName = tcFolder.SelectedNode.Text;
                frmRemark.ShowDialog();
                if (frmRemark.DialogResult == DialogResult.OK)
                {
                    tcFolder.SelectedNode.Tooltip = frmRemark.remark;
                }
            }
            catch
            { }
        }

        //编入邮件
        private void rmfSendMail_Click(object sender, System.EventArgs e)
        {
            // Only a folder whose directory exists can be mailed; a missing directory returns
            // without a message.
            string FolderPath = SOLRIFENFunction.GetFolderPath(cnnInfo, System.Convert.ToInt32(tcFolder.SelectedNode.Tag), "");
            if (!Directory.Exists(FolderPath))
            {
                return;
            }
            folder_SendMail(FolderPath);
        }

        //邮件整个文档夹发送
        public void folder_SendMail(string sourcePath)
        {
            try
            {
                // The zip goes into TempFolder under the startup path, named by yyyyMMddHHmmss, so
                // two sends in the same second use the same file name.
                string TempFolder = Application.StartupPath + @"\TempFolder";
                if (!Directory.Exists(TempFolder))
                {
                    Directory.CreateDirectory(TempFolder); 
                }
                string path = TempFolder + "\\" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip";
                  
                SOLRIFEN.GeneralUtility.SharpZipLibHelper.Compress(sourcePath, path,true);
                // The mail form opens with the zip path only when Compress actually produced the
                // file; errors end silently.
                if (File.Exists(path))
                {
                    SOLRIFEN.MailProject.frm_MailClient frm = new SOLRIFEN.MailProject.frm_MailClient(cnnInfo, true, path);
                    frm.ShowDialog();
                }
            }
            catch
            {
            }
        }

        //导入文档夹
        private void rmfImport_Click(object sender, System.EventArgs e)
        {
            Directory_Import(tcFolder);
        }
        public void Directory_Import(TreeControl tcFolder)
        {
            // An empty selection shows a prompt and refocuses the tree; otherwise FolderImport
            // works on the form's own tcFolder, not on the parameter.
            if (tcFolder.SelectedNodes.Count <= 0)
            {
                MessageBox.Show("请选择要导出的文件夹", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tcFolder.Focus();
            }
            else
            {
                FolderImport(this.tcFolder, cnnInfo);
            }
        }

        /// <summary>
        /// Each path picked in the dialog becomes a folder through Directory_Add, which selects the
        /// node it adds. Paths nest under the previous new folder unless a path is a sibling of the
        /// one before it. Example: C:\A, C:\A\B, C:\A\C gives A under the selection, B under A, and
        /// C back under A.
        /// </summary>
        private void FolderImport(TreeControl tcFolder, ConnInfo cnnInfo)
        {
            try
            {
                frm_folderSelect frm = new frm_folderSelect();
                frm.ParentFolder = tcFolder.SelectedNode.Text;
                DialogResult drselect = frm.ShowDialog();
                if (drselect != DialogResult.OK) { return; }
                Application.DoEvents();
             
                Node nStart=null;
                string strPath = "true";
                foreach (FolderPathInfo fpath in frm.folderList)
                {
                    string strFolderName = Path.GetFileName(fpath.folderPath);
                    // The parent part is taken by removing the name from the full path; folder2
                    // does the same for the previous path. The start value "true" reduces to "",
                    // which matches no real parent, so the first path is added under the current
                    // selection.
                    string folder1 = fpath.folderPath.Replace(strFolderName, "");

                    string folder2 = strPath.Replace(Path.GetFileName(strPath), "");
                    // Equal parents mean a sibling of the previous path, so the selection goes
                    // back to nStart, the node that was selected before the previous add.
                    if (folder1 == folder2)
                    {
                        if (nStart != null)
                        {
                            this.tcFolder.SelectedNode.Deselect();
                            nStart.Select();
                        }
                    }
                    // isExit 1 means add the folder; 0 means skip it because nStart already has a
                    // child of that name.
                    int isExit = 1;
                    isExit = 1;
                    if (nStart != null)
                    {
                        for (int k = 0; k < nStart.Nodes.Count; k++)
                        {
                            if (strFolderName.ToLower() == nStart.Nodes[k].Text.ToString().ToLower())
                            {
                                isExit = 0; break;
                            }
                            // A name that begins with an existing child's name and a backslash is
                            // taken as covered by that child and is skipped.
                            if (strFolderName.Length > nStart.Nodes[k].Text.ToString().Length)
                            {
                                if (strFolderName.ToLower().StartsWith(nStart.Nodes[k].Text.ToString().ToLower() + "\\"))
                                {
                                    MessageBox.Show("文件夹:" + strFolderName + "已经有上级文件夹添加", "提示信息");
                                    isExit = 0;
                                    break;
                                }
                            }
                            else
                            {
                                if (nStart.Nodes[k].Text.ToLower() == strFolderName.ToLower())
                                {
                                    MessageBox.Show("文件夹:" + strFolderName + "已经有子文件夹选择，系统自动删除子文件夹", "提示信息");
                                    nStart.Nodes[k].Remove();
                                }
                            }
                        }
                    }
                    // nStart keeps the current parent for the next path before Directory_Add moves
                    // the selection to the new node; n.Deselect then leaves only the new node
                    // selected.
                    nStart = this.tcFolder.SelectedNode;
                    strPath = fpath.folderPath;
                    if (isExit == 1)
                    {
                        Node n = this.tcFolder.SelectedNode;
                        Directory_Add(tcFolder, cnnInfo, strFolderName);
                        n.Deselect();
                    }
                }
         
            }
            catch { }
        }

        //批量导入
        private void rmfAllImport_Click(object sender, System.EventArgs e)
        {
            // Walks the picked paths like FolderImport, but the picker also lists files: existing
            // directories become folders, and any other path is saved as a file into the selected
            // folder. Afterwards tcFolder_Click is called with the same arguments to refresh the
            // view.
            try
            {
            frm_folderSelect frm = new frm_folderSelect();
            frm.ParentFolder = tcFolder.SelectedNode.Text;
            frm.IsShowFile = true;
            DialogResult drselect = frm.ShowDialog();
            if (drselect != DialogResult.OK) { return; }
            Application.DoEvents();

            Node nStart = null;
            string strPath = "true";
            foreach (FolderPathInfo fpath in frm.folderList)
            {
                string  strFolderName = Path.GetFileName(fpath.folderPath);
                if (Directory.Exists(fpath.folderPath))
                {
                    string folder1 = fpath.folderPath.Replace(strFolderName, "");

                    string folder2 = strPath.Replace(Path.GetFileName(strPath), "");
                    if (folder1 == folder2)
                    {
                        if (nStart != null)
                        {
                            this.tcFolder.SelectedNode.Deselect();
                            nStart.Select();
                        }
                    }
                    int isExit = 1;
                    isExit = 1;
                    if (nStart != null)
                    {
                        for (int k = 0; k < nStart.Nodes.Count; k++)
                        {
                            if (strFolderName.ToLower() == nStart.Nodes[k].Text.ToString().ToLower())
                            {
                                isExit = 0; break;
                            }
                            if (strFolderName.Length > nStart.Nodes[k].Text.ToString().Length)
                            {
                                if (strFolderName.ToLower().StartsWith(nStart.Nodes[k].Text.ToString().ToLower() + "\\"))
                                {
                                    MessageBox.Show("文件夹:" + strFolderName + "已经有上级文件夹添加", "提示信息");
                                    isExit = 0;
                                    break;
                                }
                            }
                            else
                            {
                                if (nStart.Nodes[k].Text.ToLower() == strFolderName.ToLower())
                                {
                                    MessageBox.Show("文件夹:" + strFolderName + "已经有子文件夹选择，系统自动删除子文件夹", "提示信息");
                                    nStart.Nodes[k].Remove();
                                }
                            }
                        }
                    }
                    nStart = this.tcFolder.SelectedNode;
                    strPath = fpath.folderPath;
                    if (isExit == 1)
                    {
                        Node n = this.tcFolder.SelectedNode;
                        Directory_Add(tcFolder, cnnInfo, strFolderName);
                        n.Deselect();
                    }              
                }
                else
                {
                    // The selected node here is the folder last added or selected again, so a file
                    // lands in the folder made for the directory path listed before it.
                    SOLRIFENFunction.SaveFile(cnnInfo, CurrentUserInfo.CurrentUser, int.Parse(tcFolder.SelectedNode.Tag.ToString()), strFolderName, fpath.folderPath);
                }
            }
            tcFolder_Click(sender, e);
            }
            catch { }
        }

        //合并
        private void rmfoldermerger_Click(object sender, System.EventArgs e)
        {
            try
            {
                // After the merge dialog returns OK, the whole tree is cleared and bw rebuilds it
                // in Is_ShowMenu mode.
                Frm_FolderMerger frm = new Frm_FolderMerger();
                frm.cnnInfo = cnnInfo;
                frm.CurrentUserInfo = this.CurrentUserInfo;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    Application.DoEvents();
                    this.tcFolder.Nodes.Clear();
                    Worktype = WorkType.Is_ShowMenu;
                    bw.RunWorkerAsync();
                }
            }
            catch
            {
            }
        }

        private void rmfOut_Click(object sender, System.EventArgs e)
        {
            Directory_Export(tcFolder);
        }
        public void Directory_Export(TreeControl tcFolder)
        {
            // An empty selection shows a prompt; otherwise FolderExport runs on the form's own
            // tcFolder.
            if (tcFolder.SelectedNodes.Count <= 0)
            {
                MessageBox.Show("请选择要导出的文件夹", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tcFolder.Focus();
            }
            else
            {
                FolderExport(this.tcFolder, cnnInfo);
            }
        }

        public void FolderExport(TreeControl tcFolder, ConnInfo cnnInfo)
        {
            try
            {
                FolderBrowserDialog foldbro = new FolderBrowserDialog();
                // The dialog result is not checked; cancelling leaves SelectedPath empty, which
                // the next test catches.
                foldbro.ShowDialog();
                if (foldbro.SelectedPath.ToString() == "")
                {
                    MessageBox.Show("请选择目标文件夹", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                string path = foldbro.SelectedPath;
                System.IO.DirectoryInfo dirinfo = new DirectoryInfo(path);
                if (!dirinfo.Exists)
                {
                    MessageBox.Show("文件夹不存在", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                try
                {
                    // The name joins year, month, day, minute, second and millisecond without
                    // padding or the hour, so month 1 with day 12 and month 11 with day 2 give the
                    // same digits.
                    string dirName = "Export" + DateTime.Now.Year + DateTime.Now.Month + DateTime.Now.Day +
                        DateTime.Now.Minute + DateTime.Now.Second + DateTime.Now.Millisecond;
                    path = System.IO.Path.Combine(path, dirName);
                    System.IO.Directory.CreateDirectory(path);
                    for (int i = 0; i < tcFolder.SelectedNodes.Count; i++)
                    {
                        // Each selected folder is copied into a subdirectory named after its node
                        // text; a missing source directory is created empty first, so the copy
                        // still yields a folder.
                        string path1 = System.IO.Path.Combine(path, tcFolder.SelectedNodes[i].Text);
                        string path2 = SOLRIFENFunction.GetFolderPath(cnnInfo, System.Convert.ToInt32(tcFolder.SelectedNodes[i].Tag), "");
                        if (!System.IO.Directory.Exists(path2))
                        {
                            System.IO.Directory.CreateDirectory(path2);
                        }
                        DirectoryCopy(path2, path1, true);
                        System.IO.FileInfo fi = new System.IO.FileInfo(path1 + "\\desktop.ini");
                        // A copied desktop.ini is deleted after a one-second pause, and the copied
                        // folder is then given the System attribute.
                        if (fi.Exists)
                        {
                            System.Threading.Thread.Sleep(1000); 
                            System.IO.File.Delete(path1 + "\\desktop.ini");
                            System.IO.File.SetAttributes(path1, System.IO.FileAttributes.System);
                        }
                    }

                    if (MessageBox.Show("导出成功,是否打开导出的文档夹", "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        string filename = path;
                        Process.Start("explorer.exe", filename);
                    }
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch { }
        }

        /// <summary>
        /// Copies a directory's files, then with copySubDirs recurses into each subdirectory.
        /// CopyTo without overwrite throws on an existing target file, and the empty catch then
        /// skips the rest of that directory's files and subdirectories.
        /// </summary>
        private static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(sourceDirName);
                DirectoryInfo[] dirs = dir.GetDirectories();

                // GetDirectories above already throws for a missing source, so this message is
                // never reached in that case; the catch takes both.
                if (!dir.Exists)
                {
                    throw new DirectoryNotFoundException(
                        "源文件夹不存在" + sourceDirName);
                }

                if (!Directory.Exists(destDirName))
                {
                    Directory.CreateDirectory(destDirName);
                }

                FileInfo[] files = dir.GetFiles();
                foreach (FileInfo file in files)
                {
                    string temppath = Path.Combine(destDirName, file.Name);
                    file.CopyTo(temppath, false);
                }

                if (copySubDirs)
                {
                    foreach (DirectoryInfo subdir in dirs)
                    {
                        string temppath = Path.Combine(destDirName, subdir.Name);
                        DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        private void rmfZipOut_Click(object sender, EventArgs e)
        {
            Directory_ZIPExport(tcFolder);
        }

        public void Directory_ZIPExport(TreeControl tcFolder)
        {
            // An empty selection shows a prompt and refocuses the tree; otherwise FolderZipExport
            // is called with no arguments.
            if (tcFolder.SelectedNodes.Count <= 0)
            {
                MessageBox.Show("请选择要导出的文件夹", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tcFolder.Focus();
            }
            else
            {
                FolderZipExport();
            }
        }

    }
}
