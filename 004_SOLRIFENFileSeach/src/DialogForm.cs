/*
 * Base for small fixed-size dialogs. Subclasses call AddRow to place caption and field pairs in
 * the two-column Fields table. OK and Cancel close the dialog with their DialogResult, and Enter
 * and Esc are wired to them through AcceptButton and CancelButton.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SOLRIFEN.FileSeach
{
	/// <summary>A small fixed dialog with OK and Cancel buttons under its fields.</summary>
	public class DialogForm : Form
	{
		protected readonly TableLayoutPanel Fields = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
		public readonly Button btnOK = new Button { Text = "确定", DialogResult = DialogResult.OK };
		public readonly Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };

		public DialogForm()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 150);
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
			buttons.Controls.Add(btnCancel);
			buttons.Controls.Add(btnOK);
			Controls.Add(Fields);
			Controls.Add(buttons);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		/// <summary>Adds a row of a caption and its field.</summary>
		protected void AddRow(Control caption, Control field)
		{
			// With two columns, each pair fills one row, caption on the left and field on the
			// right.
			caption.Dock = DockStyle.Fill;
			field.Dock = DockStyle.Fill;
			Fields.Controls.Add(caption);
			Fields.Controls.Add(field);
		}
	}
}
