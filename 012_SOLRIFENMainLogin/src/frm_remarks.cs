using System;
using System.Windows.Forms;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.FileSeach;
using SOLRIFEN.Utility;

namespace SOLRIFEN.MainLogin
{
	/// <summary>A document's remark (添加备注): shows the saved remark of id and saves the edited one.</summary>
	public class frm_remarks : DialogForm
	{
		public ConnInfo cnnInfo;
		public CurrentInfo CurrentUserInfo;
		public short id;
		public string addname;
		public TextBox txtRemark = new TextBox { Multiline = true, Height = 60 };

		public frm_remarks()
		{
			Text = "添加备注";
			AddRow(new Label { Text = "备注" }, txtRemark);
			btnOK.DialogResult = DialogResult.None;
			btnOK.Click += new EventHandler(btnOK_Click);
			Load += delegate
			{
				Text = "添加备注 - " + addname;
				SOLRIFEN_FileList file = SolrifenOpts.getFileInfo(cnnInfo, id);
				txtRemark.Text = file == null ? "" : file.remark;
			};
		}

		/// <summary>The remark saved.</summary>
		public string remark { get { return txtRemark.Text; } }

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (!SolrifenOpts.solrifen_fileRemark(cnnInfo, id, txtRemark.Text))
			{
				MessageBox.Show("保存备注失败", "提示");
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
