/*
 * Runs the login window. On load it reads SOLRIFEN_Info.XML for the last user name, the data
 * folder, the skin and the database kind, builds connection strings, and then tries to sign in
 * straight away with whatever the text boxes hold. SetCnnString turns the DbContext setting into a
 * main connection string and, for Access, a second file-database string; both InitForm and
 * btnConfirm_Click feed these to the shared ConnInfo. A successful SolrifenOpts.login stores the
 * user in the static CurrentInfo, writes the user name back to the XML, and passes the user info
 * and the ConnInfo to a new FrmMainNew before this form hides. A missing database file or a failed
 * connection opens the Frm_LoginSet dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using System.Xml;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.Utility;
using SOLRIFEN.GeneralUtility;

namespace SOLRIFEN.MainLogin
{
    public partial class frm_Login : Form
    {
        /// <summary>
        /// Static, so it outlives any one login form. It is created again in every constructor, and
        /// its CurrentUser is handed to the main window as CurrentUserInfo after a successful
        /// login.
        /// </summary>
        public static CurrentInfo objUserInfo;

        /// <summary>
        /// Holds the database kind, the connection strings and the opened connections.
        /// btnConfirm_Click passes this same instance to SolrifenOpts.login and then to the main
        /// window.
        /// </summary>
        ConnInfo cnnInfo = new ConnInfo();        
        
        /// <summary>
        /// Starts as an empty SOLRIFEN_User and is replaced by the result of SolrifenOpts.login.
        /// That result is null when the user name or password does not match.
        /// </summary>
        private SOLRIFEN_User UserEntity;
        /// <summary>
        /// The appSettings/DbContext value read in InitForm. SetCnnString compares it
        /// case-insensitively against access, mssql, oracle and mysql, and an empty value falls to
        /// NOTDEFINED.
        /// </summary>
        private string DbContext = "";
        private string dbCnnString = "";
        private string dbFileCnnString = "";

        // 创建一个对象
        ValidCode validCode = new ValidCode(5, ValidCode.CodeType.Numbers);

        /// <summary>
        /// Creates a fresh CurrentInfo for the static field and an empty user entity. No
        /// configuration is read here, because that happens in the Load handler through InitForm.
        /// </summary>
        public frm_Login()
        {
            InitializeComponent();
            objUserInfo = new CurrentInfo();
            UserEntity = new SOLRIFEN_User();
        }

        XmlDocument doc;
        private bool IsAutoSkin = false;

        /// <summary>
        /// InitForm must run first, because it loads the configuration, sets DbContext and
        /// GlobalParams.DataPath, and opens the connections that the login attempt relies on. The
        /// login button handler is then called directly, so a login is tried as soon as the form
        /// loads. The form is hidden after that attempt whatever its outcome.
        /// </summary>
        private void frm_Login_Load(object sender, EventArgs e)
        {
            InitForm();
            txtPWD.Focus();           
            RefeshValidCode();
            btnConfirm_Click(sender, e);

            this.Hide();
           
        }

        /// <summary>
        /// Fills dbCnnString and dbFileCnnString from DbContext and sets cnnInfo.DbContext to
        /// match. Only the access branch builds both strings. The mssql branch sets only the main
        /// one, and oracle, mysql and unknown values leave both strings empty. Each key is read
        /// from the connectionStrings section of SOLRIFEN_Info.XML, with the same fixed fourth
        /// argument passed every time.
        /// </summary>
        private void SetCnnString()
        {
            string DbFile = "";
            string DbFileData = "";
            string DbFileDataPassword = "";
            switch (DbContext.ToLower())
            {
                case "access":
                    {
                        cnnInfo.DbContext = ConnInfo.DBType.accessFile;

                         // The main Access file name from the config is appended straight onto
                         // BaseDirectory, so the file is expected to sit beside the executable.
                         DbFile = AppDomain.CurrentDomain.BaseDirectory + GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "ACCESSDbname", "1111111111111111");

                        // When the file is missing, the warning is followed by the database
                        // settings dialog, and the method then goes on to build the connection
                        // string with the same path.
                        if (!File.Exists(DbFile))
                        {
                            MessageBox.Show("程序数据库不存在");
                            label3_Click(null, null);
                        }
                        string DbFileAdminPassword = GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "ACCESSDbPassword", "1111111111111111");
                         // The comparison ignores case. The default ".\Data" is resolved under the
                         // program folder, and any other DataPath is combined with the file name.
                         // For example, a DataPath of D:\Store with ACCESSDataDbname files.mdb
                         // gives D:\Store\files.mdb.
                         if (GlobalParams.DataPath.ToLower() == ".\\Data".ToLower())
                         {
                             DbFileData = AppDomain.CurrentDomain.BaseDirectory + "Data\\" + GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "ACCESSDataDbname", "1111111111111111");
                         }
                         else
                         {
                             DbFileData = Path.Combine(GlobalParams.DataPath, GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "ACCESSDataDbname", "1111111111111111"));
                         }

                         // The same rule applies to the file database: the warning is followed by
                         // the settings dialog, and the connection string is built anyway
                         // afterwards.
                         if (!File.Exists(DbFileData))
                        {
                            MessageBox.Show("文件数据库不存在");
                            label3_Click(null, null);
                        }
                      

                        DbFileDataPassword = GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "ACCESSDataDbPassword", "1111111111111111");
                        // The main database and the file database are separate Jet files, each
                        // with its own password key in SOLRIFEN_Info.XML.
                        dbCnnString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DbFile + ";Jet OLEDB:Database Password=" + DbFileAdminPassword;
                        // dbFileCnnString is used only when the database kind is accessFile.
                        // btnConfirm_Click copies it into cnnInfo.accessFileDbConnString.
                        dbFileCnnString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DbFileData + ";Jet OLEDB:Database Password=" + DbFileDataPassword;
                    }
                    break;
                case "mssql":
                    {
                        cnnInfo.DbContext = ConnInfo.DBType.SQLSERVER;

                        // For SQL Server the whole connection string comes ready-made from the
                        // config under SQLSERVERconnString, and no separate file database string
                        // is built.
                        dbCnnString = GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "SQLSERVERconnString", "1111111111111111");
                        
                        //数据库连接字符串
                        dbFileCnnString = "";
                    }
                    break;
                case "oracle":
                    {
                        cnnInfo.DbContext = ConnInfo.DBType.ORACLE;
                        dbCnnString = "";
                        dbFileCnnString = "";
                    }
                    break;
                case "mysql":
                    {
                        cnnInfo.DbContext = ConnInfo.DBType.MYSQL;
                        dbCnnString = "";
                        dbFileCnnString = "";
                    }
                    break;
                default:
                    {
                        cnnInfo.DbContext = ConnInfo.DBType.NOTDEFINED;
                        dbCnnString = "";
                        dbFileCnnString = "";
                    }
                    break;
            }

           
        }

        /// <summary>
        /// Loads the saved settings into the form and opens the initial connections.
        /// GlobalParams.DataPath and DbContext have to be set before SetCnnString runs, because the
        /// access branch reads the data path and the switch reads DbContext. A missing XML file or
        /// a missing configuration/username node throws, and the outer catch only shows the
        /// exception message.
        /// </summary>
        private void InitForm()
        {           
            // The icon and background are applied before the configuration is read, so they still
            // show if loading the XML fails.
            InitSkin();

            RefeshValidCode();

            string XMLFile = "";
            try
            {
                XMLFile = Path.Combine(Application.StartupPath, "SOLRIFEN_Info.XML");

                doc = new XmlDocument();
                doc.Load(XMLFile);
                // This overwrites the user name placed in the text box by the designer with the
                // last user name saved by btnConfirm_Click.
                string sUid = doc.SelectSingleNode("configuration/username").InnerText;
                txtUID.Text = sUid;

                //数据文件存放位置
                GlobalParams.DataPath = GeneralFunction.GetConfigXmlValue("SOLRIFEN_Info.XML", "appSettings", "DataPath");
                //皮肤
                string sSkinFile = Common.GetConfigXmlValue(XMLFile, "appSettings", "SkinFile");
                // setFormStyle also writes the same skin name back to the config when its skin
                // file exists.
                setFormStyle(sSkinFile);


                DbContext = GeneralFunction.GetConfigXmlValue("SOLRIFEN_Info.XML", "appSettings", "DbContext");

                SetCnnString();

                {
                    // Opens the main connection and, for Access only, the file database
                    // connection. Any exception here shows a generic message and opens the
                    // settings dialog instead of stopping the rest of InitForm.
                    try
                    {
                        cnnInfo.DbConnString = dbCnnString;
                        cnnInfo.GetDBCnn(cnnInfo.DbConnString);

                        if (cnnInfo.DbContext == ConnInfo.DBType.accessFile)
                        {
                            cnnInfo.GetDBCnnAcceFile(dbFileCnnString);
                        }
                    }
                    catch
                    {
                        MessageBox.Show("数据库连接有问题");
                        label3_Click(null, null);
                    }

                }

                // The cursor goes to the user name box when no name was saved, and otherwise to
                // the password box.
                if (txtUID.Text.Trim() == "")
                {
                    txtUID.Focus();
                }
                else
                {
                    txtPWD.Focus();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
           
        }

        /// <summary>
        /// Applies the icon and login background from the Picture folder, and only when those files
        /// exist. With no files present, the designer's icon and no background remain.
        /// </summary>
        private void InitSkin()
        {
            #region frmLogin Icon
            string filename = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Picture\\SOLRIFEN.ico");
            if (File.Exists(filename)) this.Icon = Icon.ExtractAssociatedIcon(filename);
            #endregion

            #region frmLogin BackgroundImage
            filename = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Picture\\LoginBackground.jpg");
            if (File.Exists(filename))
            {
                // The file bitmap is drawn onto a new bitmap of the same size, and only the copy
                // is kept as the background. This lets the bitmap loaded from the file be disposed
                // below, because GDI+ keeps a file open while a Bitmap built from it is alive.
                Bitmap bmp = new Bitmap(filename);
                Bitmap newBmp = new Bitmap(bmp.Width, bmp.Height);
                Graphics pic = Graphics.FromImage(newBmp);
               
                pic.DrawImage(bmp, 0, 0, bmp.Width, bmp.Height);
                this.AutoScaleMode = AutoScaleMode.None;
                this.BackgroundImage = newBmp;
                //资源回收
                pic.Dispose();
                bmp.Dispose();


            }
            #endregion
        }

        /// <summary>
        /// Maps a skin menu name to a .ssk file under Skins in the program folder. Only the names
        /// listed have a path. When the file exists, it is given to the IrisSkin engine and the
        /// name is saved as appSettings/SkinFile, so the next start reloads the same skin. Any
        /// exception is shown in a message box and not thrown on.
        /// </summary>
        public void setFormStyle(string skinFile)
        {
            try
            {
                string filename = "";
                switch (skinFile)
                {
                    case "mnuFacexpblue":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/WinXP/XPBlue.ssk";
                        break;
                    case "mnuFacexpgreen":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/WinXP/XPGreen.ssk";
                        break;
                    case "mnuFacexporange":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/WinXP/XPOrange.ssk";
                        break;
                    case "mnuFacexpsilver":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/WinXP/XPSilver.ssk";
                        break;
                    case "mnuFaceWave1":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Wave/Wave.ssk";
                        break;
                    case "mnuFaceWave2":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Wave/WaveColor1.ssk";
                        break;
                    case "mnuFaceWave3":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Wave/WaveColor2.ssk";
                        break;
                    case "mnuFaceWarm1":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Warm/Warm.ssk";
                        break;
                    case "mnuFaceWarm2":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Warm/WarmColor1.ssk";
                        break;
                    case "mnuFaceWarm3":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Warm/WarmColor2.ssk";
                        break;
                    case "mnuFaceWarm4":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Warm/WarmColor3.ssk";
                        break;
                    case "mnuFaceVista2_1":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista2/Vista2_color1.ssk";
                        break;
                    case "mnuFaceVista2_2":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista2/Vista2_color2.ssk";
                        break;
                    case "mnuFaceVista2_3":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista2/Vista2_color3.ssk";
                        break;
                    case "mnuFaceVista2_4":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista2/Vista2_color4.ssk";
                        break;
                    case "mnuFaceVista2_5":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista2/Vista2_color5.ssk";
                        break;
                    case "mnuFaceVista2_6":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista2/Vista2_color6.ssk";
                        break;
                    case "mnuFaceVista2_7":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista2/Vista2_color7.ssk";
                        break;
                    case "mnuFacevista1":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista1/vista1.ssk";
                        break;
                    case "mnuFacevista1_green":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista1/vista1_green.ssk";
                        break;
                    case "mnuFacesteelblack":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Steel/steelblack.ssk";
                        break;
                    case "mnuFacesteelblue":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Steel/steelblue.ssk";
                        break;
                    case "mnuFacesportsblack":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Sports/sportsblack.ssk";
                        break;
                    case "mnuFacesportsblue":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Sports/sportsblue.ssk";
                        break;
                    case "mnuFacesportscyan":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Sports/sportscyan.ssk";
                        break;
                    case "mnuFacesportsgreen":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Sports/sportsgreen.ssk";
                        break;
                    case "mnuFacesportsorange":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Sports/sportsorange.ssk";
                        break;
                    case "mnuFacesilver":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Silver/silver.ssk";
                        break;
                    case "mnuFacesilver_color1":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Silver/SilverColor1.ssk";
                        break;
                    case "mnuFacesilver_color2":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Silver/SilverColor2.ssk";
                        break;
                    case "mnuFaceRealOne":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/RealOne/RealOne.ssk";
                        break;
                    case "mnuFacePage":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Page/Page.ssk";
                        break;
                    case "mnuFacePage_color1":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Page/PageColor1.ssk";
                        break;
                    case "mnuFacePage_color2":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Page/PageColor2.ssk";
                        break;
                    case "mnuFaceoneblue":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/One/oneblue.ssk";
                        break;
                    case "mnuFaceonecyan":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/One/onecyan.ssk";
                        break;
                    case "mnuFaceonegreen":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/One/onegreen.ssk";
                        break;
                    case "mnuFaceoneorange":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/One/oneorange.ssk";
                        break;
                    case "mnuFaceMSN":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/MSN/MSN.ssk";
                        break;
                    case "mnuFaceMP10":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/MP10/MP10.ssk";
                        break;
                    case "mnuFacemidsummer":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Midsummer/silver.ssk";
                        break;
                    case "mnuFacemidsummer_color1":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Midsummer/MidsummerColor1.ssk";
                        break;
                    case "mnuFacemidsummer_color2":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Midsummer/MidsummerColor2.ssk";
                        break;
                    case "mnuFacemidsummer_color3":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Midsummer/MidsummerColor3.ssk";
                        break;
                    case "mnuFaceMacOS":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/MacOS/MacOS.ssk";
                        break;
                    case "mnuFaceLonghorn":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Longhorn/Longhorn.ssk";
                        break;
                    case "mnuFaceglassbrown":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Glass/glassbrown.ssk";
                        break;
                    case "mnuFaceglassgreen":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Glass/glassgreen.ssk";
                        break;
                    case "mnuFaceglassorange":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Glass/glassorange.ssk";
                        break;
                    case "mnuFaceemerald":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Emerald/emerald.ssk";
                        break;
                    case "mnuFaceemerald_color1":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Emerald/EmeraldColor1.ssk";
                        break;
                    case "mnuFaceemerald_color2":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Emerald/EmeraldColor2.ssk";
                        break;
                    case "mnuFaceemerald_color3":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Emerald/EmeraldColor3.ssk";
                        break;
                    case "mnuFaceeighteen":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Eighteen/emerald.ssk";
                        break;
                    case "mnuFaceeighteen_color1":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Eighteen/EighteenColor1.ssk";
                        break;
                    case "mnuFaceeighteen_color2":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Eighteen/EighteenColor2.ssk";
                        break;
                    case "mnuFacediamondblue":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Diamond/diamondblue.ssk";
                        break;
                    case "mnuFacediamondgreen":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Diamond/diamondgreen.ssk";
                        break;
                    case "mnuFacedeepcyan":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Deep/deepcyan.ssk";
                        break;
                    case "mnuFacedeepgreen":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Deep/deepgreen.ssk";
                        break;
                    case "mnuFacedeeporange":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Deep/deeporange.ssk";
                        break;
                    case "mnuFacecalmness":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Carlmness/calmness.ssk";
                        break;
                    case "mnuFacecalmness_color1":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Carlmness/CalmnessColor1.ssk";
                        break;
                    case "mnuFacecalmness_color2":
                        filename = AppDomain.CurrentDomain.BaseDirectory + "Skins/Carlmness/CalmnessColor2.ssk";
                        break;

                }
                // Both the skin change and the config write happen only when the mapped file is
                // actually present.
                if (File.Exists(filename))
                {
                    skinEngine1.SkinFile = filename;
                    //更改配置文件
                    string configfile = Path.Combine(Application.StartupPath, "SOLRIFEN_Info.XML");
                    if (File.Exists(configfile))
                    {
                        // The name is trimmed before saving, so a padded name read from the config
                        // is stored without its spaces.
                        GeneralFunction.SetConfigXmlValue(configfile, "appSettings", "SkinFile", skinFile.Trim());
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        // 刷新验证码
        private void RefeshValidCode()
        {
            // Replaces the picture box image with a new code image, built from the stream that
            // ValidCode returns. Nothing in this class compares txtVC against the code.
            pboxValidCode.Image = Image.FromStream(validCode.CreateCheckCodeImage());
        }

        private void pboxValidCode_Click(object sender, EventArgs e)
        {
            RefeshValidCode();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Keeps the main window from the last successful login, so that a later successful login
        /// disposes it before creating another.
        /// </summary>
        FrmMainNew MainForm;
        /// <summary>
        /// Needs a non-blank user name and password, both trimmed. On success it rebuilds the
        /// connection strings, opens both connections, and calls SolrifenOpts.login with the
        /// trimmed values. A null result means a failed login: the user name is selected again and
        /// the form stays. Otherwise the user name is saved, the main window is built, and this
        /// form is hidden.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            //check input validation of username and password
            if (txtUID.Text.Trim() == "")
            {
                MessageBox.Show("请输入用户名", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtUID.Focus();
            }
            else if (txtPWD.Text.Trim() == "")
            {
                MessageBox.Show("请输入密码", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtPWD.Focus();
            }
            else
            {
                // This assigns the user entity from before the login call, and the line after a
                // successful login replaces it with the returned user.
                objUserInfo.CurrentUser = UserEntity;

                // The strings are rebuilt from the current DbContext, so changes made through the
                // settings dialog since InitForm are taken up here.
                SetCnnString();
                cnnInfo.DbConnString = dbCnnString;
                cnnInfo.accessFileDbConnString = dbFileCnnString;
                cnnInfo.GetDBCnn(dbCnnString);
                // This is called for every database kind, so for non-Access kinds it receives the
                // empty file string left by SetCnnString.
                cnnInfo.GetDBCnnAcceFile(dbFileCnnString);

                UserEntity = SolrifenOpts.login(cnnInfo, txtUID.Text.Trim(), txtPWD.Text.Trim());

                if (UserEntity == null)
                {
                    MessageBox.Show("用户不存在或密码不正确", "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtUID.SelectAll();
                    txtUID.Focus();
                }
                else
                {
                    // A main window left from an earlier login is disposed before the new one
                    // replaces the field.
                    if (MainForm != null)
                    { MainForm.Dispose(); }
                    doc = new XmlDocument();
                    string xmlfilename = Path.Combine(Application.StartupPath, "SOLRIFEN_Info.XML");
                    doc.Load(xmlfilename);
                    // configuration/username must exist in SOLRIFEN_Info.XML; otherwise the cast gives
                    // null and the assignment below throws.
                    XmlElement node = (XmlElement)doc.SelectSingleNode("configuration/username");
                    node.InnerText = txtUID.Text.Trim();

                    // Saving the trimmed user name here is what lets InitForm fill in the user
                    // name box on the next start.
                    doc.Save(xmlfilename);

                    objUserInfo.CurrentUser = UserEntity;
                    //主界面

                    MainForm = new FrmMainNew();
                    // The main window receives the same static user info and the same ConnInfo
                    // whose connections were opened above.
                    MainForm.CurrentUserInfo = objUserInfo;
                    MainForm.cnnInfo = cnnInfo;
                    MainForm.Show();
                    this.Hide();

                }
            }
        }

        /// <summary>
        /// Opens the database settings dialog and waits for it to close. SetCnnString and InitForm
        /// also call it with null arguments when a database file is missing or a connection fails.
        /// </summary>
        private void label3_Click(object sender, EventArgs e)
        {
            Frm_LoginSet fs = new Frm_LoginSet();
            fs.ShowDialog();
        }

        /// <summary>
        /// This handler is connected to the hidden verification code box in the designer, and its
        /// body is empty.
        /// </summary>
        private void txtVC_TextChanged(object sender, EventArgs e)
        {

        }

        private void 验证码_Click(object sender, EventArgs e)
        {

        }

        private void txtPWD_TextChanged(object sender, EventArgs e)
        {

        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void txtUID_TextChanged(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This handler is connected to Activated, but it does nothing, so activating the form
        /// again after a login reruns none of the setup.
        /// </summary>
        private void frm_Login_Activated(object sender, EventArgs e)
        {
           

        }

       
    }
}
