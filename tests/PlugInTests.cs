/*
 * Loads the plug-in DLLs the way the main window does, and drives the plug-in and menu windows
 * through WinForms. It covers the diff window's marks, the category manager's add, rename and
 * filing, the mail client's send, and the XML menu loader's plug-in event. Window facts reach
 * private controls and handlers by name through Dialogs.Field and Dialogs.Call, and read the
 * message texts shown while a Dialogs instance is open from its Texts. Settings edits go to the
 * per-test SOLRIFEN_Info.xml that TestDb.Open restores, so none outlives its fact.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SOLRIFEN.Common.PlugInInterface;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.FileDiff;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.MailProject;
using SOLRIFEN.Utility;
using SOLRIFEN.ZSTXManage;
using Xunit;

namespace SOLRIFEN.Tests
{
    [Collection("db")]
    public class PlugInTests
    {
        readonly ConnInfo cnn = TestDb.Open();
        readonly CurrentInfo user = new CurrentInfo { CurrentUser = new SOLRIFEN_User { UserName = "admin" } };

        /// <summary>
        /// The built program's folder, three levels above the test folder, holds the PlugIn DLLs.
        /// </summary>
        static string ProgramDir { get { return Path.Combine(TestDb.Dir, "..", "..", "..", "out"); } }

        [Fact]
        public void EachPlugInIsFoundAndCreatedAsTheMainWindowLoadsThem()
        {
            var found = new Dictionary<string, FormInterface>();
            // The main window's loader: every DLL of PlugIn, every type whose base is FormInterface.
            foreach (string file in Directory.GetFiles(Path.Combine(ProgramDir, "PlugIn"), "*.dll"))
                foreach (Type t in Assembly.LoadFile(Path.GetFullPath(file)).GetTypes())
                    if (t.BaseType == typeof(FormInterface))
                    {
                        // CreateInstance needs a public parameterless constructor on each plug-in
                        // type.
                        var plugIn = (FormInterface)Activator.CreateInstance(t);
                        // The dictionary is keyed by GetFunctionID, so a second type that reports
                        // the same id would replace the first.
                        found[plugIn.GetFunctionID] = plugIn;
                    }
            Assert.Equal(new[] { "FileDiffPlugIN", "MailClientPlugIN", "ZSTXManagePlugIN" }, found.Keys.OrderBy(k => k));
            FormInterface zstx = found["ZSTXManagePlugIN"];
            zstx.cnnInfo = cnn;
            zstx.CurrentUserInfo = user;
            using (var host = new Form())
            {
                zstx.ShowMainForm(host);
                Assert.True(zstx.GetFormShowed);
                zstx.ActivateForm();
                Application.DoEvents();
                Form shown = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "frm_ZSTXManage");
                shown.Close();
            }
            // Closing the form the plug-in opened resets its GetFormShowed.
            Assert.False(zstx.GetFormShowed);
        }

        [Fact]
        public void CompareMarksTheLineThatDiffers()
        {
            string a = Path.Combine(TestDb.Dir, "a.txt"), b = Path.Combine(TestDb.Dir, "b.txt");
            File.WriteAllText(a, "one\ntwo\nthree\nfour");
            File.WriteAllText(b, "one\n2\nthree\nfour\nfive");
            using (var diff = new frm_FileDiff { FileName1 = a, FileName2 = b })
            {
                diff.Show();
                // Indices are zero-based: 1 is two against 2 on both sides, and 4 is five, which
                // only b has.
                Assert.Equal(new[] { 1 }, diff.DiffLines1);
                Assert.Equal(new[] { 1, 4 }, diff.DiffLines2);
                // The marks are a text colour on the lines, which Mono's RichTextBox draws.
                RichTextBox left = Dialogs.Field<RichTextBox>(diff, "rtbFile1");
                // One plus its newline is four characters, so offset 4 with length 3 selects two,
                // the differing line; offset 0 selects one, which stays unmarked.
                left.Select(4, 3);
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), left.SelectionColor.ToArgb());
                left.Select(0, 3);
                Assert.NotEqual(System.Drawing.Color.Red.ToArgb(), left.SelectionColor.ToArgb());
            }
        }

        [Fact]
        public void ALaterCategoryWindowAddsAlthoughTheDefaultNameIsTaken()
        {
            // 新分类1 left unrenamed from an earlier window.
            SolrifenOpts.solrifen_AddZSTX(cnn, 0, "新分类1", "");
            using (var window = new frm_ZSTXManage { cnnInfo = cnn, CurrentUserInfo = user })
            using (var dialogs = new Dialogs())
            {
                window.Show();
                // The root node is selected, so the new category goes to the top level, where 新分类1
                // already is.
                Dialogs.Field<Crownwood.DotNetMagic.Controls.TreeControl>(window, "treeControl1").Nodes[0].Select();
                // The click handler is called directly with a null sender; no message may be
                // shown, so the taken name is not reported as an error.
                Dialogs.Call(window, "mnuFlAdd_Click", null, EventArgs.Empty);
                Assert.Empty(dialogs.Texts);
            }
            // The next free default name is used instead of the taken one.
            Assert.Contains("新分类2", SolrifenOpts.SelectZSTX(cnn).Cast<SOLRIFEN_FolderTree>().Select(c => c.FolderName));
        }

        [Fact]
        public void MailIsSentWithItsAttachmentAndAnEmptyRecipientIsRefused()
        {
            string attachment = Path.Combine(TestDb.Dir, "send.txt");
            File.WriteAllText(attachment, "x");
            string settings = Path.Combine(TestDb.Dir, "SOLRIFEN_Info.xml");
            using (var smtp = new SmtpListener())
            using (var dialogs = new Dialogs())
            {
                // Host and port are written before the mail form is created, so it sends to the
                // listener.
                GeneralFunction.SetConfigXmlValue(settings, "appSettings", "SmtpHost", "127.0.0.1");
                GeneralFunction.SetConfigXmlValue(settings, "appSettings", "SmtpPort", smtp.Port.ToString());
                var mail = new frm_MailClient(cnn, true, attachment + ";") { CurrentUserInfo = user };
                mail.Show();
                mail.btnSend.PerformClick();
                // With no recipient, the send stops at this prompt and records nothing.
                Assert.Equal("请输入收件人", dialogs.Texts.Single());
                Assert.Empty(TestDb.Query(cnn.DbCnn, "select * from tblSentMail").Rows);

                mail.txtTo.Text = "you@example.com";
                mail.txtSubject.Text = "文档";
                mail.btnSend.PerformClick();
                Assert.Equal(DialogResult.OK, mail.DialogResult);
                Assert.Contains("send.txt", smtp.Received());
                Assert.Equal("ok", TestDb.Query(cnn.DbCnn, "select SendResult from tblSentMail").Rows[0][0]);
            }
        }

        [Fact]
        public void MenuFileItemsOpenTheirPlugIn()
        {
            string xml = Path.Combine(TestDb.Dir, "Menus-test.xml");
            // Item 11 is enabled, carries Ctrl+Shift+D and names a type 2 DllInfo; item 12 is
            // disabled and has no DllInfo.
            File.WriteAllText(xml, "<Menus><Menu id=\"1\" title=\"工具\" tooltip=\"\" enable=\"true\" checked=\"false\"><Items>"
                + "<Menu id=\"11\" title=\"文档比较\" tooltip=\"\" enable=\"true\" checked=\"false\"><ShortCutKey>Ctrl+Shift+D</ShortCutKey>"
                + "<DllInfo type=\"2\" namespace=\"SOLRIFEN\" code=\"FileDiffPlugIN\" entryfunction=\"ShowMainForm\">SOLRIFEN.FileDiff.dll</DllInfo>"
                + "</Menu><Menu id=\"12\" title=\"邮件助手\" enable=\"false\"/></Items></Menu></Menus>");
            var menus = new SOLRIFEN.MainLogin.Menus { Path = xml };
            SOLRIFEN.MainLogin.DllInfo opened = null;
            menus.SetPlugInEvent += dll => opened = dll;
            var strip = new ContextMenuStrip();
            menus.LoadAllMenu(strip, null);
            // Menu items are named Item followed by their id attribute.
            var tools = (ToolStripMenuItem)strip.Items["Item1"];
            Assert.Equal("工具", tools.Text);
            // The shortcut text is turned into combined Keys flags.
            Assert.Equal(Keys.Control | Keys.Shift | Keys.D, ((ToolStripMenuItem)tools.DropDownItems["Item11"]).ShortcutKeys);
            Assert.False(tools.DropDownItems["Item12"].Enabled);
            tools.DropDownItems["Item11"].PerformClick();
            // Type 2 comes back as PlugInType.ExternalDll, the code attribute as Code and the
            // element text as DllStr.
            Assert.Equal(new object[] { SOLRIFEN.MainLogin.Common.PlugInType.ExternalDll, "FileDiffPlugIN", "SOLRIFEN.FileDiff.dll" }, new object[] { opened.Ptype, opened.Code, opened.DllStr });
        }

        [Fact]
        public void CategoryManagerAddsRenamesAndFilesADocument()
        {
            using (var dialogs = new Dialogs())
            using (var form = new frm_ZSTXManage { cnnInfo = cnn, CurrentUserInfo = user })
            {
                form.Show();
                // The same control serves as a TreeView for label editing and as a TreeControl for
                // node selection.
                var tree = (TreeView)Dialogs.Field<Control>(form, "treeControl1");
                ((Crownwood.DotNetMagic.Controls.TreeControl)tree).Nodes[0].Select();
                // Adding writes 新分类1 to the database at once and leaves its name open for editing.
                Dialogs.Field<ToolStripMenuItem>(form, "mnuFlAdd").PerformClick();
                Assert.Equal("新分类1", SolrifenOpts.SelectZSTX(cnn).Cast<SOLRIFEN_FolderTree>().Single().FolderName);
                // The new category's name is being edited: type a name and finish.
                tree.Controls.OfType<TextBox>().Single(t => t.Visible).Text = "合同";
                // EndEdit(false) commits the edit rather than cancelling it, and the commit
                // renames the category in the database.
                tree.SelectedNode.EndEdit(false);
                int id = SolrifenOpts.SelectZSTX(cnn).Cast<SOLRIFEN_FolderTree>().Single(c => c.FolderName == "合同").Id;

                // With isselectzstxedit set and fileID 5, the filing item links document 5 to the
                // selected category and closes with OK.
                form.isselectzstxedit = true;
                form.fileID = 5;
                Dialogs.Field<ToolStripMenuItem>(form, "mnuflFile").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // The link row holds the category and document ids as longs.
                Assert.Equal(new object[] { (long)id, 5L }, TestDb.Query(cnn.FileCnn, "select ZSTXID, FileID from tblZSTXFile").Rows[0].ItemArray);
            }
        }

    }
}
