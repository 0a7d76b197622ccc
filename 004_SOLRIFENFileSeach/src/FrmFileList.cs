/*
 * Shows a folder tree and a checkable file list built from two caller-supplied DataTables, and on
 * Next writes every row of the file table to an XML file beside the executable. FolderListTable
 * and FileListTable must be set before the form loads, because Load adds the list view and starts
 * the background worker, which builds the tree on the UI thread through Invoke. Clicking a tree
 * node fills the list with files whose parentID matches the node's Tag, optionally followed by the
 * files of every folder below it. The IsStop flag is shared between the buttons and the fill loop:
 * Cancel and Next set it, and a tree click clears it. Clicking a column header toggles the sort
 * direction and shades that column.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Data;
using System.Drawing;
using System.Collections;
using Word = Microsoft.Office.Interop.Word;
using SOLRIFEN.DBCommon;
using SOLRIFEN.FormBase;
using Crownwood.DotNetMagic.Controls;
namespace SOLRIFEN.FileSeach
{
    public class FrmFileList : BaseForm
    {
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Folder tree whose node Tags hold folder IDs as text; the root node's Tag is "0".
        /// </summary>
        private Crownwood.DotNetMagic.Controls.TreeControl tcFolder;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkShowSubFolder;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created here but only configured and placed in the right-hand split panel during Load.
        /// </summary>
        public DoubleBufferListView ListView1 = new DoubleBufferListView();
        /// <summary>
        /// When set, Load centres this form over it rather than relying on StartPosition alone.
        /// </summary>
        public System.Windows.Forms.Form parentForm = null;

        /// <summary>
        /// Index of the shaded, arrow-marked column; -1 means no column has been clicked yet.
        /// </summary>
        int currentCol = -1;
        /// <summary>
        /// Direction of the last column sort; true means ascending with an up arrow.
        /// </summary>
        private bool sort;
        /// <summary>
        /// Checked once per row by the direct-file loop in showFileToListView, which returns early
        /// when it is true.
        /// </summary>
        private bool IsStop = false;
        System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
        /// <summary>
        /// Mirrors the subfolder checkbox; it only affects the next tree click, not the list
        /// already shown.
        /// </summary>
        bool IsShowSubFolderFile = false;
        /// <summary>
        /// Shared by SaveImportFileToXML and showFileToListView, each of which replaces it with a
        /// new view before use.
        /// </summary>
        System.Data.DataView dvTree = null;
        System.Data.DataView dvFolder = null;

        #region 列表显示排序
        /// <summary>
        /// ListView
        /// </summary>
        public class ListViewItemComparer : System.Collections.IComparer
        {
            /// <summary>
            /// True sorts ascending; false swaps the operands so the same text comparison yields
            /// descending order.
            /// </summary>
            public bool sort_b;
            private int col;

            public System.Windows.Forms.SortOrder order = System.Windows.Forms.SortOrder.Ascending;
            public ListViewItemComparer()
            {
                col = 0;
            }
            public ListViewItemComparer(int column, bool sort)
            {
                col = column;
                sort_b = sort;
            }
            /// <summary>
            /// Compares the chosen subitem's text as strings, so numeric columns sort as text: a
            /// size of "100" comes before "9".
            /// </summary>
            public int Compare(object x, object y)
            {
                if (sort_b == true)
                {

                    return String.Compare(((System.Windows.Forms.ListViewItem)x).SubItems[col].Text,
                        ((System.Windows.Forms.ListViewItem)y).SubItems[col].Text);
                }
                else
                {
                    return String.Compare(((System.Windows.Forms.ListViewItem)y).SubItems[col].Text,
                           ((System.Windows.Forms.ListViewItem)x).SubItems[col].Text);
                }
            }

        }

        //This class is an implementation of the 'IComparer' interface. 
        private class ListViewColumnSorter : IComparer
        {
            private int ColumnToSort;
            private SortOrder OrderOfSort;
            private CaseInsensitiveComparer ObjectCompare;
            public ListViewColumnSorter()
            {
                ColumnToSort = 0;
                OrderOfSort = SortOrder.None;//不排序
                ObjectCompare = new CaseInsensitiveComparer();
            }

            /// <summary>
            /// Compares the chosen column's text ignoring case; with Order left at None every pair
            /// compares equal, so a sort leaves the order unspecified.
            /// </summary>
            public int Compare(object x, object y)
            {
                int compareResult;
                ListViewItem listviewX, listviewY;

                listviewX = (ListViewItem)x;
                listviewY = (ListViewItem)y;
                compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);//按照指定的分隔排序

                if (OrderOfSort == SortOrder.Ascending)
                {
                    return compareResult;
                }
                else if (OrderOfSort == SortOrder.Descending)
                {
                    // Negating the ascending result reverses the order without a second
                    // comparison.
                    return (-compareResult);
                }
                else
                {
                    return 0;
                }

            }

            public int SortColumn
            {
                set
                {
                    ColumnToSort = value;
                }
                get
                {
                    return ColumnToSort;
                }
            }

            public SortOrder Order
            {
                set
                {
                    OrderOfSort = value;
                }
                get
                {
                    return OrderOfSort;
                }
            }

        }


        #endregion

        /// <summary>
        /// Expected columns: name, size, ext, writetime, accesstime, creationtime, fullname and
        /// parentID, where parentID points at a folder ID.
        /// </summary>
        DataTable fileListTable ;
        public DataTable FileListTable
        {
            get { return fileListTable; }
            set { fileListTable = value; }
        }

        /// <summary>
        /// Expected columns: ID, parentID and fullname; top-level folders have parentID 0, which
        /// matches the root node's Tag.
        /// </summary>
        DataTable folderListTable;
        public DataTable FolderListTable
        {
            get { return folderListTable; }
            set { folderListTable = value; }
        }

        /// <summary>
        /// The tree's root node, created in showTreeNodeDictory and read by the worker to build the
        /// folder branches under it.
        /// </summary>
        Crownwood.DotNetMagic.Controls.Node parentNode;

        public FrmFileList()
        {
            InitializeComponent();
            // Wires the worker events once, so each later RunWorkerAsync reuses the same handlers.
            InitBW();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a two-row table: the tree and file list split on top, and a fixed 35-pixel
        /// button bar holding the checkbox, Next and Cancel below.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFileList));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tcFolder = new Crownwood.DotNetMagic.Controls.TreeControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkShowSubFolder = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 28);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(686, 488);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tcFolder);
            this.splitContainer1.Size = new System.Drawing.Size(686, 453);
            this.splitContainer1.SplitterDistance = 264;
            this.splitContainer1.TabIndex = 0;
            // 
            // tcFolder
            // 
            this.tcFolder.AllowDrop = true;
            this.tcFolder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tcFolder.BackgroundImage")));
            this.tcFolder.BorderStyle = Crownwood.DotNetMagic.Controls.TreeBorderStyle.Theme;
            this.tcFolder.BoxShownAlways = true;
            this.tcFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcFolder.FocusNode = null;
            this.tcFolder.GroupBackColor = System.Drawing.Color.Transparent;
            this.tcFolder.HotBackColor = System.Drawing.Color.Empty;
            this.tcFolder.HotForeColor = System.Drawing.Color.Empty;
            this.tcFolder.LabelEdit = false;
            this.tcFolder.Location = new System.Drawing.Point(0, 0);
            this.tcFolder.Margin = new System.Windows.Forms.Padding(0);
            this.tcFolder.Name = "tcFolder";
            this.tcFolder.SelectedNode = null;
            this.tcFolder.SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
            this.tcFolder.Size = new System.Drawing.Size(264, 453);
            this.tcFolder.TabIndex = 4;
            this.tcFolder.Text = "目录";
            this.tcFolder.Click += new System.EventHandler(this.tcFolder_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkShowSubFolder);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnNext);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 453);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(686, 35);
            this.panel1.TabIndex = 1;
            // 
            // chkShowSubFolder
            // 
            this.chkShowSubFolder.AutoSize = true;
            this.chkShowSubFolder.Location = new System.Drawing.Point(21, 9);
            this.chkShowSubFolder.Name = "chkShowSubFolder";
            this.chkShowSubFolder.Size = new System.Drawing.Size(108, 16);
            this.chkShowSubFolder.TabIndex = 2;
            this.chkShowSubFolder.Text = "显示子目录文件";
            this.chkShowSubFolder.UseVisualStyleBackColor = true;
            this.chkShowSubFolder.CheckedChanged += new System.EventHandler(this.chkShowSubFolder_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(586, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnNext.BackgroundImage")));
            this.btnNext.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ForeColor = System.Drawing.Color.White;
            this.btnNext.Location = new System.Drawing.Point(508, 3);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(72, 28);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "下一步";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // FrmFileList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(686, 516);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFileList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "文件清单列表";
            this.Load += new System.EventHandler(this.FrmFileList_Load);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private void FrmFileList_Load(object sender, EventArgs e)
        {
            try
            {
                if (parentForm != null)
                {
                    // Centres horizontally over the owner; for example an owner at Left 100 with
                    // Width 1000 and this form at Width 686 gives 100 + (1000 - 686) / 2 = 257.
                    this.Left = parentForm.Left+(parentForm.Width-this.Width)/2;
                    this.Top = parentForm.Top+(parentForm.Height-this.Height)/2;
                }
                ListView1.View = View.Details;
                ListView1.Name = "dblvQuestion";
                ListView1.Size = new System.Drawing.Size(794, 276);
                ListView1.UseCompatibleStateImageBehavior = false;
                ListView1.TabIndex = 0;
                ListView1.Location = new System.Drawing.Point(26, 26);
                ListView1.HideSelection = false;
                ListView1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);

                //添加列
                ListView1.Columns.Add("名称", 225);
                ListView1.Columns.Add("大小", 65);
                ListView1.Columns.Add("类型", 65);
                ListView1.Columns.Add("锁定状态", 65);
                ListView1.Columns.Add("修改日期", 100);
                ListView1.Columns.Add("访问日期", 100);
                ListView1.Columns.Add("创建日期", 100);
                ListView1.Columns.Add("文件路径", 345);

                ListView1.GridLines = true;
                ListView1.FullRowSelect = true;
                ListView1.Dock = System.Windows.Forms.DockStyle.Fill;
                // Every added item is checked by default.
                ListView1.CheckBoxes = true;
                this.ListView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
                this.ListView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ListView1_MouseDoubleClick);
                this.splitContainer1.Panel2.Controls.Add(ListView1);
                // Runs last so the list view exists before any tree node can be clicked.
                showTreeNodeDictory(tcFolder);
            }
            catch
            {
            }
        }

        #region 列表显示排序
        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                #region
                // The arrow is padded to four characters, giving three spaces before it so it
                // stands apart from the header text.
                string downDottedLine = '▼'.ToString().PadLeft(4, ' ');
                string upDottedLine = '▲'.ToString().PadLeft(4, ' ');
                // Each click flips the direction, whichever column is clicked, so moving to a new
                // column continues from the previous direction.
                if (sort == false)
                {
                    sort = true;
                    string strHeader = this.ListView1.Columns[e.Column].Text;
                    // Strips any earlier arrow and padding before appending the new one, so arrows
                    // never pile up on repeated clicks.
                    string strValue = strHeader.TrimEnd(new char[] { '▼', '▲', ' ' });
                    ListView1.Columns[e.Column].Text = strValue + upDottedLine;
                }
                else if (sort == true)
                {
                    sort = false;
                    string strHeader = this.ListView1.Columns[e.Column].Text;
                    string strValue = strHeader.TrimEnd(new char[] { '▼', '▲', ' ' });
                    ListView1.Columns[e.Column].Text = strValue + downDottedLine;
                }


                // A new comparer is built for each click because it holds the column and direction
                // fixed at construction.
                ListView1.ListViewItemSorter = new ListViewItemComparer(e.Column, this.sort);
                ListView1.Sort();
                int iCounter = this.ListView1.Items.Count;

                // Clears the shading on the previously sorted column and, when a different column
                // was clicked, removes its arrow too.
                if (this.currentCol != -1)
                {
                    for (int i = 0; i < iCounter; i++)
                    {
                        // Subitem colours are only drawn when item-level styling is turned off for
                        // that item.
                        this.ListView1.Items[i].UseItemStyleForSubItems = false;
                        this.ListView1.Items[i].SubItems[this.currentCol].BackColor = Color.White;
                        if (e.Column != this.currentCol)
                        {
                            this.ListView1.Columns[this.currentCol].Text =
                                ListView1.Columns[this.currentCol].Text.TrimEnd(new char[] { '▼', '▲', ' ' });
                        }
                    }
                }

                // Shades the sorted column; currentCol is recorded so the next click can clear
                // this shading.
                for (int i = 0; i < iCounter; i++)
                {
                    this.ListView1.Items[i].UseItemStyleForSubItems = false;
                    this.ListView1.Items[i].SubItems[e.Column].BackColor = Color.WhiteSmoke;

                    this.currentCol = e.Column;
                }
                #endregion
            }
            catch
            { }
        }

        //在文件位置上双击
        private void ListView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (ListView1.SelectedItems.Count > 0)
                {
                    ListViewItem lvi = ListView1.SelectedItems[0];

                    if (lvi != null)
                    {
                        // Column 7 (fullname) is the file's full path, which is passed to
                        // explorer.exe.
                        string strFilePath = lvi.SubItems[7].Text.ToString();
                        System.Diagnostics.Process.Start("explorer.exe", strFilePath);
                    }
                }
            }
            catch
            { }
        }

        #endregion

        #region 右下角按扭
        private void btnCancel_Click(object sender, EventArgs e)
        {
            IsStop = true;
            // Setting DialogResult lets a caller using ShowDialog learn that the user cancelled.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                // Stops any list fill still in progress before the file list is saved.
                IsStop = true;
                // If saving throws, the exception reaches the empty catch below, so DialogResult
                // and Close are skipped.
                SaveImportFileToXML();

                DialogResult = DialogResult.OK;
                Close();

            }
            catch
            { }

        }

        //保存实体后台导入文件存为xml文件
        private void SaveImportFileToXML()
        {
            try
            {

                //1、创建空文档
                XmlDocument doc = new XmlDocument();

                // 2、创建XML声明节
                XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);

                // 把XML声明节添加到XML文档中
                doc.AppendChild(xmldecl);

                // 创建一个根节点(一级)
                XmlElement root = doc.CreateElement("Files");
                doc.AppendChild(root);

                //创建二级节点：
                XmlElement node = doc.CreateElement("FileList");

                // An unfiltered view, so every row of the table is written, not only those of the
                // selected folder.
                dvTree = new System.Data.DataView(fileListTable);
                foreach (System.Data.DataRowView drow in dvTree)
                {
                    XmlElement node2 = doc.CreateElement("File");
                    // Replace removes every occurrence of the prefix text "复件 " from the path, not
                    // only a leading one.
                    node2.SetAttribute("Path", drow["fullname"].ToString().Replace("复件 ", ""));
                    // Name and size are joined with no separator; for example "a.doc" with size
                    // "2048" gives "a.doc2048".
                    node2.SetAttribute("FileNameSize", drow["name"].ToString().Replace("复件 ", "") + drow["size"].ToString());
                    node.AppendChild(node2);
                    // Keeps the form responsive while large tables are written.
                    Application.DoEvents();

                }

                root.AppendChild(node);

                // Saving to a fixed name replaces any earlier file of that name.
                string strFilePath = Application.StartupPath + "\\ImportFiles.xml";
                doc.Save(strFilePath);
            }

            catch (Exception ex)
            {
                // The dialog stays open, so Next does not report a list that was not written.
                MessageBox.Show(ex.Message);
                throw;
            }
        }
        #endregion

        #region 工作项及线程
        private void InitBW()
        {
            // Progress reporting must be enabled or the ReportProgress calls in showFileToListView
            // would throw.
            bw.WorkerReportsProgress = true;
            bw.WorkerSupportsCancellation = true;
            bw.DoWork += new System.ComponentModel.DoWorkEventHandler(bw_DoWork);
            bw.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(bw_ProgressChanged);
            bw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
        }

        /// <summary>
        /// Chooses what bw_DoWork does on the next run; only Is_ShowFolder and Is_ShowFile lead to
        /// any work there.
        /// </summary>
        public enum WorkType
        {
            Is_Search,
            Is_ReadImportFile,
            Is_XmlFile,
            Is_ShowFolder,
            Is_ShowFile
        }
        /// <summary>
        /// Must be set before RunWorkerAsync, since DoWork reads it once at the start.
        /// </summary>
        public WorkType Worktype;

        private void bw_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            switch (Worktype)
            {
                case WorkType.Is_ReadImportFile:
                    break;

                case WorkType.Is_XmlFile:
                    break;

                case WorkType.Is_ShowFolder:
                    // The tree is shown, so its nodes are added on the UI thread.
                    Invoke(new MethodInvoker(delegate { AddTree(0, parentNode); }));
                    break;

                case WorkType.Is_ShowFile:
                    // Passing true makes the fill send each row through ReportProgress instead of
                    // adding it directly.
                    showFileToListView(true);
                    break;
            }
        }

        /// <summary>
        /// Raised on the UI thread by the worker, so the list view can be changed here; UserState
        /// is the eight-string row array.
        /// </summary>
        private void bw_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            try
            {
                string[] arrItem = (string[])e.UserState;

                System.Windows.Forms.ListViewItem lvItem = new System.Windows.Forms.ListViewItem(arrItem);
                lvItem.Checked = true;
                ListView1.Items.Add(lvItem);
                this.Cursor = Cursors.WaitCursor;

            }
            catch
            {
            }

        }

        private void bw_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Restores the Next button and cursor once the worker finishes, whether it was
            // building the tree or filling the list.
            btnNext.Enabled = true;
            this.Cursor = Cursors.Default;
        }
        #endregion

        #region 树
        private void chkShowSubFolder_CheckedChanged(object sender, EventArgs e)
        {
            IsShowSubFolderFile = ((System.Windows.Forms.CheckBox)sender).Checked;
        }

        //烘建树节点目录
        private void showTreeNodeDictory(Crownwood.DotNetMagic.Controls.TreeControl tcFolder)
        {
            try
            {

                // Clearing first lets the tree be rebuilt without leftover nodes.
                tcFolder.Nodes.Clear();

                parentNode = new Crownwood.DotNetMagic.Controls.Node();
                parentNode.Text = "全部";
                // Tag "0" matches the parentID of top-level folders, so AddTree starts from this
                // node with ParentID 0.
                parentNode.Tag = "0";

                tcFolder.Nodes.Add(parentNode);
                tcFolder.ExpandAll();

                // Lets the root node paint before the worker starts building its branches.
                Application.DoEvents();
                Worktype = WorkType.Is_ShowFolder;
                // RunWorkerAsync throws if the worker is still busy; that exception would be
                // swallowed by the catch below.
                bw.RunWorkerAsync();
            }
            catch
            { }

        }

        /// <summary>
        /// Builds the tree depth-first: for each folder whose parentID equals ParentID it adds a
        /// node and recurses with that folder's ID, so recursion depth equals folder depth.
        /// </summary>
        private void AddTree(int ParentID, Crownwood.DotNetMagic.Controls.Node pNode)
        {
            try
            {
                System.Data.DataView dvTree = new System.Data.DataView(folderListTable);
                System.Data.DataView dvFile = new System.Data.DataView(fileListTable);
                // The filter is built as text from the number, so folder IDs must be numeric for
                // the filter and the int.Parse below to work.
                dvTree.RowFilter = "[parentID]=" + ParentID;
                foreach (System.Data.DataRowView drow in dvTree)
                {
                    Crownwood.DotNetMagic.Controls.Node currentNode = new Crownwood.DotNetMagic.Controls.Node();
                    dvFile.RowFilter = "[parentID]=" + drow["ID"];
                    // Labels the node with its last path segment and the count of files directly
                    // in it; for example "D:\docs\a" holding 3 files shows "a(3)".
                    currentNode.Text = getLastDirName(drow["fullname"].ToString()) + "(" + dvFile.Count.ToString() + ")";
                    // The ID is stored as text and later used as the parentID filter when the node
                    // is clicked.
                    currentNode.Tag = drow["ID"].ToString();
                    pNode.Nodes.Add(currentNode);
                    AddTree(int.Parse(drow["ID"].ToString()), currentNode);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the text after the last backslash; when the path ends in a backslash the last
        /// segment is empty and the whole path is returned, so "C:\" stays "C:\".
        /// </summary>
        private string getLastDirName(string path)
        {
            string[] b = path.Split(new char[] { '\\' });
            if (b[b.Length - 1].Length == 0)
                return path;
            return b[b.GetLength(0) - 1];
        }

        /// <summary>
        /// Counts files whose parentID equals the given folder ID and wraps the count in
        /// parentheses, for example "(3)".
        /// </summary>
        private string getFileNumber(int ParentID)
        {
            System.Data.DataView dvTree = new System.Data.DataView(fileListTable);

            dvTree.RowFilter = "[parentID]=" + ParentID;

            return "(" + dvTree.Count + ")";
        }

        private void tcFolder_Click(object sender, EventArgs e)
        {
            // Clearing IsStop re-enables the fill after an earlier Next or Cancel, and the list is
            // emptied so results from different folders never mix.
            IsStop = false;
            ListView1.Items.Clear();
            // Runs on the UI thread with isBw false, so rows are batched and the window is kept
            // responsive through DoEvents.
            showFileToListView(false);
        }

        /// <summary>
        /// Lists the selected folder's own files, or every file when the root is selected, then
        /// adds files of subfolders when that option is on.
        /// </summary>
        private void showFileToListView(bool isBw)
        {
            try
            {
                // SelectedNode can be null when nothing is selected; the resulting exception ends
                // the method in the catch below.
                Crownwood.DotNetMagic.Controls.Node node = tcFolder.SelectedNode;
                string ParentID = node.Tag.ToString();
                dvTree = new System.Data.DataView(fileListTable);


                // With subfolder files on, a folder lists its own files and then those below it.
                // The root has no files of its own, so its subfolders list every file.
                if (!IsShowSubFolderFile || ParentID != "0")
                {
                    // The root has no filter, so with subfolder files off it lists every file in
                    // the table.
                    if (ParentID != "0")
                        dvTree.RowFilter = "[parentID]=" + ParentID;


                    // Items are added to the list view in batches of 100 through AddRange. For
                    // example, 250 rows give two full batches inside the loop and the last 50 are
                    // added after it, without the empty slots of the last batch.
                    ListViewItem[] arrayListViewItem = new ListViewItem[100];
                    int k = 0;

                    foreach (System.Data.DataRowView drow in dvTree)
                    {
                        string[] arrayItem = new string[8];
                        arrayItem[0] = drow["name"].ToString();
                        arrayItem[1] = drow["size"].ToString();
                        arrayItem[2] = drow["ext"].ToString();
                        // The lock-status column is filled with the fixed "未锁定" text for every
                        // row.
                        arrayItem[3] = "未锁定";
                        arrayItem[4] = drow["writetime"].ToString();
                        arrayItem[5] = drow["accesstime"].ToString();
                        arrayItem[6] = drow["creationtime"].ToString();
                        arrayItem[7] = drow["fullname"].ToString();

                        if (isBw)
                        {
                            bw.ReportProgress(1, (object)arrayItem);
                        }
                        else
                        {
                            ListViewItem lvItem = new ListViewItem(arrayItem);
                            lvItem.Checked = true;
                            arrayListViewItem[k] = lvItem;
                            Application.DoEvents();
                        }

                        k++;
                        if (k >= 100)
                        {
                            ListView1.Items.AddRange(arrayListViewItem);
                            arrayListViewItem = new ListViewItem[100];
                            k = 0;
                        }

                        // Rows already batched but not yet added are dropped when the fill stops
                        // here.
                        if (IsStop)
                            return;
                    }

                    // Shrinks the last batch to the rows actually filled so AddRange gets no empty
                    // slots.
                    Array.Resize(ref arrayListViewItem, k);
                    ListView1.Items.AddRange(arrayListViewItem);
                }
                // For the root this is the only source of rows when subfolder files are on,
                // because the block above was skipped.
                if (IsShowSubFolderFile)
                {
                    //获取子节点数据
                    showAllFileToListView(ParentID, isBw);

                }
            }
            catch
            { }

        }

        /// <summary>
        /// Walks the folder table depth-first from ParentID, adding each child folder's direct
        /// files before descending into that folder's own subfolders.
        /// </summary>
        private void showAllFileToListView(string ParentID, bool isBw)
        {
            try
            {
                // Reuses the shared folder view field, while each level keeps its own loop over
                // the rows already enumerated.
                dvFolder = new System.Data.DataView(folderListTable);
                dvFolder.RowFilter = "[parentID]=" + ParentID;
                foreach (System.Data.DataRowView drow in dvFolder)
                {
                    System.Data.DataView dvTree = new System.Data.DataView(fileListTable);

                    dvTree.RowFilter = "[parentID]=" + drow["ID"];

                    foreach (System.Data.DataRowView drow2 in dvTree)
                    {
                        string[] arrayItem = new string[8];
                        arrayItem[0] = drow2["name"].ToString();
                        arrayItem[1] = drow2["size"].ToString();
                        arrayItem[2] = drow2["ext"].ToString();
                        arrayItem[3] = "未锁定";
                        arrayItem[4] = drow2["writetime"].ToString();
                        arrayItem[5] = drow2["accesstime"].ToString();
                        arrayItem[6] = drow2["creationtime"].ToString();
                        arrayItem[7] = drow2["fullname"].ToString();
                        ListViewItem lvItem = new ListViewItem(arrayItem);
                        lvItem.Checked = true;
                        // Items are added one at a time here rather than in batches, and IsStop is
                        // not checked in this walk.
                        ListView1.Items.Add(lvItem);
                        if (!isBw)
                            Application.DoEvents();
                    }

                    // Recursion descends one folder level at a time, so every folder below the
                    // start is visited exactly once when IDs form a tree.
                    showAllFileToListView(drow["ID"].ToString(), isBw);
                }
            }
            catch
            { }
        }



        #endregion


    }
}
