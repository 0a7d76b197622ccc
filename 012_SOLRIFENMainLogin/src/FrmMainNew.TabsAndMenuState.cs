/*
 * Builds the main window's document tabs and keeps their right-click menus in step with whichever
 * tab is active. TabInit creates one list view per category, gives each its columns, a shared
 * column sorter, the shared file menu, click, preview, hover and drag handlers, and hands it to
 * CreateNewTab. It then wires drag-and-drop and makes the "全部" tab the selected one. Every mouse
 * press in a list calls setMenuEnabled with the active tab's title, and that method turns menu
 * items on or off from the title, the list's row count and the first selected row's lock column.
 * Tab titles are the shared keys here: TabInit, setMenuEnabled and the final tab selection all
 * match on the same Chinese strings.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SOLRIFEN.FileSeach;


namespace SOLRIFEN.MainLogin
{
    public partial class FrmMainNew : Form
    {
        #region 窗体加载事件
        /// <summary>
        /// Runs once while the form loads and builds the six category lists in this order: all,
        /// temp, locked, plan, recent, recycle bin. Each list is built completely before
        /// CreateNewTab is called for it. Drag-and-drop wiring comes only after all tabs exist, so
        /// the three search lists, which get no tab here, are created first. Renaming a tab title
        /// here also requires changing the matching cases in setMenuEnabled and the "全部" lookup at
        /// the end.
        /// </summary>
        private void TabInit()
        {
            // One sorter instance is attached to every list below, so all lists share its state,
            // such as the chosen column and direction.
            lvwColumnSorter = new ListViewColumnSorter();
            lvallfile = new SOLRIFEN.FileSeach.DoubleBufferListView();
            // lvw_ItemMouseHover switches on this Name to pick its fallback hint, so the string
            // must stay "lvallfile".
            lvallfile.Name = "lvallfile";
            // Column order sets the sub-item index. The fourth column, "锁定状态", is index 3, and
            // setMenuEnabled reads SubItems[3] to choose between Lock and Unlock.
            ColumnHeader headercol1 = new ColumnHeader();
            headercol1.Width = 150;
            headercol1.Text = "名称";
            ColumnHeader headercol2 = new ColumnHeader();
            headercol2.Width = 60;
            headercol2.Text = "大小";
            ColumnHeader headercol3 = new ColumnHeader();
            headercol3.Width = 60;
            headercol3.Text = "类型";
            ColumnHeader headercol4 = new ColumnHeader();
            headercol4.Width = 80;
            headercol4.Text = "锁定状态";
            ColumnHeader headercol5 = new ColumnHeader();
            headercol5.Width = 80;
            headercol5.Text = "修改日期";
            ColumnHeader headercol6 = new ColumnHeader();
            headercol6.Width = 80;
            headercol6.Text = "访问日期";
            ColumnHeader headercol7 = new ColumnHeader();
            headercol7.Width = 80;
            headercol7.Text = "创建日期";
            ColumnHeader headercol8 = new ColumnHeader();
            headercol8.Width = 300;
            headercol8.Text = "文档路径";

            // Columns are added in declaration order, which fixes the index each column has in the
            // row's SubItems.
            lvallfile.Columns.Add(headercol1);
            lvallfile.Columns.Add(headercol2);
            lvallfile.Columns.Add(headercol3);
            lvallfile.Columns.Add(headercol4);
            lvallfile.Columns.Add(headercol5);
            lvallfile.Columns.Add(headercol6);
            lvallfile.Columns.Add(headercol7);
            lvallfile.Columns.Add(headercol8);
            lvallfile.View = View.Details;
            lvallfile.FullRowSelect = true;
            lvallfile.MultiSelect = true;
            // rmnuFile is shared by every file list, so its items have to be re-enabled per tab
            // through setMenuEnabled rather than set once.
            lvallfile.ContextMenuStrip = rmnuFile;
            lvallfile.GridLines = true;
            // A single click shows the preview for the clicked document. A double click runs the
            // same handler as the Preview menu command.
            lvallfile.Click += new System.EventHandler(previewallfile);//点击预览文档
            lvallfile.DoubleClick += new System.EventHandler(rmfilePreview_Click);
            lvallfile.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(lvw_ColumnClick);//点击列排序
            lvallfile.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(lvw_ItemMouseHover);
            // Assigning the sorter makes the ListView re-sort whenever lvw_ColumnClick changes the
            // sort column and calls Sort.
            lvallfile.ListViewItemSorter = lvwColumnSorter;
            lvallfile.SmallImageList = imageList1;
            lvallfile.AllowDrop = true;
            // MouseDown fires before the context menu opens, so the menu enable states are
            // recomputed for the active tab before the user sees them.
            lvallfile.MouseDown += new System.Windows.Forms.MouseEventHandler(FileMenuEnabled);//鼠标按下时激活菜单
            // Registers the list as the content of a new tab titled "全部". setMenuEnabled and the
            // selection loop at the end look the tab up by this title.
            CreateNewTab(Common.TabType.allfile, false, "全部", lvallfile);

            //用于搜索的listview
            lvlikefile = new SOLRIFEN.FileSeach.DoubleBufferListView();
            // These three search lists get no columns, menu or tab here. Below, only lvalikefile
            // and lvlikefile receive drop handlers.
            lvalikefile = new SOLRIFEN.FileSeach.DoubleBufferListView();
            lvnotlikefile = new SOLRIFEN.FileSeach.DoubleBufferListView();

            ////////////临时文档列表
            lvtempfile = new ListView();
            // Same layout idea as the full list, but the fifth and sixth columns are creation date
            // and validity date. Index 3 is still the lock state, so code that reads SubItems[3]
            // keeps working.
            ColumnHeader headercol9 = new ColumnHeader();
            headercol9.Width = 150;
            headercol9.Text = "名称";
            ColumnHeader headercol10 = new ColumnHeader();
            headercol10.Width = 60;
            headercol10.Text = "大小";
            ColumnHeader headercol11 = new ColumnHeader();
            headercol11.Width = 60;
            headercol11.Text = "类型";
            ColumnHeader headercol12 = new ColumnHeader();
            headercol12.Width = 80;
            headercol12.Text = "锁定状态";
            ColumnHeader headercol13 = new ColumnHeader();
            headercol13.Width = 80;
            headercol13.Text = "创建日期";
            ColumnHeader headercol14 = new ColumnHeader();
            headercol14.Width = 80;
            headercol14.Text = "有效日期";
            ColumnHeader headercol15 = new ColumnHeader();
            headercol15.Width = 80;
            headercol15.Text = "访问日期";
            ColumnHeader headercol16 = new ColumnHeader();
            headercol16.Width = 300;
            headercol16.Text = "文档路径";
            lvtempfile.Columns.Add(headercol9);
            lvtempfile.Columns.Add(headercol10);
            lvtempfile.Columns.Add(headercol11);
            lvtempfile.Columns.Add(headercol12);
            lvtempfile.Columns.Add(headercol13);
            lvtempfile.Columns.Add(headercol14);
            lvtempfile.Columns.Add(headercol15);
            lvtempfile.Columns.Add(headercol16);
            lvtempfile.View = View.Details;
            lvtempfile.FullRowSelect = true;
            lvtempfile.GridLines = true;
            // Every handler below is the same as for the full list except Click, which uses its
            // own preview handler for this tab.
            lvtempfile.ContextMenuStrip = rmnuFile;
            lvtempfile.Click += new System.EventHandler(previewtempfile);//点击预览文档
            lvtempfile.DoubleClick += new System.EventHandler(rmfilePreview_Click);
            lvtempfile.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(lvw_ColumnClick);//列排序
            lvtempfile.ListViewItemSorter = lvwColumnSorter;
            lvtempfile.SmallImageList = imageList1;
            lvtempfile.MouseDown += new System.Windows.Forms.MouseEventHandler(FileMenuEnabled);
            lvtempfile.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(lvw_ItemMouseHover);
            // The tab title "临时文档" is the key setMenuEnabled uses to enable the temp-only commands
            // Remove-from-temp and Show-temp.
            CreateNewTab(Common.TabType.tempfile, false, "临时文档", lvtempfile);

            ////////////锁定文档列表
            lvlockfile = new ListView();
            // Same eight-column layout as the full list, with the lock state at index 3.
            ColumnHeader headercol17 = new ColumnHeader();
            headercol17.Width = 150;
            headercol17.Text = "名称";
            ColumnHeader headercol18 = new ColumnHeader();
            headercol18.Width = 60;
            headercol18.Text = "大小";
            ColumnHeader headercol19 = new ColumnHeader();
            headercol19.Width = 60;
            headercol19.Text = "类型";
            ColumnHeader headercol20 = new ColumnHeader();
            headercol20.Width = 80;
            headercol20.Text = "锁定状态";
            ColumnHeader headercol21 = new ColumnHeader();
            headercol21.Width = 80;
            headercol21.Text = "修改日期";
            ColumnHeader headercol22 = new ColumnHeader();
            headercol22.Width = 80;
            headercol22.Text = "访问日期";
            ColumnHeader headercol23 = new ColumnHeader();
            headercol23.Width = 80;
            headercol23.Text = "创建日期";
            ColumnHeader headercol24 = new ColumnHeader();
            headercol24.Width = 300;
            headercol24.Text = "文档路径";
            lvlockfile.Columns.Add(headercol17);
            lvlockfile.Columns.Add(headercol18);
            lvlockfile.Columns.Add(headercol19);
            lvlockfile.Columns.Add(headercol20);
            lvlockfile.Columns.Add(headercol21);
            lvlockfile.Columns.Add(headercol22);
            lvlockfile.Columns.Add(headercol23);
            lvlockfile.Columns.Add(headercol24);
            lvlockfile.View = View.Details;
            lvlockfile.FullRowSelect = true;
            lvlockfile.GridLines = true;
            lvlockfile.ContextMenuStrip = rmnuFile;

            // The hover hint for this list depends on its Name. In TabInit only lvallfile is given
            // a Name.
            lvlockfile.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(lvw_ItemMouseHover);
            lvlockfile.Click += new System.EventHandler(previewlockfile);//点击预览文档
            lvlockfile.DoubleClick += new System.EventHandler(rmfilePreview_Click);
            lvlockfile.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(lvw_ColumnClick);//列排序
            lvlockfile.ListViewItemSorter = lvwColumnSorter;
            lvlockfile.SmallImageList = imageList1;
            lvlockfile.MouseDown += new System.Windows.Forms.MouseEventHandler(FileMenuEnabled);
            // On this tab setMenuEnabled disables Lock and enables Unlock without reading the
            // selected row.
            CreateNewTab(Common.TabType.lockfile, false, "锁定文档", lvlockfile);
            /////////计划列表

            lvplanfile = new ListView();
            // The plan list uses its own columns with no lock column. For the "计划任务" title,
            // setMenuEnabled returns before any SubItems[3] lookup, so the layout is never read
            // that way.
            ColumnHeader headercol25 = new ColumnHeader();
            headercol25.Width = 80;
            headercol25.Text = "计划标题";
            ColumnHeader headercol26 = new ColumnHeader();
            headercol26.Width = 80;
            headercol26.Text = "计划内容";
            ColumnHeader headercol27 = new ColumnHeader();
            headercol27.Width = 80;
            headercol27.Text = "创建时间";
            ColumnHeader headercol28 = new ColumnHeader();
            headercol28.Width = 80;
            headercol28.Text = "任务期限";
            ColumnHeader headercol29 = new ColumnHeader();
            headercol29.Width = 80;
            headercol29.Text = "重要性";
            ColumnHeader headercol30 = new ColumnHeader();
            headercol30.Width = 80;
            headercol30.Text = "紧急程度";
            ColumnHeader headercol31 = new ColumnHeader();
            headercol31.Width = 80;
            headercol31.Text = "执行频率";
            ColumnHeader headercol32 = new ColumnHeader();
            headercol32.Width = 300;
            headercol32.Text = "执行状态";
            lvplanfile.Columns.Add(headercol25);
            lvplanfile.Columns.Add(headercol26);
            lvplanfile.Columns.Add(headercol27);
            lvplanfile.Columns.Add(headercol28);
            lvplanfile.Columns.Add(headercol29);
            lvplanfile.Columns.Add(headercol30);
            lvplanfile.Columns.Add(headercol31);
            lvplanfile.Columns.Add(headercol32);
            lvplanfile.View = View.Details;
            lvplanfile.FullRowSelect = true;
            lvplanfile.GridLines = true;
            // The plan list uses rmnuplan instead of the shared file menu, and it has no preview,
            // double-click or hover handlers.
            lvplanfile.ContextMenuStrip = rmnuplan;
            lvplanfile.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(lvw_ColumnClick);//列排序
            lvplanfile.ListViewItemSorter = lvwColumnSorter;
            lvplanfile.SmallImageList = imageList1;
            // For this tab FileMenuEnabled only toggles the three plan commands, based on whether
            // the list has rows.
            lvplanfile.MouseDown += new System.Windows.Forms.MouseEventHandler(FileMenuEnabled);
            CreateNewTab(Common.TabType.plan, false, "计划任务", lvplanfile);

            // The recent-access list repeats the full list's columns, so the lock state is at
            // index 3 as setMenuEnabled expects for "近期访问".
            lvnearfile = new ListView();
            ColumnHeader headercol33 = new ColumnHeader();
            headercol33.Width = 150;
            headercol33.Text = "名称";
            ColumnHeader headercol34 = new ColumnHeader();
            headercol34.Width = 60;
            headercol34.Text = "大小";
            ColumnHeader headercol35 = new ColumnHeader();
            headercol35.Width = 60;
            headercol35.Text = "类型";
            ColumnHeader headercol36 = new ColumnHeader();
            headercol36.Width = 80;
            headercol36.Text = "锁定状态";
            ColumnHeader headercol37 = new ColumnHeader();
            headercol37.Width = 80;
            headercol37.Text = "修改日期";
            ColumnHeader headercol38 = new ColumnHeader();
            headercol38.Width = 80;
            headercol38.Text = "访问日期";
            ColumnHeader headercol39 = new ColumnHeader();
            headercol39.Width = 80;
            headercol39.Text = "创建日期";
            ColumnHeader headercol40 = new ColumnHeader();
            headercol40.Width = 300;
            headercol40.Text = "文档路径";
            lvnearfile.Columns.Add(headercol33);
            lvnearfile.Columns.Add(headercol34);
            lvnearfile.Columns.Add(headercol35);
            lvnearfile.Columns.Add(headercol36);
            lvnearfile.Columns.Add(headercol37);
            lvnearfile.Columns.Add(headercol38);
            lvnearfile.Columns.Add(headercol39);
            lvnearfile.Columns.Add(headercol40);
            lvnearfile.View = View.Details;
            lvnearfile.FullRowSelect = true;
            lvnearfile.GridLines = true;
            lvnearfile.ContextMenuStrip = rmnuFile;
            lvnearfile.Click += new System.EventHandler(previewnearfile);//点击预览文档
            lvnearfile.DoubleClick += new System.EventHandler(rmfilePreview_Click);
            lvnearfile.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(lvw_ColumnClick);//列排序
            lvnearfile.ListViewItemSorter = lvwColumnSorter;
            lvnearfile.SmallImageList = imageList1;
            lvnearfile.MouseDown += new System.Windows.Forms.MouseEventHandler(FileMenuEnabled);
            lvnearfile.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(lvw_ItemMouseHover);
            // Title "近期访问" shares a case with "查找文档" in setMenuEnabled, so both tabs get the same
            // menu states.
            CreateNewTab(Common.TabType.near, false, "近期访问", lvnearfile);

            ////////////回收站列表

            lvrecoverfile = new ListView();
            // The recycle bin list has the same columns as the full list. It adds checkboxes and
            // item tooltips below.
            ColumnHeader headercol41 = new ColumnHeader();
            headercol41.Width = 150;
            headercol41.Text = "名称";
            ColumnHeader headercol42 = new ColumnHeader();
            headercol42.Width = 60;
            headercol42.Text = "大小";
            ColumnHeader headercol43 = new ColumnHeader();
            headercol43.Width = 60;
            headercol43.Text = "类型";
            ColumnHeader headercol44 = new ColumnHeader();
            headercol44.Width = 80;
            headercol44.Text = "锁定状态";
            ColumnHeader headercol45 = new ColumnHeader();
            headercol45.Width = 80;
            headercol45.Text = "修改日期";
            ColumnHeader headercol46 = new ColumnHeader();
            headercol46.Width = 80;
            headercol46.Text = "访问日期";
            ColumnHeader headercol47 = new ColumnHeader();
            headercol47.Width = 80;
            headercol47.Text = "创建日期";
            ColumnHeader headercol48 = new ColumnHeader();
            headercol48.Width = 300;
            headercol48.Text = "文档路径";
            lvrecoverfile.Columns.Add(headercol41);
            lvrecoverfile.Columns.Add(headercol42);
            lvrecoverfile.Columns.Add(headercol43);
            lvrecoverfile.Columns.Add(headercol44);
            lvrecoverfile.Columns.Add(headercol45);
            lvrecoverfile.Columns.Add(headercol46);
            lvrecoverfile.Columns.Add(headercol47);
            lvrecoverfile.Columns.Add(headercol48);
            lvrecoverfile.View = View.Details;
            lvrecoverfile.FullRowSelect = true;
            // Checkboxes let rows be ticked separately from row selection.
            lvrecoverfile.CheckBoxes = true;
            lvrecoverfile.GridLines = true;
            // Shows each item's ToolTipText natively, in addition to the hover handler, which also
            // uses ToolTipText when it is set.
            lvrecoverfile.ShowItemToolTips = true;
            lvrecoverfile.ContextMenuStrip = rmnuFile;
            lvrecoverfile.Click += new System.EventHandler(previewrecoverfile);//点击预览文档
            lvrecoverfile.DoubleClick += new System.EventHandler(rmfilePreview_Click);
            lvrecoverfile.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(lvw_ColumnClick);//列排序
            lvrecoverfile.ListViewItemSorter = lvwColumnSorter;
            lvrecoverfile.SmallImageList = imageList1;
            lvrecoverfile.MouseDown += new System.Windows.Forms.MouseEventHandler(FileMenuEnabled);
            lvrecoverfile.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(lvw_ItemMouseHover);

            // This is the last tab created, so at this point the active leaf holds all six tabs in
            // creation order.
            CreateNewTab(Common.TabType.recover, false, "回收站", lvrecoverfile);

            // Selects the first tab page of the active leaf. The loop at the end then moves the
            // selection to "全部" by title.
            tabGroups.ActiveLeaf.TabPages[0].Select();
            // Sets up drag-and-drop for the folder tree control, separately from the list views
            // below.
            FolderDragDropInit(tcFolder);
            // Each list that accepts drops gets its own pair of DragEnter and DragDrop handlers,
            // numbered File1 to File6.
            lvtempfile.AllowDrop = true;
            lvtempfile.DragEnter += new DragEventHandler(File1_DragEnter);
            lvtempfile.DragDrop += new DragEventHandler(File1_DragDrop);

            lvallfile.AllowDrop = true;
            lvallfile.DragEnter += new DragEventHandler(File2_DragEnter);
            lvallfile.DragDrop += new DragEventHandler(File2_DragDrop);
            // Only the full list and the locked list are given an ItemDrag handler here, so these
            // are the lists that rows can be dragged out of.
            lvallfile.ItemDrag += new ItemDragEventHandler(listViewAll_ItemDrag);
            lvalikefile.AllowDrop = true;
            lvalikefile.DragEnter += new DragEventHandler(File3_DragEnter);
            lvalikefile.DragDrop += new DragEventHandler(File3_DragDrop);

            lvlikefile.AllowDrop = true;
            lvlikefile.DragEnter += new DragEventHandler(File4_DragEnter);
            lvlikefile.DragDrop += new DragEventHandler(File4_DragDrop);

            lvlockfile.AllowDrop = true;
            lvlockfile.DragEnter += new DragEventHandler(File5_DragEnter);
            lvlockfile.DragDrop += new DragEventHandler(File5_DragDrop);
            lvlockfile.ItemDrag += new ItemDragEventHandler(listViewLock_ItemDrag);

            lvnearfile.AllowDrop = true;
            lvnearfile.DragEnter += new DragEventHandler(File6_DragEnter);
            lvnearfile.DragDrop += new DragEventHandler(File6_DragDrop);

            // Finds the "全部" tab by title and selects it, stopping at the first match. If no tab
            // has that title, the earlier selection of the first page stays.
            foreach (Crownwood.DotNetMagic.Controls.TabPage tab in tabGroups.ActiveLeaf.TabPages)
            {
                if (tab.Title == "全部")
                {
                    tab.Selected = true;
                    break;
                }
            }
        }
        /// <summary>
        /// 动态创建tooltip，显示不齐的路径名称。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvw_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
            // The "as" cast gives null if the sender is not a ListView, and lv.Name would then
            // throw. All lists wired in TabInit are ListViews.
            ListView lv = sender as ListView;
            ListViewItem item = e.Item;
            // Rows with no tooltip of their own get a fixed hint chosen by the list's Name. Rows
            // with a tooltip, for example long paths, show that text instead.
            if (item.ToolTipText == "")
            {
                switch (lv.Name)
                {
                    case "lvallfile":
                        this.toolTip2.SetToolTip(lv, "可以将文档直接拖入到全部文档列表中");
                        break;
                    case "lvlockfile":
                        this.toolTip2.SetToolTip(lv, "可以将文档直接拖入到锁定文档列表中");
                        break;
                    // Any other list gets an empty tooltip, which clears a hint left over from an
                    // earlier hover.
                    default:
                        this.toolTip2.SetToolTip(lv, "");
                        break;
                }
            }
            else
            {
                // The tooltip is set on the whole ListView, not the item, so it stays until the
                // next hover replaces it.
                this.toolTip2.SetToolTip(lv, item.ToolTipText);
            }
        }

        /// <summary>
        /// dragType is set before DoDragDrop because DoDragDrop blocks until the drop completes.
        /// Code that runs during the drag, such as the drop handlers, sees the source kind only if
        /// it is stored first.
        /// </summary>
        public void listViewAll_ItemDrag(object sender, ItemDragEventArgs e)//全部文档列表可拖动
        {
            dragType = DragType.AllFileItem;
            this.DoDragDrop(e.Item, DragDropEffects.Move);
        }
        /// <summary>
        /// Each ItemDrag handler differs only in the DragType it records. All of them start a Move
        /// drag of the dragged item from the form.
        /// </summary>
        private void listViewImport_ItemDrag(object sender, ItemDragEventArgs e)//导入文档列表可拖动
        {
            dragType = DragType.ImportItem;
            this.DoDragDrop(e.Item, DragDropEffects.Move);
        }
        private void listViewALike_ItemDrag(object sender, ItemDragEventArgs e)//相似文档列表可拖动
        {
            dragType = DragType.AlikeItem;
            this.DoDragDrop(e.Item, DragDropEffects.Move);
        }
        private void listViewLike_ItemDrag(object sender, ItemDragEventArgs e)//近似文档列表可拖动
        {
            dragType = DragType.LikeItem;
            this.DoDragDrop(e.Item, DragDropEffects.Move);
        }

        private void listViewNotLike_ItemDrag(object sender, ItemDragEventArgs e)//不相似文档列表可拖动
        {
            dragType = DragType.NotLikeItem;
            this.DoDragDrop(e.Item, DragDropEffects.Move);
        }
        private void listViewLock_ItemDrag(object sender, ItemDragEventArgs e)//锁定文档列表可拖动
        {
            dragType = DragType.LockFileItem;
            this.DoDragDrop(e.Item, DragDropEffects.Move);
        }

        #endregion 窗体加载事件

        #region 菜单状态激活
        /// <summary>
        /// Uses the active tab's title, not the sender, so the menu always reflects the tab in
        /// front, whichever list raised the event.
        /// </summary>
        private void FileMenuEnabled(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            setMenuEnabled(tabGroups.ActiveTabPage.Title);
        }

        /// <summary>
        /// Works in three stages. It clears some temp and preview items, then maps the title to a
        /// list, then sets every file command for that tab. A title with no list, including the
        /// plan tab, stops after the first stage. An empty list disables every file command.
        /// Otherwise each tab case sets its own pattern.
        /// </summary>
        private void setMenuEnabled(string Title)
        {
            // These items are cleared first because most tab cases below do not set them. For
            // example, "锁定文档" never touches rmfileSetTemp, so it stays off.
            rmfileSetTemp.Enabled = false;
            rmfileDelTemp.Enabled = false;
            rmfileshowTemp.Enabled = false;
            rmfileSetTemp.Enabled = false;
            rmfilePreview.Enabled = false;
            ListView lv = null;
            // Each title maps to the list shown in that tab. lvFindFile and lvImportfile are not
            // created in this file.
            switch (Title)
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
                case "回收站":
                    lv = lvrecoverfile;
                    break;
                case "计划任务":
                    // The plan tab only toggles plan commands and leaves lv null. With 0 rows only
                    // "new" is enabled; with one or more rows, "finish" and "link" are enabled as
                    // well.
                    if (lvplanfile.Items.Count == 0)
                    {
                        rmnuplannew.Enabled = true;
                        rmnuplanfinish.Enabled = false;
                        rmnuplanlink.Enabled = false;
                        break;
                    }
                    else
                    {
                        rmnuplannew.Enabled = true;
                        rmnuplanfinish.Enabled = true;
                        rmnuplanlink.Enabled = true;
                        break;
                    }
                case "近期访问":
                    lv = lvnearfile;
                    break;
                case "查找文档":
                    lv = lvFindFile;
                    break;
                case "导入文档":
                    lv = lvImportfile;
                    break;
                default:
                    break;
            }

            // Reached for the plan tab and for unknown titles. The file menu keeps whatever states
            // it had, apart from the four items cleared above.
            if (lv == null)
            {
                return;
            }
            // With no rows there is nothing to act on, so every file command is disabled whatever
            // the tab, and the per-tab switch is skipped.
            if (lv.Items.Count == 0)
            {
                rmfileCZ.Enabled = false;
                rmfileInfo.Enabled = false;
                rmfileRename.Enabled = false;
                rmfileEdit.Enabled = false;
                rmfilePreview.Enabled = false;
                rmfileFL.Enabled = false;
                rmfileVer.Enabled = false;
                rmfileCompare.Enabled = false;
                rmfileLock.Enabled = false;
                rmfileUnLock.Enabled = false;
                rmfileDel.Enabled = false;
                rmfileRestore.Enabled = false;
                rmfileRealDel.Enabled = false;
                rmfileSendMail.Enabled = false;
                rmfileOut.Enabled = false;
                rmfileremark.Enabled = false;
                rmfileopen.Enabled = false;
                return;
            }
            else
            {
                // Only reached when the mapped list has at least one row. Each case writes nearly
                // every file command so that states left from another tab are overwritten.
                switch (Title)
                {
                    case "全部":
                        rmfileCZ.Enabled = true;
                        rmfileInfo.Enabled = true;
                        rmfileRename.Enabled = true;
                        rmfileEdit.Enabled = true;
                        rmfilePreview.Enabled = true;
                        rmfileFL.Enabled = true;
                        rmfileVer.Enabled = true;
                        rmfileCompare.Enabled = true;

                        rmfileDel.Enabled = true;
                        rmfileRestore.Enabled = false;
                        rmfileRealDel.Enabled = false;
                        rmfileSendMail.Enabled = true;
                        rmfileOut.Enabled = true;
                        rmfileremark.Enabled = true;
                        rmfileopen.Enabled = true;
                        rmfileSetTemp.Enabled = true;
                        rmfileDelTemp.Enabled = false;
                        // Lock state comes from the first selected row's index-3 column. For
                        // example, text "未锁定" enables Lock and disables Unlock, and any other text
                        // does the reverse. With no selection, both keep their previous values.
                        if (lv.SelectedItems.Count > 0)
                        {
                            if (lv.SelectedItems[0].SubItems[3].Text == "未锁定")
                            {
                                rmfileLock.Enabled = true;
                                rmfileUnLock.Enabled = false;
                                break;
                            }
                            else
                            {
                                rmfileLock.Enabled = false;
                                rmfileUnLock.Enabled = true;
                                break;
                            }
                        }
                        break;
                    case "近期访问":
                    case "查找文档":
                        rmfileCZ.Enabled = true;
                        rmfileInfo.Enabled = true;
                        rmfileRename.Enabled = true;
                        rmfileEdit.Enabled = true;
                        rmfilePreview.Enabled = true;
                        rmfileFL.Enabled = true;
                        rmfileVer.Enabled = true;
                        rmfileCompare.Enabled = true;
                        // Same lock decision as "全部", but the remaining commands are set after it
                        // instead of breaking out early, so they are applied whether or not a row
                        // is selected.
                        if (lv.SelectedItems.Count > 0)
                        {
                            if (lv.SelectedItems[0].SubItems[3].Text == "未锁定")
                            {
                                rmfileLock.Enabled = true;
                                rmfileUnLock.Enabled = false;
                            }
                            else
                            {
                                rmfileLock.Enabled = false;
                                rmfileUnLock.Enabled = true;
                            }
                        }
                        rmfileDel.Enabled = true;
                        rmfileRestore.Enabled = false;
                        rmfileRealDel.Enabled = false;
                        rmfileSendMail.Enabled = true;
                        rmfileOut.Enabled = true;
                        rmfileremark.Enabled = true;
                        rmfileopen.Enabled = true;
                        rmfileSetTemp.Enabled = true;
                        rmfileDelTemp.Enabled = false;
                        break;
                    // The temp tab allows rename, preview, mail, export and open. Edit,
                    // versioning, lock and delete stay off, and the temp-only remove and show
                    // commands are on.
                    case "临时文档":
                        rmfileCZ.Enabled = true;
                        rmfileInfo.Enabled = true;
                        rmfileRename.Enabled = true;
                        rmfileEdit.Enabled = false;
                        rmfilePreview.Enabled = true;
                        rmfileFL.Enabled = false;
                        rmfileVer.Enabled = false;
                        rmfileCompare.Enabled = false;
                        rmfileLock.Enabled = false;
                        rmfileUnLock.Enabled = false;
                        rmfileDel.Enabled = false;
                        rmfileRestore.Enabled = false;
                        rmfileRealDel.Enabled = false;
                        rmfileSendMail.Enabled = true;
                        rmfileOut.Enabled = true;
                        rmfileremark.Enabled = false;
                        rmfileopen.Enabled = true;
                        rmfileSetTemp.Enabled = false;
                        rmfileDelTemp.Enabled = true;
                        // rmfileshowTemp is enabled only in this case; for every other tab it
                        // keeps the false set at the top.
                        rmfileshowTemp.Enabled = true;
                        break;
                    // Every row here is locked, so Unlock is on and Lock is off without reading
                    // the row. Rename is disabled for locked documents.
                    case "锁定文档":
                        rmfileCZ.Enabled = true;
                        rmfileInfo.Enabled = true;
                        rmfileRename.Enabled = false;
                        rmfileEdit.Enabled = true;
                        rmfilePreview.Enabled = true;
                        rmfileFL.Enabled = true;
                        rmfileVer.Enabled = true;
                        rmfileCompare.Enabled = true;
                        rmfileLock.Enabled = false;
                        rmfileUnLock.Enabled = true;
                        rmfileDel.Enabled = true;
                        rmfileRestore.Enabled = false;
                        rmfileRealDel.Enabled = false;
                        rmfileSendMail.Enabled = true;
                        rmfileOut.Enabled = true;
                        rmfileremark.Enabled = true;
                        rmfileopen.Enabled = true;
                        break;
                    // The recycle bin enables Restore and Permanent Delete. Edit, preview and
                    // delete are off, while versions and open stay available.
                    case "回收站":
                        rmfileCZ.Enabled = false;
                        rmfileInfo.Enabled = false;
                        rmfileRename.Enabled = false;
                        rmfileEdit.Enabled = false;
                        rmfilePreview.Enabled = false;
                        rmfileFL.Enabled = false;
                        rmfileVer.Enabled = true;
                        rmfileCompare.Enabled = false;
                        rmfileLock.Enabled = false;
                        rmfileUnLock.Enabled = false;
                        rmfileDel.Enabled = false;
                        rmfileRestore.Enabled = true;
                        rmfileRealDel.Enabled = true;
                        rmfileSendMail.Enabled = false;
                        rmfileOut.Enabled = false;
                        rmfileremark.Enabled = false;
                        rmfileopen.Enabled = true;

                        break;
                    case "计划任务":
                        rmfileCZ.Enabled = false;
                        rmfileInfo.Enabled = false;
                        rmfileRename.Enabled = false;
                        rmfileEdit.Enabled = false;
                        rmfilePreview.Enabled = false;
                        rmfileFL.Enabled = false;
                        rmfileVer.Enabled = false;
                        rmfileCompare.Enabled = false;
                        rmfileLock.Enabled = false;
                        rmfileUnLock.Enabled = false;
                        rmfileDel.Enabled = false;
                        rmfileRestore.Enabled = false;
                        rmfileRealDel.Enabled = false;
                        rmfileSendMail.Enabled = false;
                        rmfileOut.Enabled = false;
                        rmfileremark.Enabled = false;
                        rmfileopen.Enabled = false;
                        break;
                    // The import tab allows preview, open and permanent delete, and disables every
                    // other file command.
                    case "导入文档":
                        rmfileCZ.Enabled = false;
                        rmfileInfo.Enabled = false;
                        rmfileRename.Enabled = false;
                        rmfileEdit.Enabled = false;
                        rmfilePreview.Enabled = true;
                        rmfileFL.Enabled = false;
                        rmfileVer.Enabled = false;
                        rmfileCompare.Enabled = false;
                        rmfileLock.Enabled = false;
                        rmfileUnLock.Enabled = false;
                        rmfileDel.Enabled = false;
                        rmfileRestore.Enabled = false;
                        rmfileRealDel.Enabled = true;
                        rmfileSendMail.Enabled = false;
                        rmfileOut.Enabled = false;
                        rmfileremark.Enabled = false;
                        rmfileopen.Enabled = true;
                        break;
                    default:
                        break;
                }
            }
            return;
        }
        #endregion 菜单状态激活

        #region 换肤
        /// <summary>
        /// Current image index for new tab pages, advanced by NextImage.
        /// </summary>
        private int _image = 0;

        private int NextImage()
        {
            // Cycles through 0 to 6. Starting from 0, calls return 1, 2, 3, 4, 5, 6, 0, 1 and so
            // on, so the first tab created gets image 1.
            _image = (_image + 1) % 7;
            return _image;
        }
        /// <summary>
        /// Applies a visual style to the tab groups, then walks every leaf so each tab control's
        /// navigation matches the style.
        /// </summary>
        private void ChangeStyle(Crownwood.DotNetMagic.Common.VisualStyle style)
        {
            tabGroups.Style = style;

            // All TabControl appearances should be the same
            Crownwood.DotNetMagic.Controls.TabGroupLeaf tgl = tabGroups.FirstLeaf();

            // FirstLeaf and NextLeaf walk the leaves in turn until NextLeaf returns null after the
            // last one.
            while (tgl != null)
            {
                // The two settings are opposites: Plain style shows the drop-down page selector
                // without arrows, and any other style shows arrows without the selector.
                tgl.TabControl.ShowArrows = (style != Crownwood.DotNetMagic.Common.VisualStyle.Plain);
                tgl.TabControl.ShowDropSelect = (style == Crownwood.DotNetMagic.Common.VisualStyle.Plain);
                tgl = tabGroups.NextLeaf(tgl);
            }
        }
        #endregion
        #region 文档栏分页操作

        /// <summary>
        /// Makes a tab page that hosts the given control under the given title, with an image index
        /// from NextImage. Each call moves the counter on, so tabs get images 1, 2, 3 and so on in
        /// creation order. The tabtype argument is not used in this method.
        /// </summary>
        private Crownwood.DotNetMagic.Controls.TabPage NewTabPage(Common.TabType tabtype, string title, Control ctl)
        {
            // Create the new tab page and give it the next available image
            Crownwood.DotNetMagic.Controls.TabPage tab = new Crownwood.DotNetMagic.Controls.TabPage(title, ctl, NextImage());

            // Enable selection to make our new page the active one
            tab.Selected = true;
            // The page is returned already marked selected, so adding it to a tab group makes it
            // the active page.
            return tab;
        }
        #endregion 文档栏分页操作
    }
}
