using System;
using System.Collections.Generic;
using System.Data;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;

namespace SOLRIFEN.Utility
{
	/// <summary>What the main window's document and folder dialogs save.</summary>
	public static partial class SolrifenOpts
	{
		/// <summary>Saves a document's remark.</summary>
		public static bool solrifen_fileRemark(ConnInfo cnn, int id, string remark)
		{
			return Db.Exec(Docs(cnn), "update [tblfile] set Remark=? where ID=?", remark, id) == 1;
		}

		/// <summary>Saves a folder's remark.</summary>
		public static bool solrifen_folderRemark(ConnInfo cnn, int id, string remark)
		{
			return Db.Exec(Docs(cnn), "update [tblFolder] set Remark=? where ID=?", remark, id) == 1;
		}

		/// <summary>The documents filed under a category that the document is also filed under.</summary>
		public static List<SOLRIFEN_FileList> getLinkFile(ConnInfo cnn, int fileId)
		{
			return Files(Db.Query(Docs(cnn), FileColumns + " where IsDelete=0 and ID<>? and ID in (select FileID from [tblZSTXFile]"
				+ " where ZSTXID in (select ZSTXID from [tblZSTXFile] where FileID=?)) order by FolderID, ID", fileId, fileId));
		}

		/// <summary>Moves a document into a folder under the given name.</summary>
		public static bool solrifen_fileMoveTo(ConnInfo cnn, int id, int folderId, string fileName)
		{
			return Db.Exec(Docs(cnn), "update [tblfile] set FolderID=?, FileName=? where ID=?", folderId, fileName, id) == 1;
		}

		/// <summary>Moves a folder under another.</summary>
		public static bool solrifen_folderMoveTo(ConnInfo cnn, int id, int parentId)
		{
			return Db.Exec(Docs(cnn), "update [tblFolder] set ParentID=? where ID=?", parentId, id) == 1;
		}

		/// <summary>Changes a user's password when the old one is right.</summary>
		public static bool solrifen_ChangePassword(ConnInfo cnn, string userName, string oldPassword, string newPassword)
		{
			return Db.Exec(cnn.DbCnn, "update [tblUser] set [Password]=? where UserName=? and [Password]=?", newPassword, userName, oldPassword) == 1;
		}
	}
}
