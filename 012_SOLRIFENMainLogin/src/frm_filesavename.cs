/*
 * Asks for a document name and keeps the dialog open until the name is non-blank and has no
 * character that is invalid in a file name.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SOLRIFEN.FileSeach;

namespace SOLRIFEN.MainLogin
{
	/// <summary>Asks the name under which the editor's text is saved.</summary>
	public class frm_filesavename : DialogForm
	{
		public TextBox txtName = new TextBox();

		public frm_filesavename()
		{
			Text = "保存文档";
			AddRow(new Label { Text = "文档名称" }, txtName);
			// None stops the OK click from closing the dialog before the check below has run.
			btnOK.DialogResult = DialogResult.None;
			btnOK.Click += delegate
			{
				if (txtName.Text.Trim() == "" || txtName.Text.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
				{
					MessageBox.Show("请输入有效的文档名称", "提示");
					return;
				}
				DialogResult = DialogResult.OK;
			};
		}

		public string filename { get { return txtName.Text.Trim(); } }
	}
}
