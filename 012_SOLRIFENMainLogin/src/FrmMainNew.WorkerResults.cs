/*
 * Turns the rows that a BackgroundWorker reports into list views, status-bar text and folder trees
 * on the main form. Producers such as ShowAllFile, showSearchFiles and fileTran build one string
 * array per file and pass it through bw.ReportProgress. bw_ProgressChanged reads that array by
 * fixed index positions, and the shared Worktype field decides which layout applies.
 * bw_RunWorkerCompleted then adds any rows still held in the buffer, resets the status bar and
 * shows the final counts. Import and search share the fileItems buffer and the fileCount field;
 * the completion handler sets fileItems to null, so a new 100-slot array must be in place before
 * the next import or search reports rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;

using SOLRIFEN.Common.PlugInInterface;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.FileDiff;
using SOLRIFEN.FormBase;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.Utility;

namespace SOLRIFEN.MainLogin
{
    public partial class FrmMainNew : Form
    {
        #region 事件
        /// <summary>
        /// Runs once for each ReportProgress call and ignores ProgressPercentage. The string array
        /// in e.UserState is read by index, following the layout its producer used for the current
        /// Worktype. The outer catch swallows any exception, such as a failed cast, a short array
        /// or a progress value out of range, so a bad report is simply dropped.
        /// </summary>
        void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                switch (Worktype)
                {
                    case WorkType.Is_ShowMenu:
                    case WorkType.Is_ShowFile:
                        try
                        {
                            // Layout from ShowAllFile: indexes 0–6 are display columns, 7 is the
                            // folder path, 8 is the isdelete flag, 9 is the record id and 10 is
                            // the remark. Only the first eight become list columns.
                            string[] ls_arrReturn = (string[])e.UserState;
                            string[] ls_arrItems = new string[8];
                            ls_arrItems[0] = ls_arrReturn[0];
                            ls_arrItems[1] = ls_arrReturn[1];
                            ls_arrItems[2] = ls_arrReturn[2];
                            ls_arrItems[3] = ls_arrReturn[3];
                            ls_arrItems[4] = ls_arrReturn[4];
                            ls_arrItems[5] = ls_arrReturn[5];
                            ls_arrItems[6] = ls_arrReturn[6];

                            string s_path = "";
                            // Stored paths beginning with the relative prefix ".\Data\" are
                            // rebased onto GlobalParams.DataPath; the 7 is the length of that
                            // prefix. A shorter path is kept as stored.
                            if (ls_arrReturn[7].StartsWith(".\\Data\\", StringComparison.Ordinal))
                            {
                                // For example, a stored path of .\Data\Docs\A becomes
                                // GlobalParams.DataPath followed by Docs\A.
                                s_path = GlobalParams.DataPath + ls_arrReturn[7].Substring(7, ls_arrReturn[7].Length - 7);
                            }
                            else
                            {
                                s_path = ls_arrReturn[7];
                            }
                            ls_arrItems[7] = s_path;

                            // A row is placed by its isdelete flag: "0" goes to the all-files list
                            // and "1" to the recover list. A locked row is also copied into the
                            // lock list, so one file can appear in two lists. Each list gets its
                            // own ListViewItem because WinForms lets an item belong to only one
                            // ListView at a time.
                            if (ls_arrReturn[8] == "0")
                            {
                                ListViewItem newItem = new ListViewItem(ls_arrItems);
                                newItem.Tag = ls_arrReturn[9];
                                newItem.ToolTipText = ls_arrReturn[10];
                                listViewIcon(newItem, s_path + "\\" + ls_arrItems[0], ls_arrItems[2]);
                                lvallfile.Items.Add(newItem);
                            }
                            // This is the text that the producers put in column 3 when islock is
                            // 1.
                            if (ls_arrReturn[3] == "锁定")
                            {
                                ListViewItem newItem1 = new ListViewItem(ls_arrItems);
                                newItem1.Tag = ls_arrReturn[9];
                                newItem1.ToolTipText = ls_arrReturn[10];
                                listViewIcon(newItem1, s_path + "\\" + ls_arrItems[0], ls_arrItems[2]);
                                lvlockfile.Items.Add(newItem1);
                            }
                            if (ls_arrReturn[8] == "1")
                            {
                                ListViewItem newItem2 = new ListViewItem(ls_arrItems);
                                newItem2.Tag = ls_arrReturn[9];
                                newItem2.ToolTipText = ls_arrReturn[10];
                                listViewIcon(newItem2, s_path + "\\" + ls_arrItems[0], ls_arrItems[2]);
                                lvrecoverfile.Items.Add(newItem2);
                            }
                        }
                        catch { }
                        break;

                    case WorkType.Is_TranFile:
                        // Index 9 is a kind code. "0" updates the progress display, "1" to "3" are
                        // result rows for the same, similar and different lists, and "4" to "6"
                        // only change the status text.
                        string[] ls_TranFileReturn = (string[])e.UserState;
                        string[] ls_TranFileItems = new string[8];

                        switch (ls_TranFileReturn[9])
                        {
                            case "0":
                                tsslState.Text = ls_TranFileReturn[0];
                                // The counts come from the TranCount and TranFileNum fields, not
                                // from the report. For example, TranCount 5 and TranFileNum 20
                                // show " 5/20 ". The bar value must stay within the bar's range,
                                // or the setter throws and the outer catch drops the update.
                                file_count.Text = " " + TranCount.ToString() + "/" + TranFileNum.ToString() + " ";
                                toolStripProgressBar1.Value = TranCount;

                                // Trantype 0 sorts into all three categories and updates all three
                                // counters, while 1, 2 and 3 update only their own category. A
                                // counter label is written only when its count is above zero, so a
                                // zero category keeps whatever text it had before.
                                switch (Trantype)
                                {
                                    case 0:
                                        if (TranAlikeCount > 0)
                                        {
                                            tsslAlikeNum.Text = "相同文档:" + TranAlikeCount.ToString() + "个";
                                        }
                                        if (TranlikeCount > 0)
                                        {
                                            tsslLikeNum.Text = "相似文档:" + TranlikeCount.ToString() + "个";
                                        }
                                        if (TranNotlikeCount > 0)
                                        {
                                            tsslNotLikeNum.Text = "不同文档:" + TranNotlikeCount.ToString() + "个";
                                        }
                                        break;
                                    case 1:
                                        if (TranAlikeCount > 0)
                                        {
                                            tsslAlikeNum.Text = "相同文档:" + TranAlikeCount.ToString() + "个";
                                        }
                                        break;
                                    case 2:
                                        if (TranlikeCount > 0)
                                        {
                                            tsslLikeNum.Text = "相似文档:" + TranlikeCount.ToString() + "个";
                                        }
                                        break;
                                    case 3:
                                        if (TranNotlikeCount > 0)
                                        {
                                            tsslNotLikeNum.Text = "不同文档:" + TranNotlikeCount.ToString() + "个";
                                        }
                                        break;
                                }
                                break;

                            case "1":
                            case "2":
                            case "3":
                                // This try covers only the building of this row, so a malformed
                                // row is lost without affecting later reports.
                                try
                                {
                                    ls_TranFileItems[0] = ls_TranFileReturn[0];
                                    ls_TranFileItems[1] = ls_TranFileReturn[1];
                                    ls_TranFileItems[2] = ls_TranFileReturn[2];
                                    ls_TranFileItems[3] = ls_TranFileReturn[3];
                                    ls_TranFileItems[4] = ls_TranFileReturn[4];
                                    ls_TranFileItems[5] = ls_TranFileReturn[5];
                                    ls_TranFileItems[6] = ls_TranFileReturn[6];
                                    ls_TranFileItems[7] = ls_TranFileReturn[7];
                                    ListViewItem newItem2 = new ListViewItem(ls_TranFileItems);
                                    // Result rows start checked; the save branches of the
                                    // completion handler later remove checked rows from these
                                    // lists.
                                    newItem2.Checked = true;
                                    newItem2.Tag = ls_TranFileReturn[8];
                                    // Only the exact string "true" at index 10 gives a silver
                                    // background. Anything else, including a missing or null
                                    // value, gives white.
                                    if (ls_TranFileReturn[10] == "true")
                                    {
                                        newItem2.BackColor = Color.Silver;
                                    }
                                    else
                                    {
                                        newItem2.BackColor = Color.White;
                                    }
                                    // Unlike the ShowMenu/ShowFile branch, the directory at index
                                    // 7 is used as reported, with no .\Data\ rebasing.
                                    listViewIcon(newItem2, ls_TranFileReturn[7] + "\\" + ls_TranFileReturn[0], ls_TranFileReturn[2]);
                                    if (ls_TranFileReturn[9] == "1")
                                    {
                                        tsslState.Text = "正在显示相同文档数据 ";
                                        lvalikefile.Items.Add(newItem2);
                                    }
                                    if (ls_TranFileReturn[9] == "2")
                                    {
                                        tsslState.Text = "正在显示相似文档数据 ";
                                        lvlikefile.Items.Add(newItem2);
                                    }
                                    if (ls_TranFileReturn[9] == "3")
                                    {
                                        tsslState.Text = "正在显示不同文档数据 ";
                                        lvnotlikefile.Items.Add(newItem2);
                                    }
                                }
                                catch { }
                                break;

                            case "4":
                                tsslState.Text = "处理相同文档：" + ls_TranFileReturn[0];
                                break;
                            case "5":
                                tsslState.Text = "处理相似文档：" + ls_TranFileReturn[0];
                                break;
                            case "6":
                                tsslState.Text = "处理不同文档：" + ls_TranFileReturn[0];
                                break;
                        }
                        break;

                    case WorkType.Is_Import:
                        #region 数据导入
                        try
                        {
                            // Import layout: indexes 0–6 are display columns and 7 is the file's
                            // directory.
                            string[] ls_arrReturn = (string[])e.UserState;

                            string[] ls_arrItems = new string[8];
                            ls_arrItems[0] = ls_arrReturn[0];
                            ls_arrItems[1] = ls_arrReturn[1];
                            ls_arrItems[2] = ls_arrReturn[2];
                            ls_arrItems[3] = ls_arrReturn[3];
                            ls_arrItems[4] = ls_arrReturn[4];
                            ls_arrItems[5] = ls_arrReturn[5];
                            ls_arrItems[6] = ls_arrReturn[6];
                            ls_arrItems[7] = ls_arrReturn[7];

                            ListViewItem newItem = new ListViewItem(ls_arrItems);
                            newItem.Checked = true;
                            listViewIcon(newItem, ls_arrReturn[7] + "\\" + ls_arrReturn[0], ls_arrReturn[2]);
                            // New items are kept in fileItems and added to the list 100 at a time
                            // through AddRange instead of one by one. For example, 250 imported
                            // files cause AddRange calls at the 100th and 200th rows, and the last
                            // 50 are added by bw_RunWorkerCompleted.
                            fileItems[fileCount] = newItem;
                            fileCount++;
                            if (fileCount == 100)
                            {
                                lvImportfile.Items.AddRange(fileItems);
                                fileItems = new ListViewItem[100];
                                fileCount = 0;
                            }

                            tsslState.Text = "正在导入：" + ls_arrReturn[7] + "\\" + ls_arrReturn[0];
                            // The left-hand count only includes items already added to the list
                            // view, so it can trail the real progress by up to 99. After 150
                            // reports it shows 100/Max. The bar grows by one per row, whatever the
                            // report's percentage.
                            file_count.Text = lvImportfile.Items.Count.ToString() + "/" + toolStripProgressBar1.Maximum.ToString();
                            toolStripProgressBar1.Value = toolStripProgressBar1.Value + 1;

                        }
                        catch { }
                        #endregion
                        break;

                    case WorkType.Is_SaveFile1:
                    case WorkType.Is_SaveFile2:
                        // Save layout: index 3 is the status text and index 4 is a zero-based
                        // position. For example, "4" shows "5/Max" and sets the bar to 4. A
                        // non-numeric value throws out to the outer catch.
                        string[] ls_str = (string[])e.UserState;
                        tsslState.Text = ls_str[3];
                        int ln_num = Int32.Parse(ls_str[4]);
                        file_count.Text = (ln_num + 1).ToString() + "/" + toolStripProgressBar1.Maximum.ToString();
                        toolStripProgressBar1.Value = ln_num;
                        break;

                    case WorkType.Is_SearchFile:
                        #region 查找
                        // Layout from showSearchFiles: indexes 0–7 are columns ending with the
                        // directory, 8 is the record id and 9 is the remark. There is no inner try
                        // here, so a bad row is dropped by the outer catch.
                        string[] result = (string[])e.UserState;

                        string[] items = new string[8];
                        items[0] = result[0];
                        items[1] = result[1];
                        items[2] = result[2];
                        items[3] = result[3];
                        items[4] = result[4];
                        items[5] = result[5];
                        items[6] = result[6];
                        items[7] = result[7];

                        ListViewItem newItem_s = new ListViewItem(items);
                        listViewIcon(newItem_s, result[7] + "\\" + items[0], items[2]);
                        newItem_s.Tag = result[8];
                        newItem_s.ToolTipText = result[9];
                        // Uses the same 100-item batching as import; the partly filled buffer is
                        // added when the worker completes.
                        fileItems[fileCount] = newItem_s;
                        fileCount++;
                        if (fileCount == 100)
                        {
                            lvFindFile.Items.AddRange(fileItems);
                            fileItems = new ListViewItem[100];
                            fileCount = 0;
                        }
                        toolStripProgressBar1.Value = toolStripProgressBar1.Value + 1;
                        #endregion
                        break;
                }
            }
            catch { }
            // Set after every report so the wait cursor stays in place while the worker is
            // running.
            Cursor.Current = Cursors.WaitCursor;
        }

        /// <summary>
        /// Clears the status-bar fields and hides the progress controls first, then reports a
        /// cancel or error, then finishes the work for the current Worktype. Last, it recomputes
        /// the menu state and restores the cursor. Any exception is shown in a message box instead
        /// of being swallowed.
        /// </summary>
        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                string result = "";
                file_count.Text = "";
                tsslState.Text = "";
                tsslAlikeNum.Text = "";
                tsslLikeNum.Text = "";
                tsslNotLikeNum.Text = "";
                toolStripProgressBar1.Visible = false;

                lvstatus.Visible = false;
                lblProess.Visible = false;

                // These messages appear before the switch, so the finishing steps for Worktype
                // still run after a cancel or an error.
                if (e.Cancelled)
                {
                    result = "处理中止!";
                    MessageBox.Show(result, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                if (e.Error != null)
                {
                    result = "Error: " + e.Error.Message;
                    MessageBox.Show(result, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                switch (Worktype)
                {
                    case WorkType.Is_ShowMenu:
                        // Nodes[0] is the root node that folderTreeShow adds first. If the tree is
                        // empty, this throws and the error is shown by the catch below.
                        tcFolder.ExpandAll();
                        tcFolder.Nodes[0].Select();
                        break;
                    case WorkType.Is_ShowFile:
                        file_count.Text = "共有 " + lvallfile.Items.Count.ToString() + " 个文档";
                        break;

                    case WorkType.Is_Import:
                        #region 数据导入
                        // Copies only the filled slots, fileCount of them, so the unused tail of
                        // the 100-slot buffer is left out. For example, after 250 rows fileCount
                        // is 50. fileItems is then set to null, so the next import or search needs
                        // a new buffer.
                        ListViewItem[] items = new ListViewItem[fileCount];
                        for (int i = 0; i < fileCount; i++)
                        {
                            items[i] = fileItems[i];
                        }
                        lvImportfile.Items.AddRange(items);
                        fileItems = null;
                        fileCount = 0;
                        tsslState.Text = "导入完成";
                        file_count.Text = "共导入 " + lvImportfile.Items.Count.ToString() + " 个文档";
                        // Clears the flag that fileTran sets to true when it starts.
                        isNotItemChecked = false;
                        #endregion
                        break;

                    case WorkType.Is_TranFile:
                        tsslState.Text = "整理完成";
                        // Tabs are matched with Contains, so a title still matches after the count
                        // is added. For example, "相同[12]" still contains "相同" the next time this
                        // runs.
                        foreach (Crownwood.DotNetMagic.Controls.TabPage tp in this.tbgImportFile.ActiveLeaf.TabPages)
                        {
                            if (tp.Title.Contains("相同"))
                            {
                                tp.Title = "相同[" + lvalikefile.Items.Count.ToString() + "]";
                            }
                            if (tp.Title.Contains("相似"))
                            {
                                tp.Title = "相似[" + lvlikefile.Items.Count.ToString() + "]";
                            }
                            if (tp.Title.Contains("不同"))
                            {
                                tp.Title = "不同[" + lvnotlikefile.Items.Count.ToString() + "]";
                            }
                        }

                        // At completion the labels show the real row counts of the result lists,
                        // but whether a label is shown still depends on the Tran counters, as in
                        // the progress branch.
                        switch (Trantype)
                        {
                            case 0:
                                if (TranAlikeCount > 0)
                                {
                                    tsslAlikeNum.Text = "相同文档:" + lvalikefile.Items.Count.ToString() + "个";
                                }
                                if (TranlikeCount > 0)
                                {
                                    tsslLikeNum.Text = "相似文档:" + lvlikefile.Items.Count.ToString() + "个";
                                }
                                if (TranNotlikeCount > 0)
                                {
                                    tsslNotLikeNum.Text = "不同文档:" + lvnotlikefile.Items.Count.ToString() + "个";
                                }
                                break;
                            case 1:
                                if (TranAlikeCount > 0)
                                {
                                    tsslAlikeNum.Text = "相同文档:" + lvalikefile.Items.Count.ToString() + "个";
                                }
                                break;
                            case 2:
                                if (TranlikeCount > 0)
                                {
                                    tsslLikeNum.Text = "相似文档:" + lvlikefile.Items.Count.ToString() + "个";
                                }
                                break;
                            case 3:
                                if (TranNotlikeCount > 0)
                                {
                                    tsslNotLikeNum.Text = "不同文档:" + lvnotlikefile.Items.Count.ToString() + "个";
                                }
                                break;
                        }
                        // Shows the total as both values, for example " 20/20 ", because the run
                        // is finished.
                        file_count.Text = " " + TranFileNum.ToString() + "/" + TranFileNum.ToString() + " ";
                        isNotItemChecked = false;

                        result = "共处理的文档数量：" + lvImportfile.Items.Count.ToString() + "                               节省字节数量：\n" +
                                 "处理的相同文档数量：" + TranAlikeCount.ToString() +
                                 "                               节省字节数量：" +
                                 "处理的近似文档数量：" + TranlikeCount.ToString() +
                                 "                               节省字节数量：" +
                                 "处理的无效文档数量：                               节省字节数量：";
                        break;

                    // Removes every checked row from the import list and from each result list
                    // that exists.
                    case WorkType.Is_SaveFile1:
                        tsslState.Text = "保存成功";
                        // Decreasing i after RemoveAt makes the loop look again at the row that
                        // moved into slot i. For example, with rows [A checked, B checked, C], A
                        // is removed, i goes back to 0, B is removed, and then C stays.
                        for (int i = 0; i < lvImportfile.Items.Count; i++)
                        {
                            if (lvImportfile.Items[i].Checked)
                            {
                                lvImportfile.Items.RemoveAt(i);
                                i--;
                            }
                        }

                        if (lvalikefile != null)
                        {
                            for (int i = 0; i < lvalikefile.Items.Count; i++)
                            {
                                if (lvalikefile.Items[i].Checked)
                                {
                                    lvalikefile.Items.RemoveAt(i);
                                    i--;
                                }
                            }
                        }

                        if (lvlikefile != null)
                        {
                            for (int i = 0; i < lvlikefile.Items.Count; i++)
                            {
                                if (lvlikefile.Items[i].Checked)
                                {
                                    lvlikefile.Items.RemoveAt(i);
                                    i--;
                                }
                            }
                        }
                        if (lvnotlikefile != null)
                        {
                            for (int i = 0; i < lvnotlikefile.Items.Count; i++)
                            {
                                if (lvnotlikefile.Items[i].Checked)
                                {
                                    lvnotlikefile.Items.RemoveAt(i);
                                    i--;
                                }
                            }
                        }
                        MessageBox.Show("文档保存成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;

                    // Removes checked rows in the same way as Is_SaveFile1, but shows no message
                    // box and rebuilds the folder tree afterwards.
                    case WorkType.Is_SaveFile2:
                        tsslState.Text = "保存成功";
                        for (int i = 0; i < lvImportfile.Items.Count; i++)
                        {
                            if (lvImportfile.Items[i].Checked)
                            {
                                lvImportfile.Items.RemoveAt(i);
                                i--;
                            }
                        }

                        if (lvalikefile != null)
                        {
                            for (int i = 0; i < lvalikefile.Items.Count; i++)
                            {
                                if (lvalikefile.Items[i].Checked)
                                {
                                    lvalikefile.Items.RemoveAt(i);
                                    i--;
                                }
                            }
                        }
                        if (lvlikefile != null)
                        {
                            for (int i = 0; i < lvlikefile.Items.Count; i++)
                            {
                                if (lvlikefile.Items[i].Checked)
                                {
                                    lvlikefile.Items.RemoveAt(i);
                                    i--;
                                }
                            }
                        }
                        if (lvnotlikefile != null)
                        {
                            for (int i = 0; i < lvnotlikefile.Items.Count; i++)
                            {
                                if (lvnotlikefile.Items[i].Checked)
                                {
                                    lvnotlikefile.Items.RemoveAt(i);
                                    i--;
                                }
                            }
                        }

                        // Clearing first is needed because folderTreeShow always adds a new root
                        // node and never removes the existing ones.
                        tcFolder.Nodes.Clear();
                        folderTreeShow(tcFolder, cnnInfo);
                        break;

                    case WorkType.Is_SearchFile:
                        #region 查找
                        // Adds the partly filled search buffer, in the same way as the import
                        // branch, and then sets the buffer to null.
                        ListViewItem[] items_ = new ListViewItem[fileCount];
                        for (int i = 0; i < fileCount; i++)
                        {
                            items_[i] = fileItems[i];
                        }
                        lvFindFile.Items.AddRange(items_);
                        fileItems = null;
                        fileCount = 0;
                        file_count.Text = "共有 " + lvFindFile.Items.Count.ToString() + " 个文档";
                        #endregion
                        break;
                }
                // Runs after every Worktype, so the menu state always matches the active tab once
                // a run has finished.
                setMenuEnabled(tabGroups.ActiveTabPage.Title);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Reports each entry in searchFileList as a 10-element row for the Is_SearchFile branch.
        /// The folder path is looked up only when folderID differs from the previous row's, so runs
        /// of rows in the same folder share one lookup. oldfolderID starts at 0, so a first row
        /// whose folderID is 0 gets no lookup and keeps an empty path. Any exception ends the loop
        /// without notice.
        /// </summary>
        private void showSearchFiles()
        {
            try
            {
                string[] items;
                string s_path = "";
                int oldfolderID = 0;
                int num = 0;
                FileInfo fileinfo;
                foreach (SOLRIFEN_FileList fileList in searchFileList)
                {
                    items = new string[10];
                    if (oldfolderID != fileList.folderID)
                    {
                        s_path = SOLRIFENFunction.GetFolderPath(cnnInfo, fileList.folderID, "");
                        oldfolderID = fileList.folderID;
                    }
                    // An s_path without the prefix is used as stored. This runs on every row, so after the first
                    // rebase later rows of the same folder skip the prefix because it no longer
                    // matches.
                    if (s_path.StartsWith(".\\Data\\", StringComparison.Ordinal)) s_path = GlobalParams.DataPath + s_path.Substring(7, s_path.Length - 7);
                    // If the file exists on disk, its file-system times are shown. Otherwise the
                    // stored modifyDate is used and the access and creation columns are left
                    // blank.
                    fileinfo = new FileInfo(Path.Combine(s_path, fileList.fileName.ToString()));
                    items[0] = fileList.fileName.ToString();
                    items[1] = fileList.fileSize.ToString();
                    items[2] = fileList.fileType.ToString();
                    // Only islock == 1 counts as locked; any other value is shown as unlocked.
                    items[3] = fileList.islock == 1 ? "锁定" : "未锁定";
                    if (fileinfo.Exists)
                    {
                        items[4] = fileinfo.LastWriteTime.ToString();
                        items[5] = fileinfo.LastAccessTime.ToString() == null ? "" : fileinfo.LastAccessTime.ToString();
                        items[6] = fileinfo.CreationTime.ToString() == null ? "" : fileinfo.CreationTime.ToString();
                    }
                    else
                    {
                        items[4] = fileList.modifyDate.ToString();
                        items[5] = "";
                        items[6] = "";
                    }
                    items[7] = s_path;
                    items[8] = fileList.id.ToString();
                    items[9] = fileList.remark;
                    num++;
                    // The percentage passed is the running row number, starting at 1.
                    bw.ReportProgress(num, items);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a one-level folder tree: a root node tagged 0, with one child for each folder
        /// returned by SelectFolder, tagged with that folder's Id. ShowAllFile later parses these
        /// Tags as folder ids. The method adds to the tree without clearing it, so callers clear it
        /// first. If an exception happens after the root is added, the root stays in the tree.
        /// </summary>
        public void folderTreeShow(TreeControl tcFolder, ConnInfo cnnInfo)
        {
            tcFolder.ImageList = imageList1;
            try
            {

                Node newNode = new Node("全部");
                newNode.Tag = 0;
                newNode.Tooltip = "全部文档";
                newNode.Image = imageList1.Images["SOLRIFEN_SystemView_Tree_Root"];
                newNode.SelectedImage = imageList1.Images["SOLRIFEN_SystemView_Tree_RootSelected"];
                tcFolder.Nodes.Add(newNode);
                IList folders = SolrifenOpts.SelectFolder(cnnInfo);
                foreach (SOLRIFEN_FolderTree folder in folders)
                {

                    Node childNode = new Node(folder.FolderName);
                    childNode.Tag = folder.Id;
                    childNode.Tooltip = folder.Remark;
                    childNode.Image = imageList1.Images["SOLRIFEN_SystemView_Tree_Root"];
                    childNode.SelectedImage = imageList1.Images["SOLRIFEN_SystemView_Tree_RootSelected"];
                    newNode.Nodes.Add(childNode);
                }
                newNode.Expand();
                newNode.Select();
            }
            catch { }
        }
        #endregion 事件

        #region 函数
        /// <summary>
        /// Adds one level of child nodes from subTrees under treeNode, without recursing, and then
        /// expands everything below treeNode. Errors stop the remaining nodes and are swallowed.
        /// </summary>
        private void AddTreeNodeLeave(List<SOLRIFEN_FolderTree> subTrees, Node treeNode, int treeType, ConnInfo cnnInfo, int subTreeId)
        {
            try
            {
                List<SOLRIFEN_FolderTree> newtrees = SolrifenOpts.SelectChildFolder(cnnInfo, subTreeId);
                foreach (SOLRIFEN_FolderTree folder in subTrees)
                {
                    Node childNode = new Node(folder.FolderName);
                    childNode.Tag = folder.Id;
                    childNode.Tooltip = folder.Remark;
                    childNode.Image = imageList1.Images["SOLRIFEN_SystemView_Tree_Root"];
                    childNode.SelectedImage = imageList1.Images["SOLRIFEN_SystemView_Tree_RootSelected"];
                    treeNode.Nodes.Add(childNode);
                }
                treeNode.ExpandAll();
            }
            catch { }
        }

        /// <summary>
        /// Builds the tree depth-first. Each folder's node is added before its children are queried
        /// by folder.Id, so there is one database query per folder. Each recursive call has its own
        /// catch, so a failure only stops the remaining siblings at the level where it happens.
        /// </summary>
        private void AddTreeNode(List<SOLRIFEN_FolderTree> subTrees, Node treeNode, int treeType, ConnInfo cnnInfo)
        {
            try
            {
                List<SOLRIFEN_FolderTree> newtrees = null;
                foreach (SOLRIFEN_FolderTree folder in subTrees)
                {
                    Node childNode = new Node(folder.FolderName);
                    childNode.Tag = folder.Id;
                    childNode.Tooltip = folder.Remark;
                    childNode.Image = imageList1.Images["SOLRIFEN_SystemView_Tree_Root"];
                    childNode.SelectedImage = imageList1.Images["SOLRIFEN_SystemView_Tree_RootSelected"];

                    treeNode.Nodes.Add(childNode);
                    newtrees = SolrifenOpts.SelectChildFolder(cnnInfo, folder.Id);
                    if (newtrees.Count > 0)
                    {
                        AddTreeNode(newtrees, childNode, treeType, cnnInfo);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Reports the files of the folder whose id is in the selected tree node's Tag, filtered by
        /// fileType, as 11-element rows for the ShowMenu/ShowFile branch. It returns without
        /// reporting if no node is selected. A Tag that cannot be parsed throws, and the catch
        /// swallows it.
        /// </summary>
        public void ShowAllFile(int folderID, int fileType)
        {
            try
            {
                if (tcFolder.SelectedNode == null)
                {
                    return;
                }
                List<SOLRIFEN_FileList> list = SolrifenOpts.getFolderFile(cnnInfo, Int32.Parse((tcFolder.SelectedNode.Tag).ToString()), fileType);
                string s_path = "";
                if (list.Count > 0)
                {
                    int num = 0;
                    int oldfolderID = 0;
                    foreach (SOLRIFEN_FileList row in list)
                    {
                        // The index layout here must match the one bw_ProgressChanged reads: 7 is
                        // the path, 8 is isdelete, 9 is the id and 10 is the remark.
                        string[] items = new string[11];

                        // The path is looked up only when the folder changes. It is passed on as
                        // stored, and bw_ProgressChanged rebases any .\Data\ prefix.
                        if (oldfolderID != row.folderID)
                        {
                            oldfolderID = row.folderID;
                            s_path=SOLRIFENFunction.GetFolderPath(cnnInfo, oldfolderID, "");
                        }
                        items[0] = row.fileName.ToString();
                        items[1] = row.fileSize.ToString();
                        items[2] = row.fileType.ToString();
                        items[3] = row.islock == 1 ? "锁定" : "未锁定";
                        items[4] = row.modifyDate.ToString();
                        items[5] = row.fileLastDate.ToString();
                        items[6] = row.fileCreateDate.ToString();
                        items[7] = s_path;
                        items[8] = row.isdelete.ToString();
                        items[9] = row.id.ToString();
                        items[10] = row.remark;

                        // The percentage is the zero-based row number. Application.DoEvents then
                        // handles waiting window messages before the next row.
                        bw.ReportProgress(num, items);
                        Application.DoEvents();
                        num++;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Runs a change to the controls on the UI thread, since fileTran runs on the worker.
        /// </summary>
        private void OnUiThread(MethodInvoker change)
        {
            // Invoke waits until the UI thread has run the change, so a list clear is finished
            // before the next step of fileTran starts.
            if (InvokeRequired) Invoke(change); else change();
        }

        /// <summary>
        /// Sorts the files in Trans_List into same, similar and different groups, depending on
        /// Trantype. Each chosen pass clears its list view and runs its sorting routine. After each
        /// pass, every file recorded in HTrans_List is removed from Trans_List and HTrans_List is
        /// emptied, so later passes only see files that are not yet sorted. The passes run in this
        /// order: same, then different, then similar.
        /// </summary>
        private void fileTran()
        {
            try
            {
                OnUiThread(delegate { tsslState.Text = "处理相同文档中"; });
                Stopwatch tmr = new Stopwatch();
                tmr.Start();

                isNotItemChecked = true;
                bool isclear = SolrifenOpts.solrifen_fileTranClear(cnnInfo);

                int num = 0;
                string str_md5 = "";
                string str_sha1 = "";
                string str_crc32 = "";
                // 获取文件类型
                string strFileTypes = SolrifenOpts.GetFileType(cnnInfo, "");
                string[] arrFileTypes = Regex.Split(strFileTypes, ";", RegexOptions.IgnoreCase);
                string strKey = "";
                // An 11-element array with kind "0" goes to the progress branch. That branch reads
                // only index 0, the empty status text, and index 9; it then refreshes the counters
                // from the fields.
                string[] Result = new string[11];
                Result[9] = "0"; 
                Result[0] = ""; 
                bw.ReportProgress(0, Result);

                if (Trantype == 0 || Trantype == 1)
                {
                    OnUiThread(delegate { lvalikefile.Items.Clear(); });
                    FolderTotalFileTranAlike();

                    // Matching uses the path at index 0, compared by string value. Only the first
                    // matching entry is removed for each handled file. For example, Trans_List [a,
                    // b, c] with HTrans_List [b] leaves [a, c].
                    foreach (string[] hts in HTrans_List)
                    {
                        string[] hs = hts;
                        for (int i = 0; i < Trans_List.Count; i++)
                        {
                            if (Trans_List[i][0] == hs[0])
                            {
                                Trans_List.RemoveAt(i);
                                break;
                            }
                        }
                    }
                    HTrans_List.Clear();
                }

                if (Trantype == 0 || Trantype == 3)
                {
                    OnUiThread(delegate { lvnotlikefile.Items.Clear(); });
                    FolderTotalFileTranNotlike();

                    foreach (string[] hts in HTrans_List)
                    {
                        string[] hs = hts;
                        for (int i = 0; i < Trans_List.Count; i++)
                        {
                            if (Trans_List[i][0] == hs[0])
                            {
                                Trans_List.RemoveAt(i);
                                break;
                            }
                        }
                    }
                    HTrans_List.Clear();
                }

                if (Trantype == 0 || Trantype == 2)
                {
                    OnUiThread(delegate { lvlikefile.Items.Clear(); });
                    // Only a full sort (Trantype 0) with GlobalParams.Fileliketxt off uses the
                    // NotExact routine. A similar-only sort (Trantype 2) always uses
                    // FolderTotalFileTranlike.
                    if (Trantype == 0 && GlobalParams.Fileliketxt == false)
                    {
                        FolderTotalFileTranlike_NotExact();
                    }
                    else
                    {
                        FolderTotalFileTranlike();
                    }

                    foreach (string[] hts in HTrans_List)
                    {
                        string[] hs = hts;
                        for (int i = 0; i < Trans_List.Count; i++)
                        {
                            if (Trans_List[i][0] == hs[0])
                            {
                                Trans_List.RemoveAt(i);
                                break;
                            }
                        }
                    }
                    HTrans_List.Clear();
                }

                // In a full sort, every file still in Trans_List after the three passes is counted
                // and reported as different.
                if (Trantype == 0)
                {
                    for (int i = 0; i < Trans_List.Count; i++)
                    {
                        TranNotlikeCount++;
                        FileInfo fileinfo = new FileInfo(Trans_List[i][0]);
                        string[] NotlikeResult = new string[11];
                        NotlikeResult[0] = fileinfo.Name;
                        // The size is found by integer division. For example, 1500 bytes shows
                        // "1KB", and any file under 1024 bytes shows "0KB".
                        NotlikeResult[1] = Convert.ToString(fileinfo.Length / 1024) + "KB";
                        NotlikeResult[2] = fileinfo.Extension.Replace(".", "");
                        NotlikeResult[3] = "未锁定";
                        NotlikeResult[4] = fileinfo.LastWriteTime.ToString();
                        NotlikeResult[5] = fileinfo.LastAccessTime.ToString();
                        NotlikeResult[6] = fileinfo.CreationTime.ToString();
                        NotlikeResult[7] = fileinfo.DirectoryName;
                        NotlikeResult[8] = "";
                        // Kind "3" sends the row to the different-documents list. Index 10 is left
                        // null, so the row gets a white background.
                        NotlikeResult[9] = "3";
                        bw.ReportProgress(3, NotlikeResult);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the steps above is caught here and ends the sort, so the passes
                // still to come are skipped.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion 函数
    }
}
