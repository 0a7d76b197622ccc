using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SOLRIFEN.Common.Resources;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Word = Microsoft.Office.Interop.Word;
using SOLRIFEN.Entity;
using Crownwood.DotNetMagic.Controls;
using SOLRIFEN.Log;
using SOLRIFEN.Common.PlugInInterface;
namespace SOLRIFEN.MainLogin
{
    public partial class frm_Main : Form
    {
        /// <summary>
        /// Builds every control. The preview pane starts collapsed, and KeyPreview makes the form
        /// receive keys before the focused control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Main));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuMainShow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSimplifyShow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSetting2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuSys = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMenuConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMenuOptionConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMenuChangePWD = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMenuReLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.文件FToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnufileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnufileImport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.mnufileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnufileClose = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.mnufileInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.编辑ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnufileundo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnufileredo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.mnufileCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnufileCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnufilepaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.mnufileSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnufiletxtDel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mnufiletextSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.查找ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFindbyType = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFindbyName = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFindbyPorperty = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFindbyText = new System.Windows.Forms.ToolStripMenuItem();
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
            this.rmnuFile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.rmfileCZ = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfileInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfileRename = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfileEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfilePreview = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfileopen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.rmfileFL = new System.Windows.Forms.ToolStripMenuItem();
            this.tmnuFileClassEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnufileclass = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfileVer = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfileCompare = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.rmfileLock = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfileUnLock = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.rmfileDel = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfileRestore = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfileRealDel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.rmfileSetTemp = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfileDelTemp = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfileshowTemp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.rmfileSendMail = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfileOut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.rmfileremark = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslState = new System.Windows.Forms.ToolStripStatusLabel();
            this.file_count = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslAlikeNum = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslLikeNum = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslNotLikeNum = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslDropStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.rmnuFolder = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.rmfExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfBack = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.rmfAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfSubAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfRename = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfMove = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfDel = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfRemark = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.rmfSendMail = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.rmfImport = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfAllImport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.rmfoldermerger = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfOut = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfZipOut = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btwImport = new System.Windows.Forms.ToolStripButton();
            this.btwLock = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripSeparator();
            this.btwarrange = new System.Windows.Forms.ToolStripDropDownButton();
            this.整理全部ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.整理相同ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.整理不同ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btDeleteLikeFile = new System.Windows.Forms.ToolStripButton();
            this.btwCompare = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripSeparator();
            this.btwBackup = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip_FileMove = new System.Windows.Forms.ToolStripButton();
            this.btwExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tcFolder = new Crownwood.DotNetMagic.Controls.TreeControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tabGroups = new Crownwood.DotNetMagic.Controls.TabbedGroups();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radio_Word = new System.Windows.Forms.RadioButton();
            this.radio_Text = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radio_vertical = new System.Windows.Forms.RadioButton();
            this.radio_Horiz = new System.Windows.Forms.RadioButton();
            this.chkIsLink = new System.Windows.Forms.CheckBox();
            this.chkautopreview = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtCZ = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.skinEngine1 = new Sunisoft.IrisSkin.SkinEngine(((System.ComponentModel.Component)(this)));
            this.lblProess = new System.Windows.Forms.Label();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.officeEmbed1 = new OfficeEmbed();
            this.contextMenuStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.rmnuplan.SuspendLayout();
            this.rmnuTranFile.SuspendLayout();
            this.rmnuFile.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.rmnuFolder.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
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
            this.contextMenuStrip1.Size = new System.Drawing.Size(161, 104);
            // 
            // mnuMainShow
            // 
            this.mnuMainShow.Image = ((System.Drawing.Image)(resources.GetObject("mnuMainShow.Image")));
            this.mnuMainShow.Name = "mnuMainShow";
            this.mnuMainShow.Size = new System.Drawing.Size(160, 22);
            this.mnuMainShow.Text = "文档管理_完整版";
            this.mnuMainShow.Click += new System.EventHandler(this.mnuMainShow_Click);
            // 
            // mnuSimplifyShow
            // 
            this.mnuSimplifyShow.Image = ((System.Drawing.Image)(resources.GetObject("mnuSimplifyShow.Image")));
            this.mnuSimplifyShow.Name = "mnuSimplifyShow";
            this.mnuSimplifyShow.Size = new System.Drawing.Size(160, 22);
            this.mnuSimplifyShow.Text = "文档管理_简洁版";
            this.mnuSimplifyShow.Click += new System.EventHandler(this.mnuSimplifyShow_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(157, 6);
            // 
            // mnuSetting2
            // 
            this.mnuSetting2.Image = ((System.Drawing.Image)(resources.GetObject("mnuSetting2.Image")));
            this.mnuSetting2.Name = "mnuSetting2";
            this.mnuSetting2.Size = new System.Drawing.Size(160, 22);
            this.mnuSetting2.Text = "系统设置";
            this.mnuSetting2.Click += new System.EventHandler(this.mnuSetting2_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(157, 6);
            // 
            // mnuExit2
            // 
            this.mnuExit2.Image = ((System.Drawing.Image)(resources.GetObject("mnuExit2.Image")));
            this.mnuExit2.Name = "mnuExit2";
            this.mnuExit2.Size = new System.Drawing.Size(160, 22);
            this.mnuExit2.Text = "退出";
            this.mnuExit2.Click += new System.EventHandler(this.mnuExit2_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSys,
            this.文件FToolStripMenuItem,
            this.编辑ToolStripMenuItem,
            this.查找ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1172, 24);
            this.menuStrip1.TabIndex = 5;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // mnuSys
            // 
            this.mnuSys.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMenuConfig,
            this.mnuMenuOptionConfig,
            this.toolStripSeparator8,
            this.mnuMenuChangePWD,
            this.mnuMenuReLogin,
            this.toolStripSeparator9,
            this.mnuMenuExit});
            this.mnuSys.Name = "mnuSys";
            this.mnuSys.Size = new System.Drawing.Size(59, 20);
            this.mnuSys.Text = "系统(&S)";
            // 
            // mnuMenuConfig
            // 
            this.mnuMenuConfig.Image = ((System.Drawing.Image)(resources.GetObject("mnuMenuConfig.Image")));
            this.mnuMenuConfig.Name = "mnuMenuConfig";
            this.mnuMenuConfig.Size = new System.Drawing.Size(118, 22);
            this.mnuMenuConfig.Text = "菜单配置";
            this.mnuMenuConfig.Click += new System.EventHandler(this.mnuMenuConfig_Click);
            // 
            // mnuMenuOptionConfig
            // 
            this.mnuMenuOptionConfig.Image = ((System.Drawing.Image)(resources.GetObject("mnuMenuOptionConfig.Image")));
            this.mnuMenuOptionConfig.Name = "mnuMenuOptionConfig";
            this.mnuMenuOptionConfig.Size = new System.Drawing.Size(118, 22);
            this.mnuMenuOptionConfig.Text = "系统设置";
            this.mnuMenuOptionConfig.Click += new System.EventHandler(this.mnuMenuOptionConfig_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(115, 6);
            this.toolStripSeparator8.Visible = false;
            // 
            // mnuMenuChangePWD
            // 
            this.mnuMenuChangePWD.Name = "mnuMenuChangePWD";
            this.mnuMenuChangePWD.Size = new System.Drawing.Size(118, 22);
            this.mnuMenuChangePWD.Text = "更改密码";
            this.mnuMenuChangePWD.Visible = false;
            this.mnuMenuChangePWD.Click += new System.EventHandler(this.mnuMenuChangePWD_Click);
            // 
            // mnuMenuReLogin
            // 
            this.mnuMenuReLogin.Name = "mnuMenuReLogin";
            this.mnuMenuReLogin.Size = new System.Drawing.Size(118, 22);
            this.mnuMenuReLogin.Text = "重新登录";
            this.mnuMenuReLogin.Visible = false;
            this.mnuMenuReLogin.Click += new System.EventHandler(this.mnuMenuReLogin_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(115, 6);
            // 
            // mnuMenuExit
            // 
            this.mnuMenuExit.Name = "mnuMenuExit";
            this.mnuMenuExit.Size = new System.Drawing.Size(118, 22);
            this.mnuMenuExit.Text = "退出";
            this.mnuMenuExit.Click += new System.EventHandler(this.mnuMenuExit_Click);
            // 
            // 文件FToolStripMenuItem
            // 
            this.文件FToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnufileNew,
            this.mnufileImport,
            this.toolStripSeparator13,
            this.mnufileSave,
            this.mnufileClose,
            this.toolStripSeparator14,
            this.mnufileInfo});
            this.文件FToolStripMenuItem.Name = "文件FToolStripMenuItem";
            this.文件FToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.文件FToolStripMenuItem.Text = "文件(&F)";
            // 
            // mnufileNew
            // 
            this.mnufileNew.Image = ((System.Drawing.Image)(resources.GetObject("mnufileNew.Image")));
            this.mnufileNew.Name = "mnufileNew";
            this.mnufileNew.Size = new System.Drawing.Size(94, 22);
            this.mnufileNew.Text = "新建";
            this.mnufileNew.Click += new System.EventHandler(this.mnufileNew_Click);
            // 
            // mnufileImport
            // 
            this.mnufileImport.Image = ((System.Drawing.Image)(resources.GetObject("mnufileImport.Image")));
            this.mnufileImport.Name = "mnufileImport";
            this.mnufileImport.Size = new System.Drawing.Size(94, 22);
            this.mnufileImport.Text = "导入";
            this.mnufileImport.Click += new System.EventHandler(this.mnuImport_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(91, 6);
            // 
            // mnufileSave
            // 
            this.mnufileSave.Image = ((System.Drawing.Image)(resources.GetObject("mnufileSave.Image")));
            this.mnufileSave.Name = "mnufileSave";
            this.mnufileSave.Size = new System.Drawing.Size(94, 22);
            this.mnufileSave.Text = "保存";
            this.mnufileSave.Click += new System.EventHandler(this.mnufileSave_Click);
            // 
            // mnufileClose
            // 
            this.mnufileClose.Image = ((System.Drawing.Image)(resources.GetObject("mnufileClose.Image")));
            this.mnufileClose.Name = "mnufileClose";
            this.mnufileClose.Size = new System.Drawing.Size(94, 22);
            this.mnufileClose.Text = "关闭";
            this.mnufileClose.Click += new System.EventHandler(this.mnufileClose_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(91, 6);
            // 
            // mnufileInfo
            // 
            this.mnufileInfo.Image = ((System.Drawing.Image)(resources.GetObject("mnufileInfo.Image")));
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
            this.toolStripSeparator10,
            this.mnufileCut,
            this.mnufileCopy,
            this.mnufilepaste,
            this.toolStripSeparator11,
            this.mnufileSelectAll,
            this.mnufiletxtDel,
            this.toolStripSeparator12,
            this.mnufiletextSearch});
            this.编辑ToolStripMenuItem.Name = "编辑ToolStripMenuItem";
            this.编辑ToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.编辑ToolStripMenuItem.Text = "编辑";
            // 
            // mnufileundo
            // 
            this.mnufileundo.Image = ((System.Drawing.Image)(resources.GetObject("mnufileundo.Image")));
            this.mnufileundo.Name = "mnufileundo";
            this.mnufileundo.Size = new System.Drawing.Size(94, 22);
            this.mnufileundo.Text = "撤销";
            this.mnufileundo.Click += new System.EventHandler(this.mnufileundo_Click);
            // 
            // mnufileredo
            // 
            this.mnufileredo.Image = ((System.Drawing.Image)(resources.GetObject("mnufileredo.Image")));
            this.mnufileredo.Name = "mnufileredo";
            this.mnufileredo.Size = new System.Drawing.Size(94, 22);
            this.mnufileredo.Text = "恢复";
            this.mnufileredo.Click += new System.EventHandler(this.mnufileredo_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(91, 6);
            // 
            // mnufileCut
            // 
            this.mnufileCut.Image = ((System.Drawing.Image)(resources.GetObject("mnufileCut.Image")));
            this.mnufileCut.Name = "mnufileCut";
            this.mnufileCut.Size = new System.Drawing.Size(94, 22);
            this.mnufileCut.Text = "剪切";
            this.mnufileCut.Click += new System.EventHandler(this.mnufileCut_Click);
            // 
            // mnufileCopy
            // 
            this.mnufileCopy.Image = ((System.Drawing.Image)(resources.GetObject("mnufileCopy.Image")));
            this.mnufileCopy.Name = "mnufileCopy";
            this.mnufileCopy.Size = new System.Drawing.Size(94, 22);
            this.mnufileCopy.Text = "复制";
            this.mnufileCopy.Click += new System.EventHandler(this.mnufileCopy_Click);
            // 
            // mnufilepaste
            // 
            this.mnufilepaste.Image = ((System.Drawing.Image)(resources.GetObject("mnufilepaste.Image")));
            this.mnufilepaste.Name = "mnufilepaste";
            this.mnufilepaste.Size = new System.Drawing.Size(94, 22);
            this.mnufilepaste.Text = "粘贴";
            this.mnufilepaste.Click += new System.EventHandler(this.mnufilepaste_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(91, 6);
            // 
            // mnufileSelectAll
            // 
            this.mnufileSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("mnufileSelectAll.Image")));
            this.mnufileSelectAll.Name = "mnufileSelectAll";
            this.mnufileSelectAll.Size = new System.Drawing.Size(94, 22);
            this.mnufileSelectAll.Text = "全选";
            this.mnufileSelectAll.Click += new System.EventHandler(this.mnufileSelectAll_Click);
            // 
            // mnufiletxtDel
            // 
            this.mnufiletxtDel.Image = ((System.Drawing.Image)(resources.GetObject("mnufiletxtDel.Image")));
            this.mnufiletxtDel.Name = "mnufiletxtDel";
            this.mnufiletxtDel.Size = new System.Drawing.Size(94, 22);
            this.mnufiletxtDel.Text = "删除";
            this.mnufiletxtDel.Click += new System.EventHandler(this.mnufiletxtDel_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(91, 6);
            // 
            // mnufiletextSearch
            // 
            this.mnufiletextSearch.Image = ((System.Drawing.Image)(resources.GetObject("mnufiletextSearch.Image")));
            this.mnufiletextSearch.Name = "mnufiletextSearch";
            this.mnufiletextSearch.Size = new System.Drawing.Size(94, 22);
            this.mnufiletextSearch.Text = "搜索";
            this.mnufiletextSearch.Click += new System.EventHandler(this.mnufiletextSearch_Click);
            // 
            // 查找ToolStripMenuItem
            // 
            this.查找ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFindbyType,
            this.mnuFindbyName,
            this.mnuFindbyPorperty,
            this.mnuFindbyText});
            this.查找ToolStripMenuItem.Name = "查找ToolStripMenuItem";
            this.查找ToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.查找ToolStripMenuItem.Text = "查找";
            // 
            // mnuFindbyType
            // 
            this.mnuFindbyType.Image = ((System.Drawing.Image)(resources.GetObject("mnuFindbyType.Image")));
            this.mnuFindbyType.Name = "mnuFindbyType";
            this.mnuFindbyType.Size = new System.Drawing.Size(142, 22);
            this.mnuFindbyType.Text = "类型查找";
            this.mnuFindbyType.Click += new System.EventHandler(this.mnuFindbyType_Click);
            // 
            // mnuFindbyName
            // 
            this.mnuFindbyName.Image = ((System.Drawing.Image)(resources.GetObject("mnuFindbyName.Image")));
            this.mnuFindbyName.Name = "mnuFindbyName";
            this.mnuFindbyName.Size = new System.Drawing.Size(142, 22);
            this.mnuFindbyName.Text = "名称查找";
            this.mnuFindbyName.Click += new System.EventHandler(this.mnuFindbyName_Click);
            // 
            // mnuFindbyPorperty
            // 
            this.mnuFindbyPorperty.Image = ((System.Drawing.Image)(resources.GetObject("mnuFindbyPorperty.Image")));
            this.mnuFindbyPorperty.Name = "mnuFindbyPorperty";
            this.mnuFindbyPorperty.Size = new System.Drawing.Size(142, 22);
            this.mnuFindbyPorperty.Text = "文档属性查找";
            this.mnuFindbyPorperty.Click += new System.EventHandler(this.mnuFindbyPorperty_Click);
            // 
            // mnuFindbyText
            // 
            this.mnuFindbyText.Image = ((System.Drawing.Image)(resources.GetObject("mnuFindbyText.Image")));
            this.mnuFindbyText.Name = "mnuFindbyText";
            this.mnuFindbyText.Size = new System.Drawing.Size(142, 22);
            this.mnuFindbyText.Text = "文档内容检索";
            this.mnuFindbyText.Click += new System.EventHandler(this.mnuFindbyText_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "示例服务器";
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
            this.rmnuplanlink.Text = "关联文件";
            this.rmnuplanlink.Click += new System.EventHandler(this.rmnuplanlink_Click);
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
            this.rmnuTranFile.Text = "文件快捷菜单";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem1.Image")));
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(142, 22);
            this.toolStripMenuItem1.Text = "作为参照文件";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem2.Image")));
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(142, 22);
            this.toolStripMenuItem2.Text = "文件详细信息";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem4.Image")));
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(142, 22);
            this.toolStripMenuItem4.Text = "修改文件";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem5.Image")));
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(142, 22);
            this.toolStripMenuItem5.Text = "预览文件";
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
            this.toolStripMenuItem11.Text = "文件比较";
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
            this.toolStripMenuItem14.Text = "删除文件";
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
            this.toolStripMenuItem17.Click += new System.EventHandler(this.toolStripMenuItem17_Click);
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            this.toolStripSeparator24.Size = new System.Drawing.Size(139, 6);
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
            this.toolStripSeparator2,
            this.rmfileFL,
            this.rmfileVer,
            this.rmfileCompare,
            this.toolStripSeparator3,
            this.rmfileLock,
            this.rmfileUnLock,
            this.toolStripSeparator4,
            this.rmfileDel,
            this.rmfileRestore,
            this.rmfileRealDel,
            this.toolStripSeparator5,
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
            this.rmnuFile.Text = "文件快捷菜单";
            // 
            // rmfileCZ
            // 
            this.rmfileCZ.Image = ((System.Drawing.Image)(resources.GetObject("rmfileCZ.Image")));
            this.rmfileCZ.Name = "rmfileCZ";
            this.rmfileCZ.Size = new System.Drawing.Size(142, 22);
            this.rmfileCZ.Text = "作为参照文件";
            this.rmfileCZ.Click += new System.EventHandler(this.rmfileCZ_Click);
            // 
            // rmfileInfo
            // 
            this.rmfileInfo.Image = ((System.Drawing.Image)(resources.GetObject("rmfileInfo.Image")));
            this.rmfileInfo.Name = "rmfileInfo";
            this.rmfileInfo.Size = new System.Drawing.Size(142, 22);
            this.rmfileInfo.Text = "文件详细信息";
            this.rmfileInfo.Click += new System.EventHandler(this.rmfileInfo_Click);
            // 
            // rmfileRename
            // 
            this.rmfileRename.Image = ((System.Drawing.Image)(resources.GetObject("rmfileRename.Image")));
            this.rmfileRename.Name = "rmfileRename";
            this.rmfileRename.Size = new System.Drawing.Size(142, 22);
            this.rmfileRename.Text = "文件重命名";
            this.rmfileRename.Click += new System.EventHandler(this.rmfileRename_Click);
            // 
            // rmfileEdit
            // 
            this.rmfileEdit.Image = ((System.Drawing.Image)(resources.GetObject("rmfileEdit.Image")));
            this.rmfileEdit.Name = "rmfileEdit";
            this.rmfileEdit.Size = new System.Drawing.Size(142, 22);
            this.rmfileEdit.Text = "修改文件";
            this.rmfileEdit.Click += new System.EventHandler(this.rmfileEdit_Click);
            // 
            // rmfilePreview
            // 
            this.rmfilePreview.Image = ((System.Drawing.Image)(resources.GetObject("rmfilePreview.Image")));
            this.rmfilePreview.Name = "rmfilePreview";
            this.rmfilePreview.Size = new System.Drawing.Size(142, 22);
            this.rmfilePreview.Text = "预览文件";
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
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(139, 6);
            // 
            // rmfileFL
            // 
            this.rmfileFL.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmnuFileClassEdit,
            this.mnufileclass});
            this.rmfileFL.Image = ((System.Drawing.Image)(resources.GetObject("rmfileFL.Image")));
            this.rmfileFL.Name = "rmfileFL";
            this.rmfileFL.Size = new System.Drawing.Size(142, 22);
            this.rmfileFL.Text = "文件分类";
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
            this.mnufileclass.Text = "文件分类";
            this.mnufileclass.Click += new System.EventHandler(this.tmnuFileClassEdit_Click);
            // 
            // rmfileVer
            // 
            this.rmfileVer.Image = ((System.Drawing.Image)(resources.GetObject("rmfileVer.Image")));
            this.rmfileVer.Name = "rmfileVer";
            this.rmfileVer.Size = new System.Drawing.Size(142, 22);
            this.rmfileVer.Text = "文件版本";
            this.rmfileVer.Click += new System.EventHandler(this.rmfileVer_Click);
            // 
            // rmfileCompare
            // 
            this.rmfileCompare.Image = ((System.Drawing.Image)(resources.GetObject("rmfileCompare.Image")));
            this.rmfileCompare.Name = "rmfileCompare";
            this.rmfileCompare.Size = new System.Drawing.Size(142, 22);
            this.rmfileCompare.Text = "文件比较";
            this.rmfileCompare.Click += new System.EventHandler(this.toolStripMenuItem13_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(139, 6);
            // 
            // rmfileLock
            // 
            this.rmfileLock.Image = ((System.Drawing.Image)(resources.GetObject("rmfileLock.Image")));
            this.rmfileLock.Name = "rmfileLock";
            this.rmfileLock.Size = new System.Drawing.Size(142, 22);
            this.rmfileLock.Text = "锁定文件";
            this.rmfileLock.Click += new System.EventHandler(this.rmfileLock_Click);
            // 
            // rmfileUnLock
            // 
            this.rmfileUnLock.Image = ((System.Drawing.Image)(resources.GetObject("rmfileUnLock.Image")));
            this.rmfileUnLock.Name = "rmfileUnLock";
            this.rmfileUnLock.Size = new System.Drawing.Size(142, 22);
            this.rmfileUnLock.Text = "解锁文件";
            this.rmfileUnLock.Click += new System.EventHandler(this.rmfileUnLock_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(139, 6);
            // 
            // rmfileDel
            // 
            this.rmfileDel.Image = ((System.Drawing.Image)(resources.GetObject("rmfileDel.Image")));
            this.rmfileDel.Name = "rmfileDel";
            this.rmfileDel.Size = new System.Drawing.Size(142, 22);
            this.rmfileDel.Text = "删除文件";
            this.rmfileDel.Click += new System.EventHandler(this.rmfileDel_Click);
            // 
            // rmfileRestore
            // 
            this.rmfileRestore.Image = ((System.Drawing.Image)(resources.GetObject("rmfileRestore.Image")));
            this.rmfileRestore.Name = "rmfileRestore";
            this.rmfileRestore.Size = new System.Drawing.Size(142, 22);
            this.rmfileRestore.Text = "还原文件";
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
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(139, 6);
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
            this.rmfileshowTemp.Text = "刷新临时文件";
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
            this.rmfileSendMail.Click += new System.EventHandler(this.rmfileSendMail_Click);
            // 
            // rmfileOut
            // 
            this.rmfileOut.Image = ((System.Drawing.Image)(resources.GetObject("rmfileOut.Image")));
            this.rmfileOut.Name = "rmfileOut";
            this.rmfileOut.Size = new System.Drawing.Size(142, 22);
            this.rmfileOut.Text = "文件导出";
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
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslState,
            this.file_count,
            this.tsslAlikeNum,
            this.tsslLikeNum,
            this.tsslNotLikeNum,
            this.tsslDropStatus,
            this.toolStripProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 570);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.statusStrip1.Size = new System.Drawing.Size(1172, 22);
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "状态栏";
            // 
            // tsslState
            // 
            this.tsslState.AutoSize = false;
            this.tsslState.Name = "tsslState";
            this.tsslState.Size = new System.Drawing.Size(495, 17);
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
            // rmnuFolder
            // 
            this.rmnuFolder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rmfExpandAll,
            this.rmfBack,
            this.toolStripSeparator1,
            this.rmfAdd,
            this.rmfSubAdd,
            this.rmfRename,
            this.rmfMove,
            this.rmfDel,
            this.rmfRemark,
            this.toolStripSeparator6,
            this.rmfSendMail,
            this.toolStripSeparator7,
            this.rmfImport,
            this.rmfAllImport,
            this.toolStripSeparator16,
            this.rmfoldermerger,
            this.rmfOut,
            this.rmfZipOut});
            this.rmnuFolder.Name = "rmnuFolder";
            this.rmnuFolder.Size = new System.Drawing.Size(155, 336);
            this.rmnuFolder.Text = "目录快捷菜单";
            // 
            // rmfExpandAll
            // 
            this.rmfExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("rmfExpandAll.Image")));
            this.rmfExpandAll.Name = "rmfExpandAll";
            this.rmfExpandAll.Size = new System.Drawing.Size(154, 22);
            this.rmfExpandAll.Text = "展开文件夹";
            this.rmfExpandAll.Click += new System.EventHandler(this.rmfExpandAll_Click);
            // 
            // rmfBack
            // 
            this.rmfBack.Image = ((System.Drawing.Image)(resources.GetObject("rmfBack.Image")));
            this.rmfBack.Name = "rmfBack";
            this.rmfBack.Size = new System.Drawing.Size(154, 22);
            this.rmfBack.Text = "收缩文件夹";
            this.rmfBack.Click += new System.EventHandler(this.rmfBack_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(151, 6);
            // 
            // rmfAdd
            // 
            this.rmfAdd.Image = ((System.Drawing.Image)(resources.GetObject("rmfAdd.Image")));
            this.rmfAdd.Name = "rmfAdd";
            this.rmfAdd.Size = new System.Drawing.Size(154, 22);
            this.rmfAdd.Text = "新增文件夹";
            this.rmfAdd.Click += new System.EventHandler(this.rmfAdd_Click);
            // 
            // rmfSubAdd
            // 
            this.rmfSubAdd.Image = ((System.Drawing.Image)(resources.GetObject("rmfSubAdd.Image")));
            this.rmfSubAdd.Name = "rmfSubAdd";
            this.rmfSubAdd.Size = new System.Drawing.Size(154, 22);
            this.rmfSubAdd.Text = "新增子文件夹";
            this.rmfSubAdd.Click += new System.EventHandler(this.rmfSubAdd_Click);
            // 
            // rmfRename
            // 
            this.rmfRename.Image = ((System.Drawing.Image)(resources.GetObject("rmfRename.Image")));
            this.rmfRename.Name = "rmfRename";
            this.rmfRename.Size = new System.Drawing.Size(154, 22);
            this.rmfRename.Text = "重命名文件夹";
            this.rmfRename.Click += new System.EventHandler(this.rmfRename_Click);
            // 
            // rmfMove
            // 
            this.rmfMove.Image = ((System.Drawing.Image)(resources.GetObject("rmfMove.Image")));
            this.rmfMove.Name = "rmfMove";
            this.rmfMove.Size = new System.Drawing.Size(154, 22);
            this.rmfMove.Text = "转移文件夹";
            this.rmfMove.Click += new System.EventHandler(this.rmfMove_Click);
            // 
            // rmfDel
            // 
            this.rmfDel.Image = ((System.Drawing.Image)(resources.GetObject("rmfDel.Image")));
            this.rmfDel.Name = "rmfDel";
            this.rmfDel.Size = new System.Drawing.Size(154, 22);
            this.rmfDel.Text = "删除文件夹";
            this.rmfDel.Click += new System.EventHandler(this.rmfDel_Click);
            // 
            // rmfRemark
            // 
            this.rmfRemark.Image = ((System.Drawing.Image)(resources.GetObject("rmfRemark.Image")));
            this.rmfRemark.Name = "rmfRemark";
            this.rmfRemark.Size = new System.Drawing.Size(154, 22);
            this.rmfRemark.Text = "添加文件夹备注";
            this.rmfRemark.Click += new System.EventHandler(this.rmfRemark_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(151, 6);
            // 
            // rmfSendMail
            // 
            this.rmfSendMail.Image = ((System.Drawing.Image)(resources.GetObject("rmfSendMail.Image")));
            this.rmfSendMail.Name = "rmfSendMail";
            this.rmfSendMail.Size = new System.Drawing.Size(154, 22);
            this.rmfSendMail.Text = "发送邮件";
            this.rmfSendMail.Click += new System.EventHandler(this.rmfSendMail_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(151, 6);
            // 
            // rmfImport
            // 
            this.rmfImport.Image = ((System.Drawing.Image)(resources.GetObject("rmfImport.Image")));
            this.rmfImport.Name = "rmfImport";
            this.rmfImport.Size = new System.Drawing.Size(154, 22);
            this.rmfImport.Text = "目录导入";
            this.rmfImport.Click += new System.EventHandler(this.rmfImport_Click);
            // 
            // rmfAllImport
            // 
            this.rmfAllImport.Image = ((System.Drawing.Image)(resources.GetObject("rmfAllImport.Image")));
            this.rmfAllImport.Name = "rmfAllImport";
            this.rmfAllImport.Size = new System.Drawing.Size(154, 22);
            this.rmfAllImport.Text = "目录(文件)导入";
            this.rmfAllImport.Click += new System.EventHandler(this.rmfAllImport_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(151, 6);
            // 
            // rmfoldermerger
            // 
            this.rmfoldermerger.Image = ((System.Drawing.Image)(resources.GetObject("rmfoldermerger.Image")));
            this.rmfoldermerger.Name = "rmfoldermerger";
            this.rmfoldermerger.Size = new System.Drawing.Size(154, 22);
            this.rmfoldermerger.Text = "目录合并";
            this.rmfoldermerger.Click += new System.EventHandler(this.rmfoldermerger_Click);
            // 
            // rmfOut
            // 
            this.rmfOut.Image = ((System.Drawing.Image)(resources.GetObject("rmfOut.Image")));
            this.rmfOut.Name = "rmfOut";
            this.rmfOut.Size = new System.Drawing.Size(154, 22);
            this.rmfOut.Text = "目录导出";
            this.rmfOut.Click += new System.EventHandler(this.rmfOut_Click);
            // 
            // rmfZipOut
            // 
            this.rmfZipOut.Image = ((System.Drawing.Image)(resources.GetObject("rmfZipOut.Image")));
            this.rmfZipOut.Name = "rmfZipOut";
            this.rmfZipOut.Size = new System.Drawing.Size(154, 22);
            this.rmfZipOut.Text = "目录压缩导出";
            this.rmfZipOut.Click += new System.EventHandler(this.rmfZipOut_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(90, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 15);
            this.label2.TabIndex = 20;
            this.label2.Text = "①文件导入";
            this.toolTip1.SetToolTip(this.label2, "请使用工具栏上的[导入]功能");
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(183, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(87, 15);
            this.label3.TabIndex = 20;
            this.label3.Text = "②文件整理";
            this.toolTip1.SetToolTip(this.label3, "可以对导入的文件进行整理，也可对已经保存的文件进行整理");
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(276, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(87, 15);
            this.label4.TabIndex = 20;
            this.label4.Text = "③文件处理";
            this.toolTip1.SetToolTip(this.label4, "将整理的相同文件、相似文件进行处理，提供[一键删除]功能");
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(369, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(87, 15);
            this.label5.TabIndex = 20;
            this.label5.Text = "④保存文件";
            this.toolTip1.SetToolTip(this.label5, "可以将整理处理后的文件保存到选择的目录下");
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
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.toolStrip1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 24);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.974359F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 91.02564F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1172, 546);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btwImport,
            this.btwLock,
            this.toolStripButton3,
            this.btwarrange,
            this.btDeleteLikeFile,
            this.btwCompare,
            this.toolStripButton5,
            this.btwBackup,
            this.toolStripButton1,
            this.toolStripSeparator20,
            this.toolStrip_FileMove,
            this.btwExit,
            this.toolStripButton2});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1172, 48);
            this.toolStrip1.TabIndex = 16;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btwImport
            // 
            this.btwImport.Image = ((System.Drawing.Image)(resources.GetObject("btwImport.Image")));
            this.btwImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btwImport.Name = "btwImport";
            this.btwImport.Size = new System.Drawing.Size(73, 45);
            this.btwImport.Text = "导入";
            this.btwImport.Click += new System.EventHandler(this.btwImport_Click);
            // 
            // btwLock
            // 
            this.btwLock.Image = ((System.Drawing.Image)(resources.GetObject("btwLock.Image")));
            this.btwLock.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btwLock.Name = "btwLock";
            this.btwLock.Size = new System.Drawing.Size(73, 45);
            this.btwLock.Text = "锁定";
            this.btwLock.Click += new System.EventHandler(this.btwLock_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(6, 48);
            // 
            // btwarrange
            // 
            this.btwarrange.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.整理全部ToolStripMenuItem,
            this.整理相同ToolStripMenuItem,
            this.ToolStripMenuItem,
            this.整理不同ToolStripMenuItem});
            this.btwarrange.Image = ((System.Drawing.Image)(resources.GetObject("btwarrange.Image")));
            this.btwarrange.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btwarrange.Name = "btwarrange";
            this.btwarrange.Size = new System.Drawing.Size(82, 45);
            this.btwarrange.Text = "整理";
            // 
            // 整理全部ToolStripMenuItem
            // 
            this.整理全部ToolStripMenuItem.Name = "整理全部ToolStripMenuItem";
            this.整理全部ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.整理全部ToolStripMenuItem.Text = "整理全部";
            this.整理全部ToolStripMenuItem.Click += new System.EventHandler(this.btwarrange_Click);
            // 
            // 整理相同ToolStripMenuItem
            // 
            this.整理相同ToolStripMenuItem.Name = "整理相同ToolStripMenuItem";
            this.整理相同ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.整理相同ToolStripMenuItem.Text = "整理相同";
            this.整理相同ToolStripMenuItem.Click += new System.EventHandler(this.整理相同ToolStripMenuItem_Click);
            // 
            // ToolStripMenuItem
            // 
            this.ToolStripMenuItem.Name = "ToolStripMenuItem";
            this.ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.ToolStripMenuItem.Text = "整理相似";
            this.ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // 整理不同ToolStripMenuItem
            // 
            this.整理不同ToolStripMenuItem.Name = "整理不同ToolStripMenuItem";
            this.整理不同ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.整理不同ToolStripMenuItem.Text = "整理不同";
            this.整理不同ToolStripMenuItem.Click += new System.EventHandler(this.整理不同ToolStripMenuItem_Click);
            // 
            // btDeleteLikeFile
            // 
            this.btDeleteLikeFile.Image = ((System.Drawing.Image)(resources.GetObject("btDeleteLikeFile.Image")));
            this.btDeleteLikeFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btDeleteLikeFile.Name = "btDeleteLikeFile";
            this.btDeleteLikeFile.Size = new System.Drawing.Size(97, 45);
            this.btDeleteLikeFile.Text = "一键删除";
            this.btDeleteLikeFile.ToolTipText = "删除整理后的相同文件";
            this.btDeleteLikeFile.Click += new System.EventHandler(this.btDeleteLikeFile_Click);
            // 
            // btwCompare
            // 
            this.btwCompare.Image = ((System.Drawing.Image)(resources.GetObject("btwCompare.Image")));
            this.btwCompare.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btwCompare.Name = "btwCompare";
            this.btwCompare.Size = new System.Drawing.Size(73, 45);
            this.btwCompare.Text = "比较";
            this.btwCompare.Click += new System.EventHandler(this.buttonWithStyle3_Click);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(6, 48);
            // 
            // btwBackup
            // 
            this.btwBackup.Image = ((System.Drawing.Image)(resources.GetObject("btwBackup.Image")));
            this.btwBackup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btwBackup.Name = "btwBackup";
            this.btwBackup.Size = new System.Drawing.Size(73, 45);
            this.btwBackup.Text = "备份";
            this.btwBackup.Click += new System.EventHandler(this.btwBackup_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(73, 45);
            this.toolStripButton1.Text = "保存";
            this.toolStripButton1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(6, 48);
            // 
            // toolStrip_FileMove
            // 
            this.toolStrip_FileMove.Image = ((System.Drawing.Image)(resources.GetObject("toolStrip_FileMove.Image")));
            this.toolStrip_FileMove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_FileMove.Name = "toolStrip_FileMove";
            this.toolStrip_FileMove.Size = new System.Drawing.Size(73, 45);
            this.toolStrip_FileMove.Text = "转移";
            this.toolStrip_FileMove.Click += new System.EventHandler(this.toolStrip_FileMove_Click);
            // 
            // btwExit
            // 
            this.btwExit.Image = ((System.Drawing.Image)(resources.GetObject("btwExit.Image")));
            this.btwExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btwExit.Name = "btwExit";
            this.btwExit.Size = new System.Drawing.Size(73, 45);
            this.btwExit.Text = "退出";
            this.btwExit.Click += new System.EventHandler(this.buttonWithStyle6_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton2.BackColor = System.Drawing.Color.Aquamarine;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Margin = new System.Windows.Forms.Padding(4);
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(85, 40);
            this.toolStripButton2.Text = "简洁版";
            this.toolStripButton2.Click += new System.EventHandler(this.btnVersion_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(1, 49);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(1);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tcFolder);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel2);
            this.splitContainer1.Size = new System.Drawing.Size(1170, 496);
            this.splitContainer1.SplitterDistance = 327;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 17;
            // 
            // tcFolder
            // 
            this.tcFolder.AllowDrop = true;
            this.tcFolder.BoxShownAlways = true;
            this.tcFolder.ContextMenuStrip = this.rmnuFolder;
            this.tcFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcFolder.FocusNode = null;
            this.tcFolder.HotBackColor = System.Drawing.Color.Empty;
            this.tcFolder.HotForeColor = System.Drawing.Color.Empty;
            this.tcFolder.LabelEdit = false;
            this.tcFolder.Location = new System.Drawing.Point(0, 0);
            this.tcFolder.Name = "tcFolder";
            this.tcFolder.SelectedNode = null;
            this.tcFolder.SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
            this.tcFolder.Size = new System.Drawing.Size(327, 496);
            this.tcFolder.TabIndex = 1;
            this.tcFolder.Text = "目录";
            this.tcFolder.DragEnter += new System.Windows.Forms.DragEventHandler(this.tcFolder_DragEnter);
            this.tcFolder.DragOver += new System.Windows.Forms.DragEventHandler(this.tcFolder_DragOver);
            this.tcFolder.Click += new System.EventHandler(this.tcFolder_Click);
            this.tcFolder.NodeDragEnter += new Crownwood.DotNetMagic.Controls.NodeDragDropEventHandler(this.tcFolder_NodeDragEnter);
            this.tcFolder.GroupDragEnter += new Crownwood.DotNetMagic.Controls.NodeDragDropEventHandler(this.tcFolder_GroupDragEnter);
            this.tcFolder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tcFolder_MouseDown);
            this.tcFolder.NodeDrag += new Crownwood.DotNetMagic.Controls.StartDragEventHandler(this.tcFolder_NodeDrag);
            this.tcFolder.NodeDragDrop += new Crownwood.DotNetMagic.Controls.NodeDragDropEventHandler(this.tcFolder_NodeDragDrop);
            this.tcFolder.ClientDragEnter += new System.Windows.Forms.DragEventHandler(this.tcFolder_ClientDragEnter);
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
            this.tableLayoutPanel2.Size = new System.Drawing.Size(841, 496);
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
            this.splitContainer2.Size = new System.Drawing.Size(841, 446);
            this.splitContainer2.SplitterDistance = 266;
            this.splitContainer2.SplitterWidth = 1;
            this.splitContainer2.TabIndex = 5;
            // 
            // tabGroups
            // 
            this.tabGroups.AllowDrop = true;
            this.tabGroups.AtLeastOneLeaf = true;
            this.tabGroups.AutoScroll = true;
            this.tabGroups.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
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
            this.tabGroups.Size = new System.Drawing.Size(841, 446);
            this.tabGroups.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
            this.tabGroups.TabIndex = 1;
            this.tabGroups.PageChanged += new Crownwood.DotNetMagic.Controls.TabbedGroups.PageChangeHandler(this.tabGroups_PageChanged_1);
            this.tabGroups.PageCloseRequest += new Crownwood.DotNetMagic.Controls.TabbedGroups.PageCloseRequestHandler(this.tabGroups_PageCloseRequest);
            this.tabGroups.DragDrop += new System.Windows.Forms.DragEventHandler(this.tabGroups_DragDrop);
            this.tabGroups.DragEnter += new System.Windows.Forms.DragEventHandler(this.tabGroups_DragEnter);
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
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(150, 46);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55.94406F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 44.05594F));
            this.tableLayoutPanel3.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(841, 50);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Controls.Add(this.chkIsLink);
            this.panel2.Controls.Add(this.chkautopreview);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(470, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(371, 50);
            this.panel2.TabIndex = 15;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radio_Word);
            this.groupBox2.Controls.Add(this.radio_Text);
            this.groupBox2.Location = new System.Drawing.Point(213, -6);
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
            this.groupBox1.Location = new System.Drawing.Point(90, -6);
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
            this.chkIsLink.Location = new System.Drawing.Point(12, 27);
            this.chkIsLink.Name = "chkIsLink";
            this.chkIsLink.Size = new System.Drawing.Size(96, 16);
            this.chkIsLink.TabIndex = 13;
            this.chkIsLink.Text = "显示文件关联";
            this.chkIsLink.UseVisualStyleBackColor = true;
            this.chkIsLink.CheckedChanged += new System.EventHandler(this.chkIsLink_CheckedChanged);
            // 
            // chkautopreview
            // 
            this.chkautopreview.AutoSize = true;
            this.chkautopreview.Location = new System.Drawing.Point(12, 6);
            this.chkautopreview.Name = "chkautopreview";
            this.chkautopreview.Size = new System.Drawing.Size(72, 16);
            this.chkautopreview.TabIndex = 9;
            this.chkautopreview.Text = "自动预览";
            this.chkautopreview.UseVisualStyleBackColor = true;
            this.chkautopreview.CheckedChanged += new System.EventHandler(this.chkautopreview_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblMessage);
            this.panel1.Controls.Add(this.txtCZ);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(470, 50);
            this.panel1.TabIndex = 16;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMessage.Location = new System.Drawing.Point(11, 5);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(82, 14);
            this.lblMessage.TabIndex = 19;
            this.lblMessage.Text = "操作步骤：";
            // 
            // txtCZ
            // 
            this.txtCZ.Location = new System.Drawing.Point(77, 25);
            this.txtCZ.Name = "txtCZ";
            this.txtCZ.ReadOnly = true;
            this.txtCZ.Size = new System.Drawing.Size(381, 21);
            this.txtCZ.TabIndex = 18;
            this.txtCZ.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 17;
            this.label1.Text = "参照文件:";
            this.label1.Visible = false;
            // 
            // skinEngine1
            // 
            this.skinEngine1.SerialNumber = "";
            this.skinEngine1.SkinFile = null;
            // 
            // lblProess
            // 
            this.lblProess.Image = ((System.Drawing.Image)(resources.GetObject("lblProess.Image")));
            this.lblProess.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblProess.Location = new System.Drawing.Point(980, 572);
            this.lblProess.Name = "lblProess";
            this.lblProess.Size = new System.Drawing.Size(219, 19);
            this.lblProess.TabIndex = 26;
            this.lblProess.Visible = false;
            // 
            // timer2
            // 
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // officeEmbed1
            // 
            this.officeEmbed1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.officeEmbed1.Location = new System.Drawing.Point(0, 0);
            this.officeEmbed1.Margin = new System.Windows.Forms.Padding(300);
            this.officeEmbed1.Name = "officeEmbed1";
            this.officeEmbed1.Padding = new System.Windows.Forms.Padding(10);
            this.officeEmbed1.Size = new System.Drawing.Size(150, 46);
            this.officeEmbed1.TabIndex = 1;
            // 
            // frm_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1172, 592);
            this.Controls.Add(this.lblProess);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frm_Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "我的档案馆_完整版";
            this.Load += new System.EventHandler(this.frm_Main_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.frm_Main_MouseUp);
            this.SizeChanged += new System.EventHandler(this.frm_Main_SizeChanged);
            this.Shown += new System.EventHandler(this.frm_Main_Shown);
            this.Activated += new System.EventHandler(this.frm_Main_Activated);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frm_Main_MouseDown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_Main_FormClosing);
            this.Resize += new System.EventHandler(this.frm_Main_Resize);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frm_Main_MouseMove);
            this.LocationChanged += new System.EventHandler(this.frm_Main_LocationChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frm_Main_KeyDown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.rmnuplan.ResumeLayout(false);
            this.rmnuTranFile.ResumeLayout(false);
            this.rmnuFile.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.rmnuFolder.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
}
    }
}
