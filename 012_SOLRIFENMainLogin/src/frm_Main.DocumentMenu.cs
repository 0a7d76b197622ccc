/*
 * Handles the main form's document menus. Each handler reads the active tab's title, maps it to
 * one of the form's ListViews and acts on that list's selected or checked rows. Rows share one
 * column layout: column 0 is the file name, column 3 the lock state and column 7 the folder (on
 * the temporary-file tab, the full path), so full paths are rebuilt with Path.Combine of column 7
 * and the name. On database-backed tabs, delete, restore and purge each call
 * SolrifenOpts.solrifen_filedelete with mode 1, 2 or 3; delete and restore move a row only when
 * that call returns 1. Folder import builds a fresh import list and scans folders recursively,
 * filtered by the extension list from SolrifenOpts.GetFileType, while listView_ItemChecked keeps
 * check marks in step across the import and comparison lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Microsoft.VisualBasic.FileIO;
using SOLRIFEN.Utility;
using SOLRIFEN.Entity;
using SOLRIFEN.Log;
using SOLRIFEN.FileDiff;
using SOLRIFEN.DBCommon;
using SOLRIFEN.GeneralUtility;
using System.Diagnostics;
using SOLRIFEN.Common.Resources;
using System.Text.RegularExpressions;
using SOLRIFEN.FileSeach;

namespace SOLRIFEN.MainLogin
{
    public partial class frm_Main : Form
    {
        #region 右键菜单响应
        /// <summary>
        /// Deletes the selected rows of the active tab. On the import and comparison tabs ("导入文件",
        /// "相同", "相似", "不同") it only sends the disk file to the Windows recycle bin and counts it
        /// in j. On the other listed tabs it also calls solrifen_filedelete with mode 1 and moves
        /// each successful row into lvrecoverfile, counting it in i. The temporary, locked and
        /// recycle-bin tabs and unknown titles return at once.
        /// </summary>
        private void rmfileDel_Click(object sender, EventArgs e)
        {
            string tabtitle = tabGroups.ActiveTabPage.Title.ToString();
            int j = 0;
            ListView controlListView = null;
            switch (tabtitle)
            {
                case "全部": 
                    controlListView = lvallfile; 
                    break;
                case "导入文件": 
                    controlListView = lvImportfile;
                    break;
                case "临时文件": 
                    return;
                case "锁定文件":
                    return;
                case "回收站": 
                    return;
                case "计划任务": 
                    controlListView = lvplanfile; 
                    break;
                case "近期访问":
                    controlListView = lvnearfile;
                    break;
                case "查找文档":
                    controlListView = lvFindFile;
                    break;
                case "相同":
                    controlListView = lvalikefile;
                    break;
                case "相似":
                    controlListView = lvlikefile;
                    break;
                case "不同":
                    controlListView = lvnotlikefile;
                    break;
                default :
                    return;
            }
            if (controlListView.SelectedItems == null)
            {
                return;
            }
            int i = 0;
            if (controlListView.SelectedItems == null)
            {
                MessageBox.Show("请选择要删除的文件", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The lock check runs before any file is touched, so one selected file whose record
            // (loaded by the row's Tag as its id) has islock == 1 cancels the whole batch. Rows
            // whose record is not found pass the check. Import and comparison tabs skip this
            // check.
            if (tabtitle != "导入文件" && tabtitle != "相同" && tabtitle != "相似" && tabtitle != "不同")
            {
                for (int m = 0; m < controlListView.SelectedItems.Count; m++)
                {
                    SOLRIFEN_FileList SOLRIFEN_File = SOLRIFEN.Utility.SolrifenOpts.getFileInfo(cnnInfo, int.Parse(controlListView.SelectedItems[m].Tag.ToString()));
                    if (SOLRIFEN_File != null)
                    {
                        if (SOLRIFEN_File.islock == 1)
                        {
                            MessageBox.Show("文件:" + SOLRIFEN_File.fileName + " 已经锁定的,不能删除", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            try{
                i = 0;
                List<string> delFiles = new List<string>();
                j=0;
                for (int k = 0; k < controlListView.SelectedItems.Count; k++)
                {
                    string delFile;
                    if (tabtitle == "导入文件"  || tabtitle == "相同" ||  tabtitle == "相似" || tabtitle== "不同")
                    {
                        // Column 7 holds the folder, so "D:\docs" and "a.txt" combine to
                        // "D:\docs\a.txt". If DeleteFile throws, for example on a missing file,
                        // the loop ends at the catch and files already recycled stay recycled.
                        delFile = System.IO.Path.Combine(controlListView.SelectedItems[k].SubItems[7].Text, controlListView.SelectedItems[k].Text);
                        FileSystem.DeleteFile(delFile, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin, UICancelOption.DoNothing);
                        j++;
                        // Full paths are collected so that matching rows can be removed afterwards
                        // from all four import and comparison lists.
                        delFiles.Add(delFile);
                    }
                    else
                    {
                        delFile = System.IO.Path.Combine(controlListView.SelectedItems[k].SubItems[7].Text, controlListView.SelectedItems[k].Text);
                        FileSystem.DeleteFile(delFile, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin, UICancelOption.DoNothing);
                        // The disk file is recycled before the database call. Only a return of 1
                        // moves the row and counts it, so any other result leaves the row in place
                        // although its file was already recycled.
                        int  res =SolrifenOpts.solrifen_filedelete(cnnInfo, Convert.ToInt32(controlListView.SelectedItems[k].Tag), 1);	
                        if (res == 1)
                        {
                            // The new row copies all eight columns, the Tag and the icon key, so
                            // the recycle-bin list can later restore or purge it by the same id.
                            String[] rows ={controlListView.SelectedItems[k].SubItems[0].Text.ToString(), controlListView.SelectedItems[k].SubItems[1].Text.ToString(), controlListView.SelectedItems[k].SubItems[2].Text.ToString(),
                                    controlListView.SelectedItems[k].SubItems[3].Text.ToString(), controlListView.SelectedItems[k].SubItems[4].Text.ToString(),controlListView.SelectedItems[k].SubItems[5].Text.ToString(),controlListView.SelectedItems[k].SubItems[6].Text.ToString(),controlListView.SelectedItems[k].SubItems[7].Text.ToString()                               
                                };
                            ListViewItem lvis = new ListViewItem(rows);
                            lvis.Tag = controlListView.SelectedItems[k].Tag;
                            lvis.ImageKey = controlListView.SelectedItems[k].ImageKey;
                            lvrecoverfile.Items.Add(lvis);
                            // Removing the row also drops it from SelectedItems, which shifts the
                            // next selected row down to index k. k-- stops the loop from skipping
                            // it: with three selected rows that all succeed, k is 0 on every pass.
                            controlListView.SelectedItems[k].Remove();
                            i++;
                            k--;
                        }
                    }

                }
                // A file recycled from one import or comparison tab may also be listed in the
                // other three. Each list drops its first row whose rebuilt path equals the deleted
                // path, compared case-insensitively.
                if (j > 0)
                {
                    foreach (string strDel in delFiles)
                    {
                        string listDel = "" ;
                        for(int k=0;k < lvImportfile.Items.Count;k++)
                        {
                            listDel = System.IO.Path.Combine(lvImportfile.Items[k].SubItems[7].Text , lvImportfile.Items[k].Text);
                            if (strDel.ToLower() == listDel.ToLower())
                            {
                                lvImportfile.Items[k].Remove();
                                break;
                            }
                        }
                        for (int k = 0; k < lvalikefile.Items.Count; k++)
                        {
                            listDel = System.IO.Path.Combine(lvalikefile.Items[k].SubItems[7].Text, lvalikefile.Items[k].Text);
                            if (strDel.ToLower() == listDel.ToLower())
                            {
                                lvalikefile.Items[k].Remove();
                                break;
                            }
                        }
                        for (int k = 0; k < lvlikefile.Items.Count; k++)
                        {
                            listDel = System.IO.Path.Combine(lvlikefile.Items[k].SubItems[7].Text, lvlikefile.Items[k].Text);
                            if (strDel.ToLower() == listDel.ToLower())
                            {
                                lvlikefile.Items[k].Remove();
                                break;
                            }
                        }
                        for (int k = 0; k < lvnotlikefile.Items.Count; k++)
                        {
                            listDel = System.IO.Path.Combine(lvnotlikefile.Items[k].SubItems[7].Text, lvnotlikefile.Items[k].Text);
                            if (strDel.ToLower() == listDel.ToLower())
                            {
                                lvnotlikefile.Items[k].Remove();
                                break;
                            }
                        }
                    }
                }
                // For a given tab only one counter can be non-zero: i on database-backed tabs, j
                // on import and comparison tabs. When i > 0 the method reports and returns before
                // the list is refreshed. A database-backed tab where no row succeeded has j == 0
                // and gets the "nothing deleted" warning.
                if (i > 0)
                {
                    MessageBox.Show("共删除文件:" + i + "个", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    SOLRIFEN.Log.WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "删除文件", "文件管理", "删除:" + i + "个 文件成功", MessageLevel.info);
                    return;
                }
                controlListView.Refresh();
                if (j == 0)
                {
                    MessageBox.Show("没有删除任何文件!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                MessageBox.Show("共删除文件:" + j + "个", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                SOLRIFEN.Log.WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "删除文件", "文件管理", "删除:" + j + "个 文件成功", MessageLevel.info);
            }
            catch (Exception eX)
            {
                MessageBox.Show(eX.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Restores the selected rows of the recycle-bin tab. Each row goes to solrifen_filedelete
        /// with mode 2; on a return of 1 it is copied with its Tag and icon key into lvallfile and
        /// removed here. The disk file is not touched by this method.
        /// </summary>
        private void rmfileRestore_Click(object sender, EventArgs e)
        {
            string tabtitle = tabGroups.ActiveTabPage.Title.ToString();
            ListView controlListView=null;
            switch (tabtitle)
            {
                case "回收站" : 
                    controlListView = lvrecoverfile; 
                    break;
                default :
                    return;
            }
            if (controlListView.SelectedItems == null)
            {                
                return;
            }
            int i = 0;
            if (controlListView.SelectedItems == null)
            {
                MessageBox.Show("请选择要还原的文件!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                 i = 0;
                for (int j = 0; j < controlListView.SelectedItems.Count; j++)
                {
                    int res = SolrifenOpts.solrifen_filedelete(cnnInfo, Convert.ToInt32(controlListView.SelectedItems[j].Tag), 2);
                    if (res == 1)
                    {
                        String[] rows ={controlListView.SelectedItems[j].SubItems[0].Text.ToString(),
                                       controlListView.SelectedItems[j].SubItems[1].Text.ToString(),
                                       controlListView.SelectedItems[j].SubItems[2].Text.ToString(),
                                       controlListView.SelectedItems[j].SubItems[3].Text.ToString(), 
                                       controlListView.SelectedItems[j].SubItems[4].Text.ToString(),
                                       controlListView.SelectedItems[j].SubItems[5].Text.ToString(),
                                       controlListView.SelectedItems[j].SubItems[6].Text.ToString(),
                                       controlListView.SelectedItems[j].SubItems[7].Text.ToString() };
                        ListViewItem lvis = new ListViewItem(rows);
                        lvis.Tag = controlListView.SelectedItems[j].Tag;
                        lvis.ImageKey = controlListView.SelectedItems[j].ImageKey;
                        lvallfile.Items.Add(lvis);
                        controlListView.SelectedItems[j].Remove();
                        // The removed row leaves SelectedItems, so j-- makes the next pass read
                        // the row that moved into index j.
                        j--;
                        i++;
                    }
                }
                if (i == 0)
                {
                    MessageBox.Show("没有还原任何文件!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                MessageBox.Show("共还原文件:" + i + "个", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                SOLRIFEN.Log.WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "还原文件", "文件管理", "还原:" + i + "个 文件成功", MessageLevel.info);
            }
            catch (Exception eX)
            {
                MessageBox.Show(eX.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Purging is offered only on the recycle-bin tab; every other title returns without
        /// action.
        /// </summary>
        private void rmfileRealDel_Click(object sender, EventArgs e)
        {
            string tabtitle = tabGroups.ActiveTabPage.Title.ToString();
            ListView controlListView=null;
            switch(tabtitle)
            {
                case "回收站" : 
                    controlListView = lvrecoverfile; 
                    break;
                default :
                    return;
            }            
            file_RealDel(controlListView);
        }
        /// <summary>
        /// 从回收站删除
        /// </summary>
        /// <param name="lv"></param>
        public void file_RealDel(ListView lv)
        {
            if (lv.SelectedItems == null)
            {
                MessageBox.Show("没有要删除的文件!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int j = 0;
            string delFile = "";
            j = 0;
            // A row must be both selected and checked to be purged. This first loop stops at the
            // first such row, so the confirmation appears only when there is something to purge.
            for (int i = 0; i < lv.SelectedItems.Count; i++)
            {
                if (lv.SelectedItems[i].Checked == true)
                {
                    j++;
                    break;
                }
            }
            if (j == 0)
            {
                MessageBox.Show("没有要删除的文件!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Answering No returns before any database or disk change is made.
            if (MessageBox.Show("确定要删除选中的文件吗?(删除后不可还原)", "删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            try
            {
                j = 0;
                for (int i = 0; i < lv.SelectedItems.Count; i++)
                {
                    if (lv.SelectedItems[i].Checked == true)
                    {
                        // Unlike delete and restore, the row is removed and counted without
                        // looking at the result of solrifen_filedelete. The disk file named in
                        // column 1 is deleted directly with File.Delete, bypassing the Windows
                        // recycle bin, and only if it exists.
                        SolrifenOpts.solrifen_filedelete(cnnInfo, Convert.ToInt32(lv.SelectedItems[i].Tag), 3);
                        delFile = lv.SelectedItems[i].SubItems[1].Text;
                        if (File.Exists(delFile))
                        {
                            File.Delete(delFile);
                        }
                        lv.SelectedItems[i].Remove();
                        // Removing the row drops it from SelectedItems, so i-- rereads the same
                        // index. Rows that are selected but unchecked stay in place and are
                        // stepped over.
                        i--;
                        j++;
                    }
                }
                if (j == 0)
                {
                    MessageBox.Show("没有删除任何文件!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                MessageBox.Show("共删除文件:" + j + "个", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                SOLRIFEN.Log.WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "从回收站删除文件", "文件管理", "从回收站删除" + j + "个 文件成功", MessageLevel.info);
            }
            catch (Exception eX)
            {
                MessageBox.Show(eX.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion
        #region TreeView相关
        /// <summary>
        /// Reloads the file list for the selected tree node. The node's Tag goes through
        /// Convert.ToInt16, so a value above 32767 throws. The second argument is 99 when
        /// m_IsShowChildFils is set and 88 otherwise.
        /// </summary>
        private void tcFolder_AfterSelectionChanged(object sender, EventArgs e)
        {            
            if (m_IsShowChildFils)
                ShowAllFile(Convert.ToInt16(tcFolder.SelectedNode.Tag), 99);
            else
                ShowAllFile(Convert.ToInt16(tcFolder.SelectedNode.Tag), 88);           
        }

        /// <summary>
        /// Does the same as tcFolder_AfterSelectionChanged for the TreeControl's AfterSelect event,
        /// so both events show the same list.
        /// </summary>
        private void tcFolder_AfterSelect(Crownwood.DotNetMagic.Controls.TreeControl tc, Crownwood.DotNetMagic.Controls.NodeEventArgs e)
        {
            if (m_IsShowChildFils)
                ShowAllFile(Convert.ToInt16(tcFolder.SelectedNode.Tag), 99);
            else
                ShowAllFile(Convert.ToInt16(tcFolder.SelectedNode.Tag), 88);     
        }
        #endregion
        #region Menu-Button响应
        /// <summary>
        /// Preview is offered on the eight tabs listed here; the comparison tabs and unknown titles
        /// return.
        /// </summary>
        private void rmfilePreview_Click(object sender, EventArgs e)
        {
            string tabtitle = tabGroups.ActiveTabPage.Title.ToString();
            ListView controlListView=null;
            switch(tabtitle)
            {
                case "全部" :
                    controlListView = lvallfile; 
                    break;
                case "临时文件": 
                    controlListView = lvtempfile; 
                    break;
                case "锁定文件" :
                    controlListView = lvlockfile; 
                    break;
                case "计划任务" : 
                    controlListView = lvplanfile; 
                    break;
                case "近期访问":   
                    controlListView = lvnearfile;
                    break;
                case "回收站":
                    controlListView = lvrecoverfile;
                    break;
                case "导入文件":
                    controlListView = lvImportfile;
                    break;
                case "查找文档":
                    controlListView = lvFindFile;
                    break;
                default :
                    return;
            }
            file_Preview(controlListView);
        }

        public void file_Preview(ListView lv)
        {
            ListView.SelectedIndexCollection lic = lv.SelectedIndices;
            if (lic.Count <= 0)
            {
                MessageBox.Show("请选择查预览的文件!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string fileName = "";
            bool IsClock = false;
            // Only the first selected index is used, because the loop breaks after one pass. On
            // the temporary-file tab column 7 already holds the full path; on other tabs it is the
            // folder and is combined with the name. A column 3 text of "锁定" sets IsClock for the
            // preview dialog.
            foreach (int i in lic)
            {
                if (tabGroups.ActiveTabPage.Title.ToString() == "临时文件")
                {
                    fileName = lv.Items[i].SubItems[7].Text;
                }
                else
                {
                    fileName = System.IO.Path.Combine(lv.Items[i].SubItems[7].Text, lv.Items[i].Text);
                }
                if (lv.Items[i].SubItems[3].Text == "锁定")
                {
                    IsClock = true;
                }
                break;
            }
            // Existence is checked on disk, so a row whose file was moved or deleted outside the
            // program gets a warning and no dialog.
            if (!File.Exists(fileName))
            {
                MessageBox.Show("查找不到选择的文件!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            frm_FilePreview filePre = new frm_FilePreview();
            filePre.fileName = fileName;
            filePre.IsClock = IsClock;
            filePre.ShowDialog();            
        }

        /// <summary>
        /// Recursively adds files under strpath to lvImportfile. Subfolders are walked first,
        /// skipping recycle-bin folders and "System Volume Information"; then this folder's files
        /// are filtered by extension. The allowed extensions come from GetFileType as a
        /// ";"-separated list and are fetched again on every recursive call. filecount counts every
        /// file seen, matching or not, so it can exceed the list's row count.
        /// </summary>
        private void showfolderfile(object strpath)
        {
            try
            {
                bool IsExt = false;
                string strExt = SolrifenOpts.GetFileType(cnnInfo, "");
                string[] strExts = Regex.Split(strExt, ";", RegexOptions.IgnoreCase);
                DirectoryInfo di = new DirectoryInfo(strpath.ToString());
                DirectoryInfo[] dir = di.GetDirectories();
                foreach (DirectoryInfo d in dir)
                {
                    if (d.Name == "RECYCLER" || d.Name == "RECYCLED" || d.Name == "Recycled" || d.Name == "System Volume Information" || d.Name == "$RECYCLE.BIN")
                    {
                        continue;
                    }
                    showfolderfile(d.FullName);
                }
                FileInfo[] files = di.GetFiles();
                foreach (FileInfo fi in files)
                {
                    filecount++;
                    // Takes the text after the last dot. For "Report.DOCX", LastIndexOf gives 6,
                    // so Substring(7, 4) yields "DOCX", lowercased to "docx". A name with no dot
                    // gives -1, and the whole name is compared.
                    string strFileExt = fi.Name.Substring(fi.Name.LastIndexOf(".") + 1, fi.Name.Length - fi.Name.LastIndexOf(".") - 1);
                    string strFileExttyps = strFileExt.ToLower();
                    IsExt = false;
                    for (int i = 0; i < strExts.Length; i++)
                    {
                        if (strExts[i].ToLower() == strFileExttyps)
                        {
                            IsExt = true;
                        }
                    }
                    if (!IsExt)
                    {
                        continue;
                    }
                    // Rows follow the eight-column layout built in ImportFileByFolder. The size is
                    // whole kilobytes by integer division (1536 bytes shows "1"), the lock column
                    // is empty, column 7 is the folder, and Tag is 0 rather than a record id.
                    string[] rows = { fi.Name.ToString(), (fi.Length / 1024).ToString(), fi.Extension, "", fi.LastWriteTime.ToString(), fi.LastAccessTime.ToString(), fi.CreationTime.ToString(), fi.DirectoryName.ToString() };
                    ListViewItem lvis = new ListViewItem(rows);
                    lvis.Tag = 0;
                    lvImportfile.Items.Add(lvis);
                }
            }
            catch
            {
                // Any exception, such as a folder that cannot be read, silently abandons the rest
                // of this folder. Each recursive call has its own catch, so the parent goes on
                // with its next subfolder.
                return;
            }
        }
        /// <summary>
        /// Fills lvImportfile from importfilelist in the same column order. islock == 1 becomes
        /// "锁定", the access and creation date columns stay empty, column 7 takes fullFileName and
        /// Tag is 0.
        /// </summary>
        private void showfiletolv()
        {
            foreach (SOLRIFEN_FileList model in importfilelist)
            {
                String[] rows = { model.fileName.ToString(), model.fileSize.ToString(), model.fileType.ToString(), model.islock == 1 ? "锁定" : "未锁定", 
                                    model.modifyDate.ToString(), "", "", model.fullFileName.ToString() };
                ListViewItem lvis = new ListViewItem(rows);
                lvis.Tag = 0;
                lvImportfile.Items.Add(lvis);
            }
        }
        public void btwImport_Click(object sender, EventArgs e)
        {
            import_file();
        }

        /// <summary>
        /// Mirrors one row's check state into lvalikefile, lvlikefile, lvnotlikefile and
        /// lvImportfile. Rows are matched by name and column 7, both compared case-insensitively,
        /// and only the first match in each list is changed. While isNotItemChecked is set the
        /// handler does nothing, so other code can change check marks without this syncing.
        /// </summary>
        private void listView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (isNotItemChecked) return;

            ListView lv =(ListView) sender;
            if (lv == null) return;
            if (e.Item == null) return;
            string type = sender.ToString();
            bool ischeck = false;
            if (e.Item.Checked == true)
            {
                ischeck = true;
            }
            if (lvalikefile != null)
            {
                for (int i = 0; i < lvalikefile.Items.Count; i++)
                {
                    if (lvalikefile.Items[i].SubItems[7].Text.ToLower() == e.Item.SubItems[7].Text.ToLower() && lvalikefile.Items[i].Text.ToLower() == e.Item.Text.ToLower())
                    {
                        lvalikefile.Items[i].Checked = ischeck;
                        break;
                    }
                }
            }
            if (lvlikefile != null)
            {
                for (int i = 0; i < lvlikefile.Items.Count; i++)
                {
                    if (lvlikefile.Items[i].SubItems[7].Text.ToLower() == e.Item.SubItems[7].Text.ToLower() && lvlikefile.Items[i].Text.ToLower() == e.Item.Text.ToLower())
                    {
                        lvlikefile.Items[i].Checked = ischeck;
                        break;
                    }
                }
            } 
            if (lvnotlikefile != null)
            {
                for (int i = 0; i < lvnotlikefile.Items.Count; i++)
                {
                    if (lvnotlikefile.Items[i].SubItems[7].Text.ToLower() == e.Item.SubItems[7].Text.ToLower() && lvnotlikefile.Items[i].Text.ToLower() == e.Item.Text.ToLower())
                    {
                        lvnotlikefile.Items[i].Checked = ischeck;
                        break;
                    }
                }
            } 

            if (lvImportfile != null)
            {
                for (int i = 0; i < lvImportfile.Items.Count; i++)
                {
                    if (lvImportfile.Items[i].SubItems[7].Text.ToLower() == e.Item.SubItems[7].Text.ToLower() && lvImportfile.Items[i].Text.ToLower() == e.Item.Text.ToLower())
                    {
                        lvImportfile.Items[i].Checked = ischeck;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user pick folders in frm_folderSelect, which receives the allowed extension
        /// list. On OK, a new DoubleBufferListView replaces lvImportfile, so rows from an earlier
        /// import are not carried over. Its eight columns fix the indexes used elsewhere (3 for
        /// lock state, 7 for path), and it shares the rmnuFile context menu. A tab is then opened
        /// for it, and each chosen folder is scanned.
        /// </summary>
        private void ImportFileByFolder()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            filecount = 0;
            frm_folderSelect fys = new frm_folderSelect();
            string[] strExts = Regex.Split(SolrifenOpts.GetFileType(cnnInfo, ""), ";", RegexOptions.IgnoreCase);
            fys.list = strExts;
            fys.ShowDialog();
            if (fys.DialogResult == DialogResult.OK)
            {
                List<FolderPathInfo> folderPath = new List<FolderPathInfo>();
                folderPath = fys.folderList;
                lvImportfile = new DoubleBufferListView();
                ColumnHeader chds = new ColumnHeader();
                chds.Width = 80;
                chds.Text = "名称";
                ColumnHeader chdst = new ColumnHeader();
                chdst.Width = 80;
                chdst.Text = "大小";
                ColumnHeader chdtyp = new ColumnHeader();
                chdtyp.Width = 80;
                chdtyp.Text = "类型";
                ColumnHeader chlock = new ColumnHeader();
                chlock.Width = 80;
                chlock.Text = "锁定状态";
                ColumnHeader chmodify = new ColumnHeader();
                chmodify.Width = 80;
                chmodify.Text = "修改日期";
                ColumnHeader chlastvi = new ColumnHeader();
                chlastvi.Width = 80;
                chlastvi.Text = "访问日期";
                ColumnHeader chcTime = new ColumnHeader();
                chcTime.Width = 80;
                chcTime.Text = "创建日期";
                ColumnHeader chlevel = new ColumnHeader();
                chlevel.Width = 300;
                chlevel.Text = "文件路径";
                lvImportfile.VirtualMode = false;
                lvImportfile.Columns.Add(chds);
                lvImportfile.Columns.Add(chdst);
                lvImportfile.Columns.Add(chdtyp);
                lvImportfile.Columns.Add(chlock);
                lvImportfile.Columns.Add(chmodify);
                lvImportfile.Columns.Add(chlastvi);
                lvImportfile.Columns.Add(chcTime); 
                lvImportfile.Columns.Add(chlevel);
                lvImportfile.View = View.Details;
                lvImportfile.FullRowSelect = true;
                lvImportfile.CheckBoxes = true;
                lvImportfile.ContextMenuStrip = rmnuFile;
                CreateNewTab(Common.TabType.importfile, false, "导入文件", lvImportfile);
                // The status line shows Stopwatch ticks divided by 1000, the count of all files
                // seen and the count that passed the extension filter. With no folders chosen the
                // tab opens empty and the status line is left unchanged.
                if (folderPath.Count > 0)
                {
                    foreach (FolderPathInfo model in folderPath)
                    {
                        showfolderfile(model.folderPath);
                    }
                    sw.Stop();
                    file_count.Text = "导入共耗时:" + Convert.ToString(sw.ElapsedTicks / 1000) + "共有文件:" + filecount.ToString() + ",符合条件的文件:" + lvImportfile.Items.Count.ToString();
                }
            }
        }

        private void rmfileCZ_Click(object sender, EventArgs e)
        {
            string tabtitle = tabGroups.ActiveTabPage.Title.ToString();
            ListView controlListView=null;
            switch (tabtitle)
            {
                case "全部" :
                    controlListView = lvallfile; 
                    break;
                case "临时文件": 
                    controlListView = lvtempfile; 
                    break;
                case "锁定文件" :
                    controlListView = lvlockfile; 
                    break;
                case "计划任务" : 
                    controlListView = lvplanfile; 
                    break;
                case "近期访问":   
                    controlListView = lvnearfile;
                    break;
                case "回收站":
                    controlListView = lvrecoverfile;
                    break;
                case "导入文件":
                    controlListView = lvImportfile;
                    break;
                case "查找文档":
                    controlListView = lvFindFile;
                    break;
                default :
                    return;
            }
            CzWZSelect(controlListView);
        }

        /// <summary>
        /// Copies the full path of the first selected row into txtCZ, using column 7 directly on
        /// the temporary-file tab and combining folder and name on other tabs. With nothing
        /// selected, SelectedItems[0] throws and the empty catch leaves txtCZ unchanged.
        /// </summary>
        private void CzWZSelect(ListView lv)
        {
            if (lv.SelectedItems == null)
            {
                return;
            }
            if (lv.SelectedItems.Count < 0)
            {
                return;
            }
            try
            {
                if (tabGroups.ActiveTabPage.Title.ToString() == "临时文件")
                {
                    txtCZ.Text = lv.SelectedItems[0].SubItems[7].Text;
                }
                else
                {
                    txtCZ.Text = System.IO.Path.Combine(lv.SelectedItems[0].SubItems[7].Text, lv.SelectedItems[0].Text);
                }
            }
            catch
            {
            }
        }

        private void mnuMenuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Hides the main form rather than closing it, clears the stored login form's password box
        /// and shows that form again.
        /// </summary>
        private void mnuMenuReLogin_Click(object sender, EventArgs e)
        {
            this.Hide();
            objLogin.txtPWD.Text = "";
            objLogin.Show();
        }

        /// <summary>
        /// The password dialog gets this form's connection and current user so it can act on the
        /// logged-in account.
        /// </summary>
        private void mnuMenuChangePWD_Click(object sender, EventArgs e)
        {
            Frm_ChangeUserPWD frmChange = new Frm_ChangeUserPWD();
            frmChange.cnnInfo = this.cnnInfo;
            frmChange.CurrentUserInfo = this.CurrentUserInfo;
            frmChange.ShowDialog();
        }

        /// <summary>
        /// Only an OK result copies the dialog's DataPath into GlobalParams.DataPath; cancelling
        /// leaves the global path as it was.
        /// </summary>
        private void mnuMenuOptionConfig_Click(object sender, EventArgs e)
        {
            frm_Config dlgConfig = new frm_Config();
            dlgConfig.cnnInfo = this.cnnInfo;
            dlgConfig.CurrentUserInfo = this.CurrentUserInfo;
            dlgConfig.ShowDialog();
            if (dlgConfig.DialogResult == DialogResult.OK)
            {
                GlobalParams.DataPath = dlgConfig.DataPath;
            }
        }

        private void mnuMenuConfig_Click(object sender, EventArgs e)
        {
            frm_MenuConfig dlgConfig = new frm_MenuConfig();
            dlgConfig.ShowDialog();
        }

        private void btwBackup_Click(object sender, EventArgs e)
        {
            dataBackup();
        }

        /// <summary>
        /// Opens the classification manager without a file: fileID is 0 and isselectzstxedit is
        /// false. file_Class, by contrast, passes the selected row's Tag with isselectzstxedit
        /// true.
        /// </summary>
        public void tmnuFileClassEdit_Click(object sender, EventArgs e)
        {//整体分类
            ZSTXManage.frm_ZSTXManage zst = new ZSTXManage.frm_ZSTXManage();
            zst.fileID = 0;
            zst.cnnInfo = this.cnnInfo;
            zst.CurrentUserInfo = this.CurrentUserInfo;
            zst.isselectzstxedit = false;
            zst.ShowDialog();
        }

        /// <summary>
        /// Classification is offered only on the all-files, temporary and locked tabs; every other
        /// title returns.
        /// </summary>
        private void mnufileclass_Click(object sender, EventArgs e)
        {
            string tabtitle = tabGroups.ActiveTabPage.Title.ToString();
            ListView controlListView=null;
            switch(tabtitle)
            {
                case "全部":
                    controlListView = lvallfile;
                    break;
                case "临时文件":
                    controlListView = lvtempfile;
                    break;
                case "锁定文件":
                    controlListView = lvlockfile;
                    break;
                case "计划任务":
                    return;
                case "近期访问":
                    return;
                case "回收站":
                    return;
                case "导入文件":
                    return;
                default :
                    return;
            }
            file_Class(controlListView);
        }

        /// <summary>
        /// Takes the first selected row's Tag as the file id. With nothing selected,
        /// SelectedItems[0] throws, and there is no catch here.
        /// </summary>
        public void file_Class(ListView lv)
        {
            ZSTXManage.frm_ZSTXManage zst = new ZSTXManage.frm_ZSTXManage();
            zst.fileID = Convert.ToInt32(lv.SelectedItems[0].Tag);
            zst.isselectzstxedit = true;
            zst.cnnInfo = this.cnnInfo;
            zst.CurrentUserInfo = this.CurrentUserInfo;
            zst.ShowDialog();
        }

        /// <summary>
        /// df is 1 for the temporary and import tabs and 0 otherwise; the plan tab keeps the
        /// initial 0. A title not listed leaves controlListView null, and it is still passed to
        /// file_infoshow.
        /// </summary>
        private void rmfileInfo_Click(object sender, EventArgs e)
        {
            ListView controlListView = null;
            int df = 0;
            switch (tabGroups.ActiveTabPage.Title)
            {
                case "全部":
                    controlListView = lvallfile;
                    df = 0;
                    break;
                case "临时文件":
                    controlListView = lvtempfile;
                    df = 1;
                    break;
                case "锁定文件":
                    controlListView = lvlockfile;
                    df = 0;
                    break;
                case "计划任务":
                    controlListView = lvplanfile;
                    break;
                case "近期访问":
                    controlListView = lvnearfile;
                    df = 0;
                    break;
                case "回收站":
                    controlListView = lvrecoverfile;
                    df = 0;
                    break;
                case "导入文件":
                    controlListView = lvImportfile;
                    df = 1;
                    break;
            }
            file_infoshow(controlListView, df);
        }

        /// <summary>
        /// The main menu entry reuses the context-menu handler, so both paths pick the list and df
        /// the same way.
        /// </summary>
        private void mnufileInfo_Click(object sender, EventArgs e)
        {
            rmfileInfo_Click(sender, e);
        }
        #endregion
    }
}
