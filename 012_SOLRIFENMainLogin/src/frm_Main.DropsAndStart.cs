/*
 * Handles file watcher alerts, drag and drop of Windows files and folders into the file lists and
 * folder tree, menu and plug-in dispatch, and form startup. File_DragDrop picks the target list
 * and lock status from the active tab's title and checks the folder selected in tcFolder. It then
 * adds a row and a record for each dropped file through SOLRIFENFunction and SolrifenOpts, and
 * WindowsDropDir recurses into dropped folders. On load, plug-in assemblies are scanned into
 * formObjects before the menu is built, and menu clicks come back through SetPlugIn, RefeshFace
 * and windowsCascade. Shared state includes dragType, the IsDragDropFile flags indexed by drop
 * target, and the folder tree's selected node.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using Crownwood.DotNetMagic.Controls;

using SOLRIFEN.Entity;
using SOLRIFEN.Utility;
using SOLRIFEN.DBCommon;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.Common.PlugInInterface;
using SOLRIFEN.Common.Resources;
using SOLRIFEN.FileSeach;

namespace SOLRIFEN.MainLogin
{
    public partial class frm_Main: Form
    {
        #region 文件监控
        /// <summary>
        /// Shows a message box for a newly created entry, but only when watch_ValidateDirectory
        /// accepts the event; sb and dirInfo are shared fields that each handler overwrites.
        /// </summary>
        private void _watch_Created(object sender, FileSystemEventArgs e)
        {
            if (watch_ValidateDirectory(e))
            {
                sb = new StringBuilder();
                dirInfo = new DirectoryInfo(e.FullPath.ToString());

                // The folder is found by cutting the entry's name out of its full path, so
                // "C:\a\new.txt" with name "new.txt" is shown as "C:\a\".
                sb.AppendLine("新建文件于：" + dirInfo.FullName.Replace(dirInfo.Name, ""));
                sb.AppendLine("新建文件名称：" + dirInfo.Name);
                sb.AppendLine("建立时间：" + dirInfo.CreationTime.ToString());

                MessageBox.Show(sb.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Raised for content changes; reports the name, its containing directory and the last
        /// write time read from disk when the handler runs.
        /// </summary>
        private void _watch_Changed(object sender, FileSystemEventArgs e)
        {
            if (watch_ValidateDirectory(e))
            {
                sb = new StringBuilder();
                dirInfo = new DirectoryInfo(e.FullPath.ToString());

                sb.AppendLine("被移动的文件为：" + e.Name);
                sb.AppendLine("文件所在位置为：" + Path.GetDirectoryName(e.FullPath));
                sb.AppendLine("移动内容时间为：" + dirInfo.LastWriteTime.ToString());

                MessageBox.Show(sb.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Reports both the old and new name and full path of a renamed entry, with the time read
        /// from the new path.
        /// </summary>
        private void _watch_Renamed(object sender, RenamedEventArgs e)
        {
            if (watch_ValidateDirectory(e))
            {
                sb = new StringBuilder();
                fi = new FileInfo(e.FullPath.ToString());

                sb.AppendLine("文件更新前：" + e.OldName.ToString());
                sb.AppendLine("文件更新后：" + e.Name.ToString());
                sb.AppendLine("文件更新前路径：" + e.OldFullPath.ToString());
                sb.AppendLine("文件更新后路径：" + e.FullPath.ToString());
                sb.AppendLine("建立时间：" + fi.LastAccessTime.ToString());

                MessageBox.Show(sb.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }

        /// <summary>
        /// The entry no longer exists, so the time shown is the current clock rather than anything
        /// read from disk.
        /// </summary>
        private void _watch_Deleted(object sender, FileSystemEventArgs e)
        {
            if (watch_ValidateDirectory(e))
            {
                sb = new StringBuilder();

                sb.AppendLine("被删除的文件为：" + e.Name);
                // Removing the name text from the full path leaves the folder, so "C:\a\b.txt"
                // gives "C:\a\".
                sb.AppendLine("文件所在的位置为：" + e.FullPath.Replace(e.Name, ""));
                sb.AppendLine("删除时间：" + DateTime.Now.ToString());

                MessageBox.Show(sb.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region 打开文件
        /// <summary>
        /// Window show states whose integer values are passed to ShellExecute as its show command.
        /// </summary>
        public enum ShowCommands : int
        {
            SW_HIDE = 0,//常量，HIDE窗口并激活另一个窗口
            SW_SHOWNORMAL = 1,//常量，用最近的大小和位置显示，激活
            SW_SHOWMINIMIZED = 2,//常量，最小化窗口并激活
            SW_SHOWMAXIMIZED = 3,//常量，最大化窗口并激活
            SW_SHOWNOACTIVATE = 4,//常量，用最近的大小和位置显示，不激活
            SW_SHOW = 5,
            SW_MINIMIZE = 6,//常量，最小化窗口，并激活下一个顶层窗口
            SW_SHOWMINNOACTIVE = 7,
            SW_SHOWNA = 8,
            SW_RESTORE = 9,
            SW_MAX = 10
        }
        /// <summary>
        /// Asks the Windows shell to open the file with the "open" verb, empty parameters and
        /// working directory, in a normal activated window.
        /// </summary>
        public void openFile(string fileName)
        {           
            ShellExecute(IntPtr.Zero, "open", fileName, "", "", ShowCommands.SW_SHOWNORMAL);
        }

        #endregion

        #region 全部文件
        /// <summary>
        /// Shared drop handler for the six file lists; index selects this target's slot in
        /// IsDragDropFile, so that array needs at least seven entries.
        /// </summary>
        private void File_DragDrop(object sender, DragEventArgs e,int index)
        {
            try
            {
                ListView lv1 = null;
                bool IsFolder = false;
                // A drag started from inside the file lists is reset to None once it lands, so the
                // next DragEnter offers Copy instead of Move.
                if (dragType == DragType.AllFileItem)
                {
                    dragType = DragType.None;
                }
                string ForderStatus = "";
                // The tab title decides both the list that gets the rows and the status text
                // written in column 3; "全部" and "临时文件" store unlocked, "锁定文件" stores locked.
                switch (tabGroups.ActiveTabPage.Title)
                {
                    case "全部":
                        ForderStatus = "未锁定";
                        lv1 = this.lvallfile;
                        break;
                    case "锁定文件":
                        ForderStatus = "锁定";
                        lv1 = this.lvlockfile;
                        break;
                    case "临时文件":
                        ForderStatus = "未锁定";
                        lv1 = this.lvtempfile;
                        break;
                }
                // Any other tab title has no list, so the drop is dropped and the target's flag
                // cleared.
                if (lv1 == null)
                {
                    IsDragDropFile[index] = false;
                    return;
                }
                //点击对话框是否拖放的文件
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] fileNames = e.Data.GetData(DataFormats.FileDrop, false) as string[];
                    string dropFiles = "";
                    // Only paths that still exist go into the confirmation text, and IsFolder
                    // records whether any of them is a directory.
                    foreach (string path in fileNames)
                    {
                        if (System.IO.File.Exists(path) || Directory.Exists(path))
                        {
                            dropFiles = dropFiles + path.ToString() + "\n";
                        }
                        if (Directory.Exists(path))
                        {
                            IsFolder = true;
                        }
                    }
                    if (dropFiles != "")
                    {
                        if (tabGroups.ActiveTabPage.Title == "全部" || tabGroups.ActiveTabPage.Title == "锁定文件")
                        {
                            // The folder id comes from the selected node's Tag, so having no
                            // selection or a node tagged "0" counts the same and blocks the drop.
                            if (tcFolder.SelectedNode == null || tcFolder.SelectedNode.Tag.ToString() == "0")
                            {
                                tsslDropStatus.Text = "\u0020\u0020\u0020\u0020请选择一个目录后才能拖放到系统";
                                e.Effect = DragDropEffects.None;
                                return;
                            }
                        }
                        // Folders are refused on the temporary and locked tabs, which leaves the
                        // "全部" tab as the only one whose drops reach WindowsDropDir.
                        if ((tabGroups.ActiveTabPage.Title == "临时文件" || tabGroups.ActiveTabPage.Title == "锁定文件") && IsFolder)
                        {
                            tsslDropStatus.Text = "\u0020\u0020\u0020\u0020临时文件或锁定文件不接受文件夹拖放";
                            e.Effect = DragDropEffects.None;
                            return;
                        }
                        if (MessageBox.Show("是否将文件:\n\n" + dropFiles + "\n移到[" + tabGroups.ActiveTabPage.Title + "] 文件列表中?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }
                }
                string[] strarrayFilePath = e.Data.GetData(DataFormats.FileDrop, false) as string[];
                bool folderDropped = false;
                // Second pass does the real work; paths that are neither file nor folder are
                // skipped silently.
                foreach (string path in strarrayFilePath)
                {
                    if (System.IO.File.Exists(path))
                    {
                        FileInfo fileinfo = new FileInfo(path);
                        string[] row = new string[8];
                        row[0] = fileinfo.Name;
                        // Integer division rounds size down, e.g. 1536 bytes shows "1KB" and a
                        // 500-byte file shows "0KB".
                        row[1] = Convert.ToString(fileinfo.Length / 1024) + "KB";
                        string ext = Path.GetExtension(path).TrimStart('.');
                        row[2] = ext;
                        row[3] = ForderStatus;
                        row[4] = fileinfo.LastWriteTime.ToString();
                        row[5] = fileinfo.LastAccessTime.ToString();
                        row[6] = fileinfo.CreationTime.ToString();
                        row[7] = Path.GetDirectoryName(path);

                        ListViewItem item = new ListViewItem(row);
                        listViewIcon(item, path, ext);
                        lv1.Items.Add(item);
                        if (tabGroups.ActiveTabPage.Title != "临时文件")
                        {
                            // Records the file under the folder id from the selected node's Tag,
                            // using the row's name and its source path.
                            SOLRIFENFunction.SaveFile(cnnInfo, CurrentUserInfo.CurrentUser, int.Parse(tcFolder.SelectedNode.Tag.ToString()), item.Text, path);
                            if (ForderStatus == "锁定")
                            {
                                // The record is looked up again by folder id and file name so that
                                // its database id can be passed to the lock call.
                                SOLRIFEN_FileList fileobj = SolrifenOpts.getFolderFile(cnnInfo, int.Parse(tcFolder.SelectedNode.Tag.ToString()), fileinfo.Name);
                                bool flag = SolrifenOpts.solrifen_fileLock(cnnInfo, fileobj.id, true);
                            }
                        }
                        else
                        {
                            // Temporary files need no folder node; they are passed by full path
                            // with a date seven days after now.
                            SolrifenOpts.tempFileTran(cnnInfo, fileinfo.FullName, 1, DateTime.Now.AddDays(7).ToString());
                        }
                    }
                    if (Directory.Exists(path))
                    {
                        // Each dropped folder becomes a child of the selected folder node's id,
                        // recursing through its whole subtree.
                        WindowsDropDir(int.Parse(tcFolder.SelectedNode.Tag.ToString()), path);
                        folderDropped = true;
                        
                    }
                }
                // The tree is cleared and rebuilt from the database once, after all paths are
                // processed, so new folders appear.
                if (folderDropped)
                {
                    tcFolder.Nodes.Clear();
                    folderTreeShow(tcFolder, cnnInfo);
                }
                IsDragDropFile[index] = false;
            }
            catch (Exception em)
            {
                MessageBox.Show(em.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Mirrors a Windows directory into the folder table depth first: it creates the folder
        /// under parentID, saves the files directly inside it, then repeats for each subdirectory
        /// with the new id as parent.
        /// </summary>
        private void WindowsDropDir(int parentID, string DirPath)
        {
            int flag = 0;
            // The folder name is the text after the last backslash, so "C:\docs\reports" gives
            // "reports"; a path with no backslash is used whole, and one ending in a backslash
            // gives an empty name.
            string DirName = DirPath.Substring(DirPath.LastIndexOf("\\") + 1, DirPath.Length - DirPath.LastIndexOf("\\") - 1);
            int i = SolrifenOpts.solrifen_AddFolder(this.cnnInfo, parentID, DirName, "");
            // Only a positive id from solrifen_AddFolder counts as created; otherwise the folder
            // and everything under it are skipped.
            if (i > 0)
            {
                flag = i;
            }
            if (flag == 0)
                return;
            string[] strHZ = Directory.GetFiles(DirPath);
            for (int _i = 0; _i < strHZ.Length; _i++)
            {
                FileInfo FileInfo = new FileInfo(strHZ[_i]);
                SOLRIFENFunction.SaveFile(this.cnnInfo, this.CurrentUserInfo.CurrentUser, flag, FileInfo.Name, FileInfo.FullName);
            }
            string[] strFolder = Directory.GetDirectories(DirPath);
            for (int _i = 0; _i < strFolder.Length; _i++)
            {
                WindowsDropDir(flag, strFolder[_i]);
            }
        }

        /// <summary>
        /// The offered effect is Move only when the drag came from the file lists and this target's
        /// IsDragDropFile flag is set; every other case offers Copy.
        /// </summary>
        private void File_DragEnter(object sender, DragEventArgs e, int index)
        {
            e.Effect = DragDropEffects.Copy;
            if (dragType == DragType.AllFileItem)
            {
                e.Effect = DragDropEffects.Move;
            }
            if (!IsDragDropFile[index])
            {
                e.Effect = DragDropEffects.Copy;
            }
        }
        #region 拖放方法
        /// <summary>
        /// Each numbered handler pair forwards to the shared logic with its own target index, 1 to
        /// 6.
        /// </summary>
        private void File1_DragDrop(object sender, DragEventArgs e)
        {
            File_DragDrop(sender, e, 1);
        }

        private void File1_DragEnter(object sender, DragEventArgs e)
        {
            File_DragEnter(sender, e, 1);
        }

        private void File2_DragDrop(object sender, DragEventArgs e)
        {
            File_DragDrop(sender, e, 2);
        }

        private void File2_DragEnter(object sender, DragEventArgs e)
        {
            File_DragEnter(sender, e, 2);
        }

        private void File3_DragDrop(object sender, DragEventArgs e)
        {
            File_DragDrop(sender, e, 3);
        }

        private void File3_DragEnter(object sender, DragEventArgs e)
        {
            File_DragEnter(sender, e, 3);
        }

        private void File4_DragDrop(object sender, DragEventArgs e)
        {
            File_DragDrop(sender, e, 4);
        }

        private void File4_DragEnter(object sender, DragEventArgs e)
        {
            File_DragEnter(sender, e, 4);
        }

        private void File5_DragDrop(object sender, DragEventArgs e)
        {
            File_DragDrop(sender, e, 5);
        }

        private void File5_DragEnter(object sender, DragEventArgs e)
        {
            File_DragEnter(sender, e, 5);
        }

        private void File6_DragDrop(object sender, DragEventArgs e)
        {
            File_DragDrop(sender, e, 6);
        }

        private void File6_DragEnter(object sender, DragEventArgs e)
        {
            File_DragEnter(sender, e, 6);
        }

        #endregion
        #endregion

        #region 拖放目录
        /// <summary>
        /// Moves a tree node inside tcFolder by inserting a clone at the drop point and removing
        /// the original.
        /// </summary>
        private void Folder_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            try
            {
                Crownwood.DotNetMagic.Controls.Node node = (Crownwood.DotNetMagic.Controls.Node)e.Data.GetData(typeof(Crownwood.DotNetMagic.Controls.Node));
                // Drop coordinates arrive in screen space and must be converted to the tree's
                // client space before hit testing.
                System.Drawing.Point p = ((System.Windows.Forms.Control)sender).PointToClient(new System.Drawing.Point(e.X, e.Y));

                Crownwood.DotNetMagic.Controls.Node tmNode = tcFolder.GetNodeAt(p);

                Crownwood.DotNetMagic.Controls.Node nodeClone = (Crownwood.DotNetMagic.Controls.Node)node.Clone();
                // Dropping onto a leaf places the clone as a sibling just before it; dropping onto
                // a node with children appends it as the last child.
                if (tmNode.Nodes.Count == 0)
                {
                    tmNode.Parent.Nodes.Insert(tmNode.Index, nodeClone);
                }
                else
                {
                    tmNode.Nodes.Insert(tmNode.Nodes.Count, nodeClone);
                }
                // The clone is selected and the target expanded before the original is removed, so
                // the moved node stays visible.
                tcFolder.SelectedNode = nodeClone;
                tmNode.Expand();
                node.Remove();
            }
            catch { }
            // Any failure, such as no node data or no node under the pointer, is ignored, and the
            // folder drag flag is cleared either way.
            IsDragDropFolder = false;
        }

        private void Folder_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
        }
        #endregion
        #region 全部文件 拖出
        private void listViewFolder_ItemDrag(object sender, ItemDragEventArgs e)
        {
            ListView lv = sender as ListView;
            if (e.Button == MouseButtons.Left)
            {
                if (lv.SelectedItems.Count > 0)
                {
                    string[] dataArray = new string[lv.SelectedItems.Count];
                    int nIndex = 0;
                    foreach (ListViewItem itm in lv.SelectedItems)
                    {
                        dataArray[nIndex++] = itm.Tag.ToString();
                    }
                }
            }
        }
        #endregion
        #region 按钮
        /// <summary>
        /// 切换用户
        /// </summary>
        private void ChangeUser(string UID)
        {
            // Returns to the login form with its password box emptied; the main form is hidden,
            // not closed.
            this.Hide();
            objLogin.txtPWD.Text = "";
            objLogin.Show();
        }

        /// <summary>
        /// 刷新皮肤
        /// </summary>
        /// <param name="skinFaceFile"></param>
        private void RefeshFace(string skinFaceFile)
        {
            setFormStyle(skinFaceFile);
        }

        /// <summary>
        /// 窗体切换
        /// </summary>
        /// <param name="id"></param>
        private void windowsCascade(string id)
        {
            // Maps a menu item id to an MDI layout; unknown ids do nothing.
            switch (id)
            {
                case "mnuWindowsC":
                    {//层叠排列
                        LayoutMdi(MdiLayout.Cascade);
                        break;
                    }
                case "mnuWindowsV":
                    {//垂直平铺
                        LayoutMdi(MdiLayout.TileVertical);
                        break;
                    }
                case "mnuWindowsH":
                    {//水平平铺  
                        LayoutMdi(MdiLayout.TileHorizontal);
                        break;
                    }
                case "mnuWindowsA":
                    {//排列图标
                        LayoutMdi(MdiLayout.ArrangeIcons);
                        break;
                    }
                case "mnuWindowsL":
                    {//关闭所有窗口
                        // MdiChildren returns an array, so closing children while looping over it
                        // does not disturb the loop.
                        Form[] forms = MdiChildren;
                        foreach (Form f in forms)
                        {
                            f.Close();
                        }
                        break;
                    }
            }
        }
        #endregion
        #region 初始化
        private void InitFrm()
        {
        }

        private void InitMenu()
        {
            // The menu is only built when the menu definition file exists; otherwise menuStrip1 is
            // left as designed.
            if (File.Exists(file))
            {
                Menus bll = new Menus();
                bll.ParentForm = this;
                bll.Path = file;
                bll.cnnInfo = this.cnnInfo;
                bll.CurrentUserInfo = CurrentUserInfo;
                // These three callbacks route menu actions back to this form for plug-ins, skin
                // changes and window layout.
                bll.SetPlugInEvent += new Menus.SetPlugIn(SetPlugIn);
                bll.RefeshFaceEvent += new Menus.RefeshFace(RefeshFace);
                bll.windowsCascadeEvent += new Menus.windowsCascade(windowsCascade);
                bll.LoadAllMenu(this.menuStrip1, null);
            }
        }
        /// <summary>
        /// 菜单调用函数
        /// </summary>
        /// <param name="currentFormStr"></param>
        private void SetCurrentFormStatus(string currentFormStr)
        {
            // Shows the given text in the status bar label.
            this.tsslAlikeNum.Text = currentFormStr;
        }
        /// <summary>
        /// Dispatches a menu entry by plug-in type: internal entries do nothing here, external DLLs
        /// open by their Code, and external programs start from DllStr.
        /// </summary>
        private void SetPlugIn(DllInfo dll)
        {
            switch (dll.Ptype)
            {
                case Common.PlugInType.InternalDll:
                    {//窗体
                        break;
                    }
                case Common.PlugInType.ExternalDll:
                    {//插件
                        if (!string.IsNullOrEmpty(dll.Code))
                        {
                            fuOpenPlugIn(dll.Code);
                        }
                    }
                    break;
                case Common.PlugInType.ExternalExe:
                    {//外部程序
                        Process p = Process.Start(dll.DllStr);
                    }
                    break;
            }
        }

        /// <summary>
        /// Plug-ins are looked up by function id; an unknown id does nothing, a plug-in not yet
        /// shown gets the session, connection and user before ShowMainForm, and one already shown
        /// is only activated.
        /// </summary>
        private void fuOpenPlugIn(string PlugInName)
        {
            FormInterface f = (FormInterface)formObjects[PlugInName];
            if (f != null)
            {
                if (f.GetFormShowed == false)
                {
                    f.UserSession = this.CurrentUserInfo.CurrentUser;
                    f.cnnInfo = this.cnnInfo;
                    f.CurrentUserInfo = CurrentUserInfo;
                    f.ShowMainForm(this);
                }
                else
                {
                    f.ActivateForm();
                }
            }
        }
        #endregion

        private void frm_Main_Load(object sender, EventArgs e)
        {
            try
            {
                // Each DLL in the plug-in folder is loaded, and any type whose direct base type is
                // FormInterface is created through its parameterless constructor.
                this.Cursor = Cursors.WaitCursor;
                //加载DLL
                foreach (string file in Directory.GetFiles(strPlugInPath, "*.dll"))
                {
                    try
                    {
                    assembly = Assembly.LoadFile(file);
                    Type[] types = assembly.GetTypes();
                    foreach (Type type in types)
                    {
                        if (type.BaseType == typeof(FormInterface))
                        {
                            FormInterface FormObj = (FormInterface)Activator.CreateInstance(type);
                            if (FormObj.GetFunctionID != null)
                            {
                                // Plug-ins with no function id are skipped, and for a duplicate id
                                // the first one registered wins.
                                if (formObjects[FormObj.GetFunctionID] == null)
                                {
                                    FormObj.RemotingService = null;
                                    formObjects[FormObj.GetFunctionID] = FormObj;
                                }
                            }
                        }
                    }
                    }
                    catch
                    {
                        // An assembly that cannot be loaded is skipped and the rest are still read.
                    }
                }
                //菜单项Image
                Hashtable hashImg = SourcesWarehouse.GetPictureSourcesSet("SOLRIFEN_");
                foreach (DictionaryEntry de in hashImg)
                {
                    // Menu images are added to imageList1 keyed by resource name so menu items can
                    // find them by key.
                    imageList1.Images.Add(de.Key.ToString(), (Image)de.Value);
                }
                //菜单
                InitMenu();
                //主窗体
                TabInit();
                InitFrm();
                // The window starts minimized when the global setting asks for it.
                if (SOLRIFEN.MainLogin.GlobalParams.IsMinimized)
                {
                    this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
                }
                // The timer state starts from the current time once loading is done; a failure
                // anywhere above is swallowed, and timer2 is still started.
                last_time = System.DateTime.Now;
                timer1.Enabled = true;
                changesize = false;
            }
            catch
            {
            }
            this.timer2.Enabled = true;
        }

        /// <summary>
        /// Fills lvnearfile with records whose FileLastDate lies within the last fifteen days.
        /// </summary>
        private void NearLookFile()
        {
            // Builds a filter with dates enclosed in # signs, comparing against the time fifteen
            // days before now.
            string sql = " FileLastDate>=#" + DateTime.Now.AddDays(-15).ToString() + "# ";
            string path = "";
            List<SOLRIFEN_FileList> fileListObj = SolrifenOpts.solrifen_fileFind(cnnInfo, sql, 3);
            int num = 0;
            // An empty result leaves the existing rows in place; the list is cleared only when
            // there is something to show.
            if (fileListObj.Count > 0)
            {
                lvnearfile.Items.Clear();
                for (int i = 0; i < fileListObj.Count; i++)
                {

                    string[] row = new string[8];
                    SOLRIFEN_FileList item = fileListObj[i];
                    // The folder path is only queried when the folder id changes from the previous
                    // row, so ids 5, 5, 7 cost two lookups; num starts at 0, so a first row with
                    // folder 0 keeps an empty path.
                    if (num != item.folderID)
                    {
                        num = item.folderID;
                        path = SOLRIFENFunction.GetFolderPath(cnnInfo, item.folderID, "");
                    }
                    FileInfo fi = new FileInfo(Path.Combine(path, item.fileName.ToString()));
                    row[0] = item.fileName.ToString();
                    row[1] = item.fileSize.ToString();
                    row[2] = item.fileType.ToString();
                    row[3] = item.islock == 1 ? "锁定" : "未锁定";

                    // Times are read from disk when the file still exists there; otherwise the
                    // stored modify date is shown and the other two are left blank.
                    if (fi.Exists)
                    {
                        row[4] = fi.LastWriteTime.ToString();
                        row[5] = fi.LastAccessTime.ToString() != null ? fi.LastAccessTime.ToString() : "";
                        row[6] = fi.CreationTime.ToString() != null ? fi.CreationTime.ToString() : "";
                    }
                    else
                    {
                        row[4] = item.modifyDate.ToString();
                        row[5] = "";
                        row[6] = "";
                    }
                    row[7] = path;

                    ListViewItem item1 = new ListViewItem(row);
                    listViewIcon(item1, path + "\\" + row[0], row[2]);
                    // The record id is kept in Tag so later actions can find the database row.
                    item1.Tag = item.id;
                    lvnearfile.Items.Add(item1);
                }
            }
        }
        /// <summary>
        /// Rebuilds lvtempfile from the temporary file records, clearing it first even when none
        /// are returned.
        /// </summary>
        private void showalltempfile()
        {
            lvtempfile.Items.Clear();
            List<SOLRIFEN_FileList> lstTempFile = SolrifenOpts.getTempFile(cnnInfo, 0);
            string path = "";
            int num = 0;
            if (lstTempFile.Count > 0)
            {
                foreach (SOLRIFEN_FileList item in lstTempFile)
                {
                    string[] row1 = new string[8];
                    if (num != item.folderID)
                    {
                        num = item.folderID;
                        // The cached folder path is used only to pick the icon; column 7 shows the
                        // path stored on the record.
                        path = SOLRIFENFunction.GetFolderPath(cnnInfo, item.folderID, "");
                    }
                    row1[0] = item.fileName.ToString();
                    row1[1] = item.fileSize.ToString();
                    row1[2] = item.fileType.ToString();
                    row1[3] = item.islock == 1 ? "锁定" : "未锁定";
                    row1[4] = item.fileCreateDate.ToString();
                    row1[5] = item.modifyDate.ToString();
                    row1[6] = "";
                    row1[7] = item.filePath;

                    ListViewItem item1 = new ListViewItem(row1);
                    item1.Tag = item.id;
                    listViewIcon(item1, path + "\\" + row1[0], row1[2]);
                    // The record's remark appears as the row's tooltip.
                    item1.ToolTipText = item.remark;
                    lvtempfile.Items.Add(item1);
                }
            }
        }
    }
}
