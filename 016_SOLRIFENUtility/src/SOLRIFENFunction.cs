using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.Utility;

namespace SOLRIFEN.GeneralUtility
{
	/// <summary>Documents on disk and in the archive.</summary>
	public static class SOLRIFENFunction
	{
		/// <summary>The data folder: where the document database lives.</summary>
		public static string DataPath(ConnInfo cnn)
		{
			DbConnectionStringBuilder b = new DbConnectionStringBuilder { ConnectionString = cnn.accessFileDbConnString };
			return Path.GetDirectoryName(Convert.ToString(b["Data Source"]));
		}

		/// <summary>The folder's directory: its names from the top folder down, under the data folder.</summary>
		public static string GetFolderPath(ConnInfo cnn, int folderId, string path)
		{
			if (folderId == 0)
				return Path.Combine(DataPath(cnn), path);
			DataTable t = SolrifenOpts.getFolderInfo(cnn, folderId).Tables[0];
			if (t.Rows.Count == 0)
				return "";
			string name = Convert.ToString(t.Rows[0]["FolderName"]);
			return GetFolderPath(cnn, Convert.ToInt32(t.Rows[0]["ParentID"]), path == "" ? name : Path.Combine(name, path));
		}

		/// <summary>Copies the file into the folder's directory (unless it is there), records it and gives the document's id.</summary>
		public static int SaveFile(ConnInfo cnn, SOLRIFEN_User user, int folderId, string fileName, string sourceFullPath)
		{
			return SaveFile(cnn, user, folderId, fileName, sourceFullPath, GetFolderPath(cnn, folderId, ""));
		}

		/// <summary>Copies the file into targetDir (unless it is there), inserts or updates its row in the folder and gives the row's id.</summary>
		public static int SaveFile(ConnInfo cnn, SOLRIFEN_User user, int folderId, string fileName, string sourceFullPath, string targetDir)
		{
			Directory.CreateDirectory(targetDir);
			string target = Path.Combine(targetDir, fileName);
			if (!string.Equals(Path.GetFullPath(sourceFullPath), Path.GetFullPath(target), StringComparison.OrdinalIgnoreCase))
				File.Copy(sourceFullPath, target, true);
			FileInfo f = new FileInfo(target);
			SOLRIFEN_FileList row = SolrifenOpts.getFolderFile(cnn, folderId, fileName);
			if (row == null)
				return Db.Insert(cnn.DocumentCnn, "insert into [tblfile] (FolderID, FileName, FileType, FileSize, FilePath, FileLastDate, ModifyDate, FileCreateDate, SaveDate, MD5, CreateUser) values (?,?,?,?,?,?,?,?,?,?,?)",
					folderId, fileName, SolrifenOpts.TypeOf(fileName), f.Length, f.FullName, f.LastAccessTime, f.LastWriteTime, f.CreationTime, DateTime.Now, MD5File(target), user.UserName);
			Db.Exec(cnn.DocumentCnn, "update [tblfile] set FileSize=?, FilePath=?, FileLastDate=?, ModifyDate=?, SaveDate=?, MD5=? where ID=?",
				f.Length, f.FullName, f.LastAccessTime, f.LastWriteTime, DateTime.Now, MD5File(target), row.id);
			return row.id;
		}

		/// <summary>The file's MD5 in hex.</summary>
		public static string MD5File(string path)
		{
			using (MD5 md5 = MD5.Create())
			using (FileStream s = File.OpenRead(path))
				return BitConverter.ToString(md5.ComputeHash(s)).Replace("-", "");
		}

		/// <summary>Whether the text file holds the text (read as UTF-8, or as GB2312 when it is not).</summary>
		public static bool FileContextFind(string path, string text)
		{
			byte[] data = File.ReadAllBytes(path);
			return Encoding.UTF8.GetString(data).Contains(text) || Encoding.GetEncoding("gb2312").GetString(data).Contains(text);
		}
	}
}
