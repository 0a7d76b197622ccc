/*
 * Runs the main window's document tabs, the preview pane, list column sorting, start-up
 * configuration and the background worker's dispatch. It also handles two kinds of drag and drop:
 * files dragged from the shell onto the document lists, and nodes dragged inside the folder tree.
 * Files dropped onto the 全部, 临时文档 or 锁定文档 list are registered against the folder selected in
 * tcFolder. That node's Tag holds a folder ID, and the value 0 counts as no folder. Form state
 * links the paths: Worktype picks what bw_DoWork runs, IsDragDropFile is indexed by the six File
 * handlers, and frmfilenew, IsNewFile and IsEditfile track the text-editing tab. InitInfo creates
 * cnnInfo and CurrentUserInfo, which the drop, save, import and worker paths all use.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Data;
using SOLRIFEN.Utility;
using SOLRIFEN.Entity;
using SOLRIFEN.GeneralUtility;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Microsoft.Win32;
using SOLRIFEN.FileSeach;
using SOLRIFEN.FileDiff;
using SOLRIFEN.Common;
using SOLRIFEN.ZSTXManage;
using SOLRIFEN.MailProject;
using TabPage = Crownwood.DotNetMagic.Controls.TabPage;
using TabControl = Crownwood.DotNetMagic.Controls.TabControl;

namespace SOLRIFEN.MainLogin
{
    public partial class FrmMainNew : System.Windows.Forms.Form
    {
        #region BackGroundMenthod

        #region 拖放函数

        /// <summary>
        /// Handles a drop that comes from outside the tab groups by opening a new 全部-type page in
        /// the leaf it landed on; the provider's Tag is shown as the dragged node's name.
        /// </summary>
        private void OnExternalDrop(TabbedGroups tg, TabGroupLeaf tgl,
            TabControl tc,
            TabbedGroups.DragProvider dp)
        {
            // The page's Control is cast with as, so this only works while NewTabPage returns a
            // RichTextBox for this tab type; any other control gives null, and the Text assignment
            // would then throw.
            TabPage tp = NewTabPage(Common.TabType.allfile, null, null);
            (tp.Control as RichTextBox).Text = "Dragged from node '" +
                (string)dp.Tag + "'";
            // The page is marked selected before it is added, so the leaf shows it as soon as it
            // joins the collection.
            tp.Selected = true;

            tgl.TabPages.Add(tp);
        }

        /// <summary>
        /// Gives every tab control the groups create a 3-pixel margin on all four sides around its
        /// hosted control.
        /// </summary>
        private void OnTabControlCreated(TabbedGroups tg, TabControl tc)
        {
            tc.ControlTopOffset = 3;
            tc.ControlBottomOffset = 3;
            tc.ControlLeftOffset = 3;
            tc.ControlRightOffset = 3;

        }

        #endregion

        #region 页面处理函数

        /// <summary>
        /// Does nothing when no leaf is active. Otherwise it first reuses a page with a matching
        /// title and only then builds a new one. When isFixed is set, the leaf keeps a single fixed
        /// slot at index 0, and that slot's content is swapped instead of a page being added.
        /// </summary>
        private void CreateNewTab(Common.TabType tabtype,bool isFixed, string title,Control ctl)
        {
            if (tabGroups.ActiveLeaf != null)
            {
                foreach (TabPage tp in tabGroups.ActiveLeaf.TabPages)
                {
                    // The search uses the shortened form, so a title "ABCDEFGH" is looked up as
                    // "ABCDEF..."; a page whose title is exactly that is selected and no new page
                    // is built, even if it holds other content.
                    if (tp.Title == setTitle(title))
                    {
                        tp.Selected = true;
                        return;
                    }
                }
                // Built only after the search fails, so a reused page never costs a second
                // control.
                TabPage tpNew = NewTabPage(tabtype, title, ctl);
                if (!isFixed)
                {
                    tabGroups.ActiveLeaf.TabPages.Add(tpNew);
                }
                else
                {
                    if (tabGroups.ActiveLeaf.TabPages.Count > 0)
                    {
                        // The new page object is not added; its title, icon, tooltip and control
                        // are copied onto page 0, which keeps its place in the collection.
                        ChangeFixedTab(tabGroups.ActiveLeaf.TabPages[0], tpNew);
                    }
                    else
                    {
                        tabGroups.ActiveLeaf.TabPages.Add(tpNew);
                    }
                }
            }
        }

        /// <summary>
        /// Decides per tab title whether a close may proceed and what state to drop with it. Titles
        /// not listed here close with no extra work.
        /// </summary>
        void tabGroups_PageCloseRequest(TabbedGroups tg, TGCloseRequestEventArgs e)
        {
            // The six built-in list pages can never be closed, so the lists they host stay alive
            // for the drop and preview code.
            if (e.TabPage.Title == "全部" || e.TabPage.Title == "临时文档" || e.TabPage.Title == "锁定文档" || e.TabPage.Title == "计划任务" || e.TabPage.Title == "近期访问" || e.TabPage.Title == "回收站" )
            {
                e.Cancel = true;
            }
            else if(e.TabPage.Title == "导入文档")
            {
                // Closing the import page drops the form's references to its lists and container;
                // e.Cancel stays false, so the page itself closes.
                lvImportfile = null;
                lvalikefile = null;
                lvlikefile = null;
                lvnotlikefile = null;
                tbgImportFile = null;
                oneseftsp = null;
            }
            else if (e.TabPage.Title == "文本编辑")
            {
                // Only a new document gets the save prompt and the reset below. Any other 文本编辑
                // page closes with frmfilenew and the editing flags left as they were.
                if (!IsNewFile)
                {
                    return;
                }
                if (frmfilenew.IsChange)
                {
                    DialogResult r;
                    // Cancel keeps the tab open, Yes tries to save, and No falls through to
                    // discard the text and reset state.
                    r = MessageBox.Show("文档已经变更，是否保存?", "提示", MessageBoxButtons.YesNoCancel);
                    if (r == System.Windows.Forms.DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (r == System.Windows.Forms.DialogResult.Yes)
                    {
                        savefile();
                        // savefile leaves filefullname empty when no folder or the root node is
                        // selected, or when the name dialog is cancelled, so the close is
                        // cancelled and the unsaved text stays open.
                        if (frmfilenew.filefullname.Trim() == "")
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
                // Clears the editing state so the next new document starts fresh and savefolderID
                // is the only value carried over.
                frmfilenew = null;
                IsNewFile = false;
                IsEditfile = false;
                editfileID = 0;
                // The page is removed from the active leaf by hand, which relies on the page being
                // closed also being the active page.
                tabGroups.ActiveLeaf.TabPages.Remove(tabGroups.ActiveTabPage);
                // With no document under edit, the close, save, undo and redo menu items are
                // switched off together.
                mnufileClose.Enabled = false;
                mnufileSave.Enabled = false;
                mnufileundo.Enabled = false ;
                mnufileredo.Enabled = false;
            }
        }

        /// <summary>
        /// With no file path yet, the text is saved into the selected folder's directory under a
        /// name the user enters, and is registered in the database. A document that already has a
        /// path is overwritten in place and registered again, in the folder it was first saved into,
        /// only when it was opened for editing.
        /// </summary>
        private void savefile()
        {
            // filename and path stay empty unless one of the branches below fills them.
            string filename = "";
            string path = "";
            if (frmfilenew.filefullname.Trim() == "")
            {
                if (tcFolder.SelectedNode == null)
                {
                    MessageBox.Show("请选择要保存文档的文件夹", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tcFolder.Focus();
                }
                else
                {
                    // A Tag of 0 marks the node that is not a real folder, and it is rejected the
                    // same way as no selection.
                    if (Convert.ToInt32(tcFolder.SelectedNode.Tag) == 0 )
                    {
                        MessageBox.Show("请选择要保存文档的文件夹", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        tcFolder.Focus();
                    }
                    else
                    {
                        // The folder's stored path is resolved relative to GlobalParams.DataPath,
                        // and the directory is created on first use so that the RTF write below
                        // has somewhere to go.
                        string spath = Path.Combine(GlobalParams.DataPath, SOLRIFENFunction.GetFolderPath(cnnInfo, Convert.ToInt32(tcFolder.SelectedNode.Tag), ""));
                        if (!Directory.Exists(spath))
                        {
                            Directory.CreateDirectory(spath);
                        }

                        frm_filesavename fsnp = new frm_filesavename();
                        // Only OK fills filename and path. Cancel returns with filefullname still
                        // empty, which the close handler reads as "not saved".
                        fsnp.ShowDialog();
                        if (fsnp.DialogResult == DialogResult.Cancel)
                        {
                            return;
                        }
                        if (fsnp.DialogResult == DialogResult.OK)
                        {
                            filename = fsnp.filename;
                            path = Path.Combine(spath, filename);
                        }

                        // RichTextBox.SaveFile with a path alone writes the content in RTF format,
                        // whatever extension the user typed.
                        frmfilenew.richTextBox1.SaveFile(path);


                        // Remembered so that later overwrites of this same document, in the else
                        // branch, register against the folder it was first saved into.
                        savefolderID = int.Parse(tcFolder.SelectedNode.Tag.ToString());
                        SOLRIFENFunction.SaveFile(cnnInfo, CurrentUserInfo.CurrentUser, savefolderID, filename, path);



                        frmfilenew.filename = filename;
                        // From here on filefullname is non-empty, so the next save of this
                        // document takes the overwrite branch.
                        frmfilenew.filefullname = path;
                        frmfilenew.changefileName();
                    }
                 
                }
            }
            else
            {
                filename = frmfilenew.filename;
                path = frmfilenew.filefullname;
                // Overwrites the existing file in place; the database is touched only when the
                // document was opened for editing.
                frmfilenew.richTextBox1.SaveFile(path);
                if (IsEditfile)
                {
                    SOLRIFENFunction.SaveFile(cnnInfo, CurrentUserInfo.CurrentUser, savefolderID, filename, path);
                }
            }
        }

        /// <summary>
        /// Caps a tab title at six characters plus "...": for example, "12345678" becomes
        /// "123456...", and "123456" is returned unchanged. A null title throws on Length.
        /// </summary>
        private string setTitle(string title)
        {
            string newtitle = title;
            if (title.Length > 6)
            {
                newtitle = title.Substring(0, 6) + "...";
            }
            return newtitle;
        }

        /// <summary>
        /// Transfers the visible parts of newtp onto the existing page, so tab order and the page
        /// object stay the same. newtp is left unused after this call.
        /// </summary>
        private void ChangeFixedTab(TabPage oldtp, TabPage newtp)
        {
            oldtp.Title = newtp.Title;
            oldtp.Icon = newtp.Icon;
            oldtp.ToolTip = newtp.ToolTip;
            oldtp.Control = newtp.Control;
            oldtp.Selected = true;
        }
        #endregion

        #region 右侧导航标签拖放设置
        /// <summary>
        /// Shared drop handler for the six file targets; index names the target's slot in
        /// IsDragDropFile. The active tab picks the list and the lock text. Files are added as rows
        /// and registered in the database, and folders are registered recursively. The slot is
        /// cleared only on a completed pass, or when the active tab accepts no drops.
        /// </summary>
        private void File_DragDrop(object sender, System.Windows.Forms.DragEventArgs e,int index)
        {
            try
            {
                System.Windows.Forms.ListView lv = null;
                bool isfoldertrue = false;
                // A drag that started from the 全部 list ends here, so the marker goes back to None
                // before any check can return.
                if (dragType == DragType.AllFileItem)
                {
                    dragType = DragType.None;
                }
                string stlocktype = "";
                // Only the 全部, 临时文档 and 锁定文档 pages accept drops; the chosen text is written into
                // column 3 of each new row.
                switch (tabGroups.ActiveTabPage.Title)
                {
                    case "全部":
                        stlocktype = "未锁定";
                        lv = lvallfile;
                        break;
                    case "临时文档":
                        stlocktype = "未锁定";
                        lv = lvtempfile;
                        break;
                    case "锁定文档":
                        stlocktype = "锁定";
                        lv = lvlockfile;
                        break;
                    default:
                        break;
                }

                // Any other active page refuses the drop and frees this target's slot straight
                // away.
                if (lv == null)
                {
                    IsDragDropFile[index] = false;
                    return;
                }

                if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop))
                {
                    string[] path1 = e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop, false) as string[];
                    string path11 = "";
                    // Builds the confirmation text from the dropped paths that exist, one per
                    // line, and notes whether any of them is a directory.
                    foreach (string path in path1)
                    {
                        if (System.IO.File.Exists(path) || System.IO.Directory.Exists(path))
                        {
                            path11 = path11 + path.ToString() + "\n";
                        }
                        if (System.IO.Directory.Exists(path))
                        {
                            isfoldertrue = true;
                        }
                    }
                    if (path11 != "")
                    {
                        // 全部 and 锁定文档 need a real folder selected, and a Tag of "0" counts as
                        // none. 临时文档 does not use the folder at this point.
                        if (tabGroups.ActiveTabPage.Title == "全部" || tabGroups.ActiveTabPage.Title == "锁定文档")
                        {
                            if (tcFolder.SelectedNode == null || tcFolder.SelectedNode.Tag.ToString () == "0")
                            {
                                pMessageBox.Message = "    请选择一个文件夹后才能拖放到系统";
                                // This return, like the others before the loop, leaves
                                // IsDragDropFile[index] as it was.
                                e.Effect = System.Windows.Forms.DragDropEffects.None;
                                return;
                            }
                        }

                        // A single directory among the dropped items refuses the whole drop on
                        // these two pages, including any plain files that came with it.
                        if (tabGroups.ActiveTabPage.Title == "临时文档" || tabGroups.ActiveTabPage.Title == "锁定文档")
                        {
                            if (isfoldertrue == true)
                            {
                                pMessageBox.Message = "    临时文档或锁定文档不接受文档夹拖放";
                                e.Effect = System.Windows.Forms.DragDropEffects.None;
                                return;
                            }
                        }

                        string secMs = "是否将文档:" + "\n\n" + path11 + "\n移到["
                            + tabGroups.ActiveTabPage.Title + "] 文档列表中?";
                        // Answering No leaves the list and the database untouched.
                        if (MessageBox.Show(secMs, "提示", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }

                }

                // Reads the drop data a second time, outside the FileDrop check, so an unconfirmed
                // or non-file drop also reaches here; a null result makes the foreach throw, and
                // the catch below turns that into a warning box, so IsDragDropFile[index] stays
                // true in that case. The target folder is the one selected when the drop began.
                Node target = tcFolder.SelectedNode;
                string[] path2 = e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop, false) as string[];
                foreach (string path in path2)
                {
                    if (System.IO.File.Exists(path))
                    {
                        System.IO.FileInfo t = new System.IO.FileInfo(path);
                        // Column order is name, size, extension, lock text, write time, access
                        // time, creation time, directory. Size uses integer division, so 1500
                        // bytes shows as "1KB" and anything under 1024 bytes as "0KB".
                        string[] pathinfo = {t.Name,
						Convert.ToString(t.Length/1024)+"KB" ,
                         System.IO.Path.GetExtension (path).TrimStart('.'),
                                            stlocktype,
						t.LastWriteTime.ToString(),t.LastAccessTime.ToString(),t.CreationTime.ToString(),
                        System.IO.Path.GetDirectoryName (path)};
                        ListViewItem liaf = new ListViewItem(pathinfo);
                        listViewIcon(liaf, path, System.IO.Path.GetExtension(path).TrimStart('.'));
                        lv.Items.Add(liaf);
                        if (tabGroups.ActiveTabPage.Title != "临时文档")
                        {
                            // The document now lies in the folder's directory, as rows loaded from the archive show.
                            liaf.SubItems[7].Text = SOLRIFENFunction.GetFolderPath(cnnInfo, int.Parse(target.Tag.ToString()), "");
                            // Column 7 must hold the directory and Text the file name, because
                            // previewfile rebuilds the full path by combining them. The value
                            // SaveFile returns is kept in the row's Tag.
                            liaf.Tag = SOLRIFENFunction.SaveFile(cnnInfo, CurrentUserInfo.CurrentUser, int.Parse(target.Tag.ToString()), liaf.Text, path, liaf.SubItems[7].Text);
                            if (stlocktype == "锁定")
                            {
                                // Locking needs the record's id, so the file just saved is looked
                                // up again by folder ID and name before it is locked.
                                SOLRIFEN_FileList dfile = SolrifenOpts.getFolderFile(cnnInfo, int.Parse(target.Tag.ToString()), t.Name);
                                bool blnlock = SolrifenOpts.solrifen_fileLock(cnnInfo, dfile.id, true);
                            }
                        }
                        else
                        {
                            // 临时文档's columns are 创建日期, 有效日期, 访问日期.
                            string expire = DateTime.Now.AddDays(7).ToString();
                            liaf.SubItems[4].Text = t.CreationTime.ToString();
                            // The expiry is seven days from now; for example, a drop at 09:00
                            // expires at 09:00 seven days later. The same string goes to the row
                            // and to tempFileTran.
                            liaf.SubItems[5].Text = expire;
                            liaf.SubItems[6].Text = t.LastAccessTime.ToString();
                            liaf.Tag = SolrifenOpts.tempFileTran(cnnInfo, t.FullName, 1, expire);
                        }
                    }
                    if (System.IO.Directory.Exists(path))
                    {
                        // A dropped folder is registered recursively under the target folder;
                        // after the loop the whole tree is cleared and reloaded so the new
                        // subfolders show up.
                        WindowsDropDir(int.Parse(target.Tag.ToString()), path);
                    }
                }
                // Only a drop that held a directory rebuilds the tree, and the rebuild is a full
                // clear and reload, so the node selection and expansion are lost.
                if (isfoldertrue)
                {
                    tcFolder.Nodes.Clear();
                    folderTreeShow(tcFolder, cnnInfo);
                }
                // Reached only when the whole pass succeeds; any exception above skips it, and the
                // slot stays set.
                IsDragDropFile[index] = false;
            }
            catch (System.Exception ex)
            {
                // Every failure, including a missing target folder or a database error, ends as a
                // warning box, and the rows already added stay in the list.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Picks the cursor effect when a drag enters a file target. Move applies only when the
        /// drag came from the 全部 list and this target's slot in IsDragDropFile is set; every other
        /// case shows Copy.
        /// </summary>
        private void File_DragEnter(object sender, System.Windows.Forms.DragEventArgs e,int index)
        {
            e.Effect = System.Windows.Forms.DragDropEffects.Copy;
            if (dragType == DragType.AllFileItem)
            {
                e.Effect = System.Windows.Forms.DragDropEffects.Move;
            }
            if (!IsDragDropFile[index])
            {
                e.Effect = System.Windows.Forms.DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Each pair of wrappers binds one target to a fixed index from 1 to 6, so IsDragDropFile
        /// needs at least seven elements.
        /// </summary>
        private void File1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            File_DragDrop(sender, e,1);
        }

        private void File1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            File_DragEnter(sender, e,1);
        }

        private void File2_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            File_DragDrop(sender, e,2);
        }

        private void File2_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            File_DragEnter(sender, e,2);
        }

        private void File3_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            File_DragDrop(sender, e,3);
        }

        private void File3_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            File_DragEnter(sender, e,3);
        }

        private void File4_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            File_DragDrop(sender, e,4);
        }

        private void File4_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            File_DragEnter(sender, e,4);
        }

        private void File5_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            File_DragDrop(sender, e,5);
        }

        private void File5_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            File_DragEnter(sender, e,5);
        }

        private void File6_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            File_DragDrop(sender, e,6);
        }

        private void File6_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            File_DragEnter(sender, e,6);
        }

        /// <summary>
        /// Moves a folder node within the tree view only; this method makes no database call.
        /// Dropping on empty space gives a null nodeTo, and the resulting exception is swallowed.
        /// IsDragDropFolder is reset after the try, so it is cleared either way.
        /// </summary>
        private void Folder_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            try
            {

                Node nodeFrom = (Node)e.Data.GetData(typeof(Node));
                Point clientPoint = ((Control)sender).PointToClient(new Point(e.X, e.Y));
                Node nodeTo = tcFolder.GetNodeAt(clientPoint);

                // dumb drag and drop, no security check or tree recursion check
                Node cloneNode = (Node)nodeFrom.Clone();
                // A target with no children gets the clone as a sibling placed just before it; a
                // target with children gets the clone appended as its last child. A top-level leaf
                // target has no Parent, so that case throws and is ignored.
                if (nodeTo.Nodes.Count == 0)
                {
                    nodeTo.Parent.Nodes.Insert(nodeTo.Index, cloneNode);
                }
                else
                {
                    nodeTo.Nodes.Insert(nodeTo.Nodes.Count, cloneNode);
                }

                // The clone is selected and the target expanded before the original is removed, so
                // the moved node stays visible and becomes the current folder.
                tcFolder.SelectedNode = cloneNode;
                nodeTo.Expand();

                nodeFrom.Remove();
            }
            catch
            {
            }
            IsDragDropFolder = false;
        }

        private void Folder_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
        }

        #endregion

        #region 文件预览控制函数
        /// <summary>
        /// Each preview wrapper passes the name of its list, and previewfile maps that name back to
        /// the list field.
        /// </summary>
        private void previewallfile(object sender, System.EventArgs e)
        {
            previewfile("lvallfile");
        }

        private void previewlikefile(object sender, System.EventArgs e)
        {
            previewfile("lvlikefile");
        }

        private void previewnotlikefile(object sender, System.EventArgs e)
        {
            previewfile("lvnotlikefile");
        }

        private void previewalikefile(object sender, System.EventArgs e)
        {
            previewfile("lvalikefile");
        }

        private void previewtempfile(object sender, System.EventArgs e)
        {
            previewfile("lvtempfile");
        }

        private void previewlockfile(object sender, System.EventArgs e)
        {
            previewfile("lvlockfile");
        }

        private void previewnearfile(object sender, System.EventArgs e)
        {
            previewfile("lvnearfile");
        }

        private void previewrecoverfile(object sender, System.EventArgs e)
        {
            previewfile("lvrecoverfile");
        }

        private void previewImportfile(object sender, System.EventArgs e)
        {
            previewfile("lvImportfile");
        }

        /// <summary>
        /// Shows the selected item of the named list in whichever viewer fits its extension.
        /// showLinkFile runs first on every call, even when auto-preview is off.
        /// </summary>
        private void previewfile(string sender)
        {
            showLinkFile();
            if (!chkautopreview.Checked)
            {
                return;
            }

            string fullname = "";

            // A name that matches no case leaves this fresh, empty ListView in place, so the
            // Items.Count check below returns quietly.
            ListView lv = new ListView();
            switch (sender)
            {
                case "lvallfile":
                    lv = lvallfile;
                    break;
                case "lvlikefile":
                    lv = lvlikefile;
                    break;
                case "lvalikefile":
                    lv = lvalikefile;
                    break;
                case "lvnotlikefile":
                    lv = lvnotlikefile;
                    break;
                case "lvtempfile":
                    lv = lvtempfile;
                    break;
                case "lvlockfile":
                    lv = lvlockfile;
                    break;
                case "lvnearfile":
                    lv = lvnearfile;
                    break;
                case "lvrecoverfile":
                    lv = lvrecoverfile;
                    break;
                case "lvImportfile":
                    lv = lvImportfile;
                    break;
                case "lvFindFile":
                    lv = lvFindFile;
                    break;
                default:
                    break;
            }

            if (lv.Items.Count <= 0)
            {
                return;
            }
            if (lv.SelectedItems == null)
            {
                return;
            }
            if (lv.SelectedItems.Count == 0)
            {
                return;
            }
            // Relies on column 7 holding the directory, as the drop and load code fill it.
            fullname = System.IO.Path.Combine(lv.SelectedItems[0].SubItems[7].Text.ToString(), lv.SelectedItems[0].Text);

          

            if (fullname == "")
            {
                return;
            }

            FileInfo finfo = new FileInfo(fullname);

            if (!finfo.Exists)
            {
                return;
            }
            try
            {
                Cursor = Cursors.WaitCursor;
                bool blncanedit = false;
                // blncanedit is true for a locked item and is assigned straight to ReadOnly, so
                // locked documents preview read-only and unlocked ones stay editable.
                if (lv.SelectedItems[0].SubItems[3].Text.ToString() == "锁定")
                {
                    blncanedit = true;
                }

                bool isTrue = false;
                // Lower-cased so that ".TXT" or ".Docx" match the cases below.
                string sExt = finfo.Extension.ToLower();
                // Text and RTF always show in the rich text box, and the text/as-is choice is
                // disabled and reset to text.
                if (sExt == ".txt" || sExt == ".rtf")
                {
                    groupBox2.Enabled = false;
                    radio_Text.Checked = true;
                    richTextBox1.Visible = true;
                    officeEmbed1.Visible = false;
                    pictureBox1.Visible = false;
                    richTextBox1.BorderStyle = BorderStyle.FixedSingle;
                    richTextBox1.Text = fileText(fullname);
                    richTextBox1.ReadOnly = blncanedit;
                    isTrue = true;
                }
                // Word files can be shown as converted text when radio_Text is checked. Excel and
                // PowerPoint files always go to the embedded Office viewer.
                if (sExt == ".doc" || sExt == ".docx" || sExt == ".dot" || sExt == ".xls" || sExt == ".xlsx" ||
                    sExt == ".ppt" || sExt == ".pptx")
                {
                    // The text / as-is choice is left as the user set it.
                    groupBox2.Enabled = true;
                    if (radio_Text.Checked && (sExt == ".doc" || sExt == ".docx" || sExt == ".dot"))
                    {
                        richTextBox1.Visible = true;
                        richTextBox1.ScrollBars = RichTextBoxScrollBars.Both ;
                        officeEmbed1.Visible = false;
                        pictureBox1.Visible = false;
                        richTextBox1.Text = WordToRTF(fullname);
                        richTextBox1.ReadOnly = blncanedit;
                    }
                    else
                    {
                        richTextBox1.Visible = false;
                        pictureBox1.Visible = false;
                        officeEmbed1.ReadOnly = blncanedit;
                        officeEmbed1.Visible = true;
                        officeEmbed1.LoadFile(fullname);

                    }
                    isTrue = true;
                }

                // Images are shown zoomed, keeping their aspect ratio, on a white background, and
                // the text/as-is choice is reset.
                if (sExt == ".jpg" || sExt == ".jpeg" || sExt == ".png" || sExt == ".gif" || sExt == ".bmp")
                {
                    groupBox2.Enabled = false;
                    radio_Text.Checked = true;
                    richTextBox1.Visible = false;
                    pictureBox1.Visible = true;
                    officeEmbed1.Visible = false;
                    pictureBox1.BackColor = Color.White;
                    pictureBox1.BorderStyle = BorderStyle.FixedSingle;
                    pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
                    pictureBox1.Image = readImageFromFile(fullname);
                    isTrue = true;
                }

                


                // Extensions with no built-in viewer are passed to openFile instead of being
                // previewed.
                if (!isTrue)
                {
                    openFile(fullname);


                }
                Cursor = Cursors.Default;
            }
            catch
            {
            }
            finally
            {
                // The cursor is restored even when a viewer throws; the empty catch hides the
                // error, and the pane keeps whatever state it reached.
                Cursor = Cursors.Default;
            }
        }

        #endregion

        #region 文档夹拖放初始化
        /// <summary>
        /// Wires the folder drag handlers onto any control and enables dropping on it. Calling it
        /// twice on the same control would attach each handler twice.
        /// </summary>
        public void FolderDragDropInit(Control ctl)
        {
            ctl.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(Folder_GiveFeedback);
            ctl.DragEnter += new System.Windows.Forms.DragEventHandler(Folder_DragEnter);
            ctl.DragDrop += new System.Windows.Forms.DragEventHandler(Folder_DragDrop);
            ctl.AllowDrop = true;
        }

        private void Folder_GiveFeedback(object sender, System.Windows.Forms.GiveFeedbackEventArgs e)
        {
            // Shows the NoMove2D cursor for the whole drag, whatever effect the target reports.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.NoMove2D;
        }
        #endregion

        #region 列表点击排序
        /// <summary>
        /// Clicking the current sort column flips the order; clicking any other column sorts by it
        /// ascending. The one lvwColumnSorter is shared across lists, so clicking column 2 on one
        /// list and then column 2 on another reverses the order instead of starting ascending.
        /// </summary>
        public void lvw_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListView oListView = (ListView)sender;
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }
            oListView.Sort();
        }
        #endregion

        #region 初始化信息
        /// <summary>
        /// Builds connection strings from SOLRIFEN_Info.XML for the configured database type, opens both
        /// connections, then logs in. For Access, a missing program database stops here; a missing
        /// document database opens the login settings dialog and carries on. Oracle, MySQL and
        /// unknown types leave the connection strings empty. All errors are swallowed, so cnnInfo
        /// or CurrentUserInfo may be left partly set up.
        /// </summary>
        private void InitInfo()
        {
            // All values start empty, so a database type that sets no string passes empty strings
            // to the connection calls below.
            try
            {
                string cnn = "";
                string data = "";
                string connstring = "";
                string accesscnn = "";

                cnnInfo = new SOLRIFEN.DBCommon.ConnInfo();
               
                string strdbContext = "";
                string xmlfilepath = Path.Combine(System.Windows.Forms.Application.StartupPath, "SOLRIFEN_Info.XML");
                  // The database type is read by file name alone, while the skin setting is read
                  // through the full startup path.
                  strdbContext = GeneralFunction.GetConfigXmlValue("SOLRIFEN_Info.XML", "appSettings", "DbContext");
                string skinfile = Common.GetConfigXmlValue(xmlfilepath, "appSettings", "SkinFile");
                GlobalParams.SkinFiles = skinfile;
                // The skin is applied before any database work, so it takes effect even if the
                // connection set-up fails.
                setFormStyle(skinfile);
                switch (strdbContext.ToLower())
                {
                    case "access":
                        cnnInfo.DbContext = SOLRIFEN.DBCommon.ConnInfo.DBType.Access;
                          // The path is BaseDirectory joined by plain concatenation with the
                          // configured name; no separator is added.
                          cnn = System.AppDomain.CurrentDomain.BaseDirectory + GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "ACCESSDbname", "1111111111111111");
                        if (!File.Exists(cnn))
                        {
                            MessageBox.Show("程序数据库不存在", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // Returning here skips the connection and login steps, leaving cnnInfo
                            // with only its DbContext set.
                            return;
                        }


                        string password = GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "ACCESSDbPassword", "1111111111111111");
                        data = Path.Combine(GlobalParams.DataPath, GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "ACCESSDataDbname", "1111111111111111"));
                        if (!File.Exists(data))
                        {
                            MessageBox.Show("文档数据库不存在", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Frm_LoginSet fm = new Frm_LoginSet ();
                            fm.ShowDialog();
                            // The dialog may have named another document database.
                            data = Path.Combine(GlobalParams.DataPath, GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "ACCESSDataDbname", "1111111111111111"));
                        }
                        string password1 = GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "ACCESSDataDbPassword", "1111111111111111");
                        // Both Access databases open through the Jet 4.0 OLE DB provider, each
                        // with its own database password.
                        connstring = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + cnn + ";Jet OLEDB:Database Password=" + password;
                        accesscnn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + data + ";Jet OLEDB:Database Password=" + password1;
                        break;
                    case "mssql":
                        cnnInfo.DbContext = SOLRIFEN.DBCommon.ConnInfo.DBType.MSSql;
                         // SQL Server uses one connection string, and the second, file-database
                         // string stays empty.
                         connstring = GeneralFunction.GetConnectionStringByName("SOLRIFEN_Info.XML", "connectionStrings", "SQLSERVERconnString", "1111111111111111");
                         accesscnn = "";
                        break;
                    case "oracle":
                        cnnInfo.DbContext = SOLRIFEN.DBCommon.ConnInfo.DBType.Oracle;
                        break;
                    case "mysql":
                        cnnInfo.DbContext = SOLRIFEN.DBCommon.ConnInfo.DBType.MYSql;
                        break;
                    default:
                        cnnInfo.DbContext = SOLRIFEN.DBCommon.ConnInfo.DBType.DBNull;
                        break;
                }

                cnnInfo.DbConnString = connstring;
                cnnInfo.accessFileDbConnString = accesscnn;

                // Both connections are requested for every database type, using whatever strings
                // were built above.
                cnnInfo.GetDBCnn(connstring);
                cnnInfo.GetDBCnnAcceFile(accesscnn);

                CurrentUserInfo = new CurrentInfo();
                // CurrentUserInfo is replaced before the login call, so a failed login still
                // leaves a fresh CurrentInfo in place.
                CurrentUserInfo.CurrentUser = SolrifenOpts.login(cnnInfo, "admin", "123456");
            }
            catch
            {
            }


        }
        #endregion
        #region 初始化backworker

        /// <summary>
        /// Sets up the form's BackgroundWorker. Run it once, since every call adds another copy of
        /// each handler.
        /// </summary>
        private void InitBW()
        {
            // ReportProgress and CancelAsync throw InvalidOperationException unless these flags
            // are set first.
            bw.WorkerReportsProgress = true;
            bw.WorkerSupportsCancellation = true;
            //注册DoWork 事件。
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            //注册ProgessChanged 事件。
            bw.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
            //注册RunWorkerCompleted 事件。
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
        }

        /// <summary>
        /// Runs on the worker thread and dispatches on Worktype, which the caller must set before
        /// RunWorkerAsync. Exceptions are swallowed here, so RunWorkerCompleted always sees a null
        /// Error.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                switch (Worktype)
                {
                    case WorkType.Is_ShowMenu:
                        folderTreeShow(tcFolder, cnnInfo);
                        // The full file list loads at start-up only when
                        // GlobalParams.IsStartShowAllFile is set; folder 0 is passed as the
                        // starting folder.
                        if (GlobalParams.IsStartShowAllFile)
                        {
                            if (m_IsShowChildFils)
                                ShowAllFile(0, 99);
                            else
                                ShowAllFile(0, 88);
                        }
                        break;
                    case WorkType.Is_TranFile:
                        fileTran();
                        break;
                    case WorkType.Is_ShowFile:
                            // Nothing loads when no folder is selected; otherwise the node's Tag
                            // is taken as the folder ID.
                            if (tcFolder.SelectedNode != null)
                            {
                                if (m_IsShowChildFils)
                                    ShowAllFile(Convert.ToInt32(tcFolder.SelectedNode.Tag), 99);
                                else
                                    ShowAllFile(Convert.ToInt32(tcFolder.SelectedNode.Tag), 88);
                            }
                        break;
                    case WorkType.Is_Import:
                         // Import and search each start with a fresh 100-slot item buffer and a
                         // zero count, so results from an earlier run are not carried over.
                         fileItems=new ListViewItem[100];
                         fileCount = 0;
                        import_file_into();
                        break;
                    case WorkType.Is_SaveFile1:
                    // Both save modes share one routine.
                    case WorkType.Is_SaveFile2:
                        SaveImportFileToData();
                        break;
                    case WorkType.Is_AutoSave:
                        AutoSaveFile();
                        break;
                    case WorkType.Is_SearchFile:
                        fileItems = new ListViewItem[100];
                        fileCount = 0;
                        showSearchFiles();
                        break;
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 文件导入
        /// <summary>
        /// Opens the automatic processing dialog for the selected folder, then reloads the tree
        /// when the dialog returns OK. No selection, a null Tag or a Tag of "0" sends folder ID 0
        /// and GlobalParams.DataPath. A real folder sends its ID and the path stored in the
        /// database.
        /// </summary>
        private void import_autofile()
        {
            try
            {
                int SelectfolderID = 0;
                string sfolderpath = "";
                if (tcFolder.SelectedNode == null)
                {
                    sfolderpath = GlobalParams.DataPath;
                }
                else
                {
                    if (tcFolder.SelectedNode.Tag == null || tcFolder.SelectedNode.Tag.ToString() == "0")
                    {
                        sfolderpath = GlobalParams.DataPath;
                    }
                    else
                    {
                        SelectfolderID = int.Parse(tcFolder.SelectedNode.Tag.ToString());
                        sfolderpath = SOLRIFENFunction.GetFolderPath(cnnInfo, SelectfolderID, "");
                    }
                }
                FrmAutoPrcoess frm = new FrmAutoPrcoess();
                frm.SelectFolderID = SelectfolderID;
                frm.SelectPath = sfolderpath;
                frm.CurrentUserInfo = CurrentUserInfo;
                frm.cnnInfo = cnnInfo;
                frm.HasFolder = HasFolder;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The tree is emptied before the worker refills it through the Is_ShowMenu
                    // path.
                    tcFolder.Nodes.Clear();
                    Worktype = WorkType.Is_ShowMenu;
                    // Processes pending window messages so the emptied tree repaints before the
                    // worker starts.
                    Application.DoEvents();
                    bw.RunWorkerAsync();
                }
            }
            catch
            {
            }
        }
        #endregion

        #endregion
    }
}
