/*
 * Settings dialog backed by the appSettings of SOLRIFEN_Info.XML. On load it reads the data folder
 * and four true/false start options into the text box and check boxes. On OK it writes them back,
 * but only if the chosen folder exists. Options and chkOptions pair by index, so the two arrays
 * must keep the same length and order.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.FileSeach;
using SOLRIFEN.GeneralUtility;

namespace SOLRIFEN.MainLogin
{
	/// <summary>系统设置: the data folder and the start options of SOLRIFEN_Info.xml.</summary>
	public class frm_Config : DialogForm
	{
		const string Settings = "SOLRIFEN_Info.XML";
		static readonly string[] Options = { "StartMin", "StartShowAllFile", "StartCheck", "AutoClose" };
		public ConnInfo cnnInfo;
		public CurrentInfo CurrentUserInfo;
		public TextBox txtDataPath = new TextBox();
		public CheckBox[] chkOptions = { new CheckBox { Text = "启动时最小化" }, new CheckBox { Text = "启动时显示全部文档" }, new CheckBox { Text = "启动时检查更新" }, new CheckBox { Text = "定时关闭" } };

		public frm_Config()
		{
			Text = "系统设置";
			ClientSize = new System.Drawing.Size(400, 230);
			Button browse = new Button { Text = "..." };
			browse.Click += delegate
			{
				using (FolderBrowserDialog dlg = new FolderBrowserDialog())
					if (dlg.ShowDialog(this) == DialogResult.OK)
						txtDataPath.Text = dlg.SelectedPath;
			};
			AddRow(new Label { Text = "文档目录" }, txtDataPath);
			AddRow(new Label(), browse);
			foreach (CheckBox c in chkOptions)
				AddRow(new Label(), c);
			btnOK.DialogResult = DialogResult.None;
			btnOK.Click += new EventHandler(btnOK_Click);
			Load += delegate
			{
				txtDataPath.Text = GeneralFunction.GetConfigXmlValue(Settings, "appSettings", "DataPath");
				for (int i = 0; i < Options.Length; i++)
					chkOptions[i].Checked = GeneralFunction.GetConfigXmlValue(Settings, "appSettings", Options[i]) == "true";
			};
		}

		/// <summary>The data folder chosen, as Program resolves it.</summary>
		public string DataPath
		{
			// Only .\data, in any letter case, maps to the Data folder beside the program (for
			// example .\DATA becomes <program folder>Data\); any other text is used as given.
			get { return txtDataPath.Text.ToLower() == ".\\data" ? AppDomain.CurrentDomain.BaseDirectory + "Data\\" : txtDataPath.Text; }
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (!Directory.Exists(DataPath))
			{
				MessageBox.Show("文档目录不存在", "提示");
				return;
			}
			// The text as typed is saved, not the resolved DataPath, so .\data stays relative in
			// the file.
			GeneralFunction.SetConfigXmlValue(Settings, "appSettings", "DataPath", txtDataPath.Text);
			for (int i = 0; i < Options.Length; i++)
				GeneralFunction.SetConfigXmlValue(Settings, "appSettings", Options[i], chkOptions[i].Checked ? "true" : "false");
			DialogResult = DialogResult.OK;
		}
	}
}
