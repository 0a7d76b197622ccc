/*
 * Handles the main form's document context-menu and plan-menu commands. Each handler picks the
 * ListView for the active tab by comparing the tab title. Every list uses one row layout: Text or
 * column 0 holds the file name, column 7 its folder, and Tag the record id passed to SolrifenOpts
 * with the connection in cnnInfo. Deleting marks a file hidden and read-only and moves its row to
 * lvrecoverfile, restoring clears both flags and moves the row to lvallfile, and permanent
 * deletion removes both the record and the file. Other handlers set or clear the temporary flag,
 * mail or export files, edit remarks, finish plans and filter searchFileList by file content.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SOLRIFEN.FormBase;
using System.Data;
using System.IO;
using SOLRIFEN.Utility;
using SOLRIFEN.DBCommon;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.Entity;
using SOLRIFEN.Log;
using System.Diagnostics;
using SOLRIFEN.ZSTXManage;
using SOLRIFEN.FileDiff;
using SOLRIFEN.FileSeach;
using Microsoft.VisualBasic.FileIO;
using System.Drawing;
using SOLRIFEN.MailProject ;
using WordNamespaceObj = Microsoft.Office.Interop.Word;
using WckNamespaceObj = Microsoft.Office.Core;
using SOLRIFEN.Plan;

namespace SOLRIFEN.MainLogin
{
    /// <summary>
    ///主程序窗体
    /// </summary>
    public partial class FrmMainNew : Form
    {

        #region   文档操作

        /// <summary>
        /// 文档删除
        /// 将文档删除至回收站
        /// 
        /// </summary>
        private void rmfileDel_Click(object sender, EventArgs e)
        {
            // The outer try has an empty catch, so any exception that escapes the inner try ends
            // the handler silently. Examples are a tab with no active page or a Tag that does not
            // parse as a number.
            try
            {
                // The tab title decides which list is worked on; the temporary, locked and recycle
                // tabs, and any title not listed, end the handler without doing anything.
                string tabPageName = tabGroups.ActiveTabPage.Title.ToString();
                // delopt counts files sent to the Windows recycle bin through the import branch;
                // it is kept apart from iSum, which counts rows soft-deleted through the database.
                int delopt = 0;
                ListView lvw = null;
                switch (tabPageName)
                {
                    case "全部":
                        lvw = lvallfile;
                        break;
                    case "导入文档":
                        lvw = lvImportfile;
                        break;
                    case "临时文档":
                    case "锁定文档":
                    case "回收站":
                        return;
                    case "计划任务":
                        lvw = lvplanfile;
                        break;
                    case "近期访问":
                        lvw = lvnearfile;
                        break;
                    case "查找文档":
                        lvw = lvFindFile;
                        break;
                    default:
                        return;
                }

                if (lvw.SelectedItems == null)
                {
                    return;
                }

                int iSum = 0;
                 
                if (lvw.SelectedItems == null)
                {
                    MessageBox.Show("请选择要删除的文档", "提示", MessageBoxButtons.OK,
                       MessageBoxIcon.Warning);
                    return;
                }
                // The import and comparison tab titles skip the lock check, since those rows go
                // straight to the recycle bin below; every other tab checks each selected row's
                // record first.
                if (tabPageName == "导入文档" || tabPageName ==  "相同" || tabPageName ==  "相似" || tabPageName ==  "不同")
                {
                }
                else
                {
                    //是否有锁定文档
                    for (int i = 0; i < lvw.SelectedItems.Count; i++)
                    {
                        // The record is read fresh by its Tag id, so a lock set after the list was
                        // filled is still seen; the first locked file found stops the whole delete
                        // before anything is changed.
                        SOLRIFEN.Entity.SOLRIFEN_FileList tfl = SolrifenOpts.getFileInfo(cnnInfo, int.Parse(lvw.SelectedItems[i].Tag.ToString()));
                        if (tfl != null)
                        {
                            if (tfl.islock == 1)
                            {
                                MessageBox.Show("文档:" + tfl.fileName + " 已经锁定的,不能删除", "提示", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                //删除文档
                try
                {
                    iSum = 0;
                    //用于在删除导入文档时,同时删除显示列表中的其它文档项
                    System.Collections.Generic.List<String> dellist = new System.Collections.Generic.List<string>();

                    delopt = 0;
                    // Soft-deleted rows are removed from the list, which shrinks SelectedItems, so
                    // that path steps i back; the import path keeps its rows and simply moves on
                    // to the next index.
                    for (int i = 0; i < lvw.SelectedItems.Count; i++)
                    {
                        string docfullname = "";
                        // Imported or compared files go to the Windows recycle bin with only error
                        // dialogs shown and a user cancel ignored. The full path is stored in
                        // dellist so matching rows in the other lists can be removed afterwards.
                        if (tabPageName == "导入文档" || tabPageName == "相同" || tabPageName == "相似" || tabPageName == "不同")
                        {
                            docfullname = System.IO.Path.Combine(lvw.SelectedItems[i].SubItems[7].Text,
                                 lvw.SelectedItems[i].Text);
                            Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(docfullname, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs,
                      Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin, Microsoft.VisualBasic.FileIO.UICancelOption.DoNothing);
                            delopt++;
                            dellist.Add(docfullname);
                            continue;
                        }

                       // The same folder-plus-name path as above, used here to mark the managed
                       // file on disk.
                       docfullname = System.IO.Path.Combine(lvw.SelectedItems[i].SubItems[7].Text,
                                 lvw.SelectedItems[i].Text);
                       if (File.Exists(docfullname))
                       {
                           FileInfo fileInfo = new FileInfo(docfullname);
                           // Adding ReadOnly and Hidden to the existing attributes keeps the file
                           // out of normal view while its row sits in the recycle list; restore
                           // and permanent delete clear both flags again.
                           fileInfo.Attributes = fileInfo.Attributes | FileAttributes.ReadOnly|FileAttributes.Hidden ;
                       }
                       else
                       {
                           // If the file is gone from disk and the user answers Yes, mode 3
                           // removes the record outright and the row is removed, then the handler
                           // ends. The rest of the selection is not processed and no summary is
                           // shown. Answering No falls through to the normal soft delete of the
                           // record.
                           if (MessageBox.Show("物理文档已被删除，是否将当前记录从系统中删除？", "提示", MessageBoxButtons.YesNo,
                               MessageBoxIcon.Question) == DialogResult.Yes)
                           {
                               int iFileCnt = SolrifenOpts.solrifen_filedelete(cnnInfo, Convert.ToInt32(lvw.SelectedItems[i].Tag), 3);//直接删除记录
                               lvw.SelectedItems[i].Remove();
                               return;
                           }
                       }
                       //修改数据库中文档的状态
                       int ires = SolrifenOpts.solrifen_filedelete(cnnInfo, Convert.ToInt32(lvw.SelectedItems[i].Tag), 1);
                       // This handler calls solrifen_filedelete with mode 1, restore uses 2 and
                       // permanent delete 3. Only a return of 1 moves the row; otherwise the row
                       // stays in place and i is not stepped back.
                       if (ires == 1)
                       {
                           //插入到回收站 
                           string[] items = 
                                {lvw.SelectedItems[i].SubItems[0].Text.ToString(),
                                  lvw.SelectedItems[i].SubItems[1].Text.ToString(),
                                  lvw.SelectedItems[i].SubItems[2].Text.ToString(),
                                  lvw.SelectedItems[i].SubItems[3].Text.ToString(),
                                  lvw.SelectedItems[i].SubItems[4].Text.ToString(),
                                  lvw.SelectedItems[i].SubItems[5].Text.ToString(),
                                  lvw.SelectedItems[i].SubItems[6].Text.ToString(),
                                  lvw.SelectedItems[i].SubItems[7].Text.ToString()};
                           // The new recycle row copies all eight columns plus the Tag, icon key
                           // and tooltip, so restore and permanent delete can rebuild the file
                           // path and record id from it alone.
                           ListViewItem newlvs = new ListViewItem(items);
                           newlvs.Tag = lvw.SelectedItems[i].Tag;
                           newlvs.ImageKey = lvw.SelectedItems[i].ImageKey;
                           newlvs.ToolTipText = lvw.SelectedItems[i].ToolTipText;
                           lvrecoverfile.Items.Add(newlvs);
                           //从ListView中删除文件
                           lvw.SelectedItems[i].Remove();
                           iSum++;
                           // Removing the row shrinks SelectedItems by one, so stepping i back
                           // keeps the next selected row at the same index; with three selected
                           // rows, index 0 is processed three times.
                           i--;
                       }
                    }
                    #region //删除后更新相关的列表数据
                    //删除导入文档
                    if (delopt > 0)
                    {
                        //删除相同文档
                        string otherpath = "";
                        // Each path sent to the recycle bin is removed from the import list and
                        // from the three comparison lists, matched on folder plus name; only the
                        // first matching row in each list is removed.
                        foreach (string docfullname in dellist)
                        {
                            //导入文档列表
                            otherpath = "";
                            for (int i = 0; i < lvImportfile.Items.Count; i++)
                            {
                                otherpath = System.IO.Path.Combine(lvImportfile.Items[i].SubItems[7].Text,
                                    lvImportfile.Items[i].Text);
                                // Lower-casing both sides makes "C:\Docs\A.txt" match
                                // "c:\docs\a.txt", in line with Windows paths ignoring case.
                                if (docfullname.ToLower() == otherpath.ToLower())
                                {
                                    lvImportfile.Items[i].Remove();
                                    break;
                                }
                            }

                            //相同文档列表
                            for (int i = 0; i < lvalikefile.Items.Count; i++)
                            {
                                otherpath = System.IO.Path.Combine(lvalikefile.Items[i].SubItems[7].Text,
                                    lvalikefile.Items[i].Text);
                                if (docfullname.ToLower() == otherpath.ToLower())
                                {
                                    lvalikefile.Items[i].Remove();
                                    break;
                                }
                            }
                            //相似文档列表
                            for (int i = 0; i < lvlikefile.Items.Count; i++)
                            {
                                otherpath = System.IO.Path.Combine(lvlikefile.Items[i].SubItems[7].Text,
                                    lvlikefile.Items[i].Text);
                                if (docfullname.ToLower() == otherpath.ToLower())
                                {
                                    lvlikefile.Items[i].Remove();
                                    break;
                                }
                            }
                            //不同文档列表
                            for (int i = 0; i < lvnotlikefile.Items.Count; i++)
                            {
                                otherpath = System.IO.Path.Combine(lvnotlikefile.Items[i].SubItems[7].Text,
                                    lvnotlikefile.Items[i].Text);
                                if (docfullname.ToLower() == otherpath.ToLower())
                                {
                                    lvnotlikefile.Items[i].Remove();
                                    break;
                                }
                            }
                        }

                    }
                    #endregion

                    // Only the soft-delete path raises iSum and only the recycle-bin path raises
                    // delopt. Three imported files, for example, give iSum 0 and delopt 3, so the
                    // else branch reports 3 deleted.
                    if (iSum > 0)
                    {
                        MessageBox.Show("共删除文档:" + iSum + "个", "提示", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        // The log entry records the current user, the action, the module and the
                        // count.
                        WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "删除文档", "文档管理", "删除:" + iSum + "个 文档成功");
                    }
                    else
                    {
                        lvw.Refresh();
                        if (delopt == 0)
                        {
                            // Reached when neither path changed anything, for example when every
                            // mode 1 call returned something other than 1.
                            MessageBox.Show("没有删除任何文档!", "提示", MessageBoxButtons.OK,
                              MessageBoxIcon.Warning);
                            return;
                        }
                        MessageBox.Show("共删除文档:" + delopt + "个", "提示", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "删除文档", "文档管理", "删除:" + delopt + "个 文档成功");
                    }
                }
                catch (Exception ex)
                {
                    // An error inside the delete loop is shown as a warning; rows moved or files
                    // recycled before the error stay that way.
                    MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK,
                           MessageBoxIcon.Warning);
                }
            }
            catch
            { 
            }
        }

        /// <summary>
        /// 文档还原
        /// </summary>
        private void rmfileRestore_Click(object sender, EventArgs e)
        {
            try
            {
                // Restore works only from the recycle tab; any other tab ends the handler.
                string tabPageName = tabGroups.ActiveTabPage.Title.ToString();
                ListView lvw = null;
                switch (tabPageName)
                {
                    case "回收站":
                        lvw = lvrecoverfile;
                        break;
                    default:
                        return;
                }
                if (lvw.SelectedItems == null)
                {
                    return;
                }

                int iSum = 0;

                if (lvw.SelectedItems == null)
                {
                    MessageBox.Show("请选择要还原的文档!", "提示", MessageBoxButtons.OK,
                       MessageBoxIcon.Warning);
                    return;
                }

                //还原文档
                for (int i = 0; i < lvw.Items.Count; i++)
                {
                    // Restore works on checked rows, not on selected ones; this first pass counts
                    // them so an empty set is reported before anything changes.
                    if (lvw.Items[i].Checked)
                    {
                        iSum = iSum + 1;
                    }
                }

                if (iSum == 0)
                {
                    MessageBox.Show("请选择要还原的文档!", "提示", MessageBoxButtons.OK,
                      MessageBoxIcon.Warning);

                    return;
                }

                try
                {
                    //还原文档
                    iSum = 0;
                    // The second pass tests the same Checked flag; rows removed during the pass
                    // step i back because Items shrinks.
                    for (int i = 0; i < lvw.Items.Count; i++)
                    {
                        if (lvw.Items[i].Checked)
                        {
                          // The path is joined with a backslash from the folder column and column
                          // 0, which holds the name the soft delete showed as the row text.
                          string toFields = lvw.Items[i].SubItems[7].Text.ToString() + "\\" + lvw.Items[i].SubItems[0].Text.ToString();
                          FileInfo fileinfo = new FileInfo(toFields);
                          // Clearing ReadOnly and Hidden reverses the flags the soft delete set.
                          // If the file is missing, setting its attributes throws and the inner
                          // catch shows the error; rows restored before that point stay restored.
                          fileinfo.Attributes = fileinfo.Attributes & ~FileAttributes.ReadOnly & ~FileAttributes.Hidden;
                          //修改数据库中文档的状态
                          int ires = SolrifenOpts.solrifen_filedelete(cnnInfo, Convert.ToInt32(lvw.Items[i].Tag), 2);
                          // Only a return of 1 from mode 2 moves the row back. The new row in
                          // lvallfile copies the eight columns, the Tag and the icon key.
                          if (ires == 1)
                          {
                              //插入到全部文档列表
                              string[] items = 
                            {lvw.Items[i].SubItems[0].Text.ToString(),
                          lvw.Items[i].SubItems[1].Text.ToString(),
                          lvw.Items[i].SubItems[2].Text.ToString(),
                          lvw.Items[i].SubItems[3].Text.ToString(),
                          lvw.Items[i].SubItems[4].Text.ToString(),
                          lvw.Items[i].SubItems[5].Text.ToString(),
                          lvw.Items[i].SubItems[6].Text.ToString(),
                          lvw.Items[i].SubItems[7].Text.ToString()};
                              ListViewItem newlvs = new ListViewItem(items);
                              newlvs.Tag = lvw.Items[i].Tag;
                              newlvs.ImageKey = lvw.Items[i].ImageKey;
                              lvallfile.Items.Add(newlvs);
                              //从ListView中删除文件
                              lvw.Items[i].Remove();
                              // Items shrinks after the removal, so i steps back to reach the row
                              // that moved into this index.
                              i--;
                              iSum++;
                          }
                        }
                    }

                    // iSum now counts rows actually restored; it can be lower than the checked
                    // count when the database call returns something other than 1.
                    if (iSum == 0)
                    {
                        MessageBox.Show("没有还原任何文档!", "提示", MessageBoxButtons.OK,
                          MessageBoxIcon.Warning);
                        return;
                    }
                    MessageBox.Show("共还原文档:" + iSum + "个", "提示", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "还原文档", "文档管理", "还原:" + iSum + "个 文档成功");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK,
                           MessageBoxIcon.Error);
                }
            }
            catch
            { 
            }
        }

        /// <summary>
        ///文档彻底删除
        /// </summary>
        private void rmfileRealDel_Click(object sender, EventArgs e)
        {
            try
            {
                string tabPageName = tabGroups.ActiveTabPage.Title.ToString();
                ListView lvw = null;
                switch (tabPageName)
                {
                    case "回收站":
                        lvw = lvrecoverfile;
                        break;
                    default:
                        return;
                }
                // The work is done in file_RealDel so the same routine can be called with any
                // list.
                file_RealDel(lvw);
            }
            catch
            { 
            }
        }
        /// <summary>
        /// 文档彻底删除
        /// </summary> 
        public void file_RealDel(ListView lv) 
        {
            try
            {
                int iSum = 0;
                string toFields = "";
                iSum = 0;
                // This pass only tests whether any row is checked; the break after the first one
                // leaves iSum at 0 or 1.
                for (int i = 0; i < lv.Items.Count; i++)
                {
                    if (lv.Items[i].Checked)
                    {
                        iSum = iSum + 1;
                        break;
                    }
                }
                if (iSum == 0)
                {
                    MessageBox.Show("没有要删除的文档!", "提示", MessageBoxButtons.OK,
                       MessageBoxIcon.Warning);
                    return;
                }
                // The prompt says the deletion cannot be undone; No ends the call with nothing
                // changed.
                if (MessageBox.Show("确定要删除选中的文档吗?(删除后不可还原)", "删除", MessageBoxButtons.YesNo,
                          MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                //删除回收站里面的文档
                try
                {
                    iSum = 0;
                    for (int i = 0; i < lv.Items.Count; i++)
                    {
                        // For each checked row the record is removed first with mode 3, whatever
                        // that call returns. The file is then deleted only if it still exists, so
                        // a row whose file is already gone is still cleared from the list and
                        // counted.
                        if (lv.Items[i].Checked)
                        {
                            //从数据库中删除该文档信息
                            int iFileCnt = SolrifenOpts.solrifen_filedelete(cnnInfo, Convert.ToInt32(lv.Items[i].Tag), 3);

                            //删除该文档
                            toFields = lv.Items[i].SubItems[7].Text + "\\" + lv.Items[i].SubItems[0].Text;
                            if (File.Exists(toFields))
                            {
                                FileInfo fileinfo = new FileInfo(toFields);
                                // File.Delete fails on read-only files, so the flags set by the
                                // soft delete are cleared first.
                                fileinfo.Attributes = fileinfo.Attributes & ~FileAttributes.ReadOnly & ~FileAttributes.Hidden;
                                File.Delete(toFields);
                            }
                            //从ListView中删除文件
                            lv.Items[i].Remove();
                            // Items shrinks after the removal, so i is stepped back to reach the
                            // next row.
                            i--;
                            iSum++;
                        }
                    }

                    if (iSum == 0)
                    {
                        MessageBox.Show("没有删除任何文档!", "提示", MessageBoxButtons.OK,
                          MessageBoxIcon.Warning);
                        return;
                    }
                    MessageBox.Show("共删除文档:" + iSum + "个", "提示", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "从回收站删除文档", "文档管理", "从回收站删除" + iSum + "个 文档成功");
                }
                catch (Exception ex)
                {
                    // An error stops the loop; records and files deleted before it stay deleted.
                    MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK,
                           MessageBoxIcon.Warning);
                }
            }
            catch
            { 
            }
        }

        #endregion

        #region 文档操作临时文档

        /// <summary>
        ///临时文档设置
        /// </summary> 
        private void rmfileSetTemp_Click(object sender, EventArgs e)
        {
            try
            {
                string tabPageName = tabGroups.ActiveTabPage.Title.ToString();
                // iptr is 1 only on the temporary tab, where the record id is passed to the
                // dialog; from other tabs fileID is left unset.
                int iptr = 0; //0此次设置文档,1 临时文档列表
                ListView lvw = null;
                switch (tabPageName)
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
                    case "不同":
                        lvw = lvnotlikefile;
                        break;
                    case "导入文档":
                        lvw = lvImportfile;
                        break;
                    case "临时文档":
                        lvw = lvtempfile;
                        iptr = 1;
                        break;
                    case "锁定文档":
                        lvw = lvlockfile;
                        break;
                    case "近期访问":
                        lvw = lvnearfile;
                        break;
                    case "查找文档":
                        lvw = lvFindFile;
                        break;
                    default:
                        return;
                }
                // With nothing selected the handler ends; otherwise only the first selected row is
                // used.
                if (lvw.SelectedItems == null || lvw.SelectedItems.Count <= 0)
                {
                    return;
                }

                Frm_TempSet tempform = new Frm_TempSet();
                if (iptr == 1)
                {
                    tempform.fileID = int.Parse(lvw.SelectedItems[0].Tag.ToString());
                }
                tempform.fileName = lvw.SelectedItems[0].Text;
                // Column 7 supplies the folder, which is passed separately from the file name.
                tempform.filePath = lvw.SelectedItems[0].SubItems[7].Text;
                tempform.cnnInfo = cnnInfo;
                tempform.CurrentUserInfo = CurrentUserInfo;
                tempform.ShowDialog();
                // Only OK rebuilds the temporary list from the database; cancelling leaves the
                // list as it is.
                if (tempform.DialogResult != DialogResult.OK)
                {
                    return;
                }
                //刷新临时文档
                showalltempfile();
            }
            catch
            { 
            }
        }

        /// <summary>
        ///临时文档属性删除
        /// </summary> 
        private void rmfileDelTemp_Click(object sender, EventArgs e)
        {
            try
            {
                string tabPageName = tabGroups.ActiveTabPage.Title.ToString();
                ListView lvw = null;
                switch (tabPageName)
                {
                    case "临时文档":
                        lvw = lvtempfile;
                        break;
                    default:
                        return;
                }
                // Clearing the temporary flag needs at least one selected row on the temporary
                // tab.
                if (lvw.SelectedItems == null || lvw.SelectedItems.Count <= 0)
                {
                    return;
                }
                delTempFile(lvw);

            }
            catch
            { 
            }
        }
        /// <summary>
        /// 临时文档属性删除
        /// </summary> 
        public void delTempFile(ListView lv)
        {
            // The confirmation comes before any change; No leaves every row untouched.
            if (MessageBox.Show("确定要删除选中文档的临时属性吗?", "删除临时属性", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
              DialogResult.No)
            {
                return;
            }
            for (int i = 0; i < lv.SelectedItems.Count; i++)
            {
                //用于日志
                string docfullpath = System.IO.Path.Combine(lv.SelectedItems[i].SubItems[7].Text,
                                 lv.SelectedItems[i].Text);
                // Each selected record is updated through tempFileTran with mode 3, using its Tag
                // id as a string, and the full path is written to the log.
                SolrifenOpts.tempFileTran(cnnInfo, lv.SelectedItems[i].Tag.ToString(), 3);
                WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "删除文档临时属性", "文档管理", "删除文档临时属性:文档" + docfullpath);
                lv.SelectedItems[i].Remove();
                // Removing the row shrinks SelectedItems, so i steps back to the next selected
                // row, now at this index. This method has no try, so an exception passes to the
                // calling handler, whose empty catch ends it.
                i--;
            }
        }

        /// <summary>
        ///临时文档属性刷新
        /// </summary> 
        private void rmfileshowTemp_Click(object sender, EventArgs e)
        {
            showalltempfile();
        }
        /// <summary>
        /// 临时文档显示
        /// </summary> 
        private void showalltempfile()
        {
            try
            {
                // The list is cleared first and then rebuilt in full from getTempFile, so no stale
                // rows remain; if the query throws, the list stays empty.
                lvtempfile.Items.Clear();//清除数据

                System.Collections.Generic.List<SOLRIFEN_FileList> lstfile = SolrifenOpts.getTempFile(cnnInfo, 0);
                string ParentFolderPath = "";//文档所在的文件夹路径
                // The folder path is looked up again only when folderID differs from the previous
                // row's. Runs of files in one folder therefore need one lookup; folders 5, 5, 7
                // cause two calls.
                int folderptr = 0;//指定文件所在的文件夹
                if (lstfile.Count > 0)
                {
                    string[] items;
                    foreach (SOLRIFEN_FileList tfl in lstfile)
                    {
                        items = new string[8];
                        if (folderptr != tfl.folderID)
                        {
                            folderptr = tfl.folderID;
                            ParentFolderPath = SOLRIFENFunction.GetFolderPath(cnnInfo, tfl.folderID, "");
                        }
                        items[0] = tfl.fileName.ToString();
                        items[1] = tfl.fileSize.ToString();
                        items[2] = tfl.fileType.ToString();
                        // Column 3 shows the lock flag as text: 1 gives "锁定" and any other value
                        // gives "未锁定".
                        items[3] = tfl.islock == 1 ? "锁定" : "未锁定";

                        items[4] = tfl.fileCreateDate.ToString();
                        items[5] = tfl.modifyDate.ToString();
                        items[6] = tfl.accessDate == null ? "" : tfl.accessDate.ToString();
                        // Column 7 comes from the directory of the stored filePath, while the icon
                        // below uses the folder path built from folderID.
                        items[7] = Path.GetDirectoryName(tfl.filePath);//存放文档所在的文件夹路径
                        ListViewItem lv = new ListViewItem(items);
                        // The record id in Tag is what delTempFile and the temporary-set dialog
                        // later read back.
                        lv.Tag = tfl.id;//存文档的标示
                        listViewIcon(lv, ParentFolderPath + "\\" + items[0], items[2]);
                        lv.ToolTipText = tfl.remark;//存文档的备注
                        lvtempfile.Items.Add(lv);
                    }
                }
            }
            catch
            { 
            }    
        }

        /// <summary>
        /// 设置列表项的文件图标
        /// </summary> 
        public void listViewIcon(ListViewItem lv, string filePath, string fileType)
        {
            try
            {
                // Icons are cached in imageList1 under the file type. The first existing file of a
                // type supplies the icon for every later row of that type; once a "docx" icon has
                // been added, later docx rows just get the key. If the key is absent and the file
                // does not exist, the row gets no icon key.
                if (!imageList1.Images.ContainsKey(fileType))
                {
                    if (File.Exists(filePath))
                    {
                        Icon fileIcon = Icon.ExtractAssociatedIcon(filePath);
                        Image iconImage = fileIcon.ToBitmap();
                        imageList1.Images.Add(iconImage);
                        // The key is set on the image just added, which is always the last one in
                        // the list.
                        imageList1.Images.SetKeyName(imageList1.Images.Count - 1, fileType);
                        lv.ImageKey = fileType;
                    }
                }
                else
                {
                    lv.ImageKey = fileType;
                }
            }
            catch
            {
            }
        }

      
        #endregion

        #region  文档操作发送邮箱

        /// <summary>
        /// 发送到邮箱
        /// </summary> 
        private void rmfileSendMail_Click(object sender,EventArgs e)
        {
            try
            {
                // Mail is offered only for the listed tabs; the locked and recycle tabs and any
                // other title end the handler.
                string tabPageName = tabGroups.ActiveTabPage.Title.ToString();
                ListView lvw = null;
                switch (tabPageName)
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
                    case "临时文档":
                        lvw = lvtempfile;
                        break;
                    case "锁定文档":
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
                {
                    return;
                }

                file_SendMail(lvw);
            }
            catch
            { 
            }
        }

        /// <summary>
        /// 发送到邮箱
        /// </summary> 
        public void file_SendMail(ListView lvw)
        {
            try
            {
                string allfiles = string.Empty;
                // With nothing selected the string stays empty and no mail window opens.
                foreach (ListViewItem lvs in lvw.SelectedItems)
                {
                    // Folder and name are combined and each path ends with ';', so for two files
                    // the string reads "a;b;".
                    allfiles += Path.Combine(lvs.SubItems[7].Text, lvs.SubItems[0].Text) + ";";
                }

                if (allfiles != "")
                {

                    // The mail client opens modally and receives the connection, the flag true and
                    // the attachment string.
                    frm_MailClient frmMailClient = new frm_MailClient(cnnInfo , true,allfiles);//添加附件
                    frmMailClient.ShowDialog();
                }
            }
            catch
            { 
            }
        }
        #endregion
        
        #region  文档导出
        /// <summary>
        /// 文档导出
        /// </summary> 
        private void rmfileOut_Click(object sender, EventArgs e)
        {
            try
            {
                // On the export menu the title "计划" selects lvplanfile; any title not listed ends
                // the handler.
                string tabPageName = tabGroups.ActiveTabPage.Title.ToString();
                ListView  lvw = null;
                switch (tabPageName)
                {
                    case "全部":
                        lvw =lvallfile;
                        break;
                    case "临时文档":
                        lvw = lvtempfile;
                        break;
                    case "锁定文档":
                        lvw = lvlockfile;
                        break;
                    case "相似":
                        lvw = lvlikefile;
                        break;
                    case "相同":
                        lvw = lvalikefile;
                        break;
                    case "回收站":
                        lvw = lvrecoverfile;
                        break;
                    case "计划":
                        lvw = lvplanfile;
                        break;
                    case "近期访问":
                        lvw = lvnearfile;
                        break;
                    case "查找文档":
                        lvw=lvFindFile;
                        break;
                    default:
                        return;
                }
                file_out(lvw);
            }
            catch
            { 
            }
        }

        /// <summary>
        /// 文档导出
        /// </summary> 
        public void file_out(ListView lv)
        {
            try
            {

                if (lv.SelectedItems == null)
                {
                    return;
                }

                // An empty selection is reported; cancelling the folder dialog just ends the call.
                if (lv.SelectedItems.Count <= 0)
                {
                    MessageBox.Show("请选择要导出的文档", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                //打开保存目录面板

                FolderBrowserDialog fbd = new FolderBrowserDialog();

                if (fbd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }


                if (fbd.SelectedPath.ToString() == "")
                {
                    MessageBox.Show("请选择目标文件夹", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                string outpath = fbd.SelectedPath;
                //判断文件路径是不是存在,如不存在，增加文件夹FolderBrowserDialog

                DirectoryInfo mydir = new DirectoryInfo(outpath);
                // A chosen folder that does not exist is created before copying.
                if (!mydir.Exists)
                {
                    Directory.CreateDirectory(outpath);
                }

                //导出文档
                try
                {
                    // Each selected file keeps its own name in the target folder.
                    for (int i = 0; i < lv.SelectedItems.Count; i++)
                    {
                        // The folder column is combined with the item text.
                        string infilePath = Path.Combine(lv.SelectedItems[i].SubItems[7].Text, lv.SelectedItems[i].Text);//原始文件路径
                        string outfilePath = System.IO.Path.Combine(outpath, lv.SelectedItems[i].Text);//导出文件路径
                        // A missing source stops the export at that row. Files copied before it
                        // stay in the target folder, and the success prompt is not shown.
                        if (!File.Exists(infilePath))
                        {
                            MessageBox.Show(lv.SelectedItems[i].Text + "不存在!", "提示", MessageBoxButtons.OK,
                                                  MessageBoxIcon.Warning);
                            return;
                        }
                        //检查导出路径里是不是有该文件存在


                        if (!File.Exists(outfilePath))
                        {
                            //写入导出文本操作
                            File.Copy(infilePath, @outfilePath, true);
                        }
                        else
                        {
                            //询问要不要覆盖
                            if (MessageBox.Show(lv.SelectedItems[i].Text + "已经存在,是否覆盖?", "提示",
                                  MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // The user is asked about overwriting only when the target exists;
                                // a No answer skips just this file and the loop goes on.
                                File.Copy(infilePath, @outfilePath, true);
                            }
                        }
                    }
                    // The success prompt appears after the loop even if some files were skipped at
                    // the overwrite prompt; Yes opens the folder in Explorer.
                    if (MessageBox.Show("导出成功,是否打开导出的文档夹", "提示信息", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) ==
                                   DialogResult.Yes)
                    {
                        // Explorer receives the export folder path as its argument.
                        string fileName = outpath;
                        Process.Start("explorer.exe", fileName);

                    }
                }
                catch (Exception e) { MessageBox.Show(e.Message, "提示", MessageBoxButtons.OK,
                           MessageBoxIcon.Warning); return; }


            }
            catch
            {   
            }
        }
        #endregion

        #region 文档备注
        /// <summary>
        /// 文档备注
        /// </summary> 
        private void rmfileremark_Click(object sender, EventArgs e)
        {
            try
            {
                // Remarks can be edited only from the all-documents and search tabs.
                string tabPageName = tabGroups.ActiveTabPage.Title.ToString();
                ListView lvw = null;
                switch (tabPageName)
                {
                    case "全部":
                        lvw = lvallfile;
                        break;
                    case "查找文档":
                        lvw = lvFindFile;
                        break; 
                    default:
                        return;
                }
                file_remark(lvw);   
            }
            catch
            { 
            }
        }

        /// <summary>
        /// 文档备注
        /// </summary> 
        public void file_remark(ListView lv)
        {
            try
            {

                if (lv.SelectedItems == null)
                {
                    return;
                }

                // With nothing selected, reading the first selected row throws and the empty catch
                // ends the call before the dialog is shown.
                frm_remarks fmr = new frm_remarks();
                fmr.cnnInfo = cnnInfo;
                fmr.CurrentUserInfo = CurrentUserInfo;
                // Only the first selected document is edited.
                fmr.id = System.Convert.ToInt32(lv.SelectedItems[0].Tag);
                fmr.addname = lv.SelectedItems[0].Text;
                fmr.ShowDialog();
                // On OK the new remark becomes the row's tooltip, the same field the lists fill
                // from the record's remark, so it appears without a reload.
                if (fmr.DialogResult == DialogResult.OK)
                {
                    lv.SelectedItems[0].ToolTipText = fmr.remark;
                }
            }
            catch
            { 
            }
        }

        #endregion

        #region 计划任务

        private void rmnuplannew_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the new-plan dialog modally with the shared connection and user; the plan
                // list is not reloaded here.
                frm_Plan fm = new frm_Plan();
                fm.cnnInfo = cnnInfo;
                fm.CurrentUserInfo = CurrentUserInfo;
                fm.ShowDialog();
            }
            catch
            { 
            }        
        }

        private void rmnuplanfinish_Click(object sender, EventArgs e)
        {
            try
            {
                // Finishing needs at least one selected plan row.
                if (lvplanfile.SelectedItems.Count <= 0)
                {
                    MessageBox.Show("请选择要完成的计划", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                //将计划状态变为 执行完成 PlanStatus=1
                for (int i = 0; i < lvplanfile.SelectedItems.Count; i++)
                {
                    int planId;
                    // Tags that do not parse as integers are skipped, so only numeric ids are
                    // placed in the SQL text.
                    if (!int.TryParse(lvplanfile.SelectedItems[i].Tag.ToString(), out planId))
                    {
                        continue;
                    }
                    string sqlstr = " update [QPlanList] set PlanStatus=1 where id=" + planId.ToString();
                    // The log entry is written for each parsed row, whatever the update returns.
                    bool ret = SolrifenOpts.ExecFileSql(cnnInfo, sqlstr);
                    WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(),
                        "计划执行完成", "文档管理", "计划执行完成成功:" +
                        lvplanfile.SelectedItems[i].Text);
                }
                // The plan list is reloaded from the database once, after all the updates, rather
                // than being edited row by row.
                ShowPlanList(0);
            }
            catch
            { 
            }
        }

        private void ShowPlanList(int parentID)
        {
            // The list is cleared before the query, so a failure shows the message and leaves the
            // list empty.
            lvplanfile.Items.Clear();
            DataTable tem_dt = null;
            try
            {
                tem_dt = SolrifenOpts.SelectWaitPlanListTable(cnnInfo);

                if (tem_dt != null)
                {
                    for (int i = 0; i < tem_dt.Rows.Count; i++)
                    {
                        DataRow dr = tem_dt.Rows[i];
                        // The eight columns hold, in order, the title, text, creation date, limit,
                        // importance, urgency, frequency and status names. The row Tag holds the
                        // ID column, which the finish handler parses back into an integer.
                        string[] items = new string[8];
                        items[0] = dr["PlanTitle"].ToString();
                        items[1] = dr["PlanText"].ToString();
                        items[2] = dr["Createdate"].ToString();
                        items[3] = dr["tasklimitname"].ToString();
                        items[4] = dr["MajorLevelName"].ToString();
                        items[5] = dr["UrgentLevelName"].ToString();
                        items[6] = dr["ExecFreqName"].ToString();
                        items[7] = dr["PlanStatusName"].ToString();
                        ListViewItem lvs = new ListViewItem(items);
                        lvs.Tag = dr["ID"];
                        lvplanfile.Items.Add(lvs);
                    }
                }
            }
            catch (Exception ee) { MessageBox.Show(ee.Message); }
        }

        private void 刷新计划ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reloads the plan list in the same way as after finishing plans.
            ShowPlanList(0);
        }
        #endregion

        #region 查找文档
        /// <summary>
        /// 文档内容查找
        /// </summary> 
        private void mnuFindbyText_Click(object sender, EventArgs e)
        {
            try
            {
                //文档查找
                frm_findBytext fbt = new frm_findBytext();

                // The find dialog is relabelled for content search before it is shown.
                fbt.Text = "按文档内容查找";
                fbt.label1.Text = "文档内容";

                fbt.ShowDialog();
                //如果按取消则退出
                if (fbt.DialogResult != DialogResult.OK)
                {
                    return;
                }
                //查找内容
                string finddoctext = fbt.textBox1.Text.Trim();

                // Only these types are fetched; .rtf is searched through Word like .doc.
                string like = @" (FileType='txt' or FileType='rtf' or FileType='doc' or FileType='docx')";
                // searchFileList is a form field. It is filled with every file of these four types
                // and then filtered in place, so findfile is called only once the field holds the
                // matches.
                searchFileList = SolrifenOpts.solrifen_fileFind(cnnInfo, like, 4);
                    //获取父文件夹路径
                    string dirpath = "";
                    int ptr = 0;
                    for (int i = 0; i < searchFileList.Count; i++)
                    {
                        // As in the temporary list, the folder path is looked up only when
                        // folderID changes from the previous file's.
                        if (ptr != searchFileList[i].folderID)
                        {
                            ptr = searchFileList[i].folderID;
                            dirpath = SOLRIFENFunction.GetFolderPath(cnnInfo, searchFileList[i].folderID, "");
                        }

                        string fileName = Path.Combine(dirpath, searchFileList[i].fileName);
                        if (!File.Exists(fileName))
                        {
                            // Files missing on disk are dropped, and i is stepped back so the next
                            // entry, which has moved into this index, is not skipped.
                            searchFileList.RemoveAt(i);
                            i--;
                            continue;
                        }
                        FileInfo fileinfo = new FileInfo(fileName);
                        string extension = fileinfo.Extension.ToLower();
                        // The extension comes from the file on disk, not from the FileType column.
                        // Plain text is searched directly and Word-type files through Doc2Text; a
                        // true result keeps the entry by skipping the removal below.
                        switch (extension)
                        {
                            case ".txt":
                                if (SOLRIFENFunction.FileContextFind(fileinfo.FullName.ToString(), finddoctext))
                                {
                                    continue;
                                }
                                break;
                            case ".doc":
                            case ".docx":
                            case ".rtf":
                                if (Doc2Text(fileinfo.FullName.ToString(), finddoctext))
                                {
                                    continue;
                                }
                                break;
                            default:
                                break;
                                
                        }
                        searchFileList.RemoveAt(i);
                        // Any file that reaches this point did not match the text, or has an
                        // extension with no content search. It is dropped from the
                        // result, and the index is stepped back so no entry is skipped.
                        i--;
                    }
                // findfile is called after filtering, even when no file matched.
                findfile();
            }
            catch
            { 
            }
        }
        #endregion
    }
}
