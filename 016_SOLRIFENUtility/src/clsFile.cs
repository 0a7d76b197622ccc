using System;
using System.Collections.Generic;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.Utility;

namespace SOLRIFEN.GeneralUtility
{
	/// <summary>Adds document folders for the folder tree.</summary>
	public static class clsFile
	{
		public const string AddFailed = "新增文档夹失败";

		/// <summary>Adds a folder under the parent with the first free default name.</summary>
		public static string folder_Add(ConnInfo cnn, int parentId)
		{
			List<SOLRIFEN_FolderTree> siblings = SolrifenOpts.SelectChildFolder(cnn, parentId);
			string name = "新建文档夹";
			for (int i = 2; siblings.Exists(f => f.FolderName == name); i++)
				name = "新建文档夹(" + i + ")";
			return folder_Add(cnn, parentId, name);
		}

		/// <summary>"id*name" of the new folder, or the failure text.</summary>
		public static string folder_Add(ConnInfo cnn, int parentId, string name)
		{
			int id = SolrifenOpts.solrifen_AddFolder(cnn, parentId, name, "");
			return id > 0 ? id + "*" + name : AddFailed;
		}
	}
}
