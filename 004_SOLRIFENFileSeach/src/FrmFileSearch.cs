/*
 * Lets the user choose folders, either drive roots or added folders, and the file types configured
 * through the connection. It then walks the chosen folders recursively and records each match in
 * three parallel collections: fileinfo, fileList and the list view. OK runs a search if nothing is
 * listed yet and refuses if still nothing is found. Otherwise Accept records AutoFiles, writes
 * ImportFiles.xml when that is checked, and closes with OK. The types are loaded in Load because
 * cnnInfo is set after construction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.Utility;

namespace SOLRIFEN.FileSeach
{
	/// <summary>
	/// First step of tidying up documents: the user picks folders or drives and file types, the
	/// matching files on disk are listed, and OK hands them back (fileinfo, fileList). With
	/// 自动检入 (AutoFiles) the list is written to ImportFiles.xml for the automatic archive.
	/// </summary>
	public class FrmFileSearch : Form
	{
		/// <summary>
		/// Must be set before the form loads, because Load reads the file types with it.
		/// </summary>
		public ConnInfo cnnInfo;
		public CurrentInfo CurrentUserInfo;
		public int folderID;
		public CheckedListBox clbFolders = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
		public CheckedListBox clbTypes = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, MultiColumn = true };
		public CheckBox chkAuto = new CheckBox { Text = "添加文件自动检入", Dock = DockStyle.Left, AutoSize = true };
		public DoubleBufferListView lvFiles = new DoubleBufferListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
		public Button btnSearch = new Button { Text = "搜索" };
		public Button btnOK = new Button { Text = "确定" };

		/// <summary>Per file: name, size, type, lock state, modified, accessed, created, folder.</summary>
		public List<string[]> fileinfo { get; private set; }
		/// <summary>The full paths of the files found.</summary>
		public IList fileList { get; private set; }
		/// <summary>
		/// Set only by Accept; the caller reads it after the dialog closes.
		/// </summary>
		public bool AutoFiles { get; private set; }

		public FrmFileSearch()
		{
			Text = "文档整理 - 查找文档";
			Size = new Size(700, 520);
			fileinfo = new List<string[]>();
			fileList = new ArrayList();
			foreach (string c in new[] { "名称", "大小", "类型", "状态", "修改时间", "访问时间", "创建时间", "位置" })
				lvFiles.Columns.Add(c, 90);
			Button btnAdd = new Button { Text = "添加文件夹..." };
			Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
			btnAdd.Click += delegate
			{
				using (FolderBrowserDialog dlg = new FolderBrowserDialog())
					if (dlg.ShowDialog(this) == DialogResult.OK)
						clbFolders.Items.Add(dlg.SelectedPath, true);
			};
			btnSearch.Click += delegate { Search(); };
			btnOK.Click += new EventHandler(btnOK_Click);
			SplitContainer top = new SplitContainer { Dock = DockStyle.Top, Height = 140 };
			top.Panel1.Controls.Add(clbFolders);
			top.Panel2.Controls.Add(clbTypes);
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
			buttons.Controls.AddRange(new Control[] { btnCancel, btnOK, btnSearch, btnAdd, chkAuto });
			Controls.Add(lvFiles);
			Controls.Add(top);
			Controls.Add(buttons);
			CancelButton = btnCancel;
			// Fixed and removable drive roots are offered unchecked. Folders added through the
			// button are checked.
			foreach (DriveInfo d in DriveInfo.GetDrives())
				if (d.DriveType == DriveType.Fixed || d.DriveType == DriveType.Removable)
					clbFolders.Items.Add(d.RootDirectory.FullName, false);
			Load += delegate
			{
				// The setting is a ";"-separated list of extensions without dots. Empty pieces,
				// such as the one after a trailing ";", are skipped, and every type starts
				// checked.
				foreach (string t in Regex.Split(SolrifenOpts.GetFileType(cnnInfo, ""), ";"))
					if (t != "")
						clbTypes.Items.Add(t, true);
			};
		}

		/// <summary>Lists the files of the checked types under the checked folders.</summary>
		public void Search()
		{
			Cursor = Cursors.WaitCursor;
			// The three collections are cleared together so their indexes stay aligned.
			fileinfo.Clear();
			fileList.Clear();
			lvFiles.Items.Clear();
			List<string> types = new List<string>();
			foreach (string t in clbTypes.CheckedItems)
				types.Add("." + t.ToLower());
			// Overlapping checked folders are each walked, so a file under both is listed once for
			// each.
			foreach (string folder in clbFolders.CheckedItems)
				Walk(new DirectoryInfo(folder), types);
			Cursor = Cursors.Default;
		}

		void Walk(DirectoryInfo dir, List<string> types)
		{
			try
			{
				// Each folder's files are listed before its subfolders, depth first.
				foreach (FileInfo f in dir.GetFiles())
					if (types.Contains(f.Extension.ToLower()))
					{
						// The order matches the list view columns: index 0 is the name, 1 the size
						// in bytes and 7 the folder, which WriteImportList uses.
						string[] item = { f.Name, f.Length.ToString(), f.Extension.TrimStart('.').ToLower(),
							(f.Attributes & FileAttributes.ReadOnly) != 0 ? "锁定" : "未锁定", f.LastWriteTime.ToString(),
							f.LastAccessTime.ToString(), f.CreationTime.ToString(), f.DirectoryName };
						fileinfo.Add(item);
						fileList.Add(f.FullName);
						lvFiles.Items.Add(new ListViewItem(item));
					}
				foreach (DirectoryInfo sub in dir.GetDirectories())
					Walk(sub, types);
			}
			catch (UnauthorizedAccessException)
			{
			}
		}

		/// <summary>The message when no file was found.</summary>
		protected string NothingFound = "没有找到要整理的文档";

		private void btnOK_Click(object sender, EventArgs e)
		{
			// OK without a prior search runs one, so pressing OK alone is enough.
			if (fileList.Count == 0)
				Search();
			if (fileList.Count == 0)
			{
				MessageBox.Show(NothingFound, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			Accept();
		}

		/// <summary>Hands the files found back.</summary>
		protected virtual void Accept()
		{
			// Recorded before closing so that the caller can read it after ShowDialog returns.
			AutoFiles = chkAuto.Checked;
			if (AutoFiles)
				WriteImportList();
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>ImportFiles.xml beside the program: Files/FileList/File[@Path, @FileNameSize], as the automatic archive reads it.</summary>
		void WriteImportList()
		{
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
			XmlElement list = (XmlElement)doc.AppendChild(doc.CreateElement("Files")).AppendChild(doc.CreateElement("FileList"));
			foreach (string[] f in fileinfo)
			{
				XmlElement file = (XmlElement)list.AppendChild(doc.CreateElement("File"));
				// Path joins the folder and name into the full path. FileNameSize concatenates the
				// name and size, so "a.doc" and 1024 give "a.doc1024".
				file.SetAttribute("Path", Path.Combine(f[7], f[0]));
				file.SetAttribute("FileNameSize", f[0] + f[1]);
			}
			// Overwrites any earlier list in the program's folder.
			doc.Save(Path.Combine(Application.StartupPath, "ImportFiles.xml"));
		}
	}
}
