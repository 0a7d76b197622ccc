using System;
using System.Data;
using System.Windows.Forms;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.FileSeach;
using SOLRIFEN.Utility;

namespace SOLRIFEN.MainLogin
{
	/// <summary>A folder's remark: shows the saved remark of folderID and saves the edited one.</summary>
	public class frm_FolderRemark : DialogForm
	{
		public ConnInfo cnnInfo;
		public CurrentInfo CurrentUserInfo;
		public short folderID;
		public string folderName;
		public TextBox txtRemark = new TextBox { Multiline = true, Height = 60 };

		public frm_FolderRemark()
		{
			Text = "文档夹备注";
			AddRow(new Label { Text = "备注" }, txtRemark);
			btnOK.DialogResult = DialogResult.None;
			btnOK.Click += new EventHandler(btnOK_Click);
			Load += delegate
			{
				Text = "文档夹备注 - " + folderName;
				DataTable t = SolrifenOpts.getFolderInfo(cnnInfo, folderID).Tables[0];
				txtRemark.Text = t.Rows.Count == 0 ? "" : Convert.ToString(t.Rows[0]["Remark"]);
			};
		}

		/// <summary>The remark saved.</summary>
		public string remark { get { return txtRemark.Text; } }

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (!SolrifenOpts.solrifen_folderRemark(cnnInfo, folderID, txtRemark.Text))
			{
				MessageBox.Show("保存备注失败", "提示");
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
