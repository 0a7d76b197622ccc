/*
 * Changes the logged-in user's password. The OK handler first checks the two new entries locally,
 * then asks the archive to replace the old password with the new one. The dialog stays open on any
 * failure.
 */
using System;
using System.Windows.Forms;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.FileSeach;
using SOLRIFEN.Utility;

namespace SOLRIFEN.MainLogin
{
	/// <summary>更改密码 of the logged-in user: the old password is checked, the new one entered twice.</summary>
	public class Frm_ChangeUserPWD : DialogForm
	{
		public ConnInfo cnnInfo;
		public CurrentInfo CurrentUserInfo;
		public TextBox txtOld = new TextBox { UseSystemPasswordChar = true };
		public TextBox txtNew = new TextBox { UseSystemPasswordChar = true };
		public TextBox txtConfirm = new TextBox { UseSystemPasswordChar = true };

		public Frm_ChangeUserPWD()
		{
			Text = "更改密码";
			AddRow(new Label { Text = "原密码" }, txtOld);
			AddRow(new Label { Text = "新密码" }, txtNew);
			AddRow(new Label { Text = "确认新密码" }, txtConfirm);
			// With no DialogResult on the button, a click leaves the dialog open; only the
			// handler's success path sets the form's DialogResult and so closes it.
			btnOK.DialogResult = DialogResult.None;
			btnOK.Click += new EventHandler(btnOK_Click);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (txtNew.Text == "" || txtNew.Text != txtConfirm.Text)
			{
				MessageBox.Show("两次输入的新密码不一致", "提示");
				return;
			}
			// A false result from the archive is reported as a wrong old password.
			if (!SolrifenOpts.solrifen_ChangePassword(cnnInfo, CurrentUserInfo.CurrentUser.UserName, txtOld.Text, txtNew.Text))
			{
				MessageBox.Show("原密码不正确", "提示");
				return;
			}
			MessageBox.Show("密码已更改", "提示");
			DialogResult = DialogResult.OK;
		}
	}
}
