using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using SOLRIFEN.FileSeach;

namespace SOLRIFEN.MainLogin
{
	/// <summary>
	/// 分类归档 (automatic archive): searches the chosen folders for the managed file types, lets the
	/// user pick the files through FrmFileList, which writes ImportFiles.xml, and then raises
	/// AutoTranFileEvent so the main window archives that list.
	/// </summary>
	public class FrmSearchResult : FrmFileSearch
	{
		public delegate void AutoTranFile();
		public event AutoTranFile AutoTranFileEvent;

		public FrmSearchResult()
		{
			Text = "分类归档 - 查找文档";
			chkAuto.Visible = false;
			NothingFound = "没有找到要归档的文档";
		}

		/// <summary>The files found and their folders, in the tables FrmFileList shows.</summary>
		public void BuildTables(out DataTable files, out DataTable folders)
		{
			files = new DataTable();
			foreach (string c in new[] { "name", "size", "ext", "writetime", "accesstime", "creationtime", "fullname", "parentID" })
				files.Columns.Add(c);
			folders = new DataTable();
			folders.Columns.Add("ID", typeof(int));
			folders.Columns.Add("parentID", typeof(int));
			folders.Columns.Add("fullname");
			Dictionary<string, int> ids = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
			foreach (string[] f in fileinfo)
				if (!ids.ContainsKey(f[7]))
					ids[f[7]] = ids.Count + 1;
			foreach (KeyValuePair<string, int> d in ids)
			{
				int parent;
				string up = Path.GetDirectoryName(d.Key);
				folders.Rows.Add(d.Value, up != null && ids.TryGetValue(up, out parent) ? parent : 0, d.Key);
			}
			foreach (string[] f in fileinfo)
				files.Rows.Add(f[0], f[1], f[2], f[4], f[5], f[6], Path.Combine(f[7], f[0]), ids[f[7]]);
		}

		/// <summary>Lets the user pick the files to archive, then tells the main window.</summary>
		protected override void Accept()
		{
			DataTable files, folders;
			BuildTables(out files, out folders);
			using (FrmFileList list = new FrmFileList { FileListTable = files, FolderListTable = folders, parentForm = this })
				if (list.ShowDialog(this) != DialogResult.OK)
					return;
			DialogResult = DialogResult.OK;
			Close();
			if (AutoTranFileEvent != null)
				AutoTranFileEvent();
		}
	}
}
