/*
 * Dialog that edits the database connection settings kept in SOLRIFEN_Info.XML, for either Access
 * or SQL Server as chosen by the appSettings value DbContext. On load it reads DbContext and
 * DataPath, shows the matching panel, fills the fields from the stored connection strings and then
 * reads DefaultDBIP. Test and OK both validate the fields and then open real connections. OK also
 * writes the values back and sets DialogResult.OK. DbContext and DataPath are static, so every
 * instance shares the values read by the most recent load.
 */
using System.Windows.Forms;

using SOLRIFEN.GeneralUtility;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Xml;
using System.Collections;
using System.IO;


namespace SOLRIFEN.MainLogin
{
    /// <summary>
    /// 更改登陆时数据
    /// </summary>
    public class Frm_LoginSet : System.Windows.Forms.Form
    {
        private Panel paMSSQL;
        private TextBox txtPWD;
        private TextBox txtDatabaseName;
        private Label label2;
        private Label label1;
        private Button btnTest;
        private Button btnOK;
        private Button btnClose;
        private Label label3;
        /// <summary>
        /// Filled from the "DefaultDBIP" section at the end of loading. When the typed IP equals
        /// it, saving also overwrites the default SQL Server connection string.
        /// </summary>
        public string DefaultDBIP = "";
        private TextBox txtIP;
        private Label label4;
        private TextBox txtUserName;
        private Panel paACCESS;
        private TextBox txtADataDatabasePWD;
        private TextBox txtADataDatabase;
        private TextBox txtAMDatabasePWD;
        private TextBox txtAMDatabase;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label5;
        /// <summary>
        /// Compared in lower case everywhere. Any value other than "Access" takes the SQL Server
        /// path in validation, testing and saving, but only "MSSQL" switches the visible panel.
        /// </summary>
        private static string DbContext = "";
        private static string DataPath = "";
        private static string ACCESSDbname = "";
        private static string ACCESSDbPassword = "";
        private static string ACCESSDataDbname = "";
        private static string ACCESSDbDataPassword = "";

        private string SQLSERVERCnnString = "";
        /// <summary>
        /// Set from txtIP on every save, including in Access mode where that field is not shown.
        /// </summary>
        public string strIpAddr = "";
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 初始化一个对象
        /// </summary>
        public Frm_LoginSet()
        {
            InitializeComponent();


        }
        /// <summary>
        /// 验证数据是否合法，如果某项无效则提示错误
        /// </summary>
        /// <returns></returns>
        private bool IsDataValidate()
        {
            if (DbContext.ToLower() == "Access".ToLower())
            {
                // Fields are trimmed, so a value of only spaces counts as empty.
                if (txtAMDatabase.Text.Trim() == "")
                {

                    MessageBox.Show("请输入程序数据库名称", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    txtAMDatabase.Focus();
                    return false;
                }
                else if (txtADataDatabase.Text.Trim() == "")
                {
                    MessageBox.Show("请文件数据库名称", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtADataDatabase.Focus();
                    return false;
                }
                else if (txtAMDatabasePWD.Text.Trim() == "" || txtADataDatabasePWD.Text.Trim() == "")
                {

                    if (MessageBox.Show("密码为空，是否以空密码继续", "错误", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                    {
                        return false;
                    }
                }
            }
            else
            {
                // In SQL Server mode all four fields are required, including the password. Unlike
                // the Access branch, no field gets focus after an error.
                if (txtIP.Text.Trim() == "")
                {
                    MessageBox.Show("请输入IP地址", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (txtDatabaseName.Text.Trim() == "")
                {
                    MessageBox.Show("请输入数据库名称", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (txtUserName.Text.Trim() == "")
                {
                    MessageBox.Show("请输入用户名", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (txtPWD.Text.Trim() == "")
                {
                    MessageBox.Show("请输入用户密码", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;

        }
        /// <summary>
        /// 测试数据库连接是否正确
        /// </summary>
        /// <returns></returns>
        private bool TestConn()
        {
            // The program database is opened before the file database, so a failure in the first
            // stops the test before the second is tried. Only the Access provider's DbException and
            // SqlException are caught here; other errors reach the click handler.
            if (DbContext.ToLower() == "Access".ToLower())
            {
                // One connection object is reused for both databases; only its connection string
                // changes between the two opens.
                System.Data.Common.DbConnection olecnn = SOLRIFEN.DBCommon.ConnInfo.AccessFactory().CreateConnection();
                try
                {
                    olecnn.ConnectionString = GetAccessConnString("Master");
                    olecnn.Open();
                    olecnn.Close();
                }
                catch (System.Data.Common.DbException e)
                {
                    MessageBox.Show("程序数据库连接失败：" + e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Only the program-database failure moves focus to a field.
                    txtAMDatabase.SelectAll();
                    txtAMDatabase.Focus();
                    olecnn = null;
                    return false;
                }
                try
                {
                    olecnn.ConnectionString = GetAccessConnString("Data");
                    olecnn.Open();
                    olecnn.Close();
                }
                catch (System.Data.Common.DbException e)
                {
                    MessageBox.Show("文件数据库连接失败：" + e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    olecnn = null;
                    return false;
                }
                olecnn = null;
            }
            else
            {
                SqlConnection conn = new SqlConnection();
                try
                {
                    conn.ConnectionString = GetSQLDbConnString();
                    conn.Open();
                    conn.Close();
                }
                catch (SqlException e)
                {
                    MessageBox.Show("数据库连接失败：" + e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    conn = null;
                    return false;
                }
                conn = null;
            }
            return true;
        }
        /// <summary>
        /// "Master" (in any case) builds the program-database string; any other value builds the
        /// file-database string. The program database is always under the application base
        /// directory. For example, base directory D:\App\ and name a.mdb give "Data
        /// Source=D:\App\a.mdb".
        /// </summary>
        public string GetAccessConnString(string Datatype)
        {

            string strAccessConn;
            if (Datatype.ToLower() == "Master".ToLower())
            {
                strAccessConn = "Provider=Microsoft.Jet.OLEDB.4.0;" +
                    "Data Source=" + System.AppDomain.CurrentDomain.BaseDirectory + txtAMDatabase.Text.Trim();
                if (txtAMDatabasePWD.Text.Trim() != "")
                {
                    strAccessConn = strAccessConn + ";Jet OLEDB:Database Password=" + txtAMDatabasePWD.Text.Trim();
                }

            }
            else
            {
                // A DataPath of ".\Data" is turned into BaseDirectory plus "Data\", so it does not
                // depend on the current directory. Any other DataPath goes through Path.Combine,
                // which returns the file name alone if that name is rooted.
                if (DataPath.ToLower() == ".\\Data".ToLower())
                {
                    strAccessConn = "Provider=Microsoft.Jet.OLEDB.4.0;" +
                        "Data Source=" + System.AppDomain.CurrentDomain.BaseDirectory + "Data\\" + txtADataDatabase.Text.Trim();
                }
                else
                {
                    strAccessConn = "Provider=Microsoft.Jet.OLEDB.4.0;" +
                        "Data Source=" + Path.Combine(DataPath, txtADataDatabase.Text.Trim());
                }
                // The password part is added only when the trimmed password is not empty.
                if (txtADataDatabasePWD.Text.Trim() != "")
                {
                    strAccessConn = strAccessConn + ";Jet OLEDB:Database Password=" + txtADataDatabasePWD.Text.Trim();
                }

            }
            return strAccessConn;
        }
        public string GetSQLDbConnString()
        {
            // Unlike the validation, these fields are used untrimmed. For example, IP "srv1",
            // database "X", user "u" and password "p" give "Persist Security Info=False;User
            // ID=u;Password=p;Initial Catalog=X;data source=srv1;Connection Timeout=30".
            string rtnStr = "Persist Security Info=False;" +
                   "User ID=" + txtUserName.Text + ";Password="
                   + txtPWD.Text + ";Initial Catalog=" + txtDatabaseName.Text + ";data source="
                   + txtIP.Text + ";Connection Timeout=30";
            return rtnStr;
        }
        /// <summary>
        /// 初始化控件显示文本,当应用不同语言时需要调用
        /// </summary>
        private void IniControlLangulage()
        {

            // Panels switch only for "Access" or "MSSQL"; for any other value the designer state
            // stays, with paACCESS visible and paMSSQL hidden.
            DbContext = GeneralFunction.GetConfigXmlValue("SOLRIFEN_Info.XML", "appSettings", "DbContext");
            DataPath = GeneralFunction.GetConfigXmlValue("SOLRIFEN_Info.XML", "appSettings", "DataPath");
            if (DbContext.ToLower() == "Access".ToLower())
            {
                paACCESS.Visible = true;
                paMSSQL.Visible = false;
            }
            else if (DbContext.ToLower() == "MSSQL".ToLower())
            {
                paACCESS.Visible = false;
                paMSSQL.Visible = true;
            }

        }
        /// <summary>
        /// 加载数据库配置信息
        /// </summary>
        private void LoadData()
        {
            // Calling this first makes sure DbContext is current before the branch below.
            IniControlLangulage();
            if (DbContext.ToLower() == "Access".ToLower())
            {
                // The four Access values are read by name from connectionStrings. Each read and
                // the save in SetValue pass the same last argument. The stored name
                // ACCESSDataDbPassword is read into ACCESSDbDataPassword.
                ACCESSDbname = GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "ACCESSDbname", "1111111111111111");
                ACCESSDbPassword = GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "ACCESSDbPassword", "1111111111111111");
                ACCESSDataDbname = GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "ACCESSDataDbname", "1111111111111111");
                ACCESSDbDataPassword = GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "ACCESSDataDbPassword", "1111111111111111");

                txtADataDatabase.Text = ACCESSDataDbname;
                txtADataDatabasePWD.Text = ACCESSDbDataPassword;
                txtAMDatabase.Text = ACCESSDbname;
                txtAMDatabasePWD.Text = ACCESSDbPassword;
            }
            else if (DbContext.ToLower() == "MSSQL".ToLower())
            {
                SQLSERVERCnnString = GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "SQLSERVERconnString", "1111111111111111");
                // The string is split on ';' and each part on '='. Keys are lowered but not
                // trimmed, so a space beside ';' or '=' stops a match. For example, "Data
                // Source=srv1;Initial Catalog=X;User ID=u" fills IP srv1, database X and user u.
                string[] ArrTmp = SQLSERVERCnnString.Split(new char[] { ';' });
                int i = 0;
                int j = ArrTmp.Length;
                string[] tmpArr;
                for (; i < j; i++)
                {
                    tmpArr = ArrTmp[i].Split(new char[] { '=' });
                    //IP
                    if ((tmpArr[0].ToLower() == "server")
                        || (tmpArr[0].ToLower() == "data source"))
                    {
                        this.txtIP.Text = tmpArr[1].ToString();
                    }
                    //DatabaseName
                    if ((tmpArr[0].ToLower() == "initial catalog"))
                    {
                        this.txtDatabaseName.Text = tmpArr[1];
                    }
                    //UserName
                    if ((tmpArr[0].ToLower() == "user id") || (tmpArr[0].ToLower() == "uid"))
                    {
                        this.txtUserName.Text = tmpArr[1];
                    }
                    //Password
                    txtPWD.Text = "";
                }
            }


        }

        /// <summary>
        /// Reads DefaultSQLSERVERconnString and, unlike LoadData, also fills the password. The IP
        /// field is left as typed.
        /// </summary>
        private void LoadDefaultDBData()
        {
            SQLSERVERCnnString = GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "DefaultSQLSERVERconnString", "1111111111111111");
            string[] ArrTmp = SQLSERVERCnnString.Split(new char[] { ';' });
            int i = 0;
            int j = ArrTmp.Length;
            string[] tmpArr;
            for (; i < j; i++)
            {
                tmpArr = ArrTmp[i].Split(new char[] { '=' });
                //IP
                if ((tmpArr[0].ToLower() == "server")
                    || (tmpArr[0].ToLower() == "data source"))
                {
                }
                //DatabaseName
                if ((tmpArr[0].ToLower() == "initial catalog"))
                {
                    this.txtDatabaseName.Text = tmpArr[1];
                }
                //UserName
                if ((tmpArr[0].ToLower() == "user id") || (tmpArr[0].ToLower() == "uid"))
                {
                    this.txtUserName.Text = tmpArr[1];
                }
                //Password
                if ((tmpArr[0].ToLower() == "password") || (tmpArr[0].ToLower() == "pwd"))
                {
                    this.txtPWD.Text = tmpArr[1];
                }
            }
        }

        /// <summary>
        /// 保存数据到配置文件
        /// </summary>
        private void SetValue()
        {
            string Connectionstr = "";
            // IList keeps order, so keyList and valueList must be added to in matching order; the
            // nth key is saved with the nth value.
            strIpAddr = txtIP.Text;
            IList keyList = new ArrayList();
            IList valueList = new ArrayList();
            if (DbContext.ToLower() == "Access".ToLower())
            {
                keyList.Add("ACCESSDbname");
                keyList.Add("ACCESSDbPassword");
                keyList.Add("ACCESSDataDbname");
                keyList.Add("ACCESSDataDbPassword");

                valueList.Add(txtAMDatabase.Text.Trim());
                valueList.Add(txtAMDatabasePWD.Text.Trim());
                valueList.Add(txtADataDatabase.Text.Trim());
                valueList.Add(txtADataDatabasePWD.Text.Trim());
                GeneralFunction.SaveConnectionString("SOLRIFEN_Info.XML", "connectionStrings", keyList, valueList, "1111111111111111");
            }
            else
            {
                Connectionstr = GetSQLDbConnString();
                // When the IP equals DefaultDBIP, the same string is stored under both names, so
                // the default follows the latest save. Otherwise only SQLSERVERconnString changes.
                if (txtIP.Text.Trim() == DefaultDBIP.Trim())
                {
                    keyList.Add("SQLSERVERconnString");
                    keyList.Add("DefaultSQLSERVERconnString");
                    valueList.Add(Connectionstr);
                    valueList.Add(Connectionstr);
                }
                else
                {
                    keyList.Add("SQLSERVERconnString");
                    valueList.Add(Connectionstr);
                }
                // MasterDB and MasterDBPrefix are saved to appSettings before the connection
                // strings. For example, database "SOLRIFEN" gives the prefix "SOLRIFEN.DBO.". The file is
                // located under Application.StartupPath here, while the other calls pass only the
                // file name.
                XmlDocument xdoc = new XmlDocument();
                xdoc.XmlResolver = null;
                string cfgPath = Path.Combine(Application.StartupPath,"SOLRIFEN_Info.XML");
                xdoc.Load(cfgPath);
                GeneralFunction.SetConfigXmlValue(xdoc, "appSettings", "MasterDB", this.txtDatabaseName.Text.Trim());
                GeneralFunction.SetConfigXmlValue(xdoc, "appSettings", "MasterDBPrefix", this.txtDatabaseName.Text.Trim() + ".DBO.");
                xdoc.Save(cfgPath);
                // The connection strings go through the relative file name after the appSettings
                // changes have already been saved.
                GeneralFunction.SaveConnectionString("SOLRIFEN_Info.XML", "connectionStrings", keyList, valueList, "1111111111111111");
            }
        }
        /// <summary>
        /// 数据库IP输出变化后加载对应数据
        /// </summary>
        /// <param name="sender">当前对象</param>
        /// <param name="e">当前事件</param>
        private void txtServer_TextChanged(object sender, System.EventArgs e)
        {
            if (txtIP.Text.Trim() == DefaultDBIP.Trim())
            {
                LoadDefaultDBData();
            }
        }
        /// <summary>
        /// SQLSERVER 验证模式发生变化
        /// </summary>
        private void cboSystemOptions_SelectedValueChanged(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender">当前对象</param>
        /// <param name="e">当前事件</param>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.None;
            this.Close();
        }
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender">当前对象</param>
        /// <param name="e">当前事件</param>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Validation runs before any connection attempt, and nothing is written unless both
            // checks pass. On failure the dialog stays open.
            if (IsDataValidate() == false)
            {
                return;
            }
            if (TestConn() == false)
            {
                return;
            }
            SetValue();
            // Setting DialogResult on a modal form closes it and returns OK to the caller.
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 测试
        /// </summary>
        /// <param name="sender">当前对象</param>
        /// <param name="e">当前事件</param>
        private void btnTest_Click(object sender, System.EventArgs e)
        {
            // Runs the same checks as OK but saves nothing.
            if (IsDataValidate() == false)
            {
                return;
            }
            if (TestConn() == false)
            {
                return;
            }
            MessageBox.Show("数据库连接成功!");

        }
        /// <summary>
        /// 载入界面加载配置文件
        /// </summary>
        /// <param name="sender">当前对象</param>
        /// <param name="e">当前事件</param>
        private void FrmLoginSet_Load(object sender, System.EventArgs e)
        {
            // DefaultDBIP is read last, from the "DefaultDBIP" section with an empty key, after
            // the fields are filled.
            IniControlLangulage();
            LoadData();
            //取缺省IP数据
            DefaultDBIP = GeneralFunction.GetConfigXmlValue("SOLRIFEN_Info.XML", "DefaultDBIP", "");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both panels share the same location and size, so only their Visible flags decide which
        /// one shows. AcceptButton makes Enter run the OK handler, and CancelButton maps Esc to
        /// btnClose.
        /// </summary>
        private void InitializeComponent()
        {
            this.paMSSQL = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtIP = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPWD = new System.Windows.Forms.TextBox();
            this.txtDatabaseName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.paACCESS = new System.Windows.Forms.Panel();
            this.txtADataDatabasePWD = new System.Windows.Forms.TextBox();
            this.txtADataDatabase = new System.Windows.Forms.TextBox();
            this.txtAMDatabasePWD = new System.Windows.Forms.TextBox();
            this.txtAMDatabase = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.paMSSQL.SuspendLayout();
            this.paACCESS.SuspendLayout();
            this.SuspendLayout();
            // 
            // paMSSQL
            // 
            this.paMSSQL.Controls.Add(this.label4);
            this.paMSSQL.Controls.Add(this.txtUserName);
            this.paMSSQL.Controls.Add(this.txtIP);
            this.paMSSQL.Controls.Add(this.label3);
            this.paMSSQL.Controls.Add(this.txtPWD);
            this.paMSSQL.Controls.Add(this.txtDatabaseName);
            this.paMSSQL.Controls.Add(this.label2);
            this.paMSSQL.Controls.Add(this.label1);
            this.paMSSQL.Location = new System.Drawing.Point(30, 24);
            this.paMSSQL.Name = "paMSSQL";
            this.paMSSQL.Size = new System.Drawing.Size(338, 183);
            this.paMSSQL.TabIndex = 0;
            this.paMSSQL.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(35, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "用户名:";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(122, 100);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(170, 21);
            this.txtUserName.TabIndex = 6;
            // 
            // txtIP
            // 
            this.txtIP.Location = new System.Drawing.Point(122, 34);
            this.txtIP.Name = "txtIP";
            this.txtIP.Size = new System.Drawing.Size(170, 21);
            this.txtIP.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(35, 38);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "IP地址:";
            // 
            // txtPWD
            // 
            this.txtPWD.Location = new System.Drawing.Point(122, 133);
            this.txtPWD.Name = "txtPWD";
            this.txtPWD.PasswordChar = '*';
            this.txtPWD.Size = new System.Drawing.Size(170, 21);
            this.txtPWD.TabIndex = 3;
            // 
            // txtDatabaseName
            // 
            this.txtDatabaseName.Location = new System.Drawing.Point(122, 67);
            this.txtDatabaseName.Name = "txtDatabaseName";
            this.txtDatabaseName.Size = new System.Drawing.Size(170, 21);
            this.txtDatabaseName.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(35, 137);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "密码:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(35, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "数据库名称:";
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(24, 228);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(82, 25);
            this.btnTest.TabIndex = 1;
            this.btnTest.Text = "测试连接(&T)";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(191, 228);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(70, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(278, 228);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(70, 25);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "关闭(&C)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // paACCESS
            // 
            this.paACCESS.Controls.Add(this.txtADataDatabasePWD);
            this.paACCESS.Controls.Add(this.txtADataDatabase);
            this.paACCESS.Controls.Add(this.txtAMDatabasePWD);
            this.paACCESS.Controls.Add(this.txtAMDatabase);
            this.paACCESS.Controls.Add(this.label8);
            this.paACCESS.Controls.Add(this.label7);
            this.paACCESS.Controls.Add(this.label6);
            this.paACCESS.Controls.Add(this.label5);
            this.paACCESS.Location = new System.Drawing.Point(30, 24);
            this.paACCESS.Name = "paACCESS";
            this.paACCESS.Size = new System.Drawing.Size(338, 183);
            this.paACCESS.TabIndex = 4;
            // 
            // txtADataDatabasePWD
            // 
            this.txtADataDatabasePWD.Location = new System.Drawing.Point(122, 131);
            this.txtADataDatabasePWD.Name = "txtADataDatabasePWD";
            this.txtADataDatabasePWD.PasswordChar = '*';
            this.txtADataDatabasePWD.Size = new System.Drawing.Size(187, 21);
            this.txtADataDatabasePWD.TabIndex = 7;
            // 
            // txtADataDatabase
            // 
            this.txtADataDatabase.Location = new System.Drawing.Point(122, 93);
            this.txtADataDatabase.Name = "txtADataDatabase";
            this.txtADataDatabase.Size = new System.Drawing.Size(187, 21);
            this.txtADataDatabase.TabIndex = 6;
            // 
            // txtAMDatabasePWD
            // 
            this.txtAMDatabasePWD.Location = new System.Drawing.Point(122, 55);
            this.txtAMDatabasePWD.Name = "txtAMDatabasePWD";
            this.txtAMDatabasePWD.PasswordChar = '*';
            this.txtAMDatabasePWD.Size = new System.Drawing.Size(187, 21);
            this.txtAMDatabasePWD.TabIndex = 5;
            // 
            // txtAMDatabase
            // 
            this.txtAMDatabase.Location = new System.Drawing.Point(122, 17);
            this.txtAMDatabase.Name = "txtAMDatabase";
            this.txtAMDatabase.Size = new System.Drawing.Size(187, 21);
            this.txtAMDatabase.TabIndex = 4;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(17, 135);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 12);
            this.label8.TabIndex = 3;
            this.label8.Text = "文件数据库密码";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 97);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 12);
            this.label7.TabIndex = 2;
            this.label7.Text = "文件数据库名称";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 59);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 12);
            this.label6.TabIndex = 1;
            this.label6.Text = "程序数据库密码";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "程序数据库名称";
            // 
            // Frm_LoginSet
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(391, 265);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.paACCESS);
            this.Controls.Add(this.paMSSQL);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_LoginSet";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "数据库配置";
            this.Load += new System.EventHandler(this.FrmLoginSet_Load);
            this.paMSSQL.ResumeLayout(false);
            this.paMSSQL.PerformLayout();
            this.paACCESS.ResumeLayout(false);
            this.paACCESS.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
