using System.Windows.Forms;

namespace SOLRIFEN.FileSeach
{
	/// <summary>
	/// Find by property: a last-access range (any, a week, a month, a year, or the two dates) and a
	/// size (any, up to 100 KB, up to 100 MB, over 100 MB, or at least / at most a number of bytes).
	/// </summary>
	public class frm_FindByPorperty : DialogForm
	{
		public ComboBox cmbtime = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
		public DateTimePicker dtpTimeFrom = new DateTimePicker();
		public DateTimePicker dtpTimeTo = new DateTimePicker();
		public ComboBox cmbFileSize = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
		public ComboBox cmbSizetype = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
		public NumericUpDown nudValue = new NumericUpDown { Maximum = int.MaxValue };

		public frm_FindByPorperty()
		{
			Text = "按属性查找";
			ClientSize = new System.Drawing.Size(360, 260);
			cmbtime.Items.AddRange(new object[] { "不限", "最近一周", "最近一月", "最近一年", "指定日期" });
			cmbFileSize.Items.AddRange(new object[] { "不限", "小于100K", "小于100M", "大于100M", "指定大小(字节)" });
			cmbSizetype.Items.AddRange(new object[] { "至少", "至多" });
			cmbtime.SelectedIndex = cmbFileSize.SelectedIndex = cmbSizetype.SelectedIndex = 0;
			AddRow(new Label { Text = "访问时间" }, cmbtime);
			AddRow(new Label { Text = "从" }, dtpTimeFrom);
			AddRow(new Label { Text = "到" }, dtpTimeTo);
			AddRow(new Label { Text = "大小" }, cmbFileSize);
			AddRow(cmbSizetype, nudValue);
		}
	}
}
