/*
 * Starts the program through its non-public Program.Main and checks what start-up does with the
 * settings file. A missing key stops it; a full start shows the archive folders and a chosen
 * folder's documents and counts the run; and the data folder saved by the settings dialog is the
 * one the start reads. Each fact calls TestDb.Open first, so Settings is the shipped file and the
 * databases are empty.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.MainLogin;
using SOLRIFEN.Utility;
using Xunit;

namespace SOLRIFEN.Tests
{
    [Collection("db")]
    public class StartTests
    {
        /// <summary>
        /// This is the per-test settings copy that TestDb.Open writes.
        /// </summary>
        static readonly string Settings = Path.Combine(TestDb.Dir, "SOLRIFEN_Info.xml");

        static void Start()
        {
            Type program = typeof(FrmMainNew).Assembly.GetType("SOLRIFEN.MainLogin.Program");
            try
            {
                program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new string[0] });
            }
            catch (TargetInvocationException e)
            {
                // Unwrapping the reflection wrapper lets Assert.Throws match the exception Main
                // itself threw.
                throw e.InnerException;
            }
        }


        [Fact]
        public void StartStopsWhenASettingIsMissing()
        {
            TestDb.Open();
            // The match is literal, so the setting is removed only if the shipped file spells it
            // exactly this way.
            File.WriteAllText(Settings, File.ReadAllText(Settings).Replace("<add key=\"AutoClose\" value=\"false\" />", ""));
            Assert.Throws<NullReferenceException>(() => Start());
        }

        [Fact]
        public void StartShowsTheArchiveFoldersAndTheChosenFoldersDocuments()
        {
            ConnInfo cnn = TestDb.Open();
            // RunNumber starts at 5, so the increment to 6 can be checked afterwards.
            GeneralFunction.SetConfigXmlValue(Settings, "appSettings", "RunNumber", "5");
            int folder = SolrifenOpts.solrifen_AddFolder(cnn, 0, "合同", "");
            SolrifenOpts.solrifen_AddFolder(cnn, 0, "报告", "");
            string doc = Path.Combine(TestDb.Dir, "start.txt");
            File.WriteAllText(doc, "s");
            // The document is saved into 合同, the first folder, which the poll later clicks.
            SOLRIFENFunction.SaveFile(cnn, new SOLRIFEN_User { UserName = "admin" }, folder, "start.txt", doc);
            // The main window reads its settings, and looks for plug-ins, beside the program it runs in.
            string beside = Path.Combine(Application.StartupPath, "SOLRIFEN_Info.xml");
            string plugIns = Path.Combine(Application.StartupPath, "PlugIn");
            File.Copy(Settings, beside, true);
            // Records whether the folder already existed, so cleanup deletes it only if this fact
            // made it.
            bool madePlugIns = !Directory.Exists(plugIns);
            Directory.CreateDirectory(plugIns);
            string[] folders = null, documents = null;
            // Should a window the test does not expect stay open, the start is ended after a minute.
            var watchdog = new System.Threading.Timer(delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    f.BeginInvoke((MethodInvoker)f.Close);
            }, null, 60000, Timeout.Infinite);
            try
            {
                using (var dialogs = new Dialogs())
                {
                    dialogs.On<FrmMainNew>(main =>
                    {
                        var tree = Dialogs.Field<Crownwood.DotNetMagic.Controls.TreeControl>(main, "tcFolder");
                        var worker = Dialogs.Field<BackgroundWorker>(main, "bw");
                        var all = Dialogs.Field<ListView>(main, "lvallfile");
                        // A WinForms timer ticks on the main window's thread, so the handler may
                        // touch its controls.
                        var poll = new System.Windows.Forms.Timer { Interval = 100 };
                        int ticks = 0;
                        // Waits for the tree, clicks the first folder, waits for its documents.
                        poll.Tick += delegate
                        {
                            // The tree is ready once the root holds both folders and the
                            // background worker is idle.
                            if (folders == null && tree.Nodes.Count > 0 && tree.Nodes[0].Nodes.Count == 2 && !worker.IsBusy)
                            {
                                folders = tree.Nodes[0].Nodes.Cast<Crownwood.DotNetMagic.Controls.Node>().Select(n => n.Text).ToArray();
                                // Clearing the list first means only the clicked folder's
                                // documents can end the wait.
                                all.Items.Clear();
                                tree.Nodes[0].Nodes[0].Select();
                                Dialogs.Call(main, "tcFolder_Click", tree, EventArgs.Empty);
                            }
                            else if (folders != null && !worker.IsBusy && all.Items.Count > 0 || ++ticks > 300)
                            {
                                documents = all.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                                poll.Stop();
                                // Closing the main window lets Main, and so Start, return.
                                main.Close();
                            }
                        };
                        poll.Start();
                    });
                    Start();
                }
            }
            finally
            {
                watchdog.Dispose();
                File.Delete(beside);
                if (madePlugIns)
                    Directory.Delete(plugIns);
            }
            // One start raised RunNumber from 5 to 6.
            Assert.Equal("6", GeneralFunction.GetConfigXmlValue(Settings, "appSettings", "RunNumber"));
            Assert.Equal(new[] { "合同", "报告" }, folders);
            Assert.Equal(new[] { "start.txt" }, documents);
        }

        [Fact]
        public void SettingsDialogSavesTheDataFolderTheStartReads()
        {
            TestDb.Open();
            string data = Directory.CreateDirectory(Path.Combine(TestDb.Dir, "其他数据")).FullName;
            using (var dialogs = new Dialogs())
            using (var config = new frm_Config())
            {
                config.Show();
                // The dialog first shows the data path that the shipped settings hold.
                Assert.Equal(".\\Data", config.txtDataPath.Text);
                config.txtDataPath.Text = data;
                // The first option box is checked; the start is expected to read it back as
                // IsMinimized.
                config.chkOptions[0].Checked = true;
                config.btnOK.PerformClick();
                Assert.Equal(DialogResult.OK, config.DialogResult);
                Assert.Equal(data, config.DataPath);
            }
            // The start reads the settings and then stops at the missing update window's key check.
            File.WriteAllText(Settings, File.ReadAllText(Settings).Replace("<add key=\"Fileliketxt\" value=\"false\" />", ""));
            Assert.Throws<NullReferenceException>(() => Start());
            Assert.Equal(data, GlobalParams.DataPath);
            Assert.True(GlobalParams.IsMinimized);
        }
    }
}
