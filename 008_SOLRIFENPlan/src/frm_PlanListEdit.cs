/*
 * Edits one SOLRIFEN_PlanList in place. Load copies its fields into the controls and Save copies
 * them back. Each combo box index maps to a stored numeric code through the parallel code arrays,
 * so the code order must match the item order. Save checks the title, writes every field back,
 * calls add or update, and treats only a result of 1 as success before it logs and closes with OK.
 * PlanList must be set before the form is shown, and CurrentUserInfo must be set before saving.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.Log;
using SOLRIFEN.Utility;

namespace SOLRIFEN.Plan
{
	/// <summary>
	/// Edits one plan with the fields of the plan grid; adds it to its book when isAdd is set,
	/// saves it otherwise, and answers OK only after the save succeeded.
	/// </summary>
	public class frm_PlanListEdit : Form
	{
		public ConnInfo cnnInfo;
		public CurrentInfo CurrentUserInfo;
		/// <summary>
		/// The object is overwritten before the save call, so after a failed save the caller's
		/// object already holds the edited values.
		/// </summary>
		public SOLRIFEN_PlanList PlanList;
		public bool isAdd;

		// The codes behind each choice, as the plan grid names them.
		static readonly int[] LimitCodes = { 1, 2 }, MajorCodes = { 1, 5, 9 }, UrgentCodes = { 1, 5, 6 }, FreqCodes = { 1, 3, 5, 7, 9 }, StatusCodes = { 0, 1 };

		public TextBox txtTitle = new TextBox();
		public TextBox txtText = new TextBox { Multiline = true, Height = 60 };
		public ComboBox cmbLimit = Choice("无期限", "有期限");
		public DateTimePicker dtpStart = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm" };
		public DateTimePicker dtpEnd = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm" };
		public NumericUpDown nudWarn = new NumericUpDown { Maximum = 100000 };
		public ComboBox cmbMajor = Choice("高", "中", "低");
		public ComboBox cmbUrgent = Choice("高", "中", "低");
		public ComboBox cmbFreq = Choice("每天", "每个工作日", "每周五", "每月月底", "自定义执行");
		public TextBox txtDay = new TextBox();
		public ComboBox cmbStatus = Choice("待执行", "已完成");
		public TextBox txtAttachment = new TextBox();
		public Button btnSave = new Button { Text = "保存" };

		/// <summary>
		/// Starts at the first item, so SelectedIndex is a valid index into the code arrays that
		/// Save uses.
		/// </summary>
		static ComboBox Choice(params string[] items)
		{
			ComboBox c = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
			c.Items.AddRange(items);
			c.SelectedIndex = 0;
			return c;
		}

		public frm_PlanListEdit()
		{
			Size = new Size(420, 520);
			StartPosition = FormStartPosition.CenterParent;
			TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
			// Labels and fields are parallel arrays; each pair fills one row of the two-column
			// table.
			string[] labels = { "标题", "内容", "任务期限", "任务开始时间", "任务结束时间", "开始提醒时间(分)", "重要性", "紧急程度", "执行频率", "执行日期", "执行状态", "附件" };
			Control[] fields = { txtTitle, txtText, cmbLimit, dtpStart, dtpEnd, nudWarn, cmbMajor, cmbUrgent, cmbFreq, txtDay, cmbStatus, txtAttachment };
			for (int i = 0; i < labels.Length; i++)
			{
				layout.Controls.Add(new Label { Text = labels[i], AutoSize = true });
				fields[i].Dock = DockStyle.Fill;
				layout.Controls.Add(fields[i]);
			}
			Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
			buttons.Controls.Add(btnCancel);
			buttons.Controls.Add(btnSave);
			Controls.Add(layout);
			Controls.Add(buttons);
			CancelButton = btnCancel;
			btnSave.Click += new EventHandler(btnSave_Click);
			Load += new EventHandler(frm_PlanListEdit_Load);
		}

		/// <summary>
		/// Selects the item at the code's position. Urgent level 6 with codes {1, 5, 6} selects
		/// index 2, "低". An unknown code keeps the current selection, which is the first item.
		/// </summary>
		static void Pick(ComboBox box, int[] codes, int code)
		{
			int i = Array.IndexOf(codes, code);
			if (i >= 0)
				box.SelectedIndex = i;
		}

		/// <summary>
		/// An empty or unparsable date leaves the picker at its default value.
		/// </summary>
		static void SetDate(DateTimePicker picker, string text)
		{
			DateTime d;
			if (DateTime.TryParse(text, out d))
				picker.Value = d;
		}

		private void frm_PlanListEdit_Load(object sender, EventArgs e)
		{
			txtTitle.Text = PlanList.plantitle;
			txtText.Text = PlanList.plantext;
			Pick(cmbLimit, LimitCodes, PlanList.tasklimit);
			SetDate(dtpStart, PlanList.taskstartdate);
			SetDate(dtpEnd, PlanList.taskenddate);
			decimal warn;
			// An empty or non-numeric warning time shows as 0.
			nudWarn.Value = decimal.TryParse(PlanList.warnbefortime, out warn) ? warn : 0;
			Pick(cmbMajor, MajorCodes, PlanList.majorlevel);
			Pick(cmbUrgent, UrgentCodes, PlanList.urgentlevel);
			Pick(cmbFreq, FreqCodes, PlanList.execfreq);
			txtDay.Text = PlanList.execday;
			Pick(cmbStatus, StatusCodes, PlanList.planstatus);
			txtAttachment.Text = PlanList.attachmentname;
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			if (txtTitle.Text.Trim() == "")
			{
				MessageBox.Show("请输入计划标题", "提示");
				txtTitle.Focus();
				return;
			}
			PlanList.plantitle = txtTitle.Text.Trim();
			PlanList.plantext = txtText.Text;
			// The reverse mapping turns an index into a code; for example, frequency index 4
			// stores code 9.
			PlanList.tasklimit = LimitCodes[cmbLimit.SelectedIndex];
			// Dates are stored with DateTime.ToString() in the current culture, and SetDate's
			// TryParse reads them back with that same culture.
			PlanList.taskstartdate = dtpStart.Value.ToString();
			PlanList.taskenddate = dtpEnd.Value.ToString();
			PlanList.warnbefortime = nudWarn.Value.ToString();
			PlanList.majorlevel = MajorCodes[cmbMajor.SelectedIndex];
			PlanList.urgentlevel = UrgentCodes[cmbUrgent.SelectedIndex];
			PlanList.execfreq = FreqCodes[cmbFreq.SelectedIndex];
			PlanList.execday = txtDay.Text;
			PlanList.planstatus = StatusCodes[cmbStatus.SelectedIndex];
			PlanList.attachmentname = txtAttachment.Text;
			// Any result other than 1 counts as a failure, and the form stays open.
			int result = isAdd ? SolrifenOpts.solrifen_AddPlanList(cnnInfo, PlanList) : SolrifenOpts.solrifen_UpdatePlanList(cnnInfo, PlanList);
			if (result != 1)
			{
				MessageBox.Show(isAdd ? "新增计划失败" : "修改计划失败", "提示");
				return;
			}
			// Logs only after a successful save, including the title. CurrentUserInfo and its
			// CurrentUser must be set.
			WriteLog.Write(CurrentUserInfo.CurrentUser.UserName, Text, "文件管理", Text + "成功:" + PlanList.plantitle, MessageLevel.Info);
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
