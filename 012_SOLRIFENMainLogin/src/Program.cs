/*
 * Reads startup settings from SOLRIFEN_Info.xml into GlobalParams, then increments and saves the
 * stored run counter. It then starts the UI only when this process is the first instance holding a
 * named mutex. The UI is an optional update form followed by the main form. Vista machines get a
 * warning and nothing else runs.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.IO;
using System.Xml;

namespace SOLRIFEN.MainLogin
{
    static class Program
    {
        /// <summary>
        /// Win32 disk query, whose out values are byte counts for the given directory's volume.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetDiskFreeSpaceEx")]
        public static extern bool GetDiskFreeSpaceEx(string lpDirectoryName,
      out   ulong lpFreeBytesAvailable, out ulong lpTotalNumberOfBytes, out ulong lpTotalNumberOfFreeBytes);

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // On Vista the program only shows this warning and returns, so the settings file is
            // neither read nor saved.
            if (WindowsVersion.IsWindowsVista)
            {
                System.Windows.Forms.MessageBox.Show("本系统暂时不支持Vista！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {           
                //重读配置文件
                string xmlfile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SOLRIFEN_Info.xml");
                // The settings file is resolved from the executable's folder, not the working
                // directory.
                XmlFiles xf = new XmlFiles(xmlfile);
                XmlNode xn = null;
                //Xml关于系统自动关闭的配置
                xn = xf.FindNode("configuration/appSettings/add[@key='AutoClose']");
                // Only the exact lowercase string "true" enables a flag; "True" or "yes" counts as
                // false. The same rule applies to each switch below.
                if (xn.Attributes["value"].Value.ToString() == "true")
                {
                    GlobalParams.AutoClose = true;
                    //自动关闭系统的Xml配置信息
                    xn = xf.FindNode("configuration/appSettings/add[@key='CloseTime']");
                    // CloseTime is read only when AutoClose is on and is stored as the raw
                    // attribute text.
                    GlobalParams.SystemCloseTime = xn.Attributes["value"].Value.ToString();
                }
                else
                {
                    GlobalParams.AutoClose = false;
                }
                //Xml关于系统启动时最小化到托盘系统的配置
                xn = xf.FindNode("configuration/appSettings/add[@key='StartMin']");
                if (xn.Attributes["value"].Value.ToString() == "true")
                {
                    GlobalParams.IsMinimized = true;
                }
                else
                {
                    GlobalParams.IsMinimized = false;
                }

                //Xml关于系统启动时直接显示所有锁闭文件配置
                xn = xf.FindNode("configuration/appSettings/add[@key='StartShowAllFile']");
                if (xn.Attributes["value"].Value.ToString() == "true")
                {
                    GlobalParams.IsStartShowAllFile = true;
                }
                else
                {
                    GlobalParams.IsStartShowAllFile = false;
                }

                //Xml关于系统启动时自动检查系统版本配置
                xn = xf.FindNode("configuration/appSettings/add[@key='StartCheck']");
                if (xn.Attributes["value"].Value.ToString() == "true")
                {
                    GlobalParams.IsAutoCheckFile = true;
                }
                else
                {
                    GlobalParams.IsAutoCheckFile = false;
                }

                xn = xf.FindNode("configuration/appSettings/add[@key='DataPath']");
                GlobalParams.DataPath = xn.Attributes["value"].Value.ToString();
                // The comparison ignores case, so ".\Data" or ".\DATA" becomes BaseDirectory +
                // "Data\". Any other value, relative or absolute, is kept exactly as written.
                if (GlobalParams.DataPath.ToLower() == ".\\Data".ToLower())
                    GlobalParams.DataPath = AppDomain.CurrentDomain.BaseDirectory + "Data\\";

                xn = xf.FindNode("configuration/fileTran/add[@key='Fileliketxt']");
                // This switch lives under fileTran rather than appSettings, and it only ever sets
                // the flag to true.
                if (xn.Attributes["value"].Value.ToString() == "true")
                {
                    GlobalParams.Fileliketxt = true;
                }

                //获取系统已经运行次数
                xn = xf.FindNode("configuration/appSettings/add[@key='RunNumber']");
                string xnval = xn.Attributes["value"].Value.ToString();

                // RunNumber holds the count before this start. For example, a stored "5" gives
                // RunNumber 5 and writes "6" back. The value must parse as Int16.
                GlobalParams.RunNumber = Convert.ToInt16(xnval);
                xn.Attributes["value"].Value = Convert.ToString(Convert.ToInt16(xn.Attributes["value"].Value) + 1);
                //保存配置文件
                xf.Save(xmlfile);

                //获取主程序启动参数
                string yydata = "";
                // Arguments are joined with no separator, so "a" and "b" become "ab".
                for (int i = 0; i < args.Length; i++)
                {
                    yydata = yydata + args[i];
                }
                bool Runone = false;
                // Runone is true only if this process created the mutex named after the product. A
                // second copy skips the UI and exits, though it has already incremented and saved
                // the counter above.
                Mutex instance = new Mutex(true, Application.ProductName, out Runone);
                if (Runone)
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    // The update form runs its own message loop. The main form opens only after
                    // the update form closes.
                    if (GlobalParams.IsAutoCheckFile)
                    {
                        FrmUpdate fu = new FrmUpdate();
                        fu.ShowInTaskbar = true;
                        Application.Run(fu);
                    }
                    //登录与用户界面
                    Application.Run(new FrmMainNew());
                    // Releases the mutex only after the main form's loop ends, so another copy can
                    // start from then on.
                    instance.ReleaseMutex();


                }
            }
        }
    }
}
