/*
 * Composes one mail and sends it through SmtpClientInfo. The server settings are read from the
 * settings file on every send. Recipients come from ";"- or ","-separated text, and attachments
 * come from the file picker or from the second constructor. On success the form closes with OK; on
 * failure it reports the error and stays open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.MailEngine;

namespace SOLRIFEN.MailProject
{
	/// <summary>
	/// Writes and sends one mail through the SMTP server of the settings file (appSettings
	/// SmtpHost, SmtpPort, SmtpUser, SmtpPwd, SmtpSSL); every attempt is recorded.
	/// </summary>
	public class frm_MailClient : Form
	{
		/// <summary>
		/// Read through GeneralFunction.GetConfigXmlValue under its appSettings section.
		/// </summary>
		const string Settings = "SOLRIFEN_Info.XML";
		readonly ConnInfo cnnInfo;
		public CurrentInfo CurrentUserInfo;
		public TextBox txtTo = new TextBox { Dock = DockStyle.Fill };
		public TextBox txtCc = new TextBox { Dock = DockStyle.Fill };
		public TextBox txtSubject = new TextBox { Dock = DockStyle.Fill };
		public TextBox txtBody = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };
		public ListBox lstAttachments = new ListBox { Dock = DockStyle.Fill };
		public Button btnSend = new Button { Text = "发送", Dock = DockStyle.Bottom };
		public Button btnAttach = new Button { Text = "添加附件", Dock = DockStyle.Bottom };

		public frm_MailClient(ConnInfo cnnInfo)
		{
			this.cnnInfo = cnnInfo;
			Text = "发送邮件";
			Size = new Size(560, 480);
			TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 5 };
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70));
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			string[] labels = { "收件人", "抄送", "主题", "附件", "正文" };
			Control[] fields = { txtTo, txtCc, txtSubject, lstAttachments, txtBody };
			for (int i = 0; i < labels.Length; i++)
			{
				// The first three rows are 28 px high, and the attachments and body share the rest
				// in a 30:70 ratio.
				layout.RowStyles.Add(i < 3 ? new RowStyle(SizeType.Absolute, 28) : new RowStyle(SizeType.Percent, i == 3 ? 30 : 70));
				layout.Controls.Add(new Label { Text = labels[i], Dock = DockStyle.Fill }, 0, i);
				layout.Controls.Add(fields[i], 1, i);
			}
			btnSend.Click += new EventHandler(btnSend_Click);
			btnAttach.Click += new EventHandler(btnAttach_Click);
			Controls.Add(layout);
			Controls.Add(btnAttach);
			Controls.Add(btnSend);
		}

		/// <summary>Adds the files the user picks to the attachments.</summary>
		private void btnAttach_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog { Multiselect = true })
				if (dialog.ShowDialog() == DialogResult.OK)
					lstAttachments.Items.AddRange(dialog.FileNames);
		}

		/// <summary>Opens with the ";"-separated files as attachments when attach is set.</summary>
		public frm_MailClient(ConnInfo cnnInfo, bool attach, string paths) : this(cnnInfo)
		{
			// Splits on ";" only. Blank pieces are dropped, and the other paths are added
			// untrimmed.
			if (attach)
				foreach (string path in paths.Split(';'))
					if (path.Trim() != "")
						lstAttachments.Items.Add(path);
		}

		/// <summary>
		/// Splits on both ";" and "," and trims each piece: "a@x; b@y,," gives ["a@x", "b@y"].
		/// Empty text gives an empty list.
		/// </summary>
		static List<string> Addresses(string text)
		{
			List<string> list = new List<string>();
			foreach (string a in text.Split(';', ','))
				if (a.Trim() != "")
					list.Add(a.Trim());
			return list;
		}

		static string Setting(string key)
		{
			return GeneralFunction.GetConfigXmlValue(Settings, "appSettings", key);
		}

		private void btnSend_Click(object sender, EventArgs e)
		{
			// Checked before any setting is read, so a missing recipient never reaches the server.
			if (Addresses(txtTo.Text).Count == 0)
			{
				MessageBox.Show("请输入收件人", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtTo.Focus();
				return;
			}
			try
			{
				SmtpClientInfo mail = new SmtpClientInfo(cnnInfo, SmtpClientInfo.SendType.NewEmail);
				// A missing or non-numeric SmtpPort makes int.Parse throw, and the catch below
				// reports it as a send failure. SSL is used only for exactly "true" in lower case.
				mail.SmtpServerEntity = new MailServer
				{
					ServerHost = Setting("SmtpHost"), Port = int.Parse(Setting("SmtpPort")), UserName = Setting("SmtpUser"),
					Pwd = Setting("SmtpPwd"), IsSSL = Setting("SmtpSSL") == "true"
				};
				// Falls back to an empty sender name when no current user is set.
				mail.SenderName = CurrentUserInfo == null || CurrentUserInfo.CurrentUser == null ? "" : CurrentUserInfo.CurrentUser.UserName;
				mail.Format = SmtpClientInfo.MailFormat.Text;
				mail.ToMailList = Addresses(txtTo.Text);
				mail.CCAddress = Addresses(txtCc.Text);
				mail.Subject = txtSubject.Text;
				mail.Body = txtBody.Text;
				foreach (string path in lstAttachments.Items)
					mail.AttachementList.Add(path);
				string errMsg;
				// Only SendSuccess closes the form. Any other state shows errMsg and keeps the
				// form open for another try.
				if (mail.SendEmail(out errMsg) == SmtpClientInfo.SendState.SendSuccess)
				{
					MessageBox.Show("邮件发送成功", "提示");
					DialogResult = DialogResult.OK;
					Close();
				}
				else
					MessageBox.Show("邮件发送失败:" + errMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch (Exception ex)
			{
				MessageBox.Show("邮件发送失败:" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
	}
}
