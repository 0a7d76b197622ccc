using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.Utility;

namespace SOLRIFEN.MainLogin
{
	/// <summary>
	/// The first start's scan: registers the folders of the document folder (DataPath) and their
	/// documents of the managed types in the archive, showing its progress, then raises
	/// ShowFileToTreeEvent so the main window loads the tree.
	/// </summary>
	public class FrmScan : Form
	{
		public delegate void ShowFileToTree();
		public event ShowFileToTree ShowFileToTreeEvent;
		public ConnInfo cnnInfo;
		public CurrentInfo CurrentUserInfo;
		public FrmMainNew parentForm;
		public Label lblState = new Label { Dock = DockStyle.Top, Height = 40 };
		public ProgressBar progress = new ProgressBar { Dock = DockStyle.Top, Style = ProgressBarStyle.Continuous };
		List<string> types;

		public FrmScan()
		{
			Text = "扫描文档";
			ClientSize = new Size(420, 80);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			ControlBox = false;
			Controls.Add(progress);
			Controls.Add(lblState);
			Shown += delegate { Scan(); };
		}

		/// <summary>Registers the document folder's contents, then closes and tells the main window.</summary>
		public void Scan()
		{
			types = new List<string>(Regex.Split(SolrifenOpts.GetFileType(cnnInfo, ""), ";"));
			DirectoryInfo root = new DirectoryInfo(GlobalParams.DataPath);
			if (root.Exists)
			{
				progress.Maximum = Math.Max(root.GetDirectories().Length, 1);
				foreach (DirectoryInfo dir in root.GetDirectories())
				{
					Register(dir, 0);
					progress.Value = Math.Min(progress.Value + 1, progress.Maximum);
				}
			}
			DialogResult = DialogResult.OK;
			Close();
			if (ShowFileToTreeEvent != null)
				ShowFileToTreeEvent();
		}

		void Register(DirectoryInfo dir, int parentId)
		{
			lblState.Text = "正在扫描:" + dir.FullName;
			Application.DoEvents();
			SOLRIFEN_FolderTree known = SolrifenOpts.SelectChildFolder(cnnInfo, parentId).Find(f => string.Equals(f.FolderName, dir.Name, StringComparison.OrdinalIgnoreCase));
			int id = known != null ? known.Id : SolrifenOpts.solrifen_AddFolder(cnnInfo, parentId, dir.Name, "");
			if (id <= 0)
				return;
			foreach (FileInfo file in dir.GetFiles())
				if (types.Contains(file.Extension.TrimStart('.').ToLower()))
					SOLRIFENFunction.SaveFile(cnnInfo, CurrentUserInfo.CurrentUser, id, file.Name, file.FullName, dir.FullName);
			foreach (DirectoryInfo sub in dir.GetDirectories())
				Register(sub, id);
		}
	}
}
