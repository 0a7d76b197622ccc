using System;

namespace SOLRIFEN.Entity
{
	/// <summary>The user logged in to this session.</summary>
	public class CurrentInfo
	{
		public SOLRIFEN_User CurrentUser { get; set; }
	}

	/// <summary>A user of the program (table tblUser).</summary>
	public class SOLRIFEN_User
	{
		public string UserName { get; set; }
	}

	/// <summary>A node of a tree: a document folder, a plan book or a category.</summary>
	public class SOLRIFEN_FolderTree
	{
		public int Id { get; set; }
		public string FolderName { get; set; }
		public string Remark { get; set; }
	}

	/// <summary>A document of the archive, a temporary document or a tidy-up entry.</summary>
	public class SOLRIFEN_FileList
	{
		public int id { get; set; }
		public int folderID { get; set; }
		public string fileName { get; set; }
		public string fileType { get; set; }
		public long fileSize { get; set; }
		public string filePath { get; set; }
		public string fullFileName { get; set; }
		public int islock { get; set; }
		public int isdelete { get; set; }
		public string remark { get; set; }
		public DateTime? modifyDate { get; set; }
		public DateTime? fileLastDate { get; set; }
		public DateTime? fileCreateDate { get; set; }
		public DateTime? accessDate { get; set; }
		public DateTime? createDate { get; set; }
	}

	/// <summary>One plan of a plan book (table QPlanList).</summary>
	public class SOLRIFEN_PlanList
	{
		public int id { get; set; }
		public int parentID { get; set; }
		public string planname { get; set; }
		public string plantitle { get; set; }
		public string plantext { get; set; }
		public string createdate { get; set; }
		public string modifydate { get; set; }
		public int tasklimit { get; set; }
		public string taskstartdate { get; set; }
		public string taskenddate { get; set; }
		public string warnbefortime { get; set; }
		public int majorlevel { get; set; }
		public int urgentlevel { get; set; }
		public int execfreq { get; set; }
		public string execday { get; set; }
		public int planstatus { get; set; }
		public string attachmentname { get; set; }
	}
}
