/*
 * Handles the main form's find, edit and analysis menus. The find menus turn a dialog's answers
 * into a query for SolrifenOpts.solrifen_fileFind, store the rows in searchFileList, and call
 * findfile, which opens or reuses a "查找文档" tab and starts the shared bw worker. The edit menus
 * work only while the IsNewFile flag is set and the active tab is titled "文档编辑"; they pass each
 * command to the single frmfilenew editor, whose EnableControlsEvent sets the undo and redo menu
 * items. The analysis menus copy the checked rows of the list under the active tab into
 * Trans_List, reset the shared counters, set Trantype and Worktype, and start bw. Worktype and the
 * lists must be set before RunWorkerAsync, because one worker serves both search and analysis.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using System.Net.NetworkInformation;

//计划

//工作流

//文档比较
using SOLRIFEN.Utility;
using SOLRIFEN.FileSeach;
using TabPage = Crownwood.DotNetMagic.Controls.TabPage;
namespace SOLRIFEN.MainLogin
{
    public partial class FrmMainNew : Form
    {
        /// <summary>
        /// 查找文档图片链接word转换文字函数
        /// </summary>
        /// <param name="docFileName">文档全路径名称</param>
        /// <param name="findtext">查询字符串</param>
        /// <returns></returns>
        
        public bool Doc2Text(string docFileName, string findtext)
        {
            // Any failure while opening or reading the document, such as a missing file or no Word
            // installed, ends in the catch and returns false, so false can mean either "not found"
            // or "could not read".
            try
            {

                bool findresult = false;
                // Two locals differ only in case: Nothing holds Missing.Value, which tells Word's
                // COM Open call to use its default for an optional argument, while nothing holds a
                // string passed in several other argument positions.
                object nothing = "123";

                // Each call starts its own Word application instance through Office interop, so
                // checking many files means many Word start-ups.
                Microsoft.Office.Interop.Word.ApplicationClass WordA = new Microsoft.Office.Interop.Word.ApplicationClass();

                object wfilename = docFileName;
                Object Nothing = Missing.Value;
                object readOnly = true;

                // Opens the document read-only, so the search cannot change the file.
                Microsoft.Office.Interop.Word.Document WordDoc = WordA.Documents.Open(ref wfilename,
                    ref Nothing, ref readOnly, ref Nothing,
                    ref nothing, ref nothing, ref Nothing, ref nothing, ref nothing,
                    ref Nothing, ref Nothing, ref Nothing, ref Nothing,
                    ref Nothing, ref Nothing, ref Nothing);

                // Content.Text is the document body as plain text; it is copied out before Word
                // closes.
                string s1 = WordDoc.Content.Text;

                // Word is closed and quit before the search, so the instance is released on the
                // success path whatever the result is.
                WordDoc.Close(ref Nothing, ref Nothing, ref Nothing);
                WordA.Quit(ref Nothing, ref Nothing, ref Nothing);

                // IndexOf(string) is case-sensitive and uses the current culture. An empty
                // findtext matches at index 0 and gives true. A null findtext throws, and the
                // catch returns false.
                if (s1.IndexOf(findtext) == -1)
                {
                    findresult = false;
                }
                else
                {
                    findresult = true;
                }
                return findresult;

            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 按属性检索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 

        private void mnuFindbyPorperty_Click(object sender, EventArgs e)
        {
            // Builds a filter string from the dialog's date and size choices and passes it to
            // solrifen_fileFind in mode 3. The name and type searches below use modes 2 and 1 with a
            // plain value instead of a filter.
            try
            {
                // The dialog is modal, and its controls are read directly after it closes, so the
                // result depends on their public fields.
                frm_FindByPorperty findbyname = new frm_FindByPorperty();
                findbyname.ShowDialog();
                // Any result other than OK, including closing the window, abandons the search
                // without touching searchFileList.
                if (findbyname.DialogResult != DialogResult.OK) return;

                DateTime Datetime_form;
                DateTime Datetime_to;
                Datetime_form = new DateTime();
                Datetime_to = new DateTime();
                // The date range comes from the period index. An index outside 0–4, such as -1
                // with nothing selected, leaves both bounds at DateTime.MinValue, so the range
                // covers only that one instant.
                switch (findbyname.cmbtime.SelectedIndex)
                {
                    // "All time": a wide fixed range, far wider than any real file date.
                    case 0:
                        Datetime_form = Convert.ToDateTime("1900-01-01");
                        Datetime_to = Convert.ToDateTime("3000-01-01");
                        break;
                    // Cases 1–3 count back from now by 7 days, 1 month or 1 year, and keep the
                    // far-future upper bound.
                    case 1:
                        Datetime_form = DateTime.Now.AddDays(-7);
                        Datetime_to = Convert.ToDateTime("3000-01-01");
                        break;
                    case 2:
                        Datetime_form = DateTime.Now.AddMonths(-1);
                        Datetime_to = Convert.ToDateTime("3000-01-01");
                        break;
                    case 3:
                        Datetime_form = DateTime.Now.AddYears(-1);
                        Datetime_to = Convert.ToDateTime("3000-01-01");
                        break;
                    // A custom range takes both pickers' values as they are, including their
                    // time-of-day parts.
                    case 4:
                        Datetime_form = findbyname.dtpTimeFrom.Value;
                        Datetime_to = findbyname.dtpTimeTo.Value;
                        break;
                }
                int size_f = 0;
                int size_t = 0;
                // Zero in size_f or size_t means "no bound". Index 1 caps at 100 × 1024 = 102,400;
                // index 2 caps at 104,857,600 (100 MB); index 3 requires at least 104,857,600;
                // index 0 adds no size bound.
                switch (findbyname.cmbFileSize.SelectedIndex)
                {
                    case 1://100k
                        size_t = 100 * 1024;
                        break;
                    case 2:
                        size_t = 100 * 1024 * 1024;
                        break;
                    case 3:
                        size_f = 100 * 1024 * 1024;
                        break;
                    // A custom size uses the numeric value without scaling. Size type 0 makes it a
                    // lower bound and any other type makes it an upper bound, so the two bounds
                    // are never both set here.
                    case 4:
                        if (findbyname.cmbSizetype.SelectedIndex == 0)
                        {
                            size_f = (int)findbyname.nudValue.Value;
                        }
                        else
                        {
                            size_t = (int)findbyname.nudValue.Value;
                        }
                        break;
                }
                // DateTime values are written with the current culture's ToString() between #
                // delimiters. For example, index 1 with size index 1 gives "
                // FileLastDate>=#<now-7d># and FileLastDate<=#<3000-01-01># and FileSize<=102400".
                string sqlstr = " FileLastDate>=#" + Datetime_form + "# and FileLastDate<=#" + Datetime_to + "# ";
                // A value of 0, and any negative custom value, is skipped, so the filter leaves
                // that side of the size range open.
                if (size_f > 0)
                {
                    sqlstr = sqlstr + " and FileSize>=" + size_f;
                }
                if (size_t > 0)
                {
                    sqlstr = sqlstr + " and FileSize<=" + size_t;
                }
                 // Mode 3 passes the filter text. The name and type handlers pass modes 2 and 1
                 // with a plain value, and all three feed findfile through the same searchFileList
                 // field.
                 searchFileList = SolrifenOpts.solrifen_fileFind(cnnInfo, sqlstr, 3);
                findfile();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Shows searchFileList in the "查找文档" tab. It reuses the tab if one exists in the active
        /// leaf, otherwise it builds the list view and tab, and then it starts the background fill.
        /// </summary>
        private void findfile()
        {
            try
            {
                bool findresult = false;
                // Only the active leaf's pages are searched. A matching tab in another leaf is not
                // found, so a new list view and tab are created and lvFindFile is reassigned to
                // the new one.
                foreach (TabPage tabp in tabGroups.ActiveLeaf.TabPages)
                {
                    if (tabp.Title == "查找文档")
                    {
                        tabp.Selected = true;
                        findresult = true;
                        // The old results are cleared before the worker refills the same list
                        // view.
                        lvFindFile.Items.Clear();

                        break;
                    }
                }
                if (!findresult)
                {
                    // The list view has eight columns in a fixed order: name, size, type, lock
                    // state, modified, accessed, created and path. Code that reads SubItems by
                    // index depends on this order, and index 7 is the path column.
                    lvFindFile = new DoubleBufferListView();

                    ColumnHeader column1 = new ColumnHeader();
                    column1.Width = 180;

                    // the text for the column to display
                    column1.Text = "名称";

                    ColumnHeader column2 = new ColumnHeader();
                    column2.Width = 80;

                    // the text for the column to display
                    column2.Text = "大小";
                    ColumnHeader column3 = new ColumnHeader();
                    column3.Width = 60;

                    // the text for the column to display
                    column3.Text = "类型";



                    ColumnHeader column4 = new ColumnHeader();
                    column4.Width = 80;

                    // the text for the column to display
                    column4.Text = "锁定状态";

                    ColumnHeader column5 = new ColumnHeader();
                    column5.Width = 80;

                    // the text for the column to display
                    column5.Text = "修改日期";
                    ColumnHeader column6 = new ColumnHeader();
                    column6.Width = 80;

                    // the text for the column to display
                    column6.Text = "访问日期";
                    ColumnHeader column7 = new ColumnHeader();
                    column7.Width = 80;

                    // the text for the column to display
                    column7.Text = "创建日期";
                    ColumnHeader column8 = new ColumnHeader();
                    column8.Width = 300;

                    // the text for the column to display
                    column8.Text = "文档路径";


                    lvFindFile.Columns.Add(column1);
                    lvFindFile.Columns.Add(column2);
                    lvFindFile.Columns.Add(column3);
                    lvFindFile.Columns.Add(column4);
                    lvFindFile.Columns.Add(column5);
                    lvFindFile.Columns.Add(column6);
                    lvFindFile.Columns.Add(column7);
                    lvFindFile.Columns.Add(column8);

                    lvFindFile.View = View.Details;
                    lvFindFile.FullRowSelect = true;

                    // A single click previews the file and a double click runs the same handler as
                    // the context menu's preview item. Mouse-down runs FileMenuEnabled before the
                    // shared rmnuFile menu opens.
                    lvFindFile.Click += new EventHandler(previewFindfile);
                    lvFindFile.DoubleClick += new EventHandler(rmfilePreview_Click);
                    lvFindFile.ColumnClick += new ColumnClickEventHandler(this.lvw_ColumnClick);
                    lvFindFile.MouseDown += new MouseEventHandler(FileMenuEnabled);
                    lvFindFile.ItemMouseHover += new ListViewItemMouseHoverEventHandler(lvw_ItemMouseHover);
                    // The column sorter object is shared with other lists, and lvw_ColumnClick
                    // drives it when a header is clicked.
                    lvFindFile.ListViewItemSorter = lvwColumnSorter;
                    lvFindFile.GridLines = true;
                    lvFindFile.SmallImageList = imageList1;
                    lvFindFile.ContextMenuStrip = rmnuFile;
                    // The tab's title must stay "查找文档", because the loop above finds the tab again
                    // by that exact text.
                    CreateNewTab(Common.TabType.other, false, "查找文档", lvFindFile);
                }
                // A null result, for example when the query failed, leaves the tab open and empty
                // without starting the worker.
                if (searchFileList != null)
                {
                    // The progress bar's maximum is the number of results, so the worker is
                    // expected to report up to that many steps.
                    toolStripProgressBar1.Maximum = searchFileList.Count;
                    toolStripProgressBar1.Value = 0;
                    toolStripProgressBar1.Visible = true;
                    // DoEvents lets the form repaint the progress bar and tab before the worker
                    // starts.
                    Application.DoEvents();
                    this.Worktype = WorkType.Is_SearchFile;
                    // If bw is already busy, RunWorkerAsync throws InvalidOperationException, and
                    // the catch below reports it in a message box.
                    bw.RunWorkerAsync();
                }
            }
            catch (Exception error_msg)
            {

                MessageBox.Show(error_msg.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
        }

        private void previewFindfile(Object sender, EventArgs e)
        {
            // The preview code is told which list to read by the name string "lvFindFile".
            previewfile("lvFindFile");
        }

        /// <summary>
        /// 按名称查文档
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuFindbyName_Click(object sender, EventArgs e)
        {

            try
            {
                // The generic text dialog is reused by renaming its caption and label for a name
                // search.
                frm_findBytext findbyname = new frm_findBytext();
                findbyname.Text = "按文档名称查找";
                findbyname.label1.Text = "文档名称";
                findbyname.ShowDialog();
                if (findbyname.DialogResult != DialogResult.OK) return;

                string name = findbyname.textBox1.Text;
                // Mode 2 searches by the typed text. An empty box is passed as is.
                searchFileList = SolrifenOpts.solrifen_fileFind(cnnInfo, name, 2);
                findfile();
            }
            catch
            {

            }
        }
        /// <summary>
        /// 按类型查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuFindbyType_Click(object sender, EventArgs e)
        {
            try
            {
                // The type dialog receives the connection and user info, and fills filetype from
                // them.
                frm_FindByType findbyname = new frm_FindByType();
                findbyname.cnnInfo = cnnInfo;
                findbyname.CurrentUserInfo = CurrentUserInfo;
                findbyname.ShowDialog();
                if (findbyname.DialogResult != DialogResult.OK) return;

                string type = findbyname.filetype;
                // Mode 1 searches by the chosen type. Exceptions from the dialog or the query are
                // swallowed, and the menu then does nothing.
                searchFileList = SolrifenOpts.solrifen_fileFind(cnnInfo, type, 1);
                
                findfile();
            }
            catch
            {

            }
        }
       
        #region 文档编辑
        /// <summary>
        /// 撤销
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnufileundo_Click(object sender, EventArgs e)
        {
            try
            {
                // Every edit command needs both guards: an editor must exist (IsNewFile) and its
                // tab must be the one showing. A shortcut pressed on another tab is ignored.
                if (!IsNewFile) return;
                if (tabGroups.ActiveTabPage.Title != "文档编辑") return;
                // Undo history is kept inside frmfilenew, which reports stack changes back through
                // EnableControls.
                frmfilenew.fileundo();

            }
            catch
            {

            }
        }
        /// <summary>
        /// 重做
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnufileredo_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsNewFile) return;
                if (tabGroups.ActiveTabPage.Title != "文档编辑") return;
                frmfilenew.fileredo();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Cut, copy, paste and select-all act straight on the editor's RichTextBox and use the
        /// system clipboard.
        /// </summary>
        private void mnufileCut_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsNewFile) return;
                if (tabGroups.ActiveTabPage.Title != "文档编辑") return;
                frmfilenew.richTextBox1.Cut();
            }
            catch
            {

            }
        }

        private void mnufileCopy_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsNewFile) return;
                if (tabGroups.ActiveTabPage.Title != "文档编辑") return;
                frmfilenew.richTextBox1.Copy();
            }
            catch
            {

            }
        }

        private void mnufilepaste_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsNewFile) return;
                if (tabGroups.ActiveTabPage.Title != "文档编辑") return;
                frmfilenew.richTextBox1.Paste();
            }
            catch
            {

            }
        }

        private void mnufileSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsNewFile) return;
                if (tabGroups.ActiveTabPage.Title != "文档编辑") return;
                frmfilenew.richTextBox1.SelectAll();
            }
            catch
            {

            }
        }

        private void mnufiletxtDel_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsNewFile) return;
                if (tabGroups.ActiveTabPage.Title != "文档编辑") return;
                // Setting SelectedText to an empty string deletes the selection without putting it
                // on the clipboard.
                frmfilenew.richTextBox1.SelectedText = "";
            }
            catch
            {

            }
        }

        private void mnufiletextSearch_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsNewFile) return;
                if (tabGroups.ActiveTabPage.Title != "文档编辑") return;
                FrmFind findbyname = new FrmFind();

                findbyname.ShowDialog();
                // Only Cancel aborts, so any other dialog result runs the search.
                if (findbyname.DialogResult == DialogResult.Cancel) return;
                // RichTextBox.Find(string) searches the whole text and selects the first match. It
                // returns -1 with no match, and that result is ignored here.
                frmfilenew.richTextBox1.Find(findbyname.textBox1.Text);
            }
            catch
            {

            }
        }
        /// <summary>
        /// 新建文档
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnufileNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one editor exists at a time. When one is open, the menu brings its tab
                // forward instead of making a second. If that tab is not in the active leaf,
                // nothing happens.
                if (IsNewFile)
                {
                    foreach (TabPage tabp in tabGroups.ActiveLeaf.TabPages)
                    {
                        if (tabp.Title == "文档编辑")
                        {
                            tabp.Selected = true;
                            return;
                        }
                    }
                }
                else
                {
                    // Empty filefullname and filename mark a document that has not been saved yet.
                    frmfilenew = new frm_FileNew();
                    frmfilenew.IsChange = false;
                    frmfilenew.filefullname = "";
                    frmfilenew.filename = "";
                    CreateNewTab(Common.TabType.filenew, false, "文档编辑", frmfilenew);
                    IsNewFile = true;
                    mnufileSave.Enabled = true;
                    mnufileClose.Enabled = true;
                    // The event handler is attached after the tab is created, so the undo and redo
                    // menus follow the new editor's stacks from then on.
                    frmfilenew.EnableControlsEvent += new frm_FileNew.EnableControls(EnableControls);
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// 导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnufileImport_Click(object sender, EventArgs e)
        {
            try
            {
                // With an editor already open, importing is refused so that unsaved text is not
                // replaced. The warning appears only when the editor tab is in the active leaf.
                if (IsNewFile)
                {
                    foreach (TabPage tabp in tabGroups.ActiveLeaf.TabPages)
                    {
                        if (tabp.Title == "文档编辑")
                        {
                            tabp.Selected = true;
                            MessageBox.Show("已经在有文档在编辑,请先保存退出后再导入", "提示信息");
                            return;
                        }
                    }
                }
                else
                {
                    OpenFileDialog dlg = new OpenFileDialog();
                    // The filter order is txt, rtf, doc, docx. The loading itself is done by the
                    // editor's showfiletext.
                    dlg.Filter = "文本文档(*.txt)|*.txt|RTF文档|*.rtf|Word文档(*.doc)|*.doc|Word文档(*.docx)|*.docx";
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        string filefullname = dlg.FileName;

                        frmfilenew = new frm_FileNew();
                        frmfilenew.IsChange = false;
                        frmfilenew.filefullname = "";
                        frmfilenew.filename = "";
                        // The file's content is loaded while filefullname stays empty, so a later
                        // save treats the document as new rather than overwriting the imported
                        // file.
                        frmfilenew.showfiletext(filefullname);
                        IsNewFile = true;
                        mnufileSave.Enabled = true;
                        mnufileClose.Enabled = true;
                        frmfilenew.EnableControlsEvent += new frm_FileNew.EnableControls(EnableControls);
                        // Unlike the new-document menu, this creates the tab last, after the
                        // content is loaded and the event is hooked.
                        CreateNewTab(Common.TabType.filenew, false, "文档编辑", frmfilenew);
                        
                    }

                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnufileSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsNewFile) return;
                if (tabGroups.ActiveTabPage.Title != "文档编辑") return;
                // Saving is skipped when the editor reports no change since the last load or save.
                if (!frmfilenew.IsChange) return;
                savefile();
                
            }
            catch
            {

            }
        }

        /// <summary>
        /// 关闭当前文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnufileClose_Click(object sender, EventArgs e)
        {
            try
            {
                // The title check comes first, so the tab removed below is always the editor's own
                // tab.
                if (tabGroups.ActiveTabPage.Title != "文档编辑") return;
                if (!IsNewFile) return;
                if (frmfilenew.IsChange)
                {
                    // Yes saves and then closes, No closes without saving, and Cancel keeps the
                    // editor open.
                    DialogResult dlgr = MessageBox.Show("文档已经变更，是否保存?", "提示", MessageBoxButtons.YesNoCancel);
                    if (dlgr == DialogResult.Cancel)
                    {
                        return;
                    }
                    else if (dlgr == DialogResult.Yes)
                    {
                        savefile();

                    }

                }
                // If savefile throws, execution jumps to the catch, so this reset is skipped and
                // the editor stays open with its state intact.
                frmfilenew = null;
                IsNewFile = false;
                IsEditfile = false;
                editfileID = 0;
                // The active tab is removed from the active leaf. This is the editor tab, as
                // checked above.
                tabGroups.ActiveLeaf.TabPages.Remove(tabGroups.ActiveTabPage);



                // All four edit-state menus are disabled until a new or imported document sets
                // them again.
                mnufileClose.Enabled = false;
                mnufileSave.Enabled = false;
                mnufileundo.Enabled = false;
                mnufileredo.Enabled = false;

            }
            catch
            {

            }
        }

        private void mnufileInfo_Click(object sender, EventArgs e)
        {
            // Forwards to the list context-menu handler, so both menus show the same information.
            rmfileInfo_Click(sender, e);
        }

        /// <summary>
        /// 编辑事件,使控件状态签返回主窗体响应
        /// </summary>
        /// <param name="UndoStack"></param>
        /// <param name="RedoStack"></param>
        private void EnableControls(List<UndoElement> UndoStack, List<UndoElement> RedoStack)
        {
            try
            {
                // Undo is enabled only when the undo stack holds more than one element. For
                // example, a count of 1 disables it and a count of 2 enables it.
                if (UndoStack.Count > 1)
                {
                    mnufileundo.Enabled = true;

                }
                else
                {
                    mnufileundo.Enabled = false;
                }
                // Redo is enabled as soon as the redo stack holds any element.
                if (RedoStack.Count > 0)
                {
                    mnufileredo.Enabled = true;
                }
                else
                {
                    mnufileredo.Enabled = false;
                }
            }
            catch
            {

            }
        }
        #endregion

        private void picFileMove_MouseClick(object sender, MouseEventArgs e)
        {
            filemove();
        }
        /// <summary>
        /// 搬家前检查所选文件夹的磁盘空间
        /// </summary>
        private void filemove()
        {
            try
            {
                // The list is looked up in the process's current working directory, which can
                // differ from the program's folder after a file dialog changes it.
                string FilesXmlFile = Directory.GetCurrentDirectory() + "\\MoveFiles.xml";
                if(!File.Exists(FilesXmlFile))
                {
                    MessageBox.Show("暂时没有需要搬家的文档！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return; 
                }
                //检测磁盘空间
                try
                {
                    // The user picks a target folder, and only that folder's drive is checked for
                    // space.
                    FolderBrowserDialog folderDialog = new FolderBrowserDialog();
                    folderDialog.ShowNewFolderButton = true;
                    folderDialog.Description = "请选择搬家文档的文件夹：";
                    if (folderDialog.ShowDialog() == DialogResult.OK)
                    {
                        // GetPathRoot reduces the choice to its drive root. For example,
                        // "D:\Backup\Docs" gives "D:\".
                        string driverRootName = Path.GetPathRoot(folderDialog.SelectedPath);
                        ulong u1 = 0;
                        ulong u2 = 0;
                        ulong u3 = 0;
                        // By the Win32 argument order, the three outputs are the free bytes
                        // available to the caller, the total bytes and the total free bytes; only
                        // the third, u3, is used.
                        GetDiskFreeSpaceEx(driverRootName, out u1, out u2, out u3);

                        XmlFiles files = new XmlFiles(FilesXmlFile);
                        // Reads the TotalSize attribute of the root Files element. If several
                        // nodes matched, the loop would keep the last value.
                        XmlNodeList rootnodes = files.SelectNodes("Files/@TotalSize");
                        double totalSize = 0;
                        foreach (XmlNode node in rootnodes)
                        {
                            totalSize = Convert.ToDouble(node.Value);

                        }
                        // The check below compares the drive's total free bytes, converted to
                        // double, with the recorded size. For example, 5,000,000 free against a
                        // TotalSize of 8,000,000 stops the move with an error.
                        string nonEEPInfo = "";
                        //判断总大小与文件大小
                        if (u3 < totalSize)
                        {
                            MessageBox.Show("所选择的搬家文件夹空间不足！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;

                        }

                    }
                    // When enough space is found, this method only disposes the dialog.
                    folderDialog.Dispose();
                }
                catch
                {
                    // A failure during the check hides the progress bar and clears the status
                    // text.
                    toolStripProgressBar1.Visible = false;
                    tsslState.Text = "";
                }




            }
            catch
            {

            }
        }

        private void picFileFinishing_Click(object sender, EventArgs e)
        {
            import_file();
        }

        private void picFileThin_Click(object sender, EventArgs e)
        {
            // The menu opens 12 pixels from the image's left edge and 7 pixels above its bottom,
            // in the image's own coordinates.
            Point p = new Point(12, picFileThin.Height - 7);
            contextMenuStrip3.Show(picFileThin, p);
        }
        private void picMenus_Click(object sender, EventArgs e)
        {
            // Forwards with null sender and null event args.
            picMenus_MouseClick(null, null);
        }

        /// <summary>
        /// 空白文档分析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuAnalysisAllFiles_Click(object sender, EventArgs e)
        {
            try
            {
                // The list to analyse is chosen by the active tab's title. Any other tab leaves
                // lvData null.
                ListView lvData=null;
                switch (tabGroups.ActiveTabPage.Title)
                {
                    case "全部":
                        lvData = lvallfile;
                        break;
                    case "临时文档":
                        lvData = lvtempfile;
                        break;
                    case "导入文档":
                        lvData = lvImportfile;
                        break;
                }

                // CancelAsync only asks the running worker to stop, and this click starts nothing
                // while it runs.
                if (bw.IsBusy)
                {
                    bw.CancelAsync();
                    return;
                }
                // A null or empty list offers to run document sorting first, and in either case
                // the analysis does not start.
                if (lvData == null)
                {
                    if (MessageBox.Show("请先做文档整理，现在就做吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        picFileFinishing_MouseClick(sender, null);
                    return;
                }
                if (lvData.Items.Count < 1)
                {
                    if (MessageBox.Show("请先做文档整理，现在就做吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        picFileFinishing_MouseClick(sender, null);
                    return;
                }
                // Each checked row becomes a two-element entry. Unchecked rows are skipped, so
                // checking nothing leaves the list empty.
                Trans_List = new List<string[]>();
                TranFileNum = 0;
                for (int i = 0; i < lvData.Items.Count; i++)
                {
                    if (lvData.Items[i].Checked )
                    {
                        string[] file_info = new string[2];
                        // SubItems[7] supplies the folder that Path.Combine joins with the item
                        // text. For example, "D:\docs" and "a.txt" give "D:\docs\a.txt".
                        // SubItems[2] is stored as the second element.
                        file_info[0] = Path.Combine(lvData.Items[i].SubItems[7].Text, lvData.Items[i].Text);
                        file_info[1] = lvData.Items[i].SubItems[2].Text;

                        Trans_List.Add(file_info);
                        TranFileNum++;
                    }
                }
                // This menu refuses an empty selection. The other three analysis menus start the
                // worker even with zero checked rows.
                if(TranFileNum==0)
                {
                    MessageBox.Show("请选择待整理的文档！","提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    return;
                }
                // Trantype tells the four analysis menus apart: 0 here, and 1 to 3 in the handlers
                // below. Worktype sends bw into analysis rather than search.
                Trantype = 0;
                Worktype = WorkType.Is_TranFile;
                TranTabInit();

                // The result list and counters are reset after TranTabInit and before the worker
                // starts, so each run begins from zero.
                HTrans_List = new List<string[]>();
                TranCount = 0;
                TranAlikeCount = 0;
                TranlikeCount = 0;
                TranNotlikeCount = 0;
                Application.DoEvents();
                 // Unlike the other three analysis menus, this one does not reset the progress bar
                 // before starting.
                 if(bw.IsBusy==false) bw.RunWorkerAsync();
            }
            catch(Exception error_msg)
            {
                MessageBox.Show(error_msg.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 读音相似文件分析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuAnalysisLikeFiles_Click(object sender, EventArgs e)
        {
            try
            {
                // These analyses need imported documents, even when the active tab shows a
                // different list.
                if (this.lvImportfile == null)
                {
                    return;
                }
                if (bw.IsBusy)
                {
                    bw.CancelAsync();
                    return;
                }
                // The import list's count is checked before the active tab is looked at, so an
                // empty import list blocks analysis of every list.
                if (lvImportfile.Items.Count < 1)
                {
                    MessageBox.Show("未导入文档,不能整理", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The same title-to-list mapping as the blank-document analysis. A tab not in the
                // mapping silently ends the command.
                ListView lvData=null;
                switch (tabGroups.ActiveTabPage.Title)
                {
                    case "全部":
                        lvData = lvallfile;
                        break;
                    case "临时文档":
                        lvData = lvtempfile;
                        break;
                    case "导入文档":
                        lvData = lvImportfile;
                        break;
                }
                if (lvData == null) return;
                // Trantype 1 marks the sound-alike analysis. TranTabInit runs before the rows are
                // collected, unlike in the blank-document handler.
                Trantype = 1;
                Worktype = WorkType.Is_TranFile;
                TranTabInit();
                Trans_List = new List<string[]>();

                HTrans_List = new List<string[]>();
                TranFileNum = 0;
                TranCount = 0;
                TranAlikeCount = 0;
                TranlikeCount = 0;
                TranNotlikeCount = 0;
                for (int i = 0; i < lvData.Items.Count; i++)
                {
                    if (lvData.Items[i].Checked )
                    {
                        string[] file_info = new string[2];
                        file_info[0] = Path.Combine(lvData.Items[i].SubItems[7].Text, lvData.Items[i].Text);
                        file_info[1] = lvData.Items[i].SubItems[2].Text;

                        Trans_List.Add(file_info);
                        TranFileNum++;
                    }
                }
                // The progress bar's maximum equals the checked-row count. With nothing checked it
                // is 0, and the worker still starts.
                toolStripProgressBar1.Maximum = TranFileNum;
                toolStripProgressBar1.Visible = true;
                toolStripProgressBar1.Value = 0;
                Application.DoEvents();
                // The busy check here is a second guard. A busy worker has already returned above
                // after a cancel request.
                if (bw.IsBusy == false) bw.RunWorkerAsync();
            }
            catch
            {
            }

        }
        /// <summary>
        /// 相似文档整理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuAnalysisSimilarFiles_Click(object sender, EventArgs e)
        {
            try
            {
                // Same preconditions and collection steps as the sound-alike handler. Only the
                // Trantype value differs.
                if (this.lvImportfile == null)
                {
                    return;
                }
                if (bw.IsBusy)
                {
                    bw.CancelAsync();
                    return;
                }
                if (lvImportfile.Items.Count < 1)
                {
                    MessageBox.Show("未导入文档,不能整理", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                ListView lvData=null;
                switch (tabGroups.ActiveTabPage.Title)
                {
                    case "全部":
                        lvData = lvallfile;
                        break;
                    case "临时文档":
                        lvData = lvtempfile;
                        break;
                    case "导入文档":
                        lvData = lvImportfile;
                        break;
                }
                if (lvData == null) return;
                // Trantype 2 marks the similar-document analysis.
                Trantype = 2;
                Worktype = WorkType.Is_TranFile;
                TranTabInit();
                Trans_List = new List<string[]>();

                HTrans_List = new List<string[]>();
                TranFileNum = 0;
                TranCount = 0;
                TranAlikeCount = 0;
                TranlikeCount = 0;
                TranNotlikeCount = 0;
                for (int i = 0; i < lvData.Items.Count; i++)
                {
                    if (lvData.Items[i].Checked)
                    {
                        string[] file_info = new string[2];
                        file_info[0] = Path.Combine(lvData.Items[i].SubItems[7].Text,lvData.Items[i].Text);
                        file_info[1] = lvData.Items[i].SubItems[2].Text;

                        Trans_List.Add(file_info);
                        TranFileNum++;
                    }
                }
                toolStripProgressBar1.Maximum = TranFileNum;
                toolStripProgressBar1.Visible = true;
                toolStripProgressBar1.Value = 0;
                Application.DoEvents();
                if (bw.IsBusy == false) bw.RunWorkerAsync();
            }
            catch
            {

            }
        }
        /// <summary>
        /// 不相似文档整理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuAnalysisUnLikeFiles_Click(object sender, EventArgs e)
        {
            try
            {
                // Same preconditions and collection steps as the sound-alike handler. Only the
                // Trantype value differs.
                if (this.lvImportfile == null)
                {
                    return;
                }
                if (bw.IsBusy)
                {
                    bw.CancelAsync();
                    return;
                }
                if (lvImportfile.Items.Count < 1)
                {
                    MessageBox.Show("未导入文档,不能整理", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                ListView lvData = null;
                switch (tabGroups.ActiveTabPage.Title)
                {
                    case "全部":
                        lvData = lvallfile;
                        break;
                    case "临时文档":
                        lvData = lvtempfile;
                        break;
                    case "导入文档":
                        lvData = lvImportfile;
                        break;
                }
                if (lvData == null) return;
                // Trantype 3 marks the dissimilar-document analysis.
                Trantype = 3;
                Worktype = WorkType.Is_TranFile;
                TranTabInit();
                Trans_List = new List<string[]>();

                HTrans_List = new List<string[]>();
                TranFileNum = 0;
                TranCount = 0;
                TranAlikeCount = 0;
                TranlikeCount = 0;
                TranNotlikeCount = 0;
                for (int i = 0; i < lvData.Items.Count; i++)
                {
                    if (lvData.Items[i].Checked )
                    {
                        string[] file_info = new string[2];
                        file_info[0] = Path.Combine(lvData.Items[i].SubItems[7].Text, lvData.Items[i].Text);
                        file_info[1] = lvData.Items[i].SubItems[2].Text;

                        Trans_List.Add(file_info);
                        TranFileNum++;
                    }
                }
                toolStripProgressBar1.Maximum = TranFileNum;
                toolStripProgressBar1.Visible = true;
                toolStripProgressBar1.Value = 0;
                Application.DoEvents();
                // Starts the shared worker after the progress bar is reset to this run's
                // checked-row count.
                if (bw.IsBusy == false) bw.RunWorkerAsync();
            }
            catch
            {

            }
        }
    }
}
