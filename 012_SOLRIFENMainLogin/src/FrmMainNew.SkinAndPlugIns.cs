/*
 * Picks the program's look and runs the main form's delayed startup. A skin menu key is mapped to
 * a .ssk file under the application folder and handed to skinEngine1, and the key is saved to
 * SOLRIFEN_Info.xml. A one-shot timer tick sets tooltips and fills the form, then either opens a
 * modal disk scan when GlobalParams.RunNumber is 0, or starts the background worker in Is_ShowMenu
 * mode and offers to resume import or move jobs that left XML marker files behind. When the scan
 * dialog raises its event, the worker is started in that same mode. For external DLL plug-ins, the
 * plug-in's code is used to look up a cached form in formObjects, which is then shown once with
 * the session data or brought to the front on later calls.
 */
using System;
using System.IO;
using System.Reflection.Emit;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Data.SqlClient;
using SOLRIFEN.Common;
using Common=SOLRIFEN.Common;
using SOLRIFEN.Entity;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN;
using Sunisoft.IrisSkin;
using SOLRIFEN.DBCommon;
using Microsoft.Office.Interop.PowerPoint;
using Crownwood.DotNetMagic.Controls;
using SOLRIFEN.Log;
using SOLRIFEN.Common.PlugInInterface;
using SOLRIFEN.Common.Resources;
using SOLRIFEN.FileSeach;
using Microsoft.VisualBasic.Devices;
using SOLRIFEN.FileDiff;
using SOLRIFEN.ZSTXManage;

namespace SOLRIFEN.MainLogin
{
    public partial class FrmMainNew : Form
    {
        /// <summary>
        /// Builds the path by matching skinFile case-sensitively against fixed menu keys.
        /// "mnuFaceSysDefault", and any key that is not listed, leave the path empty, which turns
        /// the skin engine off. A null key also turns the skin off, then fails at the Trim call
        /// before saving, and the catch shows that error to the user.
        /// </summary>
        public void setFormStyle(string skinFile)
        {
            try
            {
                // Worked example: "mnuFacexpblue" becomes AppDomain.CurrentDomain.BaseDirectory +
                // "Skins/WinXP/XPBlue.ssk". BaseDirectory normally ends with a separator, so the
                // relative part is appended directly, with forward slashes.
                string strskinfile = "";
                switch (skinFile)
                {
                    case "mnuFaceSysDefault":
                        strskinfile = "";
                        break;
                    case "mnuFacexpblue":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/WinXP/XPBlue.ssk";
                        break;
                    case "mnuFacexpgreen":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/WinXP/XPGreen.ssk";
                        break;
                    case "mnuFacexporange":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/WinXP/XPOrange.ssk";
                        break;
                    case "mnuFacexpsilver":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/WinXP/XPSilver.ssk";
                        break;
                    case "mnuFaceWave1":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Wave/Wave.ssk";
                        break;
                    case "mnuFaceWave2":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Wave/WaveColor1.ssk";
                        break;
                    case "mnuFaceWave3":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Wave/WaveColor2.ssk";
                        break;
                    case "mnuFaceWarm1":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Warm/Warm.ssk";
                        break;
                    case "mnuFaceWarm2":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Warm/WarmColor1.ssk";
                        break;
                    case "mnuFaceWarm3":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Warm/WarmColor2.ssk";
                        break;
                    case "mnuFaceWarm4":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Warm/WarmColor3.ssk";
                        break;
                    case "mnuFaceVista2_1":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista2/Vista2_color1.ssk";
                        break;
                    case "mnuFaceVista2_2":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista2/Vista2_color2.ssk";
                        break;
                    case "mnuFaceVista2_3":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista2/Vista2_color3.ssk";
                        break;
                    case "mnuFaceVista2_4":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista2/Vista2_color4.ssk";
                        break;
                    case "mnuFaceVista2_5":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista2/Vista2_color5.ssk";
                        break;
                    case "mnuFaceVista2_6":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista2/Vista2_color6.ssk";
                        break;
                    case "mnuFaceVista2_7":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista2/Vista2_color7.ssk";
                        break;
                    case "mnuFacevista1":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista1/vista1.ssk";
                        break;
                    case "mnuFacevista1_green":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista1/vista1_green.ssk";
                        break;
                    case "mnuFacesteelblack":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Steel/steelblack.ssk";
                        break;
                    case "mnuFacesteelblue":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Steel/steelblue.ssk";
                        break;
                    case "mnuFacesportsblack":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Sports/sportsblack.ssk";
                        break;
                    case "mnuFacesportsblue":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Sports/sportsblue.ssk";
                        break;
                    case "mnuFacesportscyan":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Sports/sportscyan.ssk";
                        break;
                    case "mnuFacesportsgreen":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Sports/sportsgreen.ssk";
                        break;
                    case "mnuFacesportsorange":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Sports/sportsorange.ssk";
                        break;
                    case "mnuFacesilver":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Silver/silver.ssk";
                        break;
                    case "mnuFacesilver_color1":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Silver/SilverColor1.ssk";
                        break;
                    case "mnuFacesilver_color2":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Silver/SilverColor2.ssk";
                        break;
                    case "mnuFaceRealOne":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/RealOne/RealOne.ssk";
                        break;
                    case "mnuFacePage":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Page/Page.ssk";
                        break;
                    case "mnuFacePage_color1":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Page/PageColor1.ssk";
                        break;
                    case "mnuFacePage_color2":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Page/PageColor2.ssk";
                        break;
                    case "mnuFaceoneblue":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/One/oneblue.ssk";
                        break;
                    case "mnuFaceonecyan":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/One/onecyan.ssk";
                        break;
                    case "mnuFaceonegreen":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/One/onegreen.ssk";
                        break;
                    case "mnuFaceoneorange":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/One/oneorange.ssk";
                        break;
                    case "mnuFaceMSN":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/MSN/MSN.ssk";
                        break;
                    case "mnuFaceMP10":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/MP10/MP10.ssk";
                        break;
                    case "mnuFacemidsummer":
                        // The plain Midsummer key loads silver.ssk from the Midsummer folder, not
                        // a file named after the folder. The installed folder must contain that
                        // exact file name.
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Midsummer/silver.ssk";
                        break;
                    case "mnuFacemidsummer_color1":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Midsummer/MidsummerColor1.ssk";
                        break;
                    case "mnuFacemidsummer_color2":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Midsummer/MidsummerColor2.ssk";
                        break;
                    case "mnuFacemidsummer_color3":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Midsummer/MidsummerColor3.ssk";
                        break;
                    case "mnuFaceMacOS":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/MacOS/MacOS.ssk";
                        break;
                    case "mnuFaceLonghorn":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Longhorn/Longhorn.ssk";
                        break;
                    case "mnuFaceglassbrown":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Glass/glassbrown.ssk";
                        break;
                    case "mnuFaceglassgreen":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Glass/glassgreen.ssk";
                        break;
                    case "mnuFaceglassorange":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Glass/glassorange.ssk";
                        break;
                    case "mnuFaceemerald":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Emerald/emerald.ssk";
                        break;
                    case "mnuFaceemerald_color1":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Emerald/EmeraldColor1.ssk";
                        break;
                    case "mnuFaceemerald_color2":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Emerald/EmeraldColor2.ssk";
                        break;
                    case "mnuFaceemerald_color3":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Emerald/EmeraldColor3.ssk";
                        break;
                    case "mnuFaceeighteen":
                        // The plain Eighteen key loads emerald.ssk from the Eighteen folder, so
                        // that file must exist there.
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Eighteen/emerald.ssk";
                        break;
                    case "mnuFaceeighteen_color1":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Eighteen/EighteenColor1.ssk";
                        break;
                    case "mnuFaceeighteen_color2":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Eighteen/EighteenColor2.ssk";
                        break;
                    case "mnuFacediamondblue":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Diamond/diamondblue.ssk";
                        break;
                    case "mnuFacediamondgreen":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Diamond/diamondgreen.ssk";
                        break;
                    case "mnuFacedeepcyan":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Deep/deepcyan.ssk";
                        break;
                    case "mnuFacedeepgreen":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Deep/deepgreen.ssk";
                        break;
                    case "mnuFacedeeporange":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Deep/deeporange.ssk";
                        break;
                    case "mnuFacecalmness":
                        // All three calmness keys look in a folder spelled "Carlmness", so the
                        // installed skin folder must use that spelling.
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Carlmness/calmness.ssk";
                        break;
                    case "mnuFacecalmness_color1":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Carlmness/CalmnessColor1.ssk";
                        break;
                    case "mnuFacecalmness_color2":
                        strskinfile = AppDomain.CurrentDomain.BaseDirectory + "Skins/Carlmness/CalmnessColor2.ssk";
                        break;
                }

                // An empty path means the default look, so the engine is deactivated and the path
                // is not checked on disk.
                if (strskinfile == "")
                {
                    skinEngine1.Active = false;
                }
                else
                {
                    // If the .ssk file is missing, the engine keeps its current state and skin,
                    // with no error. The key is still saved below, so the next start looks for the
                    // same missing file again.
                    if (File.Exists(strskinfile))
                    {
                        // Activation and the file assignment only happen together, after the file
                        // is confirmed to exist.
                        skinEngine1.Active = true;
                        skinEngine1.SkinFile = strskinfile;
                    }
                }

                // The menu key is stored, not the resolved .ssk path. On the next start the key
                // goes through this switch again to find the file. The key is written only when
                // the settings file (named as the start reads it) already exists; the file is never
                // created here.
                string strXmlFile = Path.Combine(System.Windows.Forms.Application.StartupPath, "SOLRIFEN_Info.xml");
                if (File.Exists(strXmlFile))
                {
                    // The trimmed key is saved, but the switch above matched the untrimmed value.
                    // Both forms only agree when the caller passes a key without surrounding
                    // spaces.
                    GeneralFunction.SetConfigXmlValue(strXmlFile, "appSettings", "SkinFile", skinFile.Trim());
                }
            }
            catch (Exception ex)
            {
                // Errors from the skin engine or the XML write are shown in a warning box titled
                // "提示" (notice) rather than passed to the caller, so a caller cannot tell whether
                // the skin changed.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }


        #region  画面初始化
        /// <summary>
        /// Deferred startup work. The timer disables itself first, so the body runs once for each
        /// time timer2 is enabled. The whole body sits in an empty catch, so a failure at any step
        /// silently skips every later step, including the resume prompts.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            try
            {
                // Tooltips explain the drag-and-drop targets: folders onto the folder tree, and
                // documents onto the all-documents and locked-documents lists. They also say that
                // clicking the same-document list opens quick deletion, and that similar documents
                // can be previewed, deleted or renamed.
                toolTip2.SetToolTip(tcFolder, "可以将文件夹直接拖进当前文件夹树中");
                toolTip2.SetToolTip(lvallfile, "可以将文档直接拖入全部文档列表中");
                toolTip2.SetToolTip(lvlockfile, "可以将文档直接拖入锁定文档列表中");
                toolTip2.SetToolTip(lvalikefile, "单击时将弹出快捷删除相同文档的窗口");
                toolTip2.SetToolTip(lvlikefile, "请将相似的文档预览内容，删除不要的文档或将保留的文档改名");

                // These fill the form before any scan dialog or background work starts. The call
                // to setMenuEnabled passes "全部" (all).
                this.InitInfo();
                ShowPlanList(0);
                this.showalltempfile();
                this.setMenuEnabled("全部");
                
                // The cursor is reset and pending window messages are processed so the form
                // repaints before a modal dialog or message box blocks the UI thread.
                this.Cursor = Cursors.Arrow;
                System.Windows.Forms.Application.DoEvents();
                if (GlobalParams.RunNumber == 0) //当判断没有初始节点时则扫描磁盘 
                {
                    // The scan dialog gets the same connection and user objects as this form, and
                    // the event handler is attached before ShowDialog so it can fire while the
                    // dialog is open. In this branch the timer does not start bw itself; it is
                    // started through that event.
                    FrmScan fs=new FrmScan(); 
                    fs.cnnInfo = this.cnnInfo;
                    fs.CurrentUserInfo = this.CurrentUserInfo;
                    fs.parentForm = this;
                    fs.ShowFileToTreeEvent +=new FrmScan.ShowFileToTree(frmScan_ShowFileToTreeEvent);
                    fs.ShowDialog();
                    System.Windows.Forms.Application.DoEvents();
                }
                else//启动后台进程
                {
                    // Worktype is assigned before RunWorkerAsync so the mode is set when the
                    // worker begins. RunWorkerAsync throws if bw is already busy, and here that
                    // exception would be swallowed by the empty catch, skipping the resume checks.
                    Worktype = WorkType.Is_ShowMenu;
                    bw.RunWorkerAsync();

                    // ImportFiles.xml in the startup folder marks an unfinished import. Its
                    // existence alone triggers the prompt, and its contents are not read here.
                    string strnodefilepath = System.Windows.Forms.Application.StartupPath + "\\ImportFiles.xml";
                    if (File.Exists(strnodefilepath))
                    {
                        // The prompt asks whether to continue the unfinished import. Answering No
                        // deletes the marker, so that import is not offered again on the next
                        // start.
                        if (MessageBox.Show("上次导入文档时还有未完成的工作，是否断续操作?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            File.Delete(strnodefilepath);
                        }
                        else
                        {                        
                            // The second prompt chooses the mode: Yes runs import_autofile
                            // (automatic handling) and No runs import_file (manual handling). The
                            // marker file is left in place for those methods.
                            if (MessageBox.Show("你是需要系统自动处理还是手动操作，系统自动处理选择[是]，手动操作选择[否]？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                import_file();
                            }
                            else
                            {
                                import_autofile();
                            }
                        }
                    }

                    // This marker is looked up in the current working directory, not StartupPath
                    // as above. If the program is started from another working directory, an
                    // existing MoveFiles.xml next to the executable is not found.
                    string strnodefilepath1 = Directory.GetCurrentDirectory() + "\\MoveFiles.xml";
                    if (File.Exists(strnodefilepath1))
                    {
                        // The prompt asks whether to continue the unfinished document move. No
                        // deletes the marker, and Yes calls filemove with the marker still
                        // present.
                        if (MessageBox.Show("上次文档搬家时还有未完成的工作，是否断续操作?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            File.Delete(strnodefilepath1);
                        }
                        else
                        {
                            filemove();
                        }
                    }
                }
            }            
            catch { }

        }
        #endregion

        /// <summary>
        /// Called by FrmScan to start the background worker in Is_ShowMenu mode, the same mode the
        /// timer uses when a scan is not needed. It must not be raised while bw is still running:
        /// RunWorkerAsync then throws InvalidOperationException, and there is no catch here.
        /// </summary>
        private void frmScan_ShowFileToTreeEvent()
        {
            this.Worktype = WorkType.Is_ShowMenu;
            bw.RunWorkerAsync();
        }

        #region 插件对象
        /// <summary>
        /// Only ExternalDll entries with a non-empty Code do anything. InternalDll and ExternalExe
        /// are accepted but ignored, as is any other Ptype value. Exceptions from opening the
        /// plug-in are discarded, so a failed open leaves no trace.
        /// </summary>
        private void SetPlugIn(DllInfo dll)
        {
            try
            {
                switch (dll.Ptype)
                {
                    case Common.PlugInType.InternalDll:
                        break;
                    case Common.PlugInType.ExternalDll:
                        if (!string.IsNullOrEmpty(dll.Code))
                        {
                            fuOpenPlugIn(dll.Code);
                        }

                        break;
                    case Common.PlugInType.ExternalExe:
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// 用于打开插件
        /// </summary>
        /// <param name="PlugInName"></param>
        private void fuOpenPlugIn(string PlugInName)
        {
            try
            {
                // dll.Code from SetPlugIn is the key into formObjects. An entry that is null, or
                // comes back as null, is skipped silently. An entry that is not a FormInterface
                // fails the cast, and the empty catch swallows that.
                FormInterface plugInForm = (FormInterface)formObjects[PlugInName];
                if (plugInForm != null)
                {
                    // On the first show, the session, connection info and user info are copied to
                    // the plug-in before ShowMainForm(this), so the plug-in has them when it opens
                    // with this form as its host. Later calls only activate the existing form and
                    // do not refresh those values.
                    if (!plugInForm.GetFormShowed)
                    {
                        plugInForm.UserSession = CurrentUserInfo.CurrentUser;
                        plugInForm.cnnInfo = this.cnnInfo;
                        plugInForm.CurrentUserInfo = this.CurrentUserInfo;
                        plugInForm.ShowMainForm(this);
                    }
                    else
                    {
                        plugInForm.ActivateForm();
                    }
                }
            }
            catch { }
        }
        #endregion

    }
}
