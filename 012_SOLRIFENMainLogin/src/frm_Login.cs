/*
 * Runs the login window of a WinForms client: on load it applies a background and skin, reads
 * SOLRIFEN_Info.XML from the startup folder for the last user name, data path, skin key and
 * database type, and builds connection strings from that type. The load step then submits the
 * credentials at once through btnConfirm_Click. That handler rebuilds the connection and asks
 * SolrifenOpts.login for a user; on success it writes the name back to the XML file and opens
 * frm_Main. The shared ConnInfo object, the static CurrentInfo and this form itself are handed to
 * frm_Main, and the login form is hidden rather than closed. GlobalParams.DataPath must be set
 * before SetCnnString runs, since the Access branch builds the data file path from it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using SOLRIFEN.GeneralUtility;
using System.IO;
using SOLRIFEN.Utility;
using SOLRIFEN.Entity;
using System.Xml;
using SOLRIFEN.Common;


namespace SOLRIFEN.MainLogin
{
    /// <summary>
    /// Login window. It reads SOLRIFEN_Info.XML in the startup folder for the remembered user name, skin
    /// and database type, connects, checks the user and opens frm_Main.
    /// </summary>
    public class frm_Login : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnConfirm;
        public System.Windows.Forms.TextBox txtPWD;
        private System.Windows.Forms.TextBox txtUID;
        public System.Windows.Forms.TextBox txtVC;
        private System.Windows.Forms.PictureBox pboxValidCode;
        private Sunisoft.IrisSkin.SkinEngine skinEngine1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label 验证码;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// One connection holder for the whole session. SetCnnString sets its DbContext, the
        /// connect steps fill it, and btnConfirm_Click passes this same instance to frm_Main.
        /// </summary>
        private SOLRIFEN.DBCommon.ConnInfo cnnInfo = new SOLRIFEN.DBCommon.ConnInfo();
        /// <summary>
        /// Database type text read from appSettings/DbContext. SetCnnString lowercases it before
        /// matching, so MSSQL and mssql select the same branch.
        /// </summary>
        private string DbContext = "";
        /// <summary>
        /// Main connection string built by SetCnnString; only the mssql and access branches put a
        /// value in it.
        /// </summary>
        private string dbCnnString = "";
        /// <summary>
        /// 文件数据库
        /// </summary>
        private string dbFileCnnString = "";
        private ValidCode validCode = new ValidCode(5, ValidCode.CodeType.Numbers);

        /// <summary>
        /// Static, so it is reachable without a form reference. Each constructor call replaces it
        /// with a new CurrentInfo, and btnConfirm_Click assigns CurrentUser before passing it to
        /// frm_Main.
        /// </summary>
        public static CurrentInfo objUserInfo;//当前用户信息

        /// <summary>
        /// Starts as an empty SOLRIFEN_User from the constructor and is replaced by the result of
        /// SolrifenOpts.login, which is null after a failed attempt.
        /// </summary>
        private SOLRIFEN.Entity.SOLRIFEN_User UserEntity;

        public frm_Login()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            objUserInfo = new CurrentInfo();
            UserEntity = new SOLRIFEN_User();
        }

        //设置样式       
        XmlDocument doc;//声明一个Document对象。


        bool IsAutoSkin = false;
        ///<summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Login));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.txtPWD = new System.Windows.Forms.TextBox();
            this.txtUID = new System.Windows.Forms.TextBox();
            this.txtVC = new System.Windows.Forms.TextBox();
            this.pboxValidCode = new System.Windows.Forms.PictureBox();
            this.skinEngine1 = new Sunisoft.IrisSkin.SkinEngine(((System.ComponentModel.Component)(this)));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.验证码 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pboxValidCode)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("黑体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.DarkCyan;
            this.btnCancel.Location = new System.Drawing.Point(193, 94);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 25);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Tag = "Common_Cancel";
            this.btnCancel.Text = "取 消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.BackColor = System.Drawing.SystemColors.Control;
            this.btnConfirm.Font = new System.Drawing.Font("黑体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnConfirm.ForeColor = System.Drawing.Color.DarkCyan;
            this.btnConfirm.Location = new System.Drawing.Point(93, 94);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(60, 25);
            this.btnConfirm.TabIndex = 3;
            this.btnConfirm.Tag = "";
            this.btnConfirm.Text = "登 录";
            this.btnConfirm.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // txtPWD
            // 
            this.txtPWD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPWD.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.txtPWD.Location = new System.Drawing.Point(96, 56);
            this.txtPWD.Name = "txtPWD";
            this.txtPWD.PasswordChar = '*';
            this.txtPWD.Size = new System.Drawing.Size(206, 23);
            this.txtPWD.TabIndex = 1;
            this.txtPWD.Text = "123456";
            this.txtPWD.TextChanged += new System.EventHandler(this.txtPWD_TextChanged);
            // 
            // txtUID
            // 
            this.txtUID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUID.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.txtUID.Location = new System.Drawing.Point(96, 20);
            this.txtUID.Name = "txtUID";
            this.txtUID.Size = new System.Drawing.Size(206, 23);
            this.txtUID.TabIndex = 5;
            this.txtUID.Text = "admin";
            this.txtUID.TextChanged += new System.EventHandler(this.txtUID_TextChanged);
            // 
            // txtVC
            // 
            this.txtVC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVC.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.txtVC.Location = new System.Drawing.Point(85, -4);
            this.txtVC.Name = "txtVC";
            this.txtVC.Size = new System.Drawing.Size(62, 23);
            this.txtVC.TabIndex = 2;
            this.txtVC.Visible = false;
            this.txtVC.TextChanged += new System.EventHandler(this.txtVC_TextChanged);
            // 
            // pboxValidCode
            // 
            this.pboxValidCode.Location = new System.Drawing.Point(153, -4);
            this.pboxValidCode.Name = "pboxValidCode";
            this.pboxValidCode.Size = new System.Drawing.Size(138, 22);
            this.pboxValidCode.TabIndex = 19;
            this.pboxValidCode.TabStop = false;
            this.pboxValidCode.Visible = false;
            this.pboxValidCode.Click += new System.EventHandler(this.pboxValidCode_Click);
            // 
            // skinEngine1
            // 
            this.skinEngine1.SerialNumber = "";
            this.skinEngine1.SkinFile = null;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnConfirm);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtUID);
            this.groupBox1.Controls.Add(this.txtPWD);
            this.groupBox1.Location = new System.Drawing.Point(13, 41);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(330, 132);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(40, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 21;
            this.label2.Text = "密  码";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 20;
            this.label1.Text = "用户名";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // 验证码
            // 
            this.验证码.AutoSize = true;
            this.验证码.Location = new System.Drawing.Point(29, -1);
            this.验证码.Name = "验证码";
            this.验证码.Size = new System.Drawing.Size(41, 12);
            this.验证码.TabIndex = 22;
            this.验证码.Text = "验证码";
            this.验证码.Visible = false;
            this.验证码.Click += new System.EventHandler(this.验证码_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(316, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 21;
            this.label3.Text = "数据库配置";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pictureBox1);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.groupBox1);
            this.groupBox2.Location = new System.Drawing.Point(25, 24);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(356, 184);
            this.groupBox2.TabIndex = 22;
            this.groupBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::SOLRIFEN.MainLogin.Properties.Resources._00;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(23, 13);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(30, 30);
            this.pictureBox1.TabIndex = 22;
            this.pictureBox1.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.label4.Location = new System.Drawing.Point(56, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(177, 20);
            this.label4.TabIndex = 21;
            this.label4.Text = "文档管理系统登录";
            // 
            // frm_Login
            // 
            this.AcceptButton = this.btnConfirm;
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(405, 222);
            this.Controls.Add(this.验证码);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pboxValidCode);
            this.Controls.Add(this.txtVC);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frm_Login";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登录";
            this.Load += new System.EventHandler(this.frm_Login_Load);
            this.Activated += new System.EventHandler(this.frm_Login_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.pboxValidCode)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// 加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frm_Login_Load(object sender, System.EventArgs e)
        {
                     
            // InitForm must run first: it loads the user name, data path and database type that
            // btnConfirm_Click relies on through SetCnnString.
            InitForm();            
            txtPWD.Focus();
            RefeshValidCode();
            // Submits the credentials immediately, using the text boxes as InitForm left them: the
            // remembered user name from the XML file and the password text the designer assigned.
            // Hide then runs whatever the outcome; on success btnConfirm_Click has already hidden
            // the form and shown frm_Main.
            btnConfirm_Click(sender, e);
            this.Hide();
        }
        /// <summary>
        /// 设置连接字符串
        ///  通过：当前系统下对应的文件（SOLRIFEN_Info.XML）中节点：connectionStrings，利用函数取对应的值
        /// ——如果对应的是ACCESS,那么去该节点：ACCESSDbname，ACCESSDbPassword 
        /// SQLSERVERconnString
        /// </summary>
        private void SetCnnString()
        {
            //参数数据库字符串
            string dataCnnString = "";
            string ACCESSDbname = "";
            string ACCESSDataDbname = "";
            string ACCESSDbPassword = "";
            string ACCESSDataDbPassword = "";
            // Chooses the connection settings by database type. Oracle, mysql and any unknown
            // value leave both strings empty, and the unknown case sets DBType.NONE. Every branch
            // assigns both strings, so a call never keeps values from an earlier call.
            switch (this.DbContext.ToLower())//数据库类型
            {
                case "mssql":
                    this.cnnInfo.DbContext = SOLRIFEN.DBCommon.ConnInfo.DBType.SQLSERVER;
                    // Looks up the SQL Server string under connectionStrings/SQLSERVERconnString.
                    // No file-backed connection is used for this type, so the second string is
                    // cleared.
                    this.dbCnnString = GeneralFunction.GetConnectionStringByName(
                        "SOLRIFEN_Info.XML",
                        "connectionStrings",
                        "SQLSERVERconnString",
                        "KEY_PLACEHOLDER_");
                    this.dbFileCnnString = "";
                    break;

                case "oracle":
                    this.cnnInfo.DbContext = SOLRIFEN.DBCommon.ConnInfo.DBType.ORACLE;
                    this.dbCnnString = "";
                    this.dbFileCnnString = "";
                    break;

                case "mysql":
                    this.cnnInfo.DbContext = SOLRIFEN.DBCommon.ConnInfo.DBType.MYSQL;
                    this.dbCnnString = "";
                    this.dbFileCnnString = "";
                    break;
                case "access":
                        this.cnnInfo.DbContext = SOLRIFEN.DBCommon.ConnInfo.DBType.ACCESS;
                        // The configured program database name is appended straight onto the
                        // application base directory, so it is treated as a name relative to that
                        // folder.
                        ACCESSDbname = System.AppDomain.CurrentDomain.BaseDirectory + GeneralFunction.GetConnectionStringByName(
                            "SOLRIFEN_Info.XML",
                            "connectionStrings",
                            "ACCESSDbname",
                            "KEY_PLACEHOLDER_");
                        // A missing program database shows a message and opens the configuration
                        // dialog modally. After the dialog closes, the method continues with the
                        // path it already read and does not look it up again.
                        if (!System.IO.File.Exists(ACCESSDbname))
                        {
                            System.Windows.Forms.MessageBox.Show("程序数据库不存在");
                            //跳转
                            label3_Click(null,null);
                        }
                        ACCESSDbPassword = GeneralFunction.GetConnectionStringByName(
                            "SOLRIFEN_Info.XML",
                            "connectionStrings",
                            "ACCESSDbPassword",
                            "KEY_PLACEHOLDER_");
                        // The comparison lowercases both sides, so .\DATA also counts as the
                        // default. Example: the default gives <base>Data\<name>, while a DataPath
                        // of Store with the name docs.mdb gives Store\docs.mdb through
                        // Path.Combine.
                        if (GlobalParams.DataPath.ToLower() == ".\\Data".ToLower())
                        {
                            ACCESSDataDbname = System.AppDomain.CurrentDomain.BaseDirectory + @"Data\" + GeneralFunction.GetConnectionStringByName(
                            "SOLRIFEN_Info.XML",
                            "connectionStrings",
                            "ACCESSDataDbname",
                            "KEY_PLACEHOLDER_");
                        }
                        else
                        {
                            ACCESSDataDbname =System.IO.Path.Combine(GlobalParams.DataPath, GeneralFunction.GetConnectionStringByName(
                            "SOLRIFEN_Info.XML",
                            "connectionStrings",
                            "ACCESSDataDbname",
                            "KEY_PLACEHOLDER_"));
                        }
                        // Same handling as the program database: a message, the modal dialog, then
                        // the method goes on with the unchanged path.
                        if (!System.IO.File.Exists(ACCESSDataDbname))
                        {
                            System.Windows.Forms.MessageBox.Show("文件数据库不存在");
                            //跳转
                            label3_Click(null, null);
                        }

                        ACCESSDataDbPassword = GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML",
                        "connectionStrings","ACCESSDataDbPassword", "KEY_PLACEHOLDER_");
                        // Both Jet OLEDB strings follow one pattern. For example, the path
                        // <base>app.mdb with password P gives
                        // Provider=Microsoft.Jet.OLEDB.4.0;Data Source=<base>app.mdb;Jet
                        // OLEDB:Database Password=P. Values are concatenated as read, with no
                        // quoting.
                        this.dbCnnString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + ACCESSDbname + ";Jet OLEDB:Database Password=" + ACCESSDbPassword;
                        this.dbFileCnnString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + ACCESSDataDbname + ";Jet OLEDB:Database Password=" + ACCESSDataDbPassword;
                        break;
                default:
                    this.cnnInfo.DbContext = SOLRIFEN.DBCommon.ConnInfo.DBType.NONE;
                    this.dbCnnString = "";
                    this.dbFileCnnString = "";
                    break;
            }
        





        }
        /// <summary>
        /// 窗体初始化
        /// </summary>
        private void InitForm()
        {
            // InitSkin and the code image run outside the try, so they take effect even when the
            // XML steps below throw.
            InitSkin();
            RefeshValidCode();
            string file = "";
            try
            {
                file = Path.Combine(Application.StartupPath, "SOLRIFEN_Info.XML");
                this.doc = new XmlDocument();//文件对应
                // With XmlResolver set to null, the loader does not fetch external resources, such
                // as DTDs, that the file references.
                doc.XmlResolver = null;
                // Load throws if the file is missing or malformed, and a missing
                // configuration/username node makes the next line throw, because SelectSingleNode
                // returns null. Either case jumps to the outer catch, which shows the exception
                // message and skips the database setup.
                doc.Load(file);
                //获取用户名对应的值
                string UserName = doc.SelectSingleNode("configuration/username").InnerText; 
                this.txtUID.Text = UserName;
                //获取当前目录下的XML文件中对应的节点文件的值
                GlobalParams.DataPath = GeneralFunction.GetConfigXmlValue("SOLRIFEN_Info.XML", "appSettings", "DataPath");
                // DataPath has just been stored in GlobalParams, where SetCnnString reads it for
                // the Access data file. The skin key is read through Common with the full path,
                // while the other lookups pass only the file name.
                string tmpSkinFile =Common.GetConfigXmlValue(file, "appSettings", "SkinFile");
                // When the mapped skin file exists, setFormStyle also writes the key back to the
                // same XML file.
                setFormStyle(tmpSkinFile);
                this.DbContext = GeneralFunction.GetConfigXmlValue("SOLRIFEN_Info.XML", "appSettings", "DbContext");
                // Must follow the DbContext read above, since SetCnnString branches on it.
                SetCnnString();//设置连接数据库的字符串函数
                try
                {
                    // A failure in either connect call shows a message and opens the configuration
                    // dialog. The method then carries on to the focus step, and btnConfirm_Click
                    // later builds the strings and connects again.
                    this.cnnInfo.DbConnString = this.dbCnnString;
                    this.cnnInfo.GetDBCnn(cnnInfo.DbConnString);
                    // Only the Access type opens the second, file database connection here.
                    if (this.cnnInfo.DbContext == SOLRIFEN.DBCommon.ConnInfo.DBType.ACCESS)
                    {
                        this.cnnInfo.GetDBCnnAcceFile(this.dbFileCnnString);
                    }
                }
                catch
                {
                    MessageBox.Show("数据库连接有问题");
                    //进入设置
                    label3_Click(null,null);
                    
                }
                // Focus goes to whichever field still needs input: the user name when none was
                // remembered, else the password.
                if (this.txtUID.Text.Trim() == "")
                {
                    this.txtUID.Focus();
                }
                else
                {
                    this.txtPWD.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 皮肤的初始化加载
        /// （图片，样式）
        /// </summary>
        private void InitSkin()//设置界面风格的初始化
        {
            // Icon and background are optional: each is applied only when its file exists under
            // Picture in the application base directory.
            string projectpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Picture\\SOLRIFEN.ico");//图片文件
            if (File.Exists(projectpath))
                this.Icon = Icon.ExtractAssociatedIcon(projectpath);//显示图标


            projectpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Picture\\LoginBackground.jpg");//指定的路径文件
            if (File.Exists(projectpath))
            {
                //画图
                Bitmap bmp = new Bitmap(projectpath);
                // Drawing into a new bitmap lets the file-backed one be disposed right away; a
                // Bitmap created from a path keeps that file open while it lives.
                Bitmap bitmap = new Bitmap(bmp.Width, bmp.Height);
                Graphics graph = Graphics.FromImage(bitmap);
                graph.DrawImage(bmp, 0, 0, bmp.Width, bmp.Height);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;//设置窗体为图片的大小
                this.BackgroundImage = bitmap;
                //释放资源
                graph.Dispose();
                bmp.Dispose();
            }
        }
        private void RefeshValidCode()
        {
            // CreateCheckCodeImage returns a stream, and Image.FromStream decodes it into the
            // picture box image.
            this.pboxValidCode.Image = System.Drawing.Image.FromStream(this.validCode.CreateCheckCodeImage());
        }
        private void pboxValidCode_Click(object sender, System.EventArgs e)
        {
            RefeshValidCode();
        }
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Because the designer makes this button the form's CancelButton, pressing Esc also
            // runs this handler.
            this.Close();
        }
        private void btnConfirm_Click(object sender, System.EventArgs e)
        {
            // Enter reaches this handler too, as btnConfirm is the AcceptButton. Both checks use
            // trimmed text, so a field holding only spaces counts as empty and receives focus.
            if (this.txtUID.Text.Trim() == "")
            {
                System.Windows.Forms.MessageBox.Show("请输入用户名", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                this.txtUID.Focus();
            }
            else if (this.txtPWD.Text.Trim() == "")
            {
                System.Windows.Forms.MessageBox.Show("请输入密码", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                this.txtPWD.Focus();
            }
            else
            {
                // This assigns the entity from the previous attempt, or the empty one from the
                // constructor on the first attempt. The new login result is assigned again after a
                // successful check.
                objUserInfo.CurrentUser = this.UserEntity;

                // Each attempt calls SetCnnString again, using the database type that InitForm
                // read, and stores both strings on the shared ConnInfo before connecting.
                this.SetCnnString();
                
                    this.cnnInfo.DbConnString = this.dbCnnString;
                    this.cnnInfo.accessFileDbConnString = this.dbFileCnnString;
                    this.cnnInfo.GetDBCnn(this.dbCnnString);
                    // Unlike InitForm, this opens the file connection for every type, passing the
                    // empty second string for types other than Access.
                    this.cnnInfo.GetDBCnnAcceFile(this.dbFileCnnString);

                    // Both fields are trimmed first, so leading or trailing spaces in a password
                    // never reach SolrifenOpts.login. A null result covers both an unknown user and a
                    // wrong password.
                    UserEntity = SolrifenOpts.login(this.cnnInfo, this.txtUID.Text.Trim(), this.txtPWD.Text.Trim());

                    // On failure the user name is selected for retyping, and nothing is written or
                    // opened.
                    if (this.UserEntity == null)
                    {
                        MessageBox.Show("用户不存在或密码不正确", "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.txtUID.SelectAll();
                        txtUID.Focus();

                    }
                    else
                    {
                        //写入XML文件，将当前登录用户，更新XML文件,
                        //主窗体之前实例 用于注销，关闭
                        if (this.MainForm != null)
                        {
                            // A main window from an earlier successful login is disposed before
                            // the new one is created, so this form keeps one frm_Main at a time.
                            this.MainForm.Dispose();
                        }
                        // The XML file is loaded fresh and saved whole, so the trimmed user name
                        // becomes the remembered name that InitForm shows next time.
                        this.doc = new XmlDocument();
                        this.doc.XmlResolver = null;
                        string file = Path.Combine(Application.StartupPath, "SOLRIFEN_Info.XML");//文件对应
                        this.doc.Load(file);
                        //获取用户名对应的值
                        XmlElement ele = (XmlElement)doc.SelectSingleNode("configuration/username");//用户对应的节点
                        ele.InnerText = this.txtUID.Text.Trim();
                        this.doc.Save(file);
                      
                        objUserInfo.CurrentUser = this.UserEntity;
                        // frm_Main receives this form, the static CurrentInfo and the same
                        // ConnInfo instance, so connection state set here is shared with it.
                        MainForm = new frm_Main();
                       
                        MainForm.objLogin = this;
                        MainForm.CurrentUserInfo = objUserInfo;
                        //主窗体也有数据库服务器连接配置信息
                        MainForm.cnnInfo = this.cnnInfo;

                        MainForm.Show();
                        // The login form is only hidden, so it stays alive and reachable from
                        // frm_Main through objLogin.
                        this.Hide();
                    }
                
                
            }
        }

        /// <summary>
        /// 系统数据库配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void label3_Click(object sender, System.EventArgs e)
        {
                // ShowDialog blocks until the configuration window closes. Callers that reach this
                // from the error paths in SetCnnString and InitForm then resume where they
                // stopped.
                Frm_LoginSet pop = new Frm_LoginSet();
                pop.ShowDialog();
        }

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
        /// Holds the current main window; it stays null until the first successful login.
        /// </summary>
        frm_Main MainForm;

        /// <summary>
        /// Maps a skin key to an .ssk file under Skins in the application base directory. Matching
        /// is exact and case-sensitive, so mnufacemsn matches no case and no skin file is chosen.
        /// </summary>
        public void setFormStyle(string skinFile)
        {
            try
            {
                string filePath = "";

                switch (skinFile)
                {
                    case "mnuFacexpblue":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/WinXP/XPBlue.ssk";
                        break;
                    case "mnuFacexpgreen":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/WinXP/XPGreen.ssk";
                        break;
                    case "mnuFacexporange":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/WinXP/XPOrange.ssk";
                        break;
                    case "mnuFacexpsilver":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/WinXP/XPSilver.ssk";
                        break;
                    case "mnuFaceWave1":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Wave/Wave.ssk";
                        break;
                    case "mnuFaceWave2":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Wave/WaveColor1.ssk";
                        break;
                    case "mnuFaceWave3":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Wave/WaveColor2.ssk";
                        break;
                    case "mnuFaceWarm1":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Warm/Warm.ssk";
                        break;
                    case "mnuFaceWarm2":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Warm/WarmColor1.ssk";
                        break;
                    case "mnuFaceWarm3":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Warm/WarmColor2.ssk";
                        break;
                    case "mnuFaceWarm4":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Warm/WarmColor3.ssk";
                        break;
                    case "mnuFaceVista2_1":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista2/Vista2_color1.ssk";
                        break;
                    case "mnuFaceVista2_2":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista2/Vista2_color2.ssk";
                        break;
                    case "mnuFaceVista2_3":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista2/Vista2_color3.ssk";
                        break;
                    case "mnuFaceVista2_4":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista2/Vista2_color4.ssk";
                        break;
                    case "mnuFaceVista2_5":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista2/Vista2_color5.ssk";
                        break;
                    case "mnuFaceVista2_6":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista2/Vista2_color6.ssk";
                        break;
                    case "mnuFaceVista2_7":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista2/Vista2_color7.ssk";
                        break;
                    case "mnuFacevista1":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista1/vista1.ssk";
                        break;
                    case "mnuFacevista1_green":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Vista1/vista1_green.ssk";
                        break;
                    case "mnuFacesteelblack":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Steel/steelblack.ssk";
                        break;
                    case "mnuFacesteelblue":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Steel/steelblue.ssk";
                        break;
                    case "mnuFacesportsblack":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Sports/sportsblack.ssk";
                        break;
                    case "mnuFacesportsblue":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Sports/sportsblue.ssk";
                        break;
                    case "mnuFacesportscyan":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Sports/sportscyan.ssk";
                        break;
                    case "mnuFacesportsgreen":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Sports/sportsgreen.ssk";
                        break;
                    case "mnuFacesportsorange":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Sports/sportsorange.ssk";
                        break;
                    case "mnuFacesilver":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Silver/silver.ssk";
                        break;
                    case "mnuFacesilver_color1":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Silver/SilverColor1.ssk";
                        break;
                    case "mnuFacesilver_color2":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Silver/SilverColor2.ssk";
                        break;
                    case "mnuFaceRealOne":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/RealOne/RealOne.ssk";
                        break;
                    case "mnuFacePage":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Page/Page.ssk";
                        break;
                    case "mnuFacePage_color1":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Page/PageColor1.ssk";
                        break;
                    case "mnuFacePage_color2":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Page/PageColor2.ssk";
                        break;
                    case "mnuFaceoneblue":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/One/oneblue.ssk";
                        break;
                    case "mnuFaceonecyan":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/One/onecyan.ssk";
                        break;
                    case "mnuFaceonegreen":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/One/onegreen.ssk";
                        break;
                    case "mnuFaceoneorange":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/One/oneorange.ssk";
                        break;
                    case "mnuFaceMSN":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/MSN/MSN.ssk";
                        break;
                    case "mnuFaceMP10":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/MP10/MP10.ssk";
                        break;
                    case "mnuFacemidsummer":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Midsummer/silver.ssk";
                        break;
                    case "mnuFacemidsummer_color1":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Midsummer/MidsummerColor1.ssk";
                        break;
                    case "mnuFacemidsummer_color2":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Midsummer/MidsummerColor2.ssk";
                        break;
                    case "mnuFacemidsummer_color3":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Midsummer/MidsummerColor3.ssk";
                        break;
                    case "mnuFaceMacOS":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/MacOS/MacOS.ssk";
                        break;
                    case "mnuFaceLonghorn":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Longhorn/Longhorn.ssk";
                        break;
                    case "mnuFaceglassbrown":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Glass/glassbrown.ssk";
                        break;
                    case "mnuFaceglassgreen":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Glass/glassgreen.ssk";
                        break;
                    case "mnuFaceglassorange":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Glass/glassorange.ssk";
                        break;
                    case "mnuFaceemerald":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Emerald/emerald.ssk";
                        break;
                    case "mnuFaceemerald_color1":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Emerald/EmeraldColor1.ssk";
                        break;
                    case "mnuFaceemerald_color2":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Emerald/EmeraldColor2.ssk";
                        break;
                    case "mnuFaceemerald_color3":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Emerald/EmeraldColor3.ssk";
                        break;
                    case "mnuFaceeighteen":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Eighteen/emerald.ssk";
                        break;
                    case "mnuFaceeighteen_color1":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Eighteen/EighteenColor1.ssk";
                        break;
                    case "mnuFaceeighteen_color2":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Eighteen/EighteenColor2.ssk";
                        break;
                    case "mnuFacediamondblue":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Diamond/diamondblue.ssk";
                        break;
                    case "mnuFacediamondgreen":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Diamond/diamondgreen.ssk";
                        break;
                    case "mnuFacedeepcyan":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Deep/deepcyan.ssk";
                        break;
                    case "mnuFacedeepgreen":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Deep/deepgreen.ssk";
                        break;
                    case "mnuFacedeeporange":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Deep/deeporange.ssk";
                        break;
                    case "mnuFacecalmness":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Carlmness/calmness.ssk";
                        break;
                    case "mnuFacecalmness_color1":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Carlmness/CalmnessColor1.ssk";
                        break;
                    case "mnuFacecalmness_color2":
                        filePath = AppDomain.CurrentDomain.BaseDirectory + "Skins/Carlmness/CalmnessColor2.ssk";
                        break;

                }
                // The skin is applied only when the mapped file exists. For example, mnuFaceWave2
                // gives <base>Skins/Wave/WaveColor1.ssk, which is handed to skinEngine1 if found.
                if (System.IO.File.Exists(filePath))
                {
                    skinEngine1.SkinFile = filePath;
                    string file = System.IO.Path.Combine(Application.StartupPath, "SOLRIFEN_Info.XML");

                    #region xml文件操作.
                    // The name is saved only when SOLRIFEN_Info.XML exists in the startup folder.
                    // Otherwise the skin is applied for this run only.
                    if (System.IO.File.Exists(file))
                    {
                        // The key is saved trimmed, while the switch above matched the value as
                        // passed.
                        GeneralFunction.SetConfigXmlValue(file, "appSettings", "SkinFile", skinFile.Trim());


                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Any exception from the file checks, the skin engine or the XML write is shown in
                // a message box and not rethrown, so InitForm continues with its next step.
                MessageBox.Show(ex.Message);

            }


        }

        private void frm_Login_Activated(object sender, EventArgs e)
        {
        }

     
    }
}
