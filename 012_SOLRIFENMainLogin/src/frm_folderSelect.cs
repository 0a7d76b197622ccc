/*
 * Builds folderList from the chosen disk folder when OK is clicked. It walks depth-first, listing
 * each folder, then its files when IsShowFile is set, then its sub-folders when 包含子文件夹 is checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SOLRIFEN.FileSeach;

namespace SOLRIFEN.MainLogin
{
	/// <summary>
	/// 文件夹导入: the disk folder to import under ParentFolder. folderList holds it and its
	/// sub-folders, each folder followed by its documents when IsShowFile is set (only the types
	/// in list, when given).
	/// </summary>
	public class frm_folderSelect : DialogForm
	{
		public string ParentFolder;
		public bool IsShowFile;
		public string[] list;
		public TextBox txtFolder = new TextBox();
		public CheckBox chkSub = new CheckBox { Text = "包含子文件夹", Checked = true };
		public List<FolderPathInfo> folderList { get; private set; }

		public frm_folderSelect()
		{
			Text = "文件夹导入";
			folderList = new List<FolderPathInfo>();
			Button browse = new Button { Text = "浏览..." };
			browse.Click += delegate
			{
				using (FolderBrowserDialog dlg = new FolderBrowserDialog())
					if (dlg.ShowDialog(this) == DialogResult.OK)
						txtFolder.Text = dlg.SelectedPath;
			};
			AddRow(new Label { Text = "文件夹" }, txtFolder);
			AddRow(browse, chkSub);
			btnOK.DialogResult = DialogResult.None;
			btnOK.Click += new EventHandler(btnOK_Click);
			Load += delegate { Text = "导入到: " + ParentFolder; };
		}

		void Add(string folder)
		{
			// id is the entry's index in folderList, with folders and files counted together.
			folderList.Add(new FolderPathInfo { id = folderList.Count, folderPath = folder });
			// list holds extensions without the dot, matched case-insensitively: with list
			// {"doc"}, a.DOC is taken and a.txt is not.
			if (IsShowFile)
				foreach (string file in Directory.GetFiles(folder))
					if (list == null || Array.Exists(list, t => string.Equals("." + t, Path.GetExtension(file), StringComparison.OrdinalIgnoreCase)))
						folderList.Add(new FolderPathInfo { id = folderList.Count, folderPath = file });
			if (chkSub.Checked)
				foreach (string sub in Directory.GetDirectories(folder))
					Add(sub);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// A trailing separator is dropped, so C:\data\ becomes C:\data.
			string folder = txtFolder.Text.Trim().TrimEnd(Path.DirectorySeparatorChar);
			if (!Directory.Exists(folder))
			{
				MessageBox.Show("请选择要导入的文件夹", "提示");
				return;
			}
			// Clearing first means that each successful OK holds the result of this walk alone.
			folderList.Clear();
			Add(folder);
			DialogResult = DialogResult.OK;
		}
	}
}
