/*
 * Startup refresh, saving checked import-list files into the database folder tree, and
 * temporary-file actions for the main form. A one-shot timer loads lists and starts the background
 * worker, then offers to resume an import left in ImportFiles.xml. toolStripButton1_Click fills
 * the shared HasFolder cache (lowercase full path to folder id) through GetSubfolder, then calls
 * ogSaveFile. ogSaveFile creates missing folders through SplitCreateFolder and queues one entry
 * per checked file in Savefileinfo, then hands the queue to bw with Worktype set to Is_SaveFile2.
 * Other handlers open the temp-settings dialog, clear temp marks, or copy rows to the file-move
 * window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;

using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.Utility;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.FileSeach;
using System.Data.SqlClient;
using System.Diagnostics.Eventing.Reader;
using SOLRIFEN.ZSTXManage;

namespace SOLRIFEN.MainLogin
{
    public partial class frm_Main : Form
    {
        #region 定时触发事件-刷新系统数据

        private void timer2_Tick(object sender, EventArgs e)
        {
            // Disabling first makes this a one-shot startup step, and it stays disabled even when
            // a later line throws.
            timer2.Enabled = false;
            try
            {
                
                this.toolTip2.SetToolTip(tcFolder, "可以将目录直接拖进当前目录树中");
                this.toolTip2.SetToolTip(lvallfile, "可以将文件直接拖入全部文件列表中");
                this.toolTip2.SetToolTip(lvlockfile, "可以将文件直接拖入锁定文件列表中");
                this.toolTip2.SetToolTip(lvalikefile, "单击时将弹出快捷删除相同文件的窗口");
                this.toolTip2.SetToolTip(lvlikefile, "请将相似的文件预览内容，删除不要的文件或将保留的文件改名");

                // These loaders run on the UI thread before the worker starts, with Worktype set
                // to Is_ShowMenu just ahead of RunWorkerAsync, the same pattern ogSaveFile uses
                // with Is_SaveFile2.
                InitInfo();  
                ShowPlanList(0);        //获取计划表
                showalltempfile();

                changesize = true;
                setMenuEnabled("全部");
                Worktype = WorkType.Is_ShowMenu;
                this.Cursor = Cursors.Arrow;
                // DoEvents lets the restored cursor and enabled menus paint before the worker and
                // any modal prompts below.
                Application.DoEvents();
                bw.RunWorkerAsync();  

                // The progress file is looked up in the process's current directory, so a changed
                // working directory hides a pending import.
                string tmp = Directory.GetCurrentDirectory() + "\\ImportFiles.xml";
                if (File.Exists(tmp)) //判断是否存在临时进度文件
                {
                    if (MessageBox.Show("上次导入文件时还有未完成的工作，是否断续操作?", "提示",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        File.Delete(tmp); //删除从进度文件
                    }
                    else
                    {
                        // Yes here picks automatic handling (import_autofile) and No picks manual
                        // (import_file); the first prompt's No deletes the file instead.
                        if (MessageBox.Show("你是需要系统自动处理还是手动操作，系统自动处理选择[是]，手动操作选择[否]？", "提示",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            import_file();  
                        }
                        else
                        {
                            import_autofile();
                        }

                    }

                }                
                  
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Reads HasFolder and appends to Savefileinfo, so the caller must fill the cache and clear
        /// the queue first, as toolStripButton1_Click does. Any exception ends in a message box.
        /// </summary>
        private void ogSaveFile()
        {
            try
            {
                ListView myActiveList = null;           
            
                // Only the import tab can save; on any other tab the method returns without a
                // prompt.
                switch (tabGroups.ActiveTabPage.Title)
                {                         
                    case "导入文件":
                        myActiveList = lvImportfile;
                        break;                 
                    default:
                        return;
                }              
                          
                //判断是否导入文件               
                if (myActiveList == null)
                {
                    MessageBox.Show("未导入数据,不能保存", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (MessageBox.Show("是否保存" + tabGroups.ActiveTabPage.Title + "的文件？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                
                //判断文件大小               
                float FileSize = 0;
                // Sizes are parsed from column 1: text containing "MB" is converted to KB,
                // anything else is read as KB. For example "2.5 MB" adds 2560 and "300 KB" adds
                // 300; text in another form makes Convert.ToSingle throw, which lands in the
                // catch.
                for (int i = lvImportfile.Items.Count - 1; i >= 0; i--)
                {
                    if (lvImportfile.Items[i].Checked)
                    {
                        if (lvImportfile.Items[i].SubItems[1].Text.Contains("MB"))
                            FileSize += Convert.ToSingle(lvImportfile.Items[i].SubItems[1].Text.Replace(" MB", "")) * 1024;
                        else
                            FileSize += Convert.ToSingle(lvImportfile.Items[i].SubItems[1].Text.Replace(" KB", ""));
                    }
                }

                // FileSize is in KB, so dividing by 1024 gives MB, and the warning appears above
                // 1024 MB; the user can still go on.
                if (FileSize / 1024 > 1024)
                    if (MessageBox.Show("所选择导入的文件超过1G，导入时会花费较长的时间，是否继续导入?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;

                if (myActiveList.CheckedItems.Count <= 0)
                {
                    MessageBox.Show("请选择待保存的文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Tag null or "0" means the data root with parent id 0; otherwise the tag is
                // parsed as the folder id and int.Parse throws on non-numeric text.
                int _ParentID = 0;    //描述：选中的文件夹ID             
                string folderPath = "";    //描述：选中的文件夹路径
                //判断目录是否存在
                if ((tcFolder.SelectedNode.Tag == null) || (tcFolder.SelectedNode.Tag.ToString() == "0"))
                {                 
                    folderPath = Path.Combine(GlobalParams.DataPath, "");
                }
                else
                {
                    _ParentID = int.Parse(tcFolder.SelectedNode.Tag.ToString());                   
                    // The first three characters of the node's FullPath are dropped before joining
                    // it to DataPath.
                    folderPath = Path.Combine(GlobalParams.DataPath, tcFolder.SelectedNode.FullPath.Substring(3, tcFolder.SelectedNode.FullPath.Length - 3));
                }                 
                
                // index counts only checked rows, so saved entries get 0, 1, 2, … regardless of
                // their row positions.
                int index = 0;
                List<string> listimport = new List<string>();
                //保存导入文件
                for (int i = 0; i < myActiveList.Items.Count; i++)
                {
                    
                    if (myActiveList.Items[i].Checked)
                    {   
                        string mi_folderid = "";    //目录ID

                        // Column 7 holds the file's source directory; its first three characters
                        // are dropped (for "D:\Docs\A" that leaves "Docs\A") and the rest is
                        // placed under folderPath. Lookups only hit when this string, lowercased,
                        // equals a key built by GetSubfolder or SplitCreateFolder.
                        string Impath = Path.Combine(folderPath, myActiveList.Items[i].SubItems[7].Text.Substring(3, myActiveList.Items[i].SubItems[7].Text.Length - 3));
                        
                        if (HasFolder[Impath.ToLower()] == null)
                        {                           
                            //创建多级目录时
                            SplitCreateFolder(_ParentID, folderPath, myActiveList.Items[i].SubItems[7].Text.Substring(3, myActiveList.Items[i].SubItems[7].Text.Length - 3));
                            // SplitCreateFolder throws rather than return false, so this re-check
                            // is a second guard. Entries queued for earlier rows stay in
                            // Savefileinfo when it returns.
                            if (HasFolder[Impath.ToLower()] == null)
                            {
                                MessageBox.Show("创建目录失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            else
                            {
                                mi_folderid = HasFolder[Impath.ToLower()].ToString();                                                            
                            }                            
                        }
                        else
                        {
                            mi_folderid = HasFolder[Impath.ToLower()].ToString();                          
                        }
                        
                        //str[0] 目录ID,str[1]目录路径，str[2]文件名，str[3]文件路径，str[4]保存的索引
                        string[] str = new string[5];
                        str[0] = mi_folderid.ToString();
                        str[1] = Impath;
                        str[2] = myActiveList.Items[i].Text;
                        // Column 7 joined with the item text gives the source file's full path.
                        str[3] =  Path.Combine(myActiveList.Items[i].SubItems[7].Text ,myActiveList.Items[i].Text);
                        str[4] = index.ToString();
                        index++;
                        this.Savefileinfo.Add(str);
                                                                  
                    }
                }
                GC.Collect();
                // Returning here leaves the queued entries in Savefileinfo; toolStripButton1_Click
                // clears them before the next attempt.
                if (bw.IsBusy)
                {
                    MessageBox.Show("后台任务正在运行，请稍后再保存", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                tsslAlikeNum.Text = "";
                tsslLikeNum.Text = "";
                tsslNotLikeNum.Text = "";
                tsslState.Text = "正在保存文件";
                Worktype = WorkType.Is_SaveFile2;
                // The progress bar gets one step per queued file.
                toolStripProgressBar1.Maximum = this.Savefileinfo.Count;
                toolStripProgressBar1.Value = 0;
                toolStripProgressBar1.Visible = true;
                Application.DoEvents();
                if(!bw.IsBusy)
                    bw.RunWorkerAsync();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "錯誤提示");
            }
        }
       
        //获取[子目录]传入参数[父目录ID]，更新全局变量this.HasFolder
        public void GetSubfolder(int ParentFolderID,string ParentPath)
        {
            List<SOLRIFEN_FolderTree> _re = SolrifenOpts.SelectChildFolder(this.cnnInfo, ParentFolderID);
            string _tmpFolder = "";
            foreach (SOLRIFEN_FolderTree fItem in _re)
            {                               
                try
                {
                    _tmpFolder = Path.Combine(ParentPath,fItem.FolderName);
                    this.HasFolder.Add(_tmpFolder.ToLower(),fItem.Id.ToString());                  
                }
                catch
                { 
                }
                
                // Children are fetched once here to decide whether to recurse, and the recursive
                // call fetches them again.
                List<SOLRIFEN_FolderTree> _re1 = SolrifenOpts.SelectChildFolder(this.cnnInfo, fItem.Id);
                if (_re1.Count > 0)
                {
                    GetSubfolder(fItem.Id,_tmpFolder);
                }
            }
        }

        //创建[多级目录]
        private bool SplitCreateFolder(int ParentFolderID, string ParentPath, string FolderPath)
        {
            bool result = false;
            char[] c = { '\\' };
            String[] ss = FolderPath.Split(c);            
            foreach (string item in ss)
            {
                ParentPath = Path.Combine(ParentPath, item);                
                if (HasFolder[ParentPath.ToLower()] == null)
                {
                    int _tmpfid = SolrifenOpts.solrifen_AddFolder(this.cnnInfo, ParentFolderID, item, "");
                    if (_tmpfid > 0)
                    {
                        // New folders are cached with an int id, while GetSubfolder stores
                        // strings; readers call ToString, so both work.
                        HasFolder.Add(ParentPath.ToLower(), _tmpfid);
                        ParentFolderID = _tmpfid;
                    }
                    else
                    {
                        // A non-positive id from solrifen_AddFolder is treated as failure. Folders
                        // created for earlier segments stay in the database and in HasFolder.
                        throw new ArgumentOutOfRangeException("创建目录失败");
                    }
                }
                else
                {
                    // Each existing segment becomes the parent for the next, e.g. "A\B" with A
                    // cached as 12 creates B under 12.
                    ParentFolderID = int.Parse(HasFolder[ParentPath.ToLower()].ToString());
                }
            }            
            result = true;
            return result;
        }


        #region 设置改动
        /// <summary>
        /// Maps the active tab's title to its list; "锁定文件" and "近期访问" both use lvnearfile. Only the
        /// temp-file tab passes a file id, read from the item's Tag.
        /// </summary>
        private void rmfileSetTemp_Click(object sender, EventArgs e)
        {
            string activeTab = tabGroups.ActiveTabPage.Title.ToString();
            int xz = 0;
            ListView lv = null;
            switch (activeTab)
            {
                case "全部":
                    lv = ((DoubleBufferListView)this.lvallfile);
                    break;
                case "相似":
                    lv =  lvlikefile;
                    break;
                case "相同":
                    lv = ((DoubleBufferListView)this.lvalikefile);
                    break;
                case "不同":
                    lv =  lvnotlikefile;
                    break;
                case "导入文件":
                    lv = lvImportfile;
                    break;
                case "临时文件":
                    lv =  lvtempfile;
                    xz = 1;
                    break;
                case "锁定文件":
                case "近期访问":
                    lv =  lvnearfile;
                    break;
                case "查找文档":
                    lv = this.lvFindFile;
                    break;
                default:
                    return;
            }
            // Only the first selected item is sent to the dialog, with column 7 as its path.
            if (lv.SelectedItems == null || lv.SelectedItems.Count <= 0)
            {
                return;
            }
            Frm_TempSet temp = new Frm_TempSet();
            if (xz == 1)
            {
                temp.fileID = int.Parse(lv.SelectedItems[0].Tag.ToString());
            }
            temp.fileName = lv.SelectedItems[0].Text;
            temp.filePath = lv.SelectedItems[0].SubItems[7].Text;
            temp.cnnInfo = cnnInfo;
            temp.CurrentUserInfo = CurrentUserInfo;
            temp.ShowDialog();
            if (temp.DialogResult != DialogResult.OK)
            {
                return;
            }
            // The temp list is reloaded only when the dialog returns OK.
            showalltempfile();
        }
        /// <summary>
        /// Acts only on the temp-file tab, where item Tags hold the ids delTempFile passes on.
        /// </summary>
        private void rmfileDelTemp_Click(object sender, EventArgs e)
        {            
            string activeTab = tabGroups.ActiveTabPage.Title.ToString();
            ListView lv = null;          
            switch (activeTab)
            {               
                case "临时文件":
                    lv = lvtempfile;
                    break;             
                default:
                    return;
            }         
            if (lv.SelectedItems == null || lv.SelectedItems.Count <= 0)
            {
                return;
            }
            delTempFile(lv);
        }
        /// <summary>
        /// 删除选择的文件的临时属性
        /// </summary>
        /// <param name="lv"></param>
        //删除选择的文件
        public void delTempFile(ListView lv)
        {
            if (MessageBox.Show("确定要删除选中文件的临时属性吗?", "删除临时属性", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            // Removing an item shrinks SelectedItems, so i-- keeps the loop at index 0 until every
            // selected item has been handled. Each item gets the database call and a log entry
            // before it is removed from the list.
            for (int i = 0; i < lv.SelectedItems.Count; i++)
            {
                string fullname = Path.Combine(lv.SelectedItems[i].SubItems[7].Text,lv.SelectedItems[i].Text);
                SolrifenOpts.tempFileTran(cnnInfo, lv.SelectedItems[i].Tag.ToString(), 3, "");
                SOLRIFEN.Log.WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "删除文件临时属性", "文件管理", "删除文件临时属性:文件" + fullname, Log.MessageLevel.Information);
                lv.SelectedItems[i].Remove();
                i--;
            }
        }
        private void rmfileshowTemp_Click(object sender, EventArgs e)
        {
            showalltempfile();
        }

        #endregion
        //搜索文件
        private void txtCZ_TextChanged(object sender, EventArgs e)
        {
            // An empty search text hides the box and its label and shows lblMessage; any text
            // reverses this.
            if (txtCZ.Text == "")
            {
                label1.Visible = false;
                txtCZ.Visible = false;
                lblMessage.Visible = true;
            }
            else
            {
                label1.Visible = true;
                txtCZ.Visible = true;
                lblMessage.Visible = false;
            }
        }

        /// <summary>
        /// Resets the queue and the folder cache, then seeds the cache with the target root and all
        /// its descendants before ogSaveFile reads it. The root case keys by DataPath with id "0";
        /// the other case keys by the path GetFolderPath returns for the selected id.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {

            try
            {
                this.Savefileinfo.Clear();              
                this.HasFolder.Clear();
                //判断目录是否存在
                if ((tcFolder.SelectedNode.Tag == null) || (tcFolder.SelectedNode.Tag.ToString() == "0"))
                {
                    //添加数据根目录
                    this.HasFolder.Add(GlobalParams.DataPath.ToLower(), "0");
                    //添加数据根目录下所有
                    GetSubfolder(0, GlobalParams.DataPath);
                }
                else
                {
                    int _ParentID = int.Parse(tcFolder.SelectedNode.Tag.ToString());

                    string _pdir = SOLRIFENFunction.GetFolderPath(cnnInfo, _ParentID, "");

                    this.HasFolder.Add(_pdir.ToLower(), _ParentID.ToString());
                    GetSubfolder(_ParentID, _pdir);                    
                }
                ogSaveFile();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误");
            }
        }

        /// <summary>
        /// The move window opens without blocking, then receives a copy of columns 0–7 of every row
        /// in the full list, not just the selected ones. A row with fewer than eight subitems
        /// throws; rows already copied stay and a message is shown.
        /// </summary>
        private void toolStrip_FileMove_Click(object sender, EventArgs e)
        {
            frm_FileMove frm = new frm_FileMove();
            frm.Text = "文件转移";
            frm.Show();
            try
            {
                for (int i = 0; i < this.lvallfile.Items.Count; i++)
                {
                    string[] file = new string[8];
                    file[0] = this.lvallfile.Items[i].SubItems[0].Text;
                    file[1] = this.lvallfile.Items[i].SubItems[1].Text;
                    file[2] = this.lvallfile.Items[i].SubItems[2].Text;
                    file[3] = this.lvallfile.Items[i].SubItems[3].Text;
                    file[4] = this.lvallfile.Items[i].SubItems[4].Text;
                    file[5] = this.lvallfile.Items[i].SubItems[5].Text;
                    file[6] = this.lvallfile.Items[i].SubItems[6].Text;
                    file[7] = this.lvallfile.Items[i].SubItems[7].Text;
                    ListViewItem lvi = new ListViewItem(file);
                    frm.ListV.Items.Add(lvi);
                }
            }
            catch (Exception es)
            { MessageBox.Show(es.Message); }
        }

        private void rmShowChildFiles_Click(object sender, EventArgs e)
        {
         
        }
        #region 选中标签响应事件

        /// <summary>
        /// Runs the similar-files handler, then marks label5 red and the other three labels black
        /// to show which tab is active.
        /// </summary>
        private void btDeleteLikeFile_Click(object sender, EventArgs e)
        {
            btnLike_Click(sender, e);
            label2.ForeColor = Color.Black;
            label3.ForeColor = Color.Black;
            label4.ForeColor = Color.Black;
            label5.ForeColor = Color.Red;
        }

        #endregion

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created parts; it is disposed only on an explicit Dispose
            // call, before the base form releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
 
    }
}
