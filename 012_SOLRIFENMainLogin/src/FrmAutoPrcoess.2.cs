/*
 * Runs a three-stage batch over the file list in ImportFiles.xml in the startup folder, driven by
 * a one-second timer that Load enables. Stage one collects entries whose files exist, stage two
 * drops entries whose FileNameSize key repeats or whose file has vanished, and stage three saves
 * each remaining file into the data folder through SOLRIFENFunction.SaveFile, creating folder
 * records on the way. The stages must run in that order, since each reads the list, totals or
 * rewritten XML left by the one before. Application.DoEvents keeps the dialog painting and lets
 * Cancel set IsCancel, which every loop checks. Entries that are handled are removed from a second
 * copy of the XML, which is written back so a later run sees only what is left.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.Utility;

namespace SOLRIFEN.MainLogin
{
    /// <summary>
    /// 文件自动处理
    /// </summary>
    public class FrmAutoPrcoess : SOLRIFEN.FormBase.BaseForm
    {
        /// <summary>
        /// Used only in Load, to centre this dialog horizontally over the caller's form; null
        /// leaves the screen-centred position.
        /// </summary>
        public Form parentForm;
        public System.Windows.Forms.Label msgStop_1, msgStop_2, msgStop_3, msgStop_4;
        private string selectPath;
        private int selectFolderID;
        private Hashtable hasFolder;

        #region 调用外部dll
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern bool GetDiskFreeSpaceEx(
            string lpDirectoryName,
            out ulong lpFreeBytesAvailable,
            out ulong lpTotalNumberOfBytes,
            out ulong lpTotalNumberOfFreeBytes);
        #endregion

        /// <summary>
        /// Bytes of the files kept by the duplicate pass; the save stage compares it with free disk
        /// space and then lowers it as large files are saved, to estimate the time left.
        /// </summary>
        private long TotalFileSize = 0;
        private int TotalLikeNum = 0;
        private int TotalImportFileNum = 0;
        /// <summary>
        /// Net count of saved files: it rises for every listed file that exists and falls for each
        /// failed save, so the final figure is existing files minus failures.
        /// </summary>
        private int TotalSaveNum = 0;

        /// <summary>
        /// Filled by AutoImportFile and read by AutoTranAlike; it holds only entries whose file
        /// existed when the list was collected.
        /// </summary>
        private List<FileNameSize> fileNameSizeList = new List<FileNameSize>();//保存文件名及大小

        public CurrentInfo CurrentUserInfo;
        /// <summary>
        /// Read by the collect stage; the save stage reloads it from disk so it sees the list that
        /// the duplicate pass has already trimmed.
        /// </summary>
        private XmlFiles importXmlFiles = null;//自动处理的文件
        private string xmlFileName = "";
        public ConnInfo cnnInfo;
        /// <summary>
        /// Set by the Cancel button. Because each loop calls Application.DoEvents, the click is
        /// handled mid-loop and the next check breaks out.
        /// </summary>
        private bool IsCancel = false;//是否按了取消

        public FrmAutoPrcoess()
        {
            InitializeComponent();
        }

        #region 自动导入文档
        /// <summary>
        /// 自动导入文档
        /// </summary>
        private void AutoImportFile()
        {
            try
            {
                // Cleared so a repeated run does not keep entries from an earlier pass.
                fileNameSizeList.Clear();

                XmlNodeList xnList = importXmlFiles.GetNodeList("Files/FileList");
                // Counts every listed node, including those whose file no longer exists, so the
                // summary reports entries read rather than files found.
                TotalImportFileNum = xnList.Count;
                progressBar1.Maximum = xnList.Count;
                progressBar1.Value = 0;
                label1.Text = "正在进行文件整理操作，请稍候...";
                Application.DoEvents();
                foreach (XmlNode xn in xnList)
                {
                    if (IsCancel)
                    {
                        break;
                    }

                    // A node without a Path or FileNameSize attribute throws here, and the empty
                    // catch ends the whole stage quietly with the progress bar part-filled.
                    string fpath = xn.Attributes["Path"].Value.ToString();
                    if (File.Exists(fpath))
                    {
                        FileNameSize fns = new FileNameSize();
                        fns.path = fpath;
                        fns.filenamesize = xn.Attributes["FileNameSize"].Value;
                        fileNameSizeList.Add(fns);
                    }

                    // Advances for every node, found or not, so the bar reaches its Maximum
                    // exactly when the loop finishes uncancelled.
                    progressBar1.Value += 1;
                    lblProcess1.Text = progressBar1.Value.ToString() + "/" + progressBar1.Maximum.ToString();
                    lblProcess1.Left = progressBar1.Left + progressBar1.Width - lblProcess1.Width;
                    Application.DoEvents();
                }
                lblProcess1.Text = "";
                label1.Text = "文件整理完成，共整理 " + TotalImportFileNum.ToString() + " 个文件";
            }
            catch
            {
            }
        }
        #endregion

        #region 自动去掉相同的文档
        /// <summary>
        /// 自动去掉相同的文档
        /// </summary>
        private void AutoTranAlike()
        {
            XmlFiles tempImportXmlFiles = new XmlFiles(xmlFileName);
            try
            {
                // Sorting puts equal FileNameSize keys next to each other, so one comparison with
                // the previous key finds every repeat. Example: keys "b_5", "a_10", "a_10" sort to
                // "a_10", "a_10", "b_5"; the second "a_10" is removed, giving TotalLikeNum 1.
                // List.Sort is not stable, so which of two equal entries survives is not fixed.
                fileNameSizeList.Sort(delegate(FileNameSize x, FileNameSize y)
                {
                    return x.filenamesize.CompareTo(y.filenamesize);
                });
                progressBar3.Maximum = fileNameSizeList.Count;
                progressBar3.Value = 0;
                label3.Text = "正在进行文件处理操作，请稍候...";
                Application.DoEvents();
                // Holds the key of the previous list item; it is updated even for missing files,
                // so a repeat following a vanished file is still caught.
                string filenamesizetemp = "";
                TotalLikeNum = 0;
                TotalFileSize = 0;
                for (int i = 0; i < fileNameSizeList.Count; i++)
                {
                    if (IsCancel)
                    {
                        break;
                    }

                    string fpath = fileNameSizeList[i].path;
                    // A file deleted since collection is removed from the XML and counted with the
                    // duplicates, and its size is not added.
                    if (!File.Exists(fpath))
                    {
                        AutoTranAlike_One(tempImportXmlFiles, fpath);
                        TotalLikeNum++;
                    }
                    else
                    {
                        // Only the first file of each run of equal keys reaches the else branch,
                        // so TotalFileSize sums one file per key.
                        if (filenamesizetemp == fileNameSizeList[i].filenamesize)
                        {
                            AutoTranAlike_One(tempImportXmlFiles, fpath);
                            TotalLikeNum++;
                        }
                        else
                        {
                            FileInfo finfo = new FileInfo(fileNameSizeList[i].path);
                            TotalFileSize += finfo.Length;
                        }

                    }
                    filenamesizetemp = fileNameSizeList[i].filenamesize;
                    progressBar3.Value += 1;
                    lblProcess2.Text = progressBar3.Value.ToString() + "/" + progressBar3.Maximum.ToString();
                    lblProcess2.Left = progressBar3.Left + progressBar3.Width - lblProcess2.Width;
                    Application.DoEvents();
                }
                // Writes the trimmed list back before the save stage rereads xmlFileName; the
                // catch also saves, so removals made before an error are kept.
                tempImportXmlFiles.Save(xmlFileName);
                lblProcess2.Text = "";
                label3.Text = "文件处理完成，共有 " + TotalLikeNum.ToString() + " 个相同文件";
            }
            catch
            {
                tempImportXmlFiles.Save(xmlFileName);
            }
        }
        #endregion

        #region 自动去掉相同的文档(一个文档)

        private void AutoTranAlike_One(XmlFiles tempImportXmlFiles, string path)
        {
                try
                {
                    // Deletes the File node whose Path attribute matches; if none matches, or the
                    // query throws, nothing changes and the caller still counts the file.
                    XmlNode xn = tempImportXmlFiles.FindNode("Files/FileList/File[@Path=" + GetXPathLiteral(path) + "]");
                    if (xn != null)
                    {
                        XmlNode parent = xn.ParentNode;
                        parent.RemoveChild(xn);
                    }
                }
                catch
                {
                }

        }
        #endregion

        /// <summary>
        /// 生成XPath字符串字面量
        /// </summary>
        private static string GetXPathLiteral(string value)
        {
            // XPath 1.0 string literals have no escape character, so single quotes are used unless
            // the value holds an apostrophe, in which case double quotes are used. A null value
            // yields two single quotes.
            if (value == null || !value.Contains("'"))
                return "'" + value + "'";
            return "\"" + value + "\"";
        }

        #region 自动保存(保存之前查询剩余空间)
        /// <summary>
        /// 自动保存(保存之前查询剩余空间)
        /// </summary>
        private void AutoSaveFile()
        {
            bool IsMv = false;
            string OldPath = GlobalParams.DataPath;
            XmlFiles tempImportXmlFiles = new XmlFiles(xmlFileName);
            try
            {
                // A fresh cache for each run, so folder ids from an earlier run are not reused;
                // SplitCreateFolder needs it to be non-null.
                HasFolder = new Hashtable();

                //获取文件存放目在硬盘卷标号
                string DesktopPath = Path.GetPathRoot(GlobalParams.DataPath);//得到盘符名，如 "c:\\"
                // The out arguments are bound in the API's order, so the comparison below uses the
                // third value, the total free bytes of the volume holding GlobalParams.DataPath.
                ulong FreeBytesAvailable2_temp;
                ulong totalSpace2_temp;
                ulong totalFreelSpace2_temp;
                //获取当前文件存放目的卷标号的可用空间
                GetDiskFreeSpaceEx(DesktopPath, out totalFreelSpace2_temp, out totalSpace2_temp, out FreeBytesAvailable2_temp);

                //可用空间小于待保存的文件时，自动选择另一个文件夹保存文件
                if (FreeBytesAvailable2_temp < (ulong)TotalFileSize)
                {//提示用户手工选择一个空间足够的路径,并将原有文件复制到新路径下
                    // Answering No returns at once, leaving ImportFiles.xml as the duplicate pass
                    // saved it.
                    if (MessageBox.Show("文件保存的文件夹空间不足，是否继续操作？\n\n"
                        + "如果选择[是]，系统将会提示另选择存放路径，并且自动更新本系统文件的存取路径，同时将已保存的文件移到指定的文件夹；\n"
                        + "选择[否]，将退出操作。"
                        , "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }

                    FolderBrowserDialog dlgNew = new FolderBrowserDialog();
                    dlgNew.ShowNewFolderButton = true;
                    dlgNew.Description = "选择保存文件的文件夹：";
                    if (dlgNew.ShowDialog() == DialogResult.OK)
                    {
                        // Copies the tree before switching GlobalParams.DataPath, so a failed copy
                        // throws to the catch while the path is still the old one and IsMv is
                        // still false.
                        this.CopyFileToNewDirectory(GlobalParams.DataPath, dlgNew.SelectedPath, GlobalParams.DataPath);
                        GlobalParams.DataPath = dlgNew.SelectedPath;
                        SelectPath = dlgNew.SelectedPath;
                        //更新系统信息Xml文件的配置信息
                        String BaseDirectory = Application.StartupPath;
                        String XmlPath = BaseDirectory + "\\SOLRIFEN_Info.xml";
                        XmlFiles XmlObject = new XmlFiles(XmlPath);
                        XmlNode DataPathNode = XmlObject.FindNode("configuration/appSettings/add[@key='DataPath']");
                        DataPathNode.Attributes["value"].Value = dlgNew.SelectedPath;
                        XmlNode DefaultDataPathNode = XmlObject.FindNode("configuration/appSettings/add[@key='DefaultDataPath']");
                        DefaultDataPathNode.Attributes["value"].Value = "false";
                        XmlObject.Save(XmlPath);

                        // Marks that the database file must follow the data to the new folder once
                        // saving ends or fails.
                        IsMv = true;
                    }

                    // If the folder dialog is cancelled, saving still goes on to the original path
                    // even though space looked short.
                    dlgNew.Dispose();
                }

                int AutoSaveNum = 0;//自动保存的文件数
                int SaveFailNum = 0;//保存失败的文件数

                // Reloads the list the duplicate pass saved, so removed duplicates and missing
                // files are not saved again.
                importXmlFiles = new XmlFiles(xmlFileName);
                XmlNodeList xnList = importXmlFiles.GetNodeList("Files/FileList");
                progressBar2.Maximum = xnList.Count;
                progressBar2.Value = 0;

                label4.Text = "正在进行文件保存操作，需较长时间，请耐心等候... ";

                // Whole megabytes for the label text, e.g. 52,428,800 bytes gives 50; the fraction
                // is dropped.
                uint totalsearchtime = (uint)(TotalFileSize / (1024 * 1024));
                string labelText = "共有文件 " + totalsearchtime.ToString() + " M，还需时间 ";

                Application.DoEvents();

                //展示用的SelectFolderID, SelectPath只存储路径，不存储标识，实际存储以每个待保存文件路径为准
                SelectPath = Path.Combine(GlobalParams.DataPath, "");
                // SelectPath now equals GlobalParams.DataPath, so the keys SplitCreateFolder puts
                // in HasFolder match the savepath keys built below.
                foreach (XmlNode xn in xnList)
                {
                    if (IsCancel)
                    {
                        break;
                    }

                    if (File.Exists(xn.Attributes["Path"].Value.ToString()))
                    {
                        string fFolderID = "";
                        string fullpath = Path.GetDirectoryName(xn.Attributes["Path"].Value.ToString());
                        // Substring(3) drops a drive root such as "D:\", so "D:\Docs\A" becomes
                        // "Docs\A" and savepath becomes DataPath\Docs\A, mirroring the source
                        // layout.
                        string savepath = Path.Combine(GlobalParams.DataPath, fullpath.Substring(3, fullpath.Length - 3));
                        DateTime datetime1 = DateTime.Now;
                        // Keys are lower-cased so folders differing only in letter case share one
                        // cache entry and one folder id.
                        if (HasFolder[savepath.ToLower()] == null)
                        {
                            try
                            {
                                // Creates the branch under SelectFolderID, whose field stays 0
                                // unless a caller sets the property. If this throws, fFolderID
                                // stays empty, int.Parse in the save step fails, and the file is
                                // counted as failed.
                                SplitCreateFolder(SelectFolderID, SelectPath, fullpath.Substring(3, fullpath.Length - 3));
                                if (HasFolder[savepath.ToLower()] == null)
                                {//创建文件夹失败，跳过该文件
                                    fFolderID = "-1";
                                }
                                else
                                {
                                    fFolderID = HasFolder[savepath.ToLower()].ToString();
                                }
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            fFolderID = HasFolder[savepath.ToLower()].ToString();
                        }
                        // "-1" skips the save, but the progress and TotalSaveNum updates below
                        // still run for this file.
                        if (fFolderID != "-1")
                        {
                            string[] FileInfo = new string[4];
                            FileInfo[0] = fFolderID.ToString();
                            FileInfo[1] = savepath;
                            FileInfo[2] = Path.GetFileName(xn.Attributes["Path"].Value.ToString());
                            FileInfo[3] = xn.Attributes["Path"].Value.ToString();

                            AutoSaveNum++;
                            try
                            {
                                // Success removes the entry from the working XML copy, so a later
                                // run does not import the file again; any exception counts the
                                // file as failed.
                                SOLRIFENFunction.SaveFile(cnnInfo, CurrentUserInfo.CurrentUser, int.Parse(FileInfo[0]), FileInfo[2], FileInfo[3], FileInfo[1]);

                                XmlNode xnTemp = tempImportXmlFiles.FindNode("Files/FileList/File[@Path=" + GetXPathLiteral(xn.Attributes["Path"].Value.ToString()) + "]");
                                XmlNode parent = xnTemp.ParentNode;
                                if (parent != null)
                                {
                                    parent.RemoveChild(xnTemp);
                                }
                            }
                            catch
                            {
                                SaveFailNum++;
                                TotalSaveNum--;
                            }

                            //自动计算时间
                            FileInfo finfo2 = new FileInfo(xn.Attributes["Path"].Value.ToString());
                            long countofbyte = finfo2.Length;
                            DateTime datetime2 = DateTime.Now;
                            TimeSpan timespan = datetime2.Subtract(datetime1);
                            // Only files over 1 MB update the estimate; smaller ones finish too
                            // fast for a useful rate and are not subtracted from TotalFileSize.
                            if (countofbyte > (1024 * 1024))
                            {
                                TotalFileSize -= countofbyte;
                                // Remaining bytes divided by this file's throughput. Example: a 2
                                // MB file taking 1 s gives 2,097,152 B/s; with 20,971,520 bytes
                                // left the estimate is 10 seconds, shown as "10秒".
                                double realSearchTime = TotalFileSize / (countofbyte / timespan.TotalSeconds);
                                label2.Text = labelText + GetDiffTime((uint)realSearchTime);
                            }
                        }

                        progressBar2.Value += 1;
                        lblProcess3.Text = progressBar2.Value.ToString() + "/" + progressBar2.Maximum.ToString();
                        lblProcess3.Left = progressBar2.Left + progressBar2.Width - lblProcess3.Width;
                        Application.DoEvents();

                        // Runs for every existing file, including skipped ones; failures were
                        // already subtracted in the catch above.
                        TotalSaveNum++;

                    }


                }

                // Saves the working copy before the delete check, so after a cancel or failure the
                // XML lists only entries not yet saved.
                tempImportXmlFiles.Save(xmlFileName);
                lblProcess3.Text = "";
                label2.Text = "";
                label4.Text = "文件保存操作完成，共处理" + TotalSaveNum.ToString() + "个文件";
                if (SaveFailNum > 0)
                    MessageBox.Show("有 " + SaveFailNum.ToString() + " 个文件保存失败", "錯誤提示", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // The list is deleted only after a full, uncancelled run with no failed saves;
                // otherwise it stays for the next run.
                if (!IsCancel && SaveFailNum == 0 && File.Exists(xmlFileName)) File.Delete(xmlFileName);

                //移动文件系统文档
                if (IsMv == true)
                {
                    // File.Copy overwrites the database file that the folder copy already placed at
                    // the new location.
                    File.Copy(OldPath + "\\SOLRIFEN_File.mdb", GlobalParams.DataPath + "\\SOLRIFEN_File.mdb", true);
                }
            }
            catch (System.Exception ex)
            {
                // Keeps the progress made so far and still carries the database file over if the
                // data folder has already been moved.
                tempImportXmlFiles.Save(xmlFileName);

                //移动文件系统文档
                if (IsMv == true)
                {
                    File.Copy(OldPath + "\\SOLRIFEN_File.mdb", GlobalParams.DataPath + "\\SOLRIFEN_File.mdb", true);
                }
                MessageBox.Show(ex.Message, "錯誤提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        #endregion

        /// <summary>
        /// 复制文件到新的文件夹路径。
        /// </summary>
        /// <param name="folder_old_root">文件夹旧根路径</param>
        /// <param name="folder_new_root">文件夹新根路径</param>
        /// <param name="folder_path">文件夹路径后移一级</param>
        private void CopyFileToNewDirectory(string folder_old_root, string folder_new_root, string folder_path)
        {
            // Called first with folder_path equal to the old root; only that top call copies
            // root-level files, while recursive calls get an empty file array.
            DirectoryInfo dirInfo = new DirectoryInfo(folder_path);
            DirectoryInfo[] subDirsInfo = dirInfo.GetDirectories();
            FileInfo[] filesInfo = folder_path == folder_old_root ? dirInfo.GetFiles() : new FileInfo[0];

            //文件夹处理。
            foreach (DirectoryInfo dInfo in subDirsInfo)
            {
                // Replace swaps every occurrence of the old root text in the full path for the new
                // root.
                string fNewDirPath = dInfo.FullName.Replace(folder_old_root, folder_new_root);//创建新文件夹路径。
                if (!Directory.Exists(fNewDirPath)) Directory.CreateDirectory(fNewDirPath);//创建新文件夹。
                FileInfo[] fsInfo = dInfo.GetFiles();//得到文件夹下的所有文件
                //不能直接用文件夹后移一级处理。
                foreach (FileInfo fInfo in fsInfo)
                {
                    string fNewFile = fNewDirPath + "\\" + fInfo.Name;
                    // CopyTo does not overwrite, so a file already present at the target throws,
                    // and the exception reaches AutoSaveFile's catch.
                    fInfo.CopyTo(fNewFile);
                }
                DirectoryInfo[] dirsInfo = dInfo.GetDirectories();//得到文件夹下的所有子文件夹
                if (dirsInfo.Length > 0)
                {
                    // Files of this folder were copied in the loop above; the recursive call
                    // copies the folders below it and the files they hold.
                    CopyFileToNewDirectory(folder_old_root, folder_new_root, dInfo.FullName);
                }
            }

            //根文件夹下的文件处理。
            foreach (FileInfo fInfo in filesInfo)
            {
                // Root files are copied after all subfolders have been handled.
                string fNewFile = folder_new_root + "\\" + fInfo.Name;
                fInfo.CopyTo(fNewFile);
            }
        }


        #region 分枝创建文件夹
        /// <summary>
        /// 分枝创建文件夹
        /// </summary>
        /// <param name="ParentFolderID">父路径名标识</param>
        /// <param name="ParentPath">父路径名</param>
        /// <param name="FolderPath">文件夹路径，相对路径，形如："\\广东省\\TEST"</param>
        public bool SplitCreateFolder(int ParentFolderID, string ParentPath, string FolderPath)
        {
            // Walks the relative path one segment at a time, chaining ids. Example: "Docs\A" under
            // ParentPath P first caches P\docs with a new id, then creates A under that id and
            // caches P\docs\a. Segments already cached reuse their id instead of being added
            // again.
            bool bResult = false;
            string[] dirname;
            char[] spli = { '\\' };
            dirname = FolderPath.Split(spli);
            foreach (string tempfname in dirname)
            {
                ParentPath = Path.Combine(ParentPath, tempfname);

                // HasFolder must be set before this runs; AutoSaveFile assigns a new Hashtable
                // first.
                if (HasFolder[ParentPath.ToLower()] == null)
                {
                    int fid = SolrifenOpts.solrifen_AddFolder(cnnInfo, ParentFolderID, tempfname, "");

                    if (fid > 0)
                    {
                        HasFolder.Add(ParentPath.ToLower(), fid);
                        ParentFolderID = fid;
                    }
                    else
                    {
                        // A non-positive id from solrifen_AddFolder aborts the whole branch, and the
                        // caller catches the exception.
                        throw new ArgumentOutOfRangeException("创建文件夹失败");
                    }
                }
                else
                {
                    // Ids are stored as boxed ints, so they are read back through ToString and
                    // int.Parse.
                    ParentFolderID = int.Parse(HasFolder[ParentPath.ToLower()].ToString());
                }

            }
            // The method either returns true or throws, so callers decide success by checking
            // HasFolder or catching the exception.
            bResult = true;
            return bResult;
        }
        #endregion

        /// <summary>
        /// 时间秒数转化为时间描述
        /// </summary>
        private string GetDiffTime(uint iTatol)
        {
            // Picks the largest unit the value strictly exceeds and truncates by integer division,
            // using 30-day months and 360-day years. Example: 3,700 s is over 3,600, giving "1小时";
            // exactly 60 s stays "60秒".
            string sFormat = "{0}{1}";
            int iMin = 60;
            int iHour = iMin * 60;
            int iDay = iHour * 24;
            int iMonth = iDay * 30;
            int iYear = iMonth * 12;

            if (iTatol > iYear)
                return string.Format(sFormat, iTatol / iYear, "年");
            else if (iTatol > iMonth)
                return string.Format(sFormat, iTatol / iMonth, "月");
            else if (iTatol > iDay)
                return string.Format(sFormat, iTatol / iDay, "天");
            else if (iTatol > iHour)
                return string.Format(sFormat, iTatol / iHour, "小时");
            else if (iTatol > iMin)
                return string.Format(sFormat, iTatol / iMin, "分钟");
            else
                return string.Format(sFormat, iTatol, "秒");
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled first because the stages call Application.DoEvents; a still-enabled timer
            // could fire again inside them and start the whole pipeline a second time.
            timer1.Enabled = false;
            try
            {
                DateTime datetime1 = DateTime.Now;
                // Order matters: the duplicate pass sorts the list built here, and saving uses the
                // size total and trimmed XML left by the duplicate pass.
                AutoImportFile();//导入所有文档
                AutoTranAlike();//去掉相同文件
                AutoSaveFile();//自动保存
                DateTime datetime2 = DateTime.Now;
                TimeSpan timespan = datetime2.Subtract(datetime1);
                MessageBox.Show("共导入文件："
                    + TotalImportFileNum.ToString()
                    + "\n处理相同文件："
                    + TotalLikeNum.ToString()
                    + "\n保存文件："
                    + TotalSaveNum.ToString()
                    + "\n整个处理过程共耗时："
                    + GetDiffTime((uint)timespan.TotalSeconds)
                    , "提示"
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Information);

                // Setting DialogResult closes a modally shown form with OK once the summary box is
                // dismissed.
                this.DialogResult = DialogResult.OK;
            }
            catch
            {
            }
        }

        private void FrmAutoPrcoess_Load(object sender, EventArgs e)
        {
            if (parentForm != null)
            {
                // Only the horizontal position follows the parent; the vertical position comes
                // from CenterScreen.
                this.Left = parentForm.Left + (parentForm.Width - this.Width) / 2;
            }
            label3.Text = "准备文件处理操作...";
            label4.Text = "准备文件保存操作...";
            label2.Text = "";
            lblProcess1.Text = "";
            lblProcess2.Text = "";
            lblProcess3.Text = "";
            xmlFileName = Application.StartupPath + "\\ImportFiles.xml";
            // The path must be set here, before the timer starts, since every stage reads or
            // writes xmlFileName.
            importXmlFiles = new XmlFiles(xmlFileName);
            timer1.Enabled = true;
        }
        /// <summary>
        /// 选择的路径
        /// </summary>
        public string SelectPath
        {
            get { return selectPath; }
            set { selectPath = value; }
        }

        /// <summary>
        /// 选择的文件夹ID
        /// </summary>
        public int SelectFolderID
        {
            get { return selectFolderID; }
            set { selectFolderID = value; }
        }

        /// <summary>
        /// 已创建的文件夹
        /// </summary>
        public Hashtable HasFolder
        {
            // Maps lower-cased full folder paths to folder ids created or found during the current
            // save run.
            get { return hasFolder; }
            set { hasFolder = value; }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The flag is set before closing so any running loop sees it when DoEvents returns and
            // stops at its next check.
            IsCancel = true;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #region 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ProgressBar progressBar2;
        private System.Windows.Forms.ProgressBar progressBar3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblProcess1;
        private System.Windows.Forms.Label lblProcess2;
        private System.Windows.Forms.Label lblProcess3;
        private System.Windows.Forms.Button btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The progress rows run top to bottom as collect (progressBar1), duplicate pass
        /// (progressBar3) and save (progressBar2), so the bar numbers do not follow the stage
        /// order. The timer's 1000 ms interval makes the first stage start about a second after
        /// Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAutoPrcoess));
            this.label2 = new System.Windows.Forms.Label();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.progressBar3 = new System.Windows.Forms.ProgressBar();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblProcess1 = new System.Windows.Forms.Label();
            this.lblProcess2 = new System.Windows.Forms.Label();
            this.lblProcess3 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(57, 216);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "还有时间：";
            // 
            // progressBar2
            // 
            this.progressBar2.Location = new System.Drawing.Point(57, 194);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(430, 16);
            this.progressBar2.TabIndex = 1;
            // 
            // progressBar3
            // 
            this.progressBar3.Location = new System.Drawing.Point(57, 133);
            this.progressBar3.Name = "progressBar3";
            this.progressBar3.Size = new System.Drawing.Size(430, 16);
            this.progressBar3.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(59, 118);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(167, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "正在进行整理处理，请稍候...";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(57, 179);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(275, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "正在进行保存处理，需要较长时间，请耐心等候...";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(59, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(167, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "正在进行导入处理，请稍候...";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(57, 73);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(430, 16);
            this.progressBar1.TabIndex = 1;
            // 
            // lblProcess1
            // 
            this.lblProcess1.AutoSize = true;
            this.lblProcess1.BackColor = System.Drawing.Color.Transparent;
            this.lblProcess1.Location = new System.Drawing.Point(446, 58);
            this.lblProcess1.Name = "lblProcess1";
            this.lblProcess1.Size = new System.Drawing.Size(41, 12);
            this.lblProcess1.TabIndex = 3;
            this.lblProcess1.Text = "label5";
            this.lblProcess1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProcess2
            // 
            this.lblProcess2.AutoSize = true;
            this.lblProcess2.BackColor = System.Drawing.Color.Transparent;
            this.lblProcess2.Location = new System.Drawing.Point(446, 118);
            this.lblProcess2.Name = "lblProcess2";
            this.lblProcess2.Size = new System.Drawing.Size(41, 12);
            this.lblProcess2.TabIndex = 3;
            this.lblProcess2.Text = "label5";
            this.lblProcess2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProcess3
            // 
            this.lblProcess3.AutoSize = true;
            this.lblProcess3.BackColor = System.Drawing.Color.Transparent;
            this.lblProcess3.Location = new System.Drawing.Point(446, 179);
            this.lblProcess3.Name = "lblProcess3";
            this.lblProcess3.Size = new System.Drawing.Size(41, 12);
            this.lblProcess3.TabIndex = 3;
            this.lblProcess3.Text = "label5";
            this.lblProcess3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(416, 245);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmAutoPrcoess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 285);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblProcess3);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblProcess2);
            this.Controls.Add(this.lblProcess1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.progressBar2);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.progressBar3);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAutoPrcoess";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "文档处理";
            this.Load += new System.EventHandler(this.FrmAutoPrcoess_Load);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.progressBar3, 0);
            this.Controls.SetChildIndex(this.progressBar1, 0);
            this.Controls.SetChildIndex(this.progressBar2, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.lblProcess1, 0);
            this.Controls.SetChildIndex(this.lblProcess2, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.lblProcess3, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
