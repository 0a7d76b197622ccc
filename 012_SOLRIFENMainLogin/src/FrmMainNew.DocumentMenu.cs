/*
 * Handles the main form's document menu. Each click handler reads the active tab's title, picks
 * the ListView that shows that tab's documents, and passes it to a worker that acts on the
 * selected rows. The workers rely on a shared row layout: column 0 is the file name, column 3 the
 * lock label, column 7 the folder, and Tag the database id. Renaming spreads one edit over form
 * fields shared by several handlers: init_fileRename places a text box over the row, TextChanged
 * marks an edit, and Leave or Enter commits it to disk and database. Locking and unlocking update
 * the database first, then the file attribute and the 锁定文档 list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Crownwood.DotNetMagic.Controls;
using System.Diagnostics;
using System.Threading;
using SOLRIFEN.Common.PlugInInterface;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.Utility;
using SOLRIFEN.ZSTXManage;
using SOLRIFEN.FileSeach;

namespace SOLRIFEN.MainLogin
{
    public partial class FrmMainNew : Form
    {
        #region 文档压缩导出
        //文档夹压缩导出
        private void FolderZipExport()
        {
            // The outer try swallows any failure silently. Only errors raised inside the inner try
            // reach the user as a message box.
            try
            {
                // The dialog result is not checked. Cancelling leaves FileName empty, and the next
                // check turns that into a prompt to enter a name.
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "ZIP文档(*.zip)|*.zip";
                sfd.ShowDialog();
                string fileName = sfd.FileName;
                if (fileName == "")
                {
                    MessageBox.Show("请输入导出的压缩文档名", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // An existing zip is refused rather than overwritten, so the user must choose a
                // new name.
                if (File.Exists(fileName))
                {
                    MessageBox.Show("文档已经存在，请另输入其他文档名", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                try
                {
                    //遍历所有文件夹
                    List<string> listsfolderpath = new List<string>();
                    // Each selected folder node adds one path. With nothing selected the list
                    // stays empty and is still handed to the compressor.
                    for (int i = 0; i < tcFolder.SelectedNodes.Count; i++)
                    {
                        // Each selected node's Tag holds the folder id.
                        string folderpath = SOLRIFEN.GeneralUtility.SOLRIFENFunction.GetFolderPath(cnnInfo, Convert.ToInt32(tcFolder.SelectedNodes[i].Tag), "");
                        // A folder known to the database but missing on disk is created empty, so
                        // it can still be listed for the archive.
                        if (!Directory.Exists(folderpath))
                        {
                            Directory.CreateDirectory(folderpath);
                        }
                        // If the folder holds a desktop.ini, the code waits one second, deletes
                        // it, then sets the folder's attributes to System, so that file is not in
                        // the folder when compression runs.
                        System.IO.FileInfo finfo = new System.IO.FileInfo(folderpath + "\\desktop.ini");
                        if (finfo.Exists)
                        {
                            Thread.Sleep(1000);
                            File.Delete(folderpath + "\\desktop.ini");
                            File.SetAttributes(folderpath, System.IO.FileAttributes.System);
                        }

                        listsfolderpath.Add(folderpath);
                    }

                    // CompressByPathList reports success as a bool. On false the user sees a
                    // failure message and no folder is opened.
                    if (SharpZipLibHelper.CompressByPathList(listsfolderpath, fileName))
                    {
                        if (MessageBox.Show("导出成功,是否打开导出的文档夹", "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // The folder to show is everything before the last backslash. For
                            // example, D:\out\a.zip opens D:\out in Explorer.
                            int index = fileName.LastIndexOf("\\");
                            string path = fileName.Substring(0, index);
                            System.Diagnostics.Process.Start("explorer.exe", path);
                        }
                    }
                    else
                    {
                        MessageBox.Show("压缩失败，不能导出", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                catch (System.Exception ex)
                {
                    // Errors from the path lookup, the file deletion or the compression end here,
                    // with their message shown.
                    MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch
            { }

        }



        #endregion

        #region 文档操作
        /// <summary>
        /// Picks the list for the active tab by its title and hands it to CzWZSelect. A title with
        /// no case here, such as 查找文档, leaves lv null, and CzWZSelect receives null.
        /// </summary>
        private void rmfileCZ_Click(object sender, EventArgs e)
        {
            try
            {
                ListView lv = null;
                switch (this.tabGroups.ActiveTabPage.Title.ToString())
                {
                    case "全部":
                        lv = lvallfile;
                        break;
                    case "临时文档":
                        lv = lvtempfile;
                        break;
                    case "锁定文档":
                        lv = lvlockfile;
                        break;
                    case "计划任务":
                        lv = lvplanfile;
                        break;
                    case "近期访问":
                        lv = lvnearfile;
                        break;
                    case "回收站":
                        lv = lvrecoverfile;
                        break;
                    case "导入文档":
                        lv = lvImportfile;
                        break;
                }
                CzWZSelect(lv);

            }
            catch { }
        }


        //文档文档属性
        private void rmfileInfo_Click(object sender, EventArgs e)
        {
            try
            {
                ListView lv = null;
                int tmpflag = 0;
                // tmpflag is 1 only for the temporary and import tabs. Every other matched tab,
                // and any unmatched title, pass 0 to file_infoshow.
                switch (tabGroups.ActiveTabPage.Title)
                {
                    case "全部":
                        lv = lvallfile;
                        tmpflag = 0;
                        break;
                    case "临时文档":
                        lv = lvtempfile;
                        tmpflag = 1;
                        break;
                    case "锁定文档":
                        lv = lvlockfile;
                        tmpflag = 0;
                        break;
                    case "计划任务":
                        lv = lvplanfile;
                        break;
                    case "近期访问":
                        lv = lvnearfile;
                        tmpflag = 0;
                        break;
                    case "回收站":
                        lv = lvrecoverfile;
                        tmpflag = 0;
                        break;
                    case "导入文档":
                        lv = lvImportfile;
                        tmpflag = 1;
                        break;
                    case "查找文档":
                        lv = lvFindFile;
                        break;
                }
                file_infoshow(lv, tmpflag);
            }
            catch { }
        }


        #region 文档重命名
        //文档重命名
        private void rmfileRename_Click(object sender, EventArgs e)
        {
            // Renaming is only offered on some tabs. The lock tab, the import tab and unknown
            // titles return at once.
            string type = tabGroups.ActiveTabPage.Title.ToString();
            ListView lv = null;
            switch (type)
            {
                case "全部":
                    lv = this.lvallfile;
                    break;
                case "临时文档":
                    lv = this.lvtempfile;
                    break;
                case "锁定文档":
                    return;
                case "近期访问":
                    lv = this.lvnearfile;
                    break;
                case "回收站":
                    lv = this.lvrecoverfile;
                    break;
                case "导入文档":
                    return;
                case "查找文档":
                    lv = this.lvFindFile;
                    break;
                default:
                    return;
            }

            // The chosen list is kept in m_lvwRename, so tb_Leave and lvw_SelectedIndexChanged act
            // on the same list. A new selection in it hides the edit box and unhooks this handler
            // again.
            m_lvwRename = lv;
            m_lvwRename.SelectedIndexChanged += new EventHandler(lvw_SelectedIndexChanged);
            init_fileRename(m_lvwRename);
        }

        /// <summary>
        /// Creates a fresh multiline text box and adds it to the list's controls. If a row is
        /// selected, the box is laid over that row's first cell, holding the cell text and ready
        /// for typing.
        /// </summary>
        public void init_fileRename(ListView lvw)
        {
            try
            {

                m_tb = new TextBox();
                m_tb.Multiline = true;
                m_tb.Visible = false;
                lvw.Controls.Add(m_tb);
                if (lvw.SelectedItems.Count > 0)
                {
                    ListViewItem.ListViewSubItem item = lvw.SelectedItems[0].SubItems[0];

                    Rectangle rect = item.Bounds;
                    // oldname, oldpath and itemindex record the row before editing. tb_Leave uses
                    // them to find the file on disk and to restore the row text when a rename is
                    // refused. Line breaks are stripped because the box is multiline.
                    oldname = lvw.SelectedItems[0].Text.Replace("\r\n", "");
                    // Column 7 holds the row's folder. Joined with the name, it gives the file's
                    // full path.
                    oldpath = lvw.SelectedItems[0].SubItems[7].Text;
                    itemindex = lvw.SelectedItems[0].Index;
                    m_tb.Bounds = rect;
                    m_tb.BringToFront();
                    m_tb.Text = item.Text;
                    m_tb.Leave += new EventHandler(tb_Leave);
                    m_tb.TextChanged += new EventHandler(m_tb_TextChanged);
                    m_tb.KeyDown += new KeyEventHandler(m_tb_KeyDown);
                    m_tb.Visible = true;
                    // Tag keeps the edited cell, so TextChanged can copy the typed name straight
                    // into the list while the user types.
                    m_tb.Tag = item;
                    // With no selected row the box stays hidden and none of its events are hooked.
                    m_tb.Select();

                }
            }
            catch { }
        }

        /// <summary>
        /// Commits a rename when the edit box loses focus or when Enter is pressed. It does nothing
        /// for blank text, or when m_tbchange shows no typing since the last commit.
        /// </summary>
        private void tb_Leave(object sender, EventArgs e)
        {
            try
            {
                TextBox tb = (TextBox)sender;
                if (tb.Text.Trim() == "") { return; }
                if (!m_tbchange) { return; }
                // name is the current full path, built from the values saved when editing began.
                string name = System.IO.Path.Combine(oldpath, oldname);
                // If the old file is gone, the row text is restored and the edit is dropped.
                if (!File.Exists(name))
                {
                    MessageBox.Show(oldname + "文档已经不存在", "提示");
                    m_tbchange = false;
                    m_lvwRename.Items[itemindex].Text = oldname;
                    (sender as TextBox).Visible = false;
                    return;
                }
                // cvalue records how far the rename got, so the catch can undo just those steps.
                // It is 1 once the new name is read and 2 once the file has moved. For example, if
                // File.Move throws, cvalue is 1 and only the row text is restored. If the database
                // call throws, cvalue is 2 and the file is moved back as well.
                int cvalue = 0;
                string newname = "";
                string newfilename = "";
                try
                {
                    cvalue = 1;
                    newfilename = this.m_tb.Text.Replace("\r\n", "");
                    newname = System.IO.Path.Combine(oldpath, newfilename);
                    // A name already taken in the same folder is refused before anything moves,
                    // and the row goes back to the old name.
                    if (File.Exists(newname))
                    {
                        MessageBox.Show(newfilename + "文档已经存在,不能用此文档名", "提示");
                        m_tbchange = false;
                        m_lvwRename.Items[itemindex].Text = oldname;
                        (sender as TextBox).Visible = false;
                       
                        return;
                    }
                    if (File.Exists(name))//有些类型的可能没有实际的文件对象存在的、
                    {
                        File.Move(name, newname);
                    }
                    cvalue = 2;
                    // The selection handler is removed before the database call, so later
                    // selection changes no longer hide the box.
                    m_lvwRename.SelectedIndexChanged -= new EventHandler(lvw_SelectedIndexChanged);
                    //数据库操作
                    // On the temporary tab the row's id is the temporary mark's, not the document's.
                    if (m_lvwRename == lvtempfile)
                        SOLRIFEN.Utility.SolrifenOpts.solrifen_tempFileRename(this.cnnInfo, Convert.ToInt32(m_lvwRename.SelectedItems[0].Tag), name, newname);
                    else
                        SOLRIFEN.Utility.SolrifenOpts.solrifen_fileRename(this.cnnInfo, Convert.ToInt32(m_lvwRename.SelectedItems[0].Tag), newfilename);
                    // Clearing m_tbchange and the text stops a second commit when Enter is
                    // followed by a Leave. Setting the text to empty fires TextChanged, which
                    // ignores blank text, so the cell keeps the new name.
                    m_tbchange = false;
                    tb.Text = "";
                    (sender as TextBox).Visible = false;
                }
                catch (Exception ex)
                {
                    if (cvalue >= 1)
                    {
                        m_lvwRename.Items[itemindex].Text = oldname;
                    }
                    if (cvalue >= 2)
                    {
                        // Moving the file back restores its old name on disk when the database
                        // could not record the rename.
                        File.Move(newname, name);
                    }
                    m_tbchange = false;
                    MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch { }
        }


        /// <summary>
        /// Mirrors each edit into the list cell saved in Tag, without line breaks, and sets
        /// m_tbchange so tb_Leave knows a commit is due. Blank text is ignored, so the cell keeps
        /// its last non-blank name.
        /// </summary>
        private void m_tb_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TextBox tb = (TextBox)sender;
                if (tb.Text.Trim() == "") { return; }
                if ((sender as TextBox).Tag is ListViewItem.ListViewSubItem)
                {
                    (m_tb.Tag as ListViewItem.ListViewSubItem).Text = m_tb.Text.Replace("\r\n", "");
                    m_tbchange = true;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Any change of selection in the renamed list hides the edit box and removes this handler,
        /// so each hook added by rmfileRename_Click is taken off once.
        /// </summary>
        private void lvw_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_tb.Visible = false;
            m_lvwRename.SelectedIndexChanged -= new EventHandler(lvw_SelectedIndexChanged);
        }

        /// <summary>
        /// Enter commits at once through tb_Leave, provided the text is not blank. Other keys are
        /// left to the text box.
        /// </summary>
        private void m_tb_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                TextBox tb = (TextBox)sender;
                if (tb.Text.Trim() != "")
                {
                    tb_Leave(sender, new EventArgs());
                }
            }
        }

        #endregion

        //文档编辑
        private void rmfileEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // The lock and plan tabs, and unknown titles, return without editing. The title
                // string goes to file_Edit together with the list.
                string type = tabGroups.ActiveTabPage.Title.ToString();
                ListView lv = null;
                switch (type)
                {
                    case "全部":
                        lv = this.lvallfile;
                        break;
                    case "临时文档":
                        lv = this.lvtempfile;
                        break;
                    case "锁定文档":
                        return;
                    case "计划任务":
                        return;
                    case "近期访问":
                        lv = this.lvnearfile;
                        break;
                    case "回收站":
                        lv = this.lvrecoverfile;
                        break;
                    case "导入文档":
                        lv = this.lvImportfile;
                        break;
                    case "查找文档":
                        lv = this.lvFindFile;
                        break;
                    default:
                        return;
                }
                file_Edit(lv, type);

            }
            catch { }
        }

        //文档预览
        private void rmfilePreview_Click(object sender, EventArgs e)
        {
            try
            {
                // An unmatched title leaves lv null. file_Preview then throws on it, and its empty
                // catch ends the action quietly.
                string type = tabGroups.ActiveTabPage.Title.ToString();
                ListView lv = null;
                switch (type)
                {
                    case "全部":
                        lv = this.lvallfile;
                        break;
                    case "临时文档":
                        lv = this.lvtempfile;
                        break;
                    case "锁定文档":
                        lv = this.lvlockfile;
                        break;
                    case "计划任务":
                        lv = this.lvplanfile;
                        break;
                    case "近期访问":
                        lv = this.lvnearfile;
                        break;
                    case "回收站":
                        lv = this.lvrecoverfile;
                        break;
                    case "导入文档":
                        lv = this.lvImportfile;
                        break;
                    case "查找文档":
                        lv = this.lvFindFile;
                        break;
                }
                file_Preview(lv);

            }
            catch { }
        }

        /// <summary>
        /// Previews the first selected document. Office, text and image files open in
        /// frm_FilePreview, and any other file is passed to openFile for the shell to open.
        /// </summary>
        public void file_Preview(ListView lv)
        {
            try
            {
                System.Windows.Forms.ListView.SelectedIndexCollection selectitemindex = lv.SelectedIndices;
                // An empty selection is reported, and the method stops here.
                if (selectitemindex.Count <= 0)
                {
                    MessageBox.Show("请选择查预览的文档!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                string filePathName = "";
                bool IsClock = false;
                // The loop breaks after its first pass, so only the first selected index is used
                // even when several rows are selected.
                foreach (int ind in selectitemindex)
                {
                    // Column 7 is the folder on every tab, joined with the item name.
                    filePathName = System.IO.Path.Combine(lv.Items[ind].SubItems[7].Text, lv.Items[ind].Text);

                    // A path under the relative .\Data folder is rewritten onto
                    // GlobalParams.DataPath. For example, .\Data\docs\a.doc becomes DataPath
                    // followed by docs\a.doc.
                    if (filePathName.Contains(".\\Data"))
                    {
                        filePathName = filePathName.Replace(".\\Data\\", GlobalParams.DataPath);
                    }
                    // A 锁定 label in column 3 is passed to the preview form as IsClock.
                    if (lv.Items[ind].SubItems[3].Text == "锁定")
                    {
                        IsClock = true;
                    }
                    break;
                }

                if (!File.Exists(filePathName))
                {
                    MessageBox.Show("查找不到选择的文档!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The extension match is case-sensitive, so a name ending in .DOC falls to the
                // default branch and is opened by the shell.
                switch (Path.GetExtension(filePathName))
                {
                    case ".ppt":
                    case ".pptx":
                    case ".xls":
                    case ".xlsx":
                    case ".doc":
                    case ".docx":
                    case ".dot":
                    case ".txt":
                    case ".jpg":
                    case ".jpeg":
                    case ".png":
                    case ".bmp":
                    case ".gif":
                        frm_FilePreview fpreview = new frm_FilePreview();
                        fpreview.fileName = filePathName;
                        fpreview.IsClock = IsClock;
                        fpreview.ShowDialog();
                        break;
                    default:
                        openFile(filePathName);
                        break;
                }

            }
            catch { }
        }

        //文档打开
        private void rmfileopen_Click(object sender, EventArgs e)
        {
            try
            {
                // This handler also knows the 相似 and 相同 tabs, which the preview and edit handlers
                // do not.
                string type = tabGroups.ActiveTabPage.Title.ToString();
                ListView lv = null;
                switch (type)
                {
                    case "全部":
                        lv = this.lvallfile;
                        break;
                    case "相似":
                        lv = this.lvlikefile;
                        break;
                    case "相同":
                        lv = this.lvalikefile;
                        break;
                    case "临时文档":
                        lv = this.lvtempfile;
                        break;
                    case "锁定文档":
                        lv = this.lvlockfile;
                        break;
                    case "计划任务":
                        lv = this.lvplanfile;
                        break;
                    case "近期访问":
                        lv = this.lvnearfile;
                        break;
                    case "回收站":
                        lv = this.lvrecoverfile;
                        break;
                    case "导入文档":
                        lv = this.lvImportfile;
                        break;
                    case "查找文档":
                        lv = this.lvFindFile;
                        break;
                }


                // Only the first selected row is opened. With no selection, or with lv left null
                // by an unmatched title, the indexing throws and the empty catch ends the action.
                // The path is column 7 joined with the name, without the .\Data rewrite that
                // file_Preview applies.
                string filefullname = System.IO.Path.Combine(lv.SelectedItems[0].SubItems[7].Text, lv.SelectedItems[0].Text);
                openFile(filefullname);
            }
            catch { }
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="fileName">要打开的文件的路径</param>
        public void openFile(string fileName)
        {
            try
            {
                // Asks the Windows shell to run the open verb on the file, so it starts in the
                // program associated with its type. The return value is not checked, so a failed
                // open shows nothing to the user.
                ShellExecute(IntPtr.Zero, "open", fileName, "", "", ShowCommands.SW_SHOWNORMAL);
            }
            catch { }
        }


        //文档分类修改
        private void tmnuFileClassEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the classification manager modally with fileID 0 and editing selection
                // off, passing the connection and the current user.
                frm_ZSTXManage frmzstxmanage = new frm_ZSTXManage();
                frmzstxmanage.fileID = 0;
                frmzstxmanage.cnnInfo = this.cnnInfo;
                frmzstxmanage.CurrentUserInfo = this.CurrentUserInfo;
                frmzstxmanage.isselectzstxedit = false;
                frmzstxmanage.ShowDialog();
            }
            catch
            { }

        }

        /// <summary>
        ///     查看文档分类
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnufileclass_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the same dialog with the same settings as tmnuFileClassEdit_Click.
                frm_ZSTXManage frmzstxmanage = new frm_ZSTXManage();
                frmzstxmanage.fileID = 0;
                frmzstxmanage.cnnInfo = this.cnnInfo;
                frmzstxmanage.CurrentUserInfo = this.CurrentUserInfo;
                frmzstxmanage.isselectzstxedit = false;
                frmzstxmanage.ShowDialog();
            }
            catch { }
        }


        //文档版本比较
        private void rmfileVer_Click(object sender, EventArgs e)
        {
            // The version command always works on the 相同 list, whichever tab is active.
            file_Version(this.lvalikefile);
        }

        public void file_Version(ListView lv)
        { 
        }

        //文档差异比较
        private void rmfileCompare_Click(object sender, EventArgs e)
        {
            try
            {
                // This handler also matches the 相似 and 相同 tabs. The text in txtCZ becomes the
                // second file when only one row is selected.
                string type = this.tabGroups.ActiveTabPage.Title.ToString();
                ListView lv = null;
                switch (type)
                {
                    case "全部":
                        lv = this.lvallfile;
                        break;
                    case "相似":
                        lv = this.lvlikefile;
                        break;
                    case "相同":
                        lv = this.lvalikefile;
                        break;
                    case "临时文档":
                        lv = this.lvtempfile;
                        break;
                    case "锁定文档":
                        lv = this.lvlockfile;
                        break;
                    case "计划任务":
                        lv = this.lvplanfile;
                        break;
                    case "近期访问":
                        lv = this.lvnearfile;
                        break;
                    case "回收站":
                        lv = this.lvrecoverfile;
                        break;
                    case "导入文档":
                        lv = this.lvImportfile;
                        break;
                    case "查找文档":
                        lv = this.lvFindFile;
                        break;
                }

                file_Compare(lv, txtCZ.Text);

            }
            catch { }
        }

        /// <summary>
        /// Checks the selection and that both files exist, then opens the diff window. Nothing
        /// happens for a null list or an empty selection.
        /// </summary>
        public void file_Compare(ListView lv, string filename2)
        {
            try
            {
                if (lv == null || lv.SelectedItems.Count == 0)
                {
                    return;
                }

                // More than two selected rows are refused with a message.
                if (lv.SelectedItems.Count > 2)
                {
                    MessageBox.Show(" 只能同时比较的两个文档", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                string filename1 = System.IO.Path.Combine(lv.SelectedItems[0].SubItems[7].Text, lv.SelectedItems[0].Text);
                // With two rows selected, the second row replaces filename2. With one row, the
                // caller's filename2 stays, for example a path typed in txtCZ.
                if (lv.SelectedItems.Count == 2)
                {
                    filename2 = System.IO.Path.Combine(lv.SelectedItems[1].SubItems[7].Text, lv.SelectedItems[1].Text);
                }

                if (!File.Exists(filename1))
                {
                    MessageBox.Show(filename1 + "不存在,不能比较", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // An empty filename2 skips the existence check, so a single file can be sent to
                // the diff window on its own.
                if (filename2 != "" && !File.Exists(filename2))
                {
                    MessageBox.Show(filename2 + "不存在,不能比较", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
               
                CompareFile(filename1, filename2);
            }
            catch
            { }
        }

        //比较文件
        private void CompareFile(string filename1, string filename2)
        {
            try
            {
                // Shows the diff form modally with both names. Any error is swallowed.
                SOLRIFEN.FileDiff.frm_FileDiff diffFile = new SOLRIFEN.FileDiff.frm_FileDiff();
                diffFile.FileName1 = filename1;
                diffFile.FileName2 = filename2;
                diffFile.ShowDialog();
            }
            catch
            {
            }
        }

        //文档锁定
        private void rmfileLock_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the 全部, 计划任务 and 近期访问 tabs can lock. The others, and unknown titles, return
                // at once.
                string type = this.tabGroups.ActiveTabPage.Title.ToString();
                ListView lv = null;
                switch (type)
                {
                    case "全部":
                        lv = this.lvallfile;
                        break;
                    case "临时文档":
                        return;
                    case "锁定文档":
                        return;
                    case "计划任务":
                        lv = this.lvplanfile;
                        break;
                    case "近期访问":
                        lv = this.lvnearfile;
                        break;
                    case "回收站":
                        return;
                    default:
                        return;
                }
                // SelectedItems is a collection, so with no row selected the [0] below throws, and
                // the catch shows its message.
                if (lv.SelectedItems == null) {return; }

                // The database state is read first. If the document is already locked, the row
                // label is corrected and nothing else happens.
                SOLRIFEN.Entity.SOLRIFEN_FileList query = SolrifenOpts.getFileInfo(cnnInfo, Convert.ToInt32(lv.SelectedItems[0].Tag));
                if (query != null)
                {
                    if (query.islock == 1)
                    {
                        MessageBox.Show("文档已经被锁定", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        lv.SelectedItems[0].SubItems[3].Text = "锁定";
                        return;
                    }
                }

                // The lock is written to the database before the file is touched. On false the
                // user sees a failure message, and the file and the lists stay unchanged.
                bool value = SOLRIFEN.Utility.SolrifenOpts.solrifen_fileLock(this.cnnInfo, Convert.ToInt32(lv.SelectedItems[0].Tag), true);
                if (value)
                {
                    // Column 7 is the folder, without a trailing separator. UnlockFile matches rows
                    // with the same join, so the two must be built alike.
                    string tmpfilename = Path.Combine(lv.SelectedItems[0].SubItems[7].Text, lv.SelectedItems[0].SubItems[0].Text);
                    // Marking the file read-only replaces its other attributes. file_UnLock later
                    // resets them to Normal.
                    File.SetAttributes(tmpfilename, System.IO.FileAttributes.ReadOnly);
                    MessageBox.Show("文档锁定成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The label is set before the copy below, so the new row in 锁定文档 also reads
                    // 锁定.
                    lv.SelectedItems[0].SubItems[3].Text = "锁定";

                    SOLRIFEN.Log.WriteLog.Write(this.CurrentUserInfo.CurrentUser.UserName.ToString(), "锁定文档", "文档管理", "锁定文档成功:文档" + lv.SelectedItems[0].Text, SOLRIFEN.Log.MessageLevel.Information);

                    // The eight columns, the Tag, the icon and the tooltip are copied into a new
                    // row, because a ListViewItem can belong to only one list.
                    string[] items = new string[8];
                    items[0] = lv.SelectedItems[0].SubItems[0].Text;
                    items[1] = lv.SelectedItems[0].SubItems[1].Text;
                    items[2] = lv.SelectedItems[0].SubItems[2].Text;
                    items[3] = lv.SelectedItems[0].SubItems[3].Text;
                    items[4] = lv.SelectedItems[0].SubItems[4].Text;
                    items[5] = lv.SelectedItems[0].SubItems[5].Text;
                    items[6] = lv.SelectedItems[0].SubItems[6].Text;
                    items[7] = lv.SelectedItems[0].SubItems[7].Text;
                    ListViewItem item = new ListViewItem(items);
                    item.Tag = lv.SelectedItems[0].Tag;
                    item.ImageKey = lv.SelectedItems[0].ImageKey;
                    item.ToolTipText = lv.SelectedItems[0].ToolTipText;
                    lvlockfile.Items.Add(item);
                }
                else
                {
                    MessageBox.Show("文档锁定失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            }
        }

        //文档解除锁定
        private void rmfileUnLock_Click(object sender, EventArgs e)
        {
            try
            {
                // The temporary and recycle tabs, and unknown titles, return. Unlike locking, the
                // 锁定文档 tab is allowed here.
                string type = this.tabGroups.ActiveTabPage.Title.ToString();
                ListView lv = null;
                switch (type)
                {
                    case "全部":
                        lv = this.lvallfile;
                        break;
                    case "临时文档":
                        return;
                    case "锁定文档":
                        lv = this.lvlockfile;
                        break;
                    case "计划任务":
                        lv = this.lvplanfile;
                        break;
                    case "近期访问":
                        lv = this.lvnearfile;
                        break;
                    case "回收站":
                        return;
                    default:
                        return;
                }

                file_UnLock(lv, cnnInfo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Unlocks the first selected document in the database, relabels it in 全部, clears its
        /// read-only attribute and takes it out of the lock list.
        /// </summary>
        public void file_UnLock(ListView lv, SOLRIFEN.DBCommon.ConnInfo cnnInfo)
        {
            try
            {
                if (lv.SelectedItems == null) { return; }

                // If the database already shows the document unlocked, its row is simply removed
                // from the current list and the user is told.
                SOLRIFEN.Entity.SOLRIFEN_FileList query = SolrifenOpts.getFileInfo(cnnInfo, Convert.ToInt32(lv.SelectedItems[0].Tag));
                if (query != null)
                {
                    if (query.islock == 0)
                    {
                        MessageBox.Show("文档已经被解锁", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        lv.SelectedItems[0].Remove();
                        return;
                    }
                }

                // The database is updated before any file or list change. On false only a failure
                // message appears.
                bool value = SOLRIFEN.Utility.SolrifenOpts.solrifen_fileLock(this.cnnInfo, Convert.ToInt32(lv.SelectedItems[0].Tag), false);
                if (value)
                {
                    string tmpfilename = Path.Combine(lv.SelectedItems[0].SubItems[7].Text, lv.SelectedItems[0].SubItems[0].Text);
                    // UnlockFile gets the path before the .\Data rewrite, because the rows in 全部
                    // hold the same unmapped folder text.
                    this.UnlockFile(tmpfilename);
                    tmpfilename = tmpfilename.Replace(".\\Data\\", GlobalParams.DataPath);
                    // The attribute reset, row removal, message and log entry happen only if the
                    // mapped file exists. Otherwise the database is unlocked with no feedback.
                    // From 全部 the row stays, relabelled by UnlockFile, and the document leaves
                    // 锁定文档.
                    if (System.IO.File.Exists(tmpfilename))
                    {
                        File.SetAttributes(tmpfilename, System.IO.FileAttributes.Normal);
                        // The name is read before any removal, since the selected row may be gone
                        // by the time the log entry is written.
                        string unlockname = lv.SelectedItems[0].Text;
                        // From 全部 the selected row stays and its matching row in 锁定文档 is removed.
                        // From any other tab the selected row itself is removed.
                        if (lv == lvallfile)
                        {
                            // Tags are compared as strings, so rows whose ids were boxed
                            // separately still match, which == on object would not do.
                            foreach (ListViewItem locked in lvlockfile.Items)
                                if (Convert.ToString(locked.Tag) == Convert.ToString(lv.SelectedItems[0].Tag)) { locked.Remove(); break; }
                        }
                        else
                            lv.SelectedItems[0].Remove();
                        MessageBox.Show("文档解锁成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        SOLRIFEN.Log.WriteLog.Write(this.CurrentUserInfo.CurrentUser.UserName.ToString(), "解锁文档", "文档管理", "解锁文档成功:解锁" + unlockname, SOLRIFEN.Log.MessageLevel.Information);
                    }
                }
                else
                {
                    MessageBox.Show("文档解锁失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

            }
            catch { }
        }

        /// <summary>
        /// 文档解锁成功的时候，在全部文档列表里将该文档状态改为未锁定
        /// </summary>
        /// <param name="filename"></param>
        private void UnlockFile(string filename)
        {
            //找到所有文档项
            for (int index = 0; index < lvallfile.Items.Count; index++)
            {
                // Same join as the lock code. The first matching row gets its label reset.
                string tmppathfilename = Path.Combine(lvallfile.Items[index].SubItems[7].Text, lvallfile.Items[index].SubItems[0].Text);
                // The match is an exact, case-sensitive string compare. If no row matches, nothing
                // changes.
                if (tmppathfilename == filename)
                {
                    lvallfile.Items[index].SubItems[3].Text = "未锁定";
                    break;
                }
            }
        }
        #endregion

    }
}
