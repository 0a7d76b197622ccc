/*
 * The remark dialogs share one flow. On Load, the subclass's Saved fills the text box. OK calls
 * Save and closes with OK only when Save reports success; otherwise a message shows and the dialog
 * stays open.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.FileSeach;
using SOLRIFEN.Utility;

namespace SOLRIFEN.MainLogin
{
	/// <summary>A remark: shows the saved one and saves the edited one; OK only after it was saved.</summary>
	public abstract class RemarkDialog : DialogForm
	{
		public ConnInfo cnnInfo;
		public CurrentInfo CurrentUserInfo;
		public TextBox txtRemark = new TextBox { Multiline = true, Height = 60 };

		protected RemarkDialog(string title)
		{
			Text = title;
			AddRow(new Label { Text = "备注" }, txtRemark);
			// None keeps the click from closing the dialog before Save has run.
			btnOK.DialogResult = DialogResult.None;
			btnOK.Click += delegate
			{
				if (!Save(txtRemark.Text))
				{
					MessageBox.Show("保存备注失败", "提示");
					return;
				}
				DialogResult = DialogResult.OK;
			};
			// cnnInfo and the subclass's id field must be set before the dialog is shown, since
			// Load reads through them.
			Load += delegate { txtRemark.Text = Saved(); };
		}

		/// <summary>The remark saved.</summary>
		public string remark { get { return txtRemark.Text; } }

		protected abstract string Saved();
		protected abstract bool Save(string text);
	}

	/// <summary>A document's remark (添加备注), saved for id.</summary>
	public class frm_remarks : RemarkDialog
	{
		public int id;
		public string addname;

		public frm_remarks() : base("添加备注")
		{
		}

		protected override string Saved()
		{
			Text = "添加备注 - " + addname;
			SOLRIFEN_FileList file = SolrifenOpts.getFileInfo(cnnInfo, id);
			// A document that is not found shows an empty remark.
			return file == null ? "" : file.remark;
		}

		protected override bool Save(string text)
		{
			return SolrifenOpts.solrifen_fileRemark(cnnInfo, id, text);
		}
	}

	/// <summary>A folder's remark, saved for folderID.</summary>
	public class frm_FolderRemark : RemarkDialog
	{
		public int folderID;
		public string folderName;

		public frm_FolderRemark() : base("文档夹备注")
		{
		}

		protected override string Saved()
		{
			Text = "文档夹备注 - " + folderName;
			DataTable t = SolrifenOpts.getFolderInfo(cnnInfo, folderID).Tables[0];
			// No row gives an empty remark, and Convert.ToString also turns a null Remark into an
			// empty string.
			return t.Rows.Count == 0 ? "" : Convert.ToString(t.Rows[0]["Remark"]);
		}

		protected override bool Save(string text)
		{
			return SolrifenOpts.solrifen_folderRemark(cnnInfo, folderID, text);
		}
	}
}
