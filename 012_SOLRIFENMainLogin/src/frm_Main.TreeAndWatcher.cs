/*
 * Builds the main window's result tabs, folder tree, folder deletion and drive watching, all
 * feeding one shared BackgroundWorker, bw. TranTabInit builds or reuses the "相同", "相似" and "不同"
 * list tabs for the import comparison; Trantype picks which of them it touches. folderTreeShow and
 * AddTreeNode turn SolrifenOpts folder records into TreeControl nodes, and each node's Tag holds
 * the folder id. ShowAllFile and import_file_into send row arrays through bw.ReportProgress so the
 * worker's progress side fills the lists, and folder_delete restarts bw in Is_ShowFile mode after
 * removing folders. MyFileSystemWatcher watches local drives, and watch_ValidateDirectory decides
 * which change events are Word or text documents outside system, temp and program paths.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Reflection;
using System.Collections.Generic;

using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.Utility;
using SOLRIFEN.Log;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.Common.Resources;
using SOLRIFEN.ZSTXManage;


using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using TabPage = Crownwood.DotNetMagic.Controls.TabPage;
using Microsoft.VisualBasic;
using SOLRIFEN.Common.PlugInInterface;
using SOLRIFEN.FileSeach;

namespace SOLRIFEN.MainLogin
    {
    public partial class frm_Main : Form
        {
        private int editfileID = 0;
        private bool IsNewFile = false;
        private bool IsEditfile = false;
        /// <summary>
        /// Set once an edited document has been saved, so later saves of the same document go to
        /// the same folder id.
        /// </summary>
        private int savefolderID = 0;// The folder an edited document was first saved into; later saves register it there.
        private DragType dragType = DragType.None;
        private string LastBackupDatetime = "";
        private MDIClass mdi = new MDIClass();
        private int Trantype = 0;

        private frm_FileNew frmfilenew = null;

        #region 变量定义

        private bool changesize = false;
        private List<SOLRIFEN_FileList> searchfilelist = new List<SOLRIFEN_FileList>();
        private List<SOLRIFEN_FileList> importfilelist = new List<SOLRIFEN_FileList>();
        private List<string[]> flist = new List<string[]>();
        private int filecount = 0;
        private Hashtable formObjects = new Hashtable();
        /// <summary>
        /// Plug-in folder beside the executable's startup directory.
        /// </summary>
        private string strPlugInPath = Path.Combine(Application.StartupPath, "PlugIn");
        /// <summary>
        /// Menu definition file, resolved against the application domain's base directory rather
        /// than the startup path.
        /// </summary>
        private string file = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Menus.xml");
        private Assembly assembly = null;
        private int _image = -1;

        Hashtable HasFolder = new Hashtable();
        #endregion

        #region 初始化窗体
        public frm_Main()
            {
            // InitializeComponent must run first, because txtCZ and the other designer controls
            // only exist afterwards, and InitBW then sets up the shared worker.
            InitializeComponent();
            txtCZ.BackColor = Color.White;
            InitBW();

            }
        /// <summary>
        /// Lets a control take part in folder drag-and-drop. AllowDrop must be true or DragEnter
        /// and DragDrop never fire.
        /// </summary>
        public void FolderDragDropInit(Control ctl)
            {
            ctl.GiveFeedback += new GiveFeedbackEventHandler(Folder_GiveFeedback);
            ctl.DragEnter += new DragEventHandler(Folder_DragEnter);
            ctl.DragDrop += new DragEventHandler(Folder_DragDrop);
            ctl.AllowDrop = true;
            }
        /// <summary>
        /// Forces the NoMove2D cursor for the whole drag, whatever drop effect the target reports.
        /// </summary>
        private void Folder_GiveFeedback(Object sender, GiveFeedbackEventArgs e)
            {
            Cursor.Current = Cursors.NoMove2D;
            }

        DoubleBufferListView lvallfile = null;
        DoubleBufferListView lvlikefile = null;
        DoubleBufferListView lvalikefile = null;
        DoubleBufferListView lvnotlikefile = null;
        ListView lvtempfile = null;
        ListView lvlockfile = null;
        ListView lvplanfile = null;
        ListView lvnearfile = null;
        ListView lvrecoverfile = null;
        DoubleBufferListView lvImportfile = null;
        ListView lvImportFolder = null;
        ListView lvFindFile = null;
        SplitContainer oneseftsp = null;

        TabbedGroups tbgImportFile = null;
        Label lvstatus = new Label();

        /// <summary>
        /// Six independent drag flags, one per file list that can start a drag.
        /// </summary>
        bool[] IsDragDropFile = new bool[6];
        bool IsDragDropFolder = false;

        int TranFileNum = 0;
        int TranCount = 0;
        int TranAlikeCount = 0;
        int TranlikeCount = 0;
        int TranNotlikeCount = 0;
        bool isNotItemChecked = false;
        string oldname = "";
        string oldpath = "";
        int itemindex = 0;


        /// <summary>
        /// Shared by every producer in this file: ShowAllFile and import_file_into post rows
        /// through ReportProgress, and folder_delete starts it again, so a run must end before
        /// RunWorkerAsync is called again.
        /// </summary>
        private BackgroundWorker bw = new BackgroundWorker();
        /// <summary>
        /// Each entry is a string array describing a saved file.
        /// </summary>
        List<string[]> Savefileinfo = new List<string[]>();

        private bool m_IsShowChildFils = false;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 窗口初始化
        /// </summary>
        private void TranTabInit()
            {
            // Only runs after both the import tab group and its split container exist, so calling
            // it earlier does nothing. Trantype 0 prepares all three result tabs, while 1, 2 and 3
            // prepare only the "相同", "相似" or "不同" tab respectively.
            if (tbgImportFile == null || oneseftsp == null)
                {
                return;
                }

            bool has = false;

            // Shows the lower panel that holds the result tabs. tbgImportFile_PageCloseRequest
            // collapses it again when its last tab closes.
            oneseftsp.Panel2Collapsed = false;
            //相同
            if (Trantype == 0 || Trantype == 1)
                {
                has = false;
                // Matches by substring of the title. An existing page is selected and its list
                // emptied for reuse instead of being built again, so repeated imports never stack
                // duplicate tabs.
                foreach (TabPage tp in tbgImportFile.ActiveLeaf.TabPages)
                    {
                    if (tp.Title.Contains("相同"))
                        {
                        tp.Selected = true;
                        lvalikefile.Items.Clear();
                        has = true;
                        }
                    }
                if (!has)
                    {
                    // The identical-file list has nine columns, the last holding the matching
                    // file's path. Unlike the other two lists it gets no column sorter, image list
                    // or MouseDown handler, and it uses MouseClick to show the matching file.
                    lvalikefile = new DoubleBufferListView();
                    ColumnHeader ch1 = new ColumnHeader();
                    ch1.Width = 150;
                    ch1.Text = "名称";
                    ColumnHeader ch2 = new ColumnHeader();
                    ch2.Width = 80;
                    ch2.Text = "大小";
                    ColumnHeader ch3 = new ColumnHeader();
                    ch3.Width = 80;
                    ch3.Text = "类型";
                    ColumnHeader chHEAD4 = new ColumnHeader();
                    chHEAD4.Width = 80;
                    chHEAD4.Text = "锁定状态";
                    ColumnHeader chHEAD5 = new ColumnHeader();
                    chHEAD5.Width = 80;
                    chHEAD5.Text = "修改日期";
                    ColumnHeader chHEAD6 = new ColumnHeader();
                    chHEAD6.Width = 80;
                    chHEAD6.Text = "访问日期";
                    ColumnHeader chHEAD7 = new ColumnHeader();
                    chHEAD7.Width = 80;
                    chHEAD7.Text = "创建日期";
                    ColumnHeader ch4 = new ColumnHeader();
                    ch4.Width = 300;
                    ch4.Text = "文件路径";
                    ColumnHeader ch5 = new ColumnHeader();
                    ch5.Width = 300;
                    ch5.Text = "相同文件";

                    lvalikefile.Columns.Add(ch1);
                    lvalikefile.Columns.Add(ch2);
                    lvalikefile.Columns.Add(ch3);
                    lvalikefile.Columns.Add(chHEAD4);
                    lvalikefile.Columns.Add(chHEAD5);
                    lvalikefile.Columns.Add(chHEAD6);
                    lvalikefile.Columns.Add(chHEAD7);
                    lvalikefile.Columns.Add(ch4);
                    lvalikefile.Columns.Add(ch5);


                    lvalikefile.View = View.Details;
                    lvalikefile.FullRowSelect = true;
                    lvalikefile.AllowDrop = true;
                    lvalikefile.CheckBoxes = true;
                    // A single click previews the row, and the mouse click handler shows its
                    // counterpart.
                    lvalikefile.Click += new EventHandler(previewalikefile);
                    lvalikefile.MouseClick += new MouseEventHandler(ShowLikeFile);
                    lvalikefile.DoubleClick += new EventHandler(rmfilePreview_Click);
                    lvalikefile.ItemDrag += new ItemDragEventHandler(listViewALike_ItemDrag);
                    lvalikefile.ItemChecked += new ItemCheckedEventHandler(listView_ItemChecked);
                    lvalikefile.ContextMenuStrip = rmnuTranFile;

                    // The tab is added to the active leaf, which is the same leaf the reuse scan
                    // searched.
                    TabPage tbpageALike = NewTabPage(Common.TabType.other, "相同", lvalikefile);
                    tbgImportFile.ActiveLeaf.TabPages.Add(tbpageALike);
                    }
                }

            //类似
            if (Trantype == 0 || Trantype == 2)
                {
                has = false;
                foreach (TabPage tp in tbgImportFile.ActiveLeaf.TabPages)
                    {
                    if (tp.Title.Contains("相似"))
                        {
                        tp.Selected = true;
                        lvlikefile.Items.Clear();
                        has = true;
                        }
                    }
                if (!has)
                    {
                    // The similar-file list also has nine columns, the ninth naming the similar
                    // file. It allows multi-select and grid lines, and it sorts through the shared
                    // column sorter.
                    lvlikefile = new DoubleBufferListView();
                    ColumnHeader ch1 = new ColumnHeader();
                    ch1.Width = 150;
                    ch1.Text = "名称";
                    ColumnHeader ch2 = new ColumnHeader();
                    ch2.Width = 60;
                    ch2.Text = "大小";
                    ColumnHeader ch3 = new ColumnHeader();
                    ch3.Width = 60;
                    ch3.Text = "类型";
                    ColumnHeader ch4 = new ColumnHeader();
                    ch4.Width = 80;
                    ch4.Text = "锁定状态";
                    ColumnHeader ch5 = new ColumnHeader();
                    ch5.Width = 80;
                    ch5.Text = "修改日期";
                    ColumnHeader ch6 = new ColumnHeader();
                    ch6.Width = 80;
                    ch6.Text = "访问日期";
                    ColumnHeader ch7 = new ColumnHeader();
                    ch7.Width = 80;
                    ch7.Text = "创建日期";
                    ColumnHeader ch8 = new ColumnHeader();
                    ch8.Width = 300;
                    ch8.Text = "文件路径";
                    ColumnHeader ch9 = new ColumnHeader();
                    ch9.Width = 300;
                    ch9.Text = "相似文件";
                    lvlikefile.Columns.Add(ch1);
                    lvlikefile.Columns.Add(ch2);
                    lvlikefile.Columns.Add(ch3);
                    lvlikefile.Columns.Add(ch4);
                    lvlikefile.Columns.Add(ch5);
                    lvlikefile.Columns.Add(ch6);
                    lvlikefile.Columns.Add(ch7);
                    lvlikefile.Columns.Add(ch8);
                    lvlikefile.Columns.Add(ch9);
                    lvlikefile.View = View.Details;
                    lvlikefile.FullRowSelect = true;
                    lvlikefile.MultiSelect = true;
                    lvlikefile.CheckBoxes = true;
                    lvlikefile.GridLines = true;
                    lvlikefile.ContextMenuStrip = rmnuTranFile;
                    lvlikefile.Click += new EventHandler(previewlikefile);
                    lvlikefile.DoubleClick += new EventHandler(rmfilePreview_Click);
                    lvlikefile.ColumnClick += new ColumnClickEventHandler(lvw_ColumnClick);
                    // The same lvwColumnSorter instance is given to the similar and different
                    // lists, so any sort state it keeps is shared between them.
                    lvlikefile.ListViewItemSorter = lvwColumnSorter;
                    lvlikefile.SmallImageList = imageList1;
                    // MouseDown updates which file-menu items are enabled before the shared
                    // context menu rmnuTranFile opens.
                    lvlikefile.MouseDown += new MouseEventHandler(FileMenuEnabled);
                    lvlikefile.ItemDrag += new ItemDragEventHandler(listViewLike_ItemDrag);
                    lvlikefile.ItemChecked += new ItemCheckedEventHandler(listView_ItemChecked);


                    TabPage tbpageLike = NewTabPage(Common.TabType.other, "相似", lvlikefile);
                    tbgImportFile.ActiveLeaf.TabPages.Add(tbpageLike);
                    }

                }
            //不相似
            if (Trantype == 0 || Trantype == 3)
                {
                has = false;
                foreach (TabPage tp in tbgImportFile.ActiveLeaf.TabPages)
                    {
                    // A title containing "不同" marks the different-files tab, and it is reused the
                    // same way as the other two.
                    if (tp.Title.Contains("不同"))
                        {
                        tp.Selected = true;
                        lvnotlikefile.Items.Clear();
                        has = true;
                        }
                    }
                if (!has)
                    {
                    // The different-file list has eight columns and, unlike the other two, no
                    // counterpart-file column.
                    lvnotlikefile = new DoubleBufferListView();
                    ColumnHeader ch1 = new ColumnHeader();
                    ch1.Width = 150;
                    ch1.Text = "名称";
                    ColumnHeader ch2 = new ColumnHeader();
                    ch2.Width = 60;
                    ch2.Text = "大小";
                    ColumnHeader ch3 = new ColumnHeader();
                    ch3.Width = 60;
                    ch3.Text = "类型";
                    ColumnHeader ch4 = new ColumnHeader();
                    ch4.Width = 80;
                    ch4.Text = "锁定状态";
                    ColumnHeader ch5 = new ColumnHeader();
                    ch5.Width = 80;
                    ch5.Text = "修改日期";
                    ColumnHeader ch6 = new ColumnHeader();
                    ch6.Width = 80;
                    ch6.Text = "访问日期";
                    ColumnHeader ch7 = new ColumnHeader();
                    ch7.Width = 80;
                    ch7.Text = "创建日期";
                    ColumnHeader ch8 = new ColumnHeader();
                    ch8.Width = 300;
                    ch8.Text = "文件路径";

                    lvnotlikefile.Columns.Add(ch1);
                    lvnotlikefile.Columns.Add(ch2);
                    lvnotlikefile.Columns.Add(ch3);
                    lvnotlikefile.Columns.Add(ch4);
                    lvnotlikefile.Columns.Add(ch5);
                    lvnotlikefile.Columns.Add(ch6);
                    lvnotlikefile.Columns.Add(ch7);
                    lvnotlikefile.Columns.Add(ch8);

                    lvnotlikefile.View = View.Details;
                    lvnotlikefile.FullRowSelect = true;
                    lvnotlikefile.MultiSelect = true;
                    lvnotlikefile.CheckBoxes = true;
                    lvnotlikefile.GridLines = true;
                    lvnotlikefile.ContextMenuStrip = rmnuTranFile;

                    // Reuses the similar list's preview handler, so both lists preview the same
                    // way.
                    lvnotlikefile.Click += new EventHandler(previewlikefile);
                    lvnotlikefile.DoubleClick += new EventHandler(rmfilePreview_Click);

                    lvnotlikefile.ColumnClick += new ColumnClickEventHandler(lvw_ColumnClick);
                    lvnotlikefile.ListViewItemSorter = lvwColumnSorter;
                    lvnotlikefile.SmallImageList = imageList1;


                    lvnotlikefile.MouseDown += new MouseEventHandler(FileMenuEnabled);
                    lvnotlikefile.ItemDrag += new ItemDragEventHandler(listViewNotLike_ItemDrag);
                    lvnotlikefile.ItemChecked += new ItemCheckedEventHandler(listView_ItemChecked);


                    TabPage tbpageNotLike = NewTabPage(Common.TabType.other, "不同", lvnotlikefile);
                    tbgImportFile.ActiveLeaf.TabPages.Add(tbpageNotLike);
                    }

                }
            }

        private void tbgImportFile_PageCloseRequest(TabbedGroups tg, TGCloseRequestEventArgs e)
            {
            // The page count is read before the closing page is removed, so a count of 1 means the
            // leaf is about to become empty and the panel is hidden.
            if (((TabGroupLeaf)tg.ActiveLeaf).Count == 1)
                {
                oneseftsp.Panel2Collapsed = true;
                }
            }
        #endregion

        #region
        private void import_file_into()
            {
            // Replays every prepared row in flist to the worker's progress side in list order. i
            // travels as the percentProgress argument and the array as UserState, and DoEvents
            // keeps the window responsive between reports.
            int i = 0;
            DateTime time_start = DateTime.Now;
            DateTime time_end = Import_endTime;

            foreach (string[] strs in flist)
                {
                bw.ReportProgress(i, strs);
                Application.DoEvents();
                i++;
                }
            }
        #endregion

        #region 显示目录树信息
        public void folderTreeShow(TreeControl tcFolder, ConnInfo cnnInfo)
            {
            tcFolder.ImageList = imageList1;
            try
                {
                // The root node "全部" carries Tag 0, the id that ShowAllFile passes to
                // getFolderFile when the root is selected.
                Node node = new Node("全部");
                node.Tag = 0;
                node.Tooltip = "全部文件";
                node.Image = imageList1.Images["SOLRIFEN_SystemView_Tree_Root"];
                node.SelectedImage = imageList1.Images["SOLRIFEN_SystemView_Tree_RootSelected"];
                tcFolder.Nodes.Add(node);

                // Top-level folders are added as one flat level under the root. Any exception is
                // swallowed, so a failure can leave a partly filled tree with only the root or
                // some children.
                IList folderTrees = SolrifenOpts.SelectFolder(cnnInfo);

                foreach (SOLRIFEN_FolderTree folder in folderTrees)
                    {

                    Node subnode = new Node(folder.FolderName);
                    subnode.Tag = folder.Id;
                    subnode.Tooltip = folder.Remark;
                    subnode.Image = imageList1.Images["SOLRIFEN_SystemView_Tree_Root"];
                    subnode.SelectedImage = imageList1.Images["SOLRIFEN_SystemView_Tree_RootSelected"];
                    node.Nodes.Add(subnode);
                    }
                // The root is expanded and selected so the tree opens with the whole collection in
                // view.
                node.Expand();
                node.Select();
                }
            catch
                {
                }
            }

        //AddTreeNodeLeave
        private void AddTreeNodeLeave(List<SOLRIFEN_FolderTree> subTrees, Node treeNode, int treeType, ConnInfo cnnInfo, int subTreeId)
            {

            // Adds only the given list as one level of children under treeNode, with no recursion
            // into grandchildren, and then expands the whole branch.
            List<SOLRIFEN_FolderTree> MySubTree = SolrifenOpts.SelectChildFolder(cnnInfo, subTreeId);

            foreach (SOLRIFEN_FolderTree item1 in subTrees)
                {
                Node subnode = new Node(item1.FolderName);
                subnode.Tag = item1.Id;
                subnode.Tooltip = item1.Remark;
                subnode.Image = imageList1.Images["SOLRIFEN_SystemView_Tree_Root"];
                subnode.SelectedImage = imageList1.Images["SOLRIFEN_SystemView_Tree_RootSelected"];
                treeNode.Nodes.Add(subnode);
                }
            treeNode.ExpandAll();
            }

        private void AddTreeNode(List<SOLRIFEN_FolderTree> subTrees, Node treeNode, int treeType, ConnInfo cnnInfo)
            {
            // Builds the subtree depth-first with one SelectChildFolder query per added node. For
            // example, given [A] where A has children B and C and B has child D, it adds A,
            // queries A, adds B, queries B, adds D, queries D and finds nothing, then adds C and
            // queries C, which makes four queries in total.
            List<SOLRIFEN_FolderTree> MySubTree = null;

            foreach (SOLRIFEN_FolderTree item1 in subTrees)
                {
                Node subnode = new Node(item1.FolderName);
                subnode.Tag = item1.Id;
                subnode.Tooltip = item1.Remark;
                subnode.Image = imageList1.Images["SOLRIFEN_SystemView_Tree_Root"];
                subnode.SelectedImage = imageList1.Images["SOLRIFEN_SystemView_Tree_RootSelected"];
                treeNode.Nodes.Add(subnode);
                MySubTree = SolrifenOpts.SelectChildFolder(cnnInfo, item1.Id);

                // Recurses only when children exist, so leaves stop the descent. treeType and
                // cnnInfo are passed down unchanged.
                if (MySubTree.Count > 0)
                    {
                    AddTreeNode(MySubTree, subnode, treeType, cnnInfo);
                    }
                }

            }
        #endregion

        #region 初始化文件信息列表中的文件信息
        public void ShowAllFile(int folderID, int fileType)
            {
            //显示文件夹文件信息
            if (tcFolder.SelectedNode == null)
                return;

            // The folder id is parsed from the selected tree node's Tag. With no selection the
            // method returns before touching the database.
            List<SOLRIFEN_FileList> filelist = SolrifenOpts.getFolderFile(cnnInfo, int.Parse(tcFolder.SelectedNode.Tag.ToString()), fileType);

            string path = "";
            if (filelist.Count > 0)
                {
                // j caches the last folder id so GetFolderPath runs only when the folder changes.
                // Files in folders 5, 5, 7 cost two path lookups, and a first file whose folderID
                // is 0 equals the starting j, so its path stays "".
                int i = 0, j = 0;
                string[] bw_object = null;
                foreach (SOLRIFEN_FileList file in filelist)
                    {

                    // Each row is an 11-slot array: name, size, type, lock text, modify, access
                    // and create dates, folder path, delete flag, id and remark. Whatever reads
                    // UserState relies on this slot order.
                    bw_object = new string[11];
                    //不相同文件夹查找文件相对路径,减少和数据库的交互
                    if (j != file.folderID)
                        {
                        j = file.folderID;
                        //路径
                        path = SOLRIFENFunction.GetFolderPath(cnnInfo, j, "");
                        }
                    //用于添加的ListView
                    bw_object[0] = file.fileName.ToString();
                    bw_object[1] = file.fileSize.ToString();
                    bw_object[2] = file.fileType.ToString();
                    // Only islock == 1 counts as locked, and every other value shows as unlocked.
                    bw_object[3] = (file.islock == 1) ? "锁定" : "未锁定";
                    bw_object[4] = file.modifyDate.ToString();
                    bw_object[5] = file.fileLastDate.ToString();
                    bw_object[6] = file.fileCreateDate.ToString();
                    bw_object[7] = path;
                    bw_object[8] = file.isdelete.ToString();
                    bw_object[9] = file.id.ToString();
                    bw_object[10] = file.remark;
                    // The running index goes out as percentProgress, so it counts rows rather than
                    // holding a 0–100 percentage.
                    bw.ReportProgress(i, bw_object);

                    Application.DoEvents();
                    i++;
                    }
                }
            }
        #endregion

        #region 查看文件内容

        #region 比较文件
        /// <summary>
        /// 比较文件
        /// </summary>
        /// <param name="filename1">文件路径</param>
        /// <param name="filename2"></param>
        private void CompareFile(string filename1, string filename2)
            {
            // Opens the diff window modally, so the caller waits until the user closes it.
            SOLRIFEN.FileDiff.frm_FileDiff difffile = new SOLRIFEN.FileDiff.frm_FileDiff();
            difffile.FileName1 = filename1;
            difffile.FileName2 = filename2;
            difffile.ShowDialog();
            }
        #endregion
        #endregion

        #region 顶层文件夹,删除文件夹操作

        /// <summary>
        /// 删除目录
        /// </summary>
        /// <param name="tcFolder"></param>
        /// <param name="cnnInfo"></param>
        public void folder_delete(TreeControl tcFolder, ConnInfo cnnInfo)
            {
            // Nothing happens without a selection. Only a multi-folder selection asks for
            // confirmation, and a single folder goes straight to the checks below.
            if (tcFolder.SelectedNode == null)
                {
                MessageBox.Show("请选择要删除的目录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
                }

            if (tcFolder.SelectedNodes.Count > 1)
                {
                string nodes = "";
                for (int i = 0; i < tcFolder.SelectedNodes.Count; i++)
                    nodes += tcFolder.SelectedNodes[i].Text + "\n";

                if (MessageBox.Show("确定要删除以下所选择的目录?\n\n" + nodes, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                }

            string message = "";

            // Every selected folder is checked before anything is deleted. message keeps the
            // reason from the latest matching check, and a non-empty message cancels the whole
            // batch.
            for (int i = 0; i < tcFolder.SelectedNodes.Count; i++)
                {
                Node item = tcFolder.SelectedNodes[i];
                // Child nodes in the tree block deletion even when the folder on disk is empty.
                if (item.Nodes.Count > 0)
                    {
                    message = item.Text + "不为空\n";
                    }

                string path = SOLRIFENFunction.GetFolderPath(cnnInfo, Convert.ToInt16(item.Tag), "");//把路径带出来

                // The folder's path on disk must hold no subdirectories and no files, so only
                // empty directories reach the deletion loop.
                if (Directory.Exists(path))
                    {
                    string[] folders = Directory.GetDirectories(path);   //获取所有的子目录 
                    string[] files = Directory.GetFiles(path);  //获取所有的文件名称

                    if (folders.Length > 0)
                        message = item.Text + "目录下有子目录\n";

                    if (files.Length > 0)
                        message = item.Text + "目录下有文件\n";

                    if (folders.Length > 0 && files.Length > 0)
                        message = item.Text + "目录下有子目录及文件\n";
                    }
                }

            if (message != "")
                {
                MessageBox.Show(message + "\n不能删除", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
                }

            SelectedNodeCollection nodes1 = tcFolder.SelectedNodes;

            for (int i = 0; i < nodes1.Count; i++)
                {
                Node node = nodes1[i];
                string path = SOLRIFENFunction.GetFolderPath(this.cnnInfo, Convert.ToInt16(node.Tag), "");//把路径带出来

                // Return codes -3, -1, 0 and 1 all take the success branch, and -2 or any other
                // value reports a failure and leaves the node in place.
                switch (SolrifenOpts.solrifen_delFolder(cnnInfo, Convert.ToInt16(node.Tag), true))
                    {
                    case -3:
                    case -1:
                    case 0:
                    case 1:
                        // Asks once per folder. Yes removes the directory recursively, and if that
                        // throws, deleteFiles clears file attributes before one more recursive
                        // delete.
                        if (MessageBox.Show("连目录文件一起删除吗", "删除目录", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                            if (Directory.Exists(path))
                                {
                                try
                                    {
                                    Directory.Delete(path, true);
                                    }
                                catch
                                    {
                                    deleteFiles(path);
                                    Directory.Delete(path, true);
                                    }
                                }
                            }

                        MessageBox.Show(node.Text + "目录删除成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "删除文件夹", "文件管理", "新建文件夹成功:文件夹" + node.Text, MessageLevel.Caution);


                        // The node is removed from the tree and from the selection, and i steps
                        // back so the item that shifted into slot i is not skipped. With [A, B], A
                        // goes at i=0, i becomes -1 and then 0, and B is handled next.
                        tcFolder.SelectedNodes[i].Remove();
                        nodes1.RemoveAt(i);
                        i--;
                        break;
                    case -2:
                        MessageBox.Show("删除数据失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    default:
                        MessageBox.Show("删除数据失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                // Runs whatever the answer above was. A non-recursive Delete succeeds only on an
                // empty directory, which the earlier checks required, and throws IOException
                // otherwise.
                if (Directory.Exists(path))
                    Directory.Delete(path);


                }
            // The file lists are emptied, then the worker restarts in Is_ShowFile mode to reload
            // them. RunWorkerAsync throws InvalidOperationException if the worker is still busy.
            lvallfile.Items.Clear();
            lvlockfile.Items.Clear();

            Worktype = WorkType.Is_ShowFile;
            bw.RunWorkerAsync();
            }
        /// <summary>
        /// 删除目录
        /// </summary>
        /// <param name="strDir"></param>
        private void deleteFiles(string strDir)
            {
            // Resets every file to Normal attributes so read-only files can be deleted, removes
            // the files, then deletes each subdirectory recursively.
            string path = "";
            try
                {
                if (Directory.Exists(strDir))
                    {
                    string[] folders = Directory.GetDirectories(strDir);   //获取所有的子目录 
                    string[] files = Directory.GetFiles(strDir);  //获取所有的文件名称 
                    foreach (string item in files)
                        {
                        FileInfo fileInfo = new System.IO.FileInfo(item);
                        fileInfo.Attributes = FileAttributes.Normal;
                        File.Delete(item);
                        }

                    foreach (string item in folders)
                        {
                        // path records the subdirectory being deleted, so the catch below retries
                        // on that subdirectory. If the failure happens before this loop, path is
                        // still "", Directory.Exists("") is false, and the retry returns at once.
                        path = item;

                        Directory.Delete(item, true);
                        }
                    //递归 否则无法删除被只读的子文件夹 
                    }
                }
            catch
                {
                deleteFiles(path);
                }
            }
        #endregion

        #region 文件监控
        /// <summary>
        /// 监控本地硬盘及移动盘
        /// </summary>
        private void MyFileSystemWatcher()
            {
            // Collects fixed drives and only those removable drives that are ready now. A drive
            // inserted later is not watched until this runs again.
            DriveInfo[] drives = DriveInfo.GetDrives();
            string drivePaths = "";
            foreach (DriveInfo drive in drives)
                {
                switch (drive.DriveType)
                    {
                    case DriveType.Fixed:
                        drivePaths += drive.Name + ";";
                        break;
                    case DriveType.Removable:
                        if (drive.IsReady)
                            drivePaths += drive.Name + ";";
                        break;
                    default:
                        break;
                    }
                }

            // Every drive name ends with ";", so the split leaves an empty last element, and the
            // loop stops one short of it. "C:\;D:\;" splits into three elements and creates
            // watchers at indexes 0 and 1, leaving the last slot unassigned.
            string[] paths = drivePaths.Split(new char[] { ';' });
            _watch = new FileSystemWatcher[paths.Length];
            for (int i = 0; i < paths.Length - 1; i++)
                {
                _watch[i] = new FileSystemWatcher();
                _watch[i].Path = paths[i];
                // Each watcher covers the whole drive, including subdirectories, and reports name,
                // directory, last-write and last-access changes. No SynchronizingObject is set, so
                // the handlers run on thread-pool threads rather than the UI thread.
                _watch[i].NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite | NotifyFilters.LastAccess;
                _watch[i].Filter = "*.*";
                _watch[i].IncludeSubdirectories = true;
                _watch[i].EnableRaisingEvents = true;
                _watch[i].Created += new FileSystemEventHandler(_watch_Created);
                _watch[i].Changed += new FileSystemEventHandler(_watch_Changed);
                _watch[i].Renamed += new RenamedEventHandler(_watch_Renamed);
                _watch[i].Deleted += new FileSystemEventHandler(_watch_Deleted);
                }
            }

        /// <summary>
        /// 判断变动的文件是否需要处理
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool watch_ValidateDirectory(FileSystemEventArgs e)
            {
            // Only paths ending in .doc, .docx or .txt pass. EndsWith here is case-sensitive, so
            // ".DOC" is rejected, and the cheap extension test runs before the costlier checks.
            if (!(e.FullPath.EndsWith(".doc") || e.FullPath.EndsWith(".docx") || e.FullPath.EndsWith(".txt")))
                return false;

            //程序目录
            if (e.FullPath.Contains(AppDomain.CurrentDomain.BaseDirectory))
                return false;

            //临时文件
            string fileName = Path.GetFileName(e.FullPath);
            // Names starting "~$" are skipped. The extension test already guarantees at least four
            // characters, so Substring(0, 2) cannot run past the end.
            if (fileName.Substring(0, 2) == "~$")
                return false;

            // DirectoryInfo.FullName gives the full form of the TEMP path before matching. If TEMP
            // is unset, GetEnvironmentVariable returns null and DirectoryInfo throws
            // ArgumentNullException.
            string tempPath = new DirectoryInfo(Environment.GetEnvironmentVariable("TEMP")).FullName;
            if (e.FullPath.Contains(tempPath))
                return false;

            // Paths containing these two fixed folder fragments are ignored.
            if (e.FullPath.Contains("\\360\\360sd"))
                return false;

            if (e.FullPath.Contains("\\Tencent\\QQ"))
                return false;

            //系统目录
            int size = 500;
            // GetWindowsDirectory writes the Windows directory into this buffer of up to 500
            // characters. Every path containment test here is a case-sensitive substring match.
            StringBuilder winDir = new StringBuilder(size);
            GetWindowsDirectory(winDir, size);
            if (e.FullPath.Contains(winDir.ToString()))
                return false;

            return true;
            }
        #endregion
        }
    }
