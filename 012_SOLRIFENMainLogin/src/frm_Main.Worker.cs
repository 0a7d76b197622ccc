/*
 * Handles part of the main form's behaviour: in-place editing of list subitems through a text box,
 * per-tab enabling of context-menu and toolbar items, marking plans as completed, column-click
 * sorting, and one BackgroundWorker that runs several kinds of jobs. The Worktype field chooses
 * the job. bw_DoWork runs it off the UI thread, bw_ProgressChanged turns the string arrays the job
 * reports into ListView rows and status-bar text, and bw_RunWorkerCompleted resets the status bar,
 * applies that job's finishing steps and recomputes menu states through setMenuEnabled. InitBW has
 * to run before the worker starts so the three handlers are attached. Worktype has to keep its
 * value from start to completion, because all three handlers read it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SOLRIFEN.Utility;

namespace SOLRIFEN.MainLogin
{
    public partial class frm_Main : Form
    {
        #region 子项编辑事件
        //用于设置子项是否被改变
        bool m_tbchange = false;
        /// <summary>
        /// 文本编辑事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_tb_TextChanged(object sender, EventArgs e)
        {
            //不允许名称为空字符串
            TextBox t = (TextBox)sender;
            // Blank or whitespace-only text is ignored, so clearing the box never blanks the
            // subitem. Otherwise the text is copied into the subitem held in m_tb.Tag with CRLF
            // pairs removed, so a multi-line box still yields a one-line value, and m_tbchange
            // records that an edit happened.
            if (t.Text.Trim() == "")
            {
            }
            else if ((sender as TextBox).Tag is ListViewItem.ListViewSubItem)
            {//字符串添加到子项中
                (m_tb.Tag as ListViewItem.ListViewSubItem).Text = m_tb.Text.Replace("\r\n", "");
                //设置子项为以改变
                m_tbchange = true;
            }
        }

        /// <summary>
        /// 列表选中项改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvw_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Hides the edit box as soon as the list selection moves, then detaches itself, so it
            // runs at most once until something attaches it again.
            m_tb.Visible = false;
            //取消选中项改变事件
            m_lvwRename.SelectedIndexChanged -= new EventHandler(lvw_SelectedIndexChanged);
        }
        /// <summary>
        /// 文本框按键事件，回车结束编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_tb_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits the edit through the same tb_Leave path used when focus leaves the
            // box; with blank text Enter does nothing and editing continues.
            if (e.KeyCode == Keys.Return)
            {
                TextBox t = (TextBox)sender;
                if (t.Text.Trim() != "")
                {
                    tb_Leave(sender, new EventArgs());
                }
            }
        }

        /// <summary>
        /// 文件回退
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rmfileVer_Click(object sender, EventArgs e)
        {
            // Passes the identical-files list lvalikefile to file_Version.
            file_Version(lvalikefile);
        }
        public void file_Version(ListView lv)
        {
        }

        /// <summary>
        /// The drop status text is cleared on every page change; a null page returns right after
        /// that, leaving currentPageTitle and the menu states as they were.
        /// </summary>
        private void tabGroups_PageChanged_1(Crownwood.DotNetMagic.Controls.TabbedGroups tg, Crownwood.DotNetMagic.Controls.TabPage tp)
        {
            tsslDropStatus.Text = "";
            if (tp == null) return;
            currentPageTitle = tp.Title;
            // The stored title and the menu states both come from the new page's title, so menus
            // always match the tab the user sees.
            setMenuEnabled(tp.Title);
        }
        /// <summary>
        /// 设置右键菜单和工具条菜单是否可用
        /// </summary>
        /// <param name="Title"></param>
        private void setMenuEnabled(string Title)
        {
            // Every tab starts from the same base with these toolbar buttons and temp-file items
            // off, so the switch below only has to turn items on.
            toolStripButton1.Enabled = false;
            btwarrange.Enabled = false;
            btwLock.Enabled = false;
            btDeleteLikeFile.Enabled = false;

            rmfileSetTemp.Enabled = false;
            rmfileDelTemp.Enabled = false;
            rmfileshowTemp.Enabled = false;

            rmfileSetTemp.Enabled = false;

            // lv stays null for tabs that have no file list here (plans, imports, any unknown
            // title), which later skips the per-file menu section entirely.
            ListView lv = null;
            switch (Title)
            {
                case "全部":
                    lv = lvallfile;
                    btwLock.Enabled = true;
                    rmfileSetTemp.Enabled = true;
                    rmfileDelTemp.Enabled = false;
                    break;
                case "临时文件":
                    lv = lvtempfile;
                    btwLock.Enabled = true;
                    rmfileSetTemp.Enabled = true;
                    rmfileDelTemp.Enabled = true;
                    rmfileshowTemp.Enabled = true;
                    rmfileCompare.Enabled = false;
                    break;
                case "锁定文件":
                    lv = lvlockfile;
                    break;
                case "回收站":
                    lv = lvrecoverfile;
                    break;
                // On the plan tab "new" is always available, while "finish" and "link" need at
                // least one plan row.
                case "计划任务":
                    if (lvplanfile.Items.Count == 0)
                    {
                        rmnuplannew.Enabled = true;
                        rmnuplanfinish.Enabled = false;
                        rmnuplanlink.Enabled = false;
                    }
                    else
                    {
                        rmnuplannew.Enabled = true;
                        rmnuplanfinish.Enabled = true;
                        rmnuplanlink.Enabled = true;
                    }
                    break;
                case "近期访问":
                    lv = lvnearfile;
                    btwLock.Enabled = true;
                    rmfileSetTemp.Enabled = true;
                    rmfileDelTemp.Enabled = false;
                    break;
                case "查找文档":
                    lv = lvFindFile;
                    toolStripButton1.Enabled = false;
                    btwLock.Enabled = true;
                    rmfileSetTemp.Enabled = true;
                    rmfileDelTemp.Enabled = false;
                    break;
                // On the import tab these toolbar buttons stay on whatever the list holds, because
                // lv is left null and the empty-list branch below never resets them.
                case "导入文件":
                    toolStripButton1.Enabled = true;
                    btwarrange.Enabled = true;
                    rmfileSetTemp.Enabled = true;
                    rmfileDelTemp.Enabled = false;
                    break;

                default:
                    break;
            }
            // Three outcomes: no list leaves only the first switch's settings; an empty list turns
            // every per-file item and three toolbar buttons off, overriding earlier enables (for
            // example "全部" with 0 files ends with btwLock off); a non-empty list goes to the
            // per-title switch.
            if (lv == null)
            {
            }
            else if (lv.Items.Count == 0)
            {
                rmfileCZ.Enabled = false;
                rmfileInfo.Enabled = false;
                rmfileRename.Enabled = false;
                rmfileEdit.Enabled = false;
                rmfilePreview.Enabled = false;
                rmfileFL.Enabled = false;
                rmfileVer.Enabled = false;
                rmfileCompare.Enabled = false;
                rmfileLock.Enabled = false;
                rmfileUnLock.Enabled = false;
                rmfileDel.Enabled = false;
                rmfileRestore.Enabled = false;
                rmfileRealDel.Enabled = false;
                rmfileSendMail.Enabled = false;
                rmfileOut.Enabled = false;
                rmfileremark.Enabled = false;
                rmfileopen.Enabled = false;

                toolStripButton1.Enabled = false;
                btwarrange.Enabled = false;
                btwLock.Enabled = false;
            }
            else
            {
                // Example: a non-empty "锁定文件" list enables everything except Lock, Restore and
                // permanent delete, while a non-empty "回收站" list enables only version, restore,
                // permanent delete and open.
                switch (Title)
                {
                    case "全部":
                    case "近期访问":
                    case "查找文档":
                        rmfileCZ.Enabled = true;
                        rmfileInfo.Enabled = true;
                        rmfileRename.Enabled = true;
                        rmfileEdit.Enabled = true;
                        rmfilePreview.Enabled = true;
                        rmfileFL.Enabled = true;
                        rmfileVer.Enabled = true;
                        rmfileCompare.Enabled = true;
                        rmfileLock.Enabled = true;
                        rmfileUnLock.Enabled = true;
                        rmfileDel.Enabled = true;
                        rmfileRestore.Enabled = false;
                        rmfileRealDel.Enabled = false;
                        rmfileSendMail.Enabled = true;
                        rmfileOut.Enabled = true;
                        rmfileremark.Enabled = true;
                        rmfileopen.Enabled = true;
                        break;
                    case "临时文件":
                        rmfileCZ.Enabled = true;
                        rmfileInfo.Enabled = true;
                        rmfileRename.Enabled = false;
                        rmfileEdit.Enabled = false;
                        rmfilePreview.Enabled = true;
                        rmfileFL.Enabled = false;
                        rmfileVer.Enabled = false;
                        rmfileCompare.Enabled = false;
                        rmfileLock.Enabled = false;
                        rmfileUnLock.Enabled = false;
                        rmfileDel.Enabled = false;
                        rmfileRestore.Enabled = false;
                        rmfileRealDel.Enabled = false;
                        rmfileSendMail.Enabled = true;
                        rmfileOut.Enabled = true;
                        rmfileremark.Enabled = false;
                        rmfileopen.Enabled = true;
                        break;
                    case "锁定文件":
                        rmfileCZ.Enabled = true;
                        rmfileInfo.Enabled = true;
                        rmfileRename.Enabled = true;
                        rmfileEdit.Enabled = true;
                        rmfilePreview.Enabled = true;
                        rmfileFL.Enabled = true;
                        rmfileVer.Enabled = true;
                        rmfileCompare.Enabled = true;
                        rmfileLock.Enabled = false;
                        rmfileUnLock.Enabled = true;
                        rmfileDel.Enabled = true;
                        rmfileRestore.Enabled = false;
                        rmfileRealDel.Enabled = false;
                        rmfileSendMail.Enabled = true;
                        rmfileOut.Enabled = true;
                        rmfileremark.Enabled = true;
                        rmfileopen.Enabled = true;
                        break;
                    case "回收站":
                        rmfileCZ.Enabled = false;
                        rmfileInfo.Enabled = false;
                        rmfileRename.Enabled = false;
                        rmfileEdit.Enabled = false;
                        rmfilePreview.Enabled = false;
                        rmfileFL.Enabled = false;
                        rmfileVer.Enabled = true;
                        rmfileCompare.Enabled = false;
                        rmfileLock.Enabled = false;
                        rmfileUnLock.Enabled = false;
                        rmfileDel.Enabled = false;
                        rmfileRestore.Enabled = true;
                        rmfileRealDel.Enabled = true;
                        rmfileSendMail.Enabled = false;
                        rmfileOut.Enabled = false;
                        rmfileremark.Enabled = false;
                        rmfileopen.Enabled = true;
                        break;
                    case "计划任务":
                        rmfileCZ.Enabled = false;
                        rmfileInfo.Enabled = false;
                        rmfileRename.Enabled = false;
                        rmfileEdit.Enabled = false;
                        rmfilePreview.Enabled = false;
                        rmfileFL.Enabled = false;
                        rmfileVer.Enabled = false;
                        rmfileCompare.Enabled = false;
                        rmfileLock.Enabled = false;
                        rmfileUnLock.Enabled = false;
                        rmfileDel.Enabled = false;
                        rmfileRestore.Enabled = false;
                        rmfileRealDel.Enabled = false;
                        rmfileSendMail.Enabled = false;
                        rmfileOut.Enabled = false;
                        rmfileremark.Enabled = false;
                        rmfileopen.Enabled = false;
                        break;
                    case "导入文档":
                        rmfileVer.Enabled = true;
                        rmfilePreview.Enabled = true;
                        rmfileDel.Enabled = true;
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// 计划完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rmnuplanfinish_Click(object sender, EventArgs e)
        {
            // With no plan selected the user gets a warning and the database is not touched.
            if (lvplanfile.SelectedItems.Count <= 0)
            {
                MessageBox.Show("请选择要完成的计划", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            for (int i = 0; i < lvplanfile.SelectedItems.Count; i++)
			{
                long planId;
                // Each plan row's Tag holds the plan id as text; rows whose Tag does not parse as
                // a long are skipped, and the others are still processed.
                if (!long.TryParse(lvplanfile.SelectedItems[i].Tag.ToString(), out planId))
                    continue;
                // The id is built from the parsed long, so only its digits enter the SQL text; one
                // UPDATE runs per selected plan and sets PlanStatus to 1.
                string strplan = " update [QPlanList] set PlanStatus=1 where id=" + planId.ToString();
                bool is_r = SolrifenOpts.ExecFileSql(cnnInfo, strplan);
                // A log entry at ShowMessageBox level is written for each plan, so selecting three
                // plans gives three entries.
                Log.WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "计划执行完成", "文件管理", "计划执行完成成功:" + lvplanfile.SelectedItems[i].Text, Log.MessageLevel.ShowMessageBox);
			}
            // The plan list is reloaded with argument 0 only after every selected plan has been
            // handled, so the rows indexed by i stay stable during the loop.
            ShowPlanList(0);
        }
        /// <summary>
        /// 关联计划
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rmnuplanlink_Click(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Delete is routed to the same handler as the delete menu item; F2 and every other key do
        /// nothing here.
        /// </summary>
        private void frm_Main_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    rmfileDel_Click(sender, new EventArgs());
                    break;
                case Keys.F2:
                    break;
                default:
                    break;
            }
        }
        ListViewItem.ListViewSubItem m_tb_old_val;
        /// <summary>
        /// One sorter holds the sort state for the whole form, so SortColumn and Order carry over
        /// from one list view to the next when both use this click handler.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter = new ListViewColumnSorter();
        ////******************列排序******************////
        /// <summary>
        /// 列点击排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void lvw_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            ListView _lv = (ListView)sender;
            // Example: clicking column 1 sorts it ascending, clicking it again sorts descending, a
            // third click sorts ascending again, and clicking column 3 starts column 3 ascending.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }
            // Perform the sort with these new sort options.
            _lv.Sort();
        }

        /// <summary>
        /// Chooses the job the shared worker runs and how its progress and completion are handled;
        /// it starts as Is_ShowMenu and has to stay unchanged while the worker is busy, or later
        /// reports would be handled as another job's.
        /// </summary>
        WorkType Worktype = WorkType.Is_ShowMenu;
        /// <summary>
        /// Is_SaveFile1 and Is_SaveFile2 run the same background work and differ only in their
        /// completion steps.
        /// </summary>
        private enum WorkType
        {
            Is_ShowMenu,
            Is_TranFile,
            Is_AutoSave,
            Is_ShowFile,
            Is_Import,
            Is_SaveFile1,
            Is_SaveFile2
        }
        /// <summary>
        /// 初始化后台单线程
        /// </summary>
        private void InitBW()
        {
            // Progress reporting has to be on for ReportProgress to reach bw_ProgressChanged, and
            // cancellation support lets a running job be stopped and arrive as e.Cancelled.
            bw.WorkerReportsProgress = true;
            bw.WorkerSupportsCancellation = true;


            // Each call attaches the handlers again, so InitBW is meant to run once per worker; a
            // second call would run every handler twice.
            bw.DoWork +=
              new DoWorkEventHandler(bw_DoWork);
            bw.ProgressChanged +=
              new ProgressChangedEventHandler(bw_ProgressChanged);
            bw.RunWorkerCompleted +=
              new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
        }
        /// <summary>
        /// Runs on a thread-pool thread and dispatches on Worktype; rows and status reach the UI
        /// only through ReportProgress and the completion handler.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // Exceptions from any job are thrown on, so they reach RunWorkerCompleted as e.Error.
            try
            {
                switch (Worktype)
                {
                    // Builds the folder tree from the database and, when the start-up setting asks
                    // for it, loads files from root id 0: mode 99 takes child folders as well,
                    // mode 88 only the node's own folder.
                    case WorkType.Is_ShowMenu:
                        folderTreeShow(tcFolder, cnnInfo);
                        if (GlobalParams.IsStartShowAllFile)
                        {
                            if (m_IsShowChildFils)
                                ShowAllFile(0, 99);               //加载明细子文件夹
                            else
                                ShowAllFile(0, 88);               //切换到树节点所在的明细文件夹
                        }
                        break;
                    case WorkType.Is_TranFile:

                        // Sorts the imported files into the identical, similar and different lists
                        // through progress reports.
                        fileTran();
                        break;
                    case WorkType.Is_ShowFile:
                        // With no selected node nothing is loaded and the completion handler still
                        // shows the file count; the node Tag has to convert to a 16-bit integer,
                        // or Convert.ToInt16 throws and the job ends with e.Error.
                        if (tcFolder.SelectedNode != null)
                        {
                            if (m_IsShowChildFils)
                                ShowAllFile(Convert.ToInt16(tcFolder.SelectedNode.Tag), 99);               //加载明细子文件夹
                            else
                                ShowAllFile(Convert.ToInt16(tcFolder.SelectedNode.Tag), 88);               //切换到树节点所在的明细文件夹
                        }
                        break;
                    case WorkType.Is_Import:
                        // Adds files to the import list through progress reports.
                        import_file_into();

                        break;
                    case WorkType.Is_SaveFile1:
                    // Both save kinds share SaveImportFileToData; what follows the save is chosen
                    // in bw_RunWorkerCompleted.
                    case WorkType.Is_SaveFile2:
                        SaveImportFileToData();
                        break;
                    case WorkType.Is_AutoSave:
                        // Has no completion step of its own, so completion only resets the status
                        // bar and menus.
                        AutoSaveFile();
                        break;
                    default:
                        break;
                }

            }
            catch { throw; }
        }
        /// <summary>
        /// Returns the span as a whole number of its largest unit, with a month taken as 30 days
        /// and a year as 360 days. Example: 7200 seconds is above Hour (3600), giving 7200/3600 =
        /// "2小时". The tests use "&gt;", so exactly 3600 seconds gives "60分钟", and a negative span
        /// falls through to seconds.
        /// </summary>
        private string GetDiffTime(DateTime beginTime, DateTime endTime)
        {
            string dateDiff = "{0}{1}";
            TimeSpan ts = endTime - beginTime;
            // Convert.ToInt32 rounds TotalSeconds to the nearest whole second, and all later
            // divisions are integer divisions that drop the remainder.
            int Seconds = Convert.ToInt32(ts.TotalSeconds);
            const int Minute = 60;//分
            const int Hour = Minute * 60;//时
            const int Day = Hour * 24;//天
            const int Month = Day * 30;//月
            const int Year = Month * 12;//年
            if (Seconds > Year)
                return String.Format(dateDiff, Seconds / Year, "年");
            if (Seconds > Month)
                return String.Format(dateDiff, Seconds / Month, "月");
            if (Seconds > Day)
                return String.Format(dateDiff, Seconds / Day, "天");
            if (Seconds > Hour)
                return String.Format(dateDiff, Seconds / Hour, "小时");
            if (Seconds > Minute)
                return String.Format(dateDiff, Seconds / Minute, "分钟");
            return String.Format(dateDiff, Seconds, "秒");
        }
        /// <summary>
        /// Runs on the UI thread after any job, whether it succeeded, was cancelled or failed.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The status-bar texts and progress widgets are reset before anything else, so
                // nothing from the finished job stays on screen unless a case below writes it
                // again.
                string Msg = "";
                file_count.Text = "";
                tsslState.Text = "";
                tsslAlikeNum.Text = "";
                tsslLikeNum.Text = "";
                tsslNotLikeNum.Text = "";
                toolStripProgressBar1.Visible = false;
                lvstatus.Visible = false;
                lblProess.Visible = false;
                // All four step labels go back to black; each job's case then marks its own step
                // label red.
                label2.ForeColor = Color.Black;
                label3.ForeColor = Color.Black;
                label4.ForeColor = Color.Black;
                label5.ForeColor = Color.Black;
                // Cancellation and errors are reported. After a cancellation the completion steps
                // below still run; after an error they are skipped.
                if (e.Cancelled)
                {
                    Msg = "转载中止!";
                    MessageBox.Show(Msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                // bw_DoWork throws every exception on, so a failed job arrives here as e.Error.
                if (e.Error != null)
                {
                    // On an error the job's finishing steps and setMenuEnabled are skipped, so
                    // menu states stay as they were before the job.
                    Msg = "Error: " + e.Error.Message;
                    MessageBox.Show(Msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Cursor.Current = Cursors.Default;
                    return;
                }

                switch (Worktype)
                {
                    case WorkType.Is_ShowMenu:
                        // The tree is expanded and its first node selected, which needs at least
                        // one node; with an empty tree the indexer throws and the outer catch
                        // shows the message.
                        tcFolder.ExpandAll();
                        tcFolder.Nodes[0].Select();

                        label2.ForeColor = Color.Red;
                        break;
                    case WorkType.Is_ShowFile:
                        // The count comes from lvallfile, which bw_ProgressChanged filled row by
                        // row during the job.
                        file_count.Text = "共有 " + lvallfile.Items.Count.ToString() + " 个文件";
                        break;
                    case WorkType.Is_Import:
                        tsslState.Text = "导入完成";
                        file_count.Text = "共导入 " + lvImportfile.Items.Count.ToString() + " 个文件";
                        // Clears isNotItemChecked because every imported row was added already
                        // checked.
                        isNotItemChecked = false;
                        label3.ForeColor = Color.Red;
                        break;
                    case WorkType.Is_TranFile:
                        tsslState.Text = "整理完成";
                        // Each tab in the active leaf is retitled by the word it contains, e.g.
                        // "相同" becomes "相同[3]"; the new title still contains the word, so later
                        // runs update it again.
                        foreach (Crownwood.DotNetMagic.Controls.TabPage tp in tbgImportFile.ActiveLeaf.TabPages)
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

                        // Trantype 0 shows all three category counts, and 1, 2 and 3 show only
                        // their own. Each label appears only when its Tran*Count is above 0, while
                        // the number shown is the list's item count. A category with none stays
                        // blank because the labels were cleared above.
                        switch (Trantype)
                        {
                            case 0:
                                if (TranAlikeCount > 0)
                                {
                                    tsslAlikeNum.Text = "相同文件:" + lvalikefile.Items.Count.ToString() + "个";
                                }
                                if (TranlikeCount > 0)
                                {
                                    tsslLikeNum.Text = "相似文件:" + lvlikefile.Items.Count.ToString() + "个";
                                }
                                if (TranNotlikeCount > 0)
                                {
                                    tsslNotLikeNum.Text = "不同文件:" + lvnotlikefile.Items.Count.ToString() + "个";
                                }
                                break;
                            case 1:
                                if (TranAlikeCount > 0)
                                {
                                    tsslAlikeNum.Text = "相同文件:" + lvalikefile.Items.Count.ToString() + "个";
                                }
                                break;
                            case 2:
                                if (TranlikeCount > 0)
                                {
                                    tsslLikeNum.Text = "相似文件:" + lvlikefile.Items.Count.ToString() + "个";
                                }
                                break;
                            case 3:
                                if (TranNotlikeCount > 0)
                                {
                                    tsslNotLikeNum.Text = "不同文件:" + lvnotlikefile.Items.Count.ToString() + "个";
                                }
                                break;
                            default:
                                break;
                        }
                        // Shows the file total over itself, e.g. " 40/40 ", so the counter reads
                        // as complete.
                        file_count.Text = " " + TranFileNum.ToString() + "/" + TranFileNum.ToString() + " ";
                        isNotItemChecked = false;
                        label4.ForeColor = Color.Red;
                        break;
                    case WorkType.Is_SaveFile1:
                        tsslState.Text = "保存成功";
                        // Removes checked rows that were saved; stepping the index back after
                        // RemoveAt makes the row that moved into slot i get checked next. Example:
                        // A(checked), B(checked), C: remove A at 0, B moves to 0 and is checked
                        // again and removed, leaving C.
                        for (int i = 0; i < lvImportfile.Items.Count; i++)
                        {
                            if (lvImportfile.Items[i].Checked == true)
                            {

                                lvImportfile.Items.RemoveAt(i);
                                i = i - 1;
                            }
                        }
                        // The three result lists are each checked for null and filtered in the
                        // same way.
                        if (lvalikefile != null)
                        {
                            for (int j = 0; j < lvalikefile.Items.Count; j++)
                            {
                                if (lvalikefile.Items[j].Checked == true)
                                {
                                    lvalikefile.Items.RemoveAt(j);
                                    j = j - 1;
                                }
                            }
                        }

                        if (lvlikefile != null)
                        {

                            for (int j = 0; j < lvlikefile.Items.Count; j++)
                            {
                                if (lvlikefile.Items[j].Checked == true)
                                {
                                    lvlikefile.Items.RemoveAt(j);
                                    j = j - 1;
                                }
                            }
                        }

                        if (lvnotlikefile != null)
                        {
                            for (int j = 0; j < lvnotlikefile.Items.Count; j++)
                            {
                                if (lvnotlikefile.Items[j].Checked == true)
                                {
                                    lvnotlikefile.Items.RemoveAt(j);
                                    j = j - 1;
                                }
                            }
                        }
                        MessageBox.Show("文件保存成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case WorkType.Is_SaveFile2:
                        tsslState.Text = "保存成功";
                        // Same removal of saved rows as Is_SaveFile1, followed by a tree rebuild
                        // and the automatic save.
                        for (int i = 0; i < lvImportfile.Items.Count; i++)
                        {
                            if (lvImportfile.Items[i].Checked == true)
                            {

                                lvImportfile.Items.RemoveAt(i);
                                i = i - 1;
                            }
                        }
                        if (lvalikefile != null)
                        {
                            for (int j = 0; j < lvalikefile.Items.Count; j++)
                            {
                                if (lvalikefile.Items[j].Checked == true)
                                {
                                    lvalikefile.Items.RemoveAt(j);
                                    j = j - 1;
                                }
                            }
                        }

                        if (lvlikefile != null)
                        {

                            for (int j = 0; j < lvlikefile.Items.Count; j++)
                            {
                                if (lvlikefile.Items[j].Checked == true)
                                {
                                    lvlikefile.Items.RemoveAt(j);
                                    j = j - 1;
                                }
                            }
                        }

                        if (lvnotlikefile != null)
                        {
                            for (int j = 0; j < lvnotlikefile.Items.Count; j++)
                            {
                                if (lvnotlikefile.Items[j].Checked == true)
                                {
                                    lvnotlikefile.Items.RemoveAt(j);
                                    j = j - 1;
                                }
                            }
                        }

                        // The tree is cleared before folderTreeShow so the rebuild does not add
                        // its nodes a second time; this runs on the UI thread, unlike the start-up
                        // load.
                        tcFolder.Nodes.Clear();
                        folderTreeShow(tcFolder, cnnInfo);
                        import_autofile();                                   //自动保存



                        break;
                    default:
                        break;
                }

                // Menus are recomputed for the active tab after every non-failed job, cancelled
                // ones included.
                setMenuEnabled(tabGroups.ActiveTabPage.Title);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // Any exception in the completion steps is shown to the user; the cursor reset
                // above is then skipped.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// Runs on the UI thread for each ReportProgress call; the layout of the string array in
        /// UserState depends on Worktype.
        /// </summary>
        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                switch (Worktype)
                {
                    case WorkType.Is_ShowMenu:
                    case WorkType.Is_ShowFile:
                        try
                        {
                            // Layout here: items 0 to 7 are display columns, 7 and 0 joined with a
                            // backslash form the path given to listViewIcon, 8 is "0" or "1", 3
                            // may read "锁定", 9 becomes the Tag and 10 the tooltip. An array with
                            // fewer than 11 items throws and that row is dropped by the empty
                            // catch.
                            string[] Pstrs = (string[])e.UserState;
                            string[] strs = new string[8];
                            strs[0] = Pstrs[0];
                            strs[1] = Pstrs[1];
                            strs[2] = Pstrs[2];
                            strs[3] = Pstrs[3];
                            strs[4] = Pstrs[4];
                            strs[5] = Pstrs[5];
                            strs[6] = Pstrs[6];
                            strs[7] = Pstrs[7];

                            // A row can land in more than one list: "0" in item 8 puts it in the
                            // all-files list, "锁定" in item 3 adds it to the locked list as well,
                            // and "1" puts it in the recycle bin. Each list gets its own
                            // ListViewItem because a WinForms item can belong to only one
                            // ListView.
                            if (Pstrs[8] == "0")
                            {
                                ListViewItem item = new ListViewItem(strs);
                                item.Tag = Pstrs[9];
                                item.ToolTipText = Pstrs[10];
                                listViewIcon(item, strs[7] + "\\" + strs[0], strs[2]);
                                lvallfile.Items.Add(item);
                            }
                            if (Pstrs[3] == "锁定")
                            {
                                ListViewItem item = new ListViewItem(strs);
                                item.Tag = Pstrs[9];
                                item.ToolTipText = Pstrs[10];
                                listViewIcon(item, strs[7] + "\\" + strs[0], strs[2]);
                                lvlockfile.Items.Add(item);
                            }
                            if (Pstrs[8] == "1")
                            {
                                ListViewItem item = new ListViewItem(strs);
                                item.Tag = Pstrs[9];
                                item.ToolTipText = Pstrs[10];
                                listViewIcon(item, strs[7] + "\\" + strs[0], strs[2]);
                                lvrecoverfile.Items.Add(item);
                            }
                        }
                        catch
                        {
                        }

                        break;
                    case WorkType.Is_TranFile:
                        // Item 9 holds a code "0" to "6" mapped through the dictionary; null or
                        // any other code makes the report do nothing.
                        string[] strs1 = (string[])e.UserState;
                        string[] strs2 = new string[8];
                        Dictionary<string, int> d;
                        string s = strs1[9];
                        if (s != null)
                        {
                            d = new Dictionary<string, int>(7);
                            d.Add("0", 0);
                            d.Add("1", 1);
                            d.Add("2", 2);
                            d.Add("3", 3);
                            d.Add("4", 4);
                            d.Add("5", 5);
                            d.Add("6", 6);
                            int num;
                            if (d.TryGetValue(s, out num))
                            {
                                switch (num)
                                {
                                    // Code 0 is a progress tick: status text, done/total counter
                                    // and progress bar from TranCount, then the live category
                                    // counts picked by Trantype as in the completion handler.
                                    case 0:
                                        tsslState.Text = strs1[0];
                                        file_count.Text = " " + TranCount.ToString() + "/" + TranFileNum.ToString() + " ";
                                        toolStripProgressBar1.Value = TranCount;
                                        switch (Trantype)
                                        {
                                            case 0:
                                                if (TranAlikeCount > 0)
                                                {
                                                    tsslAlikeNum.Text = "相同文件:" + TranAlikeCount.ToString() + "个";
                                                }
                                                if (TranlikeCount > 0)
                                                {
                                                    tsslLikeNum.Text = "相似文件:" + TranlikeCount.ToString() + "个";
                                                }
                                                if (TranNotlikeCount > 0)
                                                {
                                                    tsslNotLikeNum.Text = "不同文件:" + TranNotlikeCount.ToString() + "个";
                                                }
                                                break;
                                            case 1:
                                                if (TranAlikeCount > 0)
                                                {
                                                    tsslAlikeNum.Text = "相同文件:" + TranAlikeCount.ToString() + "个";
                                                }
                                                break;
                                            case 2:
                                                if (TranlikeCount > 0)
                                                {
                                                    tsslLikeNum.Text = "相似文件:" + TranlikeCount.ToString() + "个";
                                                }
                                                break;
                                            case 3:
                                                if (TranNotlikeCount > 0)
                                                {
                                                    tsslNotLikeNum.Text = "不同文件:" + TranNotlikeCount.ToString() + "个";
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                        break;
                                    case 1:
                                    case 2:
                                    case 3:
                                        // Codes 1 to 3 add one checked result row to the
                                        // identical, similar or different list; item 8 becomes the
                                        // Tag and item 10 equal to "true" gives a silver
                                        // background, anything else white.
                                        try
                                        {
                                            strs2[0] = strs1[0];
                                            strs2[1] = strs1[1];
                                            strs2[2] = strs1[2];
                                            strs2[3] = strs1[3];
                                            strs2[4] = strs1[4];
                                            strs2[5] = strs1[5];
                                            strs2[6] = strs1[6];
                                            strs2[7] = strs1[7];
                                            ListViewItem item = new ListViewItem(strs2);
                                            item.Checked = true;
                                            item.Tag = strs1[8];
                                            if (strs1[10] == "true")
                                            {
                                                item.BackColor = Color.Silver;
                                            }
                                            else
                                            {
                                                item.BackColor = Color.White;
                                            }
                                            listViewIcon(item, strs1[7] + "\\" + strs1[0], strs1[2]);

                                            if (strs1[9] == "1")
                                            {
                                                tsslState.Text = "正在显示相同文件数据 ";
                                                lvalikefile.Items.Add(item);
                                            }
                                            if (strs1[9] == "2")
                                            {
                                                tsslState.Text = "正在显示相似文件数据 ";
                                                lvlikefile.Items.Add(item);
                                            }
                                            if (strs1[9] == "3")
                                            {
                                                tsslState.Text = "正在显示不同文件数据 ";
                                                lvnotlikefile.Items.Add(item);
                                            }
                                        }
                                        catch
                                        {
                                        }
                                        break;
                                    // Codes 4 to 6 only name the file being processed in the
                                    // status bar.
                                    case 4:
                                        tsslState.Text = "处理相同文件：" + strs1[0];
                                        break;
                                    case 5:
                                        tsslState.Text = "处理相似文件：" + strs1[0];
                                        break;
                                    case 6:
                                        tsslState.Text = "处理不同文件：" + strs1[0];
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        break;
                    case WorkType.Is_Import:
                        try
                        {
                            // Import rows use items 0 to 7 and start checked. The progress bar
                            // value is the row count, so Maximum has to be at least the number of
                            // rows reported; otherwise setting Value throws and the catch swallows
                            // the rest of that update, though the row was already added.
                            string[] Pstrs = (string[])e.UserState;
                            string[] strs = new string[8];
                            strs[0] = Pstrs[0];
                            strs[1] = Pstrs[1];
                            strs[2] = Pstrs[2];
                            strs[3] = Pstrs[3];
                            strs[4] = Pstrs[4];
                            strs[5] = Pstrs[5];
                            strs[6] = Pstrs[6];
                            strs[7] = Pstrs[7];
                            ListViewItem item = new ListViewItem(strs);
                            item.Checked = true;

                            listViewIcon(item, strs[7] + "\\" + strs[0], strs[2]);

                            lvImportfile.Items.Add(item);
                            DateTime dt1 = DateTime.Now;
                            DateTime dt2 = Import_endTime;
                            TimeSpan ts = dt2 - dt1;
                            if (ts.TotalSeconds > 0)
                            {
                            }
                            tsslState.Text = "正在導入：" + strs[7] + "\\" + strs[0];
                            file_count.Text = lvImportfile.Items.Count.ToString() + "/" + toolStripProgressBar1.Maximum.ToString();
                            toolStripProgressBar1.Value = lvImportfile.Items.Count;
                        }
                        catch
                        {
                        }
                        break;
                    case WorkType.Is_SaveFile1:
                    case WorkType.Is_SaveFile2:
                        // Save reports carry status text in item 3 and a zero-based position in
                        // item 4. Example: "4" with Maximum 20 shows "5/20" and sets the bar to 4;
                        // a non-numeric position throws and the outer catch drops the update.
                        string[] comparepath1 = (string[])e.UserState;
                        tsslState.Text = comparepath1[3];
                        int i = int.Parse(comparepath1[4]);
                        file_count.Text = (i + 1).ToString() + "/" + toolStripProgressBar1.Maximum.ToString();

                        toolStripProgressBar1.Value = i;
                        break;
                }
            }
            catch
            {
            }
            // Every report sets the wait cursor again; the completion handler sets it back to
            // default.
            Cursor.Current = Cursors.WaitCursor;
        }
        private void rmfImport_Click(object sender, EventArgs e)
        {
            // Passes the form's own folder tree to the import routine.
            Directory_Import(tcFolder);
        }
        public void Directory_Import(Crownwood.DotNetMagic.Controls.TreeControl tcFolder)
        {
            // Without a selected node the user is warned and focus moves to the tree. The check
            // uses the parameter, while FolderImport receives the form's field this.tcFolder; from
            // rmfImport_Click the two are the same tree.
            if (tcFolder.SelectedNodes.Count <= 0)
            {
                MessageBox.Show("请选择要导出的目录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                tcFolder.Focus();
                return;
            }
            FolderImport(this.tcFolder, cnnInfo);
        }

    }
}
