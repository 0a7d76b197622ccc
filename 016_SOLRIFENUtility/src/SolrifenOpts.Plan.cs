/*
 * Stores plan books in QPlan with their plans in QPlanList, and stores categories in tblZSTX, with
 * tblZSTXFile linking documents to categories. The three plan queries share PlanColumns, which
 * joins each plan to its book and adds display names for the coded columns. Adding and saving a
 * plan both take their values from PlanValues, whose order matches the first thirteen columns of
 * both statements. Most add, rename and delete methods first count conflicting rows and return a
 * negative code, then write and return a code from the affected-row count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;

namespace SOLRIFEN.Utility
{
	/// <summary>Plan books (QPlan) and their plans (QPlanList); categories (tblZSTX) and their documents.</summary>
	public static partial class SolrifenOpts
	{
		/// <summary>The plan grid's columns: codes and their names, the book's name first.</summary>
		const string PlanColumns = "select p.PlanName, l.ID as id, l.ParentID as parentID, l.PlanTitle, l.PlanText, l.Createdate, l.ModifyDate,"
			+ " l.TaskLimit, IIf(l.TaskLimit=2,'有期限','无期限') as tasklimitname, l.TaskStartDate, l.TaskEndDate, l.WarnBeforTime,"
			+ " l.MajorLevel, IIf(l.MajorLevel=1,'高',IIf(l.MajorLevel=5,'中','低')) as MajorLevelName,"
			+ " l.UrgentLevel, IIf(l.UrgentLevel=1,'高',IIf(l.UrgentLevel=5,'中','低')) as UrgentLevelName,"
			+ " l.ExecFreq, IIf(l.ExecFreq=1,'每天',IIf(l.ExecFreq=3,'每个工作日',IIf(l.ExecFreq=5,'每周五',IIf(l.ExecFreq=7,'每月月底','自定义执行')))) as ExecFreqName,"
			+ " l.ExecDay, l.PlanStatus, IIf(l.PlanStatus=0,'待执行','已完成') as PlanStatusName, l.AttachmentName as attachmentname"
			+ " from [QPlanList] l inner join [QPlan] p on l.ParentID=p.ID";

		/// <summary>
		/// Tree reads columns by position, so each book's PlanName ends up in FolderName.
		/// </summary>
		public static IList SelectPlan(ConnInfo cnn)
		{
			return Tree(Db.Query(Docs(cnn), "select ID, PlanName, Remark from [QPlan] order by ID"));
		}

		/// <summary>The plans of a book; book 0 means every plan.</summary>
		public static DataTable SelectPlanListTable(ConnInfo cnn, int bookId)
		{
			// Placeholders are positional, so bookId is passed twice: bookId 3 gives (3=0 or
			// ParentID=3), while bookId 0 makes the first test true for every row.
			return Db.Query(Docs(cnn), PlanColumns + " where (?=0 or l.ParentID=?) order by l.ID", bookId, bookId);
		}

		/// <summary>Plans waiting to run whose time limit, if any, has not passed.</summary>
		public static DataTable SelectValidatePlanList(ConnInfo cnn)
		{
			// A plan with TaskLimit 2 stays in the list only while TaskEndDate is at or after the
			// current time; plans with any other TaskLimit stay regardless of date.
			return Db.Query(Docs(cnn), PlanColumns + " where l.PlanStatus=0 and (l.TaskLimit<>2 or l.TaskEndDate>=?) order by l.ID", DateTime.Now);
		}

		/// <summary>Plans waiting to run.</summary>
		public static DataTable SelectWaitPlanListTable(ConnInfo cnn)
		{
			return Db.Query(Docs(cnn), PlanColumns + " where l.PlanStatus=0 order by l.ID");
		}

		/// <summary>The new book's id; -2 when a book has that name, -1 on failure.</summary>
		public static int solrifen_AddPlan(ConnInfo cnn, string bookName, string remark)
		{
			try
			{
				// The name check and the insert are separate statements, so a book named between
				// them is not caught.
				if (Db.Int(Db.Scalar(Docs(cnn), "select count(*) from [QPlan] where PlanName=?", bookName)) > 0)
					return -2;
				return Db.Insert(Docs(cnn), "insert into [QPlan] (PlanName, Remark) values (?,?)", bookName, remark);
			}
			catch (Exception)
			{
				return -1;
			}
		}

		/// <summary>1 done, -2 another book has that name, -1 failure.</summary>
		public static int solrifen_RenamePlan(ConnInfo cnn, int id, string name, string remark, int kind)
		{
			try
			{
				if (Db.Int(Db.Scalar(Docs(cnn), "select count(*) from [QPlan] where PlanName=? and ID<>?", name, id)) > 0)
					return -2;
				// Zero rows updated, as for an unknown id, gives -1.
				return Db.Exec(Docs(cnn), "update [QPlan] set PlanName=? where ID=?", name, id) == 1 ? 1 : -1;
			}
			catch (Exception)
			{
				return -1;
			}
		}

		/// <summary>1 done, -2 while the book holds plans, -1 failure.</summary>
		public static int solrifen_delPlan(ConnInfo cnn, int id)
		{
			try
			{
				// A book that still holds any plan is left in place.
				if (Db.Int(Db.Scalar(Docs(cnn), "select count(*) from [QPlanList] where ParentID=?", id)) > 0)
					return -2;
				return Db.Exec(Docs(cnn), "delete from [QPlan] where ID=?", id) == 1 ? 1 : -1;
			}
			catch (Exception)
			{
				return -1;
			}
		}

		public static int solrifen_delPlanList(ConnInfo cnn, int planId)
		{
			try
			{
				// Only exactly one removed row counts as done.
				return Db.Exec(Docs(cnn), "delete from [QPlanList] where ID=?", planId) == 1 ? 1 : -1;
			}
			catch (Exception)
			{
				return -1;
			}
		}

		/// <summary>
		/// A null or empty date becomes null, not a parsed date; other text goes to
		/// Convert.ToDateTime, which throws when it cannot parse it.
		/// </summary>
		static object When(string date)
		{
			return string.IsNullOrEmpty(date) ? null : (object)Convert.ToDateTime(date);
		}

		/// <summary>
		/// The value order must match PlanTitle through ModifyDate in both the insert and the
		/// update; the last value stamps ModifyDate with the current time.
		/// </summary>
		static object[] PlanValues(SOLRIFEN_PlanList p)
		{
			return new object[] { p.plantitle, p.plantext, p.tasklimit, When(p.taskstartdate), When(p.taskenddate), p.warnbefortime,
				p.majorlevel, p.urgentlevel, p.execfreq, p.execday, p.planstatus, p.attachmentname, DateTime.Now };
		}

		/// <summary>Adds the plan to its book: 1 done, -1 failure.</summary>
		public static int solrifen_AddPlanList(ConnInfo cnn, SOLRIFEN_PlanList plan)
		{
			// ParentID and Createdate are appended after ModifyDate, giving fifteen values for
			// fifteen placeholders.
			List<object> values = new List<object>(PlanValues(plan)) { plan.parentID, DateTime.Now };
			return Db.Exec(Docs(cnn), "insert into [QPlanList] (PlanTitle, PlanText, TaskLimit, TaskStartDate, TaskEndDate, WarnBeforTime, MajorLevel,"
				+ " UrgentLevel, ExecFreq, ExecDay, PlanStatus, AttachmentName, ModifyDate, ParentID, Createdate) values (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)", values.ToArray()) == 1 ? 1 : -1;
		}

		/// <summary>Saves the plan's fields: 1 done, -1 failure.</summary>
		public static int solrifen_UpdatePlanList(ConnInfo cnn, SOLRIFEN_PlanList plan)
		{
			// The id is appended last to fill the where clause.
			List<object> values = new List<object>(PlanValues(plan)) { plan.id };
			return Db.Exec(Docs(cnn), "update [QPlanList] set PlanTitle=?, PlanText=?, TaskLimit=?, TaskStartDate=?, TaskEndDate=?, WarnBeforTime=?, MajorLevel=?,"
				+ " UrgentLevel=?, ExecFreq=?, ExecDay=?, PlanStatus=?, AttachmentName=?, ModifyDate=? where ID=?", values.ToArray()) == 1 ? 1 : -1;
		}

		/// <summary>The top-level categories.</summary>
		public static IList SelectZSTX(ConnInfo cnn)
		{
			// Parent id 0 marks top-level categories.
			return SelectChildZSTX(cnn, 0);
		}

		/// <summary>
		/// Tree puts ZSTXName into FolderName.
		/// </summary>
		public static List<SOLRIFEN_FolderTree> SelectChildZSTX(ConnInfo cnn, int parentId)
		{
			return Tree(Db.Query(Docs(cnn), "select ID, ZSTXName, Remark from [tblZSTX] where ParentID=? order by ID", parentId));
		}

		/// <summary>The new category's id; -2 when the name is taken under the parent, -1 on failure.</summary>
		public static int solrifen_AddZSTX(ConnInfo cnn, int parentId, string name, string remark)
		{
			try
			{
				if (Db.Int(Db.Scalar(Docs(cnn), "select count(*) from [tblZSTX] where ParentID=? and ZSTXName=?", parentId, name)) > 0)
					return -2;
				return Db.Insert(Docs(cnn), "insert into [tblZSTX] (ParentID, ZSTXName, Remark) values (?,?,?)", parentId, name, remark);
			}
			catch (Exception)
			{
				return -1;
			}
		}

		/// <summary>
		/// Gives null when no category has this id, and callers turn that into their failure code.
		/// </summary>
		static DataRow Zstx(ConnInfo cnn, int id)
		{
			DataTable t = Db.Query(Docs(cnn), "select ParentID, IsSystem from [tblZSTX] where ID=?", id);
			return t.Rows.Count == 0 ? null : t.Rows[0];
		}

		/// <summary>1 done, 0 failure, -1 the name is taken, -2 a system category.</summary>
		public static int solrifen_renameZSTX(ConnInfo cnn, int id, string name, string remark)
		{
			DataRow r = Zstx(cnn, id);
			if (r == null)
				return 0;
			// System categories are refused before the name is checked.
			if (Db.Int(r["IsSystem"]) == 1)
				return -2;
			// Name uniqueness uses the stored ParentID, so only siblings count, and the category
			// itself is excluded.
			if (Db.Int(Db.Scalar(Docs(cnn), "select count(*) from [tblZSTX] where ParentID=? and ZSTXName=? and ID<>?", r["ParentID"], name, id)) > 0)
				return -1;
			return Db.Exec(Docs(cnn), "update [tblZSTX] set ZSTXName=? where ID=?", name, id) == 1 ? 1 : 0;
		}

		/// <summary>1 done, 0 it has sub-categories, -2 failure, -4 a system category.</summary>
		public static int solrifen_delZSTX(ConnInfo cnn, int id)
		{
			DataRow r = Zstx(cnn, id);
			if (r == null)
				return -2;
			if (Db.Int(r["IsSystem"]) == 1)
				return -4;
			// Only direct sub-categories are counted, and any at all block the delete.
			if (SelectChildZSTX(cnn, id).Count > 0)
				return 0;
			// The category's document links are removed before the category itself, so no link row
			// is left pointing at a deleted category.
			Db.Exec(Docs(cnn), "delete from [tblZSTXFile] where ZSTXID=?", id);
			return Db.Exec(Docs(cnn), "delete from [tblZSTX] where ID=?", id) == 1 ? 1 : -2;
		}

		/// <summary>Operation 1 files the document under the category, 2 takes it out.</summary>
		public static bool solrifen_zstxfile(ConnInfo cnn, int fileId, int zstxId, int op)
		{
			// The existing link is always removed first, so operation 1 never creates a duplicate
			// link, and any operation other than 1 only removes it; the result is true in both
			// cases.
			Db.Exec(Docs(cnn), "delete from [tblZSTXFile] where ZSTXID=? and FileID=?", zstxId, fileId);
			if (op == 1)
				Db.Exec(Docs(cnn), "insert into [tblZSTXFile] (ZSTXID, FileID) values (?,?)", zstxId, fileId);
			return true;
		}
	}
}
