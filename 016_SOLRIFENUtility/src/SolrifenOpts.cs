using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;

namespace SOLRIFEN.Utility
{
	/// <summary>
	/// Data access of the program: users (program database); folders, documents, temporary
	/// documents, plans and categories (document database).
	/// </summary>
	public static partial class SolrifenOpts
	{
		const string FileColumns = "select ID, FolderID, FileName, FileType, FileSize, FilePath, IsLock, IsDelete, Remark, ModifyDate, FileLastDate, FileCreateDate from [tblfile]";

		static IDbConnection Docs(ConnInfo cnn)
		{
			return cnn.DocumentCnn;
		}

		/// <summary>The user with this name and password, or null.</summary>
		public static SOLRIFEN_User login(ConnInfo cnn, string userName, string password)
		{
			DataTable t = Db.Query(cnn.DbCnn, "select UserName from [tblUser] where UserName=? and [Password]=?", userName, password);
			return t.Rows.Count == 0 ? null : new SOLRIFEN_User { UserName = (string)t.Rows[0][0] };
		}

		static List<SOLRIFEN_FolderTree> Tree(DataTable t)
		{
			List<SOLRIFEN_FolderTree> list = new List<SOLRIFEN_FolderTree>();
			foreach (DataRow r in t.Rows)
				list.Add(new SOLRIFEN_FolderTree { Id = Db.Int(r[0]), FolderName = Convert.ToString(r[1]), Remark = Convert.ToString(r[2]) });
			return list;
		}

		/// <summary>The top-level folders.</summary>
		public static IList SelectFolder(ConnInfo cnn)
		{
			return SelectChildFolder(cnn, 0);
		}

		public static List<SOLRIFEN_FolderTree> SelectChildFolder(ConnInfo cnn, int parentId)
		{
			return Tree(Db.Query(Docs(cnn), "select ID, FolderName, Remark from [tblFolder] where ParentID=? order by ID", parentId));
		}

		public static DataSet getFolderInfo(ConnInfo cnn, int id)
		{
			DataSet ds = new DataSet();
			ds.Tables.Add(Db.Query(Docs(cnn), "select * from [tblFolder] where ID=?", id));
			return ds;
		}

		/// <summary>The new folder's id; -2 when the parent already holds that name.</summary>
		public static int solrifen_AddFolder(ConnInfo cnn, int parentId, string name, string remark)
		{
			if (Db.Int(Db.Scalar(Docs(cnn), "select count(*) from [tblFolder] where ParentID=? and FolderName=?", parentId, name)) > 0)
				return -2;
			return Db.Insert(Docs(cnn), "insert into [tblFolder] (ParentID, FolderName, Remark, CreateDate) values (?,?,?,?)", parentId, name, remark, DateTime.Now);
		}

		/// <summary>False when a sibling already has the new name.</summary>
		public static bool solrifen_RenameFolder(ConnInfo cnn, int id, string newName, string remark, int kind)
		{
			object parent = Db.Scalar(Docs(cnn), "select ParentID from [tblFolder] where ID=?", id);
			if (parent == null || Db.Int(Db.Scalar(Docs(cnn), "select count(*) from [tblFolder] where ParentID=? and FolderName=? and ID<>?", parent, newName, id)) > 0)
				return false;
			return Db.Exec(Docs(cnn), "update [tblFolder] set FolderName=? where ID=?", newName, id) == 1;
		}

		/// <summary>Deletes the folder; with cascade its sub-folders and their documents go too. 1 = done, -2 = error.</summary>
		public static int solrifen_delFolder(ConnInfo cnn, int id, bool cascade)
		{
			try
			{
				if (cascade)
					foreach (SOLRIFEN_FolderTree child in SelectChildFolder(cnn, id))
						solrifen_delFolder(cnn, child.Id, true);
				Db.Exec(Docs(cnn), "delete from [tblfile] where FolderID=?", id);
				Db.Exec(Docs(cnn), "delete from [tblFolder] where ID=?", id);
				return 1;
			}
			catch (Exception)
			{
				return -2;
			}
		}

		static SOLRIFEN_FileList File(DataRow r)
		{
			return new SOLRIFEN_FileList
			{
				id = Db.Int(r["ID"]), folderID = Db.Int(r["FolderID"]), fileName = Convert.ToString(r["FileName"]),
				fileType = Convert.ToString(r["FileType"]), fileSize = Convert.ToInt64(r["FileSize"] == DBNull.Value ? 0 : r["FileSize"]),
				filePath = Convert.ToString(r["FilePath"]), islock = Db.Int(r["IsLock"]), isdelete = Db.Int(r["IsDelete"]),
				remark = Convert.ToString(r["Remark"]), modifyDate = Db.Date(r["ModifyDate"]),
				fileLastDate = Db.Date(r["FileLastDate"]), fileCreateDate = Db.Date(r["FileCreateDate"])
			};
		}

		static List<SOLRIFEN_FileList> Files(DataTable t)
		{
			List<SOLRIFEN_FileList> list = new List<SOLRIFEN_FileList>();
			foreach (DataRow r in t.Rows)
				list.Add(File(r));
			return list;
		}

		/// <summary>
		/// The documents of a folder, deleted ones included, ordered by folder: scope 99 takes the
		/// sub-folders' too, 88 this folder's only; folder 0 means every document.
		/// </summary>
		public static List<SOLRIFEN_FileList> getFolderFile(ConnInfo cnn, int folderId, int scope)
		{
			if (folderId == 0)
				return Files(Db.Query(Docs(cnn), FileColumns + " order by FolderID, ID"));
			List<SOLRIFEN_FileList> list = Files(Db.Query(Docs(cnn), FileColumns + " where FolderID=? order by ID", folderId));
			if (scope == 99)
				foreach (SOLRIFEN_FolderTree child in SelectChildFolder(cnn, folderId))
					list.AddRange(getFolderFile(cnn, child.Id, 99));
			return list;
		}

		/// <summary>The document of this name in the folder, or null.</summary>
		public static SOLRIFEN_FileList getFolderFile(ConnInfo cnn, int folderId, string fileName)
		{
			DataTable t = Db.Query(Docs(cnn), FileColumns + " where FolderID=? and FileName=?", folderId, fileName);
			return t.Rows.Count == 0 ? null : File(t.Rows[0]);
		}

		public static SOLRIFEN_FileList getFileInfo(ConnInfo cnn, int id)
		{
			DataTable t = Db.Query(Docs(cnn), FileColumns + " where ID=?", id);
			return t.Rows.Count == 0 ? null : File(t.Rows[0]);
		}

		/// <summary>
		/// Documents not in the recycle bin: mode 1 of a type, mode 2 whose name holds the text,
		/// modes 3 and 4 matching the caller's WHERE condition as written.
		/// </summary>
		public static List<SOLRIFEN_FileList> solrifen_fileFind(ConnInfo cnn, string arg, int mode)
		{
			string live = FileColumns + " where IsDelete=0 and ";
			switch (mode)
			{
				case 1:
					return Files(Db.Query(Docs(cnn), live + "FileType=? order by FolderID, ID", arg.TrimStart('.').ToLower()));
				case 2:
					return Files(Db.Query(Docs(cnn), live + "InStr(FileName, ?) > 0 order by FolderID, ID", arg));
				default:
					return Files(Db.Query(Docs(cnn), live + "(" + arg + ") order by FolderID, ID"));
			}
		}

		public static bool solrifen_fileLock(ConnInfo cnn, int id, bool lockIt)
		{
			return Db.Exec(Docs(cnn), "update [tblfile] set IsLock=? where ID=?", lockIt ? 1 : 0, id) == 1;
		}

		/// <summary>Mode 1 moves to the recycle bin, 2 restores, 3 deletes the record. 1 = done.</summary>
		public static int solrifen_filedelete(ConnInfo cnn, int id, int mode)
		{
			int n = mode == 3 ? Db.Exec(Docs(cnn), "delete from [tblfile] where ID=?", id)
				: Db.Exec(Docs(cnn), "update [tblfile] set IsDelete=? where ID=?", mode == 1 ? 1 : 0, id);
			return n == 1 ? 1 : 0;
		}

		public static void solrifen_fileRename(ConnInfo cnn, int id, string newFileName)
		{
			Db.Exec(Docs(cnn), "update [tblfile] set FileName=?, FileType=? where ID=?", newFileName, TypeOf(newFileName), id);
		}

		/// <summary>The file type as the archive keeps it: the extension, lower case, without the dot.</summary>
		public static string TypeOf(string fileName)
		{
			return Path.GetExtension(fileName).TrimStart('.').ToLower();
		}

		/// <summary>Runs the caller's SQL as written on the document database.</summary>
		public static bool ExecFileSql(ConnInfo cnn, string sql)
		{
			try
			{
				Db.Exec(Docs(cnn), sql);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>The managed file types joined with ";".</summary>
		public static string GetFileType(ConnInfo cnn, string filter)
		{
			List<string> types = new List<string>();
			foreach (DataRow r in Db.Query(Docs(cnn), "select FileType from [tblFileType] where IsUse=1 order by ID").Rows)
				types.Add(Convert.ToString(r[0]));
			return string.Join(";", types.ToArray());
		}

		public static void tempFileTran(ConnInfo cnn, string pathOrId, int mode)
		{
			tempFileTran(cnn, pathOrId, mode, "");
		}

		/// <summary>Mode 1 marks the file at this path temporary until the expiry date and gives the mark's id; mode 3 removes the mark of this id.</summary>
		public static int tempFileTran(ConnInfo cnn, string pathOrId, int mode, string expire)
		{
			if (mode == 3)
				return Db.Exec(Docs(cnn), "delete from [tblTempFile] where ID=?", Convert.ToInt32(pathOrId));
			FileInfo f = new FileInfo(pathOrId);
			Db.Exec(Docs(cnn), "delete from [tblTempFile] where FilePath=?", f.FullName);
			return Db.Insert(Docs(cnn), "insert into [tblTempFile] (FilePath, FileName, FileType, FileSize, ModifyDate, FileCreateDate, AccessDate, ExpireDate) values (?,?,?,?,?,?,?,?)",
				f.FullName, f.Name, TypeOf(f.Name), f.Exists ? f.Length : 0, f.LastWriteTime, f.CreationTime, f.LastAccessTime, Convert.ToDateTime(expire));
		}

		/// <summary>
		/// After the file of a temporary mark moved on disk from oldPath to newPath: the mark follows,
		/// and so does the archived document that the file is.
		/// </summary>
		public static void solrifen_tempFileRename(ConnInfo cnn, int id, string oldPath, string newPath)
		{
			string name = Path.GetFileName(newPath), oldName = Path.GetFileName(oldPath);
			Db.Exec(Docs(cnn), "update [tblTempFile] set FilePath=?, FileName=?, FileType=? where ID=?", newPath, name, TypeOf(name), id);
			foreach (DataRow r in Db.Query(Docs(cnn), "select ID, FolderID from [tblfile] where FileName=?", oldName).Rows)
				if (Path.GetFullPath(Path.Combine(GeneralUtility.SOLRIFENFunction.GetFolderPath(cnn, Db.Int(r["FolderID"]), ""), oldName)) == Path.GetFullPath(oldPath))
					solrifen_fileRename(cnn, Db.Int(r["ID"]), name);
		}

		/// <summary>The temporary documents; filePath is the file's full path, modifyDate the mark's expiry (the lists' 有效日期).</summary>
		public static List<SOLRIFEN_FileList> getTempFile(ConnInfo cnn, int filter)
		{
			return Entries(Db.Query(Docs(cnn), "select ID, FilePath, FileName, FileType, FileSize, ExpireDate as ModifyDate, FileCreateDate, AccessDate from [tblTempFile] order by ID"));
		}

		/// <summary>Empties the tidy-up work table.</summary>
		public static bool solrifen_fileTranClear(ConnInfo cnn)
		{
			return ExecFileSql(cnn, "delete from [tblFileTran]");
		}

		/// <summary>The entries of the tidy-up work table that share their MD5 with another, grouped.</summary>
		public static List<SOLRIFEN_FileList> solrifen_fileTranAlikeQuery(ConnInfo cnn)
		{
			return Entries(Db.Query(Docs(cnn), "select * from [tblFileTran] where MD5 in (select MD5 from [tblFileTran] group by MD5 having count(*) > 1) order by MD5, ID"));
		}

		/// <summary>Rows of the temporary and tidy-up tables; filePath as stored.</summary>
		static List<SOLRIFEN_FileList> Entries(DataTable t)
		{
			List<SOLRIFEN_FileList> list = new List<SOLRIFEN_FileList>();
			foreach (DataRow r in t.Rows)
				list.Add(new SOLRIFEN_FileList
				{
					id = Db.Int(r["ID"]), fileName = Convert.ToString(r["FileName"]), fileType = Convert.ToString(r["FileType"]),
					fileSize = Convert.ToInt64(r["FileSize"]), filePath = Convert.ToString(r["FilePath"]), modifyDate = Db.Date(r["ModifyDate"]),
					accessDate = Db.Date(r["AccessDate"]), createDate = t.Columns.Contains("CreateDate") ? Db.Date(r["CreateDate"]) : null,
					fileCreateDate = t.Columns.Contains("FileCreateDate") ? Db.Date(r["FileCreateDate"]) : null
				});
			return list;
		}
	}
}
