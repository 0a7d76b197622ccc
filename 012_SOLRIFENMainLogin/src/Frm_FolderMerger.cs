/*
 * Merges one archive folder into another. When the form loads, both drop-down lists are filled
 * with the same folders, found recursively from the root (parent id 0) and shown by their
 * backslash paths. On OK the handler checks the choice, then moves the source's documents and
 * direct sub-folders, both on disk and in the archive. It then deletes the source's archive entry
 * and removes its disk folder if nothing is left in it. Any exception stops the merge at that step
 * and is shown in a message.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.FileSeach;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.Utility;

namespace SOLRIFEN.MainLogin
{
	/// <summary>
	/// 文件夹合并: merges one archive folder into another. Its documents and sub-folders move on
	/// disk and in the archive (a document whose name the target holds is renamed), then the
	/// emptied folder goes.
	/// </summary>
	public class Frm_FolderMerger : DialogForm
	{
		public ConnInfo cnnInfo;
		public CurrentInfo CurrentUserInfo;
		public ComboBox cmbFrom = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
		public ComboBox cmbTo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

		/// <summary>A folder in the lists: its id and its path in the tree.</summary>
		public class FolderItem
		{
			public int Id;
			public string Path;
			public override string ToString() { return Path; }
		}

		public Frm_FolderMerger()
		{
			Text = "文件夹合并";
			AddRow(new Label { Text = "合并文档夹" }, cmbFrom);
			AddRow(new Label { Text = "合并到" }, cmbTo);
			btnOK.DialogResult = DialogResult.None;
			btnOK.Click += new EventHandler(btnOK_Click);
			Load += delegate { Fill(0, ""); };
		}

		/// <summary>
		/// Depth-first, each folder is added before its children, so \A is followed by \A\B. Every
		/// path starts with a backslash because the root path is empty.
		/// </summary>
		void Fill(int parentId, string path)
		{
			foreach (SOLRIFEN_FolderTree f in SolrifenOpts.SelectChildFolder(cnnInfo, parentId))
			{
				FolderItem item = new FolderItem { Id = f.Id, Path = path + "\\" + f.FolderName };
				cmbFrom.Items.Add(item);
				cmbTo.Items.Add(item);
				Fill(f.Id, item.Path);
			}
		}

		/// <summary>
		/// Returns name when dir has no file of that name, else tries name(2), name(3) and so on,
		/// keeping the extension. With a.txt and a(2).txt present, a(3).txt is returned.
		/// </summary>
		static string FreeName(string dir, string name)
		{
			string candidate = name;
			for (int i = 2; File.Exists(Path.Combine(dir, candidate)); i++)
				candidate = Path.GetFileNameWithoutExtension(name) + "(" + i + ")" + Path.GetExtension(name);
			return candidate;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			FolderItem from = cmbFrom.SelectedItem as FolderItem, to = cmbTo.SelectedItem as FolderItem;
			// Appending a backslash to the source path rejects a target inside the source (\A\B
			// under \A) but still allows a sibling that shares a prefix, such as \AB.
			if (from == null || to == null || from.Id == to.Id || to.Path.StartsWith(from.Path + "\\"))
			{
				MessageBox.Show("请选择两个不同的文档夹,且不能合并到其下级文档夹", "提示");
				return;
			}
			try
			{
				string fromDir = SOLRIFENFunction.GetFolderPath(cnnInfo, from.Id, ""), toDir = SOLRIFENFunction.GetFolderPath(cnnInfo, to.Id, "");
				Directory.CreateDirectory(toDir);
				foreach (SOLRIFEN_FileList f in SolrifenOpts.getFolderFile(cnnInfo, from.Id, 88))
				{
					string name = FreeName(toDir, f.fileName);
					// The archive record is moved even when the file is not on disk; only the
					// File.Move is skipped then.
					if (File.Exists(Path.Combine(fromDir, f.fileName)))
						File.Move(Path.Combine(fromDir, f.fileName), Path.Combine(toDir, name));
					SolrifenOpts.solrifen_fileMoveTo(cnnInfo, f.id, to.Id, name);
				}
				foreach (SOLRIFEN_FolderTree child in SolrifenOpts.SelectChildFolder(cnnInfo, from.Id))
				{
					// Sub-folders keep their names; if the target already has a folder of that
					// name, Directory.Move throws and the catch below reports it.
					if (Directory.Exists(Path.Combine(fromDir, child.FolderName)))
						Directory.Move(Path.Combine(fromDir, child.FolderName), Path.Combine(toDir, child.FolderName));
					SolrifenOpts.solrifen_folderMoveTo(cnnInfo, child.Id, to.Id);
				}
				// The source's archive entry is deleted only after its contents have moved, and
				// the disk folder is removed only when it holds no entries.
				SolrifenOpts.solrifen_delFolder(cnnInfo, from.Id, false);
				if (Directory.Exists(fromDir) && Directory.GetFileSystemEntries(fromDir).Length == 0)
					Directory.Delete(fromDir);
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				MessageBox.Show("合并失败:" + ex.Message, "提示");
			}
		}
	}
}
