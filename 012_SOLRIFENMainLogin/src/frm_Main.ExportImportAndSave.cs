/*
 * Handles the main form's bulk file work: zipping selected managed folders, importing files
 * through a search dialog or an automatic scan, turning an imported file list into save rows,
 * showing groups of identical files and clearing them in one step. Import and save share state
 * across methods. Trans_List is written to lvImport.xml in the working directory, SaveFile seeds
 * HasFolder with the selected root, and agSaveFile reads the XML back into Savefileinfo rows
 * before setting Worktype and starting the background worker bw. A tree node with a null Tag or a
 * Tag of "0" stands for the data root throughout. Groups in the list views are runs of adjacent
 * rows that share one BackColor.
 */
using Crownwood.DotNetMagic.Controls;
using SOLRIFEN;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.FileSeach;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.Plan;
using SOLRIFEN.MailProject;
using SOLRIFEN.Utility;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using System.Xml;
using SOLRIFEN.FileDiff;


namespace SOLRIFEN.MainLogin
{
    /// <summary>
    /// 这里是主界面
    /// </summary>
    public partial class frm_Main : System.Windows.Forms.Form
    {
        /// <summary>
        /// 文件夹导出
        /// </summary>
        private void FolderZipExport()
        {
            // The dialog's result is not checked. Cancelling leaves FileName empty, which the next
            // test treats as a missing name and stops.
            System.Windows.Forms.SaveFileDialog saveExportZip = new System.Windows.Forms.SaveFileDialog();
            saveExportZip.Filter = "ZIP文件(*.zip)|*.zip";
            saveExportZip.ShowDialog();
            string exportZipPath = saveExportZip.FileName;
            if (exportZipPath == "")
            {
                MessageBox.Show("请输入导出的压缩文件名", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // An existing archive is never overwritten, so the user has to pick a new name and
            // start again.
            if (File.Exists(exportZipPath))
            {
                MessageBox.Show("文件已经存在，请另输入其他文件名", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            try
            {
                //可以一次成多个文件夹导出
                List<string> AllPaths = new List<string>();
                // Each selected node's Tag holds a folder ID, narrowed to a 16-bit value, which
                // GetFolderPath turns into a disk path. A missing folder is created so that every
                // path handed to the compressor exists.
                for (int i = 0; i < tcFolder.SelectedNodes.Count; i++)
                {
                    string Path = SOLRIFEN.GeneralUtility.SOLRIFENFunction.GetFolderPath(cnnInfo, Convert.ToInt16(tcFolder.SelectedNodes[i].Tag), "");
                    if (!Directory.Exists(Path)) { Directory.CreateDirectory(Path); }
                    // If the folder holds a desktop.ini, it is deleted after a one-second pause
                    // and the folder is then given the System attribute. The file is gone before
                    // compression starts, so it cannot be packed.
                    FileInfo fileinfo = new FileInfo(Path + "\\desktop.ini");
                    if (fileinfo.Exists)
                    {
                        Thread.Sleep(1000);
                        File.Delete(Path + "\\desktop.ini");
                        File.SetAttributes(Path, FileAttributes.System);
                    }
                    AllPaths.Add(Path);
                }
                // All selected folders go into one archive in a single call. Only a true result
                // offers to open the output folder.
                if (SharpZipLibHelper.CompressByPathList(AllPaths, exportZipPath))
                {
                    if (MessageBox.Show("导出成功,是否打开导出的文件夹", "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The folder opened is everything before the last backslash. For example,
                        // C:\Out\a.zip opens C:\Out.
                        int lastIndex = exportZipPath.LastIndexOf("\\");
                        string exportedFolder = exportZipPath.Substring(0, lastIndex);
                        Process.Start("explorer.exe", exportedFolder);
                    }
                }
                else
                {
                    MessageBox.Show("压缩失败，不能导出", "提示信息");
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the path lookup, the deletion or the compression ends the
                // export and shows only its message.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 文件夹拷贝方法
        /// </summary>
        /// <param name="sourceDirName"></param>
        /// <param name="destDirName"></param>
        /// <param name="copySubDirs"></param>
        private static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            DirectoryInfo[] dirs = dir.GetDirectories();


            // If the source directory does not exist, return
            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException("源目录不存在" + sourceDirName);
            }
            // If the destination directory doesn't exist, create it.
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }
            // Get the file contents of the directory to copy.
            FileInfo[] files = dir.GetFiles();
            // Files are copied with overwrite off. A destination file with the same name raises an
            // IOException, which stops the copy partway and leaves the files already copied in
            // place.
            foreach (FileInfo file in files)
            {
                // Create the path to the file in the new location.
                string temppath = Path.Combine(destDirName, file.Name);
                // Copy the file.
                file.CopyTo(temppath, false);
            }
            // If copySubDirs is true, copy the subdirectories.
            if (copySubDirs)
            {
                // Recursion passes copySubDirs on unchanged, so the whole tree is copied
                // depth-first. Each level creates its own destination folder before copying its
                // files.
                foreach (DirectoryInfo subdir in dirs)
                {
                    // Create the subdirectory.
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    // Call the method itself.
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }

        /// <summary>
        /// 自動整理文件，分主題整理
        /// </summary>
        private void AutoSaveFile()
        {
            // Runs the identical-file pass. The converted-file records are cleared,
            // FolderTotalFileTranAlike runs, and Trans_List is then cut to unique paths and
            // written to lvImport.xml for SaveFile to read. Afterwards, paths listed in
            // HTrans_List are dropped from Trans_List.
            try
            {
                tsslState.Text = "处理相同文件中";
                System.Diagnostics.Stopwatch sp = new System.Diagnostics.Stopwatch();
                sp.Start();
                // import_file sets the same flag before its search dialog and clears it only when
                // that dialog is cancelled.
                isNotItemChecked = true;
                //先清除已经转换过的文件
                bool Tranclear = SolrifenOpts.solrifen_fileTranClear(cnnInfo);
                string filetype = SolrifenOpts.GetFileType(cnnInfo, "");
                string[] filetypelist = Regex.Split(filetype, ";", RegexOptions.IgnoreCase);
                //判断是否只做文字层次的检测  Trantype:0---全部 1---文字相似   2---格式相似 
                //开始整理相同文件
                string[] bgMag = new string[11];
                // The progress payload is an 11-slot string array. Only slot 9 ("0") and slot 0
                // (empty) are filled before progress 0 is reported to bw's handler.
                bgMag[9] = "0";
                bgMag[0] = "";
                bw.ReportProgress(0, bgMag);
                System.Collections.Generic.List<string[]> savelist = new System.Collections.Generic.List<string[]>();
                // Only Trantype 0 and 1 run the pass. Trantype 2 does nothing in this method.
                if (Trantype == 0 || Trantype == 1)
                {
                    lvalikefile.Items.Clear();
                    FolderTotalFileTranAlike();
                    // The pairwise scan keeps the first entry for each path, comparing column 0
                    // without regard to case. j-- re-tests the entry that shifted into slot j. For
                    // example, [A.doc, a.DOC, B.doc] becomes [A.doc, B.doc].
                    for (int i = 0; i < Trans_List.Count - 1; i++)
                    {
                        for (int j = i + 1; j < Trans_List.Count; j++)
                        {
                            if (Trans_List[j][0].ToLower() == Trans_List[i][0].ToLower())
                            {
                                Trans_List.RemoveAt(j);
                                j--;
                            }
                        }
                    }
                    //将导入的文件保存到xml中
                    XmlDocument xmlDoc = new XmlDocument();
                    // The document holds one FileS root with a single FileList child, which has
                    // one File element per unique path. agSaveFile reads this same file back, so
                    // both methods must build the path the same way.
                    XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                    xmlDoc.AppendChild(xmldecl);
                    XmlElement xmlElem1 = xmlDoc.CreateElement("FileS");
                    xmlDoc.AppendChild(xmlElem1);
                    System.Xml.XmlNode xmlNod2 = xmlDoc.CreateElement("FileList");
                    for (int i = 0; i < Trans_List.Count; i++)
                    {
                        System.Xml.XmlElement xmlEle2 = xmlDoc.CreateElement("File");
                        xmlEle2.SetAttribute("Path", Trans_List[i][0].ToString());
                        xmlNod2.AppendChild(xmlEle2);
                    }
                    xmlElem1.AppendChild(xmlNod2);
                    // The path is built from the process's current directory, not the startup
                    // folder used for ImportFiles.xml, so the file lands wherever the current
                    // directory points at this moment.
                    string fileSavePath = Directory.GetCurrentDirectory() + "\\" + "lvImport.xml";
                    xmlDoc.Save(fileSavePath);
                    // SaveFile builds save rows from the XML just written and starts bw if it is
                    // idle. The HTrans_List removal below runs only after SaveFile returns.
                    SaveFile();
                    // Each HTrans_List path removes at most one Trans_List entry. The match is
                    // exact and case-sensitive on column 0, unlike the deduplication above.
                    // HTrans_List is then emptied for the next run.
                    foreach (string[] s in HTrans_List)
                    {
                        for (int i = 0; i < Trans_List.Count; i++)
                        {
                            if (Trans_List[i][0] == s[0])
                            {
                                Trans_List.RemoveAt(i);
                                break;
                            }
                        }
                    }
                    HTrans_List.Clear();
                }
            }
            catch (Exception ex)
            {
                // A failure shows a warning. Anything already done, such as writing lvImport.xml,
                // stays as it is.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 通过自动扫描整理文件
        /// </summary>
        private void import_autofile()//自动扫描文件夹
        {
            try
            {
                int ScaleFolderId = 0;//默认为Backup文件夹ID

                string ScaleFolderPath = "";
                // A null or "0" Tag means the data root: ID 0 and GlobalParams.DataPath. Otherwise
                // the Tag is parsed as the folder ID and resolved to its path.
                if (tcFolder.SelectedNode.Tag == null || tcFolder.SelectedNode.Tag.ToString() == "0")
                {
                    ScaleFolderPath = GlobalParams.DataPath;
                }
                else
                {
                    ScaleFolderId = int.Parse(tcFolder.SelectedNode.Tag.ToString());
                    ScaleFolderPath = SOLRIFENFunction.GetFolderPath(cnnInfo, ScaleFolderId, "");
                }

                // The scan dialog receives the folder, the user, the connection, four status
                // labels and this form's HasFolder table. It can report through those labels while
                // it runs.
                FrmAutoPrcoess f = new FrmAutoPrcoess();
                f.SelectFolderID = ScaleFolderId;
                f.SelectPath = ScaleFolderPath;
                f.CurrentUserInfo = CurrentUserInfo;
                f.cnnInfo = cnnInfo;

                f.msgStop_1 = label2;
                f.msgStop_2 = label3;
                f.msgStop_3 = label4;
                f.msgStop_4 = label5;

                f.HasFolder = HasFolder;

                // Only an OK result starts work. The folder tree is emptied, Worktype becomes
                // Is_ShowMenu, and DoEvents lets the progress label paint before bw starts.
                if (f.ShowDialog() == DialogResult.OK)
                {
                    tcFolder.Nodes.Clear();
                    Worktype = WorkType.Is_ShowMenu;
                    lblProess.Visible = true;

                    //保存数据中
                    Application.DoEvents();
                    // Any exception in this method is swallowed by the empty catch below with no
                    // message, including one from RunWorkerAsync on a busy worker.
                    bw.RunWorkerAsync();

                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 保存文档
        /// </summary>
        private void SaveFile()
        {
            try
            {
                // Both tables are rebuilt for every save. Savefileinfo collects the rows that
                // agSaveFile produces, and HasFolder maps lowercased folder paths to folder-ID
                // strings.
                Savefileinfo.Clear();  //save
                HasFolder.Clear();

                // The selected root is registered first, keyed in lower case to match agSaveFile's
                // lookups. GetSubfolder then gets the same ID and path.
                if (tcFolder.SelectedNode.Tag == null || tcFolder.SelectedNode.Tag.ToString() == "0")
                {
                    HasFolder.Add(GlobalParams.DataPath.ToLower(), "0");
                    GetSubfolder(0, GlobalParams.DataPath);
                }
                else
                {
                    int SelectFolderID = int.Parse(tcFolder.SelectedNode.Tag.ToString());
                    string SelectPath = SOLRIFENFunction.GetFolderPath(cnnInfo, SelectFolderID, "");
                    HasFolder.Add(SelectPath.ToLower(), SelectFolderID.ToString());
                    GetSubfolder(SelectFolderID, SelectPath);
                }
                // agSaveFile relies on the HasFolder entries made here and on lvImport.xml being
                // present in the current directory.
                agSaveFile();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误");
            }
        }
        /// <summary>
        /// 保存文档2
        /// </summary>
        private void agSaveFile()
        {
            try
            {
                // temp gets one 8-column row per existing file: name, size text, lowercase
                // extension, lock text, modified time, creation time, access time and folder.
                List<string[]> temp = new List<string[]>();
                string fileSavePath = Directory.GetCurrentDirectory() + "\\" + "lvImport.xml";
                XmlFiles xmlF = null;
                xmlF = new XmlFiles(fileSavePath);
                XmlNodeList list = xmlF.GetNodeList("FileS/FileList");
                for (int i = 0; i < list.Count; i++)
                {
                    string file = list.Item(i).Attributes["Path"].Value.Trim();
                    // A listed path whose file no longer exists is skipped without notice, so temp
                    // can be shorter than the XML list.
                    if (System.IO.File.Exists(file))
                    {
                        string[] str_subitem = new string[8];
                        FileInfo _file = new FileInfo(file);
                        //文件名称
                        str_subitem[0] = _file.Name;
                        //文件大小
                        double filesize = _file.Length / 1024;
                        // Length / 1024 is whole-number division, so the KB value is truncated
                        // before formatting. For example, 1,500 bytes shows as "1.00 KB", and
                        // 3,145,728 bytes gives 3072 KB, shown as "3.00 MB".
                        if (filesize < 1024)
                            str_subitem[1] = filesize.ToString("0.00") + " KB";
                        else
                            str_subitem[1] = Convert.ToDouble(filesize / 1024).ToString("0.00") + " MB";
                        //文件类型
                        string s = _file.Name.Substring(_file.Name.LastIndexOf(".") + 1, _file.Name.Length - _file.Name.LastIndexOf(".") - 1);
                        // The extension is the text after the last dot, in lower case, so
                        // "Report.PDF" gives "pdf". With no dot, LastIndexOf returns -1 and the
                        // whole name is used.
                        string s2 = s.ToLower();
                        str_subitem[2] = s2.ToString();
                        //文件锁定状态
                        str_subitem[3] = "未锁定";
                        //修改时间
                        str_subitem[4] = _file.LastWriteTime.ToString();
                        //创建时间
                        str_subitem[5] = _file.CreationTime.ToString();
                        //最后访问时间
                        str_subitem[6] = _file.LastAccessTime.ToString();
                        //文档所在文件夹
                        str_subitem[7] = _file.DirectoryName.ToString();
                        temp.Add(str_subitem);
                        Application.DoEvents();
                        // Once a file has been read, its node's attributes and children are
                        // removed in the loaded document.
                        list.Item(i).RemoveAll();
                    }
                }


                //计算总文件大小
                float AllFileSize = 0.0f;
                for (int i = temp.Count - 1; i >= 0; i--)
                {
                    if (temp[i][1].Contains("MB"))
                        AllFileSize += Convert.ToSingle(temp[i][1].Replace("MB", "")) * 1024;
                    else
                        AllFileSize += Convert.ToSingle(temp[i][1].Replace("KB", ""));
                }
                //循环导入文档
                int SelectFolderID = 0;
                string SelectPath = "";

                // The target root follows SaveFile's rule. DataPath is used for a null or "0" Tag;
                // otherwise it is DataPath joined with the node's FullPath minus its first three
                // characters. Only that branch sets a nonzero SelectFolderID, which
                // SplitCreateFolder receives.
                if (tcFolder.SelectedNode.Tag == null || tcFolder.SelectedNode.Tag.ToString() == "0")
                {
                    SelectPath = Path.Combine(GlobalParams.DataPath, "");
                }
                else
                {
                    SelectFolderID = int.Parse(tcFolder.SelectedNode.Tag.ToString());
                    SelectPath = Path.Combine(GlobalParams.DataPath, tcFolder.SelectedNode.FullPath.Substring(3, tcFolder.SelectedNode.FullPath.Length - 3));
                }

                int GroupId = 0;
                List<string> iscreate = new List<string>();
                for (int i = 0; i < temp.Count; i++)
                {
                    string strFolderID = "";
                    // The source folder, minus its first three characters, is rebuilt under the
                    // target. With SelectPath E:\Data and folder D:\Work\A the key is
                    // E:\Data\Work\A. A file directly in D:\ maps to SelectPath itself.
                    string fullfolderPath = Path.Combine(SelectPath, temp[i][7].Substring(3, temp[i][7].Length - 3));
                    // A null lookup means the folder is not known yet, so SplitCreateFolder is
                    // asked to create it. If the key is still missing afterwards, a warning is
                    // shown and the method returns before bw is started.
                    if (HasFolder[fullfolderPath.ToLower()] == null)
                    {
                        SplitCreateFolder(SelectFolderID, SelectPath, temp[i][7].Substring(3, temp[i][7].Length - 3));
                        if (HasFolder[fullfolderPath.ToLower()] == null)
                        {
                            MessageBox.Show("创建目录失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        strFolderID = HasFolder[fullfolderPath.ToLower()].ToString();

                    }
                    else
                    {
                        strFolderID = HasFolder[fullfolderPath.ToLower()].ToString();
                    }
                    string[] str = new string[5];
                    str[0] = strFolderID.ToString();
                    str[1] = fullfolderPath;
                    str[2] = temp[i][0];
                    str[3] = Path.Combine(temp[i][7], temp[i][0]); ;//是目標位置的完整檔名，導入需要得到原來文件
                    str[4] = GroupId.ToString();//多線程導入標記為同一次導入的同一組，執行完多線程後，相同的文件設置為重復
                    // GroupId goes up by one per file, so within a single call every row gets its
                    // own number, counting from 0.
                    GroupId++;
                    Savefileinfo.Add(str);
                }
                GC.Collect();
                Application.DoEvents();
                tsslState.Text = "正在保存文件";
                // Worktype tells the worker that this run is the Is_SaveFile2 step. The IsBusy
                // guard avoids RunWorkerAsync's exception; if bw is already running, no new run is
                // started here.
                Worktype = WorkType.Is_SaveFile2;
                Application.DoEvents();
                if (!bw.IsBusy)
                    bw.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "錯誤提示");
            }
        }
        /// <summary>
        /// 导入文件
        /// </summary>
        private void import_file()
        {
            // If the import list still has items, the user is asked before continuing, because a
            // new import clears it. On first use, the list, its tab and the split view that holds
            // it are built instead.
            if (lvImportfile != null)
            {
                if (lvImportfile.Items.Count > 0)
                {
                    if (MessageBox.Show("之前导入的文件还未保存,再次导入会清空之前的文件,是否继续", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }
            }
            else
            {
                // The columns are created once, in display order: name, size, type, lock,
                // modified, accessed, created, path. Sorting goes through lvwColumnSorter, and
                // click, drag and check events go to the form's handlers.
                lvImportfile = new DoubleBufferListView();
                ColumnHeader clh1 = new ColumnHeader();
                clh1.Width = 150;
                clh1.Text = "名称";
                ColumnHeader clh2 = new ColumnHeader();
                clh2.Width = 60;
                clh2.Text = "大小";
                ColumnHeader clh3 = new ColumnHeader();
                clh3.Width = 60;
                clh3.Text = "类型";
                ColumnHeader clh4 = new ColumnHeader();
                clh4.Width = 80;
                clh4.Text = "锁定状态";
                ColumnHeader clh5 = new ColumnHeader();
                clh5.Width = 80;
                clh5.Text = "修改日期";
                ColumnHeader clh6 = new ColumnHeader();
                clh6.Width = 80;
                clh6.Text = "访问日期";
                ColumnHeader clh7 = new ColumnHeader();
                clh7.Width = 80;
                clh7.Text = "创建日期";
                ColumnHeader clh8 = new ColumnHeader();
                clh8.Width = 300;
                clh8.Text = "文件路径";
                this.lvImportfile.Columns.Add(clh1);
                this.lvImportfile.Columns.Add(clh2);
                this.lvImportfile.Columns.Add(clh3);
                this.lvImportfile.Columns.Add(clh4);
                this.lvImportfile.Columns.Add(clh5);
                this.lvImportfile.Columns.Add(clh6);
                this.lvImportfile.Columns.Add(clh7);
                this.lvImportfile.Columns.Add(clh8);
                this.lvImportfile.View = System.Windows.Forms.View.Details;
                this.lvImportfile.FullRowSelect = true;
                this.lvImportfile.CheckBoxes = true;
                this.lvImportfile.GridLines = true;
                this.lvImportfile.UseCompatibleStateImageBehavior = false;
                //点击显示
                this.lvImportfile.Click += new EventHandler(previewImportfile);
                //绑定ListView列表头的点击
                this.lvImportfile.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvw_ColumnClick);
                this.lvImportfile.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listViewImport_ItemDrag);
                this.lvImportfile.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listView_ItemChecked);
                this.lvImportfile.ListViewItemSorter = lvwColumnSorter;
                this.lvImportfile.ContextMenuStrip = this.rmnuFile;
                lvstatus.Text = "正在导入文件,请耐心等待……";
                lvstatus.Visible = false;
                // The split view puts the import list in Panel1 and a TabbedGroups for the result
                // tabs in Panel2. Panel2 starts collapsed and is collapsed again on every accepted
                // search.
                oneseftsp = new SplitContainer();
                oneseftsp.Orientation = Orientation.Horizontal;
                oneseftsp.SplitterDistance = 50;
                oneseftsp.Dock = DockStyle.Fill;
                oneseftsp.Panel2.AutoScroll = false;
                this.lvImportfile.Dock = DockStyle.Fill;
                oneseftsp.Panel1.Controls.Add(this.lvImportfile);
                tbgImportFile = new TabbedGroups();
                tbgImportFile.Top = 0;
                tbgImportFile.Left = 0;
                tbgImportFile.Dock = DockStyle.Fill;
                tbgImportFile.PageCloseRequest += tbgImportFile_PageCloseRequest;
                tbgImportFile.PageChanged += tbgImportFile_PageChanged;
                oneseftsp.Panel2.Controls.Add(tbgImportFile);
                oneseftsp.Panel2Collapsed = true;
                CreateNewTab(Common.TabType.importfile, false, "导入文件", oneseftsp);

            }
            // The status counters are cleared before the search dialog opens, whatever the user
            // chooses next.
            file_count.Text = "";
            tsslAlikeNum.Text = "";
            tsslNotLikeNum.Text = "";
            tsslLikeNum.Text = "";
            // The modal search dialog opens with folderID 99. Its AutoFiles flag is checked before
            // its DialogResult and sends the work to the automatic scan instead.
            SOLRIFEN.FileSeach.FrmFileSearch frmsea = new SOLRIFEN.FileSeach.FrmFileSearch();
            frmsea.folderID = 99;
            frmsea.cnnInfo = cnnInfo;
            frmsea.CurrentUserInfo = CurrentUserInfo;
            frmsea.ShowDialog();
            isNotItemChecked = true;

            if (frmsea.AutoFiles)
            {
                import_autofile();//自扫描文件整理
            }
            else
            {

                // Only an OK result continues. The chosen files become flist and any existing
                // result lists are emptied. Any other result clears isNotItemChecked and leaves.
                if (frmsea.DialogResult == DialogResult.OK)
                {
                    //转换过就提示当前正在导入！
                    tsslState.Text = "正在导入文件,请耐心等待……";

                    flist = frmsea.fileinfo;
                    if (lvalikefile != null)
                    {

                        lvalikefile.Items.Clear();
                    }
                    if (lvlikefile != null)
                    {
                        lvlikefile.Items.Clear();
                    }
                    if (lvnotlikefile != null)
                    {
                        lvnotlikefile.Items.Clear();
                    }
                    oneseftsp.Panel2Collapsed = true;
                }
                else
                {
                    isNotItemChecked = false;
                    return;
                }

                // Result tab titles are reset to their bare words, dropping any text around 相同, 相似
                // or 不同.
                foreach (Crownwood.DotNetMagic.Controls.TabPage tp in this.tbgImportFile.ActiveLeaf.TabPages)
                {
                    if (tp.Title.Contains("相同"))
                    {
                        tp.Title = "相同";
                    }
                    if (tp.Title.Contains("相似"))
                    {
                        tp.Title = "相似";
                    }
                    if (tp.Title.Contains("不同"))
                    {
                        tp.Title = "不同";
                    }
                }
                
                if (this.flist != null)
                {
                    Application.DoEvents();
                    this.lvImportfile.Items.Clear();
                    toolStripProgressBar1.Visible = true;
                    // The progress bar's Maximum equals the number of files chosen in the search.
                    toolStripProgressBar1.Maximum = flist.Count;

                    // Centres lvstatus over the list. With a list 400 high at Top 0 and a label 20
                    // high, Top becomes 190.
                    lvstatus.Top = lvImportfile.Top + lvImportfile.Height / 2 - lvstatus.Height / 2;
                    lvstatus.Left = lvImportfile.Width / 2 - lvstatus.Width / 2;
                    tsslState.Text = "正在导入文件";
                    Application.DoEvents();

                    Worktype = WorkType.Is_Import;
                    if (!bw.IsBusy)
                        bw.RunWorkerAsync();
                }
            }
        }

        void tbgImportFile_PageChanged(TabbedGroups tg, Crownwood.DotNetMagic.Controls.TabPage tp)
        {
        }        
        /// <summary>
        /// 获取相同的文件列表
        /// </summary>
        /// <param name="flistInput"></param>
        /// <returns></returns>
        public List<ListViewItem> GetAllListViewItems(List<string[]> flistInput)
        {
            // Rows use agSaveFile's 8-column layout. Column 7, a backslash and column 0 form the
            // full path for the icon, and column 2 is the extension. Every item starts checked,
            // and the input order is kept.
            List<ListViewItem> result = new List<ListViewItem>();
            ListViewItem it = null;
            foreach (string[] file in flistInput)
            {
                it = new ListViewItem(file);
                it.Checked = true;//相同文件的全部选中
                listViewIcon(it, file[7] + "\\" + file[0], file[2]);
                result.Add(it);
            }
            return result;
        }

        /// <summary>
        /// 虚模式加载listview，重点优化加载指定量的数据
        /// </summary>
        /// <param name="items"></param>
        /// <param name="LvEdit"></param>
        private void LoadListViewItems(List<ListViewItem> items, ListView LvEdit)
        {
            // Only items.Count is used here. The rows themselves come from CurrentCacheItemsSource
            // in listView_RetrieveVirtualItem, so the caller has to place the same list there.
            LvEdit.Items.Clear();
            LvEdit.CheckBoxes = true;
            LvEdit.GridLines = true;
            LvEdit.FullRowSelect = true;
            LvEdit.VirtualListSize = items.Count;
            //以虚拟模式处理
            LvEdit.VirtualMode = true;
            LvEdit.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(listView_RetrieveVirtualItem);
        }
        /// <summary>
        /// 虚模式下加载数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // Items are served straight from CurrentCacheItemsSource by the requested index. When
            // that list is null or empty, no item is supplied.
            if (this.CurrentCacheItemsSource == null || this.CurrentCacheItemsSource.Count == 0)
            {
                return;
            }
            else
            {
                //理解：虚拟的时候界面载入一部分，滑动的时候，剩余的虚拟部分会根据需要展示的范围重新计算并加载完成
                e.Item = CurrentCacheItemsSource[e.ItemIndex];

                //虚模式下 重复文件的全部选中
                if (e.ItemIndex == CurrentCacheItemsSource.Count)
                {
                    this.CurrentCacheItemsSource = null;
                }
            }
        }
        
        /// <summary>
        /// 右键菜单显示相同或者相似文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowLikeFile(object sender, MouseEventArgs e)
        {

            // On a left click, the run of adjacent rows that share the selected row's BackColor is
            // collected and handed to frm_FileIn. A row has to be selected.
            if (e.Button == MouseButtons.Left)
            {
                ListView lv = sender as ListView;
                Color sc = lv.SelectedItems[0].BackColor;
                int index = lv.SelectedItems[0].Index;
                int nstart = 0;
                List<ListViewItem> addlvsitem = new List<ListViewItem>();
                // The backward scan stops at index 1, so row 0 is never compared, and nstart stays
                // 0 when every earlier row matches. For example, with colors A,A,B,B,B,A and row 3
                // selected, row 1 differs, nstart is 2, and the forward scan collects rows 2 to 4.
                for (int i = index; i > 0; i--)
                {
                    if (sc != lv.Items[i].BackColor)//反向查找需要显示的重复文件
                    {
                        nstart = i + 1;
                        break;
                    }
                }

                for (int i = nstart; i < lv.Items.Count; i++)//正向查找需要显示的重复文件
                {
                    if (sc != lv.Items[i].BackColor)//结束查找
                    {
                        break;
                    }
                    addlvsitem.Add(lv.Items[i]);
                }
                // frm_FileIn gets the group together with the identical-file list and the import
                // list. It opens modally, so this handler waits until it closes.
                frm_FileIn frm = new frm_FileIn();
                frm.frmMain = this;
                frm.ListItems = addlvsitem;
                frm.ListView2 = lvalikefile;
                frm.ListView3 = lvImportfile;
                frm.ShowInTaskbar = false;
                frm.Text = "相同文件处理";
                frm.ShowDialog();
            }

        }
        /// <summary>
        /// 一键清除所有重复文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLike_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要删除所有相同的文件吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            ListView lv = null;
            // The list to clean is chosen by the active tab title. Any other tab, or an empty
            // identical-file list, returns with nothing changed.
            switch (this.tabGroups.ActiveTabPage.Title)
            {
                case "导入文件":
                    lv = lvImportfile;
                    break;
                case "全部":
                    lv = lvallfile;
                    break;
                default:
                    break;
            }
            if (lv == null || this.lvalikefile == null || this.lvalikefile.Items.Count == 0)
            {
                return;
            }

            this.toolStripProgressBar1.Visible = true;
            this.toolStripProgressBar1.Value = 0;
            this.toolStripProgressBar1.Maximum = lvalikefile.Items.Count;
            this.tsslState.Text = "正在处理一键清除操作，请稍候...";
            this.file_count.Text = "";
            this.tsslAlikeNum.Text = "";
            this.tsslNotLikeNum.Text = "";
            this.tsslLikeNum.Text = "";
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            Color color;
            // Example: colors A,A,B,B remove rows 1 and 3 and keep A and the first B, which is
            // painted white. That gives delNums 2 and three progress steps.
            color = this.lvalikefile.Items[0].BackColor;
            int delNums = 0;
            // Rows with the same color as the current reference color are removed. A row of a
            // different color becomes the new reference and is then painted white. Row 0 is
            // never removed. After each removal, i-- re-tests the row that shifted into slot i, so
            // the loop runs exactly original Count−1 times, which keeps the progress bar within
            // its Maximum.
            for (int i = 1; i < this.lvalikefile.Items.Count; i++)
            {
                if (color == this.lvalikefile.Items[i].BackColor)
                {
                    //删除导入文件中相应的相同文件
                    string path = Path.Combine(this.lvalikefile.Items[i].SubItems[7].Text, this.lvalikefile.Items[i].Text);
                    // Only the first row in the chosen list with the same folder-plus-name path is
                    // removed. The match is exact and case-sensitive.
                    for (int j = 0; j < lv.Items.Count; j++)
                    {
                        string pathname = Path.Combine(lv.Items[j].SubItems[7].Text, lv.Items[j].Text);
                        if (path == pathname)
                        {
                            lv.Items[j].Remove();
                            break;
                        }
                    }

                    this.lvalikefile.Items[i].Remove();
                    i--;
                    delNums++;
                }
                else
                {
                    color = this.lvalikefile.Items[i].BackColor;
                    this.lvalikefile.Items[i].BackColor = Color.White;
                }
                this.toolStripProgressBar1.Value += 1;
                Application.DoEvents();
            }
            //重复文件管理
            string path_reup = Application.StartupPath + "\\" + "ImportFiles.xml";
            XmlDocument xmldoc = new XmlDocument();
            XmlDeclaration xmldecl = xmldoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmldoc.AppendChild(xmldecl);
            XmlElement xmlElem1 = xmldoc.CreateElement("Files");//根元素
            xmlElem1.SetAttribute("AutoExec", "0");
            xmldoc.AppendChild(xmlElem1);
            System.Xml.XmlNode xmlNod2 = xmldoc.CreateElement("FileList");
            for (int i = 0; i < lv.Items.Count; i++)//勾选的导入文件
            {
                if (lv.Items[i].Checked == true)
                {
                    System.Xml.XmlElement xmlEle2 = xmldoc.CreateElement("File");
                    xmlEle2.SetAttribute("Path", lv.Items[i].SubItems[7].Text + "\\" + lv.Items[i].Text);
                    xmlEle2.SetAttribute("FileName", lv.Items[i].SubItems[1].Text);
                    xmlEle2.SetAttribute("FileSize", lv.Items[i].SubItems[4].Text);
                    xmlNod2.AppendChild(xmlEle2);
                }
            }
            xmlElem1.AppendChild(xmlNod2);
            xmldoc.Save(path_reup);

            this.Cursor = Cursors.Default;
            this.toolStripProgressBar1.Visible = false;
            this.tsslState.Text = "一键清除操作完成";
            this.tsslAlikeNum.Text = "共清除 " + delNums.ToString() + " 个相同文件";
        }
    }
}
