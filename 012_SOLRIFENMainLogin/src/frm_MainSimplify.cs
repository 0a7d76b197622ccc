/*
 * Simplified main window: a folder tree, a preview panel and a file list, with file and folder
 * commands that mostly forward to the full main form held in frmMain. A click on a folder sets
 * Worktype and starts the one shared BackgroundWorker. DoWork builds a ten-cell string row for
 * each record and hands it through ReportProgress, and ProgressChanged turns each row into a
 * ListView item on the UI thread. Every handler reads list rows back by a fixed column index:
 * name, size, type, status text, three dates, then the folder path. The record id sits in Tag and
 * the remark in the tooltip. Dropping on the tree either imports Windows files and directories or
 * moves listed files and tree folders on disk and in the database, moving them back when the
 * update fails.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using SOLRIFEN.Entity;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Utility;
using SOLRIFEN.GeneralUtility;

using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;
using SOLRIFEN.FileSeach;
using SOLRIFEN.Log;

using System.Runtime.InteropServices;
using System.Diagnostics;


namespace SOLRIFEN.MainLogin
{
    public partial class frm_MainSimplify : Form
    {
        /// <summary>
        /// Full main window; Load, most folder menus and most file menus call into it, so it must
        /// be set before this form loads.
        /// </summary>
        public frm_Main frmMain;
        public frm_Login objLogin;
        /// <summary>
        /// Logged-in user; SaveFile, the lock and restore log entries and the search dialogs all
        /// take CurrentUser or the whole object from here.
        /// </summary>
        public CurrentInfo CurrentUserInfo;
        /// <summary>
        /// Connection used by this form's own queries; the tree load and several folder and file
        /// commands pass frmMain.cnnInfo instead.
        /// </summary>
        public ConnInfo cnnInfo;
        /// <summary>
        /// Sorter attached to lvwFiles in the constructor; lvw_ColumnClick changes its column and
        /// direction and then calls Sort.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter = new ListViewColumnSorter(); 
        private Hashtable formObjects = new Hashtable();
        /// <summary>
        /// Selects what the shared BackgroundWorker does; DoWork, ProgressChanged and
        /// RunWorkerCompleted each switch on the same value.
        /// </summary>
        private enum WorkType {Is_ShowMenu=0,Is_ShowFile=1,Is_Import=2,Is_TranFile=3};
        /// <summary>
        /// Set just before each RunWorkerAsync. All three worker handlers read it, so changing it
        /// during a run changes how the remaining rows are handled.
        /// </summary>
        private WorkType Worktype;
        private String strPlugInPath = Path.Combine(Application.StartupPath, "PlugIn");
        bool bAutoClose = false;
        string CloseTime = "";
        string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Menus.xml");
        System.Reflection.Assembly assembly = null;
        string strCurrentForm = "当前窗体";
        int _count = 1, _image = -1;
        /// <summary>
        /// Node that the last DragOver highlighted, kept so the next DragOver can restore its
        /// colours before highlighting another.
        /// </summary>
        Node treeNodeOld;
        /// <summary>
        /// Records which internal drag started, a list item or a tree node, so NodeDragDrop knows
        /// what to take from the drag data; None makes it ignore drops that are not Windows files.
        /// </summary>
        DragType dragType = DragType.None;
        /// <summary>
        /// True while the list shows files picked for import rather than stored records. It turns
        /// off record-only menu items, makes delete remove the file from disk, and is cleared by a
        /// folder click or a save.
        /// </summary>
        bool isImportFile = false;
        /// <summary>
        /// Files chosen in the search dialog for import; ImportFileToListView reads them on the
        /// worker thread.
        /// </summary>
        private IList fileList = null;
        /// <summary>
        /// Single worker shared by folder display and import; RunWorkerAsync throws while it is
        /// still busy.
        /// </summary>
        private BackgroundWorker bw = new BackgroundWorker();

        public frm_MainSimplify()
        {
            // InitBW attaches the worker handlers; it runs once here so each handler is attached
            // only once.
            InitializeComponent();
            InitBW();

            //文件列表控件显示设置
            ColumnHeader _listHeader1 = new ColumnHeader();
            // The name column takes the list's width as it is at construction, before layout
            // resizes the form.
            _listHeader1.Width = this.lvwFiles.Width;
            _listHeader1.Text = "名称";

            ColumnHeader _listHeader2 = new ColumnHeader();
            _listHeader2.Width = 0;
            _listHeader2.Text = "大小";

            ColumnHeader _listHeader3 = new ColumnHeader();
            _listHeader3.Width = 0;
            _listHeader3.Text = "类型";

            ColumnHeader _listHeader4 = new ColumnHeader();
            _listHeader4.Width = 0;
            _listHeader4.Text = "锁定状态";

            ColumnHeader _listHeader5 = new ColumnHeader();
            _listHeader5.Width = 0;
            _listHeader5.Text = "修改日期";

            ColumnHeader _listHeader6 = new ColumnHeader();
            _listHeader6.Width = 0;
            _listHeader6.Text = "访问日期";

            ColumnHeader _listHeader7 = new ColumnHeader();
            _listHeader7.Width = 0;
            _listHeader7.Text = "创建日期";

            ColumnHeader _listHeader8 = new ColumnHeader();
            _listHeader8.Width = 0;
            _listHeader8.Text = "文件路径";

            // The add order fixes the indexes: 3 is the status text and 7 the folder path, which
            // preview, lock, compare, open and move all read back.
            this.lvwFiles.Columns.Add(_listHeader1);
            this.lvwFiles.Columns.Add(_listHeader2);
            this.lvwFiles.Columns.Add(_listHeader3);
            this.lvwFiles.Columns.Add(_listHeader4);
            this.lvwFiles.Columns.Add(_listHeader5);
            this.lvwFiles.Columns.Add(_listHeader6);
            this.lvwFiles.Columns.Add(_listHeader7);
            this.lvwFiles.Columns.Add(_listHeader8);
            // Details view is needed for the columns and sub-items to show at all.
            this.lvwFiles.View = View.Details;
            this.lvwFiles.FullRowSelect = true;
            this.lvwFiles.MultiSelect = true;
            this.lvwFiles.ContextMenuStrip = this.rmnuFile;
            // A double-click previews inside this form's panel, while the Preview menu item goes
            // through frmMain instead.
            this.lvwFiles.DoubleClick += new EventHandler(filePreview_Click);
            this.lvwFiles.ColumnClick += new ColumnClickEventHandler(lvw_ColumnClick);
            this.lvwFiles.ListViewItemSorter = lvwColumnSorter;
            this.lvwFiles.SmallImageList = this.imageList1;
            // MouseDown fires before the context menu opens, so the file menu states are refreshed
            // for the row under the click.
            this.lvwFiles.MouseDown += new MouseEventHandler(this.FileMenuEnabled);
        }
        /// <summary>
        /// Clicking the column that is already sorted flips its direction; clicking another column
        /// makes it the sort column. For example, two clicks on column 0 sort ascending and then
        /// descending.
        /// </summary>
        private void lvw_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // 获取发送ListView对象
            ListView lvwSender = (ListView)sender;

            // 判断点击的是否为当前排序列
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // 升序降序设置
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
                // A newly chosen column always starts ascending, whatever the previous column's
                // direction was.
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // 进行排序
            lvwSender.Sort();
        }
        /// <summary>
        /// Runs on every mouse press on the list and sets the file menu item states from the first
        /// selected row.
        /// </summary>
        private void FileMenuEnabled(object sender, EventArgs e)
        {
            
            // An empty list disables every file command listed here. Items not named here, such as
            // open and the two classify sub-items, keep their states.
            bool bDo = lvwFiles.Items.Count == 0 ? false : true;
            this.rmfileCZ.Enabled = bDo;
            this.rmfileInfo.Enabled = bDo;
            this.rmfileRename.Enabled = bDo;
            this.rmfileEdit.Enabled = bDo;
            this.rmfilePreview.Enabled = bDo;
            this.rmfileFL.Enabled = bDo;
            this.rmfileVer.Enabled = bDo;
            this.rmfileCompare.Enabled = bDo;
            this.rmfileLock.Enabled = bDo;
            this.rmfileUnLock.Enabled = bDo;
            this.rmfileDel.Enabled = bDo;
            this.rmfileRestore.Enabled = bDo;
            this.rmfileRealDel.Enabled = bDo;
            this.rmfileSendMail.Enabled = bDo;
            this.rmfileOut.Enabled = bDo;
            this.rmfileremark.Enabled = bDo;

            // Import rows are plain disk files with no stored record, so rename, lock, unlock,
            // restore, permanent delete and remark stay off.
            if (isImportFile)
            {
                rmfileRename.Enabled = false;
                rmfileLock.Enabled = false;
                rmfileUnLock.Enabled = false;
                rmfileRestore.Enabled = false;
                rmfileRealDel.Enabled = false;
                rmfileremark.Enabled = false;
            }
            else
            {
                // With nothing selected, SelectedItems[0] throws; the empty catch then leaves the
                // states set from bDo.
                try
                {
                    // The status text in column 3 decides the state. Unlocked allows lock, locked
                    // allows unlock, and deleted allows restore and permanent delete. Any other
                    // text, such as the empty string that restore writes, leaves all four enabled.
                    if (lvwFiles.SelectedItems[0].SubItems[3].Text == "未锁定")
                    {
                        this.rmfileLock.Enabled = true;
                        this.rmfileUnLock.Enabled = false;
                        rmfileRestore.Enabled = false;
                        rmfileRealDel.Enabled = false;
                    }
                    if (lvwFiles.SelectedItems[0].SubItems[3].Text == "锁定")
                    {
                        this.rmfileLock.Enabled = false;
                        this.rmfileUnLock.Enabled = true;
                        rmfileRestore.Enabled = false;
                        rmfileRealDel.Enabled = false;
                    }
                    if (lvwFiles.SelectedItems[0].SubItems[3].Text == "已删除")
                    {
                        this.rmfileLock.Enabled = false;
                        this.rmfileUnLock.Enabled = false;
                        rmfileRestore.Enabled = true;
                        rmfileRealDel.Enabled = true;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Double-click handler that shows the first selected file in the preview panel, with the
        /// busy label visible while it loads.
        /// </summary>
        private void filePreview_Click(object sender, EventArgs e)
        {
            if (this.lvwFiles.SelectedItems.Count <= 0)
            {
                MessageBox.Show("请选择查预览的文件!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The full path is the folder path from column 7 joined with the item text, which
            // holds the file name.
            string filePath = Path.Combine(lvwFiles.SelectedItems[0].SubItems[7].Text, lvwFiles.SelectedItems[0].Text);
            if (!File.Exists(filePath))
            {
                MessageBox.Show("查找不到选择的文件!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            bool blok = false;
            if (lvwFiles.SelectedItems[0].SubItems[3].Text == "锁定")
            {
                blok = true;
            }
            //加载中
            this.lblProess.Visible = true;
            // DoEvents lets the busy label paint before the preview, which runs on the UI thread
            // and blocks it until done.
            Application.DoEvents();

            ShowFile(filePath);

            Application.DoEvents();
            this.lblProess.Visible = false;
        }
        /// <summary>
        /// Preview through frmMain, which takes the whole list and decides from its selection.
        /// </summary>
        private void rmfilePreview_Click(object sender, EventArgs e)
        {
            frmMain.file_Preview(lvwFiles);
        }
        /// <summary>
        /// The tree is filled by frmMain's folderTreeShow using frmMain's connection, not by the
        /// method of the same name in this class.
        /// </summary>
        private void frm_MainSimplify_Load(object sender, EventArgs e)
        {
            frmMain.folderTreeShow(tcFolder, frmMain.cnnInfo);
        }

        /// <summary>
        /// Switches back to the full window, maximizing it if it was minimized, and hides this one
        /// without closing it.
        /// </summary>
        private void btnVersion_Click(object sender, EventArgs e)
        {
            //由简洁版恢复成完整版
            if (frmMain.WindowState == FormWindowState.Minimized)
                frmMain.WindowState = FormWindowState.Maximized;
            this.Hide();
            frmMain.Show();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Exit ends the whole application, not just this window.
            Application.Exit();
        }

        /// <summary>
        /// Clears the list, the import state and the reference file label, then starts the worker
        /// in show-file mode. The worker reads the selected node's Tag as the folder id.
        /// </summary>
        private void tcFolder_Click(object sender, EventArgs e)
        {
            try
            {
                if (tcFolder.SelectedNode != null)
                {
                    lvwFiles.CheckBoxes = false;
                    lvwFiles.Items.Clear();
                    isImportFile = false;
                    btnSave.Enabled = false;
                    lblFileName.Text = "";
                    Worktype = WorkType.Is_ShowFile;
                    // If the worker is still busy, RunWorkerAsync throws and the empty catch drops
                    // this click.
                    bw.RunWorkerAsync();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Runs on the worker thread. It queries files by the id in the selected node's Tag with
        /// the given file type and reports each record as a ten-cell row.
        /// </summary>
        private void ShowAllFile(int folderID,int fileType)
        {
            String folderPath = "";
            //查找菜单对应文件
            List<SOLRIFEN_FileList> fileList = SolrifenOpts.getFolderFile(cnnInfo, Int32.Parse(tcFolder.SelectedNode.Tag.ToString()), fileType);
            if (fileList.Count > 0)
            {
                string[] tvi;
                // _folderID caches the last folder so GetFolderPath runs only when the folder
                // changes between consecutive records. For example, records in folders 5, 5, 8
                // cost two path lookups.
                int i = 0,_folderID=0;
                foreach (SOLRIFEN_FileList r in fileList)
                {
                    // Ten cells: eight displayed columns, then the record id for Tag and the
                    // remark for the tooltip.
                    tvi = new string[10];
                    if (_folderID != r.folderID)
                    {
                        _folderID = r.folderID;
                        folderPath = SOLRIFENFunction.GetFolderPath(cnnInfo, r.folderID, "");
                    }
                    
                    tvi[0] = r.fileName.ToString();
                    tvi[1] = r.fileSize.ToString();
                    tvi[2] = r.fileType.ToString();
                    string filestatus = "";
                    // The deleted flag takes precedence, so a deleted and locked file shows as
                    // deleted.
                    if (r.isdelete == 1){
                        filestatus = "已删除";}
                    else{
                        filestatus = r.islock == 1 ? "锁定" : "未锁定";}
                    tvi[3] = filestatus;
                    tvi[4] = r.modifyDate.ToString();
                    tvi[5] = r.fileLastDate.ToString();
                    tvi[6] = r.fileCreateDate.ToString();
                    tvi[7] = folderPath;
                    tvi[8] = r.id.ToString();
                    tvi[9] = r.remark;
                    i++;
                    // ReportProgress passes the row to bw_ProgressChanged on the UI thread; i is
                    // only a running count, not a percentage.
                    bw.ReportProgress(i, tvi);
                }
            }
        }
        /// <summary>
        /// Picks one of three stacked, docked views by extension and loads the file into it. An
        /// empty name, a missing file or an extension outside the three groups leaves the previous
        /// view and content unchanged.
        /// </summary>
        private void ShowFile(string _filename)
        {
            string file = _filename;
            if (file == "")
            {
                return;
            }
            FileInfo fi = new FileInfo(file);
            if (!fi.Exists)
            {
                return;
            }

            // Lowercasing lets .DOCX or .JPG match the lists below.
            string extension = fi.Extension.ToLower();
            if (extension == ".txt" || extension == ".rtf")
            {
                this.richTextBox1.Visible = true;
                this.officeEmbed1.Visible = false;
                this.pictureBox1.Visible = false;
                // The text comes from fileText, which for these two extensions reads the whole
                // file with the encoding chosen by EncodingType.
                this.richTextBox1.Text = fileText(file);
            }
            if (extension == ".doc" || extension == ".docx" || extension == ".dot" || extension == ".xls" || extension == ".xlsx"
                || extension == ".ppt" || extension == ".pptx")
            {
                this.richTextBox1.Visible = false;
                this.pictureBox1.Visible = false;
                this.officeEmbed1.Visible = true;
                // The embedded Office view opens the document itself, so this branch does not go
                // through fileText.
                this.officeEmbed1.LoadFile(file);
            }
            if (extension == ".jpg" || extension == ".jpeg" || extension == ".png" || extension == ".gif" || extension == ".bmp")
            {
                this.richTextBox1.Visible = false;
                this.pictureBox1.Visible = true;
                this.officeEmbed1.Visible = false;
                // Image.FromFile keeps the file open for as long as the image is in use.
                this.pictureBox1.Image = Image.FromFile(file);
            }
        }
        //得到预览文件时方法
        private string fileText(string fileName)
        {
            // Returns a file's text, or an empty string if it does not exist. Word formats go
            // through Word automation, PowerPoint through the text of every shape with a text
            // frame, and anything else is read whole with a detected encoding.
            string FileText = "";
            string exName = "";
            if (File.Exists(fileName))
            {
                //文件
                object path = fileName;

                // Missing.Value fills Word's optional COM parameters so Word uses its defaults.
                object Nothing = System.Reflection.Missing.Value;

                object ReadOnly = true;
                FileInfo _file = new FileInfo(fileName);
                exName = _file.Extension;

                // The match is case-sensitive on the extension as stored, unlike ShowFile, which
                // lowercases it first.
                switch (exName)
                {
                    case ".doc":
                    case ".docx":
                    case ".dot":
                        // Each call starts a Word instance, opens the document read-only, copies
                        // Content.Text, then closes the document and quits Word.
                        Microsoft.Office.Interop.Word.Application wordApp = new Microsoft.Office.Interop.Word.ApplicationClass();

                        Microsoft.Office.Interop.Word.Document aDoc = wordApp.Documents.Open(ref path, ref Nothing, ref ReadOnly, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing,
                            ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing);
                        FileText = aDoc.Content.Text;
                        //读完后
                        aDoc.Close(ref Nothing, ref Nothing, ref Nothing);
                        wordApp.Quit(ref Nothing, ref Nothing, ref Nothing);
                        break;
                    case "xls":
                    case "xlsx":
                        break;
                    case ".ppt":
                    case ".pptx":
                        Microsoft.Office.Interop.PowerPoint.Application ppApp = new Microsoft.Office.Interop.PowerPoint.ApplicationClass();
                        // The presentation opens read-only, not untitled and without a window, so
                        // nothing appears on screen.
                        Microsoft.Office.Interop.PowerPoint.Presentation ppt = ppApp.Presentations.Open(fileName, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
                        string PPTfullText = "";
                        foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in ppt.Slides)
                        {
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape sp in slide.Shapes)
                            {
                                // HasTextFrame and HasText come back as tri-state values, so each
                                // is compared as an int against msoTrue.
                                if ((int)sp.HasTextFrame == System.Convert.ToInt32(Microsoft.Office.Core.MsoTriState.msoTrue))
                                {
                                    if ((int)sp.TextFrame.HasText == System.Convert.ToInt32(Microsoft.Office.Core.MsoTriState.msoTrue))
                                    {
                                        PPTfullText += sp.TextFrame.TextRange.Text.ToString();
                                        PPTfullText += "/n";
                                    }
                                }
                            }
                        }
                        // The presentation and the application are closed and their COM references
                        // released, so the PowerPoint process can exit.
                        ppt.Close();
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(ppt);
                        ppt = null;
                        ppApp.Quit();
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(ppApp);
                        ppApp = null;
                        FileText = PPTfullText;
                        break;
                    default:
                        // Any other extension is read as text, with the encoding taken from
                        // EncodingType.
                        FileText = System.IO.File.ReadAllText(fileName, EncodingType.GetType(fileName));
                        break;

                }
            }
            return FileText;
        }

        private void lstFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Picks a text encoding for File.ReadAllText from a file's bytes.
        /// </summary>
        internal class EncodingType
        {
            /// <summary>
            /// Opens the file for reading, delegates to the stream overload, and closes the stream
            /// afterwards.
            /// </summary>
            public static System.Text.Encoding GetType(string FILE_NAME)
            {
                System.IO.FileStream fs = new System.IO.FileStream(FILE_NAME, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.Text.Encoding r = GetType(fs);
                fs.Close();
                return r;
            }

            /// <summary>
            /// Reads the whole stream. UTF-8 wins when the bytes form valid UTF-8 or start with the
            /// UTF-8 byte-order mark. Otherwise the first three bytes are checked against the
            /// big-endian and the little-endian UTF-16 patterns, and failing both the system's
            /// default ANSI encoding is returned.
            /// </summary>
            public static System.Text.Encoding GetType(System.IO.FileStream fs)
            {
                byte[] Unicode = new byte[] { 0xFF, 0xFE, 0x41 };
                byte[] UnicodeBIG = new byte[] { 0xFE, 0xFF, 0x00 };
                byte[] UTF8 = new byte[] { 0xEF, 0xBB, 0xBF }; //带BOM
                System.Text.Encoding reVal = System.Text.Encoding.Default;


                System.IO.BinaryReader r = new System.IO.BinaryReader(fs, System.Text.Encoding.Default);
                int i;
                // The stream length is turned into an int for ReadBytes, so the whole file is held
                // in memory.
                int.TryParse(fs.Length.ToString(), out i);
                byte[] ss = r.ReadBytes(i);
                // An empty file makes IsUTF8Bytes return true, so the short-circuit returns UTF-8
                // without indexing ss.
                if (IsUTF8Bytes(ss) || (ss[0] == 0xEF && ss[1] == 0xBB && ss[2] == 0xBF))
                {
                    reVal = System.Text.Encoding.UTF8;
                }
                else if (ss[0] == 0xFE && ss[1] == 0xFF && ss[2] == 0x00)
                {
                    reVal = System.Text.Encoding.BigEndianUnicode;
                }
                else if (ss[0] == 0xFF && ss[1] == 0xFE && ss[2] == 0x41)
                {
                    reVal = System.Text.Encoding.Unicode;
                }
                r.Close();
                return reVal;

            }

            /// <summary>
            /// Walks the bytes as UTF-8 sequences; charByteCounter is the number of bytes of the
            /// current character still expected, counting the lead byte.
            /// </summary>
            private static bool IsUTF8Bytes(byte[] data)
            {
                int charByteCounter = 1;
                byte curByte;
                for (int i = 0; i < data.Length; i++)
                {
                    curByte = data[i];
                    if (charByteCounter == 1)
                    {
                        // A lead byte at or above 0x80 is shifted left until its top bit clears,
                        // and each extra leading 1 adds one expected byte. For example, 0xE4
                        // (11100100) gives a counter of 3, so two continuation bytes must follow.
                        if (curByte >= 0x80)
                        {
                            while (((curByte <<= 1) & 0x80) != 0)
                            {
                                charByteCounter++;
                            }
                            // A count of 1 means the lead byte had the form 10xxxxxx, and more
                            // than six leading ones exceed any sequence length; both reject the
                            // data.
                            if (charByteCounter == 1 || charByteCounter > 6)
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // Each continuation byte must have the form 10xxxxxx, tested by masking
                        // the top two bits.
                        if ((curByte & 0xC0) != 0x80)
                        {
                            return false;
                        }
                        charByteCounter--;
                    }
                }
                // Data that ends in the middle of a character throws instead of returning false,
                // and the exception reaches GetType's caller.
                if (charByteCounter > 1)
                {
                    throw new Exception("非预期的byte格式");
                }
                return true;
            }

        }

        /// <summary>
        /// Opens the search dialog with folder id 99. On OK it loads the dialog's fileList into the
        /// list in import mode, with checkboxes for choosing which files to save.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            //选择文件过滤菜单
            FrmFileSearch frmsearch = new FrmFileSearch();
            frmsearch.folderID = 99;
            frmsearch.cnnInfo = cnnInfo;
            frmsearch.CurrentUserInfo = CurrentUserInfo;
            frmsearch.ShowDialog();
            // A cancelled dialog leaves fileList as it was, so an earlier selection, if any, is
            // loaded again.
            if (frmsearch.DialogResult == DialogResult.OK)
            {
                fileList = frmsearch.fileList;
            }
            
            //导入文件列表
            if (fileList != null)
            {
                lvwFiles.CheckBoxes = true;
                lvwFiles.Items.Clear();
                Worktype=WorkType.Is_Import;
                // isImportFile and btnSave are set after the worker starts. The rows reach the
                // list through ProgressChanged on the UI thread, which cannot run until this
                // handler returns.
                bw.RunWorkerAsync();
                isImportFile = true;
                btnSave.Enabled = true;
            }
        }
        /// <summary>
        /// Worker-side loader for import rows. Each row takes its folder path from the record's own
        /// filePath, its status only from the lock flag, and has no remark cell.
        /// </summary>
        private void ImportFileToListView()
        {
            
            int i = 0;
            string[] tvi;
            foreach (SOLRIFEN_FileList r in fileList)
            {
                tvi = new string[10];
                tvi[0] = r.fileName.ToString();
                tvi[1] = r.fileSize.ToString();
                tvi[2] = r.fileType.ToString();
                string filestatus = "";
                filestatus = r.islock == 1 ? "锁定" : "未锁定";
                tvi[3] = filestatus;
                tvi[4] = r.modifyDate.ToString();
                tvi[5] = r.fileLastDate.ToString();
                tvi[6] = r.fileCreateDate.ToString();
                tvi[7] = r.filePath.ToString();
                tvi[8] = r.id.ToString();
                i++;
                bw.ReportProgress(i, tvi);
            }
        }

        private void frm_MainSimplify_FormClosed(object sender, FormClosedEventArgs e)
        {
            // isCloseSystem is set before exiting so the Resize and SizeChanged handlers stop
            // acting during shutdown.
            GlobalParams.isCloseSystem = true;
            Application.Exit();
        }

        private void rmfExpandAll_Click(object sender, EventArgs e)
        {
            this.tcFolder.SelectedNode.ExpandAll(); 
        }

        private void rmfBack_Click(object sender, EventArgs e)
        {
            this.tcFolder.SelectedNode.Collapse();
        }

        private void rmfAdd_Click(object sender, EventArgs e)
        {
            frmMain.Directory_Add(tcFolder, frmMain.cnnInfo,"");
        }

        private void rmfSubAdd_Click(object sender, EventArgs e)
        {
            frmMain.DirectorySub_Add(tcFolder, frmMain.cnnInfo);
        }

        private void rmfRename_Click(object sender, EventArgs e)
        {
            // Label editing is switched on before BeginEdit starts in-place editing of the
            // selected node's text.
            tcFolder.LabelEdit = true;
            tcFolder.SelectedNode.BeginEdit();
        }

        private void rmfMove_Click(object sender, EventArgs e)
        {
        }

        private void rmfDel_Click(object sender, EventArgs e)
        {
            frmMain.folder_delete(tcFolder, frmMain.cnnInfo);
        }
        private void rmfRemark_Click(object sender, EventArgs e)
        {
            frmMain.Directory_Remark(tcFolder, frmMain.cnnInfo, frmMain.CurrentUserInfo);
        }

        private void rmfOut_Click(object sender, EventArgs e)
        {
            frmMain.Directory_Export(tcFolder);
        }

        private void rmfZipOut_Click(object sender, EventArgs e)
        {
            frmMain.Directory_ZIPExport(tcFolder);
        }

        /// <summary>
        /// Keeps the window at least 766 by 527 pixels unless shutdown has begun.
        /// </summary>
        private void frm_MainSimplify_Resize(object sender, EventArgs e)
        {
            if (!GlobalParams.isCloseSystem)
            {
                if (this.Width < 766)
                {
                    this.Width = 766;
                }
                if (this.Height < 527)
                {
                    this.Height = 527;
                }
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Minimizing hides the window to the tray: it restores Normal state, removes the taskbar
        /// button, shows frmMain's tray icon and enables both of its show-window menu entries.
        /// Every size change is then saved through frmMain.saveFormSize.
        /// </summary>
        private void frm_MainSimplify_SizeChanged(object sender, EventArgs e)
        {
            if (!GlobalParams.isCloseSystem)
            {
                //当窗口最小化时将其隐藏,并激活任务栏图标
                if (this.WindowState == FormWindowState.Minimized)
                {
                    // Resetting to Normal before hiding means the window reappears at its normal
                    // size when shown again.
                    this.WindowState = FormWindowState.Normal;
                    //隐藏任务栏图标           
                    ShowInTaskbar = false;
                    //激活任务栏图标
                    frmMain.notifyIcon1.Visible = true;

                    frmMain.mnuMainShow.Enabled = true;
                    frmMain.mnuSimplifyShow.Enabled = true;
                    
                    this.Hide();
                    this.Refresh();
                }
                else
                {
                    this.Show();
                    this.Refresh();
                }
                frmMain.saveFormSize(this);
            }
        }

        /// <summary>
        /// After confirmation, saves each checked import row into the folder selected in the tree
        /// through SaveFile and removes it from the list.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要保存所导入的文件？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // This first loop only checks that at least one row is checked, stopping at the
                // first one it finds.
                int ck = 0;
                for (int i = 0; i < lvwFiles.Items.Count; i++)
                {
                    if (lvwFiles.Items[i].Checked)
                    {
                        ck++;
                        break;
                    }
                }
                if (ck == 0)
                {
                    MessageBox.Show("请选择待保存的文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                for (int i = 0; i < lvwFiles.Items.Count; i++)
                {
                    if (lvwFiles.Items[i].Checked)
                    {
                        // The target folder is the selected node's Tag, and the source path is
                        // column 7 joined with the file name.
                        SOLRIFENFunction.SaveFile(cnnInfo, CurrentUserInfo.CurrentUser, Int32.Parse(tcFolder.SelectedNode.Tag.ToString()),
                            lvwFiles.Items[i].Text, Path.Combine(lvwFiles.Items[i].SubItems[7].Text, lvwFiles.Items[i].Text));
                        lvwFiles.Items[i].Remove();
                        // Removing a row shifts later rows down by one, so i steps back to examine
                        // the row now at this index. For example, with rows A, B and C all
                        // checked, A is removed at i=0 and B is then examined at i=0.
                        i--;
                    }
                }
                MessageBox.Show("文件保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // isImportFile is cleared, but the list keeps its checkboxes and any unchecked
                // rows.
                isImportFile = false;
            }
        }

        #region BackgroundWorker

        /// <summary>
        /// Progress reporting must be on, since rows reach the list only through ReportProgress.
        /// </summary>
        private void InitBW()
        {
            this.bw.WorkerReportsProgress = true;
            this.bw.WorkerSupportsCancellation = true;
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
        }

        /// <summary>
        /// Runs on a pool thread and dispatches on Worktype. Any exception is swallowed here, so
        /// RunWorkerCompleted sees no Error from these loaders.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                switch (Worktype)
                {
                    // Show-menu mode loads files only when the global start-up setting asks for
                    // it.
                    case WorkType.Is_ShowMenu: //首次显示菜单(所有文件)
                        if (GlobalParams.IsStartShowAllFile)
                        {
                            ShowAllFile(0, 99);
                        }
                        break;
                    case WorkType.Is_TranFile: //文件转载    
                        break;
                    case WorkType.Is_ShowFile: //查看目录或菜单文件
                        // The selected node is read here on the worker thread; with none selected,
                        // nothing is loaded.
                        if(tcFolder.SelectedNode!=null)
                            ShowAllFile(Convert.ToInt16(tcFolder.SelectedNode.Tag), 99);  
                        break;
                    case WorkType.Is_Import: //导入文件
                        ImportFileToListView();    
                        break;

                }

            }
            catch
            { }
            
        }
        /// <summary>
        /// Shows a message on cancellation or error. In show-menu mode it then expands the tree and
        /// selects the root. In every mode it hides the busy label and restores the cursor.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            String sMessage = "";
            if (e.Cancelled == true)
            {
                sMessage = "转载中止!";
                MessageBox.Show(sMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            if (e.Error != null)
            {
                sMessage = "Error: " + e.Error.Message;
                MessageBox.Show(sMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            switch (Worktype)
            {
                case WorkType.Is_ShowMenu: //首次显示菜单(所有文件)
                    tcFolder.ExpandAll();
                    // This needs at least one root node, which folderTreeShow always adds first.
                    tcFolder.Nodes[0].Select();
                    break;      
                case WorkType.Is_ShowFile: //查看目录或菜单文件         
                    break;
                case WorkType.Is_TranFile: //文件转载
                    break;
                    
            }

            this.lblProess.Visible = false;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Runs on the UI thread for each reported row. The first eight cells become the item's
        /// columns, cell 8 its Tag and cell 9 its tooltip, and an icon is chosen by file type.
        /// </summary>
        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                this.lblProess.Visible = true;
                switch (Worktype)
                {
                    case WorkType.Is_ShowMenu: //首次显示菜单(所有文件)  
                    case WorkType.Is_ShowFile: //查看目录或菜单文件
                    case WorkType.Is_Import: //导入文件
                        string[] row = (string[])e.UserState;
                        // Copying only eight cells keeps the id and the remark out of the
                        // sub-items, so the column indexes 0 to 7 stay fixed.
                        string[] r = new string[8];
                        r[0] = row[0];
                        r[1] = row[1];
                        r[2] = row[2];
                        r[3] = row[3];
                        r[4] = row[4];
                        r[5] = row[5];
                        r[6] = row[6];
                        r[7] = row[7];
                        ListViewItem item = new ListViewItem(r);
                        item.Tag=row[8];
                        item.ToolTipText = row[9];
                        // The icon lookup path is the folder path and the name joined with a
                        // backslash.
                        listViewIcon(item, r[7] + "\\" + r[0], r[2]);
                        lvwFiles.Items.Add(item);
                        break;
                    case WorkType.Is_TranFile: //文件转载
                        break;

                }
            }
            catch
            { }

            // The wait cursor is set again for each row and reset to the default in
            // RunWorkerCompleted.
            Cursor.Current = Cursors.WaitCursor;
        }
        #endregion

        //遍历文件信息显示图标,以提高速度
        public void listViewIcon(ListViewItem lv, string filePath, string fileType)
        {
            // Icons are cached in imageList1 under the file type as key, so only the first file of
            // each type needs ExtractAssociatedIcon. A type already in the list, such as one of
            // the designer's preloaded keys, is reused; a new type whose file is missing on disk
            // gets no icon.
            if (!imageList1.Images.ContainsKey(fileType))
            {
                if (File.Exists(filePath))
                {
                    Icon icon = Icon.ExtractAssociatedIcon(filePath);
                    Image img = icon.ToBitmap();
                    imageList1.Images.Add(img);
                    // The key is set on the last index, which is the image just added.
                    imageList1.Images.SetKeyName(imageList1.Images.Count - 1, fileType);
                    lv.ImageKey = fileType;
                }
            }
            else
            {
                lv.ImageKey = fileType;
            }
        }

        private void rmfileOut_Click(object sender, EventArgs e)
        {
            // Export, version, details, rename, permanent delete, mail, remark and unlock all
            // forward the list to frmMain, which works from its selection.
            frmMain.file_out(lvwFiles);
        }

        private void rmfileVer_Click(object sender, EventArgs e)
        {
            frmMain.file_Version(lvwFiles);
        }

        private void rmfileInfo_Click(object sender, EventArgs e)
        {
            frmMain.file_infoshow(lvwFiles, 1);
        }

        /// <summary>
        /// Marks the first selected file as the reference file. Its full path goes into
        /// lblFileName, which the compare command passes on to frmMain.file_Compare.
        /// </summary>
        private void rmfileCZ_Click(object sender, EventArgs e)
        {
            if (lvwFiles.SelectedItems.Count == 0) return;
            lblFileName.Text = lvwFiles.SelectedItems[0].SubItems[7].Text + "\\" + lvwFiles.SelectedItems[0].SubItems[0].Text;
        }

        private void rmfileRename_Click(object sender, EventArgs e)
        {
            frmMain.init_fileRename(lvwFiles);
        }

        /// <summary>
        /// In import mode the local file is deleted from disk. Otherwise the record goes through
        /// solrifen_filedelete with mode 1, and the row is removed only when that call returns 1.
        /// </summary>
        private void rmfileDel_Click(object sender, EventArgs e)
        {
            int recodeCount = 0;
            for (int i = 0; i < lvwFiles.SelectedItems.Count; i++)
            { 
                if(isImportFile)
                {
                    File.Delete(Path.Combine(lvwFiles.SelectedItems[i].SubItems[7].Text, lvwFiles.SelectedItems[i].Text));
                    lvwFiles.SelectedItems[i].Remove();
                    recodeCount = -1;
                    // Removing a selected row shrinks SelectedItems, so i steps back to reach the
                    // next selected row at the same index.
                    i--;
                }
                else
                {
                    int ick = SolrifenOpts.solrifen_filedelete(frmMain.cnnInfo, Convert.ToInt32(lvwFiles.SelectedItems[i].Tag), 1);
                    // A row whose delete call does not return 1 stays selected, and i moves past
                    // it.
                    if (ick == 1)
                    {
                        lvwFiles.SelectedItems[i].Remove();
                        recodeCount++;
                        i--;
                    }
                }
                
                
            }
        }
        /// <summary>
        /// Calls solrifen_filedelete with mode 2 for each selected row, counts the calls that
        /// return 1, then reports and logs the count; any exception is shown as a message.
        /// </summary>
        private void rmfileRestore_Click(object sender, EventArgs e)
        {
            try
            {
                int recodeCount = 0;
                for (int i = 0; i < lvwFiles.SelectedItems.Count; i++)
                {
                    int ick = SolrifenOpts.solrifen_filedelete(frmMain.cnnInfo, Convert.ToInt32(lvwFiles.SelectedItems[i].Tag), 2);
                    if (ick == 1)
                    {
                        // Restored rows get an empty status text, which FileMenuEnabled matches to
                        // none of its three states.
                        lvwFiles.SelectedItems[i].SubItems[3].Text = "";
                        recodeCount++;
                    }
                }
                // When nothing was restored, a warning is shown and no log entry is written.
                if (recodeCount == 0)
                {
                    MessageBox.Show("没有还原任何文件!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                MessageBox.Show("共还原文件:" + recodeCount.ToString()+"个", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                SOLRIFEN.Log.WriteLog.Write(this.CurrentUserInfo.CurrentUser.UserName.ToString(), "还原文件", "文件管理", "还原:" + recodeCount.ToString() + "个 文件成功", MessageLevel.Trace);
            }catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        private void rmfileRealDel_Click(object sender, EventArgs e)
        {
            frmMain.file_RealDel(lvwFiles);
        }

        private void rmfileSendMail_Click(object sender, EventArgs e)
        {
            frmMain.file_SendMail(lvwFiles);
        }
        private void rmfileremark_Click(object sender, EventArgs e)
        {
            frmMain.file_remark(lvwFiles);
        }

        private void rmfileUnLock_Click(object sender, EventArgs e)
        {
            frmMain.file_UnLock(lvwFiles, frmMain.cnnInfo);
        }

        /// <summary>
        /// Locks only the first selected row: first the record through solrifen_fileLock, then the
        /// disk file is made read-only and the row's status text updated.
        /// </summary>
        private void rmfileLock_Click(object sender, EventArgs e)
        {
            if (lvwFiles.SelectedItems.Count == 0) return;
            bool isOk = SolrifenOpts.solrifen_fileLock(cnnInfo, Convert.ToInt32(lvwFiles.SelectedItems[0].Tag), true);
            if (isOk)
            {
                string fileName = Path.Combine(lvwFiles.SelectedItems[0].SubItems[7].Text, lvwFiles.SelectedItems[0].SubItems[0].Text);
                // SetAttributes replaces all of the file's attributes with ReadOnly alone.
                File.SetAttributes(fileName, FileAttributes.ReadOnly);

                MessageBox.Show("文件锁定成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The status text must be exactly the locked text so that FileMenuEnabled enables
                // unlock next time.
                lvwFiles.SelectedItems[0].SubItems[3].Text = "锁定";
                SOLRIFEN.Log.WriteLog.Write(this.CurrentUserInfo.CurrentUser.UserName.ToString(), "锁定文件", "文件管理", "锁定文件成功:文件" + lvwFiles.SelectedItems[0].Text, MessageLevel.Trace);
            }
            else
            {
                MessageBox.Show("文件锁定失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void rmfileCompare_Click(object sender, EventArgs e)
        {
            // Passes the reference path from lblFileName, which is empty until a reference file
            // has been chosen.
            frmMain.file_Compare(lvwFiles, lblFileName.Text);
        }
        private void tmnuFileClassEdit_Click(object sender, EventArgs e)
        {
            frmMain.tmnuFileClassEdit_Click(sender, e);
        }
        private void mnufileclass_Click(object sender, EventArgs e)
        {
            frmMain.file_Class(lvwFiles);
        }
        private void rmfileEdit_Click(object sender, EventArgs e)
        {
            frmMain.file_Edit(lvwFiles, "");
        }

        private void frm_MainSimplify_LocationChanged(object sender, EventArgs e)
        {
            // Every move is saved through frmMain.saveFormSize, and Activated applies the stored
            // size back through settingFormSize.
            frmMain.saveFormSize(this);
        }

        private void mnuFindbyType_Click(object sender, EventArgs e)
        {
            // These search handlers forward to frmMain's handler of the same name with the same
            // sender and arguments.
            frmMain.mnuFindbyType_Click(sender, e);
        }

        private void mnuFindbyName_Click(object sender, EventArgs e)
        {
            frmMain.mnuFindbyName_Click(sender, e);
        }

        private void mnuFindbyPorperty_Click(object sender, EventArgs e)
        {
            frmMain.mnuFindbyPorperty_Click(sender, e);
        }

        private void mnuFindbyText_Click(object sender, EventArgs e)
        {
            frmMain.mnuFindbyText_Click(sender, e);
        }

        private void frm_MainSimplify_Activated(object sender, EventArgs e)
        {
            frmMain.settingFormSize(this);
        }

        /// <summary>
        /// Builds the first selected row's full path from column 7 and the name, then opens it
        /// through frmMain.openFile.
        /// </summary>
        private void rmfileopen_Click(object sender, EventArgs e)
        {
            if (lvwFiles.SelectedItems.Count == 0) return;
            string strfiles = lvwFiles.SelectedItems[0].SubItems[7].Text + "\\" + lvwFiles.SelectedItems[0].SubItems[0].Text;
            frmMain.openFile(strfiles);
        }

        private void rmfSendMail_Click(object sender, EventArgs e)
        {

        }

        private void rmfImport_Click(object sender, EventArgs e)
        {

        }

        private void rmfAllImport_Click(object sender, EventArgs e)
        {

        }

        private void rmfoldermerger_Click(object sender, EventArgs e)
        {

        }

        private void toolStripMenuItem13_Click(object sender, EventArgs e)
        {

        }

        #region  拖动文件菜单

        /// <summary>
        /// A drag from the list records its type so NodeDragDrop treats the drop as the current
        /// list selection.
        /// </summary>
        private void lvwFiles_ItemDrag(object sender, ItemDragEventArgs e)
        {
            dragType = DragType.FileItem;
            this.DoDragDrop(e.Item, DragDropEffects.Move);
        }

        /// <summary>
        /// A drag from the tree records its type so NodeDragDrop reads a Node from the drag data.
        /// </summary>
        private void tcFolder_NodeDrag(TreeControl tc, StartDragEventArgs e)
        {
            dragType = DragType.TcFolderItem;
            this.DoDragDrop(e.Node, DragDropEffects.Move);
        }
        /// <summary>
        /// Files dragged from Windows are offered as Copy, and drags from this form as Move; the
        /// other DragEnter handlers below use the same rule.
        /// </summary>
        private void tcFolder_NodeDragEnter(TreeControl tc, Node n, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Recreates a dropped Windows directory under folder parentID. It adds the folder record,
        /// saves each file directly inside it, then recurses into each subdirectory with the new
        /// folder id as parent.
        /// </summary>
        private void WindowsDropDir(int parentID, string DirPath)
        {
            int newDirID = 0;
            // The folder name is the last path segment. For C:\a\b, LastIndexOf gives 4, so the
            // substring starts at 5 with length 6-4-1=1, giving b.
            string DirectoryName = DirPath.Substring(DirPath.LastIndexOf("\\") + 1, DirPath.Length - DirPath.LastIndexOf("\\") - 1);
            int result = SolrifenOpts.solrifen_AddFolder(cnnInfo, parentID, DirectoryName, "");
            // A result of -2 stops this branch; any other result that is not positive also stops
            // it, through newDirID staying 0.
            if (result == -2)
                return;

            if (result > 0)
            {
                newDirID = result;
            }

            if (newDirID == 0)
                return;
            //先上传文件
            string[] dropFiles = Directory.GetFiles(DirPath);
            FileInfo fi;
            for (int i = 0; i < dropFiles.Length; i++)
            {
                fi = new FileInfo(dropFiles[i]);
                SOLRIFENFunction.SaveFile(cnnInfo, CurrentUserInfo.CurrentUser, newDirID, fi.Name, fi.FullName);
            }
            //递归目录
            string[] droppedSubs = Directory.GetDirectories(DirPath);
            // Subdirectories are handled after the files, depth first, each under the folder just
            // created.
            for (int i = 0; i < droppedSubs.Length; i++)
            {
                WindowsDropDir(newDirID, droppedSubs[i]);
            }
        }
        /// <summary>
        /// Builds the tree from scratch: a root node with Tag 0, one node per folder from
        /// SelectFolder, and their children through AddTreeNode, then expands everything. Callers
        /// clear Nodes first when rebuilding.
        /// </summary>
        public void folderTreeShow(TreeControl tcFolder, ConnInfo cnnInfo)
        {
            tcFolder.ImageList = imageList1;
            Node mainNode = new Node("全部");
            // Tag 0 marks the root; NodeDragDrop refuses drops on it.
            mainNode.Tag = 0;
            mainNode.Tooltip = "全部文件";
            mainNode.Image = imageList1.Images["SOLRIFEN_SystemView_Tree_Root"];
            mainNode.SelectedImage = imageList1.Images["SOLRIFEN_SystemView_Tree_RootSelected"];
            tcFolder.Nodes.Add(mainNode);

            IList subTrees = SolrifenOpts.SelectFolder(cnnInfo);
            Node n;
            List<SOLRIFEN_FolderTree> tmpSubs;

            foreach (SOLRIFEN_FolderTree t in subTrees)
            {
                n = new Node(t.FolderName);
                // Tag holds the folder id, which handlers read back through ToString and Parse or
                // through Convert.
                n.Tag = t.Id;
                n.Tooltip = t.Remark;
                n.Image = imageList1.Images["SOLRIFEN_SystemView_Tree_Root"];
                n.SelectedImage = imageList1.Images["SOLRIFEN_SystemView_Tree_RootSelected"];
                mainNode.Nodes.Add(n);

                tmpSubs = SolrifenOpts.SelectChildFolder(cnnInfo, t.Id);

                if (tmpSubs.Count > 0)
                {
                    AddTreeNode(tmpSubs, n, 0, cnnInfo);
                }
            }
            mainNode.Expand();
            tcFolder.ExpandAll();
        }
        //在树节点上添加子节点
        private void AddTreeNode(List<SOLRIFEN_FolderTree> subTrees, Node treeNode, int treeType, ConnInfo cnnInfo)
        {
            // Adds each folder as a child of treeNode and recurses for its children, with one
            // SelectChildFolder query per folder; treeType is passed down unchanged.
            List<SOLRIFEN_FolderTree> tmpSubs = null;
            Node n;
            foreach (SOLRIFEN_FolderTree t in subTrees)
            {
                n = new Node(t.FolderName);
                n.Tag = t.Id;
                n.Tooltip = t.Remark;
                n.Image = imageList1.Images["SOLRIFEN_SystemView_Tree_Root"];
                n.SelectedImage = imageList1.Images["SOLRIFEN_SystemView_Tree_RootSelected"];
                treeNode.Nodes.Add(n);

                tmpSubs = SolrifenOpts.SelectChildFolder(cnnInfo, t.Id);
                if (tmpSubs.Count > 0)
                {
                    AddTreeNode(tmpSubs, n, treeType, cnnInfo);
                }
            }
        }
        /// <summary>
        /// Handles drops on node n in three ways. Windows files and directories are saved into that
        /// folder after confirmation. A list selection is moved on disk and in its tblfile record,
        /// and a tree folder is moved on disk and reparented in tblFolder. A disk move is reverted
        /// when the database update fails or throws.
        /// </summary>
        private void tcFolder_NodeDragDrop(TreeControl tc, Node n, DragEventArgs e)
        {
            try
            {
                // The root has Tag 0 and cannot take any drop.
                if (n.Tag.ToString() == "0")
                {
                    MessageBox.Show("请选择一个目录后才能拖放到系统", "提示");
                    return;
                }
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    //  文件类型
                    string[] msz = (e.Data.GetData(DataFormats.FileDrop, false) as string[]);
                    string tmpFile = "";
                    string tmpList = "";

                    // This first pass only builds the confirmation text from the paths that exist
                    // as files or directories.
                    foreach (string m in msz)
                    {
                        tmpFile = m;
                        if (File.Exists(tmpFile) || Directory.Exists(tmpFile))
                        {
                            tmpList = tmpList + tmpFile + "\n";
                        }
                    }
                    if (MessageBox.Show("是否将文件:\n\n" + tmpList + "\n移到[" + n.Text + "] 文件列表中?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        //  选择是
                        string[] dropFiles = (e.Data.GetData(DataFormats.FileDrop, false) as string[]);
                        //  遍历文件，添加到文件库
                        foreach (string fs in dropFiles)
                        {
                            tmpFile = fs;
                            if (File.Exists(tmpFile))
                            {
                                FileInfo fi = new FileInfo(tmpFile);
                                // Tags are compared as object references, which holds when the
                                // drop target is the selected node itself; only then is the file
                                // also added to the visible list.
                                if (tcFolder.SelectedNode != null && n.Tag == tcFolder.SelectedNode.Tag)
                                {
                                    //添加到列表
                                    string[] tvi = new string[8];
                                    tvi[0] = fi.Name;
                                    // The size is shown in whole kilobytes by integer division;
                                    // for example, 1500 bytes gives 1KB.
                                    tvi[1] = Convert.ToString(fi.Length / 1024) + "KB";
                                    // The extension is taken without its dot, so .pdf gives pdf,
                                    // the form used as an image list key.
                                    string fileType = Path.GetExtension(tmpFile).Substring(1, Path.GetExtension(tmpFile).Length - 1);
                                    tvi[2] = fileType;
                                    tvi[3] = "未锁定";
                                    tvi[4] = fi.LastWriteTime.ToString();
                                    tvi[5] = fi.LastAccessTime.ToString();
                                    tvi[6] = fi.CreationTime.ToString();
                                    tvi[7] = Path.GetDirectoryName(tmpFile);
                                    ListViewItem item = new ListViewItem(tvi);
                                    listViewIcon(item, tmpFile, fileType);
                                    lvwFiles.Items.Add(item);
                                }
                                //保存文件
                                SOLRIFENFunction.SaveFile(cnnInfo, this.CurrentUserInfo.CurrentUser, int.Parse(n.Tag.ToString()), fi.Name, tmpFile);
                            }
                            if (Directory.Exists(tmpFile))
                            {
                                // Directories are recreated recursively, then the whole tree is
                                // cleared and rebuilt so the new folders appear.
                                WindowsDropDir(Int32.Parse(n.Tag.ToString()), tmpFile);
                                tcFolder.Nodes.Clear();
                                folderTreeShow(tcFolder, cnnInfo);
                            }
                        }
                    }
                    else
                    { 
                        //  选择否
                        return;
                    }
                }
                else
                {
                    // A drop that is not Windows files and has no recorded internal drag is
                    // ignored.
                    if (dragType == DragType.None)
                        return;
                    // Drop coordinates are in screen space and are converted to the tree's client
                    // space to find the node under the cursor.
                    Point point = tc.PointToClient(new Point(e.X, e.Y));
                    Node nodeTarget = tcFolder.GetNodeAt(point);

                    // sTargetPath is the disk path of folder n, used both for moved files and as
                    // the parent for a moved folder.
                    String sTargetPath = SOLRIFENFunction.GetFolderPath(cnnInfo, Convert.ToInt16(n.Tag), "");
                    int isCopyOK = 0;
                    if (dragType == DragType.FileItem)
                    {
                        ListViewItem item = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
                        if(lvwFiles.SelectedItems.Count<=0)
                            return;
                        for (int i = 0; i < lvwFiles.SelectedItems.Count; i++)
                        {
                            isCopyOK = 0;
                            // A fresh record from the database supplies the file's current folder
                            // and lock flag, rather than the list row.
                            SOLRIFEN_FileList file = SolrifenOpts.getFileInfo(cnnInfo, Int32.Parse(lvwFiles.SelectedItems[i].Tag.ToString()));
                            //相同目录不能移动文件
                            if (file.folderID == Int32.Parse(n.Tag.ToString()))
                            {
                                MessageBox.Show("源目录跟目标目录相同,不能移动", "提示");
                                // A row already in the target folder ends the whole move, while
                                // the later checks skip just that row with continue.
                                return;
                            }
                            //锁定文件不能移动
                            if (file.islock == 1)
                            {
                                MessageBox.Show("源文件:" + lvwFiles.SelectedItems[i].Text + "已经锁定,不能移动", "提示");
                                continue;
                            }

                            //设置移动路径
                            string sSourcePath = Path.Combine(lvwFiles.SelectedItems[i].SubItems[7].Text, lvwFiles.SelectedItems[i].Text);
                            string sTargetFile = Path.Combine(sTargetPath, lvwFiles.SelectedItems[i].Text);

                            //源文件不存在
                            if (!File.Exists(sSourcePath))
                            {
                                MessageBox.Show("源文件:" + lvwFiles.SelectedItems[i].Text + "不存在,不能移动", "提示");
                                continue;
                            }
                            //目标文件已经存在
                            if (File.Exists(sTargetFile))
                            {
                                MessageBox.Show("目录:" + n.Text+"已经有相同名称的文件:"+lvwFiles.SelectedItems[i].Text+"存在,不能移动", "提示");
                                continue;
                            }

                            try
                            {
                                //创建目标目录
                                if (!Directory.Exists(sTargetPath))
                                {
                                    Directory.CreateDirectory(sTargetPath);
                                }
                                //移动文件
                                File.Move(sSourcePath, sTargetFile);
                                isCopyOK = 1;
                                // The record's folder id is changed only after the disk move
                                // succeeds, and both ids are parsed to int before going into the
                                // SQL text.
                                String sSql = "update [tblfile] set folderid=" + Int32.Parse(n.Tag.ToString()).ToString() + " where id=" + Int32.Parse(lvwFiles.SelectedItems[i].Tag.ToString()).ToString();
                                bool isok = SolrifenOpts.ExecFileSql(cnnInfo, sSql);
                                if (isok)
                                {
                                    lvwFiles.SelectedItems[i].Remove();
                                    // Removing the moved row shifts SelectedItems, so i steps back
                                    // as in the other loops.
                                    i--;
                                }
                                else
                                {
                                    // isCopyOK 2 marks an update failure whose file has already
                                    // been moved back, so the catch does not move it a second
                                    // time.
                                    isCopyOK = 2;
                                    File.Move(sTargetFile,sSourcePath);
                                    MessageBox.Show("移动文件:"+lvwFiles.SelectedItems[i].Text+"失败","提示");
                                }
                            }
                            catch (Exception e1)
                            {
                                //移动失败时移回
                                if (isCopyOK == 1)
                                {
                                    // Only a completed move is reverted; if File.Move itself
                                    // threw, isCopyOK is still 0 and the loop goes on without a
                                    // message.
                                    File.Move(sTargetFile, sSourcePath);
                                    MessageBox.Show(e1.Message, "错误");
                                    return;
                                }
                            }
                            
                        }
                    }

                    //处理文件夹
                    if (dragType == DragType.TcFolderItem)
                    {
                        Node drag = (Node)e.Data.GetData(typeof(Node));
                        //root不能移动
                        if (drag.Parent == null)
                        {
                            // The root, having no parent, is never moved.
                            return;
                        }

                        //相同目录不能移动
                        if (n.Parent != null)
                        {
                            // Dropping a folder onto its current parent is refused, with Tags
                            // compared as references as in the file branch.
                            if (n.Tag == drag.Parent.Tag)
                            {
                                MessageBox.Show("源目录跟目标目录相同,不能移动", "提示");
                                return;
                            }
                        }
                        //目标目录已经存在相同名称的目录
                        //1 先判断同级目录是否有相同目录,有提示
                        //2 update 目录路径
                        bool isSame = false;
                        // The name clash check covers only the target's direct children, by exact
                        // text.
                        foreach (Node n1 in n.Nodes)
                        {
                            if (drag.Text == n1.Text)
                            {
                                isSame = true;
                                break;
                            }
                        }
                        if (isSame)
                        {
                            MessageBox.Show("目标目录下已经有一个相同目录存在,不能移动", "提示");
                            return;
                        }

                        //移动目录
                        #region
                        isCopyOK = 0;
                        // The source path is computed before the folder name is appended to the
                        // target path.
                        String sSourcePath = SOLRIFENFunction.GetFolderPath(cnnInfo, Convert.ToInt16(drag.Tag), "");
                        //转移后的路径
                        sTargetPath = Path.Combine(sTargetPath, drag.Text);

                        try
                        {
                            if (Directory.Exists(sSourcePath))
                            {
                                // AllDialogs shows Windows progress and error dialogs; the
                                // database update below runs even when the source directory is
                                // absent on disk.
                                Microsoft.VisualBasic.FileIO.FileSystem.MoveDirectory(sSourcePath, sTargetPath, Microsoft.VisualBasic.FileIO.UIOption.AllDialogs);
                                isCopyOK = 1;
                            }

                            //更新数据库记录
                            String sSql = "update [tblFolder] set ParentID=" + Int32.Parse(n.Tag.ToString()).ToString() + " where id=" + Convert.ToInt32(drag.Tag).ToString();
                            bool isok = SolrifenOpts.ExecFileSql(cnnInfo, sSql);
                            if (!isok)
                            {
                                // A failed update moves the directory back, and isCopyOK 2 keeps
                                // the catch from moving it again.
                                isCopyOK = 2;
                                //失败后移回
                                Microsoft.VisualBasic.FileIO.FileSystem.MoveDirectory(sTargetPath, sSourcePath, Microsoft.VisualBasic.FileIO.UIOption.AllDialogs);

                                MessageBox.Show("移动目录:" + drag.Text + "失败", "提示");
                                return;
                            }

                            //更新界面
                            drag.Parent.Nodes.Remove(drag);
                            // The node is reattached under nodeTarget, the node found at the drop
                            // point.
                            nodeTarget.Nodes.Add(drag);
                        }
                        catch (Exception e1)
                        {
                            //移动失败时移回
                            if (isCopyOK == 1)
                            {
                                Microsoft.VisualBasic.FileIO.FileSystem.MoveDirectory(sTargetPath, sSourcePath, Microsoft.VisualBasic.FileIO.UIOption.AllDialogs);
                            }
                            MessageBox.Show(e1.Message, "错误");
                            return;
                        }
                        #endregion                        
                    }
                }
                // The target's colours are reset from the DragOver highlight once a drop has been
                // handled.
                n.BackColor = System.Drawing.Color.White;
                n.ForeColor = System.Drawing.Color.Black;
            }
            catch (Exception e2)
            {
                MessageBox.Show(e2.Message, "提示");
            }
        }    
        
        private void tcFolder_GroupDragEnter(TreeControl tc, Node n, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        private void tcFolder_ClientDragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        private void tcFolder_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.Move;
            }
        }
        /// <summary>
        /// Highlights the node under the cursor in dark blue with white text and restores the
        /// previous one, so only one node is highlighted at a time. The effect is set to Move for
        /// every drag that passes over.
        /// </summary>
        private void tcFolder_DragOver(object sender, DragEventArgs e)
        {
            if (treeNodeOld != null)
            {
                treeNodeOld.BackColor = System.Drawing.Color.White;
                treeNodeOld.ForeColor = System.Drawing.Color.Black;
            }
            // Screen coordinates are converted to client space before GetNodeAt.
            Point point = tcFolder.PointToClient(new Point(e.X, e.Y));
            Node nodeTarget = tcFolder.GetNodeAt(point);
            if (nodeTarget != null)
            {
                nodeTarget.BackColor = System.Drawing.Color.FromArgb(10, 36, 106);
                nodeTarget.ForeColor = System.Drawing.Color.White;
            }
            treeNodeOld = nodeTarget;
            e.Effect = DragDropEffects.Move;
        }
        private void lvwFiles_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Fills the list with search results on the UI thread. It uses disk timestamps when the
        /// file exists at its folder path, and the record's modify date otherwise.
        /// </summary>
        private void findfile(List<SOLRIFEN_FileList> filelist)
        {
            lvwFiles.Items.Clear();
            if (filelist != null)
            {
                string[] tvi = new string[8];
                string folderPath = "";
                int i = 0;
                foreach (SOLRIFEN_FileList r in filelist)
                {
                    // i caches the last folder id so the path lookup runs again only when the
                    // folder changes between consecutive records.
                    if (i != r.folderID)
                    {
                        i = r.folderID;
                        folderPath = SOLRIFENFunction.GetFolderPath(cnnInfo, r.folderID, "");
                    }
                    FileInfo fi = new FileInfo(Path.Combine(folderPath, r.fileName.ToString()));

                    tvi[0] = r.fileName.ToString();
                    tvi[1] = r.fileSize.ToString();
                    tvi[2] = r.fileType.ToString();
                    tvi[3] = r.islock == 1 ? "锁定" : "未锁定";
                    if (fi.Exists)
                    {
                        tvi[4] = fi.LastWriteTime.ToString();
                        tvi[5] = (fi.LastAccessTime.ToString()) == null ? "" : fi.LastAccessTime.ToString();
                        tvi[6] = (fi.CreationTime.ToString()) == null ? "" : fi.CreationTime.ToString();
                    }
                    else
                    {
                        tvi[4] = r.modifyDate.ToString();
                        tvi[5] = "";
                        tvi[6] = "";
                    }
                    tvi[7] = folderPath;
                    ListViewItem item = new ListViewItem(tvi);
                    // Tag holds the id as an int here, while worker rows store it as a string; the
                    // handlers convert either form through Convert or Parse.
                    item.Tag = r.id;
                    lvwFiles.Items.Add(item);
                }
            }
        }
        /// <summary>
        /// Type search: shows the type dialog and, on OK, lists the matching records through
        /// findfile.
        /// </summary>
        private void 按ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frm_FindByType frmfind = new frm_FindByType();
            frmfind.cnnInfo = cnnInfo;
            frmfind.CurrentUserInfo = CurrentUserInfo;
            frmfind.ShowDialog();
            if (frmfind.DialogResult != DialogResult.OK)
                return;

            string filetype = frmfind.filetype;
            // The third argument tells solrifen_fileFind how to read the second one. Here 1 goes with a
            // file type; the other searches pass 2 with a name, and 3 or 4 with a condition
            // string.
            List<SOLRIFEN_FileList> filelist = SolrifenOpts.solrifen_fileFind(cnnInfo,filetype, 1);
            findfile(filelist);
        }

        /// <summary>
        /// Name search reuses the generic text dialog with a new title and label, and passes its
        /// text with mode 2.
        /// </summary>
        private void 名称查找ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frm_findBytext frmfind = new frm_findBytext();
            frmfind.Text = "按文档名称查找";
            frmfind.label1.Text = "文档名称";
            frmfind.ShowDialog();
            if (frmfind.DialogResult != DialogResult.OK)
                return;

            string findName = frmfind.textBox1.Text;
            List<SOLRIFEN_FileList> filelist = SolrifenOpts.solrifen_fileFind(cnnInfo, findName, 2);
            findfile(filelist);
        }

        /// <summary>
        /// Builds a condition string from the dialog's time and size choices and passes it with
        /// mode 3.
        /// </summary>
        private void 文档属性查找ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frm_FindByPorperty frmfind = new frm_FindByPorperty();
            frmfind.ShowDialog();
            if (frmfind.DialogResult != DialogResult.OK)
                return;

            // Index 0 spans a fixed wide range, and 1 to 3 start 7 days, one month or one year
            // back with the same fixed end. Index 4 takes both picker values, and any other index
            // leaves both at DateTime.MinValue.
            DateTime timeFrom = new DateTime(), timeTo = new DateTime();
            switch (frmfind.cmbtime.SelectedIndex)
            {
                case 0:
                    timeFrom = Convert.ToDateTime("1900-01-01");
                    timeTo = Convert.ToDateTime("3000-01-01");
                    break;
                case 1:
                    timeFrom = DateTime.Now.AddDays(-7);
                    timeTo = Convert.ToDateTime("3000-01-01");
                    break;
                case 2:
                    timeFrom = DateTime.Now.AddMonths(-1);
                    timeTo = Convert.ToDateTime("3000-01-01");
                    break;
                case 3:
                    timeFrom = DateTime.Now.AddYears(-1);
                    timeTo = Convert.ToDateTime("3000-01-01");
                    break;
                case 4: //自定义
                    timeFrom = frmfind.dtpTimeFrom.Value;
                    timeTo = frmfind.dtpTimeTo.Value;
                    break;
            }
            // Size choice 1 caps at 100 KB (102400 bytes), 2 caps at 100 MB (104857600), 3 starts
            // at 100 MB, and 4 uses the entered value as a lower or upper bound. Choice 0 adds no
            // size condition.
            int fileSizeFrom = 0, fileSizeTo = 0;
            switch (frmfind.cmbFileSize.SelectedIndex)
            {
                case 1:
                    fileSizeTo = 100 * 1024;
                    break;
                case 2:
                    fileSizeTo = 100 * 1024 * 1024;
                    break;
                case 3:
                    fileSizeFrom = 100 * 1024 * 1024;
                    break;
                case 4://自定义
                    if (frmfind.cmbSizetype.SelectedIndex == 0)
                    { 
                        //大于=
                        fileSizeFrom = (int)frmfind.nudValue.Value;
                    }
                    else
                    {//小于=
                        fileSizeTo = (int)frmfind.nudValue.Value;
                    }
                    break;
            }
            // Dates are wrapped in # marks, the date literal form of Access SQL. For example, time
            // choice 1 with size choice 1 gives a FileLastDate range plus FileSize<=102400.
            string strSql = " FileLastDate>=#" + timeFrom.ToString() + "# and FileLastDate<=#"+timeTo.ToString()+"# ";
            // A bound of 0 means no bound, so a custom value of 0 adds no condition.
            if(fileSizeFrom>0)
            {
                strSql += " and FileSize>=" + fileSizeFrom.ToString();
            }
            if (fileSizeTo > 0)
            {
                strSql += " and FileSize<=" + fileSizeTo.ToString();
            }
            List<SOLRIFEN_FileList> filelist = SolrifenOpts.solrifen_fileFind(cnnInfo,strSql, 3);
            findfile(filelist);
        }

        /// <summary>
        /// Content search: fetches the txt, rtf, doc and docx records with mode 4, drops each one
        /// whose file is missing or lacks the text, and lists the rest.
        /// </summary>
        private void 文档内容检索ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frm_findBytext frmfind = new frm_findBytext();
            frmfind.Text = "按文档内容查找";
            frmfind.label1.Text = "文档内容";
            frmfind.ShowDialog();
            if (frmfind.DialogResult != DialogResult.OK)
                return;

            string findText = frmfind.textBox1.Text.Trim();
            string sSql = " (FileType='txt' or FileType='rtf' or FileType='doc' or FileType='docx')";
            List<SOLRIFEN_FileList> filelist = SolrifenOpts.solrifen_fileFind(cnnInfo, sSql, 4);
            //目录
            int folderid=0;
            String folderPath = "";
            // RemoveAt shifts later records down, so i steps back after each removal to test the
            // one that moved into place.
            for (int i = 0; i < filelist.Count; i++)
            {
                if (folderid != filelist[i].folderID)
                {
                    folderid = filelist[i].folderID;
                    folderPath = SOLRIFENFunction.GetFolderPath(cnnInfo, filelist[i].folderID, "");
                }
                
                string strfiles = Path.Combine(folderPath, filelist[i].fileName);
                if (!File.Exists(strfiles))
                {
                    filelist.RemoveAt(i);
                    i--;
                    continue;
                }
                FileInfo fi = new FileInfo(strfiles);
                string extension = fi.Extension.ToLower();
                bool isok = false;
                // Only .txt goes to FileContextFind and .doc or .docx to Doc2Text; any other
                // extension leaves isok false, so that record is removed.
                switch (extension)
                {
                    case ".txt":
                        isok = SOLRIFENFunction.FileContextFind(fi.FullName.ToString(), findText);
                        break;
                    case ".doc":
                    case ".docx":
                        isok = Doc2Text(fi.FullName.ToString(), findText);
                        break;
                }
                if (!isok)
                {
                    filelist.RemoveAt(i);
                    i--;
                }
            }
            findfile(filelist);
        }

        /// <summary>
        /// Opens the document read-only in a new Word instance, copies its text, closes it and
        /// quits Word, then reports whether the text contains findtext using case-sensitive
        /// IndexOf.
        /// </summary>
        public bool Doc2Text(string docFileName,string findtext)
        {
            bool isok = false;
            Microsoft.Office.Interop.Word.Application wordApp = new Microsoft.Office.Interop.Word.ApplicationClass();
            //打开文件  
            object path = docFileName;

            object Nothing = System.Reflection.Missing.Value;

            object ReadOnly = true;
            Microsoft.Office.Interop.Word.Document aDoc = wordApp.Documents.Open(ref path, ref Nothing, ref ReadOnly, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing,
                ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing);

            string Text = aDoc.Content.Text;
            //读完后
            aDoc.Close(ref Nothing, ref Nothing, ref Nothing);
            wordApp.Quit(ref Nothing, ref Nothing, ref Nothing);

            // An empty search text matches every document, since IndexOf returns 0 for it.
            if (Text.IndexOf(findtext) == -1)
            {
                isok = false;
            }
            else
            {
                isok = true;
            }
            return isok;
        }
    }
}
