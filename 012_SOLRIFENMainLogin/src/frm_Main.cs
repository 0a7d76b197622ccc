/*
 * Holds part of the main window's logic for browsing managed files: previewing the file selected
 * in one of several list views, refreshing a side window of linked files, editing and saving text
 * files, saving window geometry to the registry, and starting drag operations. Selecting an item
 * calls previewfile, which first refreshes the link window through showLinkFile and then, if auto
 * preview is on, shows the file in a rich text box, an embedded Office control or a picture box.
 * Text extraction from Office files goes through Word or PowerPoint automation, and each Office
 * instance is quit once the text is read. editfile assigns frmfilenew and the IsEditfile flag, and
 * savefile reads both, so a file must be opened or created before it is saved. The drag handlers
 * set the shared dragType field before DoDragDrop, and the drop side reads that field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Word = Microsoft.Office.Interop.Word;

using SOLRIFEN.Common.Resources;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.FileSeach;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.Log;
using SOLRIFEN.MailProject;
using SOLRIFEN.Plan;
using SOLRIFEN.Utility;
using SOLRIFEN.ZSTXManage;
using EncodingType = SOLRIFEN.MainLogin.frm_MainSimplify.EncodingType;



namespace SOLRIFEN.MainLogin
{
    public partial class frm_Main : Form
    {

        /// <summary>
        /// Fills WinDir with the Windows directory path. Because the import returns void, the
        /// caller gets the result only through the StringBuilder, which needs a capacity of at
        /// least count characters.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetWindowsDirectory")]
        public static extern void GetWindowsDirectory(StringBuilder WinDir, int count);

        public frm_Login objLogin = null;

        /// <summary>
        /// Passed to the link window and, through CurrentUser, to SOLRIFENFunction.SaveFile. It
        /// must be set before showLinkFile or savefile runs.
        /// </summary>
        public CurrentInfo CurrentUserInfo = null;

        /// <summary>
        /// Connection details handed to the link window, to SOLRIFENFunction.GetFolderPath and to
        /// SOLRIFENFunction.SaveFile.
        /// </summary>
        public ConnInfo cnnInfo = null;

        private IList fileList = null;
        private DateTime Import_endTime = DateTime.Now;
        protected List<ListViewItem> ItemsSource = new List<ListViewItem>();
        protected List<ListViewItem> CurrentCacheItemsSource = new List<ListViewItem>();
        #region 监控锁定目录定义
        /// <summary>
        /// Shell open call that editfile uses for every file that is not .txt or .rtf, so the
        /// program the shell associates with the extension opens it. The returned handle is not
        /// checked.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, ShowCommands nShowCmd);
        private FileSystemWatcher[] _watch;
        /// <summary>
        /// Link window. showLinkFile does nothing while this is null or the window is hidden.
        /// </summary>
        frm_FileLink F_FileLink = null;
        /// <summary>The same link window, under the name the window-moving code uses.</summary>
        frm_FileLink F_Link { get { return F_FileLink; } set { F_FileLink = value; } }
        private StringBuilder sb;
        private DirectoryInfo dirInfo;
        private FileInfo fi;

        //每次操作只能处理一次事件 e            
        private DateTime last_time = DateTime.Now;
        #endregion


        #region 文件整理变量
        private List<string[]> Trans_List = new List<string[]>();
        private List<string[]> HTrans_List = new List<string[]>();

        ListViewItem ListViewItem_Item = null;

        bool ListViewItem_Item_Checked = false;

        /// <summary>
        /// 简易界面的窗口
        /// </summary>
        private frm_MainSimplify frmSimplify = null;

        #endregion

        #region MyRegion

        private TextBox m_tb = null;


        /// <summary>
        /// 改名List的列表
        /// </summary>
        private ListView m_lvwRename = null;



        /// <summary>
        /// 标题栏显示的内容
        /// </summary>
        private string currentPageTitle = null;

        #endregion

        private Crownwood.DotNetMagic.Controls.Node treeNodeOld;

        #region 界面控件
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        public System.Windows.Forms.ToolStripMenuItem mnuMainShow;
        public System.Windows.Forms.ToolStripMenuItem mnuSimplifyShow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripMenuItem mnuSetting2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripMenuItem mnuExit2;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuSys;
        private System.Windows.Forms.ToolStripMenuItem mnuMenuConfig;
        private System.Windows.Forms.ToolStripMenuItem mnuMenuOptionConfig;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem mnuMenuChangePWD;
        private System.Windows.Forms.ToolStripMenuItem mnuMenuReLogin;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem mnuMenuExit;
        private System.Windows.Forms.ToolStripMenuItem 文件FToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnufileNew;
        private System.Windows.Forms.ToolStripMenuItem mnufileImport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem mnufileSave;
        private System.Windows.Forms.ToolStripMenuItem mnufileClose;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem mnufileInfo;
        private System.Windows.Forms.ToolStripMenuItem 编辑ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnufileundo;
        private System.Windows.Forms.ToolStripMenuItem mnufileredo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem mnufileCut;
        private System.Windows.Forms.ToolStripMenuItem mnufileCopy;
        private System.Windows.Forms.ToolStripMenuItem mnufilepaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem mnufileSelectAll;
        private System.Windows.Forms.ToolStripMenuItem mnufiletxtDel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem mnufiletextSearch;
        private System.Windows.Forms.ToolStripMenuItem 查找ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuFindbyType;
        private System.Windows.Forms.ToolStripMenuItem mnuFindbyName;
        private System.Windows.Forms.ToolStripMenuItem mnuFindbyPorperty;
        private System.Windows.Forms.ToolStripMenuItem mnuFindbyText;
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
        private System.Windows.Forms.ContextMenuStrip rmnuFile;
        private System.Windows.Forms.ToolStripMenuItem rmfileCZ;
        private System.Windows.Forms.ToolStripMenuItem rmfileInfo;
        private System.Windows.Forms.ToolStripMenuItem rmfileRename;
        private System.Windows.Forms.ToolStripMenuItem rmfileEdit;
        private System.Windows.Forms.ToolStripMenuItem rmfilePreview;
        private System.Windows.Forms.ToolStripMenuItem rmfileopen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem rmfileFL;
        private System.Windows.Forms.ToolStripMenuItem tmnuFileClassEdit;
        private System.Windows.Forms.ToolStripMenuItem mnufileclass;
        private System.Windows.Forms.ToolStripMenuItem rmfileVer;
        private System.Windows.Forms.ToolStripMenuItem rmfileCompare;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem rmfileLock;
        private System.Windows.Forms.ToolStripMenuItem rmfileUnLock;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem rmfileDel;
        private System.Windows.Forms.ToolStripMenuItem rmfileRestore;
        private System.Windows.Forms.ToolStripMenuItem rmfileRealDel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem rmfileSetTemp;
        private System.Windows.Forms.ToolStripMenuItem rmfileDelTemp;
        private System.Windows.Forms.ToolStripMenuItem rmfileshowTemp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripMenuItem rmfileSendMail;
        private System.Windows.Forms.ToolStripMenuItem rmfileOut;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem rmfileremark;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsslState;
        private System.Windows.Forms.ToolStripStatusLabel file_count;
        private System.Windows.Forms.ToolStripStatusLabel tsslAlikeNum;
        private System.Windows.Forms.ToolStripStatusLabel tsslLikeNum;
        private System.Windows.Forms.ToolStripStatusLabel tsslNotLikeNum;
        private System.Windows.Forms.ToolStripStatusLabel tsslDropStatus;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ContextMenuStrip rmnuFolder;
        private System.Windows.Forms.ToolStripMenuItem rmfExpandAll;
        private System.Windows.Forms.ToolStripMenuItem rmfBack;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem rmfAdd;
        private System.Windows.Forms.ToolStripMenuItem rmfSubAdd;
        private System.Windows.Forms.ToolStripMenuItem rmfRename;
        private System.Windows.Forms.ToolStripMenuItem rmfMove;
        private System.Windows.Forms.ToolStripMenuItem rmfDel;
        private System.Windows.Forms.ToolStripMenuItem rmfRemark;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem rmfSendMail;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem rmfImport;
        private System.Windows.Forms.ToolStripMenuItem rmfAllImport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem rmfoldermerger;
        private System.Windows.Forms.ToolStripMenuItem rmfOut;
        private System.Windows.Forms.ToolStripMenuItem rmfZipOut;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btwImport;
        private System.Windows.Forms.ToolStripButton btwLock;
        private System.Windows.Forms.ToolStripSeparator toolStripButton3;
        private System.Windows.Forms.ToolStripDropDownButton btwarrange;
        private System.Windows.Forms.ToolStripMenuItem 整理全部ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 整理相同ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 整理不同ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btwCompare;
        private System.Windows.Forms.ToolStripSeparator toolStripButton5;
        private System.Windows.Forms.ToolStripButton btwBackup;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripButton toolStrip_FileMove;
        private System.Windows.Forms.ToolStripButton btwExit;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Folder tree. Each node's Tag holds a folder id, and savefile refuses a node whose Tag
        /// converts to 0, treating it as a node that cannot hold files.
        /// </summary>
        private Crownwood.DotNetMagic.Controls.TreeControl tcFolder;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// With radio_Text checked, previewfile shows Word files as extracted plain text. Otherwise
        /// they load into the embedded Office control.
        /// </summary>
        private System.Windows.Forms.RadioButton radio_Word;
        private System.Windows.Forms.RadioButton radio_Text;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radio_vertical;
        private System.Windows.Forms.RadioButton radio_Horiz;
        public System.Windows.Forms.CheckBox chkIsLink;
        /// <summary>
        /// When unchecked, previewfile stops right after refreshing the link window, so no preview
        /// is shown.
        /// </summary>
        private System.Windows.Forms.CheckBox chkautopreview;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.TextBox txtCZ;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        /// <summary>
        /// The title of the active tab page decides which list view showLinkFile reads its
        /// selection from.
        /// </summary>
        private Crownwood.DotNetMagic.Controls.TabbedGroups tabGroups;
        private OfficeEmbed officeEmbed1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private Sunisoft.IrisSkin.SkinEngine skinEngine1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.Label lblProess;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripButton btDeleteLikeFile;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.ToolTip toolTip2;
        #endregion

        #region 文件的关联内容部分

        /// <summary>
        /// Shows the files linked to the item selected in the active tab. It returns silently when
        /// the link window is missing or hidden, when the active tab has no mapped list view, or
        /// when nothing is selected.
        /// </summary>
        private void showLinkFile()
        {
            if (F_FileLink == null)
                return;

            if (!F_FileLink.Visible)
                return;

            // Only the tabs titled 全部, 临时文件 and 锁定文件 map to a list view. Every other title, listed
            // or not, leaves lv null, so the method returns without touching the link window.
            string ActivePageTitle = tabGroups.ActiveTabPage.Title.ToString();
            ListView lv = null;
            switch (ActivePageTitle)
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
                case "相似":
                    break;
                case "相同":
                    break;
                case "计划任务":
                    break;
                case "近期访问":
                    break;
                case "回收站":
                    break;
                case "导入文件":
                    break;
                default:
                    break;
            }

            if (lv == null)
                return;

            // Only the first selected item is used when several are selected.
            if (lv.SelectedItems.Count <= 0)
                return;

            // Tag holds the file id as text; Convert.ToInt32 throws for text that is not a
            // number.
            string fileid = lv.SelectedItems[0].Tag.ToString();
            // fileID, cnnInfo and CurrentUserInfo are all assigned before showLinkfile runs,
            // because that call reads them from the link window.
            F_FileLink.fileID = Convert.ToInt32(fileid);
            F_FileLink.cnnInfo = cnnInfo;
            F_FileLink.CurrentUserInfo = CurrentUserInfo;
            F_FileLink.showLinkfile();
        }

        #endregion
        #region 文件列表的预览
        /// <summary>
        /// Each preview handler passes the name of its own list view as a string. The string must
        /// match a case label in previewfile exactly, or nothing is previewed.
        /// </summary>
        private void previewallfile(object sender, System.EventArgs e)
        {
            previewfile("lvallfile");
        }

        private void previewlikefile(object sender, System.EventArgs e)
        {
            previewfile("lvlikefile");
        }

        private void previewalikefile(object sender, System.EventArgs e)
        {
            previewfile("lvalikefile");
        }

        private void previewtempfile(object sender, System.EventArgs e)
        {
            previewfile("lvtempfile");
        }

        private void previewlockfile(object sender, System.EventArgs e)
        {
            previewfile("lvlockfile");
        }

        private void previewnearfile(object sender, System.EventArgs e)
        {
            previewfile("lvnearfile");
        }

        private void previewrecoverfile(object sender, System.EventArgs e)
        {
            previewfile("lvrecoverfile");
        }

        private void previewImportfile(object sender, System.EventArgs e)
        {
            previewfile("lvImportfile");
        }

        /// <summary>
        /// Refreshes the link window, then previews the first selected file of the named list view
        /// in whichever of the three preview controls suits its extension. The link refresh runs
        /// even when auto preview is off.
        /// </summary>
        private void previewfile(string sender)
        {
            showLinkFile();

            if (!chkautopreview.Checked)
                return;

            string filenamefull = "";
            // A name with no matching case leaves this fresh, empty ListView in place, so the
            // Items.Count check that follows ends the method.
            ListView lv = new ListView();
            switch (sender)
            {
                case "lvallfile":
                    lv = lvallfile;
                    break;
                case "lvlikefile":
                    lv = lvlikefile;
                    break;
                case "lvalikefile":
                    lv = lvalikefile;
                    break;
                case "lvtempfile":
                    lv = lvtempfile;
                    break;
                case "lvlockfile":
                    lv = lvlockfile;
                    break;
                case "lvnearfile":
                    lv = lvnearfile;
                    break;
                case "lvrecoverfile":
                    lv = lvrecoverfile;
                    break;
                case "lvImportfile":
                    lv = lvImportfile;
                    break;
            }
            if (lv.Items.Count <= 0)
                return;

            if (lv.SelectedItems == null)
                return;

            if (lv.SelectedItems.Count == 0)
                return;
           
            // Column 7 of an item holds the folder path and the item text holds the file name. For
            // example, "D:\data\docs" and "a.txt" combine to "D:\data\docs\a.txt".
            filenamefull = System.IO.Path.Combine(lv.SelectedItems[0].SubItems[7].Text.ToString(), lv.SelectedItems[0].Text.ToString());

            if (filenamefull == "")
                return;

            // If the file is no longer on disk, the method returns and the previous preview stays
            // on screen.
            FileInfo fi = new FileInfo(filenamefull);
            if (!fi.Exists)
                return;

            // Any failure while previewing, such as a file Office cannot open, is swallowed. The
            // preview controls stay as last set.
            try
            {
                // Lower-casing lets ".DOCX" and ".docx" take the same branch. An extension outside
                // the three lists changes nothing on screen.
                string ExtensionName = fi.Extension.ToLower();

                // .txt and .rtf are read through fileText, which sends both to its default branch.
                // The file's contents are put into Text, not loaded as RTF.
                if (ExtensionName == ".txt" || ExtensionName == ".rtf")
                {
                    this.richTextBox1.Visible = true;
                    this.officeEmbed1.Visible = false;
                    this.pictureBox1.Visible = false;
                    this.richTextBox1.Text = fileText(filenamefull);

                }
                // Word extensions with radio_Text checked go to WordToRTF as plain text. All other
                // Office files, including Excel and PowerPoint whatever the radio buttons say,
                // load into the embedded control.
                if (ExtensionName == ".doc" || ExtensionName == ".docx" || ExtensionName == ".dot" || ExtensionName == ".xls" || ExtensionName == ".xlsx" || ExtensionName == ".ppt" || ExtensionName == ".pptx")
                {

                    if (radio_Text.Checked && (ExtensionName == ".doc" || ExtensionName == ".docx" || ExtensionName == ".dot"))
                    {
                        this.richTextBox1.Visible = true;
                        this.richTextBox1.ScrollBars = RichTextBoxScrollBars.Both;
                        this.officeEmbed1.Visible = false;
                        this.pictureBox1.Visible = false;
                        this.richTextBox1.Text = WordToRTF(filenamefull);
                    }
                    else
                    {
                        this.richTextBox1.Visible = false;
                        this.pictureBox1.Visible = false;
                        this.officeEmbed1.Visible = true;
                        this.officeEmbed1.LoadFile(filenamefull);

                    }

                }
                if (ExtensionName == ".jpg" || ExtensionName == ".jpeg" || ExtensionName == ".png" || ExtensionName == ".gif" || ExtensionName == ".bmp")
                {

                    this.richTextBox1.Visible = false;
                    this.pictureBox1.Visible = true;
                    this.officeEmbed1.Visible = false;
                    // The old image is kept until the new one is assigned and only then disposed,
                    // so the picture box never holds a disposed image. Image.FromFile keeps the
                    // file open until its image is disposed.
                    Image oldImage = pictureBox1.Image;
                    pictureBox1.Image = Image.FromFile(filenamefull);
                    if (oldImage != null)
                        oldImage.Dispose();

                }

            }
            catch
            {

            }

        }

        /// <summary>
        /// Starts a Word instance, opens the file read-only and returns the document body as plain
        /// text. The finally block quits Word whether or not the open or read succeeded, so a
        /// failed call leaves no Word instance from this method running.
        /// </summary>
        private string WordToRTF(string fileName)
        {
            Word.ApplicationClass WordApp = new Word.ApplicationClass();
            try
            {
            object FileName = fileName;
            // The temp folder under the application base directory is created if absent. If
            // present, it is deleted with everything in it and recreated, so each call empties it.
            string PathTemp = AppDomain.CurrentDomain.BaseDirectory + @"\temp";
            if (!Directory.Exists(PathTemp))
                Directory.CreateDirectory(PathTemp);
            else
            {
                System.IO.Directory.Delete(PathTemp, true);              
                System.IO.Directory.CreateDirectory(PathTemp);
            }
            object SaveFileName = PathTemp + "\\" + Path.GetFileNameWithoutExtension(fileName) + ".rtf"; // 转换得到的RTF文件的文件名。   
            object NullObj = System.Type.Missing;
            object ReadOnly = true;
            // The third argument opens the document read-only. Missing for the other optional
            // arguments leaves Word's defaults in place.
            Word.Document TheWordDoc = WordApp.Documents.Open(ref FileName, ref NullObj, ref ReadOnly,
                ref NullObj, ref NullObj, ref NullObj, ref NullObj, ref NullObj, ref NullObj,
                ref NullObj, ref NullObj, ref NullObj, ref NullObj, ref NullObj, ref NullObj, ref NullObj);
            string txt = TheWordDoc.Content.Text;//获得word中的文本   
            // The document is closed before the return. The finally block then quits Word.
            TheWordDoc.Close(ref NullObj, ref NullObj, ref NullObj);   // 关闭此Word文档。
            return txt;
            }
            finally
            {
                object QuitObj = System.Type.Missing;
                WordApp.Quit(ref QuitObj, ref QuitObj, ref QuitObj); // 关闭Word应用程序实例。
            }
        }

        #endregion

        #region 自定义函数
        /// <summary>
        /// Stores the form's width, height, left and top as values under
        /// HKEY_LOCAL_MACHINE\software\MELTALOR\FORM\ followed by the form's Name, so each form
        /// gets its own key. Any failure, such as lacking rights to write under that hive, is
        /// swallowed and nothing is saved.
        /// </summary>
        public void saveFormSize(Form frmName)
        {
            try
            {
                RegistryKey key;
                string strKeypath = @"software\MELTALOR\FORM\" + frmName.Name;
                key = Registry.LocalMachine.CreateSubKey(strKeypath);
                if (key != null)
                {
                    key.SetValue("FormSize_Width", frmName.Width);
                    key.SetValue("FormSize_Height", frmName.Height);
                    key.SetValue("FormSize_Left", frmName.Left);
                    key.SetValue("FormSize_Top", frmName.Top);
                }
            }
            catch
            { }
            finally
            { }

        }
        public void settingFormSize(Form frmName)
        {
        }
        //文件编辑菜单配置
        private void EnableControls(List<UndoElement> UndoStack, List<UndoElement> RedoStack)
        {
            if (UndoStack.Count > 1)
            { this.mnufileundo.Enabled = true; }
            else
            { this.mnufileundo.Enabled = false; }

            if (RedoStack.Count > 0)
            { this.mnufileredo.Enabled = true; }
            else
            { this.mnufileredo.Enabled = false; }
        }
        //编辑文件函数
        private void editfile(string filename)
        {
            try
            {
                FileInfo f = new FileInfo(filename);
                if (f.Extension == ".txt" || f.Extension == ".rtf")
                {
                    frmfilenew = new frm_FileNew();

                    // The file names are cleared even though a file is loaded, so the first
                    // savefile treats the text as a new file and asks for a folder and name
                    // instead of writing back to the source path.
                    frmfilenew.IsChange = false;
                    //新打开文件,文件名和路径全名
                    frmfilenew.filefullname = "";
                    frmfilenew.filename = "";

                    // savefile checks IsEditfile on every later save to decide whether to register
                    // the file again.
                    IsNewFile = true;
                    IsEditfile = true;
                    this.mnufileSave.Enabled = true;
                    this.mnufileClose.Enabled = true;
                    //第一次进来时，配置一下编辑菜单的可用性
                    frmfilenew.EnableControlsEvent += new frm_FileNew.EnableControls(this.EnableControls);

                    // The tab is created before LoadFile, so the text loads into an editor that is
                    // already placed in a tab.
                    CreateNewTab(Common.TabType.filenew, false, "文件编辑", frmfilenew);

                    // Plain text is loaded as PlainText and .rtf as RichText. A .rtf file whose
                    // contents are not valid RTF makes LoadFile throw, and the catch shows the
                    // message.
                    if (f.Extension == ".txt")
                        frmfilenew.richTextBox1.LoadFile(filename, RichTextBoxStreamType.PlainText);
                    else
                        frmfilenew.richTextBox1.LoadFile(filename, RichTextBoxStreamType.RichText);
                }
                else
                {
                    ShellExecute(IntPtr.Zero, "open", filename, "", "", ShowCommands.SW_SHOWNORMAL);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        //保存文件函数
        private void savefile()
        {
            string fname = "";
            string fnamefull = "";
            if (frmfilenew.filefullname.Trim() == "")
            {
                if (tcFolder.SelectedNode == null)
                {
                    
                    MessageBox.Show("请选择要保存文件的目录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tcFolder.Focus();
                }
                else if (Convert.ToInt16(tcFolder.SelectedNode.Tag) == 0)
                {
                    MessageBox.Show("请选择要保存文件的目录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tcFolder.Focus();
                }
                else
                {
                    // The folder path that GetFolderPath returns for the node's id is combined
                    // under GlobalParams.DataPath. If that result is already rooted, Path.Combine
                    // uses it as it stands.
                    string savepath = Path.Combine(GlobalParams.DataPath, SOLRIFENFunction.GetFolderPath(cnnInfo, Convert.ToInt16(tcFolder.SelectedNode.Tag), ""));

                    // The target folder is created if needed, so a folder that exists only in the
                    // tree can still receive the file.
                    if (!Directory.Exists(savepath))
                    {
                        Directory.CreateDirectory(savepath);
                    }

                    frm_filesavename frmsavename = new frm_filesavename();

                    frmsavename.ShowDialog();

                    // On Cancel, nothing is written and the editor keeps its blank names, so the
                    // next save asks again.
                    if (frmsavename.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                    else if (frmsavename.DialogResult == DialogResult.OK)
                    {
                        fname = frmsavename.filename;
                        fnamefull = Path.Combine(savepath, fname);
                    }

                    // The file is written to disk before it is registered with
                    // SOLRIFENFunction.SaveFile, so a failed registration leaves the file on disk
                    // without a record.
                    frmfilenew.richTextBox1.SaveFile(fnamefull);

                    // The folder id is kept in savefolderID so later saves of this editor register
                    // against the same folder.
                    savefolderID = int.Parse(tcFolder.SelectedNode.Tag.ToString());
                    SOLRIFENFunction.SaveFile(cnnInfo, CurrentUserInfo.CurrentUser, savefolderID, fname, fnamefull);

                    // After both names are stored, the next savefile takes the else branch and
                    // writes to fnamefull without asking.
                    frmfilenew.filename = fname;
                    frmfilenew.filefullname = fnamefull;
                    frmfilenew.changefileName();
                }
            }
            else
            {
                fname = frmfilenew.filename;
                fnamefull = frmfilenew.filefullname;

                frmfilenew.richTextBox1.SaveFile(fnamefull);
                if (IsEditfile)
                {
                    // The record is saved against the folder the file was first saved into,
                    // whatever the tree shows now.
                    SOLRIFENFunction.SaveFile(cnnInfo, CurrentUserInfo.CurrentUser, savefolderID, fname, fnamefull);
                }
            }
        }

        /// <summary>
        /// Opens a modal info dialog for the first selected item of lv, passing its id, the
        /// filefrom value, its name, its column 7 path and the selected tree node's text. tcFolder
        /// must have a selected node, because its Text is read without a null check.
        /// </summary>
        public void file_infoshow(ListView lv, int filefrom)
        {
            //过滤空值 与null 首先判断listview1是否为null
            if (lv == null)
            {
                return;
            }

            if (lv.SelectedItems == null)
                return;

            if (lv.SelectedItems.Count == 0)
                return;

            frm_FileInfo frmInfo = new frm_FileInfo();
            // A null Tag gives id 0. Any other Tag must convert to Int32 or Convert.ToInt32
            // throws.
            if (lv.SelectedItems[0].Tag == null || lv.SelectedItems[0].Tag == "")
            {
                frmInfo.fileID = 0;
            }
            else
            {
                frmInfo.fileID = Convert.ToInt32(lv.SelectedItems[0].Tag);
            }

            frmInfo.filefrom = filefrom;
            frmInfo.filename = lv.SelectedItems[0].Text;
            frmInfo.filepath = lv.SelectedItems[0].SubItems[7].Text;
            frmInfo.typeName = tcFolder.SelectedNode.Text;
            frmInfo.ShowDialog();

        }


        /// <summary>
        /// Returns the text of an existing file, or an empty string if the file is missing. The
        /// exact, case-sensitive extension picks Word automation for .doc, .docx and .dot and
        /// PowerPoint automation for .ppt and .pptx. Extensions that match no case are read by the
        /// default branch. previewfile calls this method only for .txt and .rtf, which both reach
        /// the default branch.
        /// </summary>
        private string fileText(string fileName)
        {
            string text = "";
            string isXLSX = "";
            if (File.Exists(fileName))
            {
                object fileNames = fileName;
                object miss = System.Reflection.Missing.Value;
                object isReadOnly = true;
                FileInfo fin = new System.IO.FileInfo(fileName);
                isXLSX = fin.Extension;
                switch (isXLSX)
                {
                    case "txt":
                        break;
                    // If Word fails to open or read the file, it is still quit, the exception is
                    // discarded and the returned text stays empty.
                    case ".doc":
                        {
                            Word.ApplicationClass wordApp = new Word.ApplicationClass();
                            try
                            {
                                Word.Document docu = wordApp.Documents.Open(ref fileNames, ref miss, ref isReadOnly,
                                ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss);
                                text = docu.Content.Text;//获得word中的文本
                                docu.Close(ref miss, ref miss, ref miss);
                                wordApp.Quit(ref miss, ref miss, ref miss);
                            }
                            catch (Exception ex)
                            {
                                wordApp.Quit(ref miss, ref miss, ref miss);
                            }
                            break;
                        }
                    case ".docx":
                    case ".dot":
                        {
                            Word.ApplicationClass wordApp = new Word.ApplicationClass();
                            try
                            {
                                Word.Document docu = wordApp.Documents.Open(ref fileNames, ref miss, ref isReadOnly,
                                ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss);
                                text = docu.Content.Text;//获得word中的文本
                                docu.Close(ref miss, ref miss, ref miss);
                                wordApp.Quit(ref miss, ref miss, ref miss);
                            }
                            catch (Exception ex)
                            {
                                wordApp.Quit(ref miss, ref miss, ref miss);
                            }
                            break;
                        }
                    case "xls":
                        Excel.ApplicationClass xlsApp = new Excel.ApplicationClass();
                        xlsApp.Quit();
                        break;
                    case "xlsx":
                        Excel.ApplicationClass xlxsApp = new Excel.ApplicationClass();
                        xlxsApp.Quit();
                        break;
                    case ".ppt":
                        {
                            // Opens the presentation read-only, without a window and not as
                            // untitled. Text is gathered only from shapes that have a text frame
                            // containing text, in slide order and then in shape order within each
                            // slide.
                            PowerPoint.Application ppt = new PowerPoint.ApplicationClass();
                            PowerPoint.Presentation prsts = ppt.Presentations.Open(fileName, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
                            string content = "";
                            foreach (PowerPoint.Slide slide in prsts.Slides)
                            {
                                foreach (PowerPoint.Shape shape in slide.Shapes)
                                {
                                    if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                                    {
                                        if (shape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                                        {
                                            content += shape.TextFrame.TextRange.Text.ToString();
                                            content += "/n";
                                        }
                                    }
                                }
                            }
                            // The presentation and the application are closed and their COM
                            // references released, so the PowerPoint process is not kept alive by
                            // this code.
                            prsts.Close();
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(prsts);
                            prsts = null;
                            ppt.Quit();
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(ppt);
                            ppt = null;
                            text = content;
                        }
                        break;
                    case ".pptx":
                        {
                            PowerPoint.Application ppt = new PowerPoint.ApplicationClass();
                            PowerPoint.Presentation prsts = ppt.Presentations.Open(fileName, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
                            string content = "";
                            foreach (PowerPoint.Slide slide in prsts.Slides)
                            {
                                foreach (PowerPoint.Shape shape in slide.Shapes)
                                {
                                    if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                                    {
                                        if (shape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                                        {
                                            content += shape.TextFrame.TextRange.Text.ToString();
                                            content += "/n";
                                        }
                                    }
                                }
                            }
                            prsts.Close();
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(prsts);
                            prsts = null;
                            ppt.Quit();
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(ppt);
                            ppt = null;
                            text = content;
                        }
                        break;
                    default:
                        // Every extension that matches no case is read whole with the encoding
                        // that frm_MainSimplify.EncodingType.GetType reports for the file.
                        text = File.ReadAllText(fileName, EncodingType.GetType(fileName));
                        break;

                }
            }
            return text;
        }

        //文件排序算法
        private static Comparison<FileTwoName> f = delegate(FileTwoName fa, FileTwoName fb)
        {
            return fb.twoname.CompareTo(fa.twoname);
        };
        /// <summary>
        /// Orders FileTwoName items by twoname in ascending order. It is the reverse of f, so the
        /// same list sorts to "a", "b", "c".
        /// </summary>
        private static Comparison<FileTwoName> g = delegate(FileTwoName fa, FileTwoName fb)
        {
            return fa.twoname.CompareTo(fb.twoname);
        };
        #endregion
        #region 拖动工作区
        /// <summary>
        /// Records that the dragged item came from the all-files list, then starts a move-only
        /// drag. DoDragDrop does not return until the drop ends, so dragType stays set while the
        /// drop handler reads it.
        /// </summary>
        public void listViewAll_ItemDrag(object sender, ItemDragEventArgs e)
        {
            dragType = DragType.AllFileItem;
            DoDragDrop(e.Item, DragDropEffects.Move);
        }
        /// <summary>
        /// Same pattern for the import list. The drop side tells the source apart only through
        /// dragType, so every list's drag handler sets its own value before starting.
        /// </summary>
        private void listViewImport_ItemDrag(object sender, ItemDragEventArgs e)
        {
            dragType = DragType.ImportItem;
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        private void listViewALike_ItemDrag(object sender, ItemDragEventArgs e)
        {
            dragType = DragType.AlikeItem;
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        private void listViewLike_ItemDrag(object sender, ItemDragEventArgs e)
        {
            dragType = DragType.LikeItem;
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        private void listViewNotLike_ItemDrag(object sender, ItemDragEventArgs e)
        {
            dragType = DragType.NotLikeItem;
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        /// <summary>
        /// Same pattern for the locked-files list, marking the drag as a LockFileItem.
        /// </summary>
        private void listViewLock_ItemDrag(object sender, ItemDragEventArgs e)
        {
            dragType = DragType.LockFileItem;
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        #endregion

    }
}
