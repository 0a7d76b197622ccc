/*
 * Imports files into a checkable list and saves them into the document folder tree. import_file
 * builds the import list on first use, runs the file search dialog, and hands the chosen rows to
 * the background worker bw. The worker receives the job through the Worktype field. AutoSaveFile
 * writes the collected paths to ImportFiles.xml and calls SaveFile. SaveFile maps every folder
 * path under the selected tree node to its id in HasFolder. agSaveFile then turns the XML entries
 * into Savefileinfo rows and creates any missing folders on the way. SaveImportFileToData consumes
 * those rows, stores each file and drops its path from the XML.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

using Crownwood.DotNetMagic.Controls;
using SOLRIFEN.Common.Resources;
using SOLRIFEN.MailProject;
using Do = SOLRIFEN.Utility.SolrifenOpts;
using Dg = SOLRIFEN.GeneralUtility.SOLRIFENFunction;
using SOLRIFEN.Entity;
using SOLRIFEN.FileSeach;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.FormBase;

namespace SOLRIFEN.MainLogin
{
    public partial class FrmMainNew : Form
    {
        #region 导入文件

        /// <summary>
        /// 文件导入
        /// </summary>
        private void import_file()
        {
            // Any exception during import setup is swallowed here, so a failure leaves the UI
            // wherever it stopped and shows no message.
            try
            {
                if (lvImportfile != null)
                {
                    // Importing again clears the list, so existing rows lead to a Yes/No prompt.
                    // Answering No returns before the search dialog opens and keeps the earlier
                    // rows.
                    if (lvImportfile.Items.Count > 0)//如果之前的文档未保存,将提示否则清空
                    {
                        if (MessageBox.Show("之前导入的文档还未保存,再次导入会清空之前的文档,是否继续", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.No)
                        { return; }
                    }
                }
                else
                {
                    // The list, its split container and the preview tab group are built only on
                    // the first import. Later imports reuse them through the fields lvImportfile,
                    // oneseftsp and tbgImportFile.
                    lvImportfile = new DoubleBufferListView();
                    ColumnHeader fileName = new ColumnHeader();
                    fileName.Width = 150;
                    fileName.Text = "名称";

                    ColumnHeader fileSize = new ColumnHeader();
                    fileSize.Width = 60;
                    fileSize.Text = "大小";

                    ColumnHeader fileType = new ColumnHeader();
                    fileType.Width = 60;
                    fileType.Text = "类型";

                    ColumnHeader locks = new ColumnHeader();
                    locks.Width = 80;
                    locks.Text = "锁定状态";

                    ColumnHeader modifyDate = new ColumnHeader();
                    modifyDate.Width = 80;
                    modifyDate.Text = "修改日期";

                    ColumnHeader accessDate = new ColumnHeader();
                    accessDate.Width = 80;
                    accessDate.Text = "访问日期";

                    ColumnHeader createDate = new ColumnHeader();
                    createDate.Width = 80;
                    createDate.Text = "创建日期";

                    ColumnHeader docPath = new ColumnHeader();
                    docPath.Width = 300;
                    docPath.Text = "文档路径";

                    
                    // Column order matters: other methods in this class read SubItems[7] as the
                    // file's directory, so the path column must stay eighth.
                    lvImportfile.Columns.Add(fileName);
                    lvImportfile.Columns.Add(fileSize);
                    lvImportfile.Columns.Add(fileType);
                    lvImportfile.Columns.Add(locks);
                    lvImportfile.Columns.Add(modifyDate);
                    lvImportfile.Columns.Add(accessDate);
                    lvImportfile.Columns.Add(createDate);
                    lvImportfile.Columns.Add(docPath);
                    lvImportfile.View = View.Details;
                    lvImportfile.FullRowSelect = true;
                    lvImportfile.CheckBoxes = true;
                    lvImportfile.GridLines = true;
                    lvImportfile.UseCompatibleStateImageBehavior = false;
                    // A click on a row opens a preview, a right mouse press sets up the file menu,
                    // and checking a row is mirrored to the comparison lists through
                    // listView_ItemChecked.
                    lvImportfile.Click += new EventHandler(previewImportfile);//选择文档预览
                    lvImportfile.ColumnClick += new ColumnClickEventHandler(lvw_ColumnClick);//导入文档列头排序
                    lvImportfile.MouseDown += new MouseEventHandler(FileMenuEnabled);//文档操作右键
                    lvImportfile.ItemDrag += new ItemDragEventHandler(listViewImport_ItemDrag);
                    lvImportfile.ItemChecked += new ItemCheckedEventHandler(listView_ItemChecked); //相似、相同、不同的checkbox状态更改
                    // The list sorts through the shared lvwColumnSorter, which lvw_ColumnClick
                    // drives when a header is clicked.
                    lvImportfile.ListViewItemSorter = lvwColumnSorter;

                    lvImportfile.ContextMenuStrip = rmnuFile;

                    lvstatus.Text = "正在导入文档,请耐心等待……";
                    lvstatus.Visible = false;


                    // Panel1 holds the list and Panel2 holds the preview tabs. Panel2 starts
                    // collapsed, is collapsed again on each new import, and is collapsed when the
                    // last preview tab closes.
                    oneseftsp = new SplitContainer();
                    oneseftsp.Orientation = Orientation.Horizontal;
                    oneseftsp.SplitterDistance = 50;
                    oneseftsp.Dock = DockStyle.Fill;
                    oneseftsp.Panel2.AutoScroll = false;
                    lvImportfile.Dock = DockStyle.Fill;
                    tbgImportFile = new TabbedGroups();
                    tbgImportFile.Top = 0;
                    tbgImportFile.Left = 0;
                    tbgImportFile.Dock = DockStyle.Fill;
                    tbgImportFile.PageCloseRequest += new TabbedGroups.PageCloseRequestHandler(tbgImportFile_PageCloseRequest);
                    oneseftsp.Panel1.Controls.Add(lvImportfile);
                    oneseftsp.Panel2.Controls.Add(tbgImportFile);
                    oneseftsp.Panel2Collapsed = true;


                    // The container becomes a tab titled 导入文档. SaveImportFile matches this exact
                    // title to find lvImportfile.
                    CreateNewTab(Common.TabType.importfile, false, "导入文档", oneseftsp);
                }
                // The search dialog is modal. Its AutoFiles flag, DialogResult and fileinfo are
                // read only after it closes.
                FrmFileSearch frs = new FrmFileSearch();
                frs.folderID = 99;
                frs.cnnInfo = cnnInfo;
                frs.CurrentUserInfo = CurrentUserInfo;
                frs.ShowDialog();
                // isNotItemChecked is raised before the list is refilled, so listView_ItemChecked
                // ignores the check events fired while rows are added. On this path it is lowered
                // again only when the dialog is cancelled.
                isNotItemChecked = true;
                if (frs.AutoFiles)//添加文件自动检入
                {
                    // The automatic check-in path returns at once: the lists are not cleared and
                    // the import worker is not started.
                    import_autofile();
                    return;
                }
                if (frs.DialogResult == System.Windows.Forms.DialogResult.OK)//选择文件
                {
                    tsslState.Text = ("正在导入文档,请耐心等待……");
                    // flist holds one string array per chosen file. import_file_into walks this
                    // same field on the worker.
                    flist = frs.fileinfo;
                    // Old results in the 相同, 相似 and 不同 lists would describe the previous import,
                    // so they are emptied. Each list may not exist yet, hence the null checks.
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
                // Each sub-tab title that contains one of the three keywords is reset to just that
                // keyword, which drops any extra text added to it earlier.
                foreach (Crownwood.DotNetMagic.Controls.TabPage tp in tbgImportFile.ActiveLeaf.TabPages)//导入文档后显示的子选项卡,包括相同、相似、不同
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
                // The list is cleared and the progress bar maximum is set to the row count.
                // import_file_into reports indices 0 to Count-1, one step per row.
                if (flist != null)
                {
                    Application.DoEvents();
                    lvImportfile.Items.Clear();
                    toolStripProgressBar1.Visible = true;
                    toolStripProgressBar1.Maximum = flist.Count;
                    tsslState.Text = "正在导入文档";
                    Application.DoEvents();
                    this.Worktype = FrmMainNew.WorkType.Is_Import;
                    // If bw is already busy, the import is not started and the cleared list stays
                    // empty.
                    if (!bw.IsBusy) bw.RunWorkerAsync();
                    
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 关闭导入文档预览标签页
        /// </summary>
        /// <param name="tg"></param>
        /// <param name="e"></param>
        private void tbgImportFile_PageCloseRequest(TabbedGroups tg, TGCloseRequestEventArgs e)
        {
            // The close request arrives while the closing page is still counted, so a count of 1
            // means the last preview is going and the empty preview pane is hidden.
            if (this.tbgImportFile.ActiveLeaf.TabPages.Count == 1)//只有当前一个预览标签
            {
                this.oneseftsp.Panel2Collapsed = true;
            }
        }

        /// <summary>
        /// 双向选择checkbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            try
            {
                // During bulk loading the flag is set, so the check events raised by the new rows
                // are not mirrored to the other lists.
                if (isNotItemChecked)
                    return;
                // The cast throws if the sender is not a ListView, and the catch below ends the
                // handler quietly.
                ListView lv = (ListView)sender;
                if (lv == null)
                {
                    return;
                }
                if (e.Item == null)
                {
                    return;
                }
                string str = sender.ToString();
                bool isChecked = false;
                if (e.Item.Checked)
                {
                    isChecked = true;
                }
                // Rows are matched across the lists by directory (SubItems[7]) and file name, both
                // compared case-insensitively. For example, checking "A.doc" in "D:\X" in the 相似
                // list also checks "a.DOC" in "d:\x" in each of the other lists.
                if (lvalikefile != null)
                {
                    // Only the first matching row in each list is updated, because each loop
                    // breaks after its first hit.
                    for (int i = 0; i < lvalikefile.Items.Count; i++)//相同
                    {
                        if (lvalikefile.Items[i].SubItems[7].Text.ToLower() == e.Item.SubItems[7].Text.ToLower()
                            && lvalikefile.Items[i].Text.ToLower() == e.Item.Text.ToLower())
                        {
                            lvalikefile.Items[i].Checked = isChecked;
                            break;
                        }
                    }
                }
                if (lvlikefile != null)
                {
                    for (int i = 0; i < lvlikefile.Items.Count; i++)//相似
                    {
                        if (lvlikefile.Items[i].SubItems[7].Text.ToLower() == e.Item.SubItems[7].Text.ToLower()
                            && lvlikefile.Items[i].Text.ToLower() == e.Item.Text.ToLower())
                        {
                            lvlikefile.Items[i].Checked = isChecked;
                            break;
                        }
                    }
                }
                if (lvnotlikefile != null)
                {
                    for (int i = 0; i < lvnotlikefile.Items.Count; i++)//不同
                    {
                        if (lvnotlikefile.Items[i].SubItems[7].Text.ToLower() == e.Item.SubItems[7].Text.ToLower()
                            && lvnotlikefile.Items[i].Text.ToLower() == e.Item.Text.ToLower())
                        {
                            lvnotlikefile.Items[i].Checked = isChecked;
                            break;
                        }
                    }
                }
                if(lvImportfile != null)
                {
                    // The sender's own list is searched too. Its matching row already carries the
                    // new state, so that assignment changes nothing.
                    for (int i = 0; i < lvImportfile.Items.Count; i++)
                    {
                        if (lvImportfile.Items[i].SubItems[7].Text.ToLower() == e.Item.SubItems[7].Text.ToLower()
                            && lvImportfile.Items[i].Text.ToLower() == e.Item.Text.ToLower())
                        {
                            lvImportfile.Items[i].Checked = isChecked;
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 导入文档后台任务的实现
        /// </summary>
        private void import_file_into()
        {
            // Each flist row is sent through bw.ReportProgress with its index as the progress
            // value. The rows are therefore added through the worker's progress reporting and not
            // by this loop. startt and endt are not read afterwards.
            int i = 0;
            DateTime startt = System.DateTime.Now;
            DateTime endt = Import_endTime;
            foreach (string[] item in flist)
            {
                bw.ReportProgress(i, item);
                Application.DoEvents();
                i++;
            }
        }

        /// <summary>
        /// 文件保存
        /// </summary>
        private void SaveImportFileToData()
        {
            try
            {
                // With no rows in Savefileinfo, nothing is saved and no message appears.
                if (Savefileinfo.Count > 0)
                {
                    bool Fromxml = false;
                    XmlFiles xmlDoc = null;

                    // ImportFiles.xml in the startup folder holds the paths still waiting to be
                    // saved. Without it, files are saved but no list is updated.
                    string filepath = Application.StartupPath + "\\ImportFiles.xml";
                    if (File.Exists(filepath))
                    {

                        Fromxml = true;
                        xmlDoc = new XmlFiles(filepath);
                    }


                    foreach (string[] item in Savefileinfo)
                    {
                        // Each row is reported with progress 0 before its save is tried, so it
                        // reaches the progress handler even if the save then fails.
                        bw.ReportProgress(0, item);

                        // Savefileinfo rows are laid out as [0] folder id, [1] folder path, [2]
                        // file name, [3] full source path and [4] sequence number. A file that
                        // fails is reported, left in the XML list, and the rest are still saved.
                        try
                        {
                            Dg.SaveFile(this.cnnInfo, this.CurrentUserInfo.CurrentUser, int.Parse(item[0]), item[2], item[3], item[1]);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            continue;
                        }
                        if (Fromxml)
                        {
                            // XPath string literals cannot escape quotes. A path that contains an
                            // apostrophe is therefore wrapped in double quotes, and any other path
                            // in single quotes. A path that holds both kinds of quote still fails
                            // to parse and ends in the catch, which shows the error.
                            string pathLiteral = item[3].Contains("'") ? "\"" + item[3] + "\"" : "'" + item[3] + "'";
                            XmlNode _node = xmlDoc.FindNode("Files/FileList/File[@Path=" + pathLiteral + "]");
                            XmlNode _pnode = _node != null ? _node.ParentNode : null;
                            if (_pnode != null)
                            {
                                _pnode.RemoveChild(_node);
                                // The XML is saved after every removal, so at any point the file
                                // on disk lists only the paths not yet stored.
                                xmlDoc.Save(filepath);
                            }
                        }

                    }
                    // Returns after the loop whether or not individual files failed; per-file
                    // errors were already shown one by one.
                    return;

                }
            }
            catch (Exception ex)
            {
                // An exception outside the per-file try, such as an unreadable XML file, stops the
                // whole loop. Files saved before it stay saved.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void AutoSaveFile()
        {
            try
            {
                // Compares the collected files, writes their paths to ImportFiles.xml, and starts
                // the save through SaveFile. Any exception is shown as a warning.
                tsslState.Text = ("处理相同文档中");

                Stopwatch stw = new Stopwatch();
                stw.Start();
                // The flag is raised here and not lowered in this method, so list check mirroring
                // stays off afterwards.
                isNotItemChecked = true;
                // The transfer data is cleared through Do before the comparison starts. The
                // returned flag is not checked.
                bool tt = Do.solrifen_fileTranClear(cnnInfo);
                string doctps = Do.GetFileType(this.cnnInfo, "");
                string[] ws = System.Text.RegularExpressions.Regex.Split(doctps, ";", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // A row with an empty first field and "0" in field 9 is reported before the
                // comparison begins.
                string[] str = new string[11];
                str[9] = "0";
                str[0] = "";
                bw.ReportProgress(0, str);
                List<string[]> flist = new List<string[]>();
                // Only Trantype 0 or 1 does any comparing or saving; other values end after the
                // reset row is reported.
                if (Trantype == 0 || Trantype == 1)
                {
                    //整理 相同相似文档列表
                    this.lvalikefile.Items.Clear();
                    FolderTotalFileTranAlike();
                    // Trans_List is taken as it stands after FolderTotalFileTranAlike runs. Later
                    // rows whose first field equals an earlier one, ignoring case, are removed.
                    // For example, rows "C:\a.doc", "c:\A.DOC" and "C:\b.doc" leave "C:\a.doc" and
                    // "C:\b.doc". k-- keeps the index on the row that shifted into the removed
                    // slot.
                    for (int i = 0; i < Trans_List.Count - 1; i++)
                    {
                        for (int k = i + 1; k < Trans_List.Count; k++)
                        {
                            if (Trans_List[k][0].ToLower() == Trans_List[i][0].ToLower())
                            {
                                Trans_List.RemoveAt(k);
                                k--;
                            }
                        }
                    }

                    // The XML written is <Files><FileList><File
                    // Path="..."/>...</FileList></Files>, with one File element per remaining
                    // path.
                    XmlDocument xmlDoc = new XmlDocument();
                    XmlDeclaration decl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                    xmlDoc.AppendChild(decl);

                    //创建根节点
                    XmlElement root = xmlDoc.CreateElement("Files");
                    xmlDoc.AppendChild(root);

                    XmlNode node = xmlDoc.CreateElement("FileList");

                    for (int i = 0; i < Trans_List.Count; i++)
                    {
                        XmlElement xe = xmlDoc.CreateElement("File");
                        xe.SetAttribute("Path", Trans_List[i][0].ToString());
                        node.AppendChild(xe);
                    }
                    root.AppendChild(node);

                    string filepath = Application.StartupPath + "\\ImportFiles.xml";
                    // The file is overwritten on every run, so paths left over from an earlier run
                    // are lost. SaveFile reads it straight back through agSaveFile.
                    xmlDoc.Save(filepath);
                    SaveFile();
                    // After saving, each HTrans_List entry removes the first Trans_List row with
                    // the same first field. This comparison is case-sensitive, unlike the dedupe
                    // above.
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
                MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
        }
        private void SaveFile()
        {
            try
            {
                // Both collections are rebuilt on each call. HasFolder maps lowercased full paths
                // to folder ids, and agSaveFile later adds folders it creates.
                Savefileinfo.Clear();
                HasFolder.Clear();
                // An untagged node or tag "0" means the root. Its path is GlobalParams.DataPath
                // with id "0", and every folder under it is collected.
                if (tcFolder.SelectedNode.Tag == null || tcFolder.SelectedNode.Tag.ToString() == "0")
                {
                    HasFolder.Add(GlobalParams.DataPath.ToLower(), "0");
                    GetSubfolder(0, GlobalParams.DataPath);
                }
                else
                {
                    // For any other node, the folder path comes from the database through
                    // Dg.GetFolderPath, and only that folder's subtree is collected.
                    int seleFolderID = int.Parse(tcFolder.SelectedNode.Tag.ToString());
                    string cpath = Dg.GetFolderPath(this.cnnInfo, seleFolderID, "");
                    HasFolder.Add(cpath.ToLower(), seleFolderID.ToString());
                    GetSubfolder(seleFolderID, cpath);
                }
                // agSaveFile depends on HasFolder being filled for the target subtree first, so
                // this call must come after the collection.
                agSaveFile();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 执行外部线程遍历
        /// </summary>
        /// <param name="ParentFolderID">父ID</param>
        /// <param name="ParentPath">父路径</param>
        public void GetSubfolder(int ParentFolderID, string ParentPath)
        {
            try
            {
                #region 方法2

                // Child folders are collected depth first. Each child path is its parent path
                // combined with the folder name, for example "D:\Data" plus "Docs" gives
                // "D:\Data\Docs", stored lowercased with the folder's id.
                List<SOLRIFEN_FolderTree> folderlist = Do.SelectChildFolder(this.cnnInfo, ParentFolderID);
                string cpath = "";
                foreach (SOLRIFEN_FolderTree folder in folderlist)
                {
                    // A duplicate key makes Add throw. That entry is skipped, but cpath has
                    // already been combined, so recursion into the folder's children still goes
                    // on.
                    try
                    {
                        cpath = Path.Combine(ParentPath, folder.FolderName);
                        HasFolder.Add(cpath.ToLower(), folder.Id.ToString());
                    }
                    catch
                    {
                    }
                    // Each child is queried for its own children, and recursion happens only when
                    // it has some. An error in a query ends that level quietly through the outer
                    // catch.
                    List<SOLRIFEN_FolderTree> folderlist1 = Do.SelectChildFolder(this.cnnInfo, folder.Id);
                    if (folderlist1.Count > 0)
                    {
                        GetSubfolder(folder.Id, cpath);
                    }
                }

                #endregion
            }
            catch
            {

            }
        }
        /// <summary>
        /// Turns the entries of ImportFiles.xml into save rows under the selected folder and
        /// rebuilds each file's directory under it. It then starts bw with Worktype Is_SaveFile2.
        /// </summary>
        private void agSaveFile()
        {
            try
            {
                List<string[]> fff = new List<string[]>();
                string filepath = Application.StartupPath + "\\ImportFiles.xml";
                XmlFiles xmlDoc = null;
                // The XML file must already exist. AutoSaveFile writes it just before this runs
                // through SaveFile, and a missing file ends in the catch message.
                xmlDoc = new XmlFiles(filepath);

                XmlNodeList xnf = xmlDoc.GetNodeList("Files/FileList");

                for (int i = 0; i < xnf.Count; i++)
                {
                    
                    // Only paths that still exist on disk produce a row. Each row has eight
                    // fields: name, size, extension, lock text, three times and directory.
                    string path = xnf.Item(i).Attributes["Path"].Value.Trim();
                    if (File.Exists(path))
                    {
                        string[] fs = new string[8];
                        FileInfo fi = new FileInfo(path);
                        fs[0] = fi.Name;
                        //获取文件大小
                        double num = fi.Length / 1024;
                        if (num < 1024)
                            fs[1] = num.ToString("0.00") + "KB";
                        else
                            fs[1] = (Convert.ToDouble(num / 1024)).ToString("0.00") + "MB";
                        // The extension is the text after the last dot, for example
                        // "report.v2.doc" gives "doc". A name with no dot gives LastIndexOf -1, so
                        // the whole name is used: "README" gives "readme".
                        string extension = fi.Name.Substring(fi.Name.LastIndexOf(".") + 1, fi.Name.Length - fi.Name.LastIndexOf(".") - 1);//得到后辍名
                        
                        string tps = extension.ToLower();
                        fs[2] = tps.ToString();//类型
                        fs[3] = "未锁定";
                        fs[4] = fi.LastWriteTime.ToString();
                        fs[5] = fi.CreationTime.ToString();
                        fs[6] = fi.LastAccessTime.ToString();
                        fs[7] = fi.DirectoryName.ToString();
                        fff.Add(fs);
                        System.Windows.Forms.Application.DoEvents();

                        // RemoveAll clears that node's attributes and children only in memory.
                        // This method never saves the XML file.
                        xnf.Item(i).RemoveAll();
                    }
                }
                float filesizelen = 0;
                for (int i = fff.Count - 1; i >= 0; i--)
                {
                    if (fff[i][1].Contains("MB"))
                        filesizelen += Convert.ToSingle((fff[i][1].Replace("MB", ""))) * 1024;
                    else
                        filesizelen += Convert.ToSingle((fff[i][1].Replace("KB", "")));
                }
                int ParentFolderID = 0;
                string ParentPath = "";
                // The target base path is DataPath for the root node. For any other node it is
                // DataPath joined with the node's FullPath minus its first three characters.
                if (tcFolder.SelectedNode.Tag == null || tcFolder.SelectedNode.Tag.ToString() == "0")
                {
                    ParentPath = Path.Combine(GlobalParams.DataPath, "");
                }
                else
                {
                    ParentFolderID = int.Parse(tcFolder.SelectedNode.Tag.ToString());
                    ParentPath = Path.Combine(GlobalParams.DataPath, this.tcFolder.SelectedNode.FullPath.Substring(3, this.tcFolder.SelectedNode.FullPath.Length - 3));
                }
                int cct = 0;
                List<string> folderid = new List<string>();
                for (int i = 0; i < fff.Count; i++)
                {
                    string FoldeID = "";
                    // The file's directory loses its first three characters before it is joined
                    // under the target. For example, "D:\Scan\Old" becomes "Scan\Old", so the
                    // source tree below the drive is rebuilt under ParentPath.
                    string CurrentFolder = Path.Combine(ParentPath, fff[i][7].Substring(3, fff[i][7].Length - 3));//新创建的文件夹全称;
                    // A lookup that finds no entry returns null, which marks a folder that has to
                    // be created.
                    if (HasFolder[CurrentFolder.ToLower()] == null)
                    {
                        // The return value of SplitCreateFolder is ignored. Success is judged by
                        // checking HasFolder again, since SplitCreateFolder adds every folder it
                        // creates.
                        SplitCreateFolder(ParentFolderID, ParentPath, fff[i][7].Substring(3, fff[i][7].Length - 3));
                        if (HasFolder[CurrentFolder.ToLower()] == null)
                        {
                            MessageBox.Show("创建文件夹失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // One failed folder aborts the whole batch: rows gathered so far are
                            // left in Savefileinfo and the worker is not started.
                            return;
                        }
                        else
                        {
                            FoldeID = HasFolder[CurrentFolder.ToLower()].ToString();
                        }
                    }
                    else
                    {
                        FoldeID = HasFolder[CurrentFolder.ToLower()].ToString();
                    }

                    string[] ts = new string[5];
                    ts[0] = FoldeID.ToString();
                    ts[1] = CurrentFolder;
                    ts[2] = fff[i][0];
                    // ts[3] joins the source directory and file name again. SaveImportFileToData
                    // matches this value against the XML Path attribute.
                    ts[3] = Path.Combine(fff[i][7], fff[i][0]);
                    ts[4] = cct.ToString();
                    cct++;
                    Savefileinfo.Add(ts);
                }
               
                System.GC.Collect();
                System.Windows.Forms.Application.DoEvents();
                tsslState.Text = "正在保存文档";
                // Worktype is assigned before the worker starts, as in import_file, which sets
                // Is_Import before the same call on the same bw.
                Worktype = FrmMainNew.WorkType.Is_SaveFile2;
                System.Windows.Forms.Application.DoEvents();
                if (!bw.IsBusy) bw.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "錯誤提示");
            }
        }
        /// <summary>
        /// 执行文件夹创建
        /// </summary>
        ///  <param name="ParentFolderID">父ID</param>
        ///  <param name="ParentPath">父路径</param>
        ///  <param name="FolderPath">待创建的路径</param>
        private bool SplitCreateFolder(int ParentFolderID, string ParentPath, string FolderPath)
        {
            // Creates each missing segment of a relative folder path below the given parent, one
            // level at a time. Each new id is recorded in HasFolder. Returns false on any failure.
            try
            {
                bool flag = false;
                char[] split = "\\".ToCharArray();
                // The relative path is split on backslashes. For example, "Scan\Old" under
                // "D:\Data" checks "d:\data\scan" and then "d:\data\scan\old", and each new folder
                // becomes the parent of the next.
                string[] SplitPath = FolderPath.Split(split);

                foreach (string str in SplitPath)
                {
                    ParentPath = Path.Combine(ParentPath, str);
                    if (HasFolder[ParentPath.ToLower()] == null)
                    {
                        // A positive id means the folder was created. It is recorded and becomes
                        // the parent id for the next segment.
                        int Id = Do.solrifen_AddFolder(this.cnnInfo, ParentFolderID, str, "");
                        if (Id > 0)
                        {
                            HasFolder.Add(ParentPath.ToLower(), Id);
                            ParentFolderID = Id;
                        }
                        else
                        {
                            // The exception is caught below and turned into false. Folders created
                            // for earlier segments stay in the database and in HasFolder.
                            throw new ArgumentOutOfRangeException("创建文件夹失败");
                        }
                    }
                    else
                    {
                        // An existing segment supplies its stored id as the parent for the next
                        // level, so only the missing tail of the path is created.
                        ParentFolderID = int.Parse(HasFolder[ParentPath.ToLower()].ToString());
                    }
                }
                flag = true;
                return flag;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 将导入的文件保存
        /// </summary>
        private void SaveImportFile()
        {
            try
            {
                ListView lv = null;
                // The list to save is chosen by the exact title of the active main tab. Titles
                // such as 全部 or 回收站 leave lv null and lead to the no-data message. A title not
                // listed returns silently.
                switch (tabGroups.ActiveTabPage.Title.ToString())
                {
                    case "全部":
                        break;
                    case "相似":
                        lv = lvlikefile;
                        break;
                    case "相同":
                        lv = lvalikefile;
                        break;
                    case "不同":
                        lv = lvnotlikefile;
                        break;
                    case "临时文档":
                        break;
                    case "锁定文档":
                        break;
                    case "计划任务":
                        lv = lvplanfile;
                        break;
                    case "近期访问":
                        lv = lvnearfile;
                        break;
                    case "回收站":
                        break;
                    case "查找文档":
                        lv = lvFindFile;
                        break;
                    case "导入文档":
                        lv = lvImportfile;
                        break;
                    default:
                        return;
                }
                if (lv == null)
                {
                    MessageBox.Show("未导入数据,不能保存", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (MessageBox.Show("是否保存" + tabGroups.ActiveTabPage.Title + "的文档？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }
                int sk = 0;
                // The loop stops at the first checked row. sk is only a yes/no test for whether
                // anything is checked.
                for (int i = 0; i < lv.Items.Count; i++)
                {
                    if (lv.Items[i].Checked)
                    {
                        sk++;
                        break;
                    }
                }
                if (sk == 0)
                {
                    MessageBox.Show("请选择待保存的文档！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                List<string> folderid = new List<string>();
                int ParentFolderID = 0;
                string ParentPath = "";
                // Saving into the root (tag "0") or with no node selected is refused. A node with
                // a null Tag would throw here and end in the catch message.
                if (tcFolder.SelectedNode == null || tcFolder.SelectedNode.Tag.ToString() == "0")
                {
                    MessageBox.Show("请选择要保存的文件夹", "提示");
                    return;
                }
                else
                {
                    ParentFolderID = int.Parse(tcFolder.SelectedNode.Tag.ToString());
                    // The target path comes from the database, not from the tree text as in
                    // agSaveFile.
                    ParentPath = Dg.GetFolderPath(this.cnnInfo, ParentFolderID, "");
                }
                Savefileinfo.Clear();
                System.GC.Collect();
                System.Windows.Forms.Application.DoEvents();
                int cct = 0;
                // Every checked row goes into the single selected folder with no subfolders
                // rebuilt, unlike agSaveFile. The rows use the same five-field layout that
                // SaveImportFileToData reads.
                for (int i = 0; i < lv.Items.Count; i++)
                {
                    if (lv.Items[i].Checked)
                    {
                        string[] tss = new string[5];
                        tss[0] = ParentFolderID.ToString();
                        tss[1] = ParentPath;
                        tss[2] = lv.Items[i].Text;
                        tss[3] = Path.Combine(lv.Items[i].SubItems[7].Text, lv.Items[i].Text);
                        tss[4] = cct.ToString();
                        Savefileinfo.Add(tss);
                        cct++;
                    }
                }

                System.GC.Collect();
                tsslAlikeNum.Text = "";
                tsslLikeNum.Text = "";
                tsslNotLikeNum.Text = "";
                tsslState.Text = ("正在保存文档");
                // Worktype and the progress bar maximum are prepared for a save of
                // Savefileinfo.Count rows.
                Worktype = FrmMainNew.WorkType.Is_SaveFile1;
                toolStripProgressBar1.Visible = true;
                toolStripProgressBar1.Maximum = Savefileinfo.Count;
                
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "錯誤提示");
            }
        }

        /// <summary>
        /// Refreshes the file-link window for the row selected in the active main tab. It does
        /// nothing unless that window exists and is visible.
        /// </summary>
        private void showLinkFile()
        {
            try
            {

                if (F_FileLink == null)
                {
                    return;
                }
                if (!F_FileLink.Visible)
                {
                    return;
                }
                string title = tabGroups.ActiveTabPage.Title.ToString();
                ListView lv = null;
                // Only the 全部, 临时文档 and 锁定文档 tabs map to a list. Every other title leaves lv null
                // and the method returns.
                switch (title)
                {
                    case "全部":
                        lv = lvallfile;
                        break;
                    case "临时文档":
                        lv = lvtempfile;
                        break;
                    case "锁定文档":
                        lv = lvlockfile;
                        break;
                    case "相似":
                        break;
                    case "相同":
                        break;
                    case "计划任务":
                        break;
                    case "近期访问":
                        break;
                    case "回收站":
                        break;
                    case "导入文档":
                        break;
                    default:
                        break;
                }
                if (lv == null)
                {
                    return;
                }
                if (!(lv.SelectedItems.Count > 0))
                {
                    return;
                }

                // The row Tag holds the file id.
                string fileid = lv.SelectedItems[0].Tag.ToString();
                // A Tag that is null or not a number throws, and the empty catch below leaves the
                // link window unchanged.
                F_FileLink.fileID = Convert.ToInt32(fileid);
                F_FileLink.cnnInfo = this.cnnInfo;
                F_FileLink.CurrentUserInfo = CurrentUserInfo;
                F_FileLink.showLinkfile();



            }
            catch
            {
            }
        }
        /// <summary>
        /// 定位文件所在文件夹
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                // The list is chosen by keyword in the active import sub-tab title. If a title
                // held more than one keyword, the later check would win.
                string title = tbgImportFile.ActiveTabPage.Title.ToString();
                ListView lv = null;
                if (tbgImportFile.ActiveTabPage.Title.Contains("相似"))
                {
                    lv = lvlikefile;
                }
                if (tbgImportFile.ActiveTabPage.Title.Contains("相同"))
                {
                    lv = lvalikefile;
                }
                if (tbgImportFile.ActiveTabPage.Title.Contains("不同"))
                {
                    lv = lvnotlikefile;
                }
                if (lv == null)
                {
                    return;
                }
                CzWZSelect(lv);

            }
            catch
            {

            }

        }
        /// <summary>
        /// Writes the first selected row's full path into txtCZ. With no row selected, indexing
        /// SelectedItems[0] throws, and the catch leaves the box unchanged.
        /// </summary>
        private void CzWZSelect(ListView lv)
        {
            if (lv.SelectedItems == null)
            {
            }
            else
            {
                if (lv.SelectedItems.Count < 0)
                {
                    return;
                }
                try
                {
                    // The name is joined to the directory in SubItems[7].
                    txtCZ.Text = Path.Combine(lv.SelectedItems[0].SubItems[7].Text, lv.SelectedItems[0].Text);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// 文件属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            try
            {
                ListView lv = null;
                if (tbgImportFile.ActiveTabPage.Title.Contains("相似"))
                {
                    lv = lvlikefile;
                }
                if (tbgImportFile.ActiveTabPage.Title.Contains("相同"))
                {
                    lv = lvalikefile;
                }
                if (tbgImportFile.ActiveTabPage.Title.Contains("不同"))
                {
                    lv = lvnotlikefile;
                }
                if (lv == null)
                {
                    return;
                }
                // filefrom 0 is passed for files opened from the import comparison tabs.
                file_infoshow(lv, 0);
            }
            catch
            {
            }

        }
        /// <summary>
        /// Opens the properties dialog for the first selected row of lv and writes the edited
        /// remark back to that row's tooltip. Any error, including a missing tree selection, is
        /// swallowed.
        /// </summary>
        public void file_infoshow(ListView lv,int filefrom)
        {
            try
            {
                if (lv == null)
                { return; }
                if (lv.SelectedItems == null)
                {
                    return;
                }
                if (lv.SelectedItems.Count == 0)
                {
                    return;
                }
                frm_FileInfo from = new frm_FileInfo();
                // A missing Tag gives file id 0. Otherwise the Tag is converted to an int, and a
                // non-numeric Tag throws into the catch.
                if (lv.SelectedItems[0].Tag == null || lv.SelectedItems[0].Tag == (object)"")
                {
                    from.fileID = 0;
                }
                else
                {
                    from.fileID = Convert.ToInt32(lv.SelectedItems[0].Tag);
                }
                from.filefrom = filefrom;
                from.cnnInfo = this.cnnInfo;
                from.CurrentUserInfo = this.CurrentUserInfo;
                from.filename = lv.SelectedItems[0].Text;
                from.filepath = lv.SelectedItems[0].SubItems[7].Text;
                // typeName is taken from the text of the selected folder tree node, not from the
                // row.
                from.typeName = this.tcFolder.SelectedNode.Text;
                from.remark = lv.SelectedItems[0].ToolTipText;
                from.ShowDialog();
                // The dialog's remark is copied back only after it closes, so edits appear in the
                // row tooltip without reloading the list.
                lv.SelectedItems[0].ToolTipText = from.remark;
            }
            catch
            {
            }
        }
        /// <summary>
        /// 编辑文档
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            try
            {
                string title = tbgImportFile.ActiveTabPage.Title.ToString();
                ListView lvti = null;
                if (tbgImportFile.ActiveTabPage.Title.Contains("相似"))
                {
                    lvti = lvlikefile;
                }
                if (tbgImportFile.ActiveTabPage.Title.Contains("相同"))
                {
                    lvti = lvalikefile;
                }
                if (tbgImportFile.ActiveTabPage.Title.Contains("不同"))
                {
                    lvti = lvnotlikefile;
                }
                // Unlike the other menu handlers here, there is no null check. lvti reaches
                // file_Edit as null when the title holds none of the three keywords.
                file_Edit(lvti, title);

            }
            catch
            {
            }

        }
        #endregion
    }
}
