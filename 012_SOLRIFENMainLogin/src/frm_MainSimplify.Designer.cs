namespace SOLRIFEN.MainLogin
{
    partial class frm_MainSimplify
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_MainSimplify));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblProess = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.rmnuplan = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.rmnuplannew = new System.Windows.Forms.ToolStripMenuItem();
            this.rmnuplanfinish = new System.Windows.Forms.ToolStripMenuItem();
            this.rmnuplanlink = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.按ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.名称查找ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.文档属性查找ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.文档内容检索ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tcFolder = new Crownwood.DotNetMagic.Controls.TreeControl();
            this.panel5 = new System.Windows.Forms.Panel();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.officeEmbed1 = new OfficeEmbed();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lvwFiles = new System.Windows.Forms.ListView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblFileName = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnVersion = new System.Windows.Forms.Button();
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
            this.rmfileSendMail = new System.Windows.Forms.ToolStripMenuItem();
            this.rmfileOut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.rmfileremark = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.rmnuplan.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.rmnuFolder.SuspendLayout();
            this.rmnuFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692307F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 92.30769F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(758, 493);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblProess);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 456);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(752, 34);
            this.panel1.TabIndex = 0;
            // 
            // lblProess
            // 
            this.lblProess.Image = ((System.Drawing.Image)(resources.GetObject("lblProess.Image")));
            this.lblProess.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblProess.Location = new System.Drawing.Point(3, 9);
            this.lblProess.Name = "lblProess";
            this.lblProess.Size = new System.Drawing.Size(218, 19);
            this.lblProess.TabIndex = 27;
            this.lblProess.Visible = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.toolStrip1);
            this.panel3.Controls.Add(this.btnSave);
            this.panel3.Controls.Add(this.btnCancel);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(468, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(284, 34);
            this.panel3.TabIndex = 11;
            // 
            // toolStrip1
            // 
            this.toolStrip1.AllowMerge = false;
            this.toolStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.ContextMenuStrip = this.rmnuplan;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1});
            this.toolStrip1.Location = new System.Drawing.Point(75, 3);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip1.ShowItemToolTips = false;
            this.toolStrip1.Size = new System.Drawing.Size(57, 25);
            this.toolStrip1.TabIndex = 11;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // rmnuplan
            // 
            this.rmnuplan.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rmnuplannew,
            this.rmnuplanfinish,
            this.rmnuplanlink});
            this.rmnuplan.Name = "rmnuplan";
            this.rmnuplan.Size = new System.Drawing.Size(119, 70);
            // 
            // rmnuplannew
            // 
            this.rmnuplannew.Image = ((System.Drawing.Image)(resources.GetObject("rmnuplannew.Image")));
            this.rmnuplannew.Name = "rmnuplannew";
            this.rmnuplannew.Size = new System.Drawing.Size(118, 22);
            this.rmnuplannew.Text = "计划维护";
            // 
            // rmnuplanfinish
            // 
            this.rmnuplanfinish.Image = ((System.Drawing.Image)(resources.GetObject("rmnuplanfinish.Image")));
            this.rmnuplanfinish.Name = "rmnuplanfinish";
            this.rmnuplanfinish.Size = new System.Drawing.Size(118, 22);
            this.rmnuplanfinish.Text = "执行完成";
            // 
            // rmnuplanlink
            // 
            this.rmnuplanlink.Image = ((System.Drawing.Image)(resources.GetObject("rmnuplanlink.Image")));
            this.rmnuplanlink.Name = "rmnuplanlink";
            this.rmnuplanlink.Size = new System.Drawing.Size(118, 22);
            this.rmnuplanlink.Text = "关联文件";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.AutoSize = false;
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.按ToolStripMenuItem,
            this.名称查找ToolStripMenuItem,
            this.文档属性查找ToolStripMenuItem,
            this.文档内容检索ToolStripMenuItem});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(50, 22);
            this.toolStripDropDownButton1.Text = "查找";
            this.toolStripDropDownButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            // 
            // 按ToolStripMenuItem
            // 
            this.按ToolStripMenuItem.Name = "按ToolStripMenuItem";
            this.按ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.按ToolStripMenuItem.Text = "类型查找";
            this.按ToolStripMenuItem.Click += new System.EventHandler(this.按ToolStripMenuItem_Click);
            // 
            // 名称查找ToolStripMenuItem
            // 
            this.名称查找ToolStripMenuItem.Name = "名称查找ToolStripMenuItem";
            this.名称查找ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.名称查找ToolStripMenuItem.Text = "名称查找";
            this.名称查找ToolStripMenuItem.Click += new System.EventHandler(this.名称查找ToolStripMenuItem_Click);
            // 
            // 文档属性查找ToolStripMenuItem
            // 
            this.文档属性查找ToolStripMenuItem.Name = "文档属性查找ToolStripMenuItem";
            this.文档属性查找ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.文档属性查找ToolStripMenuItem.Text = "文档属性查找";
            this.文档属性查找ToolStripMenuItem.Click += new System.EventHandler(this.文档属性查找ToolStripMenuItem_Click);
            // 
            // 文档内容检索ToolStripMenuItem
            // 
            this.文档内容检索ToolStripMenuItem.Name = "文档内容检索ToolStripMenuItem";
            this.文档内容检索ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.文档内容检索ToolStripMenuItem.Text = "文档内容检索";
            this.文档内容检索ToolStripMenuItem.Click += new System.EventHandler(this.文档内容检索ToolStripMenuItem_Click);
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(142, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(57, 25);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(218, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(57, 25);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "退出(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.61231F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 67.38769F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 303F));
            this.tableLayoutPanel2.Controls.Add(this.tcFolder, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel5, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label3, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.lvwFiles, 2, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 37);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(752, 413);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // tcFolder
            // 
            this.tcFolder.AllowDrop = true;
            this.tcFolder.CheckTickHotColor = System.Drawing.Color.CornflowerBlue;
            this.tcFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcFolder.FocusNode = null;
            this.tcFolder.HotBackColor = System.Drawing.Color.Empty;
            this.tcFolder.HotForeColor = System.Drawing.Color.Empty;
            this.tcFolder.Location = new System.Drawing.Point(3, 18);
            this.tcFolder.Name = "tcFolder";
            this.tcFolder.SelectedNode = null;
            this.tcFolder.SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
            this.tcFolder.Size = new System.Drawing.Size(140, 392);
            this.tcFolder.TabIndex = 0;
            this.tcFolder.Text = "c";
            this.tcFolder.DragEnter += new System.Windows.Forms.DragEventHandler(this.tcFolder_DragEnter);
            this.tcFolder.DragOver += new System.Windows.Forms.DragEventHandler(this.tcFolder_DragOver);
            this.tcFolder.Click += new System.EventHandler(this.tcFolder_Click);
            this.tcFolder.NodeDragEnter += new Crownwood.DotNetMagic.Controls.NodeDragDropEventHandler(this.tcFolder_NodeDragEnter);
            this.tcFolder.GroupDragEnter += new Crownwood.DotNetMagic.Controls.NodeDragDropEventHandler(this.tcFolder_GroupDragEnter);
            this.tcFolder.NodeDrag += new Crownwood.DotNetMagic.Controls.StartDragEventHandler(this.tcFolder_NodeDrag);
            this.tcFolder.NodeDragDrop += new Crownwood.DotNetMagic.Controls.NodeDragDropEventHandler(this.tcFolder_NodeDragDrop);
            this.tcFolder.ClientDragEnter += new System.Windows.Forms.DragEventHandler(this.tcFolder_ClientDragEnter);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.richTextBox1);
            this.panel5.Controls.Add(this.pictureBox1);
            this.panel5.Controls.Add(this.officeEmbed1);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(149, 18);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(296, 392);
            this.panel5.TabIndex = 5;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(296, 392);
            this.richTextBox1.TabIndex = 6;
            this.richTextBox1.Text = "";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(296, 392);
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // officeEmbed1
            // 
            this.officeEmbed1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.officeEmbed1.Location = new System.Drawing.Point(0, 0);
            this.officeEmbed1.Margin = new System.Windows.Forms.Padding(300);
            this.officeEmbed1.Name = "officeEmbed1";
            this.officeEmbed1.Padding = new System.Windows.Forms.Padding(10);
            this.officeEmbed1.Size = new System.Drawing.Size(296, 392);
            this.officeEmbed1.TabIndex = 7;
            this.officeEmbed1.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "文档路径";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(149, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "文档内容";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(451, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "文件列表";
            // 
            // lvwFiles
            // 
            this.lvwFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwFiles.Location = new System.Drawing.Point(451, 18);
            this.lvwFiles.Name = "lvwFiles";
            this.lvwFiles.Size = new System.Drawing.Size(298, 392);
            this.lvwFiles.TabIndex = 7;
            this.lvwFiles.UseCompatibleStateImageBehavior = false;
            this.lvwFiles.SelectedIndexChanged += new System.EventHandler(this.lvwFiles_SelectedIndexChanged);
            this.lvwFiles.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvwFiles_ItemDrag);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblFileName);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(752, 28);
            this.panel2.TabIndex = 2;
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(65, 8);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(0, 12);
            this.lblFileName.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(2, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "参照文件:";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnVersion);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(686, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(66, 28);
            this.panel4.TabIndex = 1;
            // 
            // btnVersion
            // 
            this.btnVersion.Location = new System.Drawing.Point(3, 1);
            this.btnVersion.Name = "btnVersion";
            this.btnVersion.Size = new System.Drawing.Size(59, 25);
            this.btnVersion.TabIndex = 0;
            this.btnVersion.Text = "完整版";
            this.btnVersion.UseVisualStyleBackColor = true;
            this.btnVersion.Click += new System.EventHandler(this.btnVersion_Click);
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
            this.rmfileSendMail,
            this.rmfileOut,
            this.toolStripSeparator15,
            this.rmfileremark});
            this.rmnuFile.Name = "rmnuFile";
            this.rmnuFile.Size = new System.Drawing.Size(143, 408);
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
            this.mnufileclass.Click += new System.EventHandler(this.mnufileclass_Click);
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
            // frm_MainSimplify
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(758, 493);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frm_MainSimplify";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "我的档案馆_简洁版";
            this.Load += new System.EventHandler(this.frm_MainSimplify_Load);
            this.SizeChanged += new System.EventHandler(this.frm_MainSimplify_SizeChanged);
            this.Activated += new System.EventHandler(this.frm_MainSimplify_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frm_MainSimplify_FormClosed);
            this.Resize += new System.EventHandler(this.frm_MainSimplify_Resize);
            this.LocationChanged += new System.EventHandler(this.frm_MainSimplify_LocationChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.rmnuplan.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.rmnuFolder.ResumeLayout(false);
            this.rmnuFile.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnVersion;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Crownwood.DotNetMagic.Controls.TreeControl tcFolder;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private OfficeEmbed officeEmbed1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListView lvwFiles;
        private System.Windows.Forms.Label lblProess;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ContextMenuStrip rmnuplan;
        private System.Windows.Forms.ToolStripMenuItem rmnuplannew;
        private System.Windows.Forms.ToolStripMenuItem rmnuplanfinish;
        private System.Windows.Forms.ToolStripMenuItem rmnuplanlink;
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
        private System.Windows.Forms.ToolStripMenuItem rmfileSendMail;
        private System.Windows.Forms.ToolStripMenuItem rmfileOut;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem rmfileremark;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripMenuItem 按ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 名称查找ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 文档属性查找ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 文档内容检索ToolStripMenuItem;
    }
}
