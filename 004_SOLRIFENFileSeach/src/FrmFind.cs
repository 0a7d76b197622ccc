using System.Windows.Forms;

namespace SOLRIFEN.FileSeach
{
	/// <summary>Asks for the text to find in the editor.</summary>
	public class FrmFind : DialogForm
	{
		public TextBox textBox1 = new TextBox();

		public FrmFind()
		{
			Text = "查找";
			AddRow(new Label { Text = "查找内容" }, textBox1);
		}
	}
}
