/*
 * Checks the plan book, plan list, category tree and outgoing mail routines against empty
 * databases. Each fact runs on a new class instance, so the field initializer calls TestDb.Open
 * and rebuilds both databases before every fact. The "db" collection keeps these facts from
 * running alongside the other classes that share the same files. The routines report refusals
 * through negative return codes such as -1, -2 and -4, which the facts pin down case by case. The
 * mail fact sends through a loopback SmtpListener and then reads back the row the send recorded in
 * tblSentMail.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.MailEngine;
using SOLRIFEN.Utility;
using Xunit;

namespace SOLRIFEN.Tests
{
    [Collection("db")]
    public class PlanCategoryMailTests
    {
        readonly ConnInfo cnn = TestDb.Open();

        /// <summary>
        /// Builds a plan whose start was two days ago and whose end was yesterday, so its window
        /// has already closed; only the book, title and tasklimit vary between calls.
        /// </summary>
        static SOLRIFEN_PlanList Plan(int book, string title, int limit)
        {
            // The first fact expects these level and frequency codes to come back as 高, 低 and
            // 每个工作日, and tasklimit 2 as 有期限.
            return new SOLRIFEN_PlanList { parentID = book, plantitle = title, plantext = "text", tasklimit = limit, majorlevel = 1, urgentlevel = 6, execfreq = 3,
                taskstartdate = DateTime.Now.AddDays(-2).ToString(), taskenddate = DateTime.Now.AddDays(-1).ToString(), warnbefortime = "30" };
        }

        [Fact]
        public void PlanBookHoldsPlansAndIsDeletedOnlyWhenEmpty()
        {
            int book = SolrifenOpts.solrifen_AddPlan(cnn, "新计划本1", "");
            // A second book with the same name is refused with -2 rather than added.
            Assert.Equal(-2, SolrifenOpts.solrifen_AddPlan(cnn, "新计划本1", ""));
            int other = SolrifenOpts.solrifen_AddPlan(cnn, "其他", "");
            Assert.Equal(1, SolrifenOpts.solrifen_AddPlanList(cnn, Plan(book, "周报", 1)));
            Assert.Equal(1, SolrifenOpts.solrifen_AddPlanList(cnn, Plan(book, "月报", 2)));
            // Books come back in the order they were added.
            Assert.Equal(new[] { "新计划本1", "其他" }, SolrifenOpts.SelectPlan(cnn).Cast<SOLRIFEN_FolderTree>().Select(b => b.FolderName));

            DataTable t = SolrifenOpts.SelectPlanListTable(cnn, book);
            Assert.Equal("PlanName", t.Columns[0].ColumnName);
            // Row 1 is 月报, the plan added with tasklimit 2.
            DataRow r = t.Rows[1];
            Assert.Equal(new object[] { "新计划本1", "月报", "有期限", "高", "低", "每个工作日", "待执行" },
                new[] { r["PlanName"], r["PlanTitle"], r["tasklimitname"], r["MajorLevelName"], r["UrgentLevelName"], r["ExecFreqName"], r["PlanStatusName"] });
            Assert.Empty(SolrifenOpts.SelectPlanListTable(cnn, other).Rows);
            // Book id 0 lists the plans of every book, here the two of the first one.
            Assert.Equal(2, SolrifenOpts.SelectPlanListTable(cnn, 0).Rows.Count);
            // The second plan's time limit has passed, so only the first still waits to run.
            Assert.Equal("周报", SolrifenOpts.SelectValidatePlanList(cnn).Rows.Cast<DataRow>().Single()["PlanTitle"]);

            // Renaming to a name another book already has returns -2; a free name returns 1.
            Assert.Equal(-2, SolrifenOpts.solrifen_RenamePlan(cnn, book, "其他", "", 1));
            Assert.Equal(1, SolrifenOpts.solrifen_RenamePlan(cnn, book, "工作", "", 1));
            // A book that still holds plans cannot be deleted (-2). Once both plans are gone, each
            // deletion returning 1 and the unknown id 999 returning -1, the book itself deletes
            // with 1.
            Assert.Equal(-2, SolrifenOpts.solrifen_delPlan(cnn, book));
            foreach (DataRow plan in t.Rows)
                Assert.Equal(1, SolrifenOpts.solrifen_delPlanList(cnn, Convert.ToInt32(plan["id"])));
            Assert.Equal(-1, SolrifenOpts.solrifen_delPlanList(cnn, 999));
            Assert.Equal(1, SolrifenOpts.solrifen_delPlan(cnn, book));
        }

        [Fact]
        public void FinishedPlanLeavesTheWaitingList()
        {
            int book = SolrifenOpts.solrifen_AddPlan(cnn, "本", "");
            SolrifenOpts.solrifen_AddPlanList(cnn, Plan(book, "a", 1));
            SolrifenOpts.solrifen_AddPlanList(cnn, Plan(book, "b", 1));
            DataTable wait = SolrifenOpts.SelectWaitPlanListTable(cnn);
            // Row 0 is plan a, so once it is finished, b is the only waiting plan left.
            long planId = Convert.ToInt64(wait.Rows[0]["ID"]);
            // The statement the plan list's 执行完成 runs.
            Assert.True(SolrifenOpts.ExecFileSql(cnn, " update [QPlanList] set PlanStatus=1 where id=" + planId.ToString()));
            Assert.Equal("b", SolrifenOpts.SelectWaitPlanListTable(cnn).Rows.Cast<DataRow>().Single()["PlanTitle"]);
            Assert.Equal("已完成", SolrifenOpts.SelectPlanListTable(cnn, book).Rows[0]["PlanStatusName"]);
        }

        [Fact]
        public void CategoryTreeLinksADocument()
        {
            int top = SolrifenOpts.solrifen_AddZSTX(cnn, 0, "合同", "");
            // Parent 0 puts a category at the top; the returned id of 合同 becomes the parent of
            // 2024.
            int child = SolrifenOpts.solrifen_AddZSTX(cnn, top, "2024", "");
            Assert.Equal(-2, SolrifenOpts.solrifen_AddZSTX(cnn, 0, "合同", ""));
            // Only top-level categories are listed, so the child does not appear.
            Assert.Equal("合同", SolrifenOpts.SelectZSTX(cnn).Cast<SOLRIFEN_FolderTree>().Single().FolderName);
            Assert.Equal(child, SolrifenOpts.SelectChildZSTX(cnn, top).Single().Id);
            SolrifenOpts.solrifen_AddZSTX(cnn, top, "2025", "");
            // A name already used by a sibling under the same parent is refused with -1.
            Assert.Equal(-1, SolrifenOpts.solrifen_renameZSTX(cnn, child, "2025", ""));
            Assert.Equal(1, SolrifenOpts.solrifen_renameZSTX(cnn, child, "二〇二四", ""));
            // 合同 still has two children, so its deletion returns 0.
            Assert.Equal(0, SolrifenOpts.solrifen_delZSTX(cnn, top));
            Assert.True(SolrifenOpts.ExecFileSql(cnn, "update [tblZSTX] set IsSystem=1 where ID=" + top));
            // Once it is marked IsSystem=1, the category can be neither renamed (-2) nor deleted
            // (-4).
            Assert.Equal(-2, SolrifenOpts.solrifen_renameZSTX(cnn, top, "x", ""));
            Assert.Equal(-4, SolrifenOpts.solrifen_delZSTX(cnn, top));

            Assert.True(SolrifenOpts.solrifen_zstxfile(cnn, 7, child, 1));
            // Linking document 7 to the same category twice leaves a single row in tblZSTXFile.
            Assert.True(SolrifenOpts.solrifen_zstxfile(cnn, 7, child, 1));
            Assert.Single(TestDb.Query(cnn.FileCnn, "select * from tblZSTXFile").Rows);
            Assert.True(SolrifenOpts.solrifen_zstxfile(cnn, 7, child, 2));
            // The child has no children of its own, so unlike 合同 it deletes with 1.
            Assert.Equal(1, SolrifenOpts.solrifen_delZSTX(cnn, child));
        }

        [Fact]
        public void SmtpClientInfoSendsWithAnAttachmentAndRecordsTheAttempt()
        {
            string attachment = Path.Combine(TestDb.Dir, "report.txt");
            File.WriteAllText(attachment, "attached");
            using (var smtp = new SmtpListener())
            {
                var mail = new SmtpClientInfo(cnn, SmtpClientInfo.SendType.NewEmail)
                {
                    SmtpServerEntity = new MailServer { ServerHost = "127.0.0.1", Port = smtp.Port, UserName = "me@example.com", Pwd = "" },
                    ToMailList = new List<string> { "you@example.com" }, Subject = "周报", Body = "hello",
                    AttachementList = new List<string> { attachment }
                };
                string err;
                Assert.Equal(SmtpClientInfo.SendState.SendSuccess, mail.SendEmail(out err));
                // Received waits for the listener's thread to end, so the whole message body,
                // which names the attachment file, is there.
                Assert.Contains("report.txt", smtp.Received());
            }
            DataTable sent = TestDb.Query(cnn.DbCnn, "select * from tblSentMail");
            // The sender is the server's UserName, the single recipient is stored with a trailing
            // semicolon, and HasAttachment reads 1.
            Assert.Equal(new object[] { "me@example.com", "you@example.com;", "ok", "1" }, new[] { sent.Rows[0]["FromAddr"], sent.Rows[0]["ToAddrs"], sent.Rows[0]["SendResult"], sent.Rows[0]["HasAttachment"] });
        }

    }
}
