/*
 * Manages plan books and their plans: a tree on the left lists the books, and the grid on the
 * right lists the plans of the node last clicked. The tree has one root, for all plans, whose Tag
 * is 0, and one child per book whose Tag is the book's Id. Every handler reads the selected node's
 * Tag to choose the book. Adding or editing a plan opens frm_PlanListEdit modally and reloads the
 * grid on OK. Adding, renaming and deleting a book call SolrifenOpts and change the tree in place.
 * cnnInfo and CurrentUserInfo must be set before use, and the user name in CurrentUserInfo goes
 * into every success log entry.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SOLRIFEN.Utility;
using SOLRIFEN.Common.Resources;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.Log;
using Crownwood.DotNetMagic.Controls;
namespace SOLRIFEN.Plan
{
    public partial class frm_Plan : Form
    {
        /// <summary>
        /// Suffix for the next default book name. It starts at 1 for each form instance and grows
        /// only after a successful add, so a new form proposes the same names again.
        /// </summary>
        private int count = 1;
        public SOLRIFEN_User solrifenUser;//用户信息
        public CurrentInfo CurrentUserInfo;//当前登录信息
        public ConnInfo cnnInfo;//服务器连接信息
        public frm_Plan()
        {
            InitializeComponent();
        }

        private void frm_NoteBook_Load(object sender, EventArgs e)
        {
            // Each picture in the resource set returned for the SOLRIFEN_ prefix is added under
            // its key. The tree icons are later fetched by the key
            // SOLRIFEN_SystemView_Tree_Function, and an ImageList returns null for a key it lacks.
            Hashtable images = SourcesWarehouse.GetPictureSourcesSet("SOLRIFEN_");
            foreach (DictionaryEntry image in images)
            {

                imglst.Images.Add(image.Key.ToString(), (Image)image.Value);
            }
            // The image list is filled first because ShowAllPlan takes the node icons from it.
            ShowAllPlan();
        }
        /// <summary>
        /// 显示所有的计划
        /// </summary>
        private void ShowAllPlan()
        {
            // The old nodes are cleared first, so calling this again yields one root rather than a
            // second copy of the tree.
            treeControl1.Nodes.Clear();//清空节点
            treeControl1.ImageList = imglst;              
            Node node = new Node("全部");
            // Tag 0 marks the root. ShowPlanList shows the book-name column for it, rename ignores
            // it, and a new book added while it is selected goes under it.
            node.Tag = 0;
            node.Tooltip = "全部计划";
            node.Image = imglst.Images["SOLRIFEN_SystemView_Tree_Function"];
            node.SelectedImage = imglst.Images["SOLRIFEN_SystemView_Tree_Function"];
            treeControl1.Nodes.Add(node);
            IList listnoteBooks = SolrifenOpts.SelectPlan(cnnInfo);
            // Each list entry is cast to SOLRIFEN_FolderTree by the foreach; an entry of another type
            // throws InvalidCastException.
            foreach (SOLRIFEN_FolderTree book in listnoteBooks)
            {

                Node subnode = new Node();
                subnode.Text = book.FolderName;
                // The book's Id becomes the Tag that the plan queries, renames and deletes later
                // convert back with Convert.ToInt32.
                subnode.Tag = book.Id;
                subnode.Image = imglst.Images["SOLRIFEN_SystemView_Tree_Function"];
                subnode.SelectedImage = imglst.Images["SOLRIFEN_SystemView_Tree_Function"];
                node.Nodes.Add(subnode);
            }
            // Expanded so the books show without a click. The grid stays empty until a node is
            // clicked, because Load does not call ShowPlanList.
            node.ExpandAll();
        }
        /// <summary>
        /// 显示计划本中的计划
        /// </summary>
        private void ShowPlanList(int parentID)
        {
            // Rebinds the grid to the rows SelectPlanListTable returns for parentID, which is 0
            // when the root is clicked. It sets the same headers, widths and hidden columns as
            // Frm_PlanList. A null table leaves the previous rows on screen. An exception, such as
            // one from a missing column name, is shown and ends the setup at that point.
            DataTable dt = null;
            try
            {
                dt = SolrifenOpts.SelectPlanListTable(cnnInfo, parentID);
                if (dt != null)
                {
                    this.dataGridView1.DataSource = dt;
                    this.dataGridView1.Columns["PlanName"].HeaderText = "计划本名称";

                    this.dataGridView1.Columns["PlanTitle"].HeaderText = "标题";
                    this.dataGridView1.Columns["PlanTitle"].Width = 110;
                    this.dataGridView1.Columns["PlanText"].HeaderText = "内容";
                    this.dataGridView1.Columns["PlanText"].Width = 110;
                    this.dataGridView1.Columns["Createdate"].HeaderText = "创建时间";
                    this.dataGridView1.Columns["Createdate"].Width = 110;
                    this.dataGridView1.Columns["ModifyDate"].HeaderText = "最后修改时间";
                    this.dataGridView1.Columns["ModifyDate"].Width = 110;
                    this.dataGridView1.Columns["tasklimitname"].HeaderText = "任务期限";
                    this.dataGridView1.Columns["tasklimitname"].Width = 110;
                    this.dataGridView1.Columns["TaskStartDate"].HeaderText = "任务开始时间";
                    this.dataGridView1.Columns["TaskStartDate"].Width = 110;
                    this.dataGridView1.Columns["TaskEndDate"].HeaderText = "任务结束时间";
                    this.dataGridView1.Columns["TaskEndDate"].Width = 110;
                    this.dataGridView1.Columns["WarnBeforTime"].HeaderText = "开始提醒时间(分)";
                    this.dataGridView1.Columns["WarnBeforTime"].Width = 110;
                    this.dataGridView1.Columns["MajorLevelName"].HeaderText = "重要性";
                    this.dataGridView1.Columns["MajorLevelName"].Width = 110;
                    this.dataGridView1.Columns["UrgentLevelName"].HeaderText = "紧急程度";
                    this.dataGridView1.Columns["UrgentLevelName"].Width = 110;
                    this.dataGridView1.Columns["ExecFreqName"].HeaderText = "执行频率";
                    this.dataGridView1.Columns["ExecFreqName"].Width = 110;
                    this.dataGridView1.Columns["ExecDay"].HeaderText = "执行日期";
                    this.dataGridView1.Columns["ExecDay"].Width = 110;
                    this.dataGridView1.Columns["PlanStatusName"].HeaderText = "执行状态";
                    this.dataGridView1.Columns["PlanStatusName"].Width = 110;
                    this.dataGridView1.Columns["attachmentname"].HeaderText = "附件";
                    this.dataGridView1.Columns["attachmentname"].Width = 110;
                    // The book-name column is shown only when parentID is 0, the root. Both
                    // branches set Visible, so the column follows the node just clicked and not
                    // the one clicked before.
                    if (parentID != 0)
                    {
                        this.dataGridView1.Columns["PlanName"].Visible = false;
                    }
                    else
                    {
                        this.dataGridView1.Columns["PlanName"].Visible = true;
                    }
                    this.dataGridView1.Columns["id"].Visible = false;
                    this.dataGridView1.Columns["parentID"].Visible = false;
                    this.dataGridView1.Columns["TaskLimit"].Visible = false;
                    
                    this.dataGridView1.Columns["MajorLevel"].Visible = false;
                    this.dataGridView1.Columns["UrgentLevel"].Visible = false;
                    this.dataGridView1.Columns["ExecFreq"].Visible = false;
                    this.dataGridView1.Columns["PlanStatus"].Visible = false;
                    // Index 0 is the table's first column, and this width overrides any width set
                    // above for it.
                    this.dataGridView1.Columns[0].Width = 200;
                }
            }
            catch (Exception exmsg)
            {
                MessageBox.Show(exmsg.Message);
                return;
            }
        }
        #region 节点的部分操作
        private void treeControl1_Click(object sender, EventArgs e)
        {
            // The root's Tag gives 0 and a book's Tag gives its Id. This runs on every click on
            // the control, so clicking the same book twice fetches its plans again.
            ShowPlanList(Convert.ToInt32(this.treeControl1.SelectedNode.Tag));
        }
        //增加计划
        private void mnuNoteAdd_Click(object sender, EventArgs e)
        {
            if (this.treeControl1.SelectedNode == null)
                return;
            //取得当前计划本ID
            int parentID = Convert.ToInt32(this.treeControl1.SelectedNode.Tag);

            // The new plan carries only the selected node's Tag as parentID, which is 0 when the
            // root is selected.
            SOLRIFEN_PlanList pList = new SOLRIFEN_PlanList();
              
            pList.parentID = parentID;

            frm_PlanListEdit fe = new frm_PlanListEdit();
            fe.cnnInfo = this.cnnInfo;
            fe.CurrentUserInfo = CurrentUserInfo;
            fe.PlanList = pList;
            fe.Text = "新增计划";
            // isAdd is true here and false in the edit handler, which otherwise sets the same four
            // dialog fields.
            fe.isAdd = true;
            
            fe.ShowDialog();
            // The grid is reloaded only on OK; any other result leaves it as it was.
            if (fe.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                ShowPlanList(parentID);
            }
        }
        //修改计划
        private void mnuNoteEdit_Click(object sender, EventArgs e)
        {
            if (this.treeControl1.SelectedNode == null)
                return;
            // Without a current row, only a prompt is shown and no dialog opens.
            if(this.dataGridView1.CurrentRow==null)
            {
                MessageBox.Show("请选择要修改的计划", "提示");
            }
            else
            {
 

                //取得计划本ID
                int parentID = Convert.ToInt32(this.treeControl1.SelectedNode.Tag);

                // The plan is rebuilt from the displayed cells, not read again from the database,
                // so the dialog gets what the grid last loaded. The display names are mapped back
                // to their codes below.
                SOLRIFEN_PlanList pList = new SOLRIFEN_PlanList();
                pList.parentID =int.Parse( this.dataGridView1.CurrentRow.Cells["parentID"].Value.ToString());
                pList.id = int.Parse(this.dataGridView1.CurrentRow.Cells["id"].Value.ToString());
                pList.planname = this.dataGridView1.CurrentRow.Cells["PlanName"].Value.ToString();
                pList.plantitle = this.dataGridView1.CurrentRow.Cells["PlanTitle"].Value.ToString();
                pList.plantext = this.dataGridView1.CurrentRow.Cells["plantext"].Value.ToString();
                pList.createdate = this.dataGridView1.CurrentRow.Cells["Createdate"].Value.ToString();
                pList.modifydate = this.dataGridView1.CurrentRow.Cells["ModifyDate"].Value.ToString();
                // '有期限' maps to 2, and every other text, including an empty cell, maps to 1.
                pList.tasklimit =this.dataGridView1.CurrentRow.Cells["tasklimitname"].Value.ToString()=="有期限"?2:1 ;
                pList.taskstartdate = this.dataGridView1.CurrentRow.Cells["TaskStartDate"].Value.ToString();
                pList.taskenddate = this.dataGridView1.CurrentRow.Cells["TaskEndDate"].Value.ToString();
                pList.warnbefortime = this.dataGridView1.CurrentRow.Cells["WarnBeforTime"].Value.ToString();
                // Major level: 高 is 1, 中 is 5, 低 is 9. The checks are separate ifs, so text that
                // matches none leaves majorlevel as the new SOLRIFEN_PlanList set it.
                if (this.dataGridView1.CurrentRow.Cells["MajorLevelName"].Value.ToString() == "高")
                {
                    pList.majorlevel = 1;
                }
                if (this.dataGridView1.CurrentRow.Cells["MajorLevelName"].Value.ToString() == "中")
                {
                    pList.majorlevel = 5 ;
                }
                if (this.dataGridView1.CurrentRow.Cells["MajorLevelName"].Value.ToString() == "低")
                {
                    pList.majorlevel =9 ;
                }
                // Urgent level uses 高 1, 中 5 and 低 6; text that matches none leaves urgentlevel
                // untouched.
                if (this.dataGridView1.CurrentRow.Cells["UrgentLevelName"].Value.ToString() == "高")
                {
                    pList.urgentlevel = 1;
                }
                if (this.dataGridView1.CurrentRow.Cells["UrgentLevelName"].Value.ToString() == "中")
                {
                    pList.urgentlevel = 5;
                }
                if (this.dataGridView1.CurrentRow.Cells["UrgentLevelName"].Value.ToString() == "低")
                {
                    pList.urgentlevel = 6;
                }
                // Frequency: 每天 is 1, 每个工作日 3, 每周五 5, 每月月底 7 and 自定义执行 9. Any other text leaves
                // execfreq untouched.
                if (this.dataGridView1.CurrentRow.Cells["ExecFreqName"].Value.ToString() == "每天")
                {
                    pList.execfreq = 1;
                }
                if (this.dataGridView1.CurrentRow.Cells["ExecFreqName"].Value.ToString() == "每个工作日")
                {
                    pList.execfreq = 3;
                }
                if (this.dataGridView1.CurrentRow.Cells["ExecFreqName"].Value.ToString() == "每周五")
                {
                    pList.execfreq =5 ;
                }
                if (this.dataGridView1.CurrentRow.Cells["ExecFreqName"].Value.ToString() == "每月月底")
                {
                    pList.execfreq =7 ;
                }
                if (this.dataGridView1.CurrentRow.Cells["ExecFreqName"].Value.ToString() == "自定义执行")
                {
                    pList.execfreq = 9;
                }
                pList.execday = this.dataGridView1.CurrentRow.Cells["ExecDay"].Value.ToString();
                // Only the exact text 待执行 gives status 0; any other status name, or an empty cell,
                // gives 1.
                if (this.dataGridView1.CurrentRow.Cells["PlanStatusName"].Value.ToString() == "待执行")
                {
                    pList.planstatus = 0;
                }
                else
                {
                    pList.planstatus = 1;
                }
                pList.attachmentname = this.dataGridView1.CurrentRow.Cells["attachmentname"].Value.ToString();
   
                frm_PlanListEdit fe = new frm_PlanListEdit();
                fe.cnnInfo = this.cnnInfo;
                fe.CurrentUserInfo = CurrentUserInfo;
                fe.PlanList = pList;
                fe.Text = "修改计划";
                fe.isAdd = false;

                fe.ShowDialog();
                if (fe.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // The reload uses the selected node's Tag, not the row's parentID, so it
                    // refreshes whichever list was on screen.
                    ShowPlanList(parentID);
                }
                
            }
        }
        private void mnuNoteDel_Click(object sender, EventArgs e)
        {
            if (this.treeControl1.SelectedNode == null)
                return;
            if (this.dataGridView1.CurrentRow == null)
            {
                MessageBox.Show("请选择要删除的计划", "提示");
            }
            else
            {
                // Answering No returns before anything is deleted. The title in the question comes
                // from the current row.
                if (MessageBox.Show("确定要删除计划:" + this.dataGridView1.CurrentRow.Cells["PlanTitle"].Value.ToString(), "删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                // The key comes from the hidden id column. Only -1 and 1 are reported; any other
                // code ends with no message and no reload.
                switch (SolrifenOpts.solrifen_delPlanList(cnnInfo,  int.Parse(this.dataGridView1.CurrentRow.Cells["id"].Value.ToString())))
                {
                    case -1:
                        MessageBox.Show( "删除计划失败", "提示");
                        break;
                    case 1:
                        // The title for the log entry is read from the current row before the
                        // reload replaces the grid's rows.
                        MessageBox.Show("删除计划成功", "提示");
                        //写入日志
                        WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "删除计划", "文件管理", "删除计划成功:" + this.dataGridView1.CurrentRow.Cells["PlanTitle"].Value.ToString(), MessageLevel.Info);
                        //删除该行
                        // The book's plans are shown again, as after an add: Mono's DataGridView
                        // mis-draws a row removed from a bound grid.
                        ShowPlanList(Convert.ToInt32(this.treeControl1.SelectedNode.Tag));
                        break;
                    default:
                        break;
                }

            }
        }
        /// <summary>
        /// Saves a book under a default name first, then opens that name for editing. The name the
        /// user types is saved later by treeControl1_AfterLabelEdit through the rename call. For
        /// example, with count 3 the saved name is 新计划本3.
        /// </summary>
        private void mnuNBAdd_Click(object sender, EventArgs e)
        {
            //确定新计划本名称
            string nbname = "新计划本" + count.ToString();
            //写入计划本名称
            int id = SolrifenOpts.solrifen_AddPlan(cnnInfo, nbname, "");
            // -1 and -2 are failures, and nothing is added to the tree. Any other value is taken
            // as the new book's Id.
            switch (id)
            {
                case -1:
                    System.Windows.Forms.MessageBox.Show("新增新计划本");
                    break;
                case -2:
                    System.Windows.Forms.MessageBox.Show("已经存在相同的计划本");
                    break;
                default:
                    Node node = new Node(nbname);
                    node.Tag = id;
                    node.Tooltip = nbname;
                    // With the root or nothing selected, the node becomes the root's child. With a book
                    // selected, it becomes that book's sibling under the root.
                    if (this.treeControl1.SelectedNode == null || Convert.ToInt32(this.treeControl1.SelectedNode.Tag) == 0)
                    {
                        treeControl1.Nodes[0].Nodes.Add(node);
                    }
                    else
                    {
                        this.treeControl1.SelectedNode.Parent.Nodes.Add(node);
                    }
                    node.Select();
                    // LabelEdit is turned on only for this edit; AfterLabelEdit turns it off
                    // again. If the edit ends with a null label, no rename is made and the default
                    // name already saved stays.
                    this.treeControl1.LabelEdit = true;
                    node.BeginEdit();
                    // count grows only here, after the book is saved, so a failed add reuses the
                    // same number.
                    count++;
                    //写入日志
                    WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "新增新计划本", "文件管理", "新增新计划本成功:" + nbname, MessageLevel.Info);
                    break;
            }
            
        }

        private void mnuNBRename_Click(object sender, EventArgs e)
        {
            if (this.treeControl1.SelectedNode == null)
                return;
            // The root (Tag 0) and an empty selection are ignored. Otherwise the selected label
            // opens for editing, and AfterLabelEdit saves the result.
            if (Convert.ToInt32(this.treeControl1.SelectedNode.Tag) == 0)
                return;
            this.treeControl1.LabelEdit = true;
            this.treeControl1.SelectedNode.BeginEdit();
        }

        /// <summary>
        /// Saves a book's edited label, both after a rename and after a new book's first edit. The
        /// Id comes from the selected node's Tag, and the label is passed to solrifen_RenamePlan
        /// untrimmed.
        /// </summary>
        private void treeControl1_AfterLabelEdit(TreeControl tc, Crownwood.DotNetMagic.Controls.LabelEditEventArgs e)
        {
            //择编辑计划本名称
            if (e.Label != null)
            {
                // Text of only blanks, such as three spaces, counts as empty and reopens the edit,
                // with LabelEdit still on.
                if (e.Label.Trim() == "")
                {
                    MessageBox.Show("请输入计划本名称", "提示信息");
                    this.treeControl1.SelectedNode.BeginEdit();
                    return;
                }
            }
            else
            {
                this.treeControl1.LabelEdit = false;
                return;
            }

            //更新计划本名称
            try
            {
                // Only code 1 is a success. -1, -2 and any other code show a message and reopen
                // the edit, so LabelEdit stays on until a save succeeds or the edit ends with a
                // null label.
                switch (SolrifenOpts.solrifen_RenamePlan(cnnInfo,  Convert.ToInt32(tc.SelectedNode.Tag), e.Label.ToString(), "", 1))
                {
                    case -1:
                        MessageBox.Show("重命名计划本失败", "提示");
                        this.treeControl1.SelectedNode.BeginEdit();
                        return;
                    case -2:
                        MessageBox.Show("计划本名称重复", "提示");
                        this.treeControl1.SelectedNode.BeginEdit();
                        return;
                    case 1:
                        //写入日志
                        WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "重命名计划本", "文件管理", "重命名计划本成功,计划本名称:" + e.Label.ToString(), MessageLevel.Info);
                        break;
                    default:
                        MessageBox.Show("重命名计划本失败", "提示");
                        this.treeControl1.SelectedNode.BeginEdit();
                        return;  
                }
                //关闭节点的编辑状态
                this.treeControl1.LabelEdit = false;
             }
             catch (Exception exmsg)
             {
                 // An exception sets e.Cancel and shows its message, and LabelEdit is left on.
                 e.Cancel = true;
                 System.Windows.Forms.MessageBox.Show(exmsg.Message);
                 return;
             }

        }

        /// <summary>
        /// With nothing selected, only a prompt is shown. Otherwise the selected node's Tag goes to
        /// solrifen_delPlan, and the root's 0 is passed like any book Id. -2 is the case named in
        /// its message, a book that still holds plans.
        /// </summary>
        private void mnuNBDel_Click(object sender, EventArgs e)
        {
            //判断树节点是否选中
            if (this.treeControl1.SelectedNode == null)
            {
                System.Windows.Forms.MessageBox.Show("请选择要删除的计划本");
            }
            else
            {

                //删除计划本
                switch (SolrifenOpts.solrifen_delPlan(cnnInfo, Convert.ToInt32(this.treeControl1.SelectedNode.Tag)))
                {
                    case -1:
                        MessageBox.Show("删除数据失败");
                        return;
                    case -2:
                        MessageBox.Show("该计划本有计划明细,请删除计划明细后,再删除");
                        return;
                    case 1:
                        MessageBox.Show("计划本删除成功");
                        //写入日志
                        WriteLog.Write(CurrentUserInfo.CurrentUser.UserName.ToString(), "删除计划本", "文件管理", "删除计划本成功", MessageLevel.Info);
                        // The node is removed locally: the tree is not rebuilt, and the grid keeps
                        // the rows it was showing.
                        this.treeControl1.SelectedNode.Remove();
                        return;
                    default:
                        MessageBox.Show("删除数据失败");
                        return;
                }
            }
        }
        #endregion

    }
}
