/*
 * Handles the main form's file menu and file-list context menu: it drives one in-app editing tab,
 * copies, annotates, exports, mails and renames stored files, and searches the file records. The
 * editor commands share IsNewFile, the frmfilenew instance and the tab titled "文件编辑"; each checks
 * the flag and the active tab title before touching frmfilenew.richTextBox1. File lists keep the
 * record id in each item's Tag and the folder path in subitem 7, which findfile writes and
 * file_Edit, file_out and init_fileRename read back. Renaming runs in two steps: init_fileRename
 * overlays a text box, and tb_Leave later moves the file and updates the record.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using SOLRIFEN.Utility;
using SOLRIFEN.FileSeach;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.DBCommon;
using System.IO;
using SOLRIFEN.Entity;
using SOLRIFEN.ZSTXManage;
using System.Security;
using SOLRIFEN.Common.PlugInInterface;
using TabPage = Crownwood.DotNetMagic.Controls.TabPage;

namespace SOLRIFEN.MainLogin
{
    public partial class frm_Main 
    {
        #region "修改文件"
        //导入文件
        private void mnuImport_Click(object sender, EventArgs e)
        {
            // While an edit session is open, import is refused: the existing editor tab in the
            // active leaf is brought forward and a message asks the user to save and close first.
            // If no tab in that leaf carries the title, the click does nothing.
            if (IsNewFile)
            {

                // 判断是否已经新建了文件
                foreach (TabPage tbp in tabGroups.ActiveLeaf.TabPages)
                {
                    if (tbp.Title == "文件编辑")
                    {
                        tbp.Selected = true;
                        MessageBox.Show("已经在有文件在编辑,请先保存退出后再导入", "提示信息");
                        return;
                    }
                }
            }
            else
            {
                // Otherwise the user picks a .txt, .rtf, .doc or .docx file; cancelling the dialog
                // leaves all state unchanged.
                OpenFileDialog opf = new OpenFileDialog();
                opf.Filter = "文本文件(*.txt)|*.txt|RTF文件|*.rtf|Word文档(*.doc)|*.doc|Word文档(*.docx)|*.docx";
                if (opf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string strfile = opf.FileName;
                    // A fresh editor control is created for each import and replaces whatever
                    // frmfilenew held. Its change flag and name fields start cleared, as for a new
                    // blank file, and only then is the chosen file's text loaded into it.
                    frmfilenew = new frm_FileNew();
                    frmfilenew.IsChange = false;
                    frmfilenew.filefullname = "";
                    frmfilenew.filename = "";
                    frmfilenew.showfiletext(strfile);
                    // Setting IsNewFile is what lets the save, close and edit commands act; the
                    // close command clears it again.
                    IsNewFile = true;
                    mnufileSave.Enabled = true;
                    mnufileClose.Enabled = true;
                    // EnableControls is subscribed so the editor can switch menu items on this
                    // form. The tab title "文件编辑" is the marker that every other editor command
                    // checks.
                    frmfilenew.EnableControlsEvent += new frm_FileNew.EnableControls(EnableControls);
                    this.CreateNewTab(Common.TabType.filenew, false, "文件编辑", frmfilenew); //加载自定义控件

                }
            }
        }

        //添加计划
        private void rmnuplannew_Click(object sender, EventArgs e)
        {
            // Opens the plan dialog modally with the current connection and user; nothing is read
            // back from it.
            SOLRIFEN.Plan.frm_Plan frmplan = new SOLRIFEN.Plan.frm_Plan();
            frmplan.cnnInfo = cnnInfo;
            frmplan.CurrentUserInfo = CurrentUserInfo;
            frmplan.ShowDialog();
        }
        //新建文件
        private void mnufileNew_Click(object sender, EventArgs e)
        {
            // Only one editor tab is allowed: a second New just selects the existing tab titled
            // "文件编辑" in the active leaf, without a message.
            if (IsNewFile)
            {
                // 判断是否已经新建了文件
                foreach (TabPage tbp in tabGroups.ActiveLeaf.TabPages)
                {
                    if (tbp.Title == "文件编辑")
                    {
                        tbp.Selected = true;
                        return;
                    }
                }
            }
            else
            {
                // Same setup as import minus the file load, except that here the tab is created
                // before IsNewFile is set and the event is hooked.
                frmfilenew = new frm_FileNew();
                frmfilenew.IsChange = false;
                frmfilenew.filefullname = "";
                frmfilenew.filename = "";
                this.CreateNewTab(Common.TabType.filenew, false, "文件编辑", frmfilenew);
                IsNewFile = true;
                mnufileSave.Enabled = true;
                mnufileClose.Enabled = true;
                frmfilenew.EnableControlsEvent += new frm_FileNew.EnableControls(EnableControls);
            }
        }

        //关闭文件
        private void mnufileClose_Click(object sender, EventArgs e)
        {
            // The title check comes first, so Close pressed on another tab leaves the editor
            // alone. Because of this check, the page removed below is always the editor tab.
            if (tabGroups.ActiveTabPage.Title != "文件编辑") return;
            if (!IsNewFile) return;
            // With unsaved changes, Cancel aborts the close, Yes saves through savefile and then
            // closes, and No closes and drops the changes.
            if (frmfilenew.IsChange)
            {
                DialogResult rst = MessageBox.Show("文件已经变更，是否保存?", "提示", MessageBoxButtons.YesNoCancel);
                if (rst == DialogResult.Cancel) return;
                if (rst == DialogResult.Yes) this.savefile();
            }
            // Resetting these fields returns the form to the no-editor state that mnufileNew_Click
            // and mnuImport_Click test. editfileID goes back to 0, the value file_Edit uses for
            // files not opened from the "全部" list.
            frmfilenew = null;
            IsNewFile = false;
            IsEditfile = false;
            editfileID = 0;
            tabGroups.ActiveLeaf.TabPages.Remove(tabGroups.ActiveTabPage);
            // The editor-only commands stay disabled until the next New or Import enables save and
            // close again.
            mnufileClose.Enabled = false;
            mnufileSave.Enabled = false;
            mnufileundo.Enabled = false;
            mnufileredo.Enabled = false;
        }

        //保存文件
        private void mnufileSave_Click(object sender, EventArgs e)
        {
            if (!IsNewFile) return;
            if (tabGroups.ActiveTabPage.Title != "文件编辑") return;
            // Save on an editor that reports no change does nothing.
            if (!frmfilenew.IsChange) return;
            savefile();
        }

        //撤消
        private void mnufileundo_Click(object sender, EventArgs e)
        {
            if (!IsNewFile) return;
            if (tabGroups.ActiveTabPage.Title != "文件编辑") return;

            // Undo is delegated to the editor control's own history and needs the editor tab to be
            // active.
            frmfilenew.fileundo();
        }

        //重做
        private void mnufileredo_Click(object sender, EventArgs e)
        {
            if (!IsNewFile) return;
            if (tabGroups.ActiveTabPage.Title != "文件编辑") return;
            // Redo mirrors undo, delegating to the editor control.
            frmfilenew.fileredo();
        }

        //剪切命令
        private void mnufileCut_Click(object sender, EventArgs e)
        {
            if (!IsNewFile) return;
            if (tabGroups.ActiveTabPage.Title != "文件编辑") return;
            // Cut, Copy, Paste and Select All go straight to the editor's RichTextBox, which works
            // through the Windows clipboard.
            frmfilenew.richTextBox1.Cut();
        }

        //复制
        private void mnufileCopy_Click(object sender, EventArgs e)
        {
            if (!IsNewFile) return;
            if (tabGroups.ActiveTabPage.Title != "文件编辑") return;
            frmfilenew.richTextBox1.Copy();
        }

        //粘贴
        private void mnufilepaste_Click(object sender, EventArgs e)
        {
            if (!IsNewFile) return;
            if (tabGroups.ActiveTabPage.Title != "文件编辑") return;
            frmfilenew.richTextBox1.Paste();
        }

        //全选
        private void mnufileSelectAll_Click(object sender, EventArgs e)
        {
            if (!IsNewFile) return;
            if (tabGroups.ActiveTabPage.Title != "文件编辑") return;
            frmfilenew.richTextBox1.SelectAll();
            
        }

        //删除
        private void mnufiletxtDel_Click(object sender, EventArgs e)
        {
            if (!IsNewFile) return;
            if (tabGroups.ActiveTabPage.Title != "文件编辑") return;
            // Assigning an empty string to SelectedText deletes the current selection; with
            // nothing selected the text is unchanged.
            frmfilenew.richTextBox1.SelectedText = "";
        }

        //批量查找
        private void mnufiletextSearch_Click(object sender, EventArgs e)
        {
            if (!IsNewFile) return;
            if (tabGroups.ActiveTabPage.Title != "文件编辑") return;

            // The find dialog is modal, and any result other than Cancel runs the search.
            // RichTextBox.Find(string) searches the whole text, selects the first match and
            // returns its index, or returns -1 without changing the selection. Only the first
            // occurrence is found.
            FrmFind fnd = new FrmFind();
            fnd.ShowDialog();
            if (fnd.DialogResult == DialogResult.Cancel) return;
            frmfilenew.richTextBox1.Find(fnd.textBox1.Text);
        }
        #endregion

        //-----------------------------------------------以下为老版本------------------------------
        #region  文件操作
        //加注释
        private void rmfileremark_Click(object sender, EventArgs e)
        {
            // Remarks are allowed only from the "全部" and "查找文档" tabs; any other tab ends the
            // click.
            string tabs = tabGroups.ActiveTabPage.Title.ToString();
            ListView lv = null;
            switch (tabs)
            {
                case "全部":
                    lv = lvallfile;
                    break;
                case "查找文档":
                    lv = lvFindFile;
                    break;
                default:
                    return;
            }
            file_remark(lv);
        }
        public void file_remark(ListView lv)
        {
            // Only the first selected item is annotated, and its Tag must convert to the record
            // id.
            if (lv.SelectedItems == null)
                return;
            if (lv.SelectedItems.Count == 0) return;
            frm_remarks frmremark = new frm_remarks();
            frmremark.cnnInfo = cnnInfo;
            frmremark.CurrentUserInfo = CurrentUserInfo;
            frmremark.id = Convert.ToInt32(lv.SelectedItems[0].Tag);
            frmremark.addname = lv.SelectedItems[0].Text;
            frmremark.ShowDialog();
            // The new remark becomes the item's tooltip, so it shows without reloading the list.
            if (frmremark.DialogResult == DialogResult.OK)
            {
                lv.SelectedItems[0].ToolTipText = frmremark.remark;
            }
        }
        //编辑文件操作
        private void rmfileEdit_Click(object sender, EventArgs e)
        {
            // Maps the active tab title to its list. "锁定文件" and "计划任务" return just like unknown
            // titles, so those tabs cannot open a file for editing.
            string tabs = tabGroups.ActiveTabPage.Title.ToString();
            ListView lv = null;
            switch (tabs)
            {
                case "全部":
                    lv = lvallfile;
                    break;
                case "临时文件":
                    lv = lvtempfile;
                    break;
                case "锁定文件":
                    return;
                case "计划任务":
                    return;
                case "近期访问":
                    lv = lvnearfile;
                    break;
                case "回收站":
                    lv = lvrecoverfile;
                    break;
                case "导入文件":
                    lv = lvImportfile;
                    break;
                case "查找文档":
                    lv = lvFindFile;
                    break;
                default:
                    return;
            }
            this.file_Edit(lv, tabs);
        }
        public void file_Edit(ListView lv, string tab)
        {
            if (lv.SelectedItems == null)
                return;
            if (lv.SelectedItems.Count == 0) return;
            // Titles containing 不同, 相同 or 相似 skip the lock check and leave editfileID as it was.
            // Every other title reads the record by the Tag id.
            if (!tab.Contains("不同") && !tab.Contains("相同") && !tab.Contains("相似"))
            {
                SOLRIFEN_FileList filemodel = SolrifenOpts.getFileInfo(cnnInfo, int.Parse(lv.SelectedItems[0].Tag.ToString()));
                if (filemodel != null)
                {
                    // A record with islock 1 is refused with a warning before any path is built.
                    if (filemodel.islock == 1)
                    {
                        MessageBox.Show("文件:" + filemodel.fileName + "已经锁定的,不能修改", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                // editfileID keeps the record id only for the "全部" tab; from any other tab it is
                // 0.
                if (tab == "全部")
                {
                    editfileID = int.Parse(lv.SelectedItems[0].Tag.ToString());
                }
                else
                {
                    editfileID = 0;
                }
            }
            // The full path joins the folder in subitem 7 with the item text, dropping CRLF pairs
            // that the multi-line rename box can leave in the name. A missing file stops here with
            // a warning.
            string strfile=Path.Combine(lv.SelectedItems[0].SubItems[7].Text,lv.SelectedItems[0].Text.Replace("\r\n",""));
            if (!File.Exists(strfile))
            {
                MessageBox.Show("查找不到选择的文件", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
                editfile(strfile);
        }
        //导出目录下文件
        private void rmfOut_Click(object sender, EventArgs e)
        {
            // Export works from the folder tree, independent of the active tab.
            this.Directory_Export(tcFolder);
        }
        public void Directory_Export(TreeControl tcFolder)
        {
            // At least one selected tree node is needed; otherwise the user is warned and the tree
            // gets focus.
            if (!(tcFolder.SelectedNodes.Count > 0))
            {
                MessageBox.Show("请选择要导出的目录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tcFolder.Focus();
                return;
            }
            else
            {
                this.FolderExport(this.tcFolder, cnnInfo);
            }
        }
        //导出zip包
        private void rmfZipOut_Click(object sender, EventArgs e)
        {
            this.Directory_ZIPExport(tcFolder);
        }

        public void Directory_ZIPExport(TreeControl tcFolder)
        {
            // Same selection check as Directory_Export, followed by the ZIP export.
            if (!(tcFolder.SelectedNodes.Count > 0))
            {
                MessageBox.Show("请选择要导出的目录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tcFolder.Focus();
                return;
            }
            else
            {
                this.FolderZipExport();
            }
        }

        //大小改变
        private void frm_Main_Resize(object sender, EventArgs e)
        {
            // While the system is closing, resizing is left alone.
            if (!GlobalParams.isCloseSystem)
            {
                // The window is held at no less than 1039 by 605. A drag to 900 wide, for example,
                // snaps back to 1039.
                if (this.Width < 1039)
                {
                    this.Width = 1039;
                }
                if (this.Height < 605)
                {
                    this.Height = 605;
                }
                // The progress label is kept near the bottom-right corner, 20 pixels above the
                // bottom edge and 35 left of the right edge, both offsets counted from the label's
                // own size.
                this.lblProess.Top = this.Height - this.lblProess.Height - 20;
                this.lblProess.Left = this.Width - this.lblProess.Width-35;
            }
        }

        //预览控件切换
        private void chkautopreview_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking auto-preview collapses the preview panel and hides both option groups.
            // Ticking it shows them again and resets the choices to horizontal and text.
            splitContainer2.Panel2Collapsed = !chkautopreview.Checked;
            if (!chkautopreview.Checked)
            {
                groupBox1.Visible = false;
                groupBox2.Visible = false;
            }
            else
            {
                groupBox1.Visible = true;
                groupBox2.Visible = true;
                radio_Horiz.Checked = true;
                radio_Text.Checked = true;  
               
            }
        }

        //显示精简版界面
        private void btnVersion_Click(object sender, EventArgs e)
        {
            // The simplified form is built once and kept in frmSimplify, with a back-reference to
            // this form; later clicks only show it again.
            if (frmSimplify == null)
            {
                frmSimplify = new frm_MainSimplify();
                frmSimplify.frmMain = this;
                frmSimplify.cnnInfo = cnnInfo;
                frmSimplify.CurrentUserInfo = CurrentUserInfo;
            }
            // The main form and the link form are hidden, not closed, while the simplified view is
            // shown.
            this.Hide();
            F_FileLink.Hide();
            frmSimplify.Show();
        }

        //导出文件//加取消功能
        private void rmfileOut_Click(object sender, EventArgs e)
        {
            string tabs = tabGroups.ActiveTabPage.Title.ToString();
            ListView lv = null;

            // The similar, same, plan and search tabs all share lvFindFile; titles without a list
            // end the click.
            switch (tabs)
            {
                case "全部":
                    lv = lvallfile;
                    break;
                case "临时文件":
                    lv = lvtempfile;
                    break;
                case "锁定文件":
                    lv = lvlockfile;
                    break;
                case "回收站":
                    lv = lvrecoverfile;
                    break;
                case "近期访问":
                    lv = lvnearfile;
                    break;
                case "相似":
                case "相同":
                case "计划":
                case "查找文档":
                    lv = lvFindFile;
                    break;
                default:
                    return;
            }
            file_out(lv);
        }
        public void file_out(ListView lv)
        {
            if (lv.SelectedItems == null)
                return;
            // With no selection, the user is asked to pick files. Otherwise a folder dialog
            // follows, and cancelling it or getting an empty path ends the export.
            if (!(lv.SelectedItems.Count > 0))
            {
                MessageBox.Show("请选择要导出的文件", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else
            {
                FolderBrowserDialog aa = new FolderBrowserDialog();
                DialogResult ddd = aa.ShowDialog();

                if (ddd == DialogResult.OK)
                {
                    if (aa.SelectedPath.ToString() == "")
                    {
                        MessageBox.Show("请选择目标目录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                else
                {
                    return;
                }
                string str = aa.SelectedPath;
                DirectoryInfo dirInfo = new DirectoryInfo(str);
                // The chosen folder is created if it no longer exists.
                if (!dirInfo.Exists)
                {
                    Directory.CreateDirectory(str);
                }
                string sourcePath ="";
                try
                {

                    for (int i = 0; i < lv.SelectedItems.Count; i++)
                    {
                        // In the "临时文件" tab, subitem 7 already holds the full source path. In the
                        // other tabs it holds only the folder, so the item text is appended.
                        if (tabGroups.ActiveTabPage.Title.ToString() == "临时文件")
                        {
                            sourcePath = lv.SelectedItems[i].SubItems[7].Text;
                        }
                        else
                        {
                            sourcePath=Path.Combine(lv.SelectedItems[i].SubItems[7].Text,lv.SelectedItems[i].Text);
                        }
                        string destPath=Path.Combine(str,lv.SelectedItems[i].Text);
                        // A missing source stops the whole loop at that item: files already copied
                        // stay, and the success prompt is not shown.
                        if (!File.Exists(sourcePath))
                        {
                            MessageBox.Show(lv.SelectedItems[i].Text + "不存在!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // An existing target is overwritten only after a Yes; No skips that file
                        // and continues with the next.
                        if (File.Exists(destPath))
                        {
                            if (MessageBox.Show(lv.SelectedItems[i].Text + "已经存在,是否覆盖?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) continue;
                            File.Copy(sourcePath, destPath, true);
                        }
                        else
                        {
                            File.Copy(sourcePath, destPath, true);
                        }
                    }
                    // After the loop, the user may open the target folder in Explorer.
                    if (MessageBox.Show("导出成功,是否打开导出的文件夹", "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        string strPath = str;
                        Process.Start("explorer.exe", strPath);
                    }
                }
                catch (Exception er)
                {
                    // Any I/O error ends the loop and is shown as a warning.
                    MessageBox.Show(er.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
        #endregion


        #region 查找文档
        //按名称查找
        public void mnuFindbyName_Click(object sender, EventArgs e)
        {
            // Name search passes the dialog text, untrimmed, to the file query with mode 2 and
            // shows the records returned.
            frm_findBytext frmfind = new frm_findBytext();
            frmfind.Text = "按文档名称查找";
            frmfind.label1.Text = "文档名称";
            frmfind.ShowDialog();
            if (frmfind.DialogResult != DialogResult.OK) return;
            string strContext = frmfind.textBox1.Text;

            List<SOLRIFEN_FileList> filelist = SolrifenOpts.solrifen_fileFind(cnnInfo, strContext, 2);

            findfile(filelist);
        }
        //按文本内容查找
        public void mnuFindbyText_Click(object sender, EventArgs e)
        {
            // The whole search sits in a try whose catch is empty, so any exception ends it
            // without a message and without showing results.
            try
            {
                frm_findBytext frmfind = new frm_findBytext();
                frmfind.Text = "按文档内容查找";
                frmfind.label1.Text = "文档内容";
                frmfind.ShowDialog();
                if (frmfind.DialogResult != DialogResult.OK) return;
                // Content search first fetches every record of the four text-like types, using
                // mode 4 and a condition fragment. It then keeps only files on disk that contain
                // the trimmed text.
                string strContext = frmfind.textBox1.Text.Trim();
                string wherestr = " (FileType='txt' or FileType='rtf' or FileType='doc' or FileType='docx')";
                List<SOLRIFEN_FileList> filelist = SolrifenOpts.solrifen_fileFind(cnnInfo, wherestr, 4);
                string filepath = "";
                int folderid = 0;
                // Items are removed during the loop, so each RemoveAt is paired with i-- to
                // revisit the index the next item moved into. With three items where the first is
                // dropped, i goes 0, -1, then 0 again for the former second item.
                for (int i = 0; i < filelist.Count; i++)
                {
                    // The folder path is looked up only when folderID changes between consecutive
                    // records, so runs of files from one folder reuse it. Since folderid starts at
                    // 0, leading records with folderID 0 keep the empty path.
                    if (folderid != filelist[i].folderID)
                    {
                        folderid = filelist[i].folderID;
                        filepath = SOLRIFEN.GeneralUtility.SOLRIFENFunction.GetFolderPath(cnnInfo, filelist[i].folderID, "");
                    }
                    string strFile = Path.Combine(filepath, filelist[i].fileName);
                    if (!File.Exists(strFile))
                    {
                        filelist.RemoveAt(i);
                        i--;
                        continue;
                    }
                    FileInfo fileinfo = new FileInfo(strFile);
                    // Within the switch, continue moves to the next list index and keeps the
                    // record. .txt files are searched directly, Word and RTF files go through
                    // Doc2Text, and any other extension is dropped.
                    switch (fileinfo.Extension.ToLower())
                    {
                        case ".txt":
                            if (SOLRIFENFunction.FileContextFind(fileinfo.FullName.ToString(), strContext))
                            {
                                continue;
                            }
                            else
                            {
                                filelist.RemoveAt(i);
                                i--;
                            }
                            break;
                        case ".doc":
                        case ".docx":
                        case ".rtf":
                            if (this.Doc2Text(fileinfo.FullName.ToString(), strContext))
                            {
                                continue;
                            }
                            else
                            {
                                filelist.RemoveAt(i);
                                i--;
                            }
                            break;
                        default:
                            filelist.RemoveAt(i);
                            i--;
                            break;
                    }
                }
                findfile(filelist);
            }
            catch { }
        }
        /// <summary>
        /// Opens the file read-only in a new Word instance through Office interop, reads the whole
        /// content text, closes the document and quits Word. It then reports whether the text
        /// contains findtext as an exact, case-sensitive substring. Any exception, such as Word
        /// failing to open the file, yields false, so mnuFindbyText_Click drops that file.
        /// </summary>
        public bool Doc2Text(string docFileName, string findtext)
        {
            try
            {
                bool exfile = false;
                object nullobj = "123";
                Microsoft.Office.Interop.Word.ApplicationClass wordApp = new Microsoft.Office.Interop.Word.ApplicationClass();
                object objDocument = docFileName;
                object missing = Type.Missing;
                object readOnly = true;
                Microsoft.Office.Interop.Word.Document doc = wordApp.Documents.Open(ref objDocument,
                   ref missing, ref readOnly, ref missing, ref nullobj, ref nullobj, ref missing,
                   ref nullobj, ref nullobj, ref missing, ref missing, ref missing,
                   ref missing, ref missing, ref missing, ref missing);
                string strDoc = doc.Content.Text;
                // The document is closed and Word quits before the comparison, so each call starts
                // and ends its own Word process.
                doc.Close(ref missing, ref missing, ref missing);
                wordApp.Quit(ref missing, ref missing, ref missing);
                if (strDoc.IndexOf(findtext) == -1)
                { exfile = false; }
                else
                { exfile = true; }
                return exfile;
            }
            catch
            { return false; }
        }
        //按文件类型查找
        public void mnuFindbyType_Click(object sender, EventArgs e)
        {
            // Type search uses the file type picked in the dialog, with mode 1.
            frm_FindByType frmfind = new frm_FindByType();
            frmfind.cnnInfo = cnnInfo;
            frmfind.CurrentUserInfo = CurrentUserInfo;
            frmfind.ShowDialog();
            if (frmfind.DialogResult != DialogResult.OK) return;
            string strContext = frmfind.filetype;

            List<SOLRIFEN_FileList> filelist = SolrifenOpts.solrifen_fileFind(cnnInfo, strContext, 1);
            findfile(filelist);
        }
        //按文档属性查找
        public void mnuFindbyPorperty_Click(object sender, EventArgs e)
        {
            frm_FindByPorperty frmfind = new frm_FindByPorperty();
            frmfind.ShowDialog();
            if (frmfind.DialogResult != DialogResult.OK) return;

            // Time options become a FileLastDate range. Option 0 uses the widest fixed bounds,
            // options 1 to 3 start a week, month or year before now with the same far upper bound,
            // and option 4 takes both pickers. Any other index leaves both ends at DateTime's
            // default value.
            DateTime timefrom = new DateTime();
            DateTime timeto = new DateTime();
            switch (frmfind.cmbtime.SelectedIndex)
            { 
                case 0://不限时间
                    timefrom = Convert.ToDateTime("1900-01-01");
                    timeto = Convert.ToDateTime("3000-01-01");
                    break;
                case 1://一周内
                    timefrom = DateTime.Now.AddDays(-7);
                    timeto = Convert.ToDateTime("3000-01-01");
                    break;
                case 2://一个月内
                    timefrom = DateTime.Now.AddMonths(-1);
                    timeto = Convert.ToDateTime("3000-01-01");
                    break;
                case 3://一年内
                    timefrom = DateTime.Now.AddYears(-1);
                    timeto = Convert.ToDateTime("3000-01-01");
                    break;
                case 4://自定义
                    timefrom = frmfind.dtpTimeFrom.Value;
                    timeto = frmfind.dtpTimeTo.Value;
                    break;
            }
            // Size limits are in bytes, with 0 meaning no limit: 102400 is 100 × 1024 and
            // 104857600 is 100 × 1024 × 1024. The custom option sets the minimum when the unit box
            // index is 0 and the maximum otherwise, taking the number as entered.
            int minsize = 0;
            int maxsize = 0;
            switch (frmfind.cmbFileSize.SelectedIndex)
            {
                case 0: //不限大小
                    break;
                case 1: //小于100K
                    maxsize = 102400;
                    break;
                case 2: //小于100M
                    maxsize = 104857600;
                    break;
                case 3: //大于100M
                    minsize = 104857600;
                    break;
                case 4://自定义
                    if (frmfind.cmbSizetype.SelectedIndex == 0)
                    {
                        minsize = (int)frmfind.nudValue.Value;
                    }
                    else
                    {
                        maxsize = (int)frmfind.nudValue.Value;
                    }
                    break;
            }
            // The filter is a condition string with dates wrapped in #, the Access-style date
            // literal, formatted by DateTime.ToString under the current culture. A size bound is
            // appended only when it is above 0, so choosing no limit adds no size clause.
            string strContext =" FileLastDate>=#" + timefrom.ToString() + "# and FileLastDate<=#" + timeto.ToString() + "# ";
            if (minsize>0)
            { strContext += " and FileSize>=" + minsize.ToString(); }
            if (maxsize>0)
            {
                strContext += " and FileSize<=" + maxsize.ToString();
            }
            // Mode 3 passes the assembled condition to the query.
            List<SOLRIFEN_FileList> filelist = SolrifenOpts.solrifen_fileFind(cnnInfo, strContext, 3);
            findfile(filelist);
        }
        //查找的文件放入列表并显示(优化查询)(加取消功能)
        private void findfile(List<SOLRIFEN_FileList> filelist)
        {
            try
            {
                // Only the active leaf is searched for an existing "查找文档" tab; if one is found, it
                // is selected and its list emptied for the new results.
                bool IsExitem = false;
                foreach (TabPage tbp in tabGroups.ActiveLeaf.TabPages)
                {
                    if (tbp.Title == "查找文档")
                    {
                        tbp.Selected = true;
                        IsExitem = true;
                        lvFindFile.Items.Clear();
                        break;
                    }
                }
                // Otherwise a new list is built with eight columns in the same order as the str
                // array below: name, size, type, lock state, modified, accessed, created, and
                // folder path at index 7.
                if (!IsExitem)
                {
                    lvFindFile = new ListView();
                    System.Windows.Forms.ColumnHeader ch1;
                    System.Windows.Forms.ColumnHeader ch2;
                    System.Windows.Forms.ColumnHeader ch3;
                    System.Windows.Forms.ColumnHeader ch4;
                    System.Windows.Forms.ColumnHeader ch5;
                    System.Windows.Forms.ColumnHeader ch6;


                    System.Windows.Forms.ColumnHeader ch8;
                    System.Windows.Forms.ColumnHeader ch9;


                    ch1 = new System.Windows.Forms.ColumnHeader();
                    ch2 = new System.Windows.Forms.ColumnHeader();
                    ch3 = new System.Windows.Forms.ColumnHeader();
                    ch4 = new System.Windows.Forms.ColumnHeader();
                    ch5 = new System.Windows.Forms.ColumnHeader();
                    ch6 = new System.Windows.Forms.ColumnHeader();

                    ch8 = new System.Windows.Forms.ColumnHeader();
                    ch9 = new System.Windows.Forms.ColumnHeader();

                    ch1.Width = 80;
                    ch1.Text = "名称";

                    ch2.Width = 80;
                    ch2.Text = "大小";

                    ch3.Width = 80;
                    ch3.Text = "类型";

                    ch4.Width = 80;
                    ch4.Text = "锁定状态";

                    ch5.Width = 80;
                    ch5.Text = "修改日期";

                    ch6.Width = 80;
                    ch6.Text = "访问日期";

                    ch8.Width = 80;
                    ch8.Text = "创建日期";

                    ch9.Width = 300;
                    ch9.Text = "文件路径";

                    lvFindFile.Columns.Add(ch1);
                    lvFindFile.Columns.Add(ch2);
                    lvFindFile.Columns.Add(ch3);
                    lvFindFile.Columns.Add(ch4);
                    lvFindFile.Columns.Add(ch5);
                    lvFindFile.Columns.Add(ch6);
                    lvFindFile.Columns.Add(ch8);
                    lvFindFile.Columns.Add(ch9);

                    lvFindFile.View = System.Windows.Forms.View.Details;
                    lvFindFile.FullRowSelect = true;
                    // A click previews the selected file, a double click runs the preview menu
                    // handler, and header clicks sort through the shared lvwColumnSorter. The file
                    // context menu is attached, so the other menu handlers can act on lvFindFile.
                    lvFindFile.Click += new EventHandler(previewFindfile);
                    lvFindFile.DoubleClick += new EventHandler(this.rmfilePreview_Click);
                    lvFindFile.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvw_ColumnClick);
                    lvFindFile.ListViewItemSorter = lvwColumnSorter;
                    lvFindFile.ContextMenuStrip = rmnuFile;
                    // The new list replaces the lvFindFile field and becomes the content of a new
                    // tab.
                    this.CreateNewTab(Common.TabType.other, false, "查找文档", lvFindFile); //加载自定义控件

                }
                // The same array is refilled for every record. new ListViewItem(string[]) builds
                // its own subitems from the strings, so reusing the array does not alter earlier
                // rows.
                string[] str = new string[8];

                // A null list leaves the tab empty.
                if (filelist != null)
                {
                    string filepath = "";
                    int folderid = 0;
                    foreach (SOLRIFEN_FileList file in filelist)
                    {
                        // As in the content search, the folder path is looked up only when
                        // folderID changes.
                        if (folderid != file.folderID)
                        {
                            filepath = SOLRIFEN.GeneralUtility.SOLRIFENFunction.GetFolderPath(cnnInfo, file.folderID, "");
                            folderid = file.folderID;
                        }
                        FileInfo fileinfo=new FileInfo(Path.Combine(filepath,file.fileName.ToString()));
                        str[0] = file.fileName.ToString();
                        str[1] = file.fileSize.ToString();
                        str[2] = file.fileType.ToString();
                        // Size and type come from the record; lock state shows 锁定 for islock 1 and
                        // 未锁定 otherwise.
                        str[3] = file.islock == 1 ? "锁定" : "未锁定";
                        // Dates come from the disk file when it exists. Otherwise the record's
                        // modifyDate fills the modified column and the accessed and created
                        // columns stay blank. Column 7 gets the folder path either way.
                        if (fileinfo.Exists)
                        {
                            str[4] = fileinfo.LastWriteTime.ToString();
                            str[5] = fileinfo.LastAccessTime.ToString()==null?"":fileinfo.LastAccessTime.ToString();
                            str[6] = fileinfo.CreationTime.ToString()==null?"":fileinfo.CreationTime.ToString();
                            str[7] = filepath;
                        }
                        else
                        {
                            str[4] = file.modifyDate.ToString();
                            str[5] = "";
                            str[6] = "";
                            str[7] = filepath;
                        }

                        ListViewItem lv = new ListViewItem(str);
                        // The Tag carries the record id that file_Edit, file_remark and tb_Leave
                        // convert back to an int.
                        lv.Tag = file.id;
                        lvFindFile.Items.Add(lv);
                    }

                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        //查找文档预览
        private  void previewFindfile(object sender, EventArgs e)
        {
            // The preview routine is told which list to use through its field name as a string.
            this.previewfile("lvFindFile");
        }
        //关联服务
        private void chkIsLink_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
               // The link form is created on first use and placed flush against the main window's
               // right edge with the tops aligned. The check box then shows or hides it.
               if (F_FileLink == null) F_FileLink = new frm_FileLink();
                F_FileLink.Location = new System.Drawing.Point(this.Left + this.Width, this.Top);
                F_FileLink.Visible = chkIsLink.Checked;
            }
            catch
            {
                // If anything above throws, a new link form replaces the old one and gets the same
                // placement and visibility.
                F_FileLink = new frm_FileLink();

                F_FileLink.Location = new System.Drawing.Point(this.Left + this.Width, this.Top);

                F_FileLink.Visible = chkIsLink.Checked;
            }
        }

        private void frm_Main_MouseCaptureChanged(object sender, EventArgs e)
        {
        }

        #endregion
        //移动文件夹
        private void rmfMove_Click(object sender, EventArgs e)
        {
          
        }
        //发送文件夹
        private void rmfSendMail_Click(object sender, EventArgs e)
        {
            // The selected tree node's Tag is the folder id; a folder missing on disk ends the
            // click without a message.
            string strdir = SOLRIFENFunction.GetFolderPath(cnnInfo, Convert.ToInt32(tcFolder.SelectedNode.Tag), "");
            if (!Directory.Exists(strdir)) return;
            folder_SendMail(strdir);
        }
        public void folder_SendMail(string sourcePath)
        {
            // The folder is zipped into TempFolder under the application directory, in a file
            // named after the current time down to the second.
            string tempPath = Application.StartupPath + "\\TempFolder";
            if (!System.IO.Directory.Exists(tempPath))
            {
                System.IO.Directory.CreateDirectory(tempPath);
            }
            string zipfile = tempPath + "\\" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip";
            SharpZipLibHelper.Compress(sourcePath, zipfile, true);
            // The mail window opens only if the archive was actually written, and it receives the
            // archive path.
            if (File.Exists(zipfile))
            {
                SOLRIFEN.MailProject.frm_MailClient mailfrm = new SOLRIFEN.MailProject.frm_MailClient(cnnInfo, true, zipfile);
                mailfrm.ShowDialog();
            }
        }
        //文件重命名
        private void rmfileRename_Click(object sender, EventArgs e)
        {
            // Renaming always works on the "全部" list, whatever tab is active. It hooks
            // lvw_SelectedIndexChanged, which tb_Leave unhooks after a successful rename.
            m_lvwRename = lvallfile;
            m_lvwRename.SelectedIndexChanged += new EventHandler(lvw_SelectedIndexChanged);
            init_fileRename(m_lvwRename);
        }
        public void init_fileRename(ListView lvw)
        {
            // A new multi-line text box is added to the list each time, even when nothing is
            // selected.
            m_tb = new System.Windows.Forms.TextBox();
            m_tb.Multiline = true;
            m_tb.Visible = false;
            lvw.Controls.Add(m_tb);
            if (!(lvw.SelectedItems.Count > 0)) return;
            System.Windows.Forms.ListViewItem.ListViewSubItem lvwsi = lvw.SelectedItems[0].SubItems[0];

            System.Drawing.Rectangle rect = lvwsi.Bounds;
            // The old name with CRLF removed, its folder from subitem 7 and the row index are kept
            // in fields for tb_Leave, which runs after the box loses focus.
            oldname = lvw.SelectedItems[0].Text.Replace("\r\n","");
            oldpath = lvw.SelectedItems[0].SubItems[7].Text;
            itemindex = lvw.SelectedItems[0].Index;

            // The box covers the first subitem's bounds and starts with its text. Leave performs
            // the rename, and the TextChanged and KeyDown handlers are hooked alongside it.
            m_tb.Bounds = rect;
            m_tb.BringToFront();
            m_tb.Text = lvwsi.Text;
            m_tb.Leave += new EventHandler(tb_Leave);
            m_tb.TextChanged += new EventHandler(m_tb_TextChanged);
            m_tb.KeyDown += new KeyEventHandler(m_tb_KeyDown);
            m_tb.Visible = true;
            m_tb.Tag = lvwsi;
            m_tb.Select();
        }
        private void tb_Leave(object sender, System.EventArgs e)
        {
            System.Windows.Forms.TextBox tb = (System.Windows.Forms.TextBox)sender;
            // A blank name or a cleared m_tbchange flag returns at once, and both of these early
            // returns leave the box visible.
            if (tb.Text.Trim() == "") return;
            if (!(m_tbchange)) return;
            string sourceFile=Path.Combine(oldpath,oldname);
            // If the original file vanished while the name was being edited, the row text is
            // restored and the box hidden.
            if (!File.Exists(sourceFile))
            {
                MessageBox.Show(oldname + "文件已经不存在", "提示");
                m_tbchange = false;
                m_lvwRename.Items[itemindex].Text = oldname;
                (sender as System.Windows.Forms.TextBox).Visible = false;
                return;
            }
                    
            // errortype records how far the rename got, so the catch undoes only completed steps.
            // At 1 the row text is put back; at 2 the file has already moved, so it is moved back
            // as well. For example, a failed database rename after a successful move leaves
            // errortype 2, and both are restored.
            int errortype = 0;
            string destFile = "";
            string filename = "";
            try
            {
                errortype = 1;
                filename = m_tb.Text.Replace("\r\n", "");
                destFile = Path.Combine(oldpath, filename);
                // An existing target name is rejected, and the old row text is restored.
                if (File.Exists(destFile))
                {
                    MessageBox.Show(filename + "文件已经存在,不能用此文件名", "提示");
                    m_tbchange = false;
                    m_lvwRename.Items[itemindex].Text = oldname;
                    (sender as System.Windows.Forms.TextBox).Visible = false;
                    return;
                }
                if (File.Exists(sourceFile))
                {
                    File.Move(sourceFile, destFile);
                }
                errortype = 2;
                m_lvwRename.SelectedIndexChanged -= new EventHandler(lvw_SelectedIndexChanged);
                
                // The record is renamed using the id of the currently selected row, not the row at
                // itemindex.
                SolrifenOpts.solrifen_fileRename(cnnInfo, Convert.ToInt32(m_lvwRename.SelectedItems[0].Tag), filename);
                // On success the change flag is cleared and the box is emptied and hidden.
                m_tbchange = false;
                tb.Text = "";
                (sender as System.Windows.Forms.TextBox).Visible = false;
            }
            catch (Exception er)
            {
                if (errortype >= 1)
                {
                    m_lvwRename.Items[itemindex].Text = oldname;
                }
                if (errortype >= 2)
                {
                    File.Move(destFile, sourceFile);
                }
                m_tbchange = false;
                MessageBox.Show(er.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
