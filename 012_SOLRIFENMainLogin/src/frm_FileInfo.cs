/*
 * Document details dialog. On load it adds one label row per detail and records each shown value
 * in Details by caption, then adds the remark box. Values come from the archive record when
 * filefrom is 0 and fileID is positive. Otherwise they come from the file at filepath plus
 * filename on disk, and the remark stays read-only. OK saves the remark only when it is editable,
 * and the dialog stays open if saving fails.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.FileSeach;
using SOLRIFEN.Utility;

namespace SOLRIFEN.MainLogin
{
	/// <summary>
	/// Document details (文档详细信息): name, type, folder, size, dates, lock state and remark. A
	/// document of the archive (filefrom 0) is read from the archive and its remark can be saved;
	/// one of an import list (filefrom 1) is read from the disk.
	/// </summary>
	public class frm_FileInfo : DialogForm
	{
		public ConnInfo cnnInfo;
		public CurrentInfo CurrentUserInfo;
		public int fileID;
		public int filefrom;
		public string filename;
		public string filepath;
		public string typeName;
		public TextBox txtRemark = new TextBox();
		/// <summary>The values shown, by caption.</summary>
		public readonly System.Collections.Generic.Dictionary<string, string> Details = new System.Collections.Generic.Dictionary<string, string>();

		public frm_FileInfo()
		{
			Text = "文档详细信息";
			ClientSize = new System.Drawing.Size(420, 330);
			btnOK.DialogResult = DialogResult.None;
			btnOK.Click += new EventHandler(btnOK_Click);
			Load += new EventHandler(frm_FileInfo_Load);
		}

		public string remark { get { return txtRemark.Text; } set { txtRemark.Text = value; } }

		void Show(string caption, object value)
		{
			// Stores the value's text under the caption, replacing any earlier value; a null value
			// becomes an empty string.
			Details[caption] = Convert.ToString(value);
			AddRow(new Label { Text = caption }, new Label { Text = Details[caption], AutoSize = true });
		}

		private void frm_FileInfo_Load(object sender, EventArgs e)
		{
			SOLRIFEN_FileList file = filefrom == 0 && fileID > 0 ? SolrifenOpts.getFileInfo(cnnInfo, fileID) : null;
			FileInfo disk = new FileInfo(Path.Combine(filepath ?? "", filename ?? ""));
			Show("名称", filename);
			Show("类型", file != null ? file.fileType : disk.Extension.TrimStart('.').ToLower());
			Show("文档夹", typeName);
			Show("位置", filepath);
			// A file missing on disk shows size 0.
			Show("大小", file != null ? file.fileSize : disk.Exists ? disk.Length : 0);
			Show("修改时间", file != null ? (object)file.modifyDate : disk.LastWriteTime);
			Show("访问时间", file != null ? (object)file.fileLastDate : disk.LastAccessTime);
			Show("创建时间", file != null ? (object)file.fileCreateDate : disk.CreationTime);
			// An archive record counts as locked only when islock is 1; a disk file counts as
			// locked when it exists and is read-only.
			Show("状态", file != null ? (file.islock == 1 ? "锁定" : "未锁定") : (disk.Exists && disk.IsReadOnly ? "锁定" : "未锁定"));
			if (file != null)
				txtRemark.Text = file.remark;
			// A document without an archive record keeps its remark read-only, which also makes OK
			// skip saving.
			txtRemark.ReadOnly = file == null;
			AddRow(new Label { Text = "备注" }, txtRemark);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (!txtRemark.ReadOnly && !SolrifenOpts.solrifen_fileRemark(cnnInfo, fileID, txtRemark.Text))
			{
				MessageBox.Show("保存备注失败", "提示");
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
