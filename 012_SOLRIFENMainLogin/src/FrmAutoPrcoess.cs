/*
 * Runs a one-shot, three-stage batch that reads a list of files from ImportFiles.xml in the
 * working directory, removes entries whose FileNameSize value repeats, and stores the rest through
 * SOLRIFENFunction.SaveFile into a folder tree created on demand. Load reads the list and starts a
 * timer whose first tick turns itself off and calls AutoImportFile, AutoTranAlike and AutoSaveFile
 * in that order. The stages share the file list, the byte total and the counters kept in fields.
 * The last two stages rewrite ImportFiles.xml so that it keeps only entries still to be saved.
 * Progress bars and DoEvents keep the form responsive, and the Cancel button sets a flag that each
 * loop checks before its next entry.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.Utility;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.ZSTXManage;

namespace SOLRIFEN.MainLogin
{
	/// <summary>
	/// A fixed-size dialog with one progress bar per stage. The owner must assign the public fields
	/// and the SelectPath, SelectFolderID and HasFolder properties before showing it, because Load
	/// and the stages use them without null checks.
	/// </summary>
	public class FrmAutoPrcoess : System.Windows.Forms.Form
	{
        /// <summary>
        /// Root path under which saved files are placed; each source file's directory, minus its
        /// three-character drive prefix, is combined onto it.
        /// </summary>
        private string selectPath;
        /// <summary>
        /// Folder ID passed to SplitCreateFolder as the parent of the first path segment.
        /// </summary>
        private int selectFolderID;
        /// <summary>
        /// Cache from lower-cased full target path to folder ID; SplitCreateFolder fills it and
        /// AutoSaveFile reads it, so keys must stay lower-cased for lookups to match.
        /// </summary>
        private Hashtable hasFolder;
        /// <summary>
        /// Bytes of the unique existing files found by AutoTranAlike; AutoSaveFile compares it with
        /// free disk space and then counts it down to estimate the time left.
        /// </summary>
        private long TotalFileSize = 0;
        /// <summary>
        /// Entries AutoTranAlike removed, either because the file vanished or because the key
        /// repeated.
        /// </summary>
        private int TotalLikeNum = 0;
        /// <summary>
        /// Number of list nodes read by AutoImportFile, including those whose file no longer
        /// exists.
        /// </summary>
        private int TotalImportFileNum = 0;
        /// <summary>
        /// Files whose SaveFile call returned without throwing.
        /// </summary>
        private int TotalSaveNum = 0;
        /// <summary>
        /// Path and FileNameSize pairs of existing files, built by AutoImportFile and sorted in
        /// place by AutoTranAlike.
        /// </summary>
        private List<FileNameSize> fileNameSizeList = new List<FileNameSize>();
        /// <summary>
        /// The list as read in Load; AutoSaveFile reloads it after AutoTranAlike has rewritten the
        /// file.
        /// </summary>
        private XmlFiles importXmlFiles = null;
        private string xmlFileName = "";
        /// <summary>
        /// Set by the Cancel button. Each stage loop checks it before the next entry, and the
        /// DoEvents calls in those loops let the click be handled mid-run.
        /// </summary>
        private bool IsCancel = false;
        /// <summary>
        /// Connection and user passed to SaveFile and solrifen_AddFolder; both are assigned by the
        /// owner.
        /// </summary>
        public CurrentInfo CurrentUserInfo;
        public ConnInfo cnnInfo;
        /// <summary>
        /// Stage indicator labels supplied by the owner. Load sets all four to black, and stages
        /// two to four turn theirs red while they run.
        /// </summary>
        public System.Windows.Forms.Label msgStop_1;
        public System.Windows.Forms.Label msgStop_2;
        public System.Windows.Forms.Label msgStop_3;
        public System.Windows.Forms.Label msgStop_4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ProgressBar progressBar2;
        private System.Windows.Forms.ProgressBar progressBar3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Timer timer1;
        private Label label1;
        private ProgressBar progressBar1;
        private Label lblProcess1;
        private Label lblProcess2;
        private Label lblProcess3;
        private Button btnCancel;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Win32 call whose three outs are, in order, the bytes free to the caller, the total bytes
        /// and the total free bytes of the volume holding lpDirectoryName.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern bool GetDiskFreeSpaceEx(string lpDirectoryName, out ulong lpFreeBytesAvailable, out ulong lpTotalNumberOfBytes, out ulong lpTotalNumberOfFreeBytes);

		public FrmAutoPrcoess()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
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
			this.label2.Location = new System.Drawing.Point(19, 182);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "还有时间：";
			// 
			// progressBar2
			// 
			this.progressBar2.Location = new System.Drawing.Point(19, 160);
			this.progressBar2.Name = "progressBar2";
			this.progressBar2.Size = new System.Drawing.Size(378, 16);
			this.progressBar2.TabIndex = 1;
			// 
			// progressBar3
			// 
			this.progressBar3.Location = new System.Drawing.Point(21, 99);
			this.progressBar3.Name = "progressBar3";
			this.progressBar3.Size = new System.Drawing.Size(378, 16);
			this.progressBar3.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(21, 84);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(167, 12);
			this.label3.TabIndex = 0;
			this.label3.Text = "正在进行整理处理，请稍候...";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(19, 145);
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
			this.label1.Location = new System.Drawing.Point(21, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(167, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "正在进行导入处理，请稍候...";
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(21, 39);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(378, 16);
			this.progressBar1.TabIndex = 1;
			// 
			// lblProcess1
			// 
			this.lblProcess1.AutoSize = true;
			this.lblProcess1.Location = new System.Drawing.Point(356, 24);
			this.lblProcess1.Name = "lblProcess1";
			this.lblProcess1.Size = new System.Drawing.Size(41, 12);
			this.lblProcess1.TabIndex = 3;
			this.lblProcess1.Text = "label5";
			this.lblProcess1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblProcess2
			// 
			this.lblProcess2.AutoSize = true;
			this.lblProcess2.Location = new System.Drawing.Point(356, 84);
			this.lblProcess2.Name = "lblProcess2";
			this.lblProcess2.Size = new System.Drawing.Size(41, 12);
			this.lblProcess2.TabIndex = 3;
			this.lblProcess2.Text = "label5";
			this.lblProcess2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblProcess3
			// 
			this.lblProcess3.AutoSize = true;
			this.lblProcess3.Location = new System.Drawing.Point(356, 145);
			this.lblProcess3.Name = "lblProcess3";
			this.lblProcess3.Size = new System.Drawing.Size(41, 12);
			this.lblProcess3.TabIndex = 3;
			this.lblProcess3.Text = "label5";
			this.lblProcess3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(326, 203);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(71, 25);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "取消(&C)";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// FrmAutoPrcoess
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(418, 231);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lblProcess3);
			this.Controls.Add(this.lblProcess2);
			this.Controls.Add(this.lblProcess1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.progressBar2);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.progressBar3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmAutoPrcoess";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "文档处理";
			this.Load += new System.EventHandler(this.FrmAutoPrcoess_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

        #region 清理文件

        /// <summary>
        /// Stage one copies the Path and FileNameSize attributes of each listed node whose file
        /// still exists into fileNameSizeList, advancing progressBar1 once per node. Any exception
        /// is swallowed, which leaves the list as filled so far.
        /// </summary>
        private void AutoImportFile()
        {
            try
            {
                this.fileNameSizeList.Clear();
                this.msgStop_2.ForeColor = Color.Red;
                XmlNodeList importFiles = this.importXmlFiles.GetNodeList("Files/FileList");
                // The count includes nodes whose file is missing, so the completion text reports
                // every listed entry, not only the kept ones.
                this.TotalImportFileNum = importFiles.Count;
                this.progressBar1.Maximum = importFiles.Count;
                this.progressBar1.Value = 0;
                label1.Text = "正在进行文件整理操作，请稍候...";
                // DoEvents repaints the labels and lets a Cancel click be processed while this
                // loop runs on the UI thread.
                System.Windows.Forms.Application.DoEvents();

                string path = "";
                FileNameSize fileSize;

                foreach (XmlNode tempImportFile in importFiles)
                {
                    if (this.IsCancel)
                    {
                        break;
                    }

                    path = tempImportFile.Attributes["Path"].Value.ToString();
                    if (System.IO.File.Exists(path))
                    {
                        fileSize = new FileNameSize();
                        fileSize.path = path;
                        // A node without a FileNameSize attribute throws here, which ends the
                        // stage through the empty catch.
                        fileSize.filenamesize = tempImportFile.Attributes["FileNameSize"].Value;
                        this.fileNameSizeList.Add(fileSize);
                    }

                    this.progressBar1.Value += 1;
                    this.lblProcess1.Text = this.progressBar1.Value.ToString() + "/" + this.progressBar1.Maximum.ToString();
                    // Keeps the counter right-aligned to the end of the bar, since AutoSize
                    // changes the label's width as the text grows.
                    this.lblProcess1.Left = this.progressBar1.Left + this.progressBar1.Width - this.lblProcess1.Width;
                    System.Windows.Forms.Application.DoEvents();
                }

                this.lblProcess1.Text = "";
                label1.Text = "文件整理完成，共整理 " + this.TotalImportFileNum.ToString() + " 个文件";
                this.msgStop_2.ForeColor = Color.Black;
            }
            catch
            { }
        }

        /// <summary>
        /// Stage two removes entries from a fresh copy of ImportFiles.xml when their file has
        /// vanished or their FileNameSize equals the previous one after sorting. It sums the bytes
        /// of the remaining files and saves the copy back, also when an exception ends the loop.
        /// </summary>
        private void AutoTranAlike()
        {
            XmlFiles tempImportXmlFiles = new XmlFiles(this.xmlFileName);
            try
            {
                this.msgStop_3.ForeColor = Color.Red;
                // Sorting puts equal FileNameSize values next to each other, so one comparison
                // with the previous entry finds every repeat. For example, keys b, a, b sort to a,
                // b, b; the second b is removed and TotalLikeNum becomes 1.
                this.fileNameSizeList.Sort(delegate(FileNameSize x, FileNameSize y)
                {
                    return x.filenamesize.CompareTo(y.filenamesize);
                });

                this.progressBar3.Maximum = this.fileNameSizeList.Count;
                this.progressBar3.Value = 0;
                label3.Text = "正在进行文件处理操作，请稍候...";
                System.Windows.Forms.Application.DoEvents();

                string lastFileNamesize = "";
                this.TotalLikeNum = 0;
                this.TotalFileSize = 0;

                for (int i = 0; i < this.fileNameSizeList.Count; i++)
                {
                    if (this.IsCancel)
                    {
                        break;
                    }

                    string path = this.fileNameSizeList[i].path;
                    // A file deleted since stage one is dropped from the XML and counted with the
                    // duplicates. Its key still becomes lastFileNamesize, so a following entry
                    // with the same key is removed as well.
                    if (!System.IO.File.Exists(path))
                    {
                        AutoTranAlike_One(tempImportXmlFiles, path);
                        TotalLikeNum++;
                    }
                    else
                    {
                        if(lastFileNamesize == this.fileNameSizeList[i].filenamesize)
                        {
                            AutoTranAlike_One(tempImportXmlFiles, path);
                            TotalLikeNum++;
                        }
                        else
                        {
                            // Only the first existing file of each key adds its length, so
                            // TotalFileSize is the size of what AutoSaveFile will try to store.
                            FileInfo file = new FileInfo(this.fileNameSizeList[i].path);
                            TotalFileSize = TotalFileSize + file.Length;
                        }
                    }
                    lastFileNamesize = this.fileNameSizeList[i].filenamesize;

                    this.progressBar3.Value += 1;
                    this.lblProcess2.Text = this.progressBar3.Value.ToString() + "/" + this.progressBar3.Maximum.ToString();
                    this.lblProcess2.Left = this.progressBar3.Left + this.progressBar3.Width - this.lblProcess2.Width;
                    System.Windows.Forms.Application.DoEvents();
                }

                // Writing back to the same file lets AutoSaveFile reload a list without the
                // removed entries.
                tempImportXmlFiles.Save(this.xmlFileName);
                this.lblProcess2.Text = "";
                label3.Text = "文件处理完成，共有 " + TotalLikeNum.ToString() + " 个相同文件";
                this.msgStop_3.ForeColor = Color.Black;
            }
            catch (Exception)
            {
                tempImportXmlFiles.Save(this.xmlFileName);
                this.msgStop_3.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Removes from the given document the File node whose Path equals path; a missing node or
        /// any error is ignored.
        /// </summary>
        private void AutoTranAlike_One(XmlFiles tempImportXmlFiles,string path)
        {
            try
            {
                XmlNode tempNode = tempImportXmlFiles.FindNode("Files/FileList/File[@Path=" + ToXPathLiteral(path) + "]");
                if (tempNode != null)
                {
                    XmlNode parentNode = tempNode.ParentNode;
                    parentNode.RemoveChild(tempNode);
                }
            }
            catch { }
        }

        /// <summary>
        /// Quotes a value for an XPath comparison. It uses single quotes if the value has no
        /// apostrophe, double quotes if it has no double quote, and otherwise a concat() that wraps
        /// each apostrophe in double quotes. For example, a'b"c becomes concat('a',"'",'b"c').
        /// </summary>
        private static string ToXPathLiteral(string value)
        {
            if (value.IndexOf('\'') < 0) return "'" + value + "'";
            if (value.IndexOf('"') < 0) return "\"" + value + "\"";
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

        /// <summary>
        /// Stage three checks free space on the data volume and then saves each remaining listed
        /// file into the target folder tree. Each saved entry is removed from a fresh XML copy,
        /// which is written back at the end or on error.
        /// </summary>
        private void AutoSaveFile()
        {
            XmlFiles tempImportXmlFiles = new XmlFiles(this.xmlFileName);
            try
            {
                this.msgStop_4.ForeColor = Color.Red;
                // Only the drive root of GlobalParams.DataPath is queried, since free space is
                // measured per volume.
                string DataPath = Path.GetPathRoot(GlobalParams.DataPath);
                ulong A = 0;
                ulong B = 0;
                ulong C = 0;

                GetDiskFreeSpaceEx(DataPath, out B, out C, out A);
                // Compares the volume's total free bytes, not the caller's quota, with the byte
                // total from stage two.
                if (A < (ulong)this.TotalFileSize)
                {
                    if (MessageBox.Show("文件保存的目录空间不足，是否继续操作？\n\n如果选择[是]，系统将会提示另选择存放路径，并且自动更新本系统文件的存取路径，同时将已保存的文件移到指定的目录；\n选择[否]，将退出操作。", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        // Returning here skips all saving, and the list file written by stage two
                        // is kept for a later run.
                        return;
                    }
                    else
                    {
                        FolderBrowserDialog dlg = new FolderBrowserDialog();
                        dlg.ShowNewFolderButton = true;
                        dlg.Description = "选择保存文件的目录：";

                        // If the folder dialog is cancelled, saving continues with the existing
                        // paths.
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            // The copy must run while GlobalParams.DataPath still names the old
                            // location, because it reads from there. The switch and the write to
                            // SOLRIFEN_Info.xml follow it, so later runs use the new path.
                            this.CopyFileToNewDirectory(GlobalParams.DataPath, dlg.SelectedPath, GlobalParams.DataPath);
                            GlobalParams.DataPath = dlg.SelectedPath;
                            // SelectPath also becomes the chosen folder, so the target paths below
                            // are built under it.
                            this.SelectPath = dlg.SelectedPath;

                            string filename = Directory.GetCurrentDirectory() + @"\SOLRIFEN_Info.xml";
                            XmlFiles tempXmlFiles = new XmlFiles(filename);
                            // Updates the DataPath entry of the configuration file in the working
                            // directory; a file without that entry throws and ends the stage in
                            // the catch below.
                            XmlNode selectNode = tempXmlFiles.FindNode(@"configuration/appSettings/add[@key='DataPath']");
                            selectNode.Attributes["value"].Value = dlg.SelectedPath;
                            tempXmlFiles.Save(filename);
                        }

                        dlg.Dispose();
                    }
                }

                int saveNum = 0;
                // Reloaded because stage two rewrote the file without the vanished and duplicate
                // entries.
                this.importXmlFiles = new XmlFiles(this.xmlFileName);
                XmlNodeList importFiles = this.importXmlFiles.GetNodeList("Files/FileList");

                this.progressBar2.Maximum = importFiles.Count;
                this.progressBar2.Value = 0;
                label4.Text = "正在进行文件保存操作，需较长时间，请耐心等候... ";

                // Whole megabytes for the status text; for example, 5,500,000 bytes gives 5.
                UInt32 tfellapsed = (UInt32)(this.TotalFileSize / 1048576);
                string callapsed= "共有文件 " + tfellapsed.ToString() + " M，还需时间 ";
                System.Windows.Forms.Application.DoEvents();

                String ParentPath;
                String savePath;
                String tempPath;
                DateTime starttime;
                string[] filearr;
                XmlNode fileNode;
                FileInfo file;
                long filesize;
                DateTime endtime;
                TimeSpan diff;
                double lastTime;

                foreach (XmlNode tempImportFile in importFiles)
                {
                    if (this.IsCancel)
                    {
                        break;
                    }
                    // Files that disappeared since stage two are skipped without being counted and
                    // stay in the list.
                    if (!System.IO.File.Exists(tempImportFile.Attributes["Path"].Value.ToString()))
                    {
                        continue;
                    }
                    ParentPath = "";
                    tempPath = System.IO.Path.GetDirectoryName(tempImportFile.Attributes["Path"].Value.ToString());
                    // Substring(3) drops a drive prefix such as C:\. For example, D:\docs\a\x.pdf
                    // has the directory D:\docs\a and is stored under SelectPath\docs\a.
                    savePath = System.IO.Path.Combine(this.SelectPath, tempPath.Substring(3, tempPath.Length - 3));
                    starttime = System.DateTime.Now;

                    // A path not yet cached is built segment by segment. SplitCreateFolder throws
                    // when a folder can't be added, which ends the stage through the outer catch.
                    if (this.HasFolder[savePath.ToLower()] == null)
                    {
                        this.SplitCreateFolder(this.SelectFolderID, this.SelectPath, tempPath.Substring(3,tempPath.Length - 3));
                        if (this.HasFolder[savePath.ToLower()] == null)
                        {
                            MessageBox.Show("创建目录失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        else
                        {
                            ParentPath = this.HasFolder[savePath.ToLower()].ToString();
                        }
                    }
                    else
                    {
                        ParentPath = this.HasFolder[savePath.ToLower()].ToString();
                    }
                    // Holds the parent folder ID, target path, file name and source path; SaveFile
                    // takes them in the order ID, name, source, target.
                    filearr = new string[]{ParentPath.ToString(),savePath,System.IO.Path.GetFileName(tempImportFile.Attributes["Path"].Value.ToString()),tempImportFile.Attributes["Path"].Value.ToString()};

                    // saveNum counts attempts, so comparing it with TotalSaveNum at the end shows
                    // whether any save failed.
                    saveNum++;
                    bool saved = false;
                    try
                    {
                        SOLRIFENFunction.SaveFile(cnnInfo, this.CurrentUserInfo.CurrentUser, Convert.ToInt32(filearr[0]), filearr[2], filearr[3], filearr[1]);
                        // saved is set before the node is removed, so a failure during removal
                        // does not undo the count.
                        saved = true;
                        // Removing the saved entry leaves only unsaved files in the list that is
                        // written back to ImportFiles.xml.
                        fileNode = tempImportXmlFiles.FindNode("Files/FileList/File[@Path=" + ToXPathLiteral(tempImportFile.Attributes["Path"].Value.ToString()) + "]");
                        XmlNode parentNode = fileNode.ParentNode;
                        if (parentNode != null)
                        {
                            parentNode.RemoveChild(fileNode);
                        }
                    }
                    catch { }
                    file = new FileInfo(tempImportFile.Attributes["Path"].Value.ToString());
                    filesize = file.Length;
                    endtime = System.DateTime.Now;
                    diff = endtime.Subtract(starttime);

                    // Files of 1 MB or less neither update the estimate nor reduce the remaining
                    // total. For a larger file the rate is that file's bytes per second: with 110
                    // MB left, a 10 MB file taking 2 s leaves 100 MB at 5 MB/s, which is 20
                    // seconds.
                    if (filesize > 1048576)
                    {
                        this.TotalFileSize -= filesize;
                        lastTime = (double)this.TotalFileSize / ((double)filesize / diff.TotalSeconds);
                        this.label2.Text = callapsed + this.GetDiffTime((UInt32)lastTime);
                    }

                    this.progressBar2.Value += 1;
                    this.lblProcess3.Text = this.progressBar2.Value.ToString() + "/" + this.progressBar2.Maximum.ToString();
                    this.lblProcess3.Left = this.progressBar2.Left + this.progressBar2.Width - this.lblProcess3.Width;
                    System.Windows.Forms.Application.DoEvents();
                    // This counts only files whose save succeeded.
                    if (saved) TotalSaveNum++;
                }

                tempImportXmlFiles.Save(this.xmlFileName);
                this.lblProcess3.Text = "";
                this.label2.Text = "";
                label4.Text = "文件保存操作完成，共处理" + TotalSaveNum.ToString() + "个文件";
                this.msgStop_4.ForeColor = Color.Black;

               
                // The list file is deleted only if the run was not cancelled and every attempted
                // save succeeded; otherwise it keeps the unsaved entries for another run.
                if (!this.IsCancel && saveNum == TotalSaveNum && System.IO.File.Exists(this.xmlFileName))System.IO.File.Delete(this.xmlFileName);
            }
            catch (Exception ex)
            {
                // The partly pruned list is saved before the error is shown, so entries already
                // stored are not tried again.
                tempImportXmlFiles.Save(this.xmlFileName); 
                MessageBox.Show(ex.Message, "錯誤提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 此方法用于已保存过文件（信息已保主数据库），同时将样服务器上的文件移动到指定的目录（复制过程，复制后，原文件没有删除）
        /// </summary>
        private void CopyFileToNewDirectory(string folder_old_root, string folder_new_root, string folder_path)
        {
            // Each level mirrors every subdirectory, copies that subdirectory's files and recurses
            // into it only if it has subdirectories of its own. The root's own files are copied
            // only by the top call, so each file is copied once. For example, with R\a\f1 and
            // R\a\b\f2, the top call copies f1 into new\a and the recursion on R\a copies f2 into
            // new\a\b.
            DirectoryInfo di = new DirectoryInfo(folder_path);
            DirectoryInfo[] dis = di.GetDirectories();
            FileInfo[] fis = di.GetFiles();

            string folder;
            foreach (DirectoryInfo diTemp in dis)
            {
                // The new path comes from replacing the old root text with the new root in the
                // full name.
                folder = diTemp.FullName.Replace(folder_old_root, folder_new_root);
                if (!Directory.Exists(folder)) Directory.CreateDirectory(folder);

                FileInfo[] dfis = diTemp.GetFiles();
                string sfilename;
                foreach (FileInfo dfiTemp in dfis)
                {
                    sfilename = folder + "\\" + dfiTemp.Name;
                    // CopyTo without overwrite throws if the target file exists, and the exception
                    // reaches the catch in AutoSaveFile.
                    dfiTemp.CopyTo(sfilename);
                }

                DirectoryInfo[] ddis = diTemp.GetDirectories();
                if (ddis.Length > 0)
                {
                    this.CopyFileToNewDirectory(folder_old_root, folder_new_root, diTemp.FullName);
                }
            }

            if (folder_path == folder_old_root)
            foreach (FileInfo fisTemp in fis)
            {
                string sfilename = folder_new_root + "\\" + fisTemp.Name;
                fisTemp.CopyTo(sfilename);
            }
        }

        /// <summary>
        /// This walks the path one segment at a time. A cached segment's ID becomes the parent for
        /// the next one, and a missing segment is added under the current parent and cached. A
        /// non-positive ID from solrifen_AddFolder throws, so a normal return is always true.
        /// </summary>
        public bool SplitCreateFolder(int ParentFolderID, String ParentPath, String FolderPath)
        {
            bool ret = false;
            char[] temparr ={ '\\' };
            // For example, FolderPath docs\a under ParentPath S checks s\docs and then s\docs\a,
            // both lower-cased, adding whichever is missing.
            String[] paths = FolderPath.Split(temparr);
            foreach (String temps in paths)
            {
                ParentPath = Path.Combine(ParentPath, temps);
                if (this.HasFolder[ParentPath.ToLower()] == null)
                {
                    int sstate = SolrifenOpts.solrifen_AddFolder(cnnInfo, ParentFolderID, temps, "");
                    if (sstate > 0)
                    {
                        // Stores the returned ID; later lookups convert it back with
                        // Convert.ToInt32.
                        this.HasFolder.Add(ParentPath.ToLower(), sstate);
                        ParentFolderID = sstate;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("创建目录失败");
                    }
                }
                else
                {
                    ParentFolderID = Convert.ToInt32(this.HasFolder[ParentPath.ToLower()]);
                }
            }
            ret = true;
            return ret;
        }

        /// <summary>
        /// 文件耗时时间确定
        /// </summary>
        private string GetDiffTime(UInt32 iTatol)
        {
            // Picks the largest unit the value strictly exceeds and divides with truncation, using
            // 30-day months and 360-day years. For example, 7200 gives 2小时, while exactly 3600 is
            // not over an hour and gives 60分钟.
            string fromat = "{0}{1}";
            int minute = 60;
            int hour = minute * 60;
            int day = hour * 24;
            int month = day * 30;
            int year = month * 12;
            if (iTatol > year)
            {
                return string.Format(fromat, iTatol / year, "年");
            }
            else if (iTatol > month)
            {
                return string.Format(fromat, iTatol / month, "月");
            }
            else if (iTatol > day)
            {
                return string.Format(fromat, iTatol / day, "天");
            }
            else if (iTatol > hour)
            {
                return string.Format(fromat, iTatol / hour, "小时");
            }
            else if (iTatol > minute)
            {
                return string.Format(fromat, iTatol / minute, "分钟");
            }
            else
            {
                return string.Format(fromat, iTatol, "秒");
            }
        }

        #endregion

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // The timer is turned off first so that this tick runs only once; because the stages
            // call DoEvents, a timer left running could start the whole sequence again.
            this.timer1.Enabled = false;

            try
            {
                DateTime starttime = System.DateTime.Now;
                // Order matters: stage two needs the list built by stage one, and stage three
                // needs TotalFileSize and the pruned XML from stage two.
                this.AutoImportFile();
                this.AutoTranAlike();
                this.AutoSaveFile();
                DateTime endtime = System.DateTime.Now;
                TimeSpan diff = endtime.Subtract(starttime);

                MessageBox.Show("共导入文件：" + TotalImportFileNum.ToString() + "\n处理相同文件：" + TotalLikeNum.ToString() + "\n保存文件：" + TotalSaveNum.ToString() + "\n整个处理过程共耗时：" + this.GetDiffTime((UInt32)diff.TotalSeconds), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Setting DialogResult closes the form when it was shown with ShowDialog.
                this.DialogResult = DialogResult.OK;
            }
            catch { }
        }

        private void FrmAutoPrcoess_Load(object sender, EventArgs e)
        {
            this.label3.Text = "准备文件处理操作...";
            this.label4.Text = "准备文件保存操作...";
            this.label2.Text = "";
            this.lblProcess1.Text = "";
            this.lblProcess2.Text = "";
            this.lblProcess3.Text = "";

            this.msgStop_1.ForeColor = Color.Black;
            this.msgStop_2.ForeColor = Color.Black;
            this.msgStop_3.ForeColor = Color.Black;
            this.msgStop_4.ForeColor = Color.Black;

            // The list is read from the working directory at load time; the one-second timer then
            // starts the processing a second later.
            this.xmlFileName = Directory.GetCurrentDirectory() + "\\ImportFiles.xml";
            importXmlFiles = new XmlFiles(this.xmlFileName);
            this.timer1.Enabled = true;
        }

        public string SelectPath
        {
            set
            {
                this.selectPath = value;
            }
            get
            {
                return this.selectPath;
            }
        }

        public int SelectFolderID
        {
            set
            {
                this.selectFolderID = value;
            }
            get
            {
                return this.selectFolderID;
            }
        }

        /// <summary>
        /// Must be assigned a Hashtable before stage three, which indexes it without a null check.
        /// </summary>
        public Hashtable HasFolder
        {
            get
            {
                return this.hasFolder;
            }
            set
            {
                this.hasFolder = value;
            }
        }

        /// <summary>
        /// Sets the flag that the stage loops check; the loop running at that moment stops at its
        /// next check.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.IsCancel = true;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
	}
}
