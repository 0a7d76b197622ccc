/*
 * Shows, read-only, the plan rows that SolrifenOpts.SelectValidatePlanList returns for the
 * connection in cnnInfo, which the caller must set before the form loads. On Load the DataTable is
 * bound to the grid. The visible columns then get display headers and a width of 110, and the key
 * and code columns are hidden. Any exception, including one from a column name the table lacks, is
 * shown in a message box and stops the setup at that point.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SOLRIFEN.Plan
{
    public partial class Frm_PlanList : Form
    {
        /// <summary>
        /// Read only by the Load handler, so assigning it after the form has loaded does not change
        /// the grid.
        /// </summary>
        public SOLRIFEN.DBCommon.ConnInfo cnnInfo ;
        public Frm_PlanList()
        {
            InitializeComponent();
        }

        private void Frm_PlanList_Load(object sender, EventArgs e)
        {
            DataTable dt = null;
            try
            {
                dt = SOLRIFEN.Utility.SolrifenOpts.SelectValidatePlanList(cnnInfo); 
                // A null table leaves the grid empty, and no column is touched.
                if (dt != null)
                {
                    this.dataGridView1.DataSource = dt;
                    // Columns["name"] yields null for a name the table lacks, so the next property
                    // set throws and the catch below reports it. Every name here must match a
                    // column the query returns.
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
                    // Keys and numeric codes are hidden rather than removed, so they stay in the
                    // bound table and can still be read from a row's cells.
                    this.dataGridView1.Columns["id"].Visible = false;
                    this.dataGridView1.Columns["parentID"].Visible = false;
                    this.dataGridView1.Columns["TaskLimit"].Visible = false;

                    this.dataGridView1.Columns["MajorLevel"].Visible = false;
                    this.dataGridView1.Columns["UrgentLevel"].Visible = false;
                    this.dataGridView1.Columns["ExecFreq"].Visible = false;
                    this.dataGridView1.Columns["PlanStatus"].Visible = false;
                    // Index 0 is whichever column comes first in the table, so this width
                    // overrides any width set above for that column.
                    this.dataGridView1.Columns[0].Width = 200;
                }
            }
            catch (Exception exmsg)
            {
                MessageBox.Show(exmsg.Message);
                return;
            }
        }
    }
}
