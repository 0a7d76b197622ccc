using SOLRIFEN.MainLogin;

namespace SOLRIFEN.MainLogin
{
    partial class FrmMainNew
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMainNew));
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.系统SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMenuConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMenuOptionConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMenuChangePWD = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMenuReLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.文档FToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnufileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnufileImport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnufileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnufileClose = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnufileInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.编辑ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnufileundo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnufileredo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnufileCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnufileCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnufilepaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnufileSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnufiletxtDel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnufiletextSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFind = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFindbyType = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFindbyName = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFindbyPorperty = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFindbyText = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelControl = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.picClosed = new System.Windows.Forms.PictureBox();
            this.picMaximized = new System.Windows.Forms.PictureBox();
            this.picMinimized = new System.Windows.Forms.PictureBox();
            this.picMenus = new System.Windows.Forms.PictureBox();
            this.picFileFinishing = new System.Windows.Forms.PictureBox();
            this.picFileThin = new System.Windows.Forms.PictureBox();
            this.picFileSearch = new System.Windows.Forms.PictureBox();
            this.picFilePlanning = new System.Windows.Forms.PictureBox();
            this.picFileSave = new System.Windows.Forms.PictureBox();
            this.picFileMove = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tcFolder = new Crownwood.DotNetMagic.Controls.TreeControl();
            this.rmnuFolder = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.rmfExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfBack = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.rmfAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfSubAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfRename = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfMove = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfDel = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfRemark = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.rmfSendMail = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.rmfImport = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfAllImport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.rmfoldermerger = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfOut = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfZipOut = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tabGroups = new Crownwood.DotNetMagic.Controls.TabbedGroups();
            this.officeEmbed1 = new SOLRIFEN.MainLogin.OfficeEmbed();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radio_Word = new System.Windows.Forms.RadioButton();
            this.radio_Text = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radio_vertical = new System.Windows.Forms.RadioButton();
            this.radio_Horiz = new System.Windows.Forms.RadioButton();
            this.chkIsLink = new System.Windows.Forms.CheckBox();
            this.chkautopreview = new System.Windows.Forms.CheckBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.txtCZ = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.lblProess = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslState = new System.Windows.Forms.ToolStripStatusLabel();
            this.file_count = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslAlikeNum = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslLikeNum = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslNotLikeNum = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslDropStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuMainShow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSimplifyShow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSetting2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.rmnuFile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.rmfileCZ = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfileInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfileRename = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfileEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfilePreview = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfileopen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.rmfileFL = new System.Windows.Forms.ToolStripMenuItem();
            this.tmnuFileClassEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnufileclass = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfileVer = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfileCompare = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.rmfileLock = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfileUnLock = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.rmfileDel = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfileRestore = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfileRealDel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.rmfileSetTemp = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfileDelTemp = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfileshowTemp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.rmfileSendMail = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfileOut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.rmfileremark = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.rmnuplan = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.rmnuplannew = new System.Windows.Forms.ToolStripMenuItem();
            this.rmnuplanfinish = new System.Windows.Forms.ToolStripMenuItem();
            this.rmnuplanlink = new System.Windows.Forms.ToolStripMenuItem();
            this.刷新计划ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rmnuTranFile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAnalysisAllFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAnalysisLikeFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAnalysisSimilarFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAnalysisUnLikeFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.skinEngine1 = new Sunisoft.IrisSkin.SkinEngine(((System.ComponentModel.Component)(this)));
            this.contextMenuStrip2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelControl.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClosed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMaximized)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMinimized)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMenus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFileFinishing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFileThin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFileSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFilePlanning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFileSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFileMove)).BeginInit();
            this.panel3.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.rmnuFolder.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.rmnuFile.SuspendLayout();
            this.rmnuplan.SuspendLayout();
            this.rmnuTranFile.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.系统SToolStripMenuItem,
            this.文档FToolStripMenuItem,
            this.编辑ToolStripMenuItem,
            this.mnuFind});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(113, 92);
            // 
            // 系统SToolStripMenuItem
            // 
            this.系统SToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMenuConfig,
            this.mnuMenuOptionConfig,
            this.toolStripSeparator1,
            this.mnuMenuChangePWD,
            this.mnuMenuReLogin,
            this.toolStripSeparator2,
            this.mnuMenuExit});
            this.系统SToolStripMenuItem.Name = "系统SToolStripMenuItem";
            this.系统SToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.系统SToolStripMenuItem.Text = "系统(&S)";
            // 
            // mnuMenuConfig
            // 
            this.mnuMenuConfig.Name = "mnuMenuConfig";
            this.mnuMenuConfig.Size = new System.Drawing.Size(118, 22);
            this.mnuMenuConfig.Text = "菜单设置";
            // 
            // mnuMenuOptionConfig
            // 
            this.mnuMenuOptionConfig.Name = "mnuMenuOptionConfig";
            this.mnuMenuOptionConfig.Size = new System.Drawing.Size(118, 22);
            this.mnuMenuOptionConfig.Text = "系统设置";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(115, 6);
            // 
            // mnuMenuChangePWD
            // 
            this.mnuMenuChangePWD.Name = "mnuMenuChangePWD";
            this.mnuMenuChangePWD.Size = new System.Drawing.Size(118, 22);
            this.mnuMenuChangePWD.Text = "更新密码";
            // 
            // mnuMenuReLogin
            // 
            this.mnuMenuReLogin.Name = "mnuMenuReLogin";
            this.mnuMenuReLogin.Size = new System.Drawing.Size(118, 22);
            this.mnuMenuReLogin.Text = "重新登录";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(115, 6);
            // 
            // mnuMenuExit
            // 
            this.mnuMenuExit.Name = "mnuMenuExit";
            this.mnuMenuExit.Size = new System.Drawing.Size(118, 22);
            this.mnuMenuExit.Text = "退出";
            // 
            // 文档FToolStripMenuItem
            // 
            this.文档FToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnufileNew,
            this.mnufileImport,
            this.toolStripSeparator3,
            this.mnufileSave,
            this.mnufileClose,
            this.toolStripSeparator4,
            this.mnufileInfo});
            this.文档FToolStripMenuItem.Name = "文档FToolStripMenuItem";
            this.文档FToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.文档FToolStripMenuItem.Text = "文件(&F)";
            // 
            // mnufileNew
            // 
            this.mnufileNew.Name = "mnufileNew";
            this.mnufileNew.Size = new System.Drawing.Size(94, 22);
            this.mnufileNew.Text = "新建";
            this.mnufileNew.Click += new System.EventHandler(this.mnufileNew_Click);
            // 
            // mnufileImport
            // 
            this.mnufileImport.Name = "mnufileImport";
            this.mnufileImport.Size = new System.Drawing.Size(94, 22);
            this.mnufileImport.Text = "导入";
            this.mnufileImport.Click += new System.EventHandler(this.mnufileImport_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(91, 6);
            // 
            // mnufileSave
            // 
            this.mnufileSave.Name = "mnufileSave";
            this.mnufileSave.Size = new System.Drawing.Size(94, 22);
            this.mnufileSave.Text = "保存";
            this.mnufileSave.Click += new System.EventHandler(this.mnufileSave_Click);
            // 
            // mnufileClose
            // 
            this.mnufileClose.Name = "mnufileClose";
            this.mnufileClose.Size = new System.Drawing.Size(94, 22);
            this.mnufileClose.Text = "关闭";
            this.mnufileClose.Click += new System.EventHandler(this.mnufileClose_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(91, 6);
            // 
            // mnufileInfo
            // 
            this.mnufileInfo.Name = "mnufileInfo";
            this.mnufileInfo.Size = new System.Drawing.Size(94, 22);
            this.mnufileInfo.Text = "属性";
            this.mnufileInfo.Click += new System.EventHandler(this.mnufileInfo_Click);
            // 
            // 编辑ToolStripMenuItem
            // 
            this.编辑ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnufileundo,
            this.mnufileredo,
            this.toolStripSeparator5,
            this.mnufileCut,
            this.mnufileCopy,
            this.mnufilepaste,
            this.toolStripSeparator6,
            this.mnufileSelectAll,
            this.mnufiletxtDel,
            this.toolStripSeparator7,
            this.mnufiletextSearch});
            this.编辑ToolStripMenuItem.Name = "编辑ToolStripMenuItem";
            this.编辑ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.编辑ToolStripMenuItem.Text = "编辑";
            // 
            // mnufileundo
            // 
            this.mnufileundo.Name = "mnufileundo";
            this.mnufileundo.Size = new System.Drawing.Size(94, 22);
            this.mnufileundo.Text = "撤消";
            this.mnufileundo.Click += new System.EventHandler(this.mnufileundo_Click);
            // 
            // mnufileredo
            // 
            this.mnufileredo.Name = "mnufileredo";
            this.mnufileredo.Size = new System.Drawing.Size(94, 22);
            this.mnufileredo.Text = "恢复";
            this.mnufileredo.Click += new System.EventHandler(this.mnufileredo_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(91, 6);
            // 
            // mnufileCut
            // 
            this.mnufileCut.Name = "mnufileCut";
            this.mnufileCut.Size = new System.Drawing.Size(94, 22);
            this.mnufileCut.Text = "剪切";
            this.mnufileCut.Click += new System.EventHandler(this.mnufileCut_Click);
            // 
            // mnufileCopy
            // 
            this.mnufileCopy.Name = "mnufileCopy";
            this.mnufileCopy.Size = new System.Drawing.Size(94, 22);
            this.mnufileCopy.Text = "复制";
            this.mnufileCopy.Click += new System.EventHandler(this.mnufileCopy_Click);
            // 
            // mnufilepaste
            // 
            this.mnufilepaste.Name = "mnufilepaste";
            this.mnufilepaste.Size = new System.Drawing.Size(94, 22);
            this.mnufilepaste.Text = "粘贴";
            this.mnufilepaste.Click += new System.EventHandler(this.mnufilepaste_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(91, 6);
            // 
            // mnufileSelectAll
            // 
            this.mnufileSelectAll.Name = "mnufileSelectAll";
            this.mnufileSelectAll.Size = new System.Drawing.Size(94, 22);
            this.mnufileSelectAll.Text = "全选";
            this.mnufileSelectAll.Click += new System.EventHandler(this.mnufileSelectAll_Click);
            // 
            // mnufiletxtDel
            // 
            this.mnufiletxtDel.Name = "mnufiletxtDel";
            this.mnufiletxtDel.Size = new System.Drawing.Size(94, 22);
            this.mnufiletxtDel.Text = "删除";
            this.mnufiletxtDel.Click += new System.EventHandler(this.mnufiletxtDel_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(91, 6);
            // 
            // mnufiletextSearch
            // 
            this.mnufiletextSearch.Name = "mnufiletextSearch";
            this.mnufiletextSearch.Size = new System.Drawing.Size(94, 22);
            this.mnufiletextSearch.Text = "搜索";
            this.mnufiletextSearch.Click += new System.EventHandler(this.mnufiletextSearch_Click);
            // 
            // mnuFind
            // 
            this.mnuFind.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFindbyType,
            this.mnuFindbyName,
            this.mnuFindbyPorperty,
            this.mnuFindbyText});
            this.mnuFind.Name = "mnuFind";
            this.mnuFind.Size = new System.Drawing.Size(112, 22);
            this.mnuFind.Text = "查找";
            // 
            // mnuFindbyType
            // 
            this.mnuFindbyType.Name = "mnuFindbyType";
            this.mnuFindbyType.Size = new System.Drawing.Size(142, 22);
            this.mnuFindbyType.Text = "文档类型查找";
            this.mnuFindbyType.Click += new System.EventHandler(this.mnuFindbyType_Click);
            // 
            // mnuFindbyName
            // 
            this.mnuFindbyName.Name = "mnuFindbyName";
            this.mnuFindbyName.Size = new System.Drawing.Size(142, 22);
            this.mnuFindbyName.Text = "文档名称查找";
            this.mnuFindbyName.Click += new System.EventHandler(this.mnuFindbyName_Click);
            // 
            // mnuFindbyPorperty
            // 
            this.mnuFindbyPorperty.Name = "mnuFindbyPorperty";
            this.mnuFindbyPorperty.Size = new System.Drawing.Size(142, 22);
            this.mnuFindbyPorperty.Text = "文档属性查找";
            this.mnuFindbyPorperty.Click += new System.EventHandler(this.mnuFindbyPorperty_Click);
            // 
            // mnuFindbyText
            // 
            this.mnuFindbyText.Name = "mnuFindbyText";
            this.mnuFindbyText.Size = new System.Drawing.Size(142, 22);
            this.mnuFindbyText.Text = "文档内容检索";
            this.mnuFindbyText.Click += new System.EventHandler(this.mnuFindbyText_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ContextMenuStrip = this.contextMenuStrip2;
            this.label1.Location = new System.Drawing.Point(686, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 19);
            this.label1.TabIndex = 2;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 854F));
            this.tableLayoutPanel1.Controls.Add(this.panelControl, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel6, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 117F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(854, 599);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // panelControl
            // 
            this.panelControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelControl.BackgroundImage")));
            this.panelControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelControl.Controls.Add(this.label2);
            this.panelControl.Controls.Add(this.panel1);
            this.panelControl.Controls.Add(this.picFileFinishing);
            this.panelControl.Controls.Add(this.picFileThin);
            this.panelControl.Controls.Add(this.picFileSearch);
            this.panelControl.Controls.Add(this.picFilePlanning);
            this.panelControl.Controls.Add(this.picFileSave);
            this.panelControl.Controls.Add(this.picFileMove);
            this.panelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl.Location = new System.Drawing.Point(0, 0);
            this.panelControl.Margin = new System.Windows.Forms.Padding(0);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(854, 117);
            this.panelControl.TabIndex = 0;
            this.panelControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FrmMainNew_MouseMove);
            this.panelControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FrmMainNew_MouseDown);
            this.panelControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FrmMainNew_MouseUp);
            // 
            // label2
            // 
            this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
            this.label2.Location = new System.Drawing.Point(10, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(147, 14);
            this.label2.TabIndex = 11;
            this.label2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FrmMainNew_MouseMove);
            this.label2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FrmMainNew_MouseDown);
            this.label2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FrmMainNew_MouseUp);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.picClosed);
            this.panel1.Controls.Add(this.picMaximized);
            this.panel1.Controls.Add(this.picMinimized);
            this.panel1.Controls.Add(this.picMenus);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(688, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(166, 117);
            this.panel1.TabIndex = 10;
            this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FrmMainNew_MouseMove);
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FrmMainNew_MouseDown);
            this.panel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FrmMainNew_MouseUp);
            // 
            // picClosed
            // 
            this.picClosed.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picClosed.BackgroundImage")));
            this.picClosed.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picClosed.Location = new System.Drawing.Point(120, 4);
            this.picClosed.Name = "picClosed";
            this.picClosed.Size = new System.Drawing.Size(40, 22);
            this.picClosed.TabIndex = 0;
            this.picClosed.TabStop = false;
            this.picClosed.MouseLeave += new System.EventHandler(this.picClosed_MouseLeave);
            this.picClosed.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picClosed_MouseClick);
            this.picClosed.MouseEnter += new System.EventHandler(this.picClosed_MouseEnter);
            // 
            // picMaximized
            // 
            this.picMaximized.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picMaximized.BackgroundImage")));
            this.picMaximized.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picMaximized.Location = new System.Drawing.Point(80, 4);
            this.picMaximized.Name = "picMaximized";
            this.picMaximized.Size = new System.Drawing.Size(40, 22);
            this.picMaximized.TabIndex = 0;
            this.picMaximized.TabStop = false;
            this.picMaximized.MouseLeave += new System.EventHandler(this.picMaximized_MouseLeave);
            this.picMaximized.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picMaximized_MouseClick);
            this.picMaximized.MouseEnter += new System.EventHandler(this.picMaximized_MouseEnter);
            // 
            // picMinimized
            // 
            this.picMinimized.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picMinimized.BackgroundImage")));
            this.picMinimized.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picMinimized.Location = new System.Drawing.Point(40, 4);
            this.picMinimized.Name = "picMinimized";
            this.picMinimized.Size = new System.Drawing.Size(40, 22);
            this.picMinimized.TabIndex = 0;
            this.picMinimized.TabStop = false;
            this.picMinimized.MouseLeave += new System.EventHandler(this.picMinimized_MouseLeave);
            this.picMinimized.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picMinimized_MouseClick);
            this.picMinimized.MouseEnter += new System.EventHandler(this.picMinimized_MouseEnter);
            // 
            // picMenus
            // 
            this.picMenus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picMenus.BackgroundImage")));
            this.picMenus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picMenus.Location = new System.Drawing.Point(0, 4);
            this.picMenus.Name = "picMenus";
            this.picMenus.Size = new System.Drawing.Size(40, 22);
            this.picMenus.TabIndex = 0;
            this.picMenus.TabStop = false;
            this.picMenus.MouseLeave += new System.EventHandler(this.picMenus_MouseLeave);
            this.picMenus.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picMenus_MouseClick);
            this.picMenus.MouseEnter += new System.EventHandler(this.picMenus_MouseEnter);
            // 
            // picFileFinishing
            // 
            this.picFileFinishing.BackColor = System.Drawing.Color.Transparent;
            this.picFileFinishing.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picFileFinishing.BackgroundImage")));
            this.picFileFinishing.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picFileFinishing.Location = new System.Drawing.Point(10, 19);
            this.picFileFinishing.Name = "picFileFinishing";
            this.picFileFinishing.Size = new System.Drawing.Size(96, 96);
            this.picFileFinishing.TabIndex = 8;
            this.picFileFinishing.TabStop = false;
            this.picFileFinishing.MouseLeave += new System.EventHandler(this.picFileFinishing_MouseLeave);
            this.picFileFinishing.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picFileFinishing_MouseClick);
            this.picFileFinishing.MouseEnter += new System.EventHandler(this.picFileFinishing_MouseEnter);
            // 
            // picFileThin
            // 
            this.picFileThin.BackColor = System.Drawing.Color.Transparent;
            this.picFileThin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picFileThin.BackgroundImage")));
            this.picFileThin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picFileThin.Location = new System.Drawing.Point(106, 19);
            this.picFileThin.Name = "picFileThin";
            this.picFileThin.Size = new System.Drawing.Size(96, 96);
            this.picFileThin.TabIndex = 9;
            this.picFileThin.TabStop = false;
            this.picFileThin.MouseLeave += new System.EventHandler(this.picFileThin_MouseLeave);
            this.picFileThin.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picFileThin_MouseClick);
            this.picFileThin.MouseEnter += new System.EventHandler(this.picFileThin_MouseEnter);
            // 
            // picFileSearch
            // 
            this.picFileSearch.BackColor = System.Drawing.Color.Transparent;
            this.picFileSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picFileSearch.BackgroundImage")));
            this.picFileSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picFileSearch.Location = new System.Drawing.Point(298, 19);
            this.picFileSearch.Name = "picFileSearch";
            this.picFileSearch.Size = new System.Drawing.Size(96, 96);
            this.picFileSearch.TabIndex = 7;
            this.picFileSearch.TabStop = false;
            this.picFileSearch.MouseLeave += new System.EventHandler(this.picFileSearch_MouseLeave);
            this.picFileSearch.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picFileSearch_MouseClick);
            this.picFileSearch.MouseEnter += new System.EventHandler(this.picFileSearch_MouseEnter);
            // 
            // picFilePlanning
            // 
            this.picFilePlanning.BackColor = System.Drawing.Color.Transparent;
            this.picFilePlanning.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picFilePlanning.BackgroundImage")));
            this.picFilePlanning.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picFilePlanning.Location = new System.Drawing.Point(394, 19);
            this.picFilePlanning.Name = "picFilePlanning";
            this.picFilePlanning.Size = new System.Drawing.Size(96, 96);
            this.picFilePlanning.TabIndex = 5;
            this.picFilePlanning.TabStop = false;
            this.picFilePlanning.MouseLeave += new System.EventHandler(this.picFilePlanning_MouseLeave);
            this.picFilePlanning.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picFilePlanning_MouseClick);
            this.picFilePlanning.MouseEnter += new System.EventHandler(this.picFilePlanning_MouseEnter);
            // 
            // picFileSave
            // 
            this.picFileSave.BackColor = System.Drawing.Color.Transparent;
            this.picFileSave.BackgroundImage = global::SOLRIFEN.MainLogin.Properties.Resources.文档保存;
            this.picFileSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picFileSave.Location = new System.Drawing.Point(202, 19);
            this.picFileSave.Name = "picFileSave";
            this.picFileSave.Size = new System.Drawing.Size(96, 96);
            this.picFileSave.TabIndex = 6;
            this.picFileSave.TabStop = false;
            this.picFileSave.MouseLeave += new System.EventHandler(this.picFileSave_MouseLeave);
            this.picFileSave.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picFileSave_MouseClick);
            this.picFileSave.MouseEnter += new System.EventHandler(this.picFileSave_MouseEnter);
            // 
            // picFileMove
            // 
            this.picFileMove.BackColor = System.Drawing.Color.Transparent;
            this.picFileMove.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picFileMove.BackgroundImage")));
            this.picFileMove.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picFileMove.Location = new System.Drawing.Point(487, 19);
            this.picFileMove.Name = "picFileMove";
            this.picFileMove.Size = new System.Drawing.Size(96, 96);
            this.picFileMove.TabIndex = 6;
            this.picFileMove.TabStop = false;
            this.picFileMove.Visible = false;
            this.picFileMove.MouseLeave += new System.EventHandler(this.picFileMove_MouseLeave);
            this.picFileMove.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picFileMove_MouseClick);
            this.picFileMove.MouseEnter += new System.EventHandler(this.picFileMove_MouseEnter);
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
            this.panel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel3.Controls.Add(this.splitContainer1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 117);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(854, 460);
            this.panel3.TabIndex = 1;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(1, 0, 1, 1);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tcFolder);
            this.splitContainer1.Panel1.Margin = new System.Windows.Forms.Padding(1, 0, 0, 5);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel2);
            this.splitContainer1.Size = new System.Drawing.Size(854, 460);
            this.splitContainer1.SplitterDistance = 224;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 18;
            // 
            // tcFolder
            // 
            this.tcFolder.AllowDrop = true;
            this.tcFolder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tcFolder.BackgroundImage")));
            this.tcFolder.BorderStyle = Crownwood.DotNetMagic.Controls.TreeBorderStyle.FixedSingle;
            this.tcFolder.BoxShownAlways = true;
            this.tcFolder.ContextMenuStrip = this.rmnuFolder;
            this.tcFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcFolder.FocusNode = null;
            this.tcFolder.GroupBackColor = System.Drawing.Color.Transparent;
            this.tcFolder.HotBackColor = System.Drawing.Color.Empty;
            this.tcFolder.HotForeColor = System.Drawing.Color.Empty;
            this.tcFolder.LabelEdit = false;
            this.tcFolder.Location = new System.Drawing.Point(0, 0);
            this.tcFolder.Margin = new System.Windows.Forms.Padding(10);
            this.tcFolder.Name = "tcFolder";
            this.tcFolder.SelectedNode = null;
            this.tcFolder.SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
            this.tcFolder.Size = new System.Drawing.Size(224, 460);
            this.tcFolder.TabIndex = 2;
            this.tcFolder.Text = "文件夹";
            this.tcFolder.DragEnter += new System.Windows.Forms.DragEventHandler(this.tcFolder_DragEnter);
            this.tcFolder.DragOver += new System.Windows.Forms.DragEventHandler(this.tcFolder_DragOver);
            this.tcFolder.Click += new System.EventHandler(this.tcFolder_Click);
            this.tcFolder.NodeDragEnter += new Crownwood.DotNetMagic.Controls.NodeDragDropEventHandler(this.tcFolder_NodeDragEnter);
            this.tcFolder.GroupDragEnter += new Crownwood.DotNetMagic.Controls.NodeDragDropEventHandler(this.tcFolder_GroupDragEnter);
            this.tcFolder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tcFolder_MouseDown);
            this.tcFolder.NodeDrag += new Crownwood.DotNetMagic.Controls.StartDragEventHandler(this.tcFolder_NodeDrag);
            this.tcFolder.NodeDragDrop += new Crownwood.DotNetMagic.Controls.NodeDragDropEventHandler(this.tcFolder_NodeDragDrop);
            this.tcFolder.AfterLabelEdit += new Crownwood.DotNetMagic.Controls.LabelEditEventHandler(this.tcFolder_AfterLabelEdit);
            this.tcFolder.ClientDragEnter += new System.Windows.Forms.DragEventHandler(this.tcFolder_ClientDragEnter);
            // 
            // rmnuFolder
            // 
            this.rmnuFolder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rmfExpandAll,
            this.rmfBack,
            this.toolStripSeparator8,
            this.rmfAdd,
            this.rmfSubAdd,
            this.rmfRename,
            this.rmfMove,
            this.rmfDel,
            this.rmfRemark,
            this.toolStripSeparator9,
            this.rmfSendMail,
            this.toolStripSeparator10,
            this.rmfImport,
            this.rmfAllImport,
            this.toolStripSeparator16,
            this.rmfoldermerger,
            this.rmfOut,
            this.rmfZipOut});
            this.rmnuFolder.Name = "rmnuFolder";
            this.rmnuFolder.Size = new System.Drawing.Size(167, 336);
            this.rmnuFolder.Text = "文件夹快捷菜单";
            // 
            // rmfExpandAll
            // 
            this.rmfExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("rmfExpandAll.Image")));
            this.rmfExpandAll.Name = "rmfExpandAll";
            this.rmfExpandAll.Size = new System.Drawing.Size(166, 22);
            this.rmfExpandAll.Text = "展开文件夹";
            this.rmfExpandAll.Visible = false;
            this.rmfExpandAll.Click += new System.EventHandler(this.rmfExpandAll_Click);
            // 
            // rmfBack
            // 
            this.rmfBack.Image = ((System.Drawing.Image)(resources.GetObject("rmfBack.Image")));
            this.rmfBack.Name = "rmfBack";
            this.rmfBack.Size = new System.Drawing.Size(166, 22);
            this.rmfBack.Text = "收缩文件夹";
            this.rmfBack.Visible = false;
            this.rmfBack.Click += new System.EventHandler(this.rmfBack_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(163, 6);
            this.toolStripSeparator8.Visible = false;
            // 
            // rmfAdd
            // 
            this.rmfAdd.Image = ((System.Drawing.Image)(resources.GetObject("rmfAdd.Image")));
            this.rmfAdd.Name = "rmfAdd";
            this.rmfAdd.Size = new System.Drawing.Size(166, 22);
            this.rmfAdd.Text = "新增文件夹";
            this.rmfAdd.Visible = false;
            this.rmfAdd.Click += new System.EventHandler(this.rmfAdd_Click);
            // 
            // rmfSubAdd
            // 
            this.rmfSubAdd.Image = ((System.Drawing.Image)(resources.GetObject("rmfSubAdd.Image")));
            this.rmfSubAdd.Name = "rmfSubAdd";
            this.rmfSubAdd.Size = new System.Drawing.Size(166, 22);
            this.rmfSubAdd.Text = "新增子文件夹";
            this.rmfSubAdd.Visible = false;
            this.rmfSubAdd.Click += new System.EventHandler(this.rmfSubAdd_Click);
            // 
            // rmfRename
            // 
            this.rmfRename.Image = ((System.Drawing.Image)(resources.GetObject("rmfRename.Image")));
            this.rmfRename.Name = "rmfRename";
            this.rmfRename.Size = new System.Drawing.Size(166, 22);
            this.rmfRename.Text = "重命名文件夹";
            this.rmfRename.Click += new System.EventHandler(this.rmfRename_Click);
            // 
            // rmfMove
            // 
            this.rmfMove.Image = ((System.Drawing.Image)(resources.GetObject("rmfMove.Image")));
            this.rmfMove.Name = "rmfMove";
            this.rmfMove.Size = new System.Drawing.Size(166, 22);
            this.rmfMove.Text = "转移文件夹";
            this.rmfMove.Visible = false;
            // 
            // rmfDel
            // 
            this.rmfDel.Image = ((System.Drawing.Image)(resources.GetObject("rmfDel.Image")));
            this.rmfDel.Name = "rmfDel";
            this.rmfDel.Size = new System.Drawing.Size(166, 22);
            this.rmfDel.Text = "删除文件夹";
            this.rmfDel.Visible = false;
            this.rmfDel.Click += new System.EventHandler(this.rmfDel_Click);
            // 
            // rmfRemark
            // 
            this.rmfRemark.Image = ((System.Drawing.Image)(resources.GetObject("rmfRemark.Image")));
            this.rmfRemark.Name = "rmfRemark";
            this.rmfRemark.Size = new System.Drawing.Size(166, 22);
            this.rmfRemark.Text = "添加文件夹备注";
            this.rmfRemark.Click += new System.EventHandler(this.rmfRemark_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(163, 6);
            this.toolStripSeparator9.Visible = false;
            // 
            // rmfSendMail
            // 
            this.rmfSendMail.Image = ((System.Drawing.Image)(resources.GetObject("rmfSendMail.Image")));
            this.rmfSendMail.Name = "rmfSendMail";
            this.rmfSendMail.Size = new System.Drawing.Size(166, 22);
            this.rmfSendMail.Text = "发送邮件";
            this.rmfSendMail.Visible = false;
            this.rmfSendMail.Click += new System.EventHandler(this.rmfSendMail_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(163, 6);
            this.toolStripSeparator10.Visible = false;
            // 
            // rmfImport
            // 
            this.rmfImport.Image = ((System.Drawing.Image)(resources.GetObject("rmfImport.Image")));
            this.rmfImport.Name = "rmfImport";
            this.rmfImport.Size = new System.Drawing.Size(166, 22);
            this.rmfImport.Text = "文件夹导入";
            this.rmfImport.Visible = false;
            this.rmfImport.Click += new System.EventHandler(this.rmfImport_Click);
            // 
            // rmfAllImport
            // 
            this.rmfAllImport.Image = ((System.Drawing.Image)(resources.GetObject("rmfAllImport.Image")));
            this.rmfAllImport.Name = "rmfAllImport";
            this.rmfAllImport.Size = new System.Drawing.Size(166, 22);
            this.rmfAllImport.Text = "文件夹(文档)导入";
            this.rmfAllImport.Visible = false;
            this.rmfAllImport.Click += new System.EventHandler(this.rmfAllImport_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(163, 6);
            this.toolStripSeparator16.Visible = false;
            // 
            // rmfoldermerger
            // 
            this.rmfoldermerger.Image = ((System.Drawing.Image)(resources.GetObject("rmfoldermerger.Image")));
            this.rmfoldermerger.Name = "rmfoldermerger";
            this.rmfoldermerger.Size = new System.Drawing.Size(166, 22);
            this.rmfoldermerger.Text = "文件夹合并";
            this.rmfoldermerger.Visible = false;
            this.rmfoldermerger.Click += new System.EventHandler(this.rmfoldermerger_Click);
            // 
            // rmfOut
            // 
            this.rmfOut.Image = ((System.Drawing.Image)(resources.GetObject("rmfOut.Image")));
            this.rmfOut.Name = "rmfOut";
            this.rmfOut.Size = new System.Drawing.Size(166, 22);
            this.rmfOut.Text = "文件夹导出";
            this.rmfOut.Click += new System.EventHandler(this.rmfOut_Click);
            // 
            // rmfZipOut
            // 
            this.rmfZipOut.Image = ((System.Drawing.Image)(resources.GetObject("rmfZipOut.Image")));
            this.rmfZipOut.Name = "rmfZipOut";
            this.rmfZipOut.Size = new System.Drawing.Size(166, 22);
            this.rmfZipOut.Text = "文件夹压缩导出";
            this.rmfZipOut.Click += new System.EventHandler(this.rmfZipOut_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.splitContainer2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(628, 460);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 50);
            this.splitContainer2.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.tabGroups);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.officeEmbed1);
            this.splitContainer2.Panel2.Controls.Add(this.pictureBox1);
            this.splitContainer2.Panel2.Controls.Add(this.richTextBox1);
            this.splitContainer2.Panel2Collapsed = true;
            this.splitContainer2.Size = new System.Drawing.Size(628, 410);
            this.splitContainer2.SplitterDistance = 266;
            this.splitContainer2.SplitterWidth = 1;
            this.splitContainer2.TabIndex = 5;
            // 
            // tabGroups
            // 
            this.tabGroups.AllowDrop = true;
            this.tabGroups.AtLeastOneLeaf = true;
            this.tabGroups.AutoSize = true;
            this.tabGroups.CloseMenuText = "关闭(&C)";
            this.tabGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabGroups.Location = new System.Drawing.Point(0, 0);
            this.tabGroups.Margin = new System.Windows.Forms.Padding(0);
            this.tabGroups.MoveNextMenuText = "移到下一页签(&N)";
            this.tabGroups.MovePreviousMenuText = "移到前一页签(&P)";
            this.tabGroups.Name = "tabGroups";
            this.tabGroups.NewHorizontalMenuText = "新竖页签组(&H)";
            this.tabGroups.NewVerticalMenuText = "新横页签组(&V)";
            this.tabGroups.ProminentLeaf = null;
            this.tabGroups.ResizeBarColor = System.Drawing.SystemColors.Control;
            this.tabGroups.SaveControls = false;
            this.tabGroups.Size = new System.Drawing.Size(628, 410);
            this.tabGroups.TabIndex = 2;
            this.tabGroups.PageCloseRequest += new Crownwood.DotNetMagic.Controls.TabbedGroups.PageCloseRequestHandler(this.tabGroups_PageCloseRequest_1);
            // 
            // officeEmbed1
            // 
            this.officeEmbed1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.officeEmbed1.Location = new System.Drawing.Point(0, 0);
            this.officeEmbed1.Margin = new System.Windows.Forms.Padding(300);
            this.officeEmbed1.Name = "officeEmbed1";
            this.officeEmbed1.Padding = new System.Windows.Forms.Padding(10);
            this.officeEmbed1.ReadOnly = false;
            this.officeEmbed1.Size = new System.Drawing.Size(150, 46);
            this.officeEmbed1.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(150, 46);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // richTextBox1
            // 
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richTextBox1.Margin = new System.Windows.Forms.Padding(0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(150, 46);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38.92508F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 61.07492F));
            this.tableLayoutPanel3.Controls.Add(this.panel4, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel5, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(628, 50);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.groupBox2);
            this.panel4.Controls.Add(this.groupBox1);
            this.panel4.Controls.Add(this.chkIsLink);
            this.panel4.Controls.Add(this.chkautopreview);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(244, 0);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(384, 50);
            this.panel4.TabIndex = 15;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radio_Word);
            this.groupBox2.Controls.Add(this.radio_Text);
            this.groupBox2.Location = new System.Drawing.Point(213, -4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(154, 30);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Visible = false;
            // 
            // radio_Word
            // 
            this.radio_Word.AutoSize = true;
            this.radio_Word.Location = new System.Drawing.Point(80, 10);
            this.radio_Word.Name = "radio_Word";
            this.radio_Word.Size = new System.Drawing.Size(71, 16);
            this.radio_Word.TabIndex = 15;
            this.radio_Word.Text = "原样显示";
            this.radio_Word.UseVisualStyleBackColor = true;
            this.radio_Word.CheckedChanged += new System.EventHandler(this.radio_Word_CheckedChanged);
            // 
            // radio_Text
            // 
            this.radio_Text.AutoSize = true;
            this.radio_Text.Location = new System.Drawing.Point(6, 10);
            this.radio_Text.Name = "radio_Text";
            this.radio_Text.Size = new System.Drawing.Size(71, 16);
            this.radio_Text.TabIndex = 14;
            this.radio_Text.Text = "文本显示";
            this.radio_Text.UseVisualStyleBackColor = true;
            this.radio_Text.CheckedChanged += new System.EventHandler(this.radio_Text_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radio_vertical);
            this.groupBox1.Controls.Add(this.radio_Horiz);
            this.groupBox1.Location = new System.Drawing.Point(90, -4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(117, 30);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Visible = false;
            // 
            // radio_vertical
            // 
            this.radio_vertical.AutoSize = true;
            this.radio_vertical.Location = new System.Drawing.Point(64, 10);
            this.radio_vertical.Name = "radio_vertical";
            this.radio_vertical.Size = new System.Drawing.Size(47, 16);
            this.radio_vertical.TabIndex = 15;
            this.radio_vertical.Text = "垂直";
            this.radio_vertical.UseVisualStyleBackColor = true;
            this.radio_vertical.CheckedChanged += new System.EventHandler(this.radio_vertical_CheckedChanged);
            // 
            // radio_Horiz
            // 
            this.radio_Horiz.AutoSize = true;
            this.radio_Horiz.Location = new System.Drawing.Point(13, 10);
            this.radio_Horiz.Name = "radio_Horiz";
            this.radio_Horiz.Size = new System.Drawing.Size(47, 16);
            this.radio_Horiz.TabIndex = 14;
            this.radio_Horiz.Text = "水平";
            this.radio_Horiz.UseVisualStyleBackColor = true;
            this.radio_Horiz.CheckedChanged += new System.EventHandler(this.radio_Horiz_CheckedChanged);
            // 
            // chkIsLink
            // 
            this.chkIsLink.AutoSize = true;
            this.chkIsLink.Location = new System.Drawing.Point(12, 29);
            this.chkIsLink.Name = "chkIsLink";
            this.chkIsLink.Size = new System.Drawing.Size(96, 16);
            this.chkIsLink.TabIndex = 13;
            this.chkIsLink.Text = "显示文件关联";
            this.chkIsLink.UseVisualStyleBackColor = true;
            this.chkIsLink.Visible = false;
            this.chkIsLink.CheckedChanged += new System.EventHandler(this.chkIsLink_CheckedChanged);
            // 
            // chkautopreview
            // 
            this.chkautopreview.AutoSize = true;
            this.chkautopreview.Location = new System.Drawing.Point(12, 8);
            this.chkautopreview.Name = "chkautopreview";
            this.chkautopreview.Size = new System.Drawing.Size(72, 16);
            this.chkautopreview.TabIndex = 9;
            this.chkautopreview.Text = "自动预览";
            this.chkautopreview.UseVisualStyleBackColor = true;
            this.chkautopreview.CheckedChanged += new System.EventHandler(this.chkautopreview_CheckedChanged);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.txtCZ);
            this.panel5.Controls.Add(this.label7);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Margin = new System.Windows.Forms.Padding(0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(244, 50);
            this.panel5.TabIndex = 16;
            this.panel5.Visible = false;
            // 
            // txtCZ
            // 
            this.txtCZ.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtCZ.Location = new System.Drawing.Point(0, 29);
            this.txtCZ.Name = "txtCZ";
            this.txtCZ.ReadOnly = true;
            this.txtCZ.Size = new System.Drawing.Size(244, 21);
            this.txtCZ.TabIndex = 18;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(-2, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 12);
            this.label7.TabIndex = 17;
            this.label7.Text = "参照文档:";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.lblProess);
            this.panel6.Controls.Add(this.statusStrip1);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(0, 577);
            this.panel6.Margin = new System.Windows.Forms.Padding(0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(854, 22);
            this.panel6.TabIndex = 2;
            // 
            // lblProess
            // 
            this.lblProess.Image = ((System.Drawing.Image)(resources.GetObject("lblProess.Image")));
            this.lblProess.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblProess.Location = new System.Drawing.Point(625, 1);
            this.lblProess.Name = "lblProess";
            this.lblProess.Size = new System.Drawing.Size(216, 19);
            this.lblProess.TabIndex = 29;
            this.lblProess.Visible = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statusStrip1.BackgroundImage")));
            this.statusStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslState,
            this.file_count,
            this.tsslAlikeNum,
            this.tsslLikeNum,
            this.tsslNotLikeNum,
            this.tsslDropStatus,
            this.toolStripProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.statusStrip1.Size = new System.Drawing.Size(854, 22);
            this.statusStrip1.TabIndex = 30;
            this.statusStrip1.Text = "状态栏";
            // 
            // tsslState
            // 
            this.tsslState.AutoSize = false;
            this.tsslState.Margin = new System.Windows.Forms.Padding(8, 1, 1, 1);
            this.tsslState.Name = "tsslState";
            this.tsslState.Size = new System.Drawing.Size(405, 20);
            this.tsslState.Text = "状态";
            this.tsslState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // file_count
            // 
            this.file_count.Name = "file_count";
            this.file_count.Size = new System.Drawing.Size(0, 17);
            // 
            // tsslAlikeNum
            // 
            this.tsslAlikeNum.Name = "tsslAlikeNum";
            this.tsslAlikeNum.Size = new System.Drawing.Size(0, 17);
            // 
            // tsslLikeNum
            // 
            this.tsslLikeNum.Name = "tsslLikeNum";
            this.tsslLikeNum.Size = new System.Drawing.Size(0, 17);
            // 
            // tsslNotLikeNum
            // 
            this.tsslNotLikeNum.Name = "tsslNotLikeNum";
            this.tsslNotLikeNum.Size = new System.Drawing.Size(0, 17);
            // 
            // tsslDropStatus
            // 
            this.tsslDropStatus.Name = "tsslDropStatus";
            this.tsslDropStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(180, 16);
            this.toolStripProgressBar1.Visible = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMainShow,
            this.mnuSimplifyShow,
            this.toolStripSeparator18,
            this.mnuSetting2,
            this.toolStripSeparator17,
            this.mnuExit2});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(179, 104);
            // 
            // mnuMainShow
            // 
            this.mnuMainShow.Image = ((System.Drawing.Image)(resources.GetObject("mnuMainShow.Image")));
            this.mnuMainShow.Name = "mnuMainShow";
            this.mnuMainShow.Size = new System.Drawing.Size(178, 22);
            this.mnuMainShow.Text = "精度档案馆[完整版]";
            // 
            // mnuSimplifyShow
            // 
            this.mnuSimplifyShow.Image = ((System.Drawing.Image)(resources.GetObject("mnuSimplifyShow.Image")));
            this.mnuSimplifyShow.Name = "mnuSimplifyShow";
            this.mnuSimplifyShow.Size = new System.Drawing.Size(178, 22);
            this.mnuSimplifyShow.Text = "精度档案馆[简洁版]";
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(175, 6);
            // 
            // mnuSetting2
            // 
            this.mnuSetting2.Image = ((System.Drawing.Image)(resources.GetObject("mnuSetting2.Image")));
            this.mnuSetting2.Name = "mnuSetting2";
            this.mnuSetting2.Size = new System.Drawing.Size(178, 22);
            this.mnuSetting2.Text = "系统设置";
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(175, 6);
            // 
            // mnuExit2
            // 
            this.mnuExit2.Image = ((System.Drawing.Image)(resources.GetObject("mnuExit2.Image")));
            this.mnuExit2.Name = "mnuExit2";
            this.mnuExit2.Size = new System.Drawing.Size(178, 22);
            this.mnuExit2.Text = "退出";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "doc");
            this.imageList1.Images.SetKeyName(1, "xls");
            this.imageList1.Images.SetKeyName(2, "pdf");
            this.imageList1.Images.SetKeyName(3, "docx");
            this.imageList1.Images.SetKeyName(4, "xlsx");
            this.imageList1.Images.SetKeyName(5, "ppt");
            this.imageList1.Images.SetKeyName(6, "eml");
            this.imageList1.Images.SetKeyName(7, "pptx");
            this.imageList1.Images.SetKeyName(8, "dotx");
            this.imageList1.Images.SetKeyName(9, "mdf");
            this.imageList1.Images.SetKeyName(10, "jpg");
            this.imageList1.Images.SetKeyName(11, "txt");
            this.imageList1.Images.SetKeyName(12, "rar");
            // 
            // rmnuFile
            // 
            this.rmnuFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rmfileCZ,
            this.rmfileInfo,
            this.rmfileRename,
            this.rmfileEdit,
            this.rmfilePreview,
            this.rmfileopen,
            this.toolStripSeparator11,
            this.rmfileFL,
            this.rmfileVer,
            this.rmfileCompare,
            this.toolStripSeparator12,
            this.rmfileLock,
            this.rmfileUnLock,
            this.toolStripSeparator13,
            this.rmfileDel,
            this.rmfileRestore,
            this.rmfileRealDel,
            this.toolStripSeparator14,
            this.rmfileSetTemp,
            this.rmfileDelTemp,
            this.rmfileshowTemp,
            this.toolStripSeparator19,
            this.rmfileSendMail,
            this.rmfileOut,
            this.toolStripSeparator15,
            this.rmfileremark});
            this.rmnuFile.Name = "rmnuFile";
            this.rmnuFile.Size = new System.Drawing.Size(143, 480);
            this.rmnuFile.Text = "文档快捷菜单";
            // 
            // rmfileCZ
            // 
            this.rmfileCZ.Image = ((System.Drawing.Image)(resources.GetObject("rmfileCZ.Image")));
            this.rmfileCZ.Name = "rmfileCZ";
            this.rmfileCZ.Size = new System.Drawing.Size(142, 22);
            this.rmfileCZ.Text = "作为参照文档";
            this.rmfileCZ.Visible = false;
            this.rmfileCZ.Click += new System.EventHandler(this.rmfileCZ_Click);
            // 
            // rmfileInfo
            // 
            this.rmfileInfo.Image = ((System.Drawing.Image)(resources.GetObject("rmfileInfo.Image")));
            this.rmfileInfo.Name = "rmfileInfo";
            this.rmfileInfo.Size = new System.Drawing.Size(142, 22);
            this.rmfileInfo.Text = "文档详细信息";
            this.rmfileInfo.Click += new System.EventHandler(this.rmfileInfo_Click);
            // 
            // rmfileRename
            // 
            this.rmfileRename.Image = ((System.Drawing.Image)(resources.GetObject("rmfileRename.Image")));
            this.rmfileRename.Name = "rmfileRename";
            this.rmfileRename.Size = new System.Drawing.Size(142, 22);
            this.rmfileRename.Text = "文档重命名";
            this.rmfileRename.Click += new System.EventHandler(this.rmfileRename_Click);
            // 
            // rmfileEdit
            // 
            this.rmfileEdit.Image = ((System.Drawing.Image)(resources.GetObject("rmfileEdit.Image")));
            this.rmfileEdit.Name = "rmfileEdit";
            this.rmfileEdit.Size = new System.Drawing.Size(142, 22);
            this.rmfileEdit.Text = "修改文档";
            this.rmfileEdit.Visible = false;
            this.rmfileEdit.Click += new System.EventHandler(this.rmfileEdit_Click);
            // 
            // rmfilePreview
            // 
            this.rmfilePreview.Image = ((System.Drawing.Image)(resources.GetObject("rmfilePreview.Image")));
            this.rmfilePreview.Name = "rmfilePreview";
            this.rmfilePreview.Size = new System.Drawing.Size(142, 22);
            this.rmfilePreview.Text = "预览文档";
            this.rmfilePreview.Click += new System.EventHandler(this.rmfilePreview_Click);
            // 
            // rmfileopen
            // 
            this.rmfileopen.Image = ((System.Drawing.Image)(resources.GetObject("rmfileopen.Image")));
            this.rmfileopen.Name = "rmfileopen";
            this.rmfileopen.Size = new System.Drawing.Size(142, 22);
            this.rmfileopen.Text = "独立打开";
            this.rmfileopen.Click += new System.EventHandler(this.rmfileopen_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(139, 6);
            this.toolStripSeparator11.Visible = false;
            // 
            // rmfileFL
            // 
            this.rmfileFL.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmnuFileClassEdit,
            this.mnufileclass});
            this.rmfileFL.Image = ((System.Drawing.Image)(resources.GetObject("rmfileFL.Image")));
            this.rmfileFL.Name = "rmfileFL";
            this.rmfileFL.Size = new System.Drawing.Size(142, 22);
            this.rmfileFL.Text = "文档分类";
            this.rmfileFL.Visible = false;
            // 
            // tmnuFileClassEdit
            // 
            this.tmnuFileClassEdit.Name = "tmnuFileClassEdit";
            this.tmnuFileClassEdit.Size = new System.Drawing.Size(118, 22);
            this.tmnuFileClassEdit.Text = "分类维护";
            this.tmnuFileClassEdit.Click += new System.EventHandler(this.tmnuFileClassEdit_Click);
            // 
            // mnufileclass
            // 
            this.mnufileclass.Name = "mnufileclass";
            this.mnufileclass.Size = new System.Drawing.Size(118, 22);
            this.mnufileclass.Text = "文档分类";
            this.mnufileclass.Click += new System.EventHandler(this.mnufileclass_Click);
            // 
            // rmfileVer
            // 
            this.rmfileVer.Image = ((System.Drawing.Image)(resources.GetObject("rmfileVer.Image")));
            this.rmfileVer.Name = "rmfileVer";
            this.rmfileVer.Size = new System.Drawing.Size(142, 22);
            this.rmfileVer.Text = "文档版本";
            this.rmfileVer.Visible = false;
            this.rmfileVer.Click += new System.EventHandler(this.rmfileVer_Click);
            // 
            // rmfileCompare
            // 
            this.rmfileCompare.Image = ((System.Drawing.Image)(resources.GetObject("rmfileCompare.Image")));
            this.rmfileCompare.Name = "rmfileCompare";
            this.rmfileCompare.Size = new System.Drawing.Size(142, 22);
            this.rmfileCompare.Text = "文档比较";
            this.rmfileCompare.Visible = false;
            this.rmfileCompare.Click += new System.EventHandler(this.rmfileCompare_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(139, 6);
            // 
            // rmfileLock
            // 
            this.rmfileLock.Image = ((System.Drawing.Image)(resources.GetObject("rmfileLock.Image")));
            this.rmfileLock.Name = "rmfileLock";
            this.rmfileLock.Size = new System.Drawing.Size(142, 22);
            this.rmfileLock.Text = "锁定文档";
            this.rmfileLock.Click += new System.EventHandler(this.rmfileLock_Click);
            // 
            // rmfileUnLock
            // 
            this.rmfileUnLock.Image = ((System.Drawing.Image)(resources.GetObject("rmfileUnLock.Image")));
            this.rmfileUnLock.Name = "rmfileUnLock";
            this.rmfileUnLock.Size = new System.Drawing.Size(142, 22);
            this.rmfileUnLock.Text = "解锁文档";
            this.rmfileUnLock.Click += new System.EventHandler(this.rmfileUnLock_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(139, 6);
            // 
            // rmfileDel
            // 
            this.rmfileDel.Image = ((System.Drawing.Image)(resources.GetObject("rmfileDel.Image")));
            this.rmfileDel.Name = "rmfileDel";
            this.rmfileDel.Size = new System.Drawing.Size(142, 22);
            this.rmfileDel.Text = "删除文档";
            this.rmfileDel.Click += new System.EventHandler(this.rmfileDel_Click);
            // 
            // rmfileRestore
            // 
            this.rmfileRestore.Image = ((System.Drawing.Image)(resources.GetObject("rmfileRestore.Image")));
            this.rmfileRestore.Name = "rmfileRestore";
            this.rmfileRestore.Size = new System.Drawing.Size(142, 22);
            this.rmfileRestore.Text = "还原文档";
            this.rmfileRestore.Click += new System.EventHandler(this.rmfileRestore_Click);
            // 
            // rmfileRealDel
            // 
            this.rmfileRealDel.Image = ((System.Drawing.Image)(resources.GetObject("rmfileRealDel.Image")));
            this.rmfileRealDel.Name = "rmfileRealDel";
            this.rmfileRealDel.Size = new System.Drawing.Size(142, 22);
            this.rmfileRealDel.Text = "彻底删除";
            this.rmfileRealDel.Click += new System.EventHandler(this.rmfileRealDel_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(139, 6);
            // 
            // rmfileSetTemp
            // 
            this.rmfileSetTemp.Image = ((System.Drawing.Image)(resources.GetObject("rmfileSetTemp.Image")));
            this.rmfileSetTemp.Name = "rmfileSetTemp";
            this.rmfileSetTemp.Size = new System.Drawing.Size(142, 22);
            this.rmfileSetTemp.Text = "临时属性";
            this.rmfileSetTemp.Click += new System.EventHandler(this.rmfileSetTemp_Click);
            // 
            // rmfileDelTemp
            // 
            this.rmfileDelTemp.Image = ((System.Drawing.Image)(resources.GetObject("rmfileDelTemp.Image")));
            this.rmfileDelTemp.Name = "rmfileDelTemp";
            this.rmfileDelTemp.Size = new System.Drawing.Size(142, 22);
            this.rmfileDelTemp.Text = "删除临时属性";
            this.rmfileDelTemp.Click += new System.EventHandler(this.rmfileDelTemp_Click);
            // 
            // rmfileshowTemp
            // 
            this.rmfileshowTemp.Image = ((System.Drawing.Image)(resources.GetObject("rmfileshowTemp.Image")));
            this.rmfileshowTemp.Name = "rmfileshowTemp";
            this.rmfileshowTemp.Size = new System.Drawing.Size(142, 22);
            this.rmfileshowTemp.Text = "刷新临时文档";
            this.rmfileshowTemp.Click += new System.EventHandler(this.rmfileshowTemp_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(139, 6);
            // 
            // rmfileSendMail
            // 
            this.rmfileSendMail.Image = ((System.Drawing.Image)(resources.GetObject("rmfileSendMail.Image")));
            this.rmfileSendMail.Name = "rmfileSendMail";
            this.rmfileSendMail.Size = new System.Drawing.Size(142, 22);
            this.rmfileSendMail.Text = "发送邮件";
            this.rmfileSendMail.Visible = false;
            this.rmfileSendMail.Click += new System.EventHandler(this.rmfileSendMail_Click);
            // 
            // rmfileOut
            // 
            this.rmfileOut.Image = ((System.Drawing.Image)(resources.GetObject("rmfileOut.Image")));
            this.rmfileOut.Name = "rmfileOut";
            this.rmfileOut.Size = new System.Drawing.Size(142, 22);
            this.rmfileOut.Text = "文档导出";
            this.rmfileOut.Click += new System.EventHandler(this.rmfileOut_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(139, 6);
            // 
            // rmfileremark
            // 
            this.rmfileremark.Image = ((System.Drawing.Image)(resources.GetObject("rmfileremark.Image")));
            this.rmfileremark.Name = "rmfileremark";
            this.rmfileremark.Size = new System.Drawing.Size(142, 22);
            this.rmfileremark.Text = "添加备注";
            this.rmfileremark.Click += new System.EventHandler(this.rmfileremark_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "精度档案馆";
            // 
            // rmnuplan
            // 
            this.rmnuplan.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rmnuplannew,
            this.rmnuplanfinish,
            this.rmnuplanlink,
            this.刷新计划ToolStripMenuItem});
            this.rmnuplan.Name = "rmnuplan";
            this.rmnuplan.Size = new System.Drawing.Size(119, 92);
            // 
            // rmnuplannew
            // 
            this.rmnuplannew.Image = ((System.Drawing.Image)(resources.GetObject("rmnuplannew.Image")));
            this.rmnuplannew.Name = "rmnuplannew";
            this.rmnuplannew.Size = new System.Drawing.Size(118, 22);
            this.rmnuplannew.Text = "计划维护";
            this.rmnuplannew.Click += new System.EventHandler(this.rmnuplannew_Click);
            // 
            // rmnuplanfinish
            // 
            this.rmnuplanfinish.Image = ((System.Drawing.Image)(resources.GetObject("rmnuplanfinish.Image")));
            this.rmnuplanfinish.Name = "rmnuplanfinish";
            this.rmnuplanfinish.Size = new System.Drawing.Size(118, 22);
            this.rmnuplanfinish.Text = "执行完成";
            this.rmnuplanfinish.Click += new System.EventHandler(this.rmnuplanfinish_Click);
            // 
            // rmnuplanlink
            // 
            this.rmnuplanlink.Image = ((System.Drawing.Image)(resources.GetObject("rmnuplanlink.Image")));
            this.rmnuplanlink.Name = "rmnuplanlink";
            this.rmnuplanlink.Size = new System.Drawing.Size(118, 22);
            this.rmnuplanlink.Text = "关联文档";
            // 
            // 刷新计划ToolStripMenuItem
            // 
            this.刷新计划ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("刷新计划ToolStripMenuItem.Image")));
            this.刷新计划ToolStripMenuItem.Name = "刷新计划ToolStripMenuItem";
            this.刷新计划ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.刷新计划ToolStripMenuItem.Text = "刷新计划";
            this.刷新计划ToolStripMenuItem.Click += new System.EventHandler(this.刷新计划ToolStripMenuItem_Click);
            // 
            // rmnuTranFile
            // 
            this.rmnuTranFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6,
            this.toolStripMenuItem11,
            this.toolStripSeparator22,
            this.toolStripMenuItem14,
            this.toolStripMenuItem7,
            this.toolStripSeparator23,
            this.toolStripMenuItem17,
            this.toolStripSeparator24});
            this.rmnuTranFile.Name = "rmnuFile";
            this.rmnuTranFile.Size = new System.Drawing.Size(143, 220);
            this.rmnuTranFile.Text = "文档快捷菜单";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem1.Image")));
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(142, 22);
            this.toolStripMenuItem1.Text = "作为参照文档";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem2.Image")));
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(142, 22);
            this.toolStripMenuItem2.Text = "文档详细信息";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem4.Image")));
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(142, 22);
            this.toolStripMenuItem4.Text = "修改文档";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem5.Image")));
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(142, 22);
            this.toolStripMenuItem5.Text = "预览文档";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem6.Image")));
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(142, 22);
            this.toolStripMenuItem6.Text = "独立打开";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem11.Image")));
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(142, 22);
            this.toolStripMenuItem11.Text = "文档比较";
            this.toolStripMenuItem11.Click += new System.EventHandler(this.toolStripMenuItem11_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new System.Drawing.Size(139, 6);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem14.Image")));
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new System.Drawing.Size(142, 22);
            this.toolStripMenuItem14.Text = "删除文档";
            this.toolStripMenuItem14.Click += new System.EventHandler(this.toolStripMenuItem14_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(142, 22);
            this.toolStripMenuItem7.Text = "全部删除";
            this.toolStripMenuItem7.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            this.toolStripSeparator23.Size = new System.Drawing.Size(139, 6);
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem17.Image")));
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            this.toolStripMenuItem17.Size = new System.Drawing.Size(142, 22);
            this.toolStripMenuItem17.Text = "发送邮件";
            this.toolStripMenuItem17.Visible = false;
            this.toolStripMenuItem17.Click += new System.EventHandler(this.toolStripMenuItem17_Click);
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            this.toolStripSeparator24.Size = new System.Drawing.Size(139, 6);
            // 
            // timer2
            // 
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAnalysisAllFiles,
            this.mnuAnalysisLikeFiles,
            this.mnuAnalysisSimilarFiles,
            this.mnuAnalysisUnLikeFiles});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Size = new System.Drawing.Size(143, 92);
            // 
            // mnuAnalysisAllFiles
            // 
            this.mnuAnalysisAllFiles.Name = "mnuAnalysisAllFiles";
            this.mnuAnalysisAllFiles.Size = new System.Drawing.Size(142, 22);
            this.mnuAnalysisAllFiles.Text = "分析全部文档";
            this.mnuAnalysisAllFiles.Click += new System.EventHandler(this.mnuAnalysisAllFiles_Click);
            // 
            // mnuAnalysisLikeFiles
            // 
            this.mnuAnalysisLikeFiles.Name = "mnuAnalysisLikeFiles";
            this.mnuAnalysisLikeFiles.Size = new System.Drawing.Size(142, 22);
            this.mnuAnalysisLikeFiles.Text = "分析相同文档";
            this.mnuAnalysisLikeFiles.Click += new System.EventHandler(this.mnuAnalysisLikeFiles_Click);
            // 
            // mnuAnalysisSimilarFiles
            // 
            this.mnuAnalysisSimilarFiles.Name = "mnuAnalysisSimilarFiles";
            this.mnuAnalysisSimilarFiles.Size = new System.Drawing.Size(142, 22);
            this.mnuAnalysisSimilarFiles.Text = "分析相似文档";
            this.mnuAnalysisSimilarFiles.Click += new System.EventHandler(this.mnuAnalysisSimilarFiles_Click);
            // 
            // mnuAnalysisUnLikeFiles
            // 
            this.mnuAnalysisUnLikeFiles.Name = "mnuAnalysisUnLikeFiles";
            this.mnuAnalysisUnLikeFiles.Size = new System.Drawing.Size(142, 22);
            this.mnuAnalysisUnLikeFiles.Text = "分析不同文档";
            this.mnuAnalysisUnLikeFiles.Click += new System.EventHandler(this.mnuAnalysisUnLikeFiles_Click);
            // 
            // skinEngine1
            // 
            this.skinEngine1.SerialNumber = "";
            this.skinEngine1.SkinFile = null;
            // 
            // FrmMainNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(854, 599);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMainNew";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "精度文管大师 beta1.0";
            this.Load += new System.EventHandler(this.FrmMainNew_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FrmMainNew_MouseUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FrmMainNew_MouseDown);
            this.Resize += new System.EventHandler(this.FrmMainNew_Resize);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FrmMainNew_MouseMove);
            this.contextMenuStrip2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelControl.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picClosed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMaximized)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMinimized)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMenus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFileFinishing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFileThin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFileSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFilePlanning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFileSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFileMove)).EndInit();
            this.panel3.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.rmnuFolder.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.rmnuFile.ResumeLayout(false);
            this.rmnuplan.ResumeLayout(false);
            this.rmnuTranFile.ResumeLayout(false);
            this.contextMenuStrip3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
