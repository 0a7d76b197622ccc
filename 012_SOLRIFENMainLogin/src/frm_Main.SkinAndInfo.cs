/*
 * Code for the main form that applies a skin, reads startup settings to open the database
 * connections, and handles saving, comparing and sorting files shown in the tabbed list views.
 * InitInfo reads SOLRIFEN_Info.XML, passes the stored skin name to setFormStyle, builds one or two
 * connection strings on cnnInfo and then creates CurrentUserInfo; the button handlers later use
 * both. The file list views share one row layout: Text holds the file name and SubItems[7] holds
 * its directory, so the handlers rebuild full paths by combining the two. The buttons act on the
 * list that belongs to the active tab, chosen by the tab's title text. tcFolder_Click and
 * btwarrange_Click set Worktype and their own fields first, then start the background worker bw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Timers;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using SOLRIFEN.Common;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.FileDiff;
using SOLRIFEN.FileSeach;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.Log;
using SOLRIFEN.MailProject;
using SOLRIFEN.Plan;
using SOLRIFEN.Utility;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.FileIO;
using Office = Microsoft.Office.Core;
using System.Diagnostics;
using SOLRIFEN.ZSTXManage;

namespace SOLRIFEN.MainLogin
{
    public partial class frm_Main : Form
    {
        /// <summary>
        /// Maps a skin menu item's name to a .ssk file under the application directory and applies
        /// it. The name, not the path, is saved to SOLRIFEN_Info.XML, so InitInfo can pass it straight
        /// back in on startup.
        /// </summary>
        public void setFormStyle(string skinFile)
        {
            // The catch covers the whole body, so a failure while applying the skin or writing the
            // setting ends in a message box and does not reach InitInfo.
            try
            {
                // An empty path means no skin. It stays empty for the default item and for any
                // name that matches no case below, and either way the skin engine is switched off.
                string fullFileName = "";
                // Each case joins AppDomain.CurrentDomain.BaseDirectory with a relative .ssk path;
                // for example "mnuFaceWave2" gives BaseDirectory + "Skins/Wave/WaveColor1.ssk".
                // Matching is exact and case-sensitive, so "mnufacewave2" counts as unknown. A
                // null name matches no case and then throws at Trim below, which the catch
                // reports.
                switch (skinFile)
                {
                    case "mnuFaceSysDefault":
                        fullFileName = "";
                        break;
                    case "mnuFacexpblue":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/WinXP/XPBlue.ssk";
                        break;
                    case "mnuFacexpgreen":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/WinXP/XPGreen.ssk";
                        break;
                    case "mnuFacexporange":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/WinXP/XPOrange.ssk";
                        break;
                    case "mnuFacexpsilver":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/WinXP/XPSilver.ssk";
                        break;


                    case "mnuFaceWave1":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Wave/Wave.ssk";
                        break;
                    case "mnuFaceWave2":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Wave/WaveColor1.ssk";
                        break;
                    case "mnuFaceWave3":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Wave/WaveColor2.ssk";
                        break;

                    case "mnuFaceWarm1":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Warm/Warm.ssk";
                        break;
                    case "mnuFaceWarm2":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Warm/WarmColor1.ssk";
                        break;
                    case "mnuFaceWarm3":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Warm/WarmColor2.ssk";
                        break;
                    case "mnuFaceWarm4":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Warm/WarmColor3.ssk";
                        break;

                    case "mnuFaceVista2_1":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Vista2/Vista2_color1.ssk";
                        break;
                    case "mnuFaceVista2_2":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Vista2/Vista2_color2.ssk";
                        break;
                    case "mnuFaceVista2_3":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Vista2/Vista2_color3.ssk";
                        break;
                    case "mnuFaceVista2_4":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Vista2/Vista2_color4.ssk";
                        break;
                    case "mnuFaceVista2_5":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Vista2/Vista2_color5.ssk";
                        break;
                    case "mnuFaceVista2_6":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Vista2/Vista2_color6.ssk";
                        break;
                    case "mnuFaceVista2_7":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Vista2/Vista2_color7.ssk";
                        break;


                    case "mnuFacevista1":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Vista1/vista1.ssk";
                        break;
                    case "mnuFacevista1_green":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Vista1/vista1_green.ssk";
                        break;


                    case "mnuFacesteelblack":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Steel/steelblack.ssk";
                        break;
                    case "mnuFacesteelblue":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Steel/steelblue.ssk";
                        break;


                    case "mnuFacesportsblack":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Sports/sportsblack.ssk";
                        break;
                    case "mnuFacesportsblue":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Sports/sportsblue.ssk";
                        break;
                    case "mnuFacesportscyan":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Sports/sportscyan.ssk";
                        break;
                    case "mnuFacesportsgreen":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Sports/sportsgreen.ssk";
                        break;
                    case "mnuFacesportsorange":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Sports/sportsorange.ssk";
                        break;


                    case "mnuFacesilver":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Silver/silver.ssk";
                        break;
                    case "mnuFacesilver_color1":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Silver/SilverColor1.ssk";
                        break;
                    case "mnuFacesilver_color2":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Silver/SilverColor2.ssk";
                        break;


                    case "mnuFaceRealOne":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/RealOne/RealOne.ssk";
                        break;


                    case "mnuFacePage":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Page/Page.ssk";
                        break;
                    case "mnuFacePage_color1":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Page/PageColor1.ssk";
                        break;
                    case "mnuFacePage_color2":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Page/PageColor2.ssk";
                        break;
                    case "mnuFaceoneblue":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/One/oneblue.ssk";
                        break;
                    case "mnuFaceonecyan":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/One/onecyan.ssk";
                        break;
                    case "mnuFaceonegreen":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/One/onegreen.ssk";
                        break;
                    case "mnuFaceoneorange":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/One/oneorange.ssk";
                        break;


                    case "mnuFaceMSN":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/MSN/MSN.ssk";
                        break;


                    case "mnuFaceMP10":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/MP10/MP10.ssk";
                        break;


                    case "mnuFacemidsummer":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Midsummer/silver.ssk";
                        break;
                    case "mnuFacemidsummer_color1":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Midsummer/MidsummerColor1.ssk";
                        break;
                    case "mnuFacemidsummer_color2":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Midsummer/MidsummerColor2.ssk";
                        break;
                    case "mnuFacemidsummer_color3":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Midsummer/MidsummerColor3.ssk";
                        break;


                    case "mnuFaceMacOS":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/MacOS/MacOS.ssk";
                        break;


                    case "mnuFaceLonghorn":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Longhorn/Longhorn.ssk";
                        break;

                    case "mnuFaceglassbrown":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Glass/glassbrown.ssk";
                        break;
                    case "mnuFaceglassgreen":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Glass/glassgreen.ssk";
                        break;
                    case "mnuFaceglassorange":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Glass/glassorange.ssk";
                        break;


                    case "mnuFaceemerald":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Emerald/emerald.ssk";
                        break;
                    case "mnuFaceemerald_color1":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Emerald/EmeraldColor1.ssk";
                        break;
                    case "mnuFaceemerald_color2":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Emerald/EmeraldColor2.ssk";
                        break;
                    case "mnuFaceemerald_color3":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Emerald/EmeraldColor3.ssk";
                        break;

                    case "mnuFaceeighteen":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Eighteen/emerald.ssk";
                        break;
                    case "mnuFaceeighteen_color1":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Eighteen/EighteenColor1.ssk";
                        break;
                    case "mnuFaceeighteen_color2":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Eighteen/EighteenColor2.ssk";
                        break;


                    case "mnuFacediamondblue":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Diamond/diamondblue.ssk";
                        break;
                    case "mnuFacediamondgreen":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Diamond/diamondgreen.ssk";
                        break;


                    case "mnuFacedeepcyan":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Deep/deepcyan.ssk";
                        break;
                    case "mnuFacedeepgreen":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Deep/deepgreen.ssk";
                        break;
                    case "mnuFacedeeporange":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Deep/deeporange.ssk";
                        break;


                    case "mnuFacecalmness":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Carlmness/calmness.ssk";
                        break;
                    case "mnuFacecalmness_color1":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Carlmness/CalmnessColor1.ssk";
                        break;
                    case "mnuFacecalmness_color2":
                        fullFileName = AppDomain.CurrentDomain.BaseDirectory + @"Skins/Carlmness/CalmnessColor2.ssk";
                        break;

                }
                // Only an empty path turns skinEngine1 off, and the form then keeps its standard
                // look.
                if (fullFileName == "")
                {
                    skinEngine1.Active = false;
                }
                else
                {
                    // If the skin file is missing, the engine stays as it was, but the name is
                    // still saved below. The next startup then tries the same name again.
                    if (File.Exists(fullFileName))
                    {
                        skinEngine1.Active = true;
                        skinEngine1.SkinFile = fullFileName;
                    }
                }

                string wps = Path.Combine(Application.StartupPath, "SOLRIFEN_Info.XML");
                // The setting is only written when SOLRIFEN_Info.XML already exists in the startup
                // folder.
                if (File.Exists(wps))
                {
                    // Renaming or removing a case above affects saved settings: a stored name that
                    // no longer matches a case turns the skin off on the next start.
                    GeneralFunction.SetConfigXmlValue(wps, "appSettings", "SkinFile", skinFile.Trim());

                }



            }
            catch (Exception ex)
            {
                // Only the exception text is shown. The skin may already have been applied if the
                // failure came from the settings write.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Reads the database type and skin from SOLRIFEN_Info.XML, applies the skin, builds the
        /// connection strings, opens both connections and creates the current user.
        /// </summary>
        private void InitInfo()
        {
            String path = "";
            string filedbconn = "";
            String connstr = "";
            string filedbconn1 = "";
            // cnnInfo is replaced on every call, so this object never reuses connection data from
            // an earlier call.
            cnnInfo = new ConnInfo();
            string conType = "";
            string SOLRIFEN_Info = Path.Combine(Application.StartupPath, "SOLRIFEN_Info.XML");
            conType = GeneralFunction.GetConfigXmlValue("SOLRIFEN_Info.XML", "appSettings", "DbContext");
            string skinFiles = Common.GetConfigXmlValue(SOLRIFEN_Info, "appSettings", "SkinFile");

            // The name goes into GlobalParams before setFormStyle runs, and setFormStyle then
            // writes the same name back to SOLRIFEN_Info.XML when that file exists.
            GlobalParams.SkinFiles = skinFiles;
            setFormStyle(skinFiles);
            // The type is lower-cased before matching, so "Access", "ACCESS" and "access" all pick
            // the Access branch.
            switch (conType.ToLower())
            {
                // The Access branch needs two files: the program database under the application
                // base directory and a file database under GlobalParams.DataPath. Each file has
                // its own password entry in the settings.
                case "access":
                    cnnInfo.DbContext = ConnInfo.DBType.Access;
                    path = AppDomain.CurrentDomain.BaseDirectory + GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "ACCESSDbname", "<CONFIG_KEY>");
                    // Returning here leaves cnnInfo with no connection strings and skips creating
                    // CurrentUserInfo, so this call opens no connection.
                    if (!File.Exists(path))
                    {

                        MessageBox.Show("程序数据库不存在", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    string pass = GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "ACCESSDbPassword", "<CONFIG_KEY>");
                    // If DataPath is "D:\Data" and the configured name is "files.mdb", filedbconn
                    // becomes "D:\Data\files.mdb".
                    filedbconn = Path.Combine(GlobalParams.DataPath, GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "ACCESSDataDbname", "<CONFIG_KEY>"));
                    if (!File.Exists(filedbconn))
                    {

                        MessageBox.Show("文件数据库不存在", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Frm_LoginSet flogin = new Frm_LoginSet();
                        // The settings dialog is modal. The path is worked out again after it
                        // closes, so the connection string below uses the chosen location.
                        flogin.ShowDialog();
                        // The rebuilt path is not checked again. If the dialog leaves the file
                        // missing, the connection string below is still built for it.
                        filedbconn = Path.Combine(GlobalParams.DataPath, GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "ACCESSDataDbname", "<CONFIG_KEY>"));
                        
                    }
                    string  pass1 = GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "ACCESSDataDbPassword", "<CONFIG_KEY>");

                    // Both strings use the Jet 4.0 OLE DB provider with a database password. For
                    // example, path "C:\App\prog.mdb" and password "p" give
                    // "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\App\prog.mdb;Jet
                    // OLEDB:Database Password=p".
                    connstr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path + ";Jet OLEDB:Database Password=" + pass;
                    filedbconn1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filedbconn + ";Jet OLEDB:Database Password=" + pass1;

                    break;
                // SQL Server takes its whole connection string from the settings and has no
                // separate file database.
                case "mssql":
                    cnnInfo.DbContext = ConnInfo.DBType.Mssql;
                    connstr = GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "SQLSERVERconnString", "<CONFIG_KEY>");
                    filedbconn1 = "";
                    break;
                // The Oracle and MySQL branches only set the type; both connection strings stay
                // empty.
                case "oracle":
                    cnnInfo.DbContext = ConnInfo.DBType.Oracle;
                    connstr = "";
                    filedbconn1 = "";
                    break;
                case "mysql":
                    cnnInfo.DbContext = ConnInfo.DBType.Mysql;
                    connstr = "";
                    filedbconn1 = "";
                    break;
                // An unrecognised type gets the value 0 of ConnInfo.DBType and empty strings.
                default:
                    cnnInfo.DbContext = default(ConnInfo.DBType);
                    connstr = "";
                    filedbconn1 = "";
                    break;

            }
            // Both strings are stored on cnnInfo and passed to the two connect calls even when
            // they are empty.
            cnnInfo.DbConnString = connstr;
            cnnInfo.accessFileDbConnString = filedbconn1;
            // The main connection is opened first, then the file database connection. Only the
            // Access branch gives the second call a non-empty string.
            cnnInfo.GetDBCnn(connstr);
            cnnInfo.GetDBCnnAcceFile(filedbconn1);
            // The login call takes cnnInfo, so it comes after both connect calls.
            // btnSaveFile_Click later passes CurrentUserInfo.CurrentUser to SaveFile.
            CurrentUserInfo = new CurrentInfo();
            CurrentUserInfo.CurrentUser = SolrifenOpts.login(cnnInfo, "admin", "<ADMIN_PASSWORD>");
        }


        /// <summary>
        /// 更新提醒的时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (GlobalParams.MessageAutoRun)
            {
                DateTimePicker d1 = new DateTimePicker();
                TimeSpan ts;
                ts = new TimeSpan();
                d1.Text = Convert.ToString(last_time);
                ts = DateTime.Now - d1.Value;
                int j1 = Convert.ToInt32(ts.TotalSeconds);

                if (j1 > GlobalParams.MessageTimes)
                {
                }
            }
            // last_time is refreshed on every tick, whether or not MessageAutoRun is set, so the
            // next tick measures from this moment.
            last_time = DateTime.Now;
        }


        /// <summary>
        /// Saves the checked rows of the active tab's list into the folder selected in tcFolder,
        /// then removes those files from the imported and comparison lists.
        /// </summary>
        private void btnSaveFile_Click(object sender, EventArgs e)
        {
            ListView ls = null;
            // The tab title picks the list. The All, temporary, locked and recycle-bin tabs leave
            // ls null and get the "no data imported" message below. A title with no case returns
            // without any message.
            switch (tabGroups.ActiveTabPage.Title)
            {

                case "全部":
                    break;
                case "相似":
                    ls = lvlikefile;
                    break;
                case "相同":
                    ls = lvalikefile;
                    break;
                case "不同":
                    ls = lvnotlikefile;
                    break;
                case "临时文件":
                case "锁定文件":
                case "回收站":
                    break;
                case "计划任务":
                    ls = lvplanfile;
                    break;
                case "近期访问":
                    ls = lvnearfile;
                    break;
                case "查找文档":
                    ls = lvFindFile;
                    break;
                case "导入文件":
                    ls = lvImportfile;
                    break;
                default:
                    return;

            }
            if (ls == null)
            {
                MessageBox.Show("未导入数据,不能保存", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            DialogResult result = MessageBox.Show("是否保存"+tabGroups.ActiveTabPage.Title +
            "的文件？", "提示", 
            MessageBoxButtons.YesNo, 
            MessageBoxIcon.Question);
            // The box offers only Yes and No, so only No cancels.
            if (result == DialogResult.No)
            {
                return;
            }
            int j1 = 0;
           
            // The loop stops at the first checked row, so j1 is used only as a found flag and is 0
            // or 1.
            for (int i1 = 0; i1 < ls.Items.Count; i1++)
            {
                if (ls.Items[i1].Checked)
                {
                    j1++;
                    break;
                }
            }
            if (j1 == 0)
            {
               
                    MessageBox.Show("请选择待保存的文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                
                return;
            }
            List<String> fillist = new List<string>();
            int i = 0;
            for (int i1 = 0; i1 < ls.Items.Count; i1++)
            {
                if (ls.Items[i1].Checked)
                {
                    // Each row supplies the file name in Text and the directory in SubItems[7].
                    // The target folder id is the Tag of the node selected in tcFolder, which must
                    // parse as an int. For example, Text "a.doc" and SubItems[7] "C:\Docs" save
                    // "C:\Docs\a.doc" under the name "a.doc".
                    SOLRIFENFunction.SaveFile(cnnInfo, CurrentUserInfo.CurrentUser, int.Parse(tcFolder.SelectedNode.Tag.ToString()), ls.Items[i1].Text,
                        Path.Combine(ls.Items[i1].SubItems[7].Text, ls.Items[i1].Text));
                    i++;
                    // The full paths are collected so that rows are removed only after this loop,
                    // which still indexes into ls; removing them during the loop would shift the
                    // indexes.
                    fillist.Add(Path.Combine(ls.Items[i1].SubItems[7].Text, ls.Items[i1].Text));
                }
            }
            // The check above guarantees at least one checked row, so i is at least 1 here.
            if (i > 0)
            {

                foreach (String filestr in fillist)
                {

                    // For each saved path, the first row with the same full path is removed from
                    // the imported, same, similar and different lists. The comparison uses
                    // lower-cased strings, so "C:\Docs\A.DOC" matches "c:\docs\a.doc". The plan,
                    // recent and find lists keep their rows.
                    string s1 = "";
                    // The break after Remove takes at most one row per list for each path and
                    // stops the index from moving past the removed row.
                    for (int i1 = 0; i1 < lvImportfile.Items.Count; i1++)
                    {
                        s1 = Path.Combine(lvImportfile.Items[i1].SubItems[7].Text, lvImportfile.Items[i1].Text);

                        if (filestr.ToLower() == s1.ToLower())
                        {
                            lvImportfile.Items[i1].Remove();
                            break;
                        }
                    }

                    for (int i1 = 0; i1 < lvalikefile.Items.Count; i1++)
                    {
                        s1 = Path.Combine(lvalikefile.Items[i1].SubItems[7].Text, lvalikefile.Items[i1].Text);

                        if (filestr.ToLower() == s1.ToLower())
                        {
                            lvalikefile.Items[i1].Remove();
                            break;
                        }
                    }

                    for (int i1 = 0; i1 < lvlikefile.Items.Count; i1++)
                    {
                        s1 = Path.Combine(lvlikefile.Items[i1].SubItems[7].Text, lvlikefile.Items[i1].Text);

                        if (filestr.ToLower() == s1.ToLower())
                        {
                            lvlikefile.Items[i1].Remove();
                            break;
                        }
                    }

                    for (int i1 = 0; i1 < lvnotlikefile.Items.Count; i1++)
                    {
                        s1 = Path.Combine(lvnotlikefile.Items[i1].SubItems[7].Text, lvnotlikefile.Items[i1].Text);

                        if (filestr.ToLower() == s1.ToLower())
                        {
                            lvnotlikefile.Items[i1].Remove();
                            break;
                        }
                    }
                }
                  
            }
             
          
            // The message appears once for the whole batch, after all the list cleanup.
            MessageBox.Show("文件保存成功！","提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
        }

       

        //比较文档
        private void buttonWithStyle3_Click(object sender, EventArgs e)
        {
            // The title picks the list. The "different" tab has no case, so lv stays null and
            // file_Compare returns without a message.
            string str1 = tabGroups.ActiveTabPage.Title.ToString();

            ListView lv = null;
            switch (str1)
            {
                case "全部":
                    lv = lvallfile;
                    break;
                case "相似":
                    lv = lvlikefile;
                    break;
                case "相同":
                    lv = lvalikefile;
                    break;
                case "临时文件":
                    lv = lvtempfile;
                    break;
                case "锁定文件":
                    lv = lvlockfile;
                    break;
                case "计划任务":
                    lv = lvplanfile;
                    break;
                case "近期访问":
                    lv = lvnearfile;
                    break;
                case "回收站":
                    lv = lvrecoverfile;
                    break;
                case "导入文件":
                    lv = lvImportfile;
                    break;
                case "查找文档":
                    lv = lvFindFile;
                    break;

            }
            // txtCZ.Text is used as the second file when only one row is selected; with two rows
            // selected, file_Compare replaces it.
            file_Compare(lv, txtCZ.Text);
        }

        //比较文档
        public void file_Compare(ListView lv, string filename2)
        {
            // A missing list or an empty selection does nothing.
            if ((lv == null) || (lv.SelectedItems.Count == 0))
            {
                return;
            }
            // Three or more selected rows are refused with a message; only one or two can go on.
            if (lv.SelectedItems.Count > 2)
            {
                MessageBox.Show(" 只能同时比较的两个文件", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The full path is rebuilt from the directory in SubItems[7] and the name in Text.
            string filename1 = Path.Combine(lv.SelectedItems[0].SubItems[7].Text, lv.SelectedItems[0].Text);
            // With two rows selected, the second row's path replaces the name passed in. With one
            // row, the passed name is compared against that row; for example, selecting
            // "C:\A\x.txt" with txtCZ holding "C:\B\x.txt" compares those two files.
            if (lv.SelectedItems.Count == 2)
            {
                filename2 = Path.Combine(lv.SelectedItems[1].SubItems[7].Text, lv.SelectedItems[1].Text);
            }
            if (!File.Exists(filename1))
            {
                MessageBox.Show(filename1 + "不存在,不能比较", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // An empty second name skips the existence check, so CompareFile is then called with
            // "" as its second file.
            if ((filename2 != "") && (!File.Exists(filename2)))
            {
                MessageBox.Show(filename2 + "不存在,不能比较", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // CompareFile is reached only after both existence checks pass.
            CompareFile(filename1, filename2);

        }
        private void tcFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // The drop status text is cleared on every click, even when no node is selected.
                tsslDropStatus.Text = "";
                if (tcFolder.SelectedNode != null)
                {

                    // Only the All, locked and recycle-bin lists are cleared here; the other tabs
                    // keep their rows.
                    if (lvallfile.Items.Count > 0)
                    {
                        lvallfile.Items.Clear();

                    }
                    if (lvlockfile.Items.Count > 0)
                    {
                        lvlockfile.Items.Clear();

                    }
                    if (lvrecoverfile.Items.Count > 0)
                    {
                        lvrecoverfile.Items.Clear();

                    }

                    // The node's Tag holds the folder id. Convert.ToInt16 limits it to
                    // -32768..32767, and a larger id throws into the empty catch, so the click
                    // then does nothing more.
                    List<SOLRIFEN_FolderTree> childFolderlist = SolrifenOpts.SelectChildFolder(cnnInfo, Convert.ToInt16(tcFolder.SelectedNode.Tag.ToString()));
                    if (childFolderlist.Count > 0)
                    {
                        // Child folders are added under the clicked node, starting at level 0. If
                        // the folder has no children, the tree is left unchanged.
                        AddTreeNodeLeave(childFolderlist, tcFolder.SelectedNode, 0, cnnInfo, Convert.ToInt16(tcFolder.SelectedNode.Tag.ToString()));

                    }
                    // Worktype and the All tab are set before bw starts, so both are in place when
                    // the worker begins.
                    Worktype = WorkType.Is_ShowFile;
                    tabGroups.ActiveLeaf.TabPages["全部"].Selected = true;
                    // RunWorkerAsync throws if bw is still busy. The empty catch swallows that, so
                    // a click during a running job starts no second one.
                    bw.RunWorkerAsync();
                }
            }
            catch
            {
            }
        }
        #region 文件整理



        private void btwarrange_Click(object sender, EventArgs e)
        {
            try
            {
                // CancelAsync only asks the worker to stop. bw can therefore still be busy when
                // the IsBusy check before RunWorkerAsync below is reached, and this click then
                // starts no run.
                if (bw.IsBusy) bw.CancelAsync();
                // The imported list must hold at least one row, whichever tab is active.
                if (lvImportfile.Items.Count < 1)
                {
                    MessageBox.Show("未导入文件,不能整理", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;

                }
                // Trantype, Worktype and the tab setup are done before the work list is filled.
                Trantype = 0;
                Worktype = WorkType.Is_TranFile;
                TranTabInit();
                ListView ls = null;

                // Only the All, temporary and imported tabs supply rows to sort.
                switch (tabGroups.ActiveTabPage.Title)
                {

                    case "全部":
                        ls = lvallfile;
                        break;
                    case "临时文件":
                        ls = lvtempfile;
                        break;
                    case "导入文件":
                        ls = lvImportfile;
                        break;



                }
                // Every run starts with new lists and zeroed counters.
                Trans_List = new List<String[]>();
                HTrans_List = new List<string[]>();
                TranFileNum = 0;
                TranCount = 0;
                TranAlikeCount = 0;
                TranlikeCount = 0;
                TranNotlikeCount = 0;

                for (int i = 0; i < ls.Items.Count; i++)
                {
                    if (ls.Items[i].Checked)
                    {
                        // Each entry holds the full path and the text of column 2, which is the
                        // file type in rows built like those in FileTranByFolder. For example, row
                        // "a.doc" in "C:\Docs" with type "DOC" gives {"C:\Docs\a.doc", "DOC"}.
                        string[] filestr = new string[2];
                        filestr[0] = Path.Combine(ls.Items[i].SubItems[7].Text, ls.Items[i].Text);
                        filestr[1] = ls.Items[i].SubItems[2].Text;
                        Trans_List.Add(filestr);
                        // TranFileNum counts the checked rows and becomes the progress bar maximum
                        // below. If no rows are checked, the maximum is 0 and the worker still
                        // starts.
                        TranFileNum++;
                    }
                }


                tsslAlikeNum.Text = "";
                tsslLikeNum.Text = "";
                tsslNotLikeNum.Text = "";
                toolStripProgressBar1.Maximum = TranFileNum;
                toolStripProgressBar1.Visible = true;
                toolStripProgressBar1.Value = 0;
                // DoEvents lets the cleared labels and the reset progress bar paint before the
                // worker starts.
                Application.DoEvents();              

                if (!bw.IsBusy) bw.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void FileTranByFolder()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // Works only from the "select path" tab, and it reads lvImportFolder, not the active
            // tab's list.
            if (tabGroups.ActiveTabPage.Title.ToString() != "选择路径")
            {
                MessageBox.Show("只有在选择路径选项[是]，才可以整理", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (lvImportFolder == null)
            {
                MessageBox.Show("未导入文件,不能整理", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (lvImportFolder.Items.Count < 1)
            {
                MessageBox.Show("未导入文件,不能整理", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Counts the checked folder rows. If there are none, the method stops with a prompt
            // before anything is cleared.
            int i = 0;
            for (int i1 = 0; i1 < lvImportFolder.Items.Count; i1++)
            {
                if (lvImportFolder.Items[i1].Checked)
                {
                    i++;
                }
            }
            if (i == 0)
            {
                MessageBox.Show("请选择要整理的文件", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            bool rs = SolrifenOpts.solrifen_fileTranClear(cnnInfo);
            for (int i1 = 0; i1 < lvImportFolder.Items.Count; i1++)
            {
                if (lvImportFolder.Items[i1].Checked)
                {
                    // Each checked row's Text is passed on as a folder to load.
                    showfolderfile(lvImportFolder.Items[i1].Text);
                }
            }
            // Both lists are emptied, but only lvalikefile is filled again below from the query.
            lvalikefile.Items.Clear();
            lvlikefile.Items.Clear();
            // One array is reused for every row. The ListViewItem constructor builds its subitems
            // from the strings, so later overwrites of the array do not change rows already added.
            string[] fileStr = new string[8];
            List<SOLRIFEN_FileList> files = SolrifenOpts.solrifen_fileTranAlikeQuery(cnnInfo);
            
            if (files.Count > 0)
            {
                lvalikefile.CheckBoxes = true;
                foreach (SOLRIFEN_FileList f in files)
                {
                    // Column layout: 0 name, 1 size, 2 type, 3 lock state, 4 modified, 5 accessed,
                    // 6 created, 7 directory. Column 7 is what the other handlers combine with the
                    // name to rebuild the full path.
                    fileStr[0] = f.fileName.ToString();
                    fileStr[1] = f.fileSize.ToString();
                    fileStr[2] = f.fileType.ToString();
                    // An islock value of 1 shows as locked (锁定); any other value shows as
                    // unlocked.
                    fileStr[3] = f.islock == 1 ? "锁定" : "未锁定";
                    fileStr[4] = f.modifyDate.ToString();
                    // A null access or create date becomes an empty cell.
                    fileStr[5] = (f.accessDate == null) ? "" : f.accessDate.ToString();
                    fileStr[6] = (f.createDate == null) ? "" : f.createDate.ToString();
                    fileStr[7] = f.filePath.ToString();
                    ListViewItem item = new ListViewItem(fileStr);
                    // Tag keeps the record id. Rows start checked, so btnSaveFile_Click on the
                    // "same" tab would act on all of them.
                    item.Tag = f.id;
                    item.Checked = true;
                    // The icon key is the file type, and types without an image in imageList1 get
                    // no icon.
                    if (imageList1.Images.ContainsKey(fileStr[2]))
                    {
                        item.ImageKey = fileStr[2];
                    }

                    this.lvalikefile.Items.Add(item);
                  
                }
            }
            sw.Stop();

           

        }


        #endregion
    }

}
