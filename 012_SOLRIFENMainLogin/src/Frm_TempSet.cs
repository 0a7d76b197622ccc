/*
 * Marks one document temporary until the picked date. On OK it builds the document's path and
 * passes it, with the date as text, to tempFileTran. If that throws, a message is shown and the
 * dialog stays open.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.FileSeach;
using SOLRIFEN.Utility;

namespace SOLRIFEN.MainLogin
{
	/// <summary>Marks a document temporary (临时属性) until the chosen date.</summary>
	public class Frm_TempSet : DialogForm
	{
		public ConnInfo cnnInfo;
		public CurrentInfo CurrentUserInfo;
		public int fileID;
		public string fileName;
		/// <summary>The document's folder, or its full path.</summary>
		public string filePath;
		public DateTimePicker dtpExpire = new DateTimePicker { Value = DateTime.Now.AddDays(7) };

		public Frm_TempSet()
		{
			Text = "临时属性";
			AddRow(new Label { Text = "有效期至" }, dtpExpire);
			btnOK.DialogResult = DialogResult.None;
			btnOK.Click += new EventHandler(btnOK_Click);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// filePath may be the folder or the full path. An existing folder gets fileName
			// appended; any other value is used as it is.
			string path = Directory.Exists(filePath) ? Path.Combine(filePath, fileName) : filePath;
			try
			{
				SolrifenOpts.tempFileTran(cnnInfo, path, 1, dtpExpire.Value.ToString());
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				MessageBox.Show("设置临时文档失败:" + ex.Message, "提示");
			}
		}
	}
}
