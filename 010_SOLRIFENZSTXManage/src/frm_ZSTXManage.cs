/*
 * Shows custom categories as a one-level tree under a root node tagged 0, in one of two modes
 * chosen by isselectzstxedit before the form loads. In management mode the context menu adds,
 * renames and deletes categories through SolrifenOpts, and a rename is finished in the
 * AfterLabelEdit handler. In file mode a double-click or the menu links or unlinks the file in
 * fileID to the selected categories and closes the dialog with OK. Node Tags hold category ids
 * that every handler casts back to int, and each successful change is logged under the current
 * user's name.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;
using System.Collections.Generic;

using SOLRIFEN.Entity;
using SOLRIFEN.Utility;
using SOLRIFEN.Log;
using SOLRIFEN.DBCommon;
using SOLRIFEN.GeneralUtility;

using SOLRIFEN.Common.Resources;

namespace SOLRIFEN.ZSTXManage
{
    public class frm_ZSTXManage : System.Windows.Forms.Form
    {
        public SOLRIFEN_User solrifenUser;
        public CurrentInfo CurrentUserInfo;
        public ConnInfo cnnInfo;
        /// <summary>
        /// Read only in Load and DoubleClick, so it has to be set before the form is shown.
        /// </summary>
        public bool isselectzstxedit = false;
        /// <summary>
        /// Id of the file being classified; 0 makes filefl and filefldel return without doing
        /// anything.
        /// </summary>
        public int fileID = 0;

        /// <summary>
        /// Suffix for the next default category name; zstx_Add moves it past taken names and raises
        /// it again after each successful add.
        /// </summary>
        private int count = 1;

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuFlAdd;
        private System.Windows.Forms.ToolStripMenuItem mnuFlRename;
        private System.Windows.Forms.ToolStripMenuItem mnuFlDelete;
        private System.Windows.Forms.ImageList imglst;
        private Crownwood.DotNetMagic.Controls.TreeControl treeControl1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuflFile;
        private System.Windows.Forms.ToolStripMenuItem mnufldel;
        private System.ComponentModel.IContainer components = null;

        public frm_ZSTXManage()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        /// <summary>
        /// Fills the image list before building the tree, because zstxTreeShow looks images up by
        /// key in it, then leaves visible only the menu items of the current mode.
        /// </summary>
        private void frm_ZSTXManage_Load(object sender, System.EventArgs e)
        {
            Hashtable imagelist = SourcesWarehouse.GetPictureSourcesSet("SOLRIFEN_");
            foreach (DictionaryEntry image in imagelist)
                imglst.Images.Add(image.Key.ToString(), (System.Drawing.Image)image.Value);
            zstxTreeShow();
            if (isselectzstxedit)
            {
                mnuflFile.Visible = true;
                mnufldel.Visible = true;
                mnuFlAdd.Visible = false;
                mnuFlDelete.Visible = false;
                mnuFlRename.Visible = false;
            }
            else
            {
                mnuFlAdd.Visible = true;
                mnuFlDelete.Visible = true;
                mnuFlRename.Visible = true ;
                mnuflFile.Visible = false;
                mnufldel.Visible = false;
            }

            this.treeControl1.SetTreeControlStyle((Crownwood.DotNetMagic.Controls.TreeControlStyles)6);

        }

        private void zstxTreeShow()
        {
            treeControl1.Nodes.Clear();
            treeControl1.ImageList = this.imglst;
            Node rootNode = new Node("全部");
            // Tag 0 marks the root; the rename, add and file handlers test for it.
            rootNode.Tag = 0;
            rootNode.Tooltip = "全部分类";

            rootNode.Image = this.imglst.Images["SOLRIFEN_SystemView_Tree_Function"];
            rootNode.SelectedImage =this.imglst.Images["SOLRIFEN_SystemView_Tree_Function"];

            treeControl1.Nodes.Add(rootNode);
            IList list = SolrifenOpts.SelectZSTX(cnnInfo);

            // Each returned record becomes a direct child of the root, so the shown tree is always
            // one level deep.
            foreach (SOLRIFEN_FolderTree entity in list)
            {
                Node node = new Node();
                node.Text = entity.FolderName;
                node.Tag = entity.Id;
                node.Image = this.imglst.Images["SOLRIFEN_SystemView_Tree_Function"];
                node.SelectedImage = this.imglst.Images["SOLRIFEN_SystemView_Tree_Function"];
                rootNode.Nodes.Add(node);
            }
            rootNode.ExpandAll();
        }

        /// <summary>
        /// Builds a standard TreeNode hierarchy recursively. For each entry, treeType 0 reads child
        /// folders and 1 reads child categories. The children are attached beneath the node before
        /// the node joins treeNode, so each subtree is complete when it is added.
        /// </summary>
        private void AddTreeNode(List<SOLRIFEN_FolderTree> subTrees, TreeNode treeNode, int treeType)
        {
            List<SOLRIFEN_FolderTree> treeList = null;
            foreach (SOLRIFEN_FolderTree entity in subTrees)
            {
                TreeNode node = new TreeNode();
                node.Tag = entity.Id;
                string name = entity.FolderName;
                node.Text = name;
                node.ToolTipText = entity.FolderName;
                node.ImageKey = "SOLRIFEN_SystemView_Tree_Function";
                node.SelectedImageKey = "SOLRIFEN_SystemView_Tree_Function";
                if (treeType == 0)
                {
                    treeList = SolrifenOpts.SelectChildFolder(cnnInfo, entity.Id);
                }
                else if (treeType == 1)
                {
                    treeList = SolrifenOpts.SelectChildZSTX(cnnInfo, entity.Id);
                }
                if (treeList.Count > 0)
                {
                    this.AddTreeNode(treeList, node, treeType);
                }
                treeNode.Nodes.Add(node);

            }

        }

        #region CommonFunctionOrProcedure

        /// <summary>
        /// Creates a category under a default name, puts it in the tree and opens its label for
        /// editing so it can be renamed at once; treeControl1_AfterLabelEdit then saves the rename.
        /// </summary>
        private void zstx_Add(int dir)
        {
            if (this.treeControl1.SelectedNode == null) return;
            string zstxname = "新分类" + count.ToString();            
            int zstxID = SolrifenOpts.solrifen_AddZSTX(cnnInfo,0,zstxname,"");
            // A taken default name, left from an earlier window, moves on to the next number.
            while (zstxID == -2)
            {
                zstxname = "新分类" + (++count).ToString();
                zstxID = SolrifenOpts.solrifen_AddZSTX(cnnInfo,0,zstxname,"");
            }
            // Example: with count at 1 and the name ending in 1 already taken, the loop retries
            // with 2; if that succeeds, the node gets that name and count ends at 3.
            switch (zstxID)
            {
                case -1:
                    MessageBox.Show("增加分类失败");
                    return;
                case -2:
                    MessageBox.Show("已经存在相同的分类名称");
                    return;
                default:
                    Node docNode = new Node(zstxname);
                    docNode.ImageIndex = 0;
                    docNode.Tag = zstxID;
                    docNode.Tooltip = zstxname;
                    // A new category goes under the root when the root is selected, and otherwise
                    // beside the selected category.
                    if ((int)this.treeControl1.SelectedNode.Tag == 0)
                        this.treeControl1.SelectedNode.Nodes.Add(docNode);
                    else
                        this.treeControl1.SelectedNode.Parent.Nodes.Add(docNode);
                    docNode.Select();
                    // Label editing is switched on only for this edit; AfterLabelEdit switches it
                    // off again once the rename is saved or cancelled.
                    treeControl1.LabelEdit = true;
                    docNode.BeginEdit();
                    count++;
                    WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "增加分类", "文件管理", "增加分类成功:" + zstxname, MessageLevel.Message);
                    break;
            }
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Attaches the one context menu to the tree; Load then hides the items of the mode that is
        /// not in use.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuFlAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFlRename = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFlDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuflFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnufldel = new System.Windows.Forms.ToolStripMenuItem();
            this.imglst = new System.Windows.Forms.ImageList(this.components);
            this.treeControl1 = new Crownwood.DotNetMagic.Controls.TreeControl();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFlAdd,
            this.mnuFlRename,
            this.mnuFlDelete,
            this.toolStripSeparator2,
            this.mnuflFile,
            this.mnufldel});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(143, 120);
            // 
            // mnuFlAdd
            // 
            this.mnuFlAdd.Name = "mnuFlAdd";
            this.mnuFlAdd.Size = new System.Drawing.Size(142, 22);
            this.mnuFlAdd.Text = "新增分类";
            this.mnuFlAdd.Click += new System.EventHandler(this.mnuFlAdd_Click);
            // 
            // mnuFlRename
            // 
            this.mnuFlRename.Name = "mnuFlRename";
            this.mnuFlRename.Size = new System.Drawing.Size(142, 22);
            this.mnuFlRename.Text = "重命名分类";
            this.mnuFlRename.Click += new System.EventHandler(this.mnuFlRename_Click);
            // 
            // mnuFlDelete
            // 
            this.mnuFlDelete.Name = "mnuFlDelete";
            this.mnuFlDelete.Size = new System.Drawing.Size(142, 22);
            this.mnuFlDelete.Text = "删除分类";
            this.mnuFlDelete.Click += new System.EventHandler(this.mnuFlDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(139, 6);
            // 
            // mnuflFile
            // 
            this.mnuflFile.Name = "mnuflFile";
            this.mnuflFile.Size = new System.Drawing.Size(142, 22);
            this.mnuflFile.Text = "文档分类";
            this.mnuflFile.Click += new System.EventHandler(this.mnuflFile_Click);
            // 
            // mnufldel
            // 
            this.mnufldel.Name = "mnufldel";
            this.mnufldel.Size = new System.Drawing.Size(142, 22);
            this.mnufldel.Text = "文档分类删除";
            this.mnufldel.Click += new System.EventHandler(this.文档分类删除ToolStripMenuItem_Click);
            // 
            // imglst
            // 
            this.imglst.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imglst.ImageSize = new System.Drawing.Size(16, 16);
            this.imglst.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // treeControl1
            // 
            this.treeControl1.CheckStates = (Crownwood.DotNetMagic.Controls.CheckStates)1;
            this.treeControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.treeControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeControl1.FocusNode = null;
            this.treeControl1.HotBackColor = System.Drawing.Color.Empty;
            this.treeControl1.HotForeColor = System.Drawing.Color.Empty;
            this.treeControl1.ImageList = this.imglst;
            this.treeControl1.LabelEdit = false;
            this.treeControl1.Location = new System.Drawing.Point(0, 0);
            this.treeControl1.Name = "treeControl1";
            this.treeControl1.SelectedNode = null;
            this.treeControl1.SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
            this.treeControl1.Size = new System.Drawing.Size(533, 406);
            this.treeControl1.TabIndex = 1;
            this.treeControl1.Text = "treeControl1";
            this.treeControl1.Click += new System.EventHandler(this.treeControl1_Click);
            this.treeControl1.DoubleClick += new System.EventHandler(this.treeControl1_DoubleClick);
            this.treeControl1.AfterLabelEdit += new Crownwood.DotNetMagic.Controls.LabelEditEventHandler(this.treeControl1_AfterLabelEdit);
            // 
            // frm_ZSTXManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(533, 406);
            this.Controls.Add(this.treeControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_ZSTXManage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自定义分类";
            this.Load += new System.EventHandler(this.frm_ZSTXManage_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


        #region 事件响应

        #region"窗体菜单事件响应"

        private void mnuFlAdd_Click(object sender, System.EventArgs e)
        {
            zstx_Add(0);
        }

        #endregion

        #region "管理分类树事件响应"
        private void mnuFlRename_Click(object sender, System.EventArgs e)
        {
            if (this.treeControl1.SelectedNode == null) return;
            // The root cannot be renamed. Otherwise the edit ends in treeControl1_AfterLabelEdit.
            if ((int)this.treeControl1.SelectedNode.Tag == 0) return;
            treeControl1.LabelEdit = true;
            treeControl1.SelectedNode.BeginEdit();
        }

        private void mnuFlDelete_Click(object sender, System.EventArgs e)
        {
            zstx_delete();

        }
        /// <summary>
        /// Deletes the selected category in the database and removes its node only when the call
        /// returns 1. Both -1 and 0 report that child categories exist, -4 reports a system
        /// category, and any other value reports a failure.
        /// </summary>
        private void zstx_delete()
        {
            if (this.treeControl1.SelectedNode == null)
            {
                MessageBox.Show("请选择要删除的目录");
                return;
            }
            string nodepath = SOLRIFENFunction.GetFolderPath(cnnInfo,(int)this.treeControl1.SelectedNode.Tag,"");
            switch (SolrifenOpts.solrifen_delZSTX(cnnInfo, (int)this.treeControl1.SelectedNode.Tag))
            {
                
                case -1:
                case 0:
                    MessageBox.Show("该目录有下级分类,请删除下级分类再删除");
                    return;
                case -2:
                    MessageBox.Show("删除数据失败");
                    return;
                case -4:
                    MessageBox.Show("系统分类不能删除");
                    return;
                case 1:
                    MessageBox.Show("删除成功");
                    this.treeControl1.SelectedNode.Remove();
                    WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "删除分类", "文件管理", "删除分类成功", MessageLevel.Message);
                    return;
                default:
                    MessageBox.Show("删除数据失败");
                    return;
            }

        }

        /// <summary>
        /// Saves a label edit. A null label means the edit was cancelled, so label editing is just
        /// switched off. A blank label, or any rename result other than 1, shows a message and
        /// reopens the editor so the user must try again. Only a successful rename switches
        /// LabelEdit off.
        /// </summary>
        private void treeControl1_AfterLabelEdit(TreeControl tc, Crownwood.DotNetMagic.Controls.LabelEditEventArgs e)
        {
            if (e.Label != null)
            {
                if (e.Label.Trim() == "")
                {
                    MessageBox.Show("请输入分类名称", "提示信息");
                    this.treeControl1.SelectedNode.BeginEdit();
                    return;
                }
            }
            else
            {
                treeControl1.LabelEdit = false;
                return;
            }
            string oldpath="";
            string newpath="";
            int folderid = 0;
            try
            {
                // The category id comes from the node Tag and the new name from the edited label
                // text.
                switch (SolrifenOpts.solrifen_renameZSTX(cnnInfo, (int)tc.SelectedNode.Tag, e.Label.ToString(),""))
                {
                    case 0:
                        MessageBox.Show("重命名分类失败", "提示");
                        this.treeControl1.SelectedNode.BeginEdit();
                        return;
                    case -1:
                        MessageBox.Show("分类名称重复", "提示");
                        this.treeControl1.SelectedNode.BeginEdit();
                        return;
                    case -2:
                        MessageBox.Show("系统分类不能重命名", "提示");
                        this.treeControl1.SelectedNode.BeginEdit();
                        return;

                    case 1:
                        WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "重命名分类", "文件管理", "重命名分类成功,分类名称:" + e.Label.ToString(), MessageLevel.Message);
                        break;
                    default:
                        MessageBox.Show("重命名分类失败", "提示");
                        this.treeControl1.SelectedNode.BeginEdit();
                        return ;
                }
                treeControl1.LabelEdit = false;

           

            }
            catch (Exception ex)
            {
                // Any exception from the rename call sets Cancel on the edit and shows the
                // exception message.
                e.Cancel = true;
                MessageBox.Show(ex.Message);
            }
        }


        #endregion

        #endregion
        /// <summary>
        /// Runs filefl for every selected node. filefl skips the root and a zero fileID. The
        /// success message and the OK result follow whatever each call returned, which only the log
        /// records.
        /// </summary>
        private void mnuflFile_Click(object sender, System.EventArgs e)
        {
            if (treeControl1.SelectedNodes.Count == 0) return;
            for (int i = 0; i < treeControl1.SelectedNodes.Count; i++)
                filefl((int)treeControl1.SelectedNodes[i].Tag);
            MessageBox.Show("文档分类成功", "提示信息");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Passes 1 as the last argument to solrifen_zstxfile, where filefldel passes 2. The bool
        /// result only decides which log line is written.
        /// </summary>
        private void filefl(int flid)
        {
            
            if (flid == 0) return;
            if(fileID==0) return;
            
            bool ret = SolrifenOpts.solrifen_zstxfile(cnnInfo, fileID, flid,1);
            if(ret)
                WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "文件分类", "文件管理", "文件分类成功:" + fileID.ToString()+"归类:"+flid.ToString(), MessageLevel.Message);
            else
                WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "文件分类", "文件管理", "文件分类失败:" + fileID.ToString() + "归类:" + flid.ToString(), MessageLevel.Message);
        }

        /// <summary>
        /// Same checks as filefl; only the last argument to solrifen_zstxfile and the log text
        /// differ.
        /// </summary>
        private void filefldel(int flid)
        {

            if (flid == 0) return;
            if (fileID == 0) return;

            bool ret = SolrifenOpts.solrifen_zstxfile(cnnInfo, fileID, flid, 2);
            if (ret)
                WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "文件分类删除", "文件管理", "文件分类删除成功:" + fileID.ToString() + "删除:" + flid.ToString(), MessageLevel.Message);
            else
                WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "文件分类删除", "文件管理", "文件分类删除失败:" + fileID.ToString() + "删除:" + flid.ToString(), MessageLevel.Message);
        }

        private void treeControl1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Works in file mode only. It links the file to the one selected node and closes the
        /// dialog with OK, as mnuflFile_Click does for a selection of several nodes.
        /// </summary>
        private void treeControl1_DoubleClick(object sender, EventArgs e)
        {
            if (!isselectzstxedit) return;
            if (this.treeControl1.SelectedNode == null) return;
            filefl((int)this.treeControl1.SelectedNode.Tag);
            MessageBox.Show("文档分类成功", "提示信息");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Mirrors mnuflFile_Click, but removes the file from each selected category through
        /// filefldel.
        /// </summary>
        private void 文档分类删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeControl1.SelectedNodes.Count == 0) return;
            for (int i = 0; i < treeControl1.SelectedNodes.Count; i++)
                filefldel((int)treeControl1.SelectedNodes[i].Tag);

            MessageBox.Show("文档分类删除成功", "提示信息");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

    }
}
