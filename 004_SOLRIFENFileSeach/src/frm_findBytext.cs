using System.Windows.Forms;

namespace SOLRIFEN.FileSeach
{
	/// <summary>Asks for one text (a name to find); the caller sets the caption and the label.</summary>
	public class frm_findBytext : DialogForm
	{
		public Label label1 = new Label { Text = "名称" };
		public TextBox textBox1 = new TextBox();

		public frm_findBytext()
		{
			AddRow(label1, textBox1);
		}
	}
}
