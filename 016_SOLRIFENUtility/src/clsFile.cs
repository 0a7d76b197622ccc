using System;
using SOLRIFEN.DBCommon;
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
			string name = "新建文档夹";
			for (int i = 2; Exists(cnn, parentId, name); i++)
				name = "新建文档夹(" + i + ")";
			return folder_Add(cnn, parentId, name);
		}

		static bool Exists(ConnInfo cnn, int parentId, string name)
		{
			return SolrifenOpts.SelectChildFolder(cnn, parentId).Exists(f => f.FolderName == name);
		}

		/// <summary>"id*name" of the new folder, or the failure text.</summary>
		public static string folder_Add(ConnInfo cnn, int parentId, string name)
		{
			int id = SolrifenOpts.solrifen_AddFolder(cnn, parentId, name, "");
			return id > 0 ? id + "*" + name : AddFailed;
		}
	}
}
