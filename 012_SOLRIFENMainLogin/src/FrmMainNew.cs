/*
 * Part of the main window: a borderless form that draws its own caption buttons and can be dragged
 * with the mouse. Its side-bar picture boxes act as buttons: they swap to a highlighted image on
 * hover and pass clicks on to search, tidying, thinning, auto-archiving, import and save work.
 * Dragging takes three handlers in order: MouseDown stores the form and cursor positions,
 * MouseMove moves the form while isMouseDown is set, and MouseUp clears the flag. Auto-archiving
 * runs FrmSearchResult, then FrmAutoPrcoess through its event, and on success restarts the shared
 * BackgroundWorker bw with Worktype set to Is_ShowMenu. LightIMG returns a brightened or darkened
 * 24-bit copy of a bitmap, and most handlers catch and ignore their own exceptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Microsoft.VisualBasic;

using PowerPoint = Microsoft.Office.Interop.PowerPoint; //PPT

using SOLRIFEN.Entity;
using SOLRIFEN.DBCommon;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.MailProject;
using Crownwood.DotNetMagic.Controls;
using SOLRIFEN.FileDiff;
using SOLRIFEN.FileSeach;

using System.Threading;
using SOLRIFEN.Log;
using SOLRIFEN.ZSTXManage;

namespace SOLRIFEN.MainLogin
{
    /// <summary>
    /// 
    /// </summary>
    public partial class FrmMainNew : Form
    {
        #region 主框架定义
        /// <summary>
        /// Win32 message number for WM_SETREDRAW, for use with the SendMessage import below: a
        /// wParam of 0 stops a window from repainting and 1 turns repainting back on.
        /// </summary>
        private const int WM_SETREDRAW = 11;

        /// <summary>
        /// 是否锁定文档
        /// </summary>
        private int Trantype = 0;

        /// <summary>
        /// 获取有关磁盘存储空间的信息
        /// </summary>
        /// <param name="lpDirectoryName"></param>
        /// <param name="lpFreeBytesAvailable"></param>
        /// <param name="lpTotalNumberOfBytes"></param>
        /// <param name="lpTotalNumberOfFreeBytes"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll")]
        public static extern bool GetDiskFreeSpaceEx(string lpDirectoryName, out ulong lpFreeBytesAvailable, out ulong lpTotalNumberOfBytes, out ulong lpTotalNumberOfFreeBytes);

        /// <summary>
        /// Sends a message to the window behind hWnd and waits for its window procedure to handle
        /// it; the return value is whatever that procedure returns.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        private System.Collections.Hashtable formObjects = new System.Collections.Hashtable();

        /// <summary>
        /// Must be assigned before bw.RunWorkerAsync is called; frmSearchResult_AutoTranFileEvent,
        /// for example, sets Is_ShowMenu right before it starts the worker.
        /// </summary>
        public FrmMainNew.WorkType Worktype;
        /// <summary>What the background worker is doing, which decides how its progress reports are shown.</summary>
        public enum WorkType { Is_ShowMenu, Is_ShowFile, Is_Import, Is_TranFile, Is_SaveFile1, Is_SaveFile2, Is_SearchFile, Is_AutoSave }
        /// <summary>
        /// Handed on to FrmAutoPrcoess when the auto-archive import runs.
        /// </summary>
        public CurrentInfo CurrentUserInfo;
        /// <summary>
        /// Database connection settings, passed to child dialogs (FrmSearchResult, FrmAutoPrcoess)
        /// and to SOLRIFENFunction.GetFolderPath when a save resolves the selected folder's path.
        /// </summary>
        public ConnInfo cnnInfo;

        /// <summary>
        /// Values of the Win32 nShowCmd argument taken by ShellExecute, which sets how the launched
        /// program's window first appears.
        /// </summary>
        public enum ShowCommands : int
        {
            SW_SHOWNORMAL = 1,  //ShowWindow
            SW_SHOW = 5,        //ShowWindow
            SW_HIDE = 0,        //ShowWindow
            SW_MAXIMIZE = 3,    //ShowWindow
            SW_MINIMIZE = 6,    //ShowWindow
            SW_RESTORE = 9      //ShowWindow
        }

        /// <summary>
        /// Asks the Windows shell to carry out lpOperation (such as opening) on lpFile; under Win32
        /// a returned value greater than 32 means success.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, ShowCommands nShowCmd);

        bool IsNewFile = false;
        bool IsEditFile = false;
        DragType dragType = DragType.None;//拖动方式-按哪一边移动

        int editfileID = 0;
        bool IsEditfile = false;//正在编辑文档，点击目录树文件夹进行提示
        int savefolderID = 0;// The folder an edited document was first saved into; later saves register it there.

        frm_FileNew frmfilenew = null;
        frm_FileLink F_FileLink = null;

        private FrmMessageBox pMessageBox = new FrmMessageBox();
        /// <summary>
        /// 要上导入传的文件列表
        /// </summary>
        private List<string[]> flist = new List<string[]>();
        private DateTime Import_endTime;
        ListViewItem ListViewItem_Item;
        bool ListViewItem_Item_Checked;
        /// <summary>
        /// 下转文档整理的文档数
        /// </summary>
        private int TranFileNum = 0;
        /// <summary>
        /// 文档文本整理的结果明细
        /// </summary>
        private List<string[]> Trans_List;
        /// <summary>
        ///  文档图形整理的结果明细
        /// </summary>
        private List<string[]> HTrans_List;

        /// <summary>
        /// Captured with mouseOffset when the left button goes down; during a drag, MouseMove takes
        /// this starting point and adds to it how far the cursor has moved.
        /// </summary>
        private System.Drawing.Point FormLocation;//form的location
        private System.Drawing.Point mouseOffset;//鼠标的位置

        private ListViewColumnSorter lvwColumnSorter;

        /// <summary>
        /// 记录分类的数量
        /// </summary>
        private int TranCount = 0;
        /// <summary>
        /// 记录分类的数量
        /// </summary>
        private int TranAlikeCount = 0;
        /// <summary>
        /// 记录分类的数量
        /// </summary>
        private int TranlikeCount = 0;
        /// <summary>
        /// 记录分类的数量
        /// </summary>
        private int TranNotlikeCount = 0;
        /// <summary>
        /// 是否显示子文件
        /// </summary>
        private bool m_IsShowChildFils = false;
        /// <summary>
        /// 鼠标是否处于按下状态
        /// </summary>
        private bool isMouseDown = false;
        #endregion

        #region 文件修改与检索
        #region 0.0定义

        /// <summary>
        /// 记录已经加载的文件夹
        /// </summary>
        System.Collections.Hashtable HasFolder = new Hashtable();

        /// <summary>
        /// 所有文件
        /// </summary>
        private DoubleBufferListView lvallfile = null;

        /// <summary>
        /// 相同文档
        /// </summary>
        DoubleBufferListView lvlikefile = null;

        /// <summary>
        /// 相似文档
        /// </summary>
        DoubleBufferListView lvalikefile = null;

        /// <summary>
        /// 非相同文档
        /// </summary>
        DoubleBufferListView lvnotlikefile = null;

        /// <summary>
        /// 临时文档
        /// </summary>
        private ListView lvtempfile = null;

        /// <summary>
        /// 锁定文档
        /// </summary>
        private ListView lvlockfile = null;

        /// <summary>
        /// 计划文档
        /// </summary>
        private ListView lvplanfile = null;

        /// <summary>
        /// 近期文档
        /// </summary>
        private ListView lvnearfile = null;

        /// <summary>
        /// 恢复文档
        /// </summary>
        private ListView lvrecoverfile = null;

        /// <summary>
        /// 导入文势lv
        /// </summary>
        DoubleBufferListView lvImportfile = null;

        /// <summary>
        /// 导入文势lv
        /// </summary>
        ListView lvImportFolder = null;


        DoubleBufferListView lvFindFile = null;
        SplitContainer oneseftsp = null;
        TabbedGroups tbgImportFile = null;


        /// <summary>
        /// ListView的label主要用于其它内容
        /// </summary>
        private System.Windows.Forms.Label lvstatus = new System.Windows.Forms.Label();


        /// <summary>
        /// 文件标准图片及顺序：计划重点文件、Excel、Word、PPT、PDF、文本文件，与鼠标移动有关
        /// </summary>

        #region 用于拖拽的定义
        /// <summary>
        /// tab1,tab1子文件夹，tab2,tab3,tab4,导入文档
        /// </summary>
        bool[] IsDragDropFile = new bool[7];

        /// <summary>
        /// 是否是从目录树拖拽文件夹
        /// </summary>
        bool IsDragDropFolder = false;
        #endregion


        /// <summary>
        /// 后台操作文件类
        /// </summary>
        private BackgroundWorker bw = new BackgroundWorker();

        /// <summary>
        /// 要刷新的文件项
        /// </summary>
        private ListViewItem[] fileItems = null;

        /// <summary>
        /// 将要保存的文档行
        /// </summary>
        private int fileCount = 0;

        /// <summary>
        /// 存储文件信息
        /// </summary>
        List<string[]> Savefileinfo = new List<string[]>();

        private string oldname = "";
        private string oldpath = "";
        private int itemindex = 0;

        private bool m_tbchange = false;
        private List<SOLRIFEN_FileList> searchFileList = null;
        private bool isNotItemChecked = false;

        private Crownwood.DotNetMagic.Controls.Node treeNodeOld;
        private System.Windows.Forms.TextBox m_tb;
        private System.Windows.Forms.ListView m_lvwRename;

        #endregion

        #region 界面控件
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem 系统SToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuMenuConfig;
        private System.Windows.Forms.ToolStripMenuItem mnuMenuOptionConfig;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuMenuChangePWD;
        private System.Windows.Forms.ToolStripMenuItem mnuMenuReLogin;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuMenuExit;
        private System.Windows.Forms.ToolStripMenuItem 文档FToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnufileNew;
        private System.Windows.Forms.ToolStripMenuItem mnufileImport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnufileSave;
        private System.Windows.Forms.ToolStripMenuItem mnufileClose;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mnufileInfo;
        private System.Windows.Forms.ToolStripMenuItem 编辑ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnufileundo;
        private System.Windows.Forms.ToolStripMenuItem mnufileredo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem mnufileCut;
        private System.Windows.Forms.ToolStripMenuItem mnufileCopy;
        private System.Windows.Forms.ToolStripMenuItem mnufilepaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem mnufileSelectAll;
        private System.Windows.Forms.ToolStripMenuItem mnufiletxtDel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem mnufiletextSearch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panelControl;
        private System.Windows.Forms.PictureBox picFileFinishing;
        private System.Windows.Forms.PictureBox picFileThin;
        private System.Windows.Forms.PictureBox picFileSearch;
        private System.Windows.Forms.PictureBox picFilePlanning;
        private System.Windows.Forms.PictureBox picFileMove;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox picClosed;
        private System.Windows.Forms.PictureBox picMaximized;
        private System.Windows.Forms.PictureBox picMinimized;
        private System.Windows.Forms.PictureBox picMenus;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private OfficeEmbed officeEmbed1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radio_Word;
        private System.Windows.Forms.RadioButton radio_Text;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radio_vertical;
        private System.Windows.Forms.RadioButton radio_Horiz;
        public System.Windows.Forms.CheckBox chkIsLink;
        private System.Windows.Forms.CheckBox chkautopreview;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TextBox txtCZ;
        private System.Windows.Forms.Label label7;
        private Crownwood.DotNetMagic.Controls.TabbedGroups tabGroups;
        private Crownwood.DotNetMagic.Controls.TreeControl tcFolder;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        public System.Windows.Forms.ToolStripMenuItem mnuMainShow;
        public System.Windows.Forms.ToolStripMenuItem mnuSimplifyShow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripMenuItem mnuSetting2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripMenuItem mnuExit2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip rmnuFolder;
        private System.Windows.Forms.ToolStripMenuItem rmfExpandAll;
        private System.Windows.Forms.ToolStripMenuItem rmfBack;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem rmfAdd;
        private System.Windows.Forms.ToolStripMenuItem rmfSubAdd;
        private System.Windows.Forms.ToolStripMenuItem rmfRename;
        private System.Windows.Forms.ToolStripMenuItem rmfMove;
        private System.Windows.Forms.ToolStripMenuItem rmfDel;
        private System.Windows.Forms.ToolStripMenuItem rmfRemark;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem rmfSendMail;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem rmfImport;
        private System.Windows.Forms.ToolStripMenuItem rmfAllImport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem rmfoldermerger;
        private System.Windows.Forms.ToolStripMenuItem rmfOut;
        private System.Windows.Forms.ToolStripMenuItem rmfZipOut;
        private System.Windows.Forms.ContextMenuStrip rmnuFile;
        private System.Windows.Forms.ToolStripMenuItem rmfileCZ;
        private System.Windows.Forms.ToolStripMenuItem rmfileInfo;
        private System.Windows.Forms.ToolStripMenuItem rmfileRename;
        private System.Windows.Forms.ToolStripMenuItem rmfileEdit;
        private System.Windows.Forms.ToolStripMenuItem rmfilePreview;
        private System.Windows.Forms.ToolStripMenuItem rmfileopen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem rmfileFL;
        private System.Windows.Forms.ToolStripMenuItem tmnuFileClassEdit;
        private System.Windows.Forms.ToolStripMenuItem mnufileclass;
        private System.Windows.Forms.ToolStripMenuItem rmfileVer;
        private System.Windows.Forms.ToolStripMenuItem rmfileCompare;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem rmfileLock;
        private System.Windows.Forms.ToolStripMenuItem rmfileUnLock;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem rmfileDel;
        private System.Windows.Forms.ToolStripMenuItem rmfileRestore;
        private System.Windows.Forms.ToolStripMenuItem rmfileRealDel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem rmfileSetTemp;
        private System.Windows.Forms.ToolStripMenuItem rmfileDelTemp;
        private System.Windows.Forms.ToolStripMenuItem rmfileshowTemp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripMenuItem rmfileSendMail;
        private System.Windows.Forms.ToolStripMenuItem rmfileOut;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem rmfileremark;
        public System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip rmnuplan;
        private System.Windows.Forms.ToolStripMenuItem rmnuplannew;
        private System.Windows.Forms.ToolStripMenuItem rmnuplanfinish;
        private System.Windows.Forms.ToolStripMenuItem rmnuplanlink;
        private System.Windows.Forms.ToolStripMenuItem 刷新计划ToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip rmnuTranFile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem17;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.ToolStripMenuItem mnuFind;
        private System.Windows.Forms.ToolStripMenuItem mnuFindbyType;
        private System.Windows.Forms.ToolStripMenuItem mnuFindbyName;
        private System.Windows.Forms.ToolStripMenuItem mnuFindbyPorperty;
        private System.Windows.Forms.ToolStripMenuItem mnuFindbyText;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
        private System.Windows.Forms.ToolStripMenuItem mnuAnalysisAllFiles;
        private System.Windows.Forms.ToolStripMenuItem mnuAnalysisLikeFiles;
        private System.Windows.Forms.ToolStripMenuItem mnuAnalysisSimilarFiles;
        private System.Windows.Forms.ToolStripMenuItem mnuAnalysisUnLikeFiles;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label lblProess;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsslState;
        private System.Windows.Forms.ToolStripStatusLabel file_count;
        private System.Windows.Forms.ToolStripStatusLabel tsslAlikeNum;
        private System.Windows.Forms.ToolStripStatusLabel tsslLikeNum;
        private System.Windows.Forms.ToolStripStatusLabel tsslNotLikeNum;
        private System.Windows.Forms.ToolStripStatusLabel tsslDropStatus;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.PictureBox picFileSave;
        private Sunisoft.IrisSkin.SkinEngine skinEngine1;
        #endregion

        #region 1.0去掉对话框的标题和边框
        /// <summary>
        /// Builds the designer controls, then prepares the background worker and the starting
        /// layout: the first column of tableLayoutPanel3 is set to zero width and the first row of
        /// tableLayoutPanel2 to a height of 30. Clearing Text and ControlBox removes the system
        /// caption text and buttons, so picClosed, picMaximized and picMinimized take their place.
        /// </summary>
        public FrmMainNew()
        {
            // Has to run first, because the lines after it use txtCZ and the layout panels that it
            // creates.
            InitializeComponent();
            txtCZ.BackColor = System.Drawing.Color.White;
            // Called once here, before any handler can start bw, so the worker is set up by the
            // time the first job is queued.
            InitBW();
            tableLayoutPanel3.ColumnStyles[0].Width = 0;
            tableLayoutPanel2.RowStyles[0].Height = 30;
            // An empty Text together with ControlBox false keeps Windows from drawing a caption
            // bar, which leaves only the custom title area.
            this.Text = string.Empty;
            this.ControlBox = false;
        }
        /// <summary>
        /// 主窗体大小改变后设置区域
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMainNew_Resize(object sender, EventArgs e)
        {
            // Runs on every resize. It switches the form to double-buffered user painting,
            // repaints, rebuilds the window region and right-aligns the progress label; an
            // exception in any of these steps is ignored, so a resize never fails.
            try
            {
                // AllPaintingInWmPaint, UserPaint and DoubleBuffer work together: all drawing
                // happens in WM_PAINT into an off-screen buffer, which cuts down flicker while the
                // form is resized.
                this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                this.SetStyle(ControlStyles.UserPaint, true);
                this.SetStyle(ControlStyles.DoubleBuffer, true);
                this.Refresh();
                // Called after Refresh on every resize, so the region is rebuilt each time the
                // size changes.
                SetWindowRegion();
                // Keeps lblProess 20 pixels from its parent's right edge; with a parent width of
                // 800 and a label width of 120, Left becomes 800 - 120 - 20 = 660.
                lblProess.Left = lblProess.Parent.Width - lblProess.Width - 20;
            }
            catch
            {
            }
        }
        /// <summary>
        /// 系统最后一次鼠标按下时的参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMainNew_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag; other buttons leave isMouseDown unchanged, so a
            // right-click does not move the window.
            try
            {
                if (e.Button == MouseButtons.Left)//按着的是鼠标左键 
                {
                    isMouseDown = true;// 鼠标处于被按下状态 
                    FormLocation = Location;//获取窗体的现坐标 
                    // MousePosition is in screen coordinates, like Control.MousePosition in
                    // MouseMove, so the difference between them does not depend on where the form
                    // sits.
                    mouseOffset = MousePosition;//获取鼠标的坐标
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// 窗口鼠标移动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMainNew_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                int _x = 0;
                int _y = 0;
                // isMouseDown is true only between a left MouseDown and the next MouseUp, so just
                // moving the pointer over the form never moves it.
                if (isMouseDown)
                {
                    System.Drawing.Point pt = Control.MousePosition;
                    // Moves the form by how far the cursor has travelled: with FormLocation
                    // (100,100), mouseOffset (300,200) and the cursor now at (350,180), _x is -50
                    // and _y is 20, so the form goes to (150,80).
                    _x = mouseOffset.X - pt.X;
                    _y = mouseOffset.Y - pt.Y;
                    Location = new System.Drawing.Point(FormLocation.X - _x, FormLocation.Y - _y);
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// 窗口鼠标弹起事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMainNew_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Ends the drag, so MouseMove stops moving the window until the next left-button
                // press.
                isMouseDown = false;//释放鼠标时，标记为false 
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// 读取指定路径图片为image
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        private Image readImageFromFile(string FileName)
        {
            // Returns null when the file does not exist or when any step throws, such as a locked
            // file or data that is not an image; callers must handle null.
            try
            {
                string logoUrl = FileName;
                if (File.Exists(logoUrl))
                {
                    // The whole file is read into memory and the stream is closed before the image
                    // is built, so the file on disk is not held open while the Image is in use.
                    FileStream fs = new FileStream(logoUrl, FileMode.Open);
                    byte[] data = new byte[fs.Length];
                    fs.Read(data, 0, data.Length);
                    fs.Close();
                    // This MemoryStream is left open on purpose: GDI+ needs the stream behind
                    // Image.FromStream to stay alive for as long as the image exists.
                    MemoryStream ms = new MemoryStream(data);
                    return Image.FromStream(ms);
                }
            }
            catch
            {
            }
            return null;
        }
        #endregion

        #region 2.0主界面右上方图标控件事件处理
        #region 2.1关闭按钮响应控件
        /// <summary>
        /// 鼠标进入关闭按钮的图片修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picClosed_MouseEnter(object sender, EventArgs e)
        {
            // This handler and MouseLeave swap the close button between its highlighted and normal
            // resource images; resource errors are ignored, so the button simply keeps its old
            // image.
            try
            {
                picClosed.BackgroundImage = Properties.Resources.关闭选中;
            }
            catch
            {
            }
        }
        /// <summary>
        /// 鼠标离开关闭按钮的图片修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picClosed_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                picClosed.BackgroundImage = Properties.Resources.关闭;
            }
            catch
            {

            }
        }
        /// <summary>
        /// 关闭系统
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picClosed_MouseClick(object sender, MouseEventArgs e)
        {
            // Calls the form's Close, which raises the normal closing events; a FormClosing
            // handler can still cancel it.
            Close();
        }

        #endregion

        #region 2.2实化按钮响应控件
        #region 最小化
        /// <summary>
        /// 鼠标进入最小化按钮的图标修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picMinimized_MouseEnter(object sender, EventArgs e)
        {
            // Hover highlight for the minimize button; MouseLeave puts the normal image back.
            try
            {
                picMinimized.BackgroundImage = Properties.Resources.最小化选中;
            }
            catch
            {
            }
        }
        /// <summary>
        /// 鼠标离开最小化按钮的图标修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picMinimized_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                picMinimized.BackgroundImage = Properties.Resources.最小化;
            }
            catch
            {
            }
        }
        /// <summary>
        /// 切换浏览(最小化)系统界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picMinimized_MouseClick(object sender, MouseEventArgs e)
        {

            // WindowState is set directly because ControlBox is turned off in the constructor, so
            // Windows shows no minimize button of its own.
            WindowState = FormWindowState.Minimized;

        }

        #endregion

        #region 最大化
        /// <summary>
        /// 窗口最大化按钮切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picMaximized_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Switches between two states: Maximized goes back to Normal, and any other state
                // goes to Maximized.
                if (this.WindowState == FormWindowState.Maximized)
                    this.WindowState = FormWindowState.Normal;
                else
                    this.WindowState = FormWindowState.Maximized;
            }
            catch
            {
            }
        }
        /// <summary>
        /// 鼠标进入最大化按钮的图标修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picMaximized_MouseEnter(object sender, EventArgs e)
        {
            // Highlight and normal images for the maximize button are swapped by these two hover
            // handlers.
            try
            {
                picMaximized.BackgroundImage = Properties.Resources.最大化选中;
            }
            catch { }
        }
        /// <summary>
        /// 鼠标离开最大化按钮的图标修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picMaximized_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                picMaximized.BackgroundImage = Properties.Resources.最大化;
            }
            catch
            {
            }
        }
        #endregion
        #endregion

        #region 2.3设置按钮
        private void picMenus_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Although this button shows the settings image, clicking it opens Frm_About as a
                // modal dialog, which blocks the main window until the dialog closes.
                Frm_About frm = new Frm_About();
                frm.ShowDialog();
            }
            catch
            {
            }
        }
        private void picMenus_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Hover images for the settings button: MouseEnter shows the highlighted one and
                // MouseLeave the normal one.
                picMenus.BackgroundImage = Properties.Resources.设置;
            }
            catch
            {
            }
        }
        private void picMenus_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                picMenus.BackgroundImage = Properties.Resources.设置选中;
            }
            catch
            {
            }
        }
        #endregion
        #endregion

        #region 3.0侧边栏事件处理

        #region 3.1文档整理
        /// <summary>
        /// 文档整理点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picFileFinishing_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Passes on to picFileFinishing_Click with a null EventArgs, so that handler must
                // not read e.
                picFileFinishing_Click(sender, null);
            }
            catch { }
        }
        /// <summary>
        /// 文档整理鼠标进入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picFileFinishing_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // The tidying button's hover pair swaps between its highlighted and normal images.
                picFileFinishing.BackgroundImage = Properties.Resources.文档整理选中;
            }
            catch { }
        }
        /// <summary>
        /// 文档整理鼠标离开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picFileFinishing_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                picFileFinishing.BackgroundImage = Properties.Resources.文档整理;
            }
            catch { }
        }
        #endregion
        #region 3.2文档瘦身
        /// <summary>
        /// 瘦身点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picFileThin_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Passes on to picFileThin_Click with a null EventArgs; anything that handler
                // throws is ignored here.
                picFileThin_Click(sender, null);
            }
            catch { }
        }
        /// <summary>
        /// 文档瘦身鼠标进入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picFileThin_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // Hover pair for the thinning button; a failure to load a resource is ignored.
                picFileThin.BackgroundImage = Properties.Resources.文档瘦身选中;
            }
            catch
            {
            }
        }
        /// <summary>
        /// 文档瘦身鼠标离开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picFileThin_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                picFileThin.BackgroundImage = Properties.Resources.文档瘦身;
            }
            catch
            {
            }
        }
        /// <summary>
        /// 改变图片的亮度
        /// </summary>
        /// <param name="image"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public unsafe System.Drawing.Bitmap LightIMG(System.Drawing.Image image, int value)
        {
            // Makes a new 24-bit bitmap of the same size with its brightness shifted by value; the
            // source is not changed. The cast sits outside the try, so an Image that is not a
            // Bitmap throws InvalidCastException to the caller. A null image casts to null and
            // gives null, and any failure inside the try also gives null.
            Bitmap srcbitmap = (Bitmap)image;

            if (srcbitmap == null) return null;
            int width = srcbitmap.Width;
            int height = srcbitmap.Height;
            // r,g,b 在最后处理时会保存对应源像素的RGB值
            // srcdata 头指针，指向源位图对应的内存区域
            // dstdata 头指针，指向目标位图对应的内存区域
            // p 指向源内存区域中的每一个图素
            // temp 指向目标内存区域中的每一个图素
            // stride 图形扫描宽度
            // srcbitmapdata 当srcbitmap 被锁定以后获取的源位图数据结构
            // dstbitmapdata 当dstbitmap 被锁定以后获取的目标位图数据结构
            try
            {
                // The target is always 24bppRgb, whatever format the source has, so the result has
                // no alpha channel.
                Bitmap dstbitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
                // Locking the source as Format24bppRgb makes GDI+ present every pixel as three
                // bytes in blue, green, red order, whatever the source format is; that is why p[2]
                // is red and p[0] is blue below.
                System.Drawing.Imaging.BitmapData srcbitmapdata = srcbitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                System.Drawing.Imaging.BitmapData dstbitmapdata = dstbitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
                byte* srcdata = (byte*)srcbitmapdata.Scan0.ToPointer();
                byte* dstdata = (byte*)dstbitmapdata.Scan0.ToPointer();
                int stride = srcbitmapdata.Stride;

                
                {
                    for (int y = 0; y < height; y++)
                    {
                        for (int x = 0; x < width; x++)
                        {
                            byte* p = srcdata;
                            int r = p[2];
                            int g = p[1];
                            int b = p[0];
                            int nr, nb, ng;
                            // A positive value moves each channel toward 255 by value/255 of the
                            // remaining gap: value 51 and r 100 give 100 + 155*51/255 = 131. A
                            // negative value moves it toward 0 by the same share of its own level:
                            // value -51 and r 100 give 100 - 20 = 80. Integer division rounds
                            // toward zero.
                            if (value >= 0)
                            {
                                nr = r + ((255 - r) * value / 255);
                                ng = g + ((255 - g) * value / 255);
                                nb = b + ((255 - b) * value / 255);
                            }
                            else
                            {
                                nr = r + (r * value / 255);
                                ng = g + (g * value / 255);
                                nb = b + (b * value / 255);
                            }
                            byte* temp = dstdata;
                            // For a value between -255 and 255 the results stay between 0 and 255.
                            // Outside that range the byte cast wraps: value 510 turns r 0 into
                            // 510, which is stored as 254.
                            temp[2] = (byte)nr;
                            temp[1] = (byte)ng;
                            temp[0] = (byte)nb;

                            // Both pointers step one pixel of 3 bytes at a time, so source and
                            // target pixels stay matched within a row.
                            srcdata += 3;
                            dstdata += 3;
                        }
                        // Each row is padded up to Stride bytes, a multiple of 4, so after width*3
                        // pixel bytes the pointers skip the padding: width 5 gives 15 bytes, a
                        // stride of 16 and a skip of 1. The target uses the source stride because
                        // both bitmaps have the same width and format.
                        srcdata += srcbitmapdata.Stride - width * 3;
                        dstdata += srcbitmapdata.Stride - width * 3;
                    }
                }
                // Both bitmaps must be unlocked before the new one is returned; a bitmap still
                // locked cannot be drawn or locked again.
                srcbitmap.UnlockBits(srcbitmapdata);
                dstbitmap.UnlockBits(dstbitmapdata);
                return dstbitmap;
            }
            catch { return null; }
        }
        #endregion
        #region 搜索
        private void picFileSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Passes sender and e straight to mnuFindbyType_Click, so when it comes from
                // MouseClick that handler gets a null e.
                mnuFindbyType_Click(sender, e);
            }
            catch { }
        }
        private void picFileSearch_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Routes the mouse click through picFileSearch_Click with a null EventArgs.
                picFileSearch_Click(sender, null);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 鼠标进入分类搜索按钮的图标修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picFileSearch_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // Hover pair for the category-search button, swapping its highlighted and normal
                // images.
                picFileSearch.BackgroundImage = Properties.Resources.分类搜索选中;
            }
            catch { }
        }
        /// <summary>
        /// 鼠标离开分类搜索按钮的图标修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picFileSearch_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                picFileSearch.BackgroundImage = Properties.Resources.分类搜索;
            }
            catch
            {
            }
        }
        #endregion

        #region 3.3自动归档
        /// <summary>
        /// 点击自动归档按钮-自动完成文档搜索、分类、导入操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picFilePlanning_Click(object sender, EventArgs e)
        {
            // Opens FrmSearchResult as a modal dialog with the shared connection info, and hooks
            // its AutoTranFile event so that frmSearchResult_AutoTranFileEvent carries on with the
            // import.
            try
            {
                FrmSearchResult frm = new FrmSearchResult();
                // The handler is attached before ShowDialog because ShowDialog blocks until the
                // dialog closes; attaching it afterwards would miss any event raised while the
                // dialog was open.
                frm.AutoTranFileEvent += new FrmSearchResult.AutoTranFile(frmSearchResult_AutoTranFileEvent);
                frm.cnnInfo = cnnInfo;
                frm.ShowDialog();

            }
            catch
            {
            }
        }

        private void frmSearchResult_AutoTranFileEvent()
        {
            // The import step needs ImportFiles.xml in the application's startup folder. When the
            // file is there, FrmAutoPrcoess runs with this form, the connection and the user info.
            // When it is missing, an error box is shown and nothing else happens.
            try
            {
                //搜索导入文件完成后执行导入方法
                if (File.Exists(Application.StartupPath + "\\ImportFiles.xml"))
                {
                    FrmAutoPrcoess f = new FrmAutoPrcoess();
                    f.parentForm = this;
                    f.cnnInfo = cnnInfo;
                    f.CurrentUserInfo = CurrentUserInfo;
                    // Only an OK result reloads the folder tree; cancelling or closing
                    // FrmAutoPrcoess leaves the current tree as it is.
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        // The tree is emptied and Worktype set before RunWorkerAsync, because the
                        // worker's progress handling depends on Worktype for the job now starting.
                        // If bw is already busy, RunWorkerAsync throws InvalidOperationException
                        // and the empty catch below ignores it.
                        tcFolder.Nodes.Clear();
                        Worktype = WorkType.Is_ShowMenu;
                        bw.RunWorkerAsync();
                    }
                }
                else
                {
                    MessageBox.Show("导入过程中出现错误，无法在目录下生成导入文件清单！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 自动归档触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picFilePlanning_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Passes on to picFilePlanning_Click with a null EventArgs, which that handler
                // does not read.
                picFilePlanning_Click(sender, null);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 鼠标进入自动归档图标修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picFilePlanning_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // Hover pair for the auto-archive button.
                picFilePlanning.BackgroundImage = Properties.Resources.分类归档选中;
            }
            catch { }
        }
        /// <summary>
        /// 鼠标离开自动归档图标修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picFilePlanning_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                picFilePlanning.BackgroundImage = Properties.Resources.分类归档;
            }
            catch { }
        }
        #endregion

        #region 3.4文档搬家
        /// <summary>
        /// 文档搬家按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picFileFinishing_MouseClick_1(object sender, MouseEventArgs e)
        {
            try
            {
                // Sits under the document-move region and starts import_file; any exception it
                // throws is ignored, so a failed start gives no message.
                import_file();
            }
            catch { }
        }

        private void picFileMove_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // Hover pair for the document-move button, swapping its highlighted and normal
                // images.
                picFileMove.BackgroundImage = Properties.Resources.文档搬家选中;
            }
            catch { }
        }

        private void picFileMove_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                picFileMove.BackgroundImage = Properties.Resources.文档搬家;
            }
            catch { }
        }
        #endregion

        #region 3.5文档保存
        /// <summary>
        /// pic鼠标进入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picFileSave_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // Hover pair for the save button.
                picFileSave.BackgroundImage = Properties.Resources.文档保存选中;
            }
            catch
            {
            }
        }

        /// <summary>
        /// pic鼠标离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picFileSave_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                picFileSave.BackgroundImage = Properties.Resources.文档保存;
            }
            catch
            {
            }
        }

        /// <summary>
        /// pic鼠标点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picFileSave_MouseClick(object sender, MouseEventArgs e)
        {
            // Saving works only on the 导入文档 and 全部 tabs. On any other tab, or when the chosen list
            // has no rows, the handler returns before showing a status or making any change; the
            // finally block still resets the cursor to Default.
            try
            {
                ListView current = null;
                // Tabs are matched by their title text, so renaming either tab title would make
                // this handler return without saving.
                switch (tabGroups.ActiveTabPage.Title)
                {
                    case "导入文档":
                        current = lvImportfile;
                        break;
                    case "全部":
                        current = lvallfile;
                        break;
                }
                if (current == null)
                {
                    return;
                }
                if (current.Items.Count == 0)
                {
                    return;
                }
                tsslState.Text = "准备保存文档，请稍候....";
                // Set only after the early returns; the finally block puts the Default cursor back
                // on success and on failure alike.
                this.Cursor = Cursors.WaitCursor;
                #region 删除相同文档
                // lvalikefile stays null until that list has been created, so it is checked before
                // Items is read. If it has rows, the user is asked whether to delete identical
                // documents first, and only Yes calls deleteLikeFiles.
                if (lvalikefile != null)
                {
                    if (lvalikefile.Items.Count > 0)
                    {
                        if (MessageBox.Show("在保存前是否确定要删除所有相同的文档？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            deleteLikeFiles();
                        }
                    }
                }
                #endregion

                // Savefileinfo is emptied at the start of every save, so entries from an earlier
                // save do not carry over into this one.
                this.Savefileinfo.Clear();

                //获取文件路径
                HasFolder.Clear();
                // HasFolder is rebuilt as a map from lower-cased folder path to folder ID string.
                // A missing or "0" Tag means the root, which maps DataPath to "0". Any other Tag
                // is parsed as an int, so a non-numeric Tag throws FormatException, and a null
                // SelectedNode throws NullReferenceException; both end up in the warning box
                // below.
                if (this.tcFolder.SelectedNode.Tag == null || this.tcFolder.SelectedNode.Tag.ToString() == "0")
                {
                    // HasFolder was just cleared, so this first Add cannot hit a duplicate key;
                    // GetSubfolder then adds the folders under the root, starting from ID 0.
                    HasFolder.Add(GlobalParams.DataPath.ToLower(), "0");
                    GetSubfolder(0, GlobalParams.DataPath);
                }
                else
                {
                    int folderID = int.Parse(this.tcFolder.SelectedNode.Tag.ToString());
                    string folderpath = SOLRIFENFunction.GetFolderPath(cnnInfo, folderID, "");
                    // Keys are lower-cased, so any lookup in HasFolder must lower-case its path
                    // the same way or it will miss.
                    HasFolder.Add(folderpath.ToLower(), folderID.ToString());
                    GetSubfolder(folderID, folderpath);
                }

                // Runs only after Savefileinfo has been cleared and HasFolder holds the selected
                // folder and its subfolders.
                ogSaveFile();
            }
            catch (Exception ex)
            {
                // Shows any exception from the steps above in a warning box instead of letting it
                // reach the message loop.
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #endregion
        #endregion
        
    }
}
